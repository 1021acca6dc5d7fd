using System;
using System.Collections.Generic;

namespace calvirix
{
    /// <summary>
    /// A growable list of strings.
    /// </summary>
    internal class StringList
    {
        private List<string> items = new List<string>();

        public int j()
        {
            return items.Count;
        }

        public void e()
        {
            items.Clear();
        }

        public void J(string value)
        {
            items.Add(value ?? "");
        }

        /// <summary>Adds the first n characters of value; returns 0.</summary>
        public int F(string value, int n)
        {
            if (value == null)
                value = "";
            items.Add(n >= 0 && n < value.Length ? value.Substring(0, n) : value);
            return 0;
        }

        /// <summary>Sets the count to n: new items are empty, items past n are dropped.</summary>
        public int F(int n)
        {
            if (n < 0)
                n = 0;
            while (items.Count < n)
                items.Add("");
            if (items.Count > n)
                items.RemoveRange(n, items.Count - n);
            return 0;
        }

        /// <summary>The item at index, "" when index is out of range.</summary>
        public string o(int index)
        {
            return index >= 0 && index < items.Count ? items[index] : "";
        }

        /// <summary>Sets the item at index, growing the list when needed.</summary>
        public int C(int index, string value)
        {
            if (index >= items.Count)
                F(index + 1);
            items[index] = value ?? "";
            return 0;
        }

        /// <summary>Sets the item at index to the decimal text of value.</summary>
        public void m(int value, int index)
        {
            C(index, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>The length of the item at index.</summary>
        public int g(int index)
        {
            return o(index).Length;
        }

        /// <summary>The item at index as an int (0 when it is not a number).</summary>
        public int x(int index)
        {
            BitPad t = new BitPad();
            t.k(o(index));
            return t.C();
        }

        /// <summary>Index of the first item equal (ignoring case) to value, or -1.</summary>
        public int q(string value)
        {
            for (int k = 0; k < items.Count; k++)
            {
                if (string.Equals(items[k], value, StringComparison.OrdinalIgnoreCase))
                    return k;
            }
            return -1;
        }

        public string[] N()
        {
            return items.ToArray();
        }
    }
}
