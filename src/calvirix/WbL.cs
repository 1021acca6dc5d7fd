using System;

namespace calvirix
{
    /// <summary>
    /// Splits text into tokens: by blanks, or by the given separator (tokens trimmed, empty ones
    /// skipped). T() says whether a token is left; Y() returns the next one and throws when none
    /// is left.
    /// </summary>
    internal sealed class WbL
    {
        private readonly string[] tokens;
        private int next = 0;

        public WbL(string ac) : this(ac, null)
        {
        }

        public WbL(string ac, string ad)
        {
            string text = ac ?? "";
            if (ad == null)
                tokens = text.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            else
            {
                string[] parts = text.Split(new string[] { ad }, StringSplitOptions.None);
                int count = 0;
                for (int i = 0; i < parts.Length; i++)
                {
                    parts[i] = parts[i].Trim();
                    if (parts[i].Length > 0)
                        parts[count++] = parts[i];
                }
                tokens = new string[count];
                Array.Copy(parts, tokens, count);
            }
        }

        public bool T()
        {
            return next < tokens.Length;
        }

        public string Y()
        {
            if (next >= tokens.Length)
                throw new InvalidOperationException("No more tokens.");
            return tokens[next++];
        }
    }
}
