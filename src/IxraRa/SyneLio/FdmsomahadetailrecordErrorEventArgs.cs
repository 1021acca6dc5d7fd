using System;
using System.ComponentModel;
using System.Security;
using calvirix;

namespace IxraRa.SyneLio
{
	/// <summary>
	/// Provides data for the Error event. This event is fired when the component encounters an error.
	/// </summary>
	public class FdmsomahadetailrecordErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Internal so only this assembly sets it; the public ErrorCode property is read-only and
        /// reports 0 until assigned.
        /// </summary>
        internal int _ErrorCode = 0;

        /// <summary>
        /// The error code reported by the component.
        /// </summary>
        public int ErrorCode { get { return _ErrorCode; } }

        /// <summary>
        /// Stays null unless the component assigns a description before raising the event.
        /// </summary>
        internal string _Description = null;

        /// <summary>
        /// A description of the error returned by the component.
        /// </summary>
        public string Description { get { return _Description; } }

		internal string Charset = null;

		public FdmsomahadetailrecordErrorEventArgs()
		{
		}
    }

}
