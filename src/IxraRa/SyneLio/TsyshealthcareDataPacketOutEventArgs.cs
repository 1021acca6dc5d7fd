using System;
using calvirix;
using calvirix.d;

namespace IxraRa.SyneLio {

  /// <summary>
  ///   Fires when a packet containing data is sent to TSYS Secure.link Gateway.
  /// </summary>
  /// <remarks>
  ///   It returns the data sent to the server in the form of byte arrays and
  ///     strings, respectively.
  /// </remarks>
  public class TsyshealthcareDataPacketOutEventArgs : EventArgs {

    internal string Charset = null;

    /// <summary>
    /// The raw bytes as sent; DataPacket decodes the same bytes with Charset each time it is read.
    /// </summary>
    public byte[] DataPacketB { get { return _DataPacketB; } }
    internal byte[] _DataPacketB = null;

    /// <summary>
    ///   The data sent to the server as a string. 
    /// </summary>
    public string DataPacket { get { return calvirix.WbD.x(DataPacketB, Charset); } }


  }
}
