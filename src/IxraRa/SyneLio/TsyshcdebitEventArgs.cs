namespace IxraRa.SyneLio
{
	using System;

	public class TsyshcdebitErrorEventArgs : EventArgs
	{
		public int ErrorCode { get { return _ErrorCode; } }
		public string Description { get { return _Description; } }
		internal string Charset = null;
		internal int _ErrorCode = 0;
		internal string _Description = null;
	}

	public class TsyshcdebitSSLServerAuthenticationEventArgs : EventArgs
	{
		public byte[] CertEncodedB { get { return _CertEncodedB; } }
		/// <summary>
		/// The text is rebuilt from CertEncodedB on every read, using the Charset captured when the
		/// event was raised.
		/// </summary>
		public string CertEncoded { get { return calvirix.WbD.x(CertEncodedB, Charset); } }
		public string CertSubject { get { return _CertSubject; } }
		public string CertIssuer { get { return _CertIssuer; } }
		public string Status { get { return _Status; } }
		public bool Accept { get { return _Accept; } set { _Accept = value; } }
		internal string Charset = null;
		internal byte[] _CertEncodedB = null;
		internal string _CertSubject = null;
		internal string _CertIssuer = null;
		internal string _Status = null;
		internal bool _Accept = false;
	}

	public class TsyshcdebitSSLStatusEventArgs : EventArgs
	{
		public string Message { get { return _Message; } }
		internal string Charset = null;
		internal string _Message = null;
	}
}
