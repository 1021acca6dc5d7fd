namespace calvirix
{
    /// <summary>
    /// HTTP/2 side of OF. HTTP/2 needs ALPN in the TLS handshake, which SslStream of .NET
    /// Framework does not do, so OF always falls back to HTTP/1.1 (or refuses a plaintext
    /// HTTP/2 URL) before a frame is sent; the frame calls fail with ru 161 if reached. The
    /// HTTP/2 settings are kept.
    /// </summary>
    internal sealed class OK
    {
        private int chunkSize = 16384;
        private int localWindowSize = 65535;
        private int keepaliveInterval = 0;
        private string headersWithoutIndexing = "";

        public OK(OF ac)
        {
        }

        private static ru Unsupported()
        {
            return new ru(161, "HTTP/2 is not supported: use HttpVersion 1.1.");
        }

        /// <summary>
        /// True while an HTTP/2 connection is open: never.
        /// </summary>
        public bool T() { return false; }
        public void A() { }
        public void A(int ac) { chunkSize = ac; }
        public void s() { }
        public void vv() { }
        public void Z() { throw Unsupported(); }
        public void J() { throw Unsupported(); }
        public void vK() { throw Unsupported(); }
        public void g(Wbm ac, bool ad) { throw Unsupported(); }
        public void v(byte[] ac, int ad, int ae, bool af) { throw Unsupported(); }
        public int L() { return chunkSize; }
        public void L(byte[] ac, int ad, bool ae) { throw Unsupported(); }
        public int p() { return localWindowSize; }
        public void p(int ac) { localWindowSize = ac; }
        public int d() { return keepaliveInterval; }
        public void g(int ac) { keepaliveInterval = ac; }
        public string R() { return headersWithoutIndexing; }
        public void h(string ac) { headersWithoutIndexing = ac ?? ""; }
    }
}
