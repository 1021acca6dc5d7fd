/*
 * Defines the argument objects for the Error, SSLServerAuthentication and SSLStatus events of
 * Tsyshctransactiondetails. The component's Fire methods fill the internal fields before raising
 * each event, and handlers read them through the properties; Accept is the one value a handler can
 * write back.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;

using calvirix;

#endregion

namespace IxraRa.SyneLio
{
    /// <summary>The event arguments for the Error event of Tsyshctransactiondetails.</summary>
	public class TsyshctransactiondetailsErrorEventArgs : EventArgs
	{
        /// <summary>The error code.</summary>
		public int ErrorCode { get { return _ErrorCode; } }

        /// <summary>The error description.</summary>
		public string Description { get { return _Description; } }


		/// <summary>
		/// Set from the core by the Fire methods; ReportEventError leaves it null.
		/// </summary>
		internal string Charset = null;
		internal int _ErrorCode = 0;
		internal string _Description = null;

		#pragma warning disable 1591
		public TsyshctransactiondetailsErrorEventArgs()
		{
		}
		#pragma warning restore 1591
	}

	public class TsyshctransactiondetailsSSLServerAuthenticationEventArgs : EventArgs
	{
		public byte[] CertEncodedB { get { return _CertEncodedB; } }

		/// <summary>
		/// Recomputed from CertEncodedB and Charset on every read, not stored.
		/// </summary>
		public string CertEncoded { get { return calvirix.WbD.x(CertEncodedB, Charset); } }

		public string CertSubject { get { return _CertSubject; } }

		public string CertIssuer { get { return _CertIssuer; } }

		public string Status { get { return _Status; } }

		/// <summary>
		/// Handlers set this to change the outcome; the firing method copies it back to its caller.
		/// </summary>
		public bool Accept {
			get { return _Accept; }
			set { _Accept = value; }
		}

		internal string Charset = null;
		internal byte[] _CertEncodedB = null;
		internal string _CertSubject = null;
		internal string _CertIssuer = null;
		internal string _Status = null;
		internal bool _Accept = false;

		#pragma warning disable 1591
		public TsyshctransactiondetailsSSLServerAuthenticationEventArgs()
		{
		}
		#pragma warning restore 1591
	}

	public class TsyshctransactiondetailsSSLStatusEventArgs : EventArgs
	{
		public string Message { get { return _Message; } }

		internal string Charset = null;
		internal string _Message = null;

		#pragma warning disable 1591
		public TsyshctransactiondetailsSSLStatusEventArgs()
		{
		}
		#pragma warning restore 1591
	}
}
