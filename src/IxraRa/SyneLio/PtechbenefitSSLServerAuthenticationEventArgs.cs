using System;

namespace IxraRa.SyneLio
{

    /// <summary>
    /// Arguments of the SSLServerAuthentication event of Ptechbenefit.
    /// </summary>
    public class PtechbenefitSSLServerAuthenticationEventArgs : EventArgs
    {
        /// <summary>
        /// The encoded certificate.
        /// </summary>
        public byte[] CertEncodedB
        {
            get { return _CertEncodedB; }
        }
        /// <summary>
        /// The encoded certificate.
        /// </summary>
        public string CertEncoded
        {
            // Decodes CertEncodedB with Charset on each read, so text and bytes always match.
            get { return calvirix.WbD.x(CertEncodedB,Charset); }
        }
        /// <summary>
        /// The certificate's subject
        /// </summary>
        public string CertSubject
        {
            get { return _CertSubject; }
        }
        /// <summary>
        /// The certificate's issuer
        /// </summary>
        public string CertIssuer
        {
            get { return _CertIssuer; }
        }
        /// <summary>
        /// The status of the certificate.
        /// </summary>
        public string Status
        {
            get { return _Status; }
        }
        /// <summary>
        ///  Indicates if the server's SSL certificate will be accepted.
        /// </summary>
        public bool Accept
        {
            // Accept is the only member a handler can write; everything else is read-only to the
            // handler.
            get { return _Accept; }
            set { _Accept = value; }
        }
        
        internal string Charset = null;
        /// <summary>
        /// Returned as the same array through CertEncodedB, with no copy made.
        /// </summary>
        internal byte[] _CertEncodedB = null;
        internal string _CertSubject = null;
        internal string _CertIssuer = null;
        internal string _Status = null;
        /// <summary>
        /// A certificate is rejected by default; the handler must set Accept to true to let the
        /// connection go on.
        /// </summary>
        internal bool _Accept = false;
        public PtechbenefitSSLServerAuthenticationEventArgs()
        {
        }
    }
}
