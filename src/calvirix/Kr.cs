using System;
using System.Security.Cryptography;

namespace calvirix
{
    /// <summary>
    /// Block cipher transform in ECB, CBC, CFB or OFB mode with padding. The subclass transforms
    /// the block in bal in place: forward (encryption) or, for Kt, the block routine its mode
    /// needs.
    /// </summary>
    internal abstract class BlockCipherTransform : ICryptoTransform
    {
        /// <summary>
        /// CanReuseTransform.
        /// </summary>
        protected internal bool bag;

        /// <summary>
        /// CanTransformMultipleBlocks.
        /// </summary>
        protected internal bool bah;

        /// <summary>
        /// The block being transformed.
        /// </summary>
        protected internal byte[] bal;

        /// <summary>
        /// The cipher mode.
        /// </summary>
        protected internal CipherMode ban;

        private readonly bool encrypting;

        private readonly int blockSize;

        private readonly PaddingMode padding;

        private readonly int segment;

        private readonly byte[] iv;

        private byte[] register;

        private byte[] heldBlock;

        protected BlockCipherTransform(bool encrypt, byte[] iv, int inputBlockSize, int outputBlockSize, CipherMode mode, PaddingMode padding, int feedbackSize)
        {
            encrypting = encrypt;
            blockSize = inputBlockSize;
            ban = mode;
            this.padding = padding;
            segment = (mode == CipherMode.CFB) ? Math.Max(1, Math.Min(feedbackSize / 8, blockSize)) : blockSize;
            if (mode == CipherMode.CTS)
                throw new CryptographicException("Cipher mode not supported.");
            this.iv = new byte[blockSize];
            if (iv != null)
                Array.Copy(iv, this.iv, Math.Min(iv.Length, blockSize));
            bal = new byte[blockSize];
            Reset();
        }

        /// <summary>
        /// Transforms bal in place.
        /// </summary>
        protected abstract void Block();

        public int InputBlockSize
        {
            get { return blockSize; }
        }

        public int OutputBlockSize
        {
            get { return blockSize; }
        }

        public bool CanTransformMultipleBlocks
        {
            get { return bah; }
        }

        public bool CanReuseTransform
        {
            get { return bag; }
        }

        public int TransformBlock(byte[] input, int offset, int count, byte[] output, int outputOffset)
        {
            int written = 0;
            if (!encrypting && Padded())
            {
                // The last block may hold the padding: keep it back until the final call.
                if (heldBlock != null)
                {
                    Process(heldBlock, 0, blockSize, output, outputOffset);
                    written += blockSize;
                    heldBlock = null;
                }
                if (count >= blockSize)
                {
                    heldBlock = new byte[blockSize];
                    Array.Copy(input, offset + count - blockSize, heldBlock, 0, blockSize);
                    count -= blockSize;
                }
            }
            Process(input, offset, count, output, outputOffset + written);
            return written + count;
        }

        public byte[] TransformFinalBlock(byte[] input, int offset, int count)
        {
            byte[] result;
            if (encrypting)
            {
                byte[] data = Pad(input, offset, count);
                result = new byte[data.Length];
                Process(data, 0, data.Length, result, 0);
            }
            else
            {
                int held = heldBlock != null ? blockSize : 0;
                byte[] data = new byte[held + count];
                if (heldBlock != null)
                    Array.Copy(heldBlock, data, blockSize);
                Array.Copy(input, offset, data, held, count);
                heldBlock = null;
                if (Padded() && data.Length % blockSize != 0)
                    throw new CryptographicException("Length of the data to decrypt is invalid.");
                byte[] plain = new byte[data.Length];
                Process(data, 0, data.Length, plain, 0);
                result = Unpad(plain);
            }
            Reset();
            return result;
        }

        public void Dispose()
        {
            Array.Clear(bal, 0, bal.Length);
            Array.Clear(register, 0, register.Length);
        }

        private bool Padded()
        {
            return padding != PaddingMode.None && ban != CipherMode.OFB && !(ban == CipherMode.CFB && segment < blockSize);
        }

        private void Reset()
        {
            register = (byte[])iv.Clone();
            heldBlock = null;
        }

        private void Process(byte[] input, int offset, int count, byte[] output, int outputOffset)
        {
            int step = (ban == CipherMode.CFB || ban == CipherMode.OFB) ? segment : blockSize;
            for (int pos = 0; pos < count; pos += step)
            {
                int n = Math.Min(step, count - pos);
                Step(input, offset + pos, n, output, outputOffset + pos);
            }
        }

