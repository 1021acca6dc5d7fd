using System;

namespace IxraRa.SyneLio
{
    /// <summary>
    /// Arguments of the Error event of Ptechbenefit.
    /// </summary>
    public class PtechbenefitErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Error code.
        /// </summary>
        public int ErrorCode
        {
            get { return _ErrorCode; }
        }
        /// <summary>
        /// Description of the error.
        /// </summary>
        public string Description
        {
            get { return _Description; }
        }
        
        /// <summary>
        /// Charset is never read in this class, since neither property decodes anything.
        /// </summary>
        internal string Charset = null;
        /// <summary>
        /// Zero until the component fills it in before raising the event.
        /// </summary>
        internal int _ErrorCode = 0;
        internal string _Description = null;
        public PtechbenefitErrorEventArgs()
        {
        }
    }
}
