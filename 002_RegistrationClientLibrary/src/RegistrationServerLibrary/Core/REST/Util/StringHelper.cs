/*
 * Static text helpers: building a small JSON status string, joining array slices, cutting out the
 * contents of repeated <tag>...</tag> pairs, converting between bytes and hex text,
 * Turkish-culture casing and doubling single quotes. RSAEncryption.Decrypt uses the tag splitter
 * to recover its <Block> entries, and the two hex converters work as a pair, with upper-case
 * output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

namespace RegistrationServerLibrary.Core.REST.Util
{
    public class StringHelper
    {
        public static string MakeJsonStatus(string msg)
        {
            // Doubled braces are literal braces in the format string; MakeJsonStatus("ok") returns
            // {"status" : "ok"}, with msg inserted unchanged.
            return string.Format("{{\"status\" : \"{0}\"}}", msg);
        }
        public static string ConcatEx(string[] stringArray, int startIndex, int length)
        {
            string result = "";
            // Joins elements startIndex through startIndex+length-1; for ["a","b","c"], 1, 2 the
            // result is "bc", and a range past the end of the array throws
            // IndexOutOfRangeException.
            for (int i = startIndex, len = startIndex + length; i < len; i++)
            {
                result += stringArray[i];
            }
            return result;
        }

        public static string ConcatEx(string[] stringArray)
        {
            return ConcatEx(stringArray, 0, stringArray.Length);
        }

        public static string[] ParseAndSplitByTag(string content, string tag)
        {
            List<string> strList = new List<string>();
            string startTag, endTag;
            int stPos=0, edPos=0;
            startTag = string.Format("<{0}>",tag);
            endTag = string.Format("</{0}>",tag);
            // Returns null when the content lacks either the opening or the closing tag.
            stPos = content.IndexOf(startTag);
            if (stPos == -1)
                return null;
            edPos = content.IndexOf(endTag);
            if (edPos == -1)
                return null;
            // The nth start tag is paired with the nth end tag, each searched from one past the
            // previous match; "<B>x</B><B>y</B>" with tag "B" gives ["x","y"], and the loop stops
            // as soon as either tag runs out.
            while (stPos > -1 && edPos > -1)
            {
                string temp = content.Substring(stPos + startTag.Length, edPos - (stPos + startTag.Length));
                strList.Add(temp);
                stPos = content.IndexOf(startTag, stPos + 1);
                edPos = content.IndexOf(endTag, edPos + 1);
            }
            return strList.ToArray();
        }

        public static string ByteArrayToHexString(byte[] value)
        {
            StringBuilder sb = new StringBuilder(value.Length * 2 + 2);
            foreach (byte b in value)
            {
                // Two upper-case hex digits per byte: {0x0A, 0xFF} gives "0AFF".
                sb.AppendFormat("{0:X2}", b);
            }
            return sb.ToString();
        }

        public static byte[] HexStringToByteArray(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;
            if (value.Length % 2 > 0) //parity bit alignment will cause an error!
                throw new Exception("Invalid alignment");
            byte[] result = new byte[value.Length / 2];
            for (int i = 0, j = 0; i < result.Length; i++, j+=2)
            {
                // Each two-character slice is parsed in base 16 in either case; "0aFF" gives {10,
                // 255}, and a non-hex pair throws FormatException.
                result[i] = Convert.ToByte(value.Substring(j, 2), 16);
            }
            return result;
        }

        /// <summary>
        /// A fixed tr-TR culture, so casing follows Turkish rules whatever the thread's current
        /// culture is.
        /// </summary>
        static readonly CultureInfo TR_CULTURE = new CultureInfo("tr-TR");

        /// <summary>
        /// Turkish casing: 'I' becomes 'ı' and 'İ' becomes 'i'.
        /// </summary>
        public static string TrLower(string value)
        {
            return value.ToLower(TR_CULTURE);
        }

        /// <summary>
        /// Each word starts with a Turkish capital letter and goes on in Turkish lower case; the
        /// white space between words is kept as it is.
        /// </summary>
        public static string Capitalize(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            bool wordStart = true;
            foreach (char c in value)
            {
                sb.Append(wordStart ? char.ToUpper(c, TR_CULTURE) : char.ToLower(c, TR_CULTURE));
                // The next character starts a word only if this one was white space; "iSTANBUL
                // kent" becomes "İstanbul Kent".
                wordStart = char.IsWhiteSpace(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Doubles single quotes so the text can stand inside an SQL string literal.
        /// </summary>
        public static string EscapeSQLChars(string value)
        {
            // For example "it's" becomes "it''s"; all other characters stay as they are.
            return value.Replace("'", "''");
        }
    }
}
