using System;
using System.Text;

namespace RegistrationServerLibrary.Core.Registration.Util
{
    /// <summary>
    /// Base64 over the UTF-8 bytes of a text, used to wrap the RSA block list.
    /// </summary>
    internal class RslHelper
    {
        public static string ToBase64(string data)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(data));
        }

        /// <summary>
        /// Returns null when the data is not valid Base64.
        /// </summary>
        public static string FromBase64(string data)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(data));
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
