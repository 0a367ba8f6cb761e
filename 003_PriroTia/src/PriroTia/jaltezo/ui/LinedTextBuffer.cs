/*
 * A growable array of text lines with a cursor, selectedIndex, where formatted text is written and
 * a render that stops at the last non-empty line reached. Select and the ++, --, + and - operators
 * move the cursor; the operators clamp it at zero and Select does not. FormatLine writes at the
 * cursor, growing the array when the cursor is past the end, and records the highest written index
 * in peakIndex. ToString outputs lines from 0 through the last non-empty one at or below
 * peakIndex, with empty slots as blank lines.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace PriroTia.jaltezo.ui
{
    class LinedTextBuffer
    {
        private string[] bufferLines;
        private int size;
        private int selectedIndex;
        private int peakIndex;

        private void Extend(int amount)
        {

            // New slots are filled with "" so unwritten lines render as blank lines and never as
            // null.
            string[] newbuf = new string[size + amount];
            for (int i = 0; i < newbuf.Length; i++)
            {
                newbuf[i] = "";
            }
            if (bufferLines != null)
            {
                Array.Copy(bufferLines, newbuf, size);
            }
            bufferLines = newbuf;
            size += amount;
        }

        private void TrySetPeak()
        {
            // Called only after a write, so peakIndex tracks the highest written line, not the
            // highest cursor position.
            if (this.selectedIndex > this.peakIndex)
                this.peakIndex = this.selectedIndex;
        }

        private int ViewableBufferLength
        {
            get
            {
                int peakLineIndex = this.peakIndex;
                if (peakLineIndex == bufferLines.Length)
                {
                    peakLineIndex--;
                }

                // Scans down from the peak for the last non-empty line. For example, lines "a",
                // "", "b", "" with peak 3 give 3, so three lines are rendered.
                for (int pi = peakLineIndex; pi >= 0; pi--)
                {
                    if (!String.IsNullOrEmpty(bufferLines[pi]))
                    {
                        return pi + 1;
                    }
                    else
                    {
                        continue;
                    }
                }

                // All lines up to the peak are empty, so ToString returns an empty string.
                return 0;

            }
        }

        public LinedTextBuffer(int initialSize)
        {
            Extend(initialSize);
        }

        public LinedTextBuffer()
            : this(10)
        {

        }

        public void FormatLine(string format, params object[] prm)
        {
            if (selectedIndex < 0)
            {
                // Only Select can make the cursor negative, because every operator clamps it at 0.
                throw new Exception("Negative lineIndex");
            }

            if (selectedIndex >= size)
            {
                // Grows to five lines past the cursor. For example, size 10 and index 12 extend by
                // 7, giving 17 lines.
                Extend((selectedIndex - size + 5));
            }

            bufferLines[selectedIndex] = String.Format(format, prm);
            TrySetPeak();
        }

        public void Clear()
        {
            for (int i = 0; i < size; i++)
            {
                bufferLines[i] = "";
            }

            // The cursor is left where it was, so the next FormatLine writes at the old position.
            peakIndex = 0;
        }

        public override string ToString()
        {
            StringBuilder writer = new StringBuilder();
            string line;
            int length = ViewableBufferLength;
            for (int i = 0; i < length; i++)
            {
                line = bufferLines[i];
                if (String.IsNullOrEmpty(line))
                {
                    writer.AppendLine();
                }
                else
                {
                    writer.AppendLine(line);
                }
            }
            line = writer.ToString();
            writer.Remove(0, writer.Length);
            return line;
        }

        public void Select(int lineIndex)
        {
            this.selectedIndex = lineIndex;
        }

        public static LinedTextBuffer operator ++(LinedTextBuffer buf)
        {
            buf.selectedIndex++;
            return buf;
        }

        public static LinedTextBuffer operator --(LinedTextBuffer buf)
        {
            if (buf.selectedIndex == 0)
            {
                return buf;
            }
            buf.selectedIndex--;
            return buf;
        }

        /// <summary>
        /// Operators change and return the same instance. For example, cursor 2 with + (-5) becomes
        /// 0, and with + 3 becomes 5.
        /// </summary>
        public static LinedTextBuffer operator +(LinedTextBuffer buf, int v)
        {
            if (buf.selectedIndex + v < 0)
            {
                buf.selectedIndex = 0;
            }
            else
            {
                buf.selectedIndex += v;
            }


            return buf;
        }

        public static LinedTextBuffer operator -(LinedTextBuffer buf, int v)
        {
            // For example, cursor 2 minus 5 gives 0; a negative v moves the cursor forward, so
            // cursor 2 minus -3 gives 5.
            if (v > buf.selectedIndex)
            {
                buf.selectedIndex = 0;
            }
            else
            {
                buf.selectedIndex -= v;
            }

            return buf;
        }
    }
}
