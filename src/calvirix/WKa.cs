using System;
using System.Collections.Generic;
using System.Text;

namespace calvirix
{
    /// <summary>
    /// EMV tag list ("PosKey" in WyZ.cs): parses the chip data, BER-TLV written as hex text, into
    /// its top-level tags; reads a tag's value and writes the data back with tags left out or
    /// only the listed ones kept. Tags compare without case; values stay as hex text.
    /// </summary>
    internal sealed class WKa
    {
        private List<string> tags = new List<string>();

        private List<string> fields = new List<string>();

        private List<string> values = new List<string>();

        /// <summary>
        /// Parses hex TLV data, replacing the tags held before. Throws ru 501 when the data is
        /// not hex or a tag, length or value runs past its end.
        /// </summary>
        public void F(string data)
        {
            tags.Clear();
            fields.Clear();
            values.Clear();
            string hex = data != null ? data.Trim() : "";
            if (hex.Length % 2 != 0)
                throw new ru(501, "Invalid EMV data: odd number of hex digits.");
            int pos = 0;
            while (pos < hex.Length)
            {
                int start = pos;
                int first = Byte(hex, pos);
                pos += 2;
                if ((first & 0x1F) == 0x1F)
                {
                    int next;
                    do
                    {
                        next = Byte(hex, pos);
                        pos += 2;
                    }
                    while ((next & 0x80) != 0);
                }
                string tag = hex.Substring(start, pos - start);
                int length = Byte(hex, pos);
                pos += 2;
                if (length > 0x80)
                {
                    int count = length & 0x7F;
                    if (count > 3)
                        throw new ru(501, "Invalid EMV data: bad length of tag " + tag + ".");
                    length = 0;
                    for (int index = 0; index < count; index++)
                    {
                        length = length * 256 + Byte(hex, pos);
                        pos += 2;
                    }
                }
                else if (length == 0x80)
                    throw new ru(501, "Invalid EMV data: bad length of tag " + tag + ".");
                if (pos + length * 2 > hex.Length)
                    throw new ru(501, "Invalid EMV data: value of tag " + tag + " runs past the end.");
                tags.Add(tag.ToUpperInvariant());
                values.Add(hex.Substring(pos, length * 2));
                pos += length * 2;
                fields.Add(hex.Substring(start, pos - start));
            }
        }

        /// <summary>
        /// The value (hex) of the first occurrence of tag; "" when the data has no such tag.
        /// </summary>
        public string M(string tag)
        {
            int index = tags.IndexOf((tag ?? "").ToUpperInvariant());
            return index < 0 ? "" : values[index];
        }

        /// <summary>
        /// The data without the tags listed in remove.
        /// </summary>
        public string B(StringList remove)
        {
            return V(remove, false);
        }

        /// <summary>
        /// The data with only the tags listed (keep = true) or without them (keep = false), in
        /// the order of the parsed data.
        /// </summary>
        public string V(StringList list, bool keep)
        {
            HashSet<string> listed = new HashSet<string>();
            for (int index = 0; index < list.j(); index++)
                listed.Add((list.o(index) ?? "").ToUpperInvariant());
            StringBuilder result = new StringBuilder();
            for (int index = 0; index < tags.Count; index++)
            {
                if (listed.Contains(tags[index]) == keep)
                    result.Append(fields[index]);
            }
            return result.ToString();
        }

        private static int Byte(string hex, int pos)
        {
            if (pos + 2 > hex.Length)
                throw new ru(501, "Invalid EMV data: truncated.");
            int value;
            if (!int.TryParse(hex.Substring(pos, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out value))
                throw new ru(501, "Invalid EMV data: not hex.");
            return value;
        }
    }
}
