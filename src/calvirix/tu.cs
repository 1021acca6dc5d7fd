using System;

namespace calvirix
{
    /// <summary>
    /// NTLM for OF's SPNEGO security data. Building NTLM messages needs the platform's security
    /// package, which this library does not use: the message calls fail with ru 160. h() tells
    /// an NTLM token from a Kerberos one.
    /// </summary>
    internal sealed class tu
    {
        public tu(bool ac, bool ad, bool ae)
        {
        }

        /// <summary>
        /// The server certificate, for channel binding.
        /// </summary>
        public void L(mX ac)
        {
        }

        public void n(bool ac)
        {
        }

        public byte[] p(string ac, string ad, string ae, string af, string ag, byte[] ah, object ai)
        {
            throw new ru(160, "NTLM authentication is not supported: use Basic or Digest.");
        }

        public byte[] L(byte[] ac, int ad, bool[] ae)
        {
            throw new ru(160, "NTLM authentication is not supported: use Basic or Digest.");
        }

        /// <summary>
        /// True when the base64 token ac is an NTLM message ("NTLMSSP\0").
        /// </summary>
        public static bool h(string ac)
        {
            try
            {
                byte[] token = Convert.FromBase64String(ac ?? "");
                return token.Length >= 8 && token[0] == (byte)'N' && token[1] == (byte)'T' && token[2] == (byte)'L'
                    && token[3] == (byte)'M' && token[4] == (byte)'S' && token[5] == (byte)'S' && token[6] == (byte)'P' && token[7] == 0;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
