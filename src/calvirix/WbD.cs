using System.Text;

namespace calvirix
{
    /// <summary>
    /// Turns bytes into text in the named charset (Latin-1 when the name is empty or unknown).
    /// </summary>
    internal static class WbD
    {
        public static string x(byte[] data, string charset)
        {
            if (data == null)
                return "";
            return Charset(charset).GetString(data);
        }

        internal static Encoding Charset(string charset)
        {
            if (!string.IsNullOrEmpty(charset))
            {
                try
                {
                    return Encoding.GetEncoding(charset);
                }
                catch (System.ArgumentException)
                {
                }
            }
            return Encoding.GetEncoding(28591);
        }
    }
}
