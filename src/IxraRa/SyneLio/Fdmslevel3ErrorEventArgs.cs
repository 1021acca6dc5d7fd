/*
 * Carries one error's code and description to handlers; only this assembly fills the internal
 * fields, including the unexposed Charset.
 */
using System;
using System.Security.Permissions;

namespace IxraRa.SyneLio
{
	public class Fdmslevel3ErrorEventArgs : EventArgs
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
