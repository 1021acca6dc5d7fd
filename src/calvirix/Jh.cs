namespace calvirix
{
    /// <summary>
    /// The owner of a MIME part (JD): it supplies the part's settings and loads a part's content
    /// when it is first read. An owner is always an engine (rP).
    /// </summary>
    internal interface Jh
    {
        /// <summary>
        /// True when a part's charset is to be detected from its body.
        /// </summary>
        bool p();

        /// <summary>
        /// True when illegal characters in attachment file names are to be replaced.
        /// </summary>
        bool o();

        /// <summary>
        /// True when the multipart boundary is written without quotes.
        /// </summary>
        bool C();

        /// <summary>
        /// Fills the part's content, to a file when asFile is true.
        /// </summary>
        void u(JD part, bool asFile);
    }
}
