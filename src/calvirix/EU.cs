namespace calvirix
{
    /// <summary>
    /// Turns bytes into text in the named charset (as WbD).
    /// </summary>
    internal static class EU
    {
        public static string P(byte[] data, string charset)
        {
            return WbD.x(data, charset);
        }
    }
}
