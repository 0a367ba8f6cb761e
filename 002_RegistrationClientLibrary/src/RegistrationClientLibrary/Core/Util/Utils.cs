/*
 * Offers hashing and unpacking helpers for the registration client. Both unpack helpers call
 * Packer.DecryptAndUnpack with a public key. ObjectizeLicenseData can retry with its fourth flag
 * set and reports every failure as one exception. UnpackResponseData turns any failure into a
 * default value.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using RegistrationServerLibrary.Core.Registration;
using System.Xml.Serialization;
using System.Management;
using System.Runtime.CompilerServices;
using RegistrationServerLibrary.Core.REST.Util.JsonObject;

namespace RegistrationClientLibrary.Core.Util
{
    public class Utils
    {
        /// <summary>
        /// Returns the MD5 of the UTF-8 bytes as 32 lowercase hex characters, two per byte. A null
        /// content throws from GetBytes.
        /// </summary>
        public static string Md5(string content)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            StringBuilder sb = new StringBuilder();
            byte[] data = Encoding.UTF8.GetBytes(content);

            data = md5.ComputeHash(data);

            foreach (byte b in data)
            {
                sb.Append(b.ToString("x2").ToLower());
            }

            return sb.ToString();
        }

        public static RegistrationKeyInformation ObjectizeLicenseData(string clientPubKey, string licenseData, bool tryLegacyOnFail)
        {
            RegistrationKeyInformation info;

            try
            {
                info = Packer.DecryptAndUnpack<RegistrationKeyInformation>(licenseData, clientPubKey, false, false);

                if (info == null)
                {
                    // A null result on the first attempt gets one retry with the last flag set,
                    // but only when tryLegacyOnFail is true.
                    if (tryLegacyOnFail)
                    {
                        info = Packer.DecryptAndUnpack<RegistrationKeyInformation>(licenseData, clientPubKey, false, true);
                    }
                }

                if (info == null)
                {
                    // This exception is caught by the handler below, so callers only ever see
                    // "Invalid license data object".
                    throw new Exception(String.Format("License data could not unpacked. tryLegacyOnFail={0}", tryLegacyOnFail));
                }

                return info;
            }
            catch
            {
                // Any failure, including a null result, ends in the generic exception thrown
                // below.
                if (tryLegacyOnFail)
                {
                    try
                    {
                        info = Packer.DecryptAndUnpack<RegistrationKeyInformation>(licenseData, clientPubKey, false, true);
                    }
                    catch { }
                }

                throw new Exception("Invalid license data object");
            }
        }

        /// <summary>
        /// Any exception becomes default(T), so a null return for reference types means the data
        /// could not be decrypted or unpacked.
        /// </summary>
        public static T UnpackResponseData<T>(string pubKey, string data)
        {
            try
            {
                return Packer.DecryptAndUnpack<T>(data, pubKey, false, false);
            }
            catch { }

            return default(T);
        }
    }
}
