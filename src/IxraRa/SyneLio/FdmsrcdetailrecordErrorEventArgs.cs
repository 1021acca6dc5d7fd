/*
 * Carries an error code and description for error events; the fields are set internally and
 * exposed read-only.
 */
using System;
namespace IxraRa.SyneLio {
	/// <summary>
	/// Provides data for error events.
	/// </summary>
	public class FdmsrcdetailrecordErrorEventArgs : EventArgs {
		
		internal string Charset = null;
		
		internal int  _ErrorCode = 0;
		
		internal string _Description = null;

		public int ErrorCode {
			get { return _ErrorCode; }
		}

		public string Description {
			get { return _Description; }
		}
	}
}
