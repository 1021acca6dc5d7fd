using System;
using System.Reflection;
using System.Text;

namespace calvirix
{
    /// <summary>
    /// The text buffer behind every field. Characters are bytes (Latin-1): byte b is char b.
    /// </summary>
    internal sealed class BitPad
    {
        private StringBuilder b = new StringBuilder();

        private static readonly Encoding latin1 = Encoding.GetEncoding(28591);

        internal static string Text(byte[] data, int offset, int count)
        {
            if (data == null)
                return "";
            if (offset < 0)
                offset = 0;
            if (count > data.Length - offset)
                count = data.Length - offset;
            if (count <= 0)
                return "";
            return latin1.GetString(data, offset, count);
        }

        internal static byte[] Bytes(string s)
        {
            return latin1.GetBytes(s ?? "");
        }

        /// <summary>
        /// copy is a member-wise clone of source. Gives each of its BitPad fields (those of its base classes too) a
        /// buffer of its own with the same text, so that setting one of the two leaves the other as it was. Returns copy.
        /// </summary>
        internal static object OwnFields(object source, object copy)
        {
            for (Type type = source.GetType(); type != null; type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.FieldType != typeof(BitPad))
                        continue;
                    BitPad value = new BitPad();
                    value.qy((BitPad)field.GetValue(source));
                    field.SetValue(copy, value);
                }
            return copy;
        }

        private static string Head(string s, int n)
        {
            if (s == null || n <= 0)
                return "";
            return n >= s.Length ? s : s.Substring(0, n);
        }

        // ---- get / set / clear ----

        public string o()
        {
            return b.ToString();
        }

        public int k(string s)
        {
            b.Length = 0;
            b.Append(s);
            return 0;
        }

        /// <summary>Sets the value to the first n bytes of data.</summary>
        public int k(byte[] data, int n)
        {
            b.Length = 0;
            b.Append(Text(data, 0, n));
            return 0;
        }

        /// <summary>Decodes the Base64 text in place into its bytes.</summary>
        public int k()
        {
            byte[] data = Convert.FromBase64String(b.ToString().Trim());
            b.Length = 0;
            b.Append(Text(data, 0, data.Length));
            return 0;
        }

        /// <summary>Sets the value to the first n characters of s (all of s when it is shorter).</summary>
        public int a(string s, int n)
        {
            b.Length = 0;
            b.Append(Head(s, n));
            return 0;
        }

        /// <summary>Copies the value of another buffer.</summary>
        public void qy(BitPad other)
        {
            k(other == null ? "" : other.o());
        }

        public int N()
        {
            b.Length = 0;
            return 0;
        }

        public int J()
        {
            return b.Length;
        }

        // ---- append ----

        public int p(string s)
        {
            b.Append(s);
            return 0;
        }

        public int p(int value)
        {
            b.Append(value);
            return 0;
        }

        /// <summary>Appends count copies of c.</summary>
        public int p(int count, char c)
        {
            if (count > 0)
                b.Append(c, count);
            return 0;
        }

        public void m(char c)
        {
            b.Append(c);
        }

        public void s(byte value)
        {
            b.Append((char)value);
        }

        public int w(int value)
        {
            b.Append(value);
            return 0;
        }

        public void n(long value)
        {
            b.Append(value);
        }

        public int r(long value)
        {
            b.Append(value);
            return 0;
        }

        /// <summary>Appends the first n characters of s, padded with spaces when s is shorter.</summary>
        public void L(string s, int n)
        {
            string head = Head(s, n);
            b.Append(head);
            if (head.Length < n)
                b.Append(' ', n - head.Length);
        }

        // ---- bytes ----

        public byte[] e()
        {
            return Bytes(b.ToString());
        }

        public void j(byte[] data)
        {
            b.Length = 0;
            b.Append(Text(data, 0, data == null ? 0 : data.Length));
        }

        public void q(byte[] data)
        {
            b.Append(Text(data, 0, data == null ? 0 : data.Length));
        }

        public int w(byte[] data, int n)
        {
            b.Append(Text(data, 0, n));
            return 0;
        }

        public void Y(byte[] data, int n)
        {
            b.Append(Text(data, 0, n));
        }

        /// <summary>The bytes from index on.</summary>
        public byte[] qk(int index)
        {
            return Bytes(qc(index));
        }

