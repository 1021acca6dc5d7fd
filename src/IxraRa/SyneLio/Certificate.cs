using System;

namespace IxraRa.SyneLio
{
    /// <summary>
    /// A certificate: the wrapper of the components' SSLCert, SSLAcceptServerCert and
    /// SSLServerCert properties.
    /// </summary>
    public class Certificate
    {
        private calvirix.mX cert;

        public Certificate()
        {
            cert = new calvirix.mX();
        }

        /// <summary>
        /// A certificate from its encoded (DER) bytes.
        /// </summary>
        public Certificate(byte[] encoded)
        {
            cert = new calvirix.mX(encoded);
        }

        /// <summary>
        /// A certificate picked by subject from a store: storeType 0 user store, 1 machine store,
        /// 2 PFX file, 3 PFX blob (base64).
        /// </summary>
        public Certificate(int storeType, string store, string storePassword, string subject)
        {
            cert = new calvirix.mX(storeType, store, storePassword, subject);
        }

        internal Certificate(calvirix.mX cert)
        {
            this.cert = cert ?? new calvirix.mX();
        }

        internal calvirix.mX Unwrap()
        {
            return cert;
        }

        public string Subject
        {
            get { return cert.L(); }
        }

        public string Issuer
        {
            get { return cert.V(); }
        }

        public byte[] Encoded
        {
            get { return cert.E(); }
        }
    }
}
