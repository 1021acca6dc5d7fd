/*
 * Internal contract for errors, connected and disconnected events with status code and
 * description, plus incoming and outgoing byte packets.
 */
namespace landeRia {

  using System;

  internal interface SPA : US
  {

    void FireError(int ErrorCode, String Description);


    void FireConnected(int StatusCode, String Description);


    void FireDisconnected(int StatusCode, String Description);

    void FireDataPacketIn(byte[] DataPacket);

    void FireDataPacketOut(byte[] DataPacket);

  }
}
