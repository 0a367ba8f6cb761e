using System;
using System.IO;
using System.Xml.Serialization;
using RegistrationServerLibrary.Core.Registration.Util;

namespace RegistrationServerLibrary.Core.Registration
{
    /// <summary>
    /// Opens data packed by the server: RSA block decryption, then XML deserialization.
    /// </summary>
    public class Packer
    {
        /// <summary>
        /// With a public key the data is decrypted as private-encrypted, with a private key as
        /// public-encrypted. A bad key throws; data that decrypts to nothing gives default(T).
        /// </summary>
        public static T DecryptAndUnpack<T>(string data, string key, bool privateKey, bool legacy)
        {
            RSAEncryption rsa = new RSAEncryption(key, privateKey, legacy);
            byte[] plain = privateKey ? rsa.DecryptPrivate(data) : rsa.DecryptPublic(data);

            if (plain == null || plain.Length == 0)
                return default(T);

            XmlSerializer serializer = new XmlSerializer(typeof(T));

            using (MemoryStream ms = new MemoryStream(plain))
            {
                return (T)serializer.Deserialize(ms);
            }
        }
    }
}
