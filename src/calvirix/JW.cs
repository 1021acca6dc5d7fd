using System.Collections;

namespace calvirix
{
    /// <summary>
    /// Kerberos client of OF's SPNEGO security data: takes the SPN, KDC, user, password and
    /// Kerberos settings. Getting a ticket (bu) is not supported by this library and fails with
    /// ru 160.
    /// </summary>
    internal sealed class JW
    {
        private readonly Hashtable settings = new Hashtable();

        public JW(object ac, object ad)
        {
        }

        private void Set(string name, object value)
        {
            settings[name] = value;
        }

        public void F(string ac) { Set("SPN", ac); }
        public void n(string ac) { Set("KDCHost", ac); }
        public void R(string ac) { Set("User", ac); }
        public void B(string ac) { Set("Password", ac); }
        public void E(string ac) { Set("KeytabFile", ac); }
        public void d(string ac) { Set("CredentialsCacheFile", ac); }
        public void T(string ac) { Set("Principal", ac); }
        public void u(int ac) { Set("Lifetime", ac); }
        public void V(string ac) { Set("Realm", ac); }
        public void Y(bool ac) { Set("UseTCP", ac); }
        public void k(int ac) { Set("KDCPort", ac); }

        /// <summary>
        /// Config: "Name=value" sets, "Name" reads.
        /// </summary>
        public string j(string ac)
        {
            FunctionArguments setting = new FunctionArguments(ac);
            string name = ac.IndexOf('=') < 0 ? ac.Trim() : ac.Substring(0, ac.IndexOf('=')).Trim();
            if (setting.e())
                return settings[name] == null ? "" : settings[name].ToString();
            if (name == "ParseAPRep" || name == "DecryptIssuedKey")
                bu();
            Set(name, setting.x());
            return "";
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
    }
}
