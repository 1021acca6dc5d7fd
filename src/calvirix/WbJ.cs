using System.Text;

namespace calvirix
{
    /// <summary>
    /// Growable text, used to build header blocks, paths and file names piece by piece.
    /// </summary>
    internal sealed class WbJ
    {
        private StringBuilder text;

        public WbJ()
        {
            text = new StringBuilder();
        }

        public WbJ(string initial)
        {
            text = new StringBuilder(initial != null ? initial : "");
        }

        /// <summary>
        /// Appends the text and returns this object, so calls can be chained.
        /// </summary>
        public WbJ cb(string value)
        {
            text.Append(value);
            return this;
        }

        /// <summary>
        /// The text built so far.
        /// </summary>
        public string i()
        {
            return text.ToString();
        }

        /// <summary>
        /// The length of the text.
        /// </summary>
        public int L()
        {
            return text.Length;
        }

        /// <summary>
        /// The character at the given index.
        /// </summary>
        public char Y(int index)
        {
            return text[index];
        }

        /// <summary>
        /// Replaces the character at the given index.
        /// </summary>
        public void w(int index, char value)
        {
            text[index] = value;
        }
    }
}
