using System;
using System.Globalization;
using System.Text;

namespace calvirix
{
    /// <summary>
    /// String and byte helpers. Bytes and chars map one to one (Latin-1) unless a charset is named.
    /// Encoding codes: 1 = Base64, 8 = hex.
    /// </summary>
    internal static class rm
    {
        private static readonly Encoding latin1 = Encoding.GetEncoding(28591);

        // ---- strings ----

        /// <summary>The characters [start, end) of s.</summary>
        public static string h(string s, int start, int end)
        {
            if (s == null)
                return "";
            if (start < 0)
                start = 0;
            if (end > s.Length)
                end = s.Length;
            return end <= start ? "" : s.Substring(start, end - start);
        }

        /// <summary>The characters of s from start on.</summary>
        public static string p(string s, int start)
        {
            if (s == null || start >= s.Length)
                return "";
            return s.Substring(start < 0 ? 0 : start);
        }

        /// <summary>Equal, ignoring case (null equals "").</summary>
        public static bool w(string a, string b)
        {
            return string.Equals(a ?? "", b ?? "", StringComparison.OrdinalIgnoreCase);
        }

        public static int R(string a, string b)
        {
            return string.CompareOrdinal(a, b);
        }

        public static bool bp(string s)
        {
            return string.IsNullOrEmpty(s);
        }

        public static string[] s(string s, string separator)
        {
            if (string.IsNullOrEmpty(s))
                return new string[0];
            return s.Split(new string[] { separator }, StringSplitOptions.None);
        }

        /// <summary>Splits s at separator; with trim, items are trimmed and empty ones dropped.</summary>
        public static string[] c(string s, string separator, bool trim)
        {
            string[] parts = rm.s(s, separator);
            if (!trim)
                return parts;
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            foreach (string part in parts)
            {
                string t = part.Trim();
                if (t.Length > 0)
                    list.Add(t);
            }
            return list.ToArray();
        }

        /// <summary>Lower-case hex text of value.</summary>
        public static string bs(int value)
        {
            return value.ToString("x", CultureInfo.InvariantCulture);
        }

        /// <summary>Upper-case hex text of value, at least digits long.</summary>
        public static string T(long value, int digits)
        {
            return value.ToString("X" + digits, CultureInfo.InvariantCulture);
        }

        /// <summary>A new random identifier (GUID text).</summary>
        public static string o()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>The value, "" for null.</summary>
        public static string o(string value)
        {
            return value ?? "";
        }

        /// <summary>True when s holds only ASCII characters.</summary>
        public static bool bR(string s)
        {
            foreach (char c in s ?? "")
            {
                if (c > 127)
                    return false;
            }
            return true;
        }

        /// <summary>The ASCII (IDN) form of a host name.</summary>
        public static string k(string host)
        {
            return new IdnMapping().GetAscii(host);
        }

        // ---- bytes and text ----

        public static byte[] bv(string s)
        {
            return latin1.GetBytes(s ?? "");
        }

        public static byte[] bh(string s)
        {
            return bv(s);
        }

        public static byte[] bg(string s)
        {
            return bv(s);
        }

        /// <summary>The bytes of s in the named charset (Latin-1 when the name is empty or unknown).</summary>
        public static byte[] bb(string s, string charset)
        {
            return Charset(charset).GetBytes(s ?? "");
        }

        private static Encoding Charset(string charset)
        {
            if (!string.IsNullOrEmpty(charset))
            {
                try
                {
                    return Encoding.GetEncoding(charset);
                }
                catch (ArgumentException)
                {
                }
            }
            return latin1;
        }

        public static string bc(byte[] data)
        {
            return data == null ? "" : latin1.GetString(data);
        }

        public static string bm(byte[] data)
        {
            return bc(data);
        }

        public static string n(byte[] data)
        {
            return bc(data);
        }

        public static string bn(byte[] data, int count)
        {
            return g(data, 0, count);
        }

        public static string g(byte[] data, int offset, int count)
        {
            if (data == null)
                return "";
            if (count > data.Length - offset)
                count = data.Length - offset;
            return count <= 0 ? "" : latin1.GetString(data, offset, count);
        }

        public static string s(byte[] data, int offset, int count)
        {
            return g(data, offset, count);
        }

        /// <summary>A copy of count bytes of data from offset.</summary>
        public static byte[] n(byte[] data, int offset, int count)
        {
            byte[] copy = new byte[Math.Max(0, Math.Min(count, data.Length - offset))];
            Array.Copy(data, offset, copy, 0, copy.Length);
            return copy;
        }

        public static byte[] A(byte[] data)
        {
            return data == null ? null : (byte[])data.Clone();
        }

        /// <summary>The Base64 text of data.</summary>
        public static string s(byte[] data)
        {
            return data == null ? "" : Convert.ToBase64String(data);
        }

        /// <summary>The Base64 text of data, as bytes.</summary>
        public static byte[] n(byte[] data, bool lineBreaks)
        {
            return I(1, data);
        }

        /// <summary>The bytes of Base64 text.</summary>
        public static byte[] h(string base64)
        {
            return Convert.FromBase64String(base64 ?? "");
        }

