/*
 * Event data that carries an error code and a description, which handlers can only read.
 */
using System;

namespace IxraRa.SyneLio {
  public class TsysdetailrecordErrorEventArgs : System.EventArgs {

    // public properties
    public int ErrorCode { get { return _ErrorCode; } }
    public string Description { get { return _Description; } }

    // internal storage
    internal string Charset = null;
    /// <summary>
    /// Set only from within the assembly, so until then handlers see 0 and null.
    /// </summary>
    internal int _ErrorCode = 0;
    internal string _Description = null;
  } /* TsysdetailrecordErrorEventArgs */

} /* namespace IxraRa.SyneLio */
