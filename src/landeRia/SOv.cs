/*
 * Internal contract raising errors, connected and disconnected events with status code and text,
 * byte packets in and out, and a response naming the method, the original method, a status string
 * and a description.
 */
namespace landeRia {

  using System;

  internal interface SOv : US
  {

    void FireError(int ErrorCode, String Description);


    void FireConnected(int StatusCode, String Description);


    void FireDisconnected(int StatusCode, String Description);

    void FireDataPacketIn(byte[] DataPacket);

    void FireDataPacketOut(byte[] DataPacket);

    void FireResponse(String Method, String OriginalMethod, String Status, String Description);

  }
}
