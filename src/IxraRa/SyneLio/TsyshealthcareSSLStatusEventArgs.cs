using System;
using calvirix;
using calvirix.d;

namespace IxraRa.SyneLio {

  /// <summary>
  ///   Shows the progress of the secure connection.
  /// </summary>
  public class TsyshealthcareSSLStatusEventArgs : EventArgs {

    internal string Charset = null;

    /// <summary>
    /// A progress line for the secure handshake, for display or logging.
    /// </summary>
    public string Message { get { return _Message; } }
    internal string _Message = null;


  }
}
