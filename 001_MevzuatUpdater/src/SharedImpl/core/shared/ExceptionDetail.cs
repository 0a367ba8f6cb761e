using System;
using System.Text;

namespace SharedImpl.core.shared
{
    public static class ExceptionDetail
    {
        /// <summary>
        /// Writes the exception's type, message and stack trace, then the same for each inner
        /// exception (every one of an AggregateException's), indented one level deeper each time.
        /// Line breaks are all CRLF, also inside messages and stack traces, so the text can be
        /// shown, logged and sent as it is.
        /// </summary>
        public static string GenerateExceptionDetail(Exception ex)
        {
            StringBuilder sb = new StringBuilder();

            if (ex == null)
            {
                sb.Append("Exception: (null)\r\n");
                return sb.ToString();
            }

            AppendException(sb, ex, 0);
            return sb.ToString();
        }

        private static void AppendException(StringBuilder sb, Exception ex, int depth)
        {
            string indent = new string(' ', depth * 4);

            if (depth > 0)
                sb.AppendFormat("{0}--- Inner Exception ---\r\n", indent);

            sb.AppendFormat("{0}Exception: {1}\r\n", indent, ex.GetType().FullName);
            sb.AppendFormat("{0}Message: {1}\r\n", indent, ToCrLf(ex.Message, indent));
            sb.AppendFormat("{0}Stack Trace:\r\n", indent);

            if (string.IsNullOrEmpty(ex.StackTrace))
                sb.AppendFormat("{0}   (none)\r\n", indent);
            else
                sb.AppendFormat("{0}{1}\r\n", indent, ToCrLf(ex.StackTrace, indent));

            AggregateException aex = ex as AggregateException;
            if (aex != null)
            {
                foreach (Exception inner in aex.InnerExceptions)
                    AppendException(sb, inner, depth + 1);
            }
            else if (ex.InnerException != null)
                AppendException(sb, ex.InnerException, depth + 1);
        }

        private static string ToCrLf(string s, string indent)
        {
            if (s == null)
                return string.Empty;

            return s.Replace("\r\n", "\n").Replace("\r", "\n").TrimEnd('\n').Replace("\n", "\r\n" + indent);
        }
    }
}
