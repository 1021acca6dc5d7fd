using System;
using calvirix;
using calvirix.d;

namespace IxraRa.SyneLio {

  /// <summary>
  ///   Fires when a socket connection to TSYS Secure.link Gateway is established.
  /// </summary>
  /// <remarks>
  ///   The StatusCode and Description parameters are used to notify the component of connection
  ///     errors. If no connection errors occur, StatusCode is set to '0' and Description to 'OK'.
  /// </remarks>
  public class TsyshealthcareConnectedEventArgs : EventArgs {

    /// <summary>
    /// Set by the component; used to decode any text in this event.
    /// </summary>
    internal string Charset = null;

    /// <summary>
    ///   The StatusCode and Description parameters are used to notify the component of connection errors. 
    /// </summary>
    /// <remarks>
    ///   If no connection errors occur, StatusCode is set to '0' and Description to 'OK'.
    /// </remarks>
    public int StatusCode { get { return _StatusCode; } }
    /// <summary>
    /// Zero means the connection succeeded with Description "OK"; any other value is an error code.
    /// </summary>
    internal int _StatusCode = 0;

    /// <summary>
    ///   A human readable message accompanying the StatusCode.
    /// </summary>
    public string Description { get { return _Description; } }
    internal string _Description = null;


  }
}
