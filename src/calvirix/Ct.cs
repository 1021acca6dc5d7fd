namespace calvirix
{
    /// <summary>
    /// An attribute of the element selected in an XML document (Cu.h()): k() gives its value.
    /// </summary>
    internal class Ct
    {
        private readonly string value;

        public Ct(string ac)
        {
            value = ac ?? "";
        }

        public string k()
        {
            return value;
        }
    }
}
