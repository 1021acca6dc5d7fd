using System;
using System.Numerics;

namespace calvirix
{
    /// <summary>
    /// A non-negative big integer for the Diffie-Hellman key exchange.
    /// </summary>
    internal class nq
    {
        internal readonly BigInteger v;

        private nq(BigInteger value)
        {
            v = value;
        }

        /// <summary>From decimal text.</summary>
        public nq(string text)
        {
            v = BigInteger.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>From a sign (1, 0 or -1) and a big-endian magnitude.</summary>
        public nq(int sign, byte[] magnitude)
        {
            byte[] little = new byte[magnitude.Length + 1];
            for (int i = 0; i < magnitude.Length; i++)
                little[i] = magnitude[magnitude.Length - 1 - i];
            v = new BigInteger(little);
            if (sign < 0)
                v = -v;
            else if (sign == 0)
                v = BigInteger.Zero;
        }

        /// <summary>this to the power exponent, modulo modulus.</summary>
        public nq D(nq exponent, nq modulus)
        {
            return new nq(BigInteger.ModPow(v, exponent.v, modulus.v));
        }
    }
}
