/*
 * Makes a file look like a plain Stream: bytes written are Deflate-compressed into the file, and
 * bytes read are decompressed from it. The mode given at construction chooses between creating the
 * file for writing and opening an existing file for reading. Every Stream member forwards to the
 * DeflateStream, and Close shuts the deflate layer before the file.
 */
using System;
using System.IO.Compression;
using System.IO;

namespace MevzUpdatePackerSvc
{
    class CompressedFileStream : Stream
    {
        IoMode mode;
        FileStream fs;
        DeflateStream ds;

        public CompressedFileStream(String fileName, IoMode mode)
        {
            // Write mode creates or truncates the file; read mode requires it to exist.
            fs = new FileStream(fileName, mode == IoMode.Write ? FileMode.Create : FileMode.Open, mode == IoMode.Write ? FileAccess.Write : FileAccess.Read);
            this.mode = mode;
            Initialize();
        }

        private void Initialize()
        {
            switch (mode)
            {
                case IoMode.Read:
                    // leaveOpen keeps fs open after ds closes in read mode; Close then closes fs
                    // itself.
                    this.ds = new DeflateStream(fs, CompressionMode.Decompress, true);
                    break;
                case IoMode.Write:
                    // Without leaveOpen, closing ds also closes fs in write mode.
                    this.ds = new DeflateStream(fs, CompressionMode.Compress);
                    break;
            }
        }

        public override bool CanRead
        {
            get { return ds.CanRead; }
        }

        public override bool CanSeek
        {
            // DeflateStream cannot seek, so this is false, and Seek, Length, Position and
            // SetLength throw NotSupportedException.
            get { return ds.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return ds.CanWrite; }
        }

        public override void Flush()
        {
            ds.Flush();
        }

        public override long Length
        {
            get { return ds.Length; }
        }

        public override long Position
        {
            get
            {
                return ds.Position;
            }
            set
            {
                ds.Position = value;
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return ds.Read(buffer, offset, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return ds.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            ds.SetLength(value);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            ds.Write(buffer, offset, count);
        }

        public override void Close()
        {
            // Closing ds first writes out any remaining compressed data into fs before the file is
            // closed.
            ds.Close();
            ds.Dispose();
            // Errors while closing the file are swallowed.
            try
            {
                fs.Close();
                fs.Dispose();
            }
            catch
            {

            }
        }


    }
}
