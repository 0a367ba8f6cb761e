/*
 * Growable in-memory byte stream. A write at offset 0 appends after the bytes in use, while a
 * nonzero offset inserts at that position. A read either continues from the current position or
 * reads at an explicit offset without moving it. buffer holds the bytes, size its capacity, length
 * the bytes in use and pos the read cursor; Close drops the buffer and zeroes all three counters.
 */
using System;
using System.IO;

namespace RegistrationServerLibrary.Core.Registration.Util
{
    class RSAStream : Stream
    {
        #region Properties & Variables
        const int INITIAL_SIZE = 512;

        byte[] buffer;

        long pos;
        long size;
        long length; 
        #endregion

        public RSAStream()
        {
            this.buffer = new byte[INITIAL_SIZE];
            this.pos = 0;
            this.size = INITIAL_SIZE;
            this.length = 0;
        }

        public RSAStream(byte[] initial)
        {
            this.buffer = new byte[initial.Length];
            this.pos = 0;
            this.size = initial.Length;
            this.length = initial.Length;

            Array.Copy(initial, this.buffer, initial.Length);
        }

        /// <summary>
        /// Grows capacity by howMuch, copying the existing bytes into a larger array. After Close
        /// the buffer is null, so a fresh array of exactly howMuch bytes is allocated instead.
        /// </summary>
        private void ExtendBuffer(long howMuch)
        {
            if (this.buffer == null)
            {
                this.buffer = new byte[howMuch];
                this.size = howMuch;
            }
            else
            {
                byte[] newBuffer = new byte[this.buffer.Length + howMuch];
                Array.Copy(this.buffer, newBuffer, this.buffer.Length);
                this.buffer = newBuffer;
                this.size += howMuch;
            }
        }

        // Writes starting at offset 'lenght'
        private void InternalWrite(byte[]writeBuffer, int offset, int length)
        {
            // Example: with size 512 and length 500, writing 20 bytes gives remainSpace 12 and
            // moveBytes 8, so the buffer grows by 16 to 528 before copying.
            long remainSpace = this.size - this.length; // How much space remains in the buffer
            long moveBytes = length - remainSpace; // How many bytes don't fit in the remaining space

            if ((long)remainSpace < length)
                ExtendBuffer(moveBytes * 2);

            // A nonzero offset first moves the length bytes at offset forward to offset+length and
            // zeroes the gap, then copies the new data into it. In both branches length grows by
            // the number of bytes written.
            if (offset != 0)
            {
                PrepareIntercalation(offset, length);
                Array.Copy(writeBuffer, 0, this.buffer, offset, length);
            }
            else
                Array.Copy(writeBuffer, 0, this.buffer, this.length, length);

            this.length = this.length + length; // Total buffer lenght
        }

        /// <summary>
        /// Offset 0 means read from pos and advance it; any other offset is an absolute position
        /// and pos stays put. The count is clipped to the bytes remaining: with length 10 and pos
        /// 6, a request for 8 copies 4 and leaves pos at 10.
        /// </summary>
        private int InternalRead(byte[] readBuffer, int offset, int length)
        {
            int rest = length;
            bool pvalid = true;

            if (offset == 0)
                offset = (int)this.pos;
            else
                pvalid = false;

            if ((this.length - offset) < length)
                rest = (int)this.length - offset;

            Array.Copy(this.buffer, offset, readBuffer, 0, rest);

            if (pvalid)
                this.pos += rest;

            return rest;
        }

        private void PrepareIntercalation(int offset,int length)
        {
            int range = offset + length;

            Array.Copy(this.buffer, offset, this.buffer, range, length);
            Array.Clear(this.buffer, offset, length);
        }

        #region Properties & Events
        public override bool CanRead
        {
            get { return true; }
        }

        public override bool CanSeek
        {
            get { return false; }
        }

        public override bool CanWrite
        {
            get { return true; }
        }

        public override void Flush()
        {
            // This application don't need this operation
        }

        public override long Length
        {
            get { return this.length; }
        }

        public override long Position
        {
            get
            {
                return this.pos;
            }
            set
            {
                this.pos = value;
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (buffer == null)
                throw new ArgumentNullException("buffer");

            if (offset < 0 || offset > this.length)
                throw new IndexOutOfRangeException("offset");

            return InternalRead(buffer, offset, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            // This application don't need this function
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            // This application don't need this function
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (buffer == null)
                throw new ArgumentNullException("buffer");

            if (offset < 0 || offset > this.length)
                throw new IndexOutOfRangeException("offset");

            if (!(count <= buffer.Length))
                throw new Exception("count greater than buffer's length");

            InternalWrite(buffer, offset, count);
        }
        #endregion

        #region Byte Access & Close
        /// <summary>
        /// Reads at pos by passing it as the offset. At pos 0, InternalRead advances pos itself. At
        /// any other pos the offset is absolute, so pos is left alone there and incremented here
        /// instead. For example, from pos 3 the byte at index 3 is returned and pos becomes 4.
        /// </summary>
        public override int ReadByte()
        {
            byte[] oneByteBuffer = new byte[1];
            long startPos = this.pos;

            Read(oneByteBuffer, (int)this.pos, 1);

            if (this.pos == startPos)
                this.pos++;

            return oneByteBuffer[0];
        }

        public override void WriteByte(byte value)
        {
            Write(new byte[1] { value }, 0, 1);
        }

        public override void Close()
        {
            this.pos = 0;
            this.length = 0;
            this.size = 0;
            this.buffer = null;
        }

        #endregion

        /// <summary>
        /// Copies the bytes in use into outBuffer, which must already be at least Length bytes
        /// long.
        /// </summary>
        public void CopyBuffer(ref byte[] outBuffer)
        {
            Array.Copy(this.buffer, outBuffer, this.length);
        }
    }
}
