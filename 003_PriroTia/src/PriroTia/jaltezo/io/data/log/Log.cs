using System;
using System.Threading;

namespace PriroTia.jaltezo.io.data.log
{
    /// <summary>
    /// The program's log, written to PriroTia.log beside the program. Verbose, Info, Warning and
    /// Error entries are written only once their LogType was added with AddFlag; Abnormal entries
    /// (crash details, fix mode) are always written. Format and args follow String.Format; with no
    /// args the text is written as given. A failing write is dropped so logging never breaks the
    /// caller.
    /// </summary>
    public static class Log
    {
        private const string LOG_FILENAME = "PriroTia.log";
        private const long MAX_LOG_SIZE = 4 * 1024 * 1024;

        private static object syncher = new object();
        private static LogType flags = 0;
        private static ILogger logger = null;

        /// <summary>
        /// Flags are only ever added, never removed.
        /// </summary>
        public static void AddFlag(LogType type)
        {
            lock (syncher)
            {
                flags |= type;
            }
        }

        public static void Abnormal(String format, params object[] args)
        {
            Write("ABNORMAL", format, args);
        }

        public static void Verbose(String format, params object[] args)
        {
            if (IsEnabled(LogType.Verbose))
                Write("VERBOSE", format, args);
        }

        public static void Info(String format, params object[] args)
        {
            if (IsEnabled(LogType.Info))
                Write("INFO", format, args);
        }

        public static void Warning(String format, params object[] args)
        {
            if (IsEnabled(LogType.Warning))
                Write("WARNING", format, args);
        }

        public static void Error(String format, params object[] args)
        {
            if (IsEnabled(LogType.Error))
                Write("ERROR", format, args);
        }

        private static bool IsEnabled(LogType type)
        {
            return (flags & type) == type;
        }

        /// <summary>
        /// One line per entry: time, level, managed thread id, message.
        /// </summary>
        private static void Write(string level, String format, object[] args)
        {
            lock (syncher)
            {
                try
                {
                    string message = (args == null || args.Length == 0) ? format : String.Format(format, args);

                    if (logger == null)
                        logger = new FileLogger(Program.MakeProgramPath(LOG_FILENAME), MAX_LOG_SIZE);

                    logger.Print("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] [{2}] {3}", DateTime.Now, level,
                                 Thread.CurrentThread.ManagedThreadId, message);
                }
                catch
                {
                }
            }
        }
    }
}
