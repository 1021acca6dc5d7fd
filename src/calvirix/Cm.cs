namespace calvirix
{
    /// <summary>
    /// A child element as Cu.cV() lists it.
    /// </summary>
    internal sealed class Cm
    {
        private string name;

        public Cm(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The element's name (local part).
        /// </summary>
        public string o()
        {
            return name;
        }
    }
}