        /// <summary>Replaces the value by the upper-case hex text of its bytes.</summary>
        public void l()
        {
            string s = b.ToString();
            b.Length = 0;
            foreach (char c in s)
                b.Append(((int)(byte)c).ToString("X2"));
        }

        // ---- read ----

        public char qt(int index)
        {
            return b[index];
        }

        /// <summary>The value as an int: optional sign and the leading digits; 0 when there are none.</summary>
        public int C()
        {
            string s = b.ToString().Trim();
            int i = 0;
            bool neg = false;
            if (i < s.Length && (s[i] == '-' || s[i] == '+'))
            {
                neg = s[i] == '-';
                i++;
            }
            long v = 0;
            for (; i < s.Length && s[i] >= '0' && s[i] <= '9'; i++)
                v = v * 10 + (s[i] - '0');
            return (int)(neg ? -v : v);
        }

        /// <summary>The text from index on ("" past the end).</summary>
        public string qc(int index)
        {
            if (index < 0)
                index = 0;
            return index >= b.Length ? "" : b.ToString(index, b.Length - index);
        }

        public bool A(string s)
        {
            return b.ToString().StartsWith(s ?? "", StringComparison.Ordinal);
        }

        public bool F(string s)
        {
            return b.ToString().EndsWith(s ?? "", StringComparison.Ordinal);
        }

        public bool qo(string s)
        {
            return b.ToString().IndexOf(s ?? "", StringComparison.Ordinal) >= 0;
        }

        public bool x(string s)
        {
            return string.Equals(b.ToString(), s ?? "", StringComparison.Ordinal);
        }

        public bool i(string s)
        {
            return string.Equals(b.ToString(), s ?? "", StringComparison.OrdinalIgnoreCase);
        }

        public int qp(char c)
        {
            return b.ToString().IndexOf(c);
        }

        public int T(char c, int from)
        {
            if (from >= b.Length)
                return -1;
            return b.ToString().IndexOf(c, from < 0 ? 0 : from);
        }

        /// <summary>Index of the byte value c.</summary>
        public int qq(int c)
        {
            return b.ToString().IndexOf((char)c);
        }

        public int qU(char c)
        {
            return b.ToString().LastIndexOf(c);
        }

        public int z(string s)
        {
            return b.ToString().IndexOf(s, StringComparison.Ordinal);
        }

        public int qw(string s)
        {
            return b.ToString().IndexOf(s, StringComparison.Ordinal);
        }

        public int r(string s, int from)
        {
            if (from > b.Length)
                return -1;
            return b.ToString().IndexOf(s, from < 0 ? 0 : from, StringComparison.Ordinal);
        }

        // ---- edit in place ----

        /// <summary>Trims white space at both ends.</summary>
        public void F()
        {
            string s = b.ToString().Trim();
            b.Length = 0;
            b.Append(s);
        }

        /// <summary>Trims white space at both ends.</summary>
        public void x()
        {
            F();
        }

        /// <summary>Upper case.</summary>
        public void g()
        {
            string s = b.ToString().ToUpperInvariant();
            b.Length = 0;
            b.Append(s);
        }

        /// <summary>Lower case.</summary>
        public void q()
        {
            string s = b.ToString().ToLowerInvariant();
            b.Length = 0;
            b.Append(s);
        }

        /// <summary>Deletes the first n characters.</summary>
        public void qm(int n)
        {
            if (n <= 0)
                return;
            b.Remove(0, Math.Min(n, b.Length));
        }

        /// <summary>Keeps the text from index start on.</summary>
        public void l(int start)
        {
            qm(start);
        }

        /// <summary>Keeps the first n characters.</summary>
        public int qj(int n)
        {
            if (n < 0)
                n = 0;
            if (n < b.Length)
                b.Length = n;
            return 0;
        }

        /// <summary>Keeps the range [start, end).</summary>
        public void E(int start, int end)
        {
            if (start < 0)
                start = 0;
            if (end > b.Length)
                end = b.Length;
            if (end <= start)
            {
                b.Length = 0;
                return;
            }
            string s = b.ToString(start, end - start);
            b.Length = 0;
            b.Append(s);
        }

        public void G(string find, string replacement)
        {
            if (string.IsNullOrEmpty(find))
                return;
            b.Replace(find, replacement ?? "");
        }

        /// <summary>Removes every occurrence of c.</summary>
        public void qn(char c)
        {
            b.Replace(c.ToString(), "");
        }
    }
}
