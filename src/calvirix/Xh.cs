namespace calvirix
{
    /// <summary>
    /// Capabilities of the TLS layer: cdv is true when it negotiates ALPN by itself. SslStream
    /// of .NET Framework does not, so HTTP/2 is never offered in the handshake.
    /// </summary>
    internal static class Xh
    {
        public static bool cdv = false;
    }
}
