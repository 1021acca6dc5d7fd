using System;
using System.Text;

namespace calvirix
{
    /// <summary>
    /// A growing byte buffer: the transferred headers and data of OF and the captured request.
    /// Appends return the buffer, so they chain.
    /// </summary>
    internal sealed class rX
    {
        private static readonly Encoding latin1 = Encoding.GetEncoding(28591);
        private byte[] data = new byte[0];
        private int length = 0;
        private int initialCapacity = 0;

        public rX()
        {
        }

        /// <summary>
        /// Appends count bytes of ac from offset ad.
        /// </summary>
        public rX C(byte[] ac, int ad, int ae)
        {
            if (ae <= 0)
                return this;
            if (length + ae > data.Length)
            {
                byte[] larger = new byte[Math.Max(Math.Max(data.Length * 2, length + ae), initialCapacity)];
                Array.Copy(data, larger, length);
                data = larger;
            }
            Array.Copy(ac, ad, data, length, ae);
            length += ae;
            return this;
        }

        public rX s(byte[] ac)
        {
            return ac == null ? this : C(ac, 0, ac.Length);
        }

        public rX g(byte[] ac)
        {
            return s(ac);
        }

        /// <summary>
        /// The content as text, one character a byte.
        /// </summary>
        public string g()
        {
            return latin1.GetString(data, 0, length);
        }

        /// <summary>
        /// Empties the buffer and keeps its storage.
        /// </summary>
        public void e()
        {
            length = 0;
        }

        /// <summary>
        /// Empties the buffer and frees its storage.
        /// </summary>
        public void o()
        {
            data = new byte[0];
            length = 0;
        }

        public long F()
        {
            return length;
        }

        /// <summary>
        /// Storage to start with (InBufferSize).
        /// </summary>
        public void F(int ac)
        {
            initialCapacity = ac > 0 ? ac : 0;
        }

        /// <summary>
        /// A copy of the content.
        /// </summary>
        public byte[] J()
        {
            byte[] copy = new byte[length];
            Array.Copy(data, copy, length);
            return copy;
        }

        /// <summary>
        /// True when both arrays hold the same bytes.
        /// </summary>
        public static bool r(byte[] ac, byte[] ad)
        {
            if (ac == null || ad == null)
                return ac == ad;
            if (ac.Length != ad.Length)
                return false;
            for (int i = 0; i < ac.Length; i++)
            {
                if (ac[i] != ad[i])
                    return false;
            }
            return true;
        }
    }
}
