namespace calvirix
{
    /// <summary>
    /// One header: a name and its value (MIME part headers, HTTP request and response headers).
    /// </summary>
    internal sealed class tK
    {
        private string name;

        private string value;

        public tK(string name, string value)
        {
            this.name = name != null ? name : "";
            this.value = value != null ? value : "";
        }

        /// <summary>
        /// The header name as it was given.
        /// </summary>
        public string n()
        {
            return name;
        }

        /// <summary>
        /// The header value.
        /// </summary>
        public string F()
        {
            return value;
        }

        /// <summary>
        /// True when the header has the given name; header names compare without case.
        /// </summary>
        public bool d(string other)
        {
            return string.Equals(name, other, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Replaces the value.
        /// </summary>
        public void h(string newValue)
        {
            value = newValue != null ? newValue : "";
        }

        /// <summary>
        /// Continues the value with the text of a folded header line; the two parts are joined with
        /// one space, as unfolding a header does.
        /// </summary>
        public void R(string more)
        {
            value = value.Length == 0 ? more : value + " " + more;
        }
    }
}
