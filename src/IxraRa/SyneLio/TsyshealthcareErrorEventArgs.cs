using System;
using calvirix;
using calvirix.d;

namespace IxraRa.SyneLio {

  /// <summary>
  ///   Information about errors during card data processing.
  /// </summary>
  public class TsyshealthcareErrorEventArgs : EventArgs {

    internal string Charset = null;

    /// <summary>
    /// The numeric error code; Description holds the matching text.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }
    internal int _ErrorCode = 0;

    public string Description { get { return _Description; } }
    internal string _Description = null;


  }
}
