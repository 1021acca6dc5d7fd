using System;

namespace IxraRa.SyneLio
{
    /// <summary>
    /// Arguments of the SSLStatus event of Ptechbenefit.
    /// </summary>
    public class PtechbenefitSSLStatusEventArgs : EventArgs
    {
        /// <summary>
        /// Message describing the status.
        /// </summary>
        public string Message
        {
            get { return _Message; }
        }
        
        /// <summary>
        /// Set internally but never read here, because Message is returned as it was stored.
        /// </summary>
        internal string Charset = null;
        internal string _Message = null;
        public PtechbenefitSSLStatusEventArgs()
        {
        }
    }
}
