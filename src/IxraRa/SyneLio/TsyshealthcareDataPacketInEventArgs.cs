using System;
using calvirix;
using calvirix.d;

namespace IxraRa.SyneLio {

  /// <summary>
  ///   Fires when a packet containing data is sent by TSYS Secure.link Gateway.
  /// </summary>
  /// <remarks>
  ///   It returns the data sent to the component in the form of byte arrays and
  ///     strings, respectively.
  /// </remarks>
  public class TsyshealthcareDataPacketInEventArgs : EventArgs {

    internal string Charset = null;

    /// <summary>
    /// The raw bytes as received; DataPacket decodes the same bytes with Charset each time it is
    /// read.
    /// </summary>
    public byte[] DataPacketB { get { return _DataPacketB; } }
    internal byte[] _DataPacketB = null;

    /// <summary>
    ///   The data sent to the component as a string.
    /// </summary>
    public string DataPacket { get { return calvirix.WbD.x(DataPacketB, Charset); } }


  }
}
