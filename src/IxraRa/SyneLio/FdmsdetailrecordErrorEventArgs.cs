/*
 * Event data that exposes an error code and description as read-only properties over internal
 * fields.
 */
using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{
	public class FdmsdetailrecordErrorEventArgs : System.EventArgs
	{
		public int ErrorCode
		{
			get
			{
				return this._ErrorCode;
			}
		}
		
		
		public string Description
		{
			get
			{
				return this._Description;
			}
		}
		
		
		internal string Charset = null;
		internal int _ErrorCode = 0;
		internal string _Description = null;
		
	}
}
