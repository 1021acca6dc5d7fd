/*
 * Internal contract raising coded errors, byte packets in and out, a specific poll and a revision
 * inquiry that each pass an integer Id and a string array of parameters, connected and
 * disconnected events with status code and description, and status text.
 */
namespace landeRia {

  using System;

  internal interface SbG : US
  {

    void FireError(int ErrorCode, String Description);

    void FireDataPacketIn(byte[] DataPacket);

    void FireDataPacketOut(byte[] DataPacket);

    void FireSpecificPoll(int Id, String[] Params);

    void FireRevisionInquiry(int Id, String[] Params);


    void FireConnected(int StatusCode, String Description);

    void FireDisconnected(int StatusCode, String Description);

    void FireStatus(String Description);

  }
}
