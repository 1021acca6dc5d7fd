using System.Text;

namespace calvirix
{
    /// <summary>
    /// One parameter of a MIME header value ("name=value" after a ';'), as JD reads
    /// Content-Type and Content-Disposition.
    /// </summary>
    internal sealed class ta
    {
        private readonly string name;
        private readonly string value;

        public ta(string ac, string ad)
        {
            name = ac ?? "";
            value = ad ?? "";
        }

        /// <summary>
        /// The parameters of ac ("a=1; b=\"x; y\""): separators inside quotes are kept.
        /// </summary>
        public static Wbm V(string ac)
        {
            Wbm list = new Wbm();
            if (ac == null)
                return list;
            StringBuilder part = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i <= ac.Length; i++)
            {
                char c = i < ac.Length ? ac[i] : ';';
                if (c == '"' && (i == 0 || ac[i - 1] != '\\'))
                    quoted = !quoted;
                if (c == ';' && !quoted)
                {
                    string text = part.ToString().Trim();
                    part.Length = 0;
                    if (text.Length == 0)
                        continue;
                    int equals = text.IndexOf('=');
                    if (equals < 0)
                        list.Add(new ta(text, ""));
                    else
                        list.Add(new ta(text.Substring(0, equals).Trim(), text.Substring(equals + 1).Trim()));
                    continue;
                }
                part.Append(c);
            }
            return list;
        }

        /// <summary>
        /// True when the parameter is named ac (case ignored).
        /// </summary>
        public bool p(string ac)
        {
            return string.Compare(name, ac, System.StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// The value as written (quotes kept).
        /// </summary>
        public string R()
        {
            return value;
        }

        public override string ToString()
        {
            return value.Length == 0 ? name : name + "=" + value;
        }
    }
}
