namespace nsoftware.Sys.Internal.Public
{
    /// <summary>
    /// An error text; Default is the text used when the system gives none for an error code.
    /// </summary>
    internal sealed class ErrorText
    {
        public static readonly ErrorText Default = new ErrorText("Unknown error.");

        private readonly string text;

        public ErrorText(string text)
        {
            this.text = text;
        }

        public string Get()
        {
            return text;
        }
    }
}
