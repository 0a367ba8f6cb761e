using System;
using System.Numerics;

namespace RegistrationServerLibrary.Core.Registration.Util
{
    /// <summary>
    /// Unsigned big-endian big integer used by the legacy RSA block mode; the arithmetic is done by
    /// System.Numerics.BigInteger.
    /// </summary>
    internal class BigInteger_LEGACY
    {
        private BigInteger value;

        private BigInteger_LEGACY(BigInteger value)
        {
            this.value = value;
        }

        /// <summary>
        /// The bytes are read as an unsigned number, most significant byte first.
        /// </summary>
        public BigInteger_LEGACY(byte[] inData)
        {
            byte[] le = new byte[inData.Length + 1];

            for (int i = 0; i < inData.Length; i++)
                le[i] = inData[inData.Length - 1 - i];

            value = new BigInteger(le);
        }

        public BigInteger_LEGACY modPow(BigInteger_LEGACY exp, BigInteger_LEGACY n)
        {
            return new BigInteger_LEGACY(BigInteger.ModPow(value, exp.value, n.value));
        }

        /// <summary>
        /// Most significant byte first, without leading zero bytes (zero gives an empty array).
        /// </summary>
        public byte[] getBytes()
        {
            byte[] le = value.ToByteArray();
            int len = le.Length;

            while (len > 0 && le[len - 1] == 0)
                len--;

            byte[] result = new byte[len];

            for (int i = 0; i < len; i++)
                result[i] = le[len - 1 - i];

            return result;
        }
    }
}
