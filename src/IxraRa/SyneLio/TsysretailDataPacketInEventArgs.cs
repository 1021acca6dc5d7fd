/*
 * Holds an incoming packet as raw bytes; DataPacket builds a string from those bytes and Charset
 * through WbD.x on every read.
 */
namespace IxraRa.SyneLio;
using System;
using calvirix;

public class TsysretailDataPacketInEventArgs : EventArgs {
    internal string Charset = null;
    internal byte[] _DataPacketB = null;
    public byte[] DataPacketB {
        get { return _DataPacketB; }
    }
    public string DataPacket {
        get { return calvirix.WbD.x(DataPacketB, Charset); }
    }
}
