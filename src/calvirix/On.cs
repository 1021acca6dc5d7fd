using System;
using System.Collections;

namespace calvirix
{
    /// <summary>
    /// Kerberos settings of OF (keytab, credentials cache, principal, lifetime, realm, KDC
    /// host and port, TCP, auto refresh, retries, SPN, user, password and the other Kerberos
    /// Config settings). Getting a ticket (bu) is not supported by this library and fails with
    /// ru 160; OF reaches it only with AuthScheme Negotiate and UseInternalKerberos or a keytab.
    /// </summary>
    internal sealed class On : IDisposable
    {
        private readonly Hashtable settings = new Hashtable();
        private string keytabFile = "";
        private string cacheFile = "";
        private string principal = "";
        private int lifetime = 0;
        private string realm = "";
        private string kdcHost = "";
        private int kdcPort = 88;
        private bool useTcp = false;
        private bool autoRefresh = false;
        private int maxRetries = 0;
        private string spn = "";
        private string user = "";
        private string password = "";
        private bool mutual = false;

        public On(sn ac, object ad, OF ae)
        {
        }

        /// <summary>
        /// Config: "Name=value" sets, "Name" reads.
        /// </summary>
        public string j(string ac)
        {
            string text = ac ?? "";
            int equals = text.IndexOf('=');
            string name = (equals < 0 ? text : text.Substring(0, equals)).Trim();
            if (equals < 0)
                return settings[name] == null ? "" : (string)settings[name];
            settings[name] = text.Substring(equals + 1);
            return "";
        }

        /// <summary>
        /// The KerberosKeytabFile and KerberosEncryptionTypes settings.
        /// </summary>
        public string j(FunctionArguments ac)
        {
            if (ac.E("KerberosKeytabFile"))
            {
                if (ac.e())
                    return keytabFile;
                keytabFile = ac.x();
                return "";
            }
            if (ac.e())
                return j("KerberosEncryptionTypes");
            return j("KerberosEncryptionTypes=" + ac.x());
        }

        public string s() { return keytabFile; }
        public string Q() { return cacheFile; }
        public void d(string ac) { cacheFile = ac ?? ""; }
        public string p() { return principal; }
        public void T(string ac) { principal = ac ?? ""; }
        public int V() { return lifetime; }
        public void u(int ac) { lifetime = ac; }
        public string Z() { return realm; }
        public void V(string ac) { realm = ac ?? ""; }
        public void n(string ac) { kdcHost = ac ?? ""; }
        public int F() { return kdcPort; }
        public void k(int ac) { kdcPort = ac; }
        public bool J() { return useTcp; }
        public void Y(bool ac) { useTcp = ac; }
        public bool bt() { return autoRefresh; }
        public void RB(bool ac) { autoRefresh = ac; }
        public int bb() { return maxRetries; }
        public void RR(int ac) { maxRetries = ac; }
        public void F(string ac) { spn = ac ?? ""; }
        public void R(string ac) { user = ac ?? ""; }
        public void B(string ac) { password = ac ?? ""; }
        public void o(bool ac) { mutual = ac; }

        /// <summary>
        /// Forgets the ticket and the password.
        /// </summary>
        public void B()
        {
            password = "";
        }

        public void bu()
        {
            throw new ru(160, "Kerberos authentication is not supported: use Basic or Digest.");
        }

        public byte[] g()
        {
            bu();
            return null;
        }

        public void Dispose()
        {
        }
    }
}
