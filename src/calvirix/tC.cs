using System;
using System.Net;

namespace calvirix
{
    /// <summary>
    /// Proxy settings used by OF: server, port, user, password, auth scheme (0 basic, 1 digest,
    /// 2 proprietary, 3 none, 4 NTLM, 5 negotiate), SSL (0 automatic, 1 always, 2 never,
    /// 3 tunnel), auto-detect, and the Proxy-Authorization value computed from them.
    /// </summary>
    internal class tC
    {
        private string server = "";
        private int port = 80;
        private string user = "";
        private string password = "";
        private int authScheme = 0;
        private int ssl = 0;
        private bool autoDetect = false;
        private string spn = "";
        private bool active = true;
        public string K = "";

        public string p() { return server; }
        public void B(string ac) { server = ac ?? ""; }
        public int n() { return port; }
        public void i(int ac) { port = ac; }
        public string B() { return user; }
        public void d(string ac) { user = ac ?? ""; }
        public string w() { return password; }
        public void p(string ac) { password = ac ?? ""; }
        public int R() { return authScheme; }
        public void Q(int ac)
        {
            if (ac < 0 || ac > 5)
                throw new ru(502, "Invalid proxy AuthScheme.");
            authScheme = ac;
        }
        public int C() { return ssl; }
        public void L(int ac)
        {
            if (ac < 0 || ac > 3)
                throw new ru(502, "Invalid proxy SSL value.");
            ssl = ac;
        }
        public bool o() { return autoDetect; }
        public void o(bool ac) { autoDetect = ac; }
        public string A() { return spn; }
        public void E(string ac) { spn = ac ?? ""; }
        public string k() { return K; }
        public void C(string ac) { K = ac ?? ""; }
        public void V(bool ac) { active = ac; }

        /// <summary>
        /// Name of the auth scheme, for the log.
        /// </summary>
        public string E()
        {
            switch (authScheme)
            {
                case 0: return "Basic";
                case 1: return "Digest";
                case 2: return "Proprietary";
                case 4: return "NTLM";
                case 5: return "Negotiate";
                default: return "None";
            }
        }

        /// <summary>
        /// How to pass a request through the proxy: automatic SSL tunnels https (3) and forwards
        /// plain http (2); otherwise the set value.
        /// </summary>
        public int k(bool ac)
        {
            if (ssl == 0)
                return ac ? 3 : 2;
            return ssl;
        }

        public static bool Hk(string ac)
        {
            return ac != null && ac.Trim().Length > 0;
        }

        public static string Hj(string ac)
        {
            return ac == null ? "" : ac.Trim();
        }

        /// <summary>
        /// True when host matches the bypass list (';' or ',' separated, '*' wildcards, "&lt;local&gt;"
        /// for names without a dot).
        /// </summary>
        public static bool V(string ac, string ad, int ae, string af)
        {
            if (!Hk(ac) || ad == null)
                return false;
            foreach (string raw in ac.Split(';', ','))
            {
                string entry = raw.Trim();
                if (entry.Length == 0)
                    continue;
                if (entry == "<local>")
                {
                    if (ad.IndexOf('.') < 0)
                        return true;
                    continue;
                }
                int schemeEnd = entry.IndexOf("://", StringComparison.Ordinal);
                if (schemeEnd >= 0)
                    entry = entry.Substring(schemeEnd + 3);
                string pattern = "^" + System.Text.RegularExpressions.Regex.Escape(entry).Replace("\\*", ".*") + "$";
                if (System.Text.RegularExpressions.Regex.IsMatch(ad, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase) ||
                    System.Text.RegularExpressions.Regex.IsMatch(ad + ":" + ae, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when the system proxy settings reach the url directly.
        /// </summary>
        public static bool a(string ac, int ad, string ae)
        {
            try
            {
                IWebProxy proxy = WebRequest.DefaultWebProxy;
                return proxy == null || proxy.IsBypassed(new Uri(ae + "://" + ac + ":" + ad + "/"));
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// The system proxy for url as "host:port" (or "https://host:port"), "" when direct; the
        /// lookup is written to ad.
        /// </summary>
        public static string B(string ac, BitPad ad)
        {
            try
            {
                IWebProxy proxy = WebRequest.DefaultWebProxy;
                Uri uri = new Uri(ac);
                if (proxy == null || proxy.IsBypassed(uri))
                {
                    ad.p("No system proxy for " + ac + "\r\n");
                    return "";
                }
                Uri via = proxy.GetProxy(uri);
                if (via == null || via == uri)
                    return "";
                ad.p("System proxy for " + ac + ": " + via.Host + ":" + via.Port + "\r\n");
                return (via.Scheme == "https" ? "https://" : "") + via.Host + ":" + via.Port;
            }
            catch (Exception e)
            {
                ad.p("System proxy lookup failed: " + e.Message + "\r\n");
                return "";
            }
        }
    }
}
