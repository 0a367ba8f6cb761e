/*
 * Encrypts and decrypts byte data in blocks, using a key loaded from an RSA XML key string. The
 * constructor loads the key parameters into big integers. Encrypt cuts the input into blocks of
 * key size divided by eight bytes, transforms each block, Base64-encodes it, wraps it in <Block>
 * tags and passes the joined text through RslHelper.ToBase64. Decrypt undoes those steps in
 * reverse order and joins the transformed blocks. Legacy mode, which the two-argument constructor
 * picks, transforms blocks by modular exponentiation with BigInteger_LEGACY; otherwise each block
 * goes through convert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Numerics;
using RegistrationServerLibrary.Core.REST.Util;

namespace RegistrationServerLibrary.Core.Registration.Util
{
    internal class RSAEncryption
    {
        private static readonly byte[] CIPHER_KEY = new byte[] { 0x4b,0x45,0x59,0x30,0x31 };
        private BigInteger D;
        private BigInteger Exponent;
        private BigInteger Modulus;
        private int keyBitStrength;
        private bool isPrivate;
        private bool isLegacyMode;

        private BigInteger_LEGACY legacy_D;
        private BigInteger_LEGACY legacy_Exponent;
        private BigInteger_LEGACY legacy_Modulus;

        private RSACryptoServiceProvider rsa;

        /// <summary>
        /// Always selects legacy mode.
        /// </summary>
        public RSAEncryption(String key, bool privateKey) : this(key,privateKey,true)
        {
        }

        public RSAEncryption(String key, bool privateKey, bool legacy)
        {
            isLegacyMode = legacy;
            rsa = new RSACryptoServiceProvider();
            isPrivate = privateKey;
            // A key string that cannot be loaded makes construction fail, so every instance has
            // its key parameters set.
            if (!LoadKeys(key))
                throw new Exception("Keys not loaded");
        }
        private bool LoadKeys(String key)
        {
            try
            {
                rsa.FromXmlString(key);
                // Asking for private parameters when the XML holds only the public part throws
                // CryptographicException, which becomes false here.
                RSAParameters param = rsa.ExportParameters(isPrivate);
                if (isLegacyMode)
                {
                    if (isPrivate)
                        legacy_D = new BigInteger_LEGACY(param.D);
                    legacy_Exponent = new BigInteger_LEGACY(param.Exponent);
                    legacy_Modulus = new BigInteger_LEGACY(param.Modulus);
                }
                else
                {
                    if (isPrivate)
                        D = new BigInteger(param.D);
                    Exponent = new BigInteger(param.Exponent);
                    Modulus = new BigInteger(param.Modulus);
                }
                // Sets the block size: a 1024-bit key gives 128-byte blocks in EncryptEx.
                keyBitStrength = rsa.KeySize;
                return true;
            }
            catch
            {
                return false;
            }
        }
        private void convert(byte[] block)
        {
            int op1=0, op2=0;
            // XORs each byte with the repeating CIPHER_KEY bytes, the key index wrapping to 0
            // after the last one; applying it twice restores the input, which is why DecryptEx
            // calls the same method.
            for (; op1 < block.Length; op1++) {
                block[op1] = (byte)(block[op1] ^ CIPHER_KEY[op2]);
                if (op2 == CIPHER_KEY.Length - 1)
                    op2 = 0;
                else
                    op2++;
            }
        }
        private List<byte[]> EncryptEx(byte[] input, bool privateEncryption) 
        {
            int rsaBlockLength = keyBitStrength / 8;
            int blockCount = input.Length / rsaBlockLength;
            byte[] tByte;
            int pos = 0;
            int copyLength = 0;

            // Rounds the block count up: 300 bytes in 128-byte blocks give 128, 128 and 44 bytes,
            // so 3 blocks.
            if (input.Length % rsaBlockLength > 0)
                blockCount++;

            List<byte[]> resultList = new List<byte[]>(blockCount);

            BigInteger_LEGACY val,res;
            
            for (int j = 0; j < blockCount; j++)
            {
                if (input.Length - pos > rsaBlockLength)
                    copyLength = rsaBlockLength;
                else
                    copyLength = input.Length - pos;

                tByte = new byte[copyLength];
                Array.Copy(input, pos, tByte, 0, copyLength);
                pos += copyLength;
                if (isLegacyMode)
                {
                    // Private encryption raises the block value to D, public to Exponent;
                    // DecryptEx uses the opposite exponent, so EncryptPrivate output is read with
                    // DecryptPublic and EncryptPublic output with DecryptPrivate.
                    val = new BigInteger_LEGACY(tByte);
                    if (privateEncryption)
                        res = val.modPow(legacy_D, legacy_Modulus);
                    else
                        res = val.modPow(legacy_Exponent, legacy_Modulus);
                    // The result bytes need not match the input block length, which is why each
                    // block is kept and tagged separately rather than joined.
                    resultList.Add(res.getBytes());
                }
                else
                {
                    convert(tByte);
                    resultList.Add(tByte);
                }
            }
            return resultList;
        }

        private byte[] DecryptEx(List<byte[]> byteBlocks, bool publicDecryption)
        {
            BigInteger_LEGACY biValue, res;
            MemoryStream ms = new MemoryStream();
            byte[] buffer = null;
            for (var i = 0; i < byteBlocks.Count; i++)
            {                
                if (isLegacyMode)
                {
                    biValue = new BigInteger_LEGACY(byteBlocks[i]);
                    if (publicDecryption)
                        res = biValue.modPow(legacy_Exponent, legacy_Modulus);
                    else
                        res = biValue.modPow(legacy_D, legacy_Modulus);
                    buffer = res.getBytes();
                }
                else
                {
                    // Works on a copy, so the caller's block list stays unchanged.
                    buffer = new byte[byteBlocks[i].Length];
                    byteBlocks[i].CopyTo(buffer,0);
                    convert(buffer);
                }
                ms.Write(buffer, 0, buffer.Length);
            }
            ms.Seek(0, SeekOrigin.Begin);
            buffer = ms.ToArray();
            ms.Close();
            ms.Dispose();
            ms = null;
            return buffer;
        }

        private String Encrypt(byte[] data, bool privateEnc)
        {
            StringBuilder sb = new StringBuilder();
            string res;
            // Null input gives null rather than an empty string.
            if (data == null)
                return null;
            List<byte[]> encList = EncryptEx(data, privateEnc);
            foreach (byte[] buf in encList)
            {
                sb.Append("<Block>");                
                sb.Append(Convert.ToBase64String(buf));
                sb.Append("</Block>");
            }
            res = sb.ToString();
            sb.Remove(0, sb.Length);
            res = RslHelper.ToBase64(res);
            return res;
        }

        private byte[] Decrypt(String data, bool publicDec)
        {
            string blocks = RslHelper.FromBase64(data);
            // Returns null when the decoded text is empty or, below, has no Block tags.
            if (string.IsNullOrEmpty(blocks))
                return null;
            string[] encList = StringHelper.ParseAndSplitByTag(blocks, "Block");
            if (encList == null)
                return null;
            List<byte[]> base64DecList = new List<byte[]>();
            foreach (String enc in encList)
            {
                // A block that is not valid Base64 throws FormatException here.
                base64DecList.Add(Convert.FromBase64String(enc));
            }
            return DecryptEx(base64DecList,publicDec);
        }


        #region Public members

        public String EncryptPrivate(byte[] data)
        {
            return Encrypt(data, true);
        }

        public byte[] DecryptPublic(String data)
        {
            return Decrypt(data, true);
        }

        public String EncryptPublic(byte[] data)
        {
            return Encrypt(data, false);
        }

        public byte[] DecryptPrivate(String data)
        {
            return Decrypt(data, false);
        }

        public bool IsPrivateKeyLoaded
        {
            get;
            private set;
        }

        public bool IsPublicKeyLoaded
        {
            get;
            private set;
        }

        #endregion
    }
}
