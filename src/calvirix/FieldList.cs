using System;
using System.Collections.Generic;
using System.Text;

namespace calvirix
{
    /// <summary>
    /// Byte buffer of a request or response packet. Text goes in and out as Latin-1 (char c is byte c).
    /// </summary>
    internal class FieldList
    {
        private List<byte> d0 = new List<byte>();

        private void Add(string s)
        {
            if (s == null)
                return;
            foreach (char c in s)
                d0.Add((byte)c);
        }

        private void Add(byte[] data, int n)
        {
            if (data == null)
                return;
            if (n > data.Length)
                n = data.Length;
            for (int i = 0; i < n; i++)
                d0.Add(data[i]);
        }

        private void Set(byte[] data)
        {
            d0.Clear();
            Add(data, data == null ? 0 : data.Length);
        }

        // ---- size, clear, read ----

        public int i()
        {
            return d0.Count;
        }

        public int h()
        {
            d0.Clear();
            return 0;
        }

        public string u()
        {
            return BitPad.Text(d0.ToArray(), 0, d0.Count);
        }

        /// <summary>The text from index on ("" past the end).</summary>
        public string Z(int index)
        {
            if (index < 0)
                index = 0;
            return BitPad.Text(d0.ToArray(), index, d0.Count - index);
        }

        public byte[] F()
        {
            return d0.ToArray();
        }

        /// <summary>The byte at index.</summary>
        public char Qx(int index)
        {
            return (char)d0[index];
        }

        /// <summary>The content parsed as an int (leading digits, 0 when none).</summary>
        public int s()
        {
            BitPad t = new BitPad();
            t.k(u());
            return t.C();
        }

        // ---- compare and search ----

        public bool s(string text)
        {
            return u() == (text ?? "");
        }

        public bool p(string text)
        {
            return u().StartsWith(text ?? "", StringComparison.Ordinal);
        }

        public int n(int value)
        {
            return d0.IndexOf((byte)value);
        }

        public int n(byte value)
        {
            return d0.IndexOf(value);
        }

        public int u(byte value)
        {
            return d0.IndexOf(value);
        }

        /// <summary>Index of value at or after from; -1 when absent.</summary>
        public int w(byte value, int from)
        {
            if (from < 0)
                from = 0;
            if (from >= d0.Count)
                return -1;
            return d0.IndexOf(value, from);
        }

        // ---- set ----

        public void V(string text)
        {
            d0.Clear();
            Add(text);
        }

        /// <summary>Appends count copies of value (Wnt: "repeating byte 28 five times").</summary>
        public void V(int count, byte value)
        {
            for (int k = 0; k < count; k++)
                d0.Add(value);
        }

        public void F(BitPad text)
        {
            V(text == null ? "" : text.o());
        }

        /// <summary>Sets the content to the first n characters of text.</summary>
        public int d(string text, int n)
        {
            d0.Clear();
            if (text != null)
                Add(n < text.Length ? text.Substring(0, Math.Max(n, 0)) : text);
            return 0;
        }

        // ---- append ----

        public int x(string text)
        {
            Add(text);
            return 0;
        }

        public int h(string text, int n)
        {
            if (text != null)
                Add(n < text.Length ? text.Substring(0, Math.Max(n, 0)) : text);
            return 0;
        }

        public void E(int value)
        {
            d0.Add((byte)value);
        }

        public void E(byte value)
        {
            d0.Add(value);
        }

        public int w(char c)
        {
            d0.Add((byte)c);
            return 0;
        }

        /// <summary>Appends value as decimal text.</summary>
        public void o(int value)
        {
            Add(value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>Appends count copies of c.</summary>
        public bool s(int count, char c)
        {
            for (int k = 0; k < count; k++)
                d0.Add((byte)c);
            return true;
        }

        /// <summary>Copies other's bytes into this buffer, replacing what it held.</summary>
        public void Y(FieldList other)
        {
            d0.Clear();
            if (other != null)
                d0.AddRange(other.d0.ToArray());
        }

        public void Q(byte[] data)
        {
            Add(data, data == null ? 0 : data.Length);
        }

        /// <summary>Replaces the content with the first n bytes of data.</summary>
        public int k(byte[] data, int n)
        {
            h();
            Add(data, n);
            return 0;
        }

        public void R(byte[] data, int n)
        {
            Add(data, n);
        }

        /// <summary>Appends the Base64 form of the first n bytes of data.</summary>
        public int i(byte[] data, int n)
        {
            if (data == null)
                return 0;
            Add(Convert.ToBase64String(data, 0, Math.Min(n, data.Length)));
            return 0;
        }

        // ---- edit in place ----

        /// <summary>Deletes the first n bytes.</summary>
        public void Ql(int n)
        {
            d0.RemoveRange(0, Math.Max(0, Math.Min(n, d0.Count)));
        }

        /// <summary>Deletes the first n bytes.</summary>
        public void M(int n)
        {
            Ql(n);
        }

        /// <summary>Keeps the first n bytes.</summary>
        public void QQ(int n)
        {
            if (n >= 0 && n < d0.Count)
                d0.RemoveRange(n, d0.Count - n);
        }

        /// <summary>Keeps the range [start, end).</summary>
        public void J(int start, int end)
        {
            if (start < 0)
                start = 0;
            if (end > d0.Count)
                end = d0.Count;
            if (end <= start)
            {
                d0.Clear();
                return;
            }
            d0 = d0.GetRange(start, end - start);
        }

        /// <summary>Decodes the Base64 text in place into its bytes.</summary>
        public void J()
        {
            Set(Convert.FromBase64String(u().Trim()));
        }

        /// <summary>Replaces the bytes by their upper-case hex text.</summary>
        public void Q()
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte v in d0)
                sb.Append(v.ToString("X2"));
            V(sb.ToString());
        }

        /// <summary>Trims white space at both ends.</summary>
        public void g()
        {
            V(u().Trim());
        }
    }
}
