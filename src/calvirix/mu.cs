namespace calvirix
{
    /// <summary>
    /// DER reader/writer of OF's SPNEGO wrapping of a Kerberos token. It is reached only after
    /// a Kerberos ticket was had, which this library does not do (see JW): every call fails
    /// with ru 160.
    /// </summary>
    internal sealed class mu
    {
        public mu()
        {
        }

        public mu(byte[] ac)
        {
        }

        private static ru Unsupported()
        {
            return new ru(160, "SPNEGO/Kerberos is not supported: use Basic or Digest.");
        }

        public void Wq() { throw Unsupported(); }
        public mu WP(int ac) { throw Unsupported(); }
        public int Z() { throw Unsupported(); }
        public mu J() { throw Unsupported(); }
        public byte[] u() { throw Unsupported(); }
        public void Wt(int ac) { throw Unsupported(); }
        public void Wn(string ac) { throw Unsupported(); }
        public void Wh() { throw Unsupported(); }
        public void WO() { throw Unsupported(); }
        public void WX() { throw Unsupported(); }
        public void WG(byte[] ac) { throw Unsupported(); }
        public byte[] Wv() { throw Unsupported(); }
    }
}