        private void Step(byte[] input, int offset, int n, byte[] output, int outputOffset)
        {
            switch (ban)
            {
                case CipherMode.ECB:
                    Array.Copy(input, offset, bal, 0, n);
                    Block();
                    Array.Copy(bal, 0, output, outputOffset, n);
                    break;
                case CipherMode.CBC:
                    if (encrypting)
                    {
                        for (int k = 0; k < blockSize; k++)
                            bal[k] = (byte)(input[offset + k] ^ register[k]);
                        Block();
                        Array.Copy(bal, register, blockSize);
                        Array.Copy(bal, 0, output, outputOffset, blockSize);
                    }
                    else
                    {
                        byte[] cipher = new byte[blockSize];
                        Array.Copy(input, offset, cipher, 0, blockSize);
                        Array.Copy(cipher, bal, blockSize);
                        Block();
                        for (int k = 0; k < blockSize; k++)
                            output[outputOffset + k] = (byte)(bal[k] ^ register[k]);
                        register = cipher;
                    }
                    break;
                case CipherMode.CFB:
                    {
                        Array.Copy(register, bal, blockSize);
                        Block();
                        byte[] cipher = new byte[n];
                        for (int k = 0; k < n; k++)
                        {
                            byte o = (byte)(input[offset + k] ^ bal[k]);
                            cipher[k] = encrypting ? o : input[offset + k];
                            output[outputOffset + k] = o;
                        }
                        Array.Copy(register, n, register, 0, blockSize - n);
                        Array.Copy(cipher, 0, register, blockSize - n, n);
                    }
                    break;
                case CipherMode.OFB:
                    Array.Copy(register, bal, blockSize);
                    Block();
                    Array.Copy(bal, register, blockSize);
                    for (int k = 0; k < n; k++)
                        output[outputOffset + k] = (byte)(input[offset + k] ^ bal[k]);
                    break;
            }
        }

        private byte[] Pad(byte[] input, int offset, int count)
        {
            if (!Padded())
            {
                if (ban != CipherMode.OFB && ban != CipherMode.CFB && count % blockSize != 0)
                    throw new CryptographicException("Length of the data to encrypt is invalid.");
                byte[] copy = new byte[count];
                Array.Copy(input, offset, copy, 0, count);
                return copy;
            }
            int fill = blockSize - (count % blockSize);
            if (padding == PaddingMode.Zeros && fill == blockSize)
                fill = 0;
            byte[] data = new byte[count + fill];
            Array.Copy(input, offset, data, 0, count);
            if (padding == PaddingMode.ISO10126)
            {
                byte[] random = new byte[fill];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                    rng.GetBytes(random);
                Array.Copy(random, 0, data, count, fill);
            }
            for (int k = count; k < data.Length; k++)
            {
                if (padding == PaddingMode.PKCS7)
                    data[k] = (byte)fill;
                else if (padding != PaddingMode.ISO10126)
                    data[k] = 0;
            }
            if (fill > 0 && (padding == PaddingMode.ANSIX923 || padding == PaddingMode.ISO10126))
                data[data.Length - 1] = (byte)fill;
            return data;
        }

        private byte[] Unpad(byte[] data)
        {
            if (!Padded() || padding == PaddingMode.Zeros || data.Length == 0)
                return data;
            int fill = data[data.Length - 1];
            if (fill < 1 || fill > blockSize || fill > data.Length)
                throw new CryptographicException("Padding is invalid and cannot be removed.");
            if (padding == PaddingMode.PKCS7)
            {
                for (int k = data.Length - fill; k < data.Length; k++)
                {
                    if (data[k] != fill)
                        throw new CryptographicException("Padding is invalid and cannot be removed.");
                }
            }
            byte[] plain = new byte[data.Length - fill];
            Array.Copy(data, plain, plain.Length);
            return plain;
        }
    }

    /// <summary>
    /// Encrypting transform: U() encrypts bal.
    /// </summary>
    internal abstract class Kr : BlockCipherTransform
    {
        protected Kr(byte[] iv, int inputBlockSize, int outputBlockSize, CipherMode mode, PaddingMode padding, int feedbackSize)
            : base(true, iv, inputBlockSize, outputBlockSize, mode, padding, feedbackSize)
        {
        }

        protected abstract void U();

        protected override void Block()
        {
            U();
        }
    }

    /// <summary>
    /// Decrypting transform: f() applies the block routine of the mode to bal (the inverse for
    /// ECB and CBC, the forward one for CFB and OFB).
    /// </summary>
    internal abstract class Kt : BlockCipherTransform
    {
        protected Kt(byte[] iv, int inputBlockSize, int outputBlockSize, CipherMode mode, PaddingMode padding, int feedbackSize)
            : base(false, iv, inputBlockSize, outputBlockSize, mode, padding, feedbackSize)
        {
        }

        protected abstract void f();

        protected override void Block()
        {
            f();
        }
    }
}
