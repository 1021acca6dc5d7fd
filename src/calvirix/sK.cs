namespace calvirix
{
    /// <summary>
    /// HTTP/3 side of OF. HTTP/3 runs over QUIC, which this library does not speak: connecting
    /// fails with ru 166, and nothing is ever connected. The QUIC log setting is kept.
    /// </summary>
    internal sealed class sK
    {
        private bool quicLogs = false;

        public sK(OF ac)
        {
        }

        private static ru Unsupported()
        {
            return new ru(166, "HTTP/3 (QUIC) is not supported: use HttpVersion 1.1.");
        }

        public bool A() { return false; }
        public void F(bool ac) { if (ac) throw Unsupported(); }
        public void d() { throw Unsupported(); }
        public void g() { throw Unsupported(); }
        public string E() { return ""; }
        public Wbm n(string ac, string ad, string ae) { throw Unsupported(); }
        public long s() { throw Unsupported(); }
        public void F(long ac, Wbm ad, bool ae) { throw Unsupported(); }
        public void a(long ac, WbZ ad, bool ae) { throw Unsupported(); }
        public void o(long ac) { throw Unsupported(); }
        public bool o() { return quicLogs; }
        public void B(bool ac) { quicLogs = ac; }
        public void L() { }
        public void h() { }
        public void T() { }
        public string M(FunctionArguments ac) { return ""; }
    }
}
