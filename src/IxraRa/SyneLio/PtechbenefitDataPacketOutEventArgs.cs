using System;

namespace IxraRa.SyneLio
{

    /// <summary>
    /// Arguments of the DataPacketOut event of Ptechbenefit.
    /// </summary>
    public class PtechbenefitDataPacketOutEventArgs : EventArgs
    {
        /// <summary>
        /// Payload sent on the connection.
        /// </summary>
        public byte[] DataPacketB
        {
            // Returns the stored array itself, not a copy, so changes made by a handler are seen
            // by anything else holding the same array.
            get { return _DataPacketB; }
        }
        /// <summary>
        /// Payload sent on the connection.
        /// </summary>
        public string DataPacket
        {
            // Decoded anew on every read from the raw bytes using Charset; WbD.x is not shown, so
            // its behaviour when the bytes or Charset are null is not known here.
            get { return calvirix.WbD.x(DataPacketB,Charset); }
        }
        
        internal string Charset = null;
        internal byte[] _DataPacketB = null;
        public PtechbenefitDataPacketOutEventArgs()
        {
        }
    }
}
