namespace calvirix
{
    /// <summary>
    /// Firewall settings of a connection: type (0 none, 1 tunnel, 2 SOCKS4, 3 SOCKS5, 4/5
    /// tunnel with NTLM/negotiate, 7 HTTP, 8 tunnel with path), host, port, user, password,
    /// auto-detect, user agent and whether the settings are in use for the current request.
    /// </summary>
    internal class tF
    {
        private int type = 0;
        private string host = "";
        private int port = 0;
        private string user = "";
        private string password = "";
        private bool autoDetect = false;
        private string userAgent = "";
        private string path = "";
        private bool active = true;

        public int g() { return type; }
        public void g(int ac) { type = ac; }
        public string J() { return host; }
        public void J(string ac) { host = ac ?? ""; }
        public int x() { return port; }
        public void x(int ac) { port = ac; }
        public string C() { return user; }
        public void C(string ac) { user = ac ?? ""; }
        public string F() { return password; }
        public void F(string ac) { password = ac ?? ""; }
        public bool u() { return autoDetect; }
        public void u(bool ac) { autoDetect = ac; }
        public void k(bool ac) { autoDetect = ac; }
        public bool k() { return false; }
        public void w(string ac) { userAgent = ac ?? ""; }
        public void s(string ac) { path = ac ?? ""; }
        public void eo(bool ac) { active = ac; }
    }
}
