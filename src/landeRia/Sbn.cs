/*
 * Internal contract for coded errors, connected and disconnected events with status code and
 * description, status text, and incoming and outgoing byte packets.
 */
namespace landeRia {

  using System;

  internal interface Sbn : US
  {

    void FireError(int ErrorCode, String Description);


    void FireConnected(int StatusCode, String Description);


    void FireDisconnected(int StatusCode, String Description);

    void FireStatus(String Description);

    void FireDataPacketIn(byte[] DataPacket);

    void FireDataPacketOut(byte[] DataPacket);

  }
}
