namespace calvirix
{
    /// <summary>
    /// Shared constants of the MIME parts: B is the empty body.
    /// </summary>
    internal static class rt
    {
        public static readonly byte[] B = new byte[0];
    }
}
