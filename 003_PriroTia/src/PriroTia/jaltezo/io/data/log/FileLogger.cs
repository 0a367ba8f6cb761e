using System;
using System.IO;
using System.Text;

namespace PriroTia.jaltezo.io.data.log
{
    /// <summary>
    /// Writes each printed line to a text file, opening and closing it every time so the lines
    /// are on disk even when the process ends right after (the crash handler exits at once).
    /// When the file has grown past maxSize it is cleared before the next line is written.
    /// </summary>
    class FileLogger : ILogger
    {
        private string filePath;
        private long maxSize;

        public FileLogger(string filePath, long maxSize)
        {
            this.filePath = filePath;
            this.maxSize = maxSize;
        }

        /// <summary>
        /// Without args the format is written as it is, so text holding braces needs no escaping.
        /// </summary>
        public void Print(String format, params object[] args)
        {
            string line = (args == null || args.Length == 0) ? format : String.Format(format, args);

            FileInfo fi = new FileInfo(filePath);
            if (fi.Exists && fi.Length > maxSize)
                Clear();

            File.AppendAllText(filePath, line + "\r\n", Encoding.UTF8);
        }

        public void Clear()
        {
            File.WriteAllText(filePath, String.Empty);
        }
    }
}
