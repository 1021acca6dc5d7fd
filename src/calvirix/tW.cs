using System;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace calvirix
{
    /// <summary>
    /// Machine identity and key-block check values.
    /// </summary>
    internal static class tW
    {
        private static string nodeId;

        /// <summary>
        /// The NodeId of this machine: 16 hex digits taken from a SHA-1 hash of the machine name and
        /// the hardware address of the first network adapter that is up and not a loopback one.
        /// The same machine always gives the same value.
        /// </summary>
        public static string n()
        {
            if (nodeId == null)
            {
                string address = "";
                try
                {
                    foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback || adapter.OperationalStatus != OperationalStatus.Up)
                        {
                            continue;
                        }
                        byte[] physical = adapter.GetPhysicalAddress().GetAddressBytes();
                        if (physical.Length > 0)
                        {
                            address = BitConverter.ToString(physical);
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    // No adapter information on this platform: the machine name alone is used.
                }
                byte[] hash;
                using (SHA1 sha = SHA1.Create())
                {
                    hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName.ToUpperInvariant() + "|" + address));
                }
                nodeId = BitConverter.ToString(hash, 0, 8).Replace("-", "");
            }
            return nodeId;
        }

        /// <summary>
        /// The 8-byte check value of two data fields under a 16-byte key: the fields are joined,
        /// padded with zero bytes to a multiple of 8, and run through two-key Triple DES in CBC
        /// mode with a zero IV; the result is the last cipher block.
        /// </summary>
        public static byte[] E(byte[] first, byte[] second, byte[] key)
        {
            int length = first.Length + second.Length;
            byte[] data = new byte[Math.Max(8, (length + 7) / 8 * 8)];
            Array.Copy(first, 0, data, 0, first.Length);
            Array.Copy(second, 0, data, first.Length, second.Length);
            using (TripleDES des = TripleDES.Create())
            {
                des.Key = key;
                des.IV = new byte[8];
                des.Mode = CipherMode.CBC;
                des.Padding = PaddingMode.None;
                using (ICryptoTransform encryptor = des.CreateEncryptor())
                {
                    byte[] cipher = encryptor.TransformFinalBlock(data, 0, data.Length);
                    byte[] result = new byte[8];
                    Array.Copy(cipher, cipher.Length - 8, result, 0, 8);
                    return result;
                }
            }
        }
    }
}
