using System;
using System.Security.Cryptography;

namespace calvirix
{
    /// <summary>
    /// Crypto helpers of the FDMS engines (TransArmor in WED, the gift card working key in Zv):
    /// random bytes, hashes, 3DES set-up, RSA encryption and the byte forms of big integers.
    /// </summary>
    internal static class Km
    {
        private static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();

        /// <summary>The big-endian magnitude of a big integer, without leading zero bytes.</summary>
        public static byte[] g(nq value)
        {
            byte[] little = value.v.ToByteArray();
            int length = little.Length;
            while (length > 1 && little[length - 1] == 0)
                length--;
            byte[] big = new byte[length];
            for (int i = 0; i < length; i++)
                big[i] = little[length - 1 - i];
            return big;
        }

        /// <summary>A big-endian integer without its leading zero bytes (as RSAParameters wants them).</summary>
        public static byte[] g(byte[] value)
        {
            int start = 0;
            while (start < value.Length - 1 && value[start] == 0)
                start++;
            byte[] result = new byte[value.Length - start];
            Array.Copy(value, start, result, 0, result.Length);
            return result;
        }

        /// <summary>length random bytes.</summary>
        public static byte[] P(int length)
        {
            byte[] data = new byte[length];
            random.GetBytes(data);
            return data;
        }

        /// <summary>True when the 8 bytes at offset form a weak or semi-weak DES key.</summary>
        public static bool C(byte[] key, int offset)
        {
            byte[] block = new byte[8];
            Array.Copy(key, offset, block, 0, 8);
            return DES.IsWeakKey(block) || DES.IsSemiWeakKey(block);
        }

        /// <summary>The hash of data by the named algorithm ("SHA1", "MD5", "SHA256").</summary>
        public static byte[] f(string algorithm, byte[] data)
        {
            using (HashAlgorithm hash = HashAlgorithm.Create(algorithm))
            {
                if (hash == null)
                    throw new ru(533, "Unsupported hash algorithm: " + algorithm);
                return hash.ComputeHash(data);
            }
        }

        /// <summary>A cipher by name ("3DES", "DES").</summary>
        public static SymmetricAlgorithm r(string name)
        {
            if (name == "3DES")
                return TripleDES.Create();
            if (name == "DES")
                return DES.Create();
            throw new ru(533, "Unsupported cipher: " + name);
        }

        public static void g(SymmetricAlgorithm cipher, CipherMode mode)
        {
            cipher.Mode = mode;
        }

        public static void I(SymmetricAlgorithm cipher, PaddingMode padding)
        {
            cipher.Padding = padding;
        }

        /// <summary>Encrypts data with the RSA public key, with OAEP padding when oaep is set.</summary>
        public static byte[] T(RSAParameters key, byte[] data, bool oaep)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(key);
                return rsa.Encrypt(data, oaep);
            }
        }

        /// <summary>The Base64 text of data, in lines of 76 characters separated by CR LF, as bytes.</summary>
        public static byte[] D(byte[] data)
        {
            return System.Text.Encoding.ASCII.GetBytes(Convert.ToBase64String(data, Base64FormattingOptions.InsertLineBreaks));
        }
    }

    /// <summary>
    /// DES key helper: sets odd parity in each byte of a key block.
    /// </summary>
    internal static class Ki
    {
        /// <summary>Sets odd parity in the 8 bytes at offset.</summary>
        public static void o(byte[] key, int offset)
        {
            for (int i = offset; i < offset + 8 && i < key.Length; i++)
            {
                int b = key[i] & 0xFE;
                int ones = 0;
                for (int bit = 1; bit < 8; bit++)
                    ones += (b >> bit) & 1;
                key[i] = (byte)(ones % 2 == 0 ? b | 1 : b);
            }
        }
    }

    /// <summary>
    /// A key reader: the DER bytes that mh loads and parses.
    /// </summary>
    internal class vv
    {
        internal byte[] data = new byte[0];
    }

    /// <summary>
    /// An RSA public key: modulus K and exponent v, big-endian.
    /// </summary>
    internal class vF
    {
        public byte[] K = new byte[0];
        public byte[] v = new byte[0];
    }

    /// <summary>
    /// Loads a DER public key (SubjectPublicKeyInfo or RSAPublicKey) into a reader and parses it.
    /// </summary>
    internal static class mh
    {
        /// <summary>Loads data (format 1: DER bytes) into the reader.</summary>
        public static void I(vv reader, int format, byte[] data)
        {
            if (format != 1)
                throw new ru(533, "Unsupported key format.");
            reader.data = data ?? new byte[0];
        }

        /// <summary>Parses the loaded key (password unused for public keys).</summary>
        public static object Ce(vv reader, string password)
        {
            try
            {
                byte[] der = reader.data;
                int pos = 0;
                int length = Header(der, ref pos, 0x30);
                int end = pos + length;
                if (pos < end && der[pos] == 0x30)
                {
                    // SubjectPublicKeyInfo: skip the algorithm, open the BIT STRING.
                    int algorithm = Header(der, ref pos, 0x30);
                    pos += algorithm;
                    Header(der, ref pos, 0x03);
                    pos++;
                    Header(der, ref pos, 0x30);
                }
                vF key = new vF();
                int n = Header(der, ref pos, 0x02);
                key.K = Slice(der, pos, n);
                pos += n;
                n = Header(der, ref pos, 0x02);
                key.v = Slice(der, pos, n);
                return key;
            }
            catch (Exception e)
            {
                if (e is ru)
                    throw;
                throw new ru(533, "Invalid TransArmor key: " + e.Message);
            }
        }

        private static int Header(byte[] der, ref int pos, int tag)
        {
            if (der[pos] != tag)
                throw new ru(533, "Invalid TransArmor key.");
            pos++;
            int length = der[pos++];
            if ((length & 0x80) != 0)
            {
                int count = length & 0x7F;
                length = 0;
                for (int i = 0; i < count; i++)
                    length = (length << 8) | der[pos++];
            }
            return length;
        }

        private static byte[] Slice(byte[] der, int pos, int length)
        {
            byte[] result = new byte[length];
            Array.Copy(der, pos, result, 0, length);
            return result;
        }
    }
}
