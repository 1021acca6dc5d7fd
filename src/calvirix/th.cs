using System;
using System.Text;

namespace calvirix
{
    /// <summary>
    /// Header helpers of the HTTP client and the MIME parts: split a header line into name and
    /// value, parse a header block into a list of tK, find a header by name, write a list back
    /// as text, and unquote a parameter value.
    /// </summary>
    internal static class th
    {
        /// <summary>
        /// Name of a header line; "" for a continuation line (one starting with a blank).
        /// </summary>
        public static string F(string ac)
        {
            if (ac == null || ac.Length == 0 || ac[0] == ' ' || ac[0] == '\t')
                return "";
            int colon = ac.IndexOf(':');
            return colon < 0 ? ac.Trim() : ac.Substring(0, colon).Trim();
        }

        /// <summary>
        /// Value of a header line; the whole line, trimmed, for a continuation line.
        /// </summary>
        public static string h(string ac)
        {
            if (ac == null || ac.Length == 0)
                return "";
            if (ac[0] == ' ' || ac[0] == '\t')
                return ac.Trim();
            int colon = ac.IndexOf(':');
            return colon < 0 ? "" : ac.Substring(colon + 1).Trim();
        }

        /// <summary>
        /// Adds the headers of the block ad (lines separated by CR LF or LF; continuation lines
        /// join the header before them) to ac as tK.
        /// </summary>
        public static void n(Wbm ac, string ad)
        {
            if (ad == null)
                return;
            tK last = null;
            foreach (string line in ad.Replace("\r\n", "\n").Split('\n'))
            {
                if (line.Trim().Length == 0)
                    continue;
                string name = F(line);
                if (name.Length == 0)
                {
                    if (last != null)
                        last.R(h(line));
                    continue;
                }
                last = new tK(name, h(line));
                ac.Add(last);
            }
        }

        /// <summary>
        /// The first header named ad (case ignored), or null.
        /// </summary>
        public static tK o(Wbm ac, string ad)
        {
            for (int i = 0; i < ac.Count; i++)
            {
                tK header = (tK)ac[i];
                if (header.d(ad))
                    return header;
            }
            return null;
        }

        /// <summary>
        /// The headers as text, "Name: value" CR LF each.
        /// </summary>
        public static string i(Wbm ac)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < ac.Count; i++)
            {
                tK header = (tK)ac[i];
                text.Append(header.n()).Append(": ").Append(header.F()).Append("\r\n");
            }
            return text.ToString();
        }

        /// <summary>
        /// A parameter value without its surrounding quotes and backslash escapes.
        /// </summary>
        public static string g(string ac)
        {
            if (ac == null)
                return "";
            string value = ac.Trim();
            if (value.Length < 2 || value[0] != '"' || value[value.Length - 1] != '"')
                return value;
            StringBuilder text = new StringBuilder();
            for (int i = 1; i < value.Length - 1; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length - 1)
                    i++;
                text.Append(value[i]);
            }
            return text.ToString();
        }
    }
}
