/*
 * Internal contract for coded error reports and incoming and outgoing byte array packets.
 */
namespace landeRia {

  using System;

  internal interface SOS : US
  {

    void FireError(int ErrorCode, String Description);

    void FireDataPacketIn(byte[] DataPacket);

    void FireDataPacketOut(byte[] DataPacket);

  }
}
