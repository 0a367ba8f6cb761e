using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace RegistrationServerLibrary.Core.REST.Util.JsonObject
{
    /// <summary>
    /// JSON object model: JSON objects are Hashtable (string keys), arrays are ArrayList.
    /// With typedValues, numbers and booleans travel as JSON numbers/booleans and come back as
    /// int, long, decimal, double or bool; without it they travel and come back as strings.
    /// </summary>
    public class JOM
    {
        #region Encode

        /// <summary>
        /// Dictionaries become objects, other enumerables arrays; any other class is written as
        /// an object of its public readable properties.
        /// </summary>
        public static string Encode(object obj, bool typedValues)
        {
            StringBuilder sb = new StringBuilder();

            EncodeValue(sb, obj, typedValues);

            return sb.ToString();
        }

        private static void EncodeValue(StringBuilder sb, object obj, bool typedValues)
        {
            if (obj == null)
            {
                sb.Append("null");
                return;
            }

            Type t = obj.GetType();

            if (obj is string || obj is char || t.IsEnum || obj is DateTime)
            {
                EncodeString(sb, obj is DateTime ? ((DateTime)obj).ToString("s", CultureInfo.InvariantCulture) : obj.ToString());
            }
            else if (obj is bool)
            {
                string val = (bool)obj ? "true" : "false";

                if (typedValues)
                    sb.Append(val);
                else
                    EncodeString(sb, val);
            }
            else if (TypeHelper.IsPrimitive(t))
            {
                string val = Convert.ToString(obj, CultureInfo.InvariantCulture);

                if (typedValues)
                    sb.Append(val);
                else
                    EncodeString(sb, val);
            }
            else if (obj is IDictionary)
            {
                IDictionary dict = obj as IDictionary;
                bool first = true;

                sb.Append('{');
                foreach (DictionaryEntry entry in dict)
                {
                    if (!first)
                        sb.Append(',');
                    first = false;

                    EncodeString(sb, entry.Key.ToString());
                    sb.Append(':');
                    EncodeValue(sb, entry.Value, typedValues);
                }
                sb.Append('}');
            }
            else if (obj is IEnumerable)
            {
                bool first = true;

                sb.Append('[');
                foreach (object item in (IEnumerable)obj)
                {
                    if (!first)
                        sb.Append(',');
                    first = false;

                    EncodeValue(sb, item, typedValues);
                }
                sb.Append(']');
            }
            else
            {
                bool first = true;

                sb.Append('{');
                foreach (PropertyInfo pi in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (!pi.CanRead || pi.GetIndexParameters().Length > 0)
                        continue;

                    if (!first)
                        sb.Append(',');
                    first = false;

                    EncodeString(sb, pi.Name);
                    sb.Append(':');
                    EncodeValue(sb, pi.GetValue(obj, null), typedValues);
                }
                sb.Append('}');
            }
        }

        private static void EncodeString(StringBuilder sb, string value)
        {
            sb.Append('"');

            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ')
                            sb.AppendFormat("\\u{0:x4}", (int)c);
                        else
                            sb.Append(c);
                        break;
                }
            }

            sb.Append('"');
        }

        #endregion

        #region Decode

        /// <summary>
        /// Throws on malformed text or on anything but white space after the value.
        /// </summary>
        public static object Decode(string json, bool typedValues)
        {
            int pos = 0;
            object result = DecodeValue(json, ref pos, typedValues);

            SkipWhite(json, ref pos);

            if (pos != json.Length)
                throw new FormatException(string.Format("Unexpected character at {0}", pos));

            return result;
        }

        private static void SkipWhite(string json, ref int pos)
        {
            while (pos < json.Length && char.IsWhiteSpace(json[pos]))
                pos++;
        }

        private static char Expect(string json, ref int pos, string allowed)
        {
            SkipWhite(json, ref pos);

            if (pos >= json.Length || allowed.IndexOf(json[pos]) < 0)
                throw new FormatException(string.Format("Expected one of '{0}' at {1}", allowed, pos));

            return json[pos++];
        }

        private static object DecodeValue(string json, ref int pos, bool typedValues)
        {
            SkipWhite(json, ref pos);

            if (pos >= json.Length)
                throw new FormatException("Unexpected end of JSON text");

            char c = json[pos];

            if (c == '{')
            {
                Hashtable ht = new Hashtable();

                pos++;
                SkipWhite(json, ref pos);
                if (pos < json.Length && json[pos] == '}')
                {
                    pos++;
                    return ht;
                }

                do
                {
                    Expect(json, ref pos, "\"");
                    string key = DecodeString(json, ref pos);
                    Expect(json, ref pos, ":");
                    ht[key] = DecodeValue(json, ref pos, typedValues);
                }
                while (Expect(json, ref pos, ",}") == ',');

                return ht;
            }

            if (c == '[')
            {
                ArrayList array = new ArrayList();

                pos++;
                SkipWhite(json, ref pos);
                if (pos < json.Length && json[pos] == ']')
                {
                    pos++;
                    return array;
                }

                do
                {
                    array.Add(DecodeValue(json, ref pos, typedValues));
                }
                while (Expect(json, ref pos, ",]") == ',');

                return array;
            }

            if (c == '"')
            {
                pos++;
                return DecodeString(json, ref pos);
            }

            int start = pos;

            while (pos < json.Length && "+-.0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(json[pos]) >= 0)
                pos++;

            string token = json.Substring(start, pos - start);

            if (token == "null")
                return null;

            if (token == "true" || token == "false")
                return typedValues ? (object)(token == "true") : token;

            double dbl;
            if (!double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out dbl))
                throw new FormatException(string.Format("Invalid token '{0}' at {1}", token, start));

            if (!typedValues)
                return token;

            int i32;
            long i64;
            decimal dec;

            if (int.TryParse(token, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i32))
                return i32;
            if (long.TryParse(token, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i64))
                return i64;
            if (decimal.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out dec))
                return dec;

            return dbl;
        }

        /// <summary>
        /// pos stands just after the opening quote; it ends just after the closing one.
        /// </summary>
        private static string DecodeString(string json, ref int pos)
        {
            StringBuilder sb = new StringBuilder();

            while (pos < json.Length)
            {
                char c = json[pos++];

                if (c == '"')
                    return sb.ToString();

                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }

                if (pos >= json.Length)
                    break;

                c = json[pos++];

                switch (c)
                {
                    case '"': sb.Append('"'); break;
                    case '\\': sb.Append('\\'); break;
                    case '/': sb.Append('/'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'u':
                        if (pos + 4 > json.Length)
                            throw new FormatException("Bad unicode escape");
                        sb.Append((char)int.Parse(json.Substring(pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                        pos += 4;
                        break;
                    default:
                        throw new FormatException(string.Format("Bad escape '\\{0}' at {1}", c, pos - 1));
                }
            }

            throw new FormatException("Unterminated string");
        }

        #endregion
    }
}
