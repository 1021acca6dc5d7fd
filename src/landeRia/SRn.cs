/*
 * Internal contract declaring error callback with code and text, and status callback with text.
 */
namespace landeRia {

  using System;

  internal interface SRn : US
  {

    void FireError(int ErrorCode, String Description);

    void FireStatus(String Description);

  }
}
