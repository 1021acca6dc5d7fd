using System;

namespace calvirix
{
    /// <summary>
    /// Blowfish: key schedule (B), encryption (R) and decryption (a) of one 8-byte block in
    /// place. The initial subkeys and s-boxes are the hexadecimal digits of the fraction of pi,
    /// computed once with Machin's formula.
    /// </summary>
    internal static class FZ
    {
        private static uint[] piWords;

        private static readonly object piLock = new object();

        /// <summary>
        /// Fills the subkeys (18) and s-boxes (4 x 256) from key.
        /// </summary>
        public static void B(byte[] key, uint[] subkeys, uint[] s0, uint[] s1, uint[] s2, uint[] s3)
        {
            uint[] pi = PiWords();
            Array.Copy(pi, 0, subkeys, 0, 18);
            Array.Copy(pi, 18, s0, 0, 256);
            Array.Copy(pi, 18 + 256, s1, 0, 256);
            Array.Copy(pi, 18 + 512, s2, 0, 256);
            Array.Copy(pi, 18 + 768, s3, 0, 256);
            int pos = 0;
            for (int i = 0; i < 18; i++)
            {
                uint word = 0;
                for (int k = 0; k < 4; k++)
                {
                    word = (word << 8) | key[pos];
                    pos = (pos + 1) % key.Length;
                }
                subkeys[i] ^= word;
            }
            byte[] block = new byte[8];
            for (int i = 0; i < 18; i += 2)
            {
                R(block, subkeys, s0, s1, s2, s3);
                subkeys[i] = Word(block, 0);
                subkeys[i + 1] = Word(block, 4);
            }
            uint[][] boxes = new uint[][] { s0, s1, s2, s3 };
            foreach (uint[] box in boxes)
            {
                for (int i = 0; i < 256; i += 2)
                {
                    R(block, subkeys, s0, s1, s2, s3);
                    box[i] = Word(block, 0);
                    box[i + 1] = Word(block, 4);
                }
            }
        }

        /// <summary>
        /// Encrypts the 8-byte block in place.
        /// </summary>
        public static void R(byte[] block, uint[] subkeys, uint[] s0, uint[] s1, uint[] s2, uint[] s3)
        {
            uint left = Word(block, 0);
            uint right = Word(block, 4);
            for (int i = 0; i < 16; i++)
            {
                left ^= subkeys[i];
                right ^= F(left, s0, s1, s2, s3);
                uint t = left;
                left = right;
                right = t;
            }
            uint swap = left;
            left = right;
            right = swap;
            right ^= subkeys[16];
            left ^= subkeys[17];
            Put(block, 0, left);
            Put(block, 4, right);
        }

        /// <summary>
        /// Decrypts the 8-byte block in place.
        /// </summary>
        public static void a(byte[] block, uint[] subkeys, uint[] s0, uint[] s1, uint[] s2, uint[] s3)
        {
            uint left = Word(block, 0);
            uint right = Word(block, 4);
            for (int i = 17; i > 1; i--)
            {
                left ^= subkeys[i];
                right ^= F(left, s0, s1, s2, s3);
                uint t = left;
                left = right;
                right = t;
            }
            uint swap = left;
            left = right;
            right = swap;
            right ^= subkeys[1];
            left ^= subkeys[0];
            Put(block, 0, left);
            Put(block, 4, right);
        }

        private static uint F(uint x, uint[] s0, uint[] s1, uint[] s2, uint[] s3)
        {
            return ((s0[x >> 24] + s1[(x >> 16) & 0xFF]) ^ s2[(x >> 8) & 0xFF]) + s3[x & 0xFF];
        }

        private static uint Word(byte[] data, int offset)
        {
            return ((uint)data[offset] << 24) | ((uint)data[offset + 1] << 16) | ((uint)data[offset + 2] << 8) | data[offset + 3];
        }

        private static void Put(byte[] data, int offset, uint value)
        {
            data[offset] = (byte)(value >> 24);
            data[offset + 1] = (byte)(value >> 16);
            data[offset + 2] = (byte)(value >> 8);
            data[offset + 3] = (byte)value;
        }

        /// <summary>
        /// The first 18 + 1024 32-bit words of the fraction of pi.
        /// </summary>
        private static uint[] PiWords()
        {
            lock (piLock)
            {
                if (piWords == null)
                {
                    const int count = 18 + 1024;
                    // Fixed point: word 0 is the integer part, then count words of fraction and
                    // four guard words.
                    int size = count + 5;
                    uint[] sum = new uint[size];
                    ArcTan(sum, 5, 16, true);
                    ArcTan(sum, 239, 4, false);
                    uint[] words = new uint[count];
                    Array.Copy(sum, 1, words, 0, count);
                    piWords = words;
                }
                return piWords;
            }
        }

        /// <summary>
        /// sum += factor * arctan(1 / x) (or -= when add is false), by the alternating series.
        /// </summary>
        private static void ArcTan(uint[] sum, uint x, uint factor, bool add)
        {
            int size = sum.Length;
            uint[] power = new uint[size];
            uint[] term = new uint[size];
            power[0] = factor;
            Divide(power, x);
            uint xx = x * x;
            bool positive = add;
            for (uint k = 1; !IsZero(power); k += 2)
            {
                Array.Copy(power, term, size);
                Divide(term, k);
                if (positive)
                    Add(sum, term);
                else
                    Subtract(sum, term);
                positive = !positive;
                Divide(power, xx);
            }
        }

        private static void Divide(uint[] value, uint divisor)
        {
            ulong remainder = 0;
            for (int i = 0; i < value.Length; i++)
            {
                ulong current = (remainder << 32) | value[i];
                value[i] = (uint)(current / divisor);
                remainder = current % divisor;
            }
        }

        private static void Add(uint[] target, uint[] value)
        {
            ulong carry = 0;
            for (int i = target.Length - 1; i >= 0; i--)
            {
                ulong s = (ulong)target[i] + value[i] + carry;
                target[i] = (uint)s;
                carry = s >> 32;
            }
        }

        private static void Subtract(uint[] target, uint[] value)
        {
            long borrow = 0;
            for (int i = target.Length - 1; i >= 0; i--)
            {
                long d = (long)target[i] - value[i] - borrow;
                borrow = d < 0 ? 1 : 0;
                target[i] = (uint)(d + (borrow << 32));
            }
        }

        private static bool IsZero(uint[] value)
        {
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] != 0)
                    return false;
            }
            return true;
        }
    }
}
