namespace calvirix
{
    /// <summary>
    /// Request message ("Message" in WyZ.cs): a FieldList packet with fixed-width field writers.
    /// Right-justified writers pad on the left and keep the last n characters of a longer value;
    /// left-justified writers pad on the right and keep the first n characters.
    /// </summary>
    internal sealed class Message : FieldList
    {
        /// <summary>
        /// Appends value right-justified in n characters, padded on the left with pad.
        /// </summary>
        public void m(string value, int n, char pad)
        {
            x(Right(value, n, pad));
        }

        /// <summary>
        /// Appends the decimal value right-justified in n characters, padded with pad.
        /// </summary>
        public void C(int value, int n, char pad)
        {
            x(Right(value.ToString(), n, pad));
        }

        /// <summary>
        /// Appends value right-justified in n characters, zero-filled.
        /// </summary>
        public void u(string value, int n)
        {
            x(Right(value, n, '0'));
        }

        /// <summary>
        /// Appends value left-justified in n characters, padded with spaces.
        /// </summary>
        public void F(string value, int n)
        {
            F(value, n, ' ');
        }

        /// <summary>
        /// Appends value left-justified in n characters, padded on the right with pad.
        /// </summary>
        public void F(string value, int n, char pad)
        {
            if (value == null)
                value = "";
            if (value.Length > n)
                value = value.Substring(0, n);
            x(value.PadRight(n, pad));
        }

        private static string Right(string value, int n, char pad)
        {
            if (value == null)
                value = "";
            if (value.Length > n)
                value = value.Substring(value.Length - n);
            return value.PadLeft(n, pad);
        }
    }
}
