using System;
using System.Security.Cryptography.X509Certificates;

namespace calvirix
{
    /// <summary>
    /// Internal certificate: empty, built from its encoded (DER) bytes, loaded from a PFX file or
    /// blob, or picked by subject from a Windows certificate store. Wraps X509Certificate2.
    /// Store types: 0 current user store, 1 local machine store, 2 PFX file, 3 PFX blob.
    /// </summary>
    internal class mX
    {
        private X509Certificate2 cert = null;
        private int storeType = 0;
        private string store = "MY";
        private string storePassword = "";
        private string subject = "";

        public mX()
        {
        }

        public mX(byte[] ac)
        {
            if (ac != null && ac.Length > 0)
                cert = new X509Certificate2(ac);
        }

        public mX(X509Certificate2 ac)
        {
            cert = ac;
        }

        public mX(int ac, string ad, string ae, string af)
        {
            storeType = ac;
            store = ad ?? "";
            storePassword = ae ?? "";
            subject = af ?? "";
            cert = Load();
        }

        private X509Certificate2 Load()
        {
            try
            {
                switch (storeType)
                {
                    case 0:
                    case 1:
                        {
                            X509Store x509Store = new X509Store(store, storeType == 0 ? StoreLocation.CurrentUser : StoreLocation.LocalMachine);
                            x509Store.Open(OpenFlags.ReadOnly);
                            try
                            {
                                return Find(x509Store.Certificates);
                            }
                            finally
                            {
                                x509Store.Close();
                            }
                        }
                    case 2:
                        {
                            X509Certificate2Collection all = new X509Certificate2Collection();
                            all.Import(store, storePassword, X509KeyStorageFlags.Exportable);
                            return Find(all);
                        }
                    case 3:
                        {
                            X509Certificate2Collection all = new X509Certificate2Collection();
                            all.Import(Convert.FromBase64String(store), storePassword, X509KeyStorageFlags.Exportable);
                            return Find(all);
                        }
                    default:
                        throw new ru(502, "Invalid certificate store type.");
                }
            }
            catch (System.Security.Cryptography.CryptographicException e)
            {
                throw new ru(e, 280, "Cannot load certificate: " + ru.F(e));
            }
        }

        private X509Certificate2 Find(X509Certificate2Collection all)
        {
            foreach (X509Certificate2 candidate in all)
            {
                if (subject.Length == 0 || subject == "*" || candidate.Subject.IndexOf(subject, StringComparison.OrdinalIgnoreCase) >= 0)
                    return candidate;
            }
            if (subject.Length > 0)
                throw new ru(281, "Certificate not found: " + subject);
            return null;
        }

        /// <summary>
        /// The X509Certificate2, or null for an empty certificate.
        /// </summary>
        public X509Certificate2 Q()
        {
            return cert;
        }

        /// <summary>
        /// The encoded (DER) form; empty for an empty certificate.
        /// </summary>
        public byte[] E()
        {
            return cert == null ? new byte[0] : cert.RawData;
        }

        public string L()
        {
            return cert == null ? "" : cert.Subject;
        }

        public string V()
        {
            return cert == null ? "" : cert.Issuer;
        }

        /// <summary>
        /// True when both hold the same encoded certificate.
        /// </summary>
        public bool F(mX ac)
        {
            if (ac == null || cert == null || ac.cert == null)
                return false;
            byte[] a = E();
            byte[] b = ac.E();
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                    return false;
            }
            return true;
        }
    }
}
