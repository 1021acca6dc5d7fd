namespace calvirix
{
    /// <summary>
    /// One Config argument, as a component passes it to its engine: "Name" reads a setting and
    /// "Name=value" writes it. The name may carry an index, as in "ResponseBalanceAmount[2]".
    /// </summary>
    internal sealed class FunctionArguments
    {
        private string name;

        private int index;

        private string value;

        private bool read;

        public FunctionArguments(string text)
        {
            if (text == null)
            {
                text = "";
            }
            int equals = text.IndexOf('=');
            read = equals < 0;
            name = (read ? text : text.Substring(0, equals)).Trim();
            value = read ? "" : text.Substring(equals + 1);
            index = 0;
            // A trailing [n] on the name is the index; the name is compared without it.
            int open = name.IndexOf('[');
            if (open > 0 && name.EndsWith("]"))
            {
                index = (int)ParseLong(name.Substring(open + 1, name.Length - open - 2));
                name = name.Substring(0, open).Trim();
            }
        }

        /// <summary>
        /// True when the argument names the given setting (case-insensitive, index left out).
        /// </summary>
        public bool E(string settingName)
        {
            return string.Equals(name, settingName, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True for a read ("Name"), false for a write ("Name=value").
        /// </summary>
        public bool e()
        {
            return read;
        }

        /// <summary>
        /// The value with surrounding white space removed.
        /// </summary>
        public string F()
        {
            return value.Trim();
        }

        /// <summary>
        /// The value exactly as written after the first '='.
        /// </summary>
        public string x()
        {
            return value;
        }

        /// <summary>
        /// The value as a flag: true when it starts with 1, Y, y, T or t ("True", "yes", "1").
        /// </summary>
        public bool g()
        {
            string text = F();
            if (text.Length == 0)
            {
                return false;
            }
            switch (text[0])
            {
                case '1':
                case 'Y':
                case 'y':
                case 'T':
                case 't':
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The value as an integer: an optional sign and the digits that follow; anything else
        /// stops the number, so "" and "abc" give 0.
        /// </summary>
        public int q()
        {
            return (int)C();
        }

        /// <summary>
        /// The value as a long integer, read as q() reads it.
        /// </summary>
        public long C()
        {
            return ParseLong(F());
        }

        /// <summary>
        /// The index written in brackets after the name, or 0 when there is none.
        /// </summary>
        public int o()
        {
            return index;
        }

        private static long ParseLong(string text)
        {
            text = text.Trim();
            long result = 0;
            int sign = 1;
            int i = 0;
            if (text.Length > 0 && (text[0] == '-' || text[0] == '+'))
            {
                sign = text[0] == '-' ? -1 : 1;
                i++;
            }
            for (; i < text.Length && text[i] >= '0' && text[i] <= '9'; i++)
            {
                result = result * 10 + (text[i] - '0');
            }
            return sign * result;
        }
    }
}
