/*
 * Internal contract raising coded errors, byte packets in and out, connected and disconnected
 * events with status code and description, and a plain status description string.
 */
namespace landeRia {

  using System;

  internal interface SRA : US
  {

    void FireError(int ErrorCode, String Description);

    void FireDataPacketIn(byte[] DataPacket);

    void FireDataPacketOut(byte[] DataPacket);


    void FireConnected(int StatusCode, String Description);

    void FireDisconnected(int StatusCode, String Description);

    void FireStatus(String Description);

  }
}
