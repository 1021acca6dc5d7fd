/*
 * Carries one error's code and description to OnError handlers; the component sets the internal
 * fields, including Charset, which handlers cannot read.
 */
using System;
using System.Security.Permissions;

namespace IxraRa.SyneLio
{
	public class Fdmslevel2ErrorEventArgs : EventArgs
	{
		public int ErrorCode
		{
			get { return _ErrorCode; }
		}

		public string Description
		{
			get { return _Description; }
		}

		internal string Charset = null;
		internal int _ErrorCode = 0;
		internal string _Description = null;
	}
}
