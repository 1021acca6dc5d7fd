using System;
using System.ComponentModel;
using System.Text;

namespace calvirix
{
    /// <summary>
    /// The licence a provider returns: the runtime key as bytes with a trailing NUL, or no key
    /// (null) when none was saved.
    /// </summary>
    internal class nm : License
    {
        private byte[] key;

        public nm(byte[] key)
        {
            this.key = key;
        }

        /// <summary>The key without its trailing NUL; null when the licence holds no key.</summary>
        public override string LicenseKey
        {
            get
            {
                if (key == null)
                {
                    return null;
                }
                string text = Encoding.Default.GetString(key);
                int end = text.IndexOf('\0');
                return end < 0 ? text : text.Substring(0, end);
            }
        }

        public override void Dispose()
        {
            if (key != null)
            {
                Array.Clear(key, 0, key.Length);
                key = null;
            }
        }
    }
}
