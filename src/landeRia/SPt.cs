/*
 * Standalone internal interface with no base interface, declaring only FireError with a code and
 * description.
 */
namespace landeRia {

  using System;

  internal interface SPt
  {

    void FireError(int ErrorCode, String Description);

  }
}
