/*
 * Internal contract raising errors, byte packets in and out, connected and disconnected events
 * with integer status and description, and status text messages.
 */
namespace landeRia {

  using System;

  internal interface SRQ : US
  {

    void FireError(int ErrorCode, String Description);

    void FireDataPacketIn(byte[] DataPacket);

    void FireDataPacketOut(byte[] DataPacket);


    void FireConnected(int StatusCode, String Description);

    void FireDisconnected(int StatusCode, String Description);

    void FireStatus(String Description);

  }
}