        public static string bd(byte[] data)
        {
            return bc(data);
        }

        /// <summary>Lower-case hex text of data.</summary>
        public static string bj(byte[] data)
        {
            return bc(I(8, data));
        }

        /// <summary>Encodes data (1 = Base64, 8 = hex).</summary>
        public static byte[] I(int code, byte[] data)
        {
            return A(code, data, 0, data == null ? 0 : data.Length, false);
        }

        /// <summary>Encodes count bytes of data from offset (1 = Base64, 8 = hex).</summary>
        public static byte[] A(int code, byte[] data, int offset, int count, bool lineBreaks)
        {
            if (data == null)
                return new byte[0];
            if (code == 1)
                return bv(Convert.ToBase64String(data, offset, count));
            StringBuilder sb = new StringBuilder(count * 2);
            for (int i = offset; i < offset + count; i++)
                sb.Append(data[i].ToString("x2"));
            return bv(sb.ToString());
        }

        /// <summary>Decodes text bytes (1 = Base64, 8 = hex).</summary>
        public static byte[] b(int code, byte[] data)
        {
            string text = bc(data).Trim();
            if (code == 1)
                return Convert.FromBase64String(text);
            if (text.Length % 2 != 0)
                throw new FormatException("Odd number of hex digits.");
            byte[] result = new byte[text.Length / 2];
            for (int i = 0; i < result.Length; i++)
                result[i] = byte.Parse(text.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return result;
        }

        /// <summary>Encodes the Latin-1 bytes of s and returns the text (1 = Base64, 8 = hex).</summary>
        public static string E(int code, string s)
        {
            return bc(I(code, bv(s)));
        }

        /// <summary>The big-endian unsigned value of data.</summary>
        public static int bX(byte[] data)
        {
            int value = 0;
            foreach (byte v in data)
                value = (value << 8) | v;
            return value;
        }

        /// <summary>Writes count bytes of value, low byte first, into data at offset.</summary>
        public static void C(long value, byte[] data, int offset, int count)
        {
            for (int i = 0; i < count; i++)
                data[offset + i] = (byte)(value >> (8 * i));
        }

        public static void C(int value, byte[] data, int offset, int count)
        {
            C((long)value, data, offset, count);
        }

        // ---- URL ----

        /// <summary>
        /// Splits url into scheme, server, path, query, user, password and port. A relative url (one
        /// without "scheme://") keeps the scheme, server and port already in the arrays and replaces
        /// the path. useSsl[0] is set when the scheme is the secure one.
        /// </summary>
        public static void f(string url, string[] scheme, string[] server, string[] path, string[] query,
            string[] userName, string[] userPassword, int[] port, bool[] useSsl, bool redirect,
            bool encodeQueryString, bool encodeRedirectLocation, bool encodeUrl,
            string plainScheme, int plainPort, string secureScheme, int securePort, string charset, object codec)
        {
            string rest = url ?? "";
            userName[0] = "";
            userPassword[0] = "";
            query[0] = "";
            int sep = rest.IndexOf("://", StringComparison.Ordinal);
            if (sep >= 0)
            {
                scheme[0] = rest.Substring(0, sep);
                rest = rest.Substring(sep + 3);
                int slash = rest.IndexOf('/');
                int qmark = rest.IndexOf('?');
                int end = slash < 0 ? (qmark < 0 ? rest.Length : qmark) : (qmark < 0 ? slash : Math.Min(slash, qmark));
                string authority = rest.Substring(0, end);
                rest = rest.Substring(end);
                int at = authority.LastIndexOf('@');
                if (at >= 0)
                {
                    string credentials = authority.Substring(0, at);
                    authority = authority.Substring(at + 1);
                    int colon = credentials.IndexOf(':');
                    userName[0] = Uri.UnescapeDataString(colon < 0 ? credentials : credentials.Substring(0, colon));
                    userPassword[0] = colon < 0 ? "" : Uri.UnescapeDataString(credentials.Substring(colon + 1));
                }
                int portSep = authority.LastIndexOf(':');
                if (portSep >= 0 && authority.IndexOf(']', portSep) < 0)
                {
                    int.TryParse(authority.Substring(portSep + 1), NumberStyles.None, CultureInfo.InvariantCulture, out port[0]);
                    authority = authority.Substring(0, portSep);
                }
                else
                {
                    port[0] = w(scheme[0], secureScheme) ? securePort : plainPort;
                }
                server[0] = authority;
            }
            int q = rest.IndexOf('?');
            if (q >= 0)
            {
                query[0] = rest.Substring(q + 1);
                rest = rest.Substring(0, q);
            }
            if (rest.Length == 0 || rest[0] != '/')
                rest = "/" + rest;
            bool encode = redirect ? encodeRedirectLocation : encodeUrl;
            path[0] = encode ? rest.Replace(" ", "%20") : rest;
            if (encodeQueryString)
                query[0] = query[0].Replace(" ", "%20");
            useSsl[0] = w(scheme[0], secureScheme);
        }
    }
}
