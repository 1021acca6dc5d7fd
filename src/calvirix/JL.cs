namespace calvirix
{
    /// <summary>
    /// Splits text into tokens at any of a set of delimiter characters (field separators of host
    /// messages, commas, semicolons, line ends). By default runs of delimiters count as one and
    /// no empty token is returned; after F(false) every delimiter ends a field, so empty fields
    /// come back as "" and fixed field positions are kept.
    /// </summary>
    internal sealed class JL
    {
        private string text = "";

        private char[] delimiters = new char[0];

        // Start of the next token, or -1 when the text is used up.
        private int position = -1;

        private bool skipEmpty = true;

        public JL()
        {
        }

        /// <summary>
        /// Starts on new text, with the characters of the given string as delimiters.
        /// </summary>
        public void T(string value, string delimiterChars)
        {
            Start(value, delimiterChars != null ? delimiterChars.ToCharArray() : new char[0]);
        }

        /// <summary>
        /// Starts on new text, with the given byte values as delimiters.
        /// </summary>
        public void g(string value, byte[] delimiterBytes)
        {
            Start(value, ToChars(delimiterBytes));
        }

        /// <summary>
        /// Starts on the first length characters of the text, with the given byte values as
        /// delimiters.
        /// </summary>
        public void g(string value, int length, byte[] delimiterBytes)
        {
            if (value != null && length >= 0 && length < value.Length)
            {
                value = value.Substring(0, length);
            }
            Start(value, ToChars(delimiterBytes));
        }

        /// <summary>
        /// True: runs of delimiters count as one and empty tokens are skipped. False: every
        /// delimiter ends a token, so empty fields are returned. The setting stays when new text
        /// is given.
        /// </summary>
        public void F(bool skipEmptyTokens)
        {
            skipEmpty = skipEmptyTokens;
        }

        /// <summary>
        /// True while a token is left.
        /// </summary>
        public bool u()
        {
            if (position < 0)
            {
                return false;
            }
            if (skipEmpty)
            {
                while (position < text.Length && IsDelimiter(text[position]))
                {
                    position++;
                }
                if (position >= text.Length)
                {
                    position = -1;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The next token, or "" when none is left.
        /// </summary>
        public string F()
        {
            if (!u())
            {
                return "";
            }
            int end = text.IndexOfAny(delimiters, position);
            string token;
            if (end < 0)
            {
                token = text.Substring(position);
                position = -1;
            }
            else
            {
                token = text.Substring(position, end - position);
                position = end + 1;
            }
            return token;
        }

        /// <summary>
        /// The next token; the same as F().
        /// </summary>
        public string L()
        {
            return F();
        }

        /// <summary>
        /// Switches to the given byte values as delimiters and returns the next token.
        /// </summary>
        public string C(byte[] delimiterBytes)
        {
            delimiters = ToChars(delimiterBytes);
            return F();
        }

        /// <summary>
        /// The number of tokens left, counted without using them up.
        /// </summary>
        public int C()
        {
            int saved = position;
            int count = 0;
            while (u())
            {
                F();
                count++;
            }
            position = saved;
            return count;
        }

        private void Start(string value, char[] delimiterChars)
        {
            text = value != null ? value : "";
            delimiters = delimiterChars;
            position = text.Length == 0 ? -1 : 0;
        }

        private bool IsDelimiter(char c)
        {
            return System.Array.IndexOf(delimiters, c) >= 0;
        }

        private static char[] ToChars(byte[] bytes)
        {
            if (bytes == null)
            {
                return new char[0];
            }
            char[] chars = new char[bytes.Length];
            for (int i = 0; i < bytes.Length; i++)
            {
                chars[i] = (char)bytes[i];
            }
            return chars;
        }
    }
}
