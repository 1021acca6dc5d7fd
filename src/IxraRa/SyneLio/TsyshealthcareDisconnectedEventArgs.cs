using System;
using calvirix;
using calvirix.d;

namespace IxraRa.SyneLio {

  /// <summary>
  ///   Fires when an established connection to TSYS Secure.link Gateway is closed.
  /// </summary>
  /// <remarks>
  ///   The StatusCode and Description parameters are used to provide the reason for
  ///     closure of the connection.
  /// </remarks>
  public class TsyshealthcareDisconnectedEventArgs : EventArgs {

    internal string Charset = null;

    /// <summary>
    ///   The StatusCode and Description parameters are used to provide the reason for closure of the connection.
    /// </summary>
    public int StatusCode { get { return _StatusCode; } }
    /// <summary>
    /// Zero when no error caused the closure; otherwise the code of the reason, with Description as
    /// text.
    /// </summary>
    internal int _StatusCode = 0;

    /// <summary>
    ///   A human readable message accompanying the StatusCode.
    /// </summary>
    public string Description { get { return _Description; } }
    internal string _Description = null;


  }
}
