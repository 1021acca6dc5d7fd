/*
 * Internal contract whose single own member raises an error by code and description.
 */
namespace landeRia {

  using System;

  internal interface SOj : US
  {

    void FireError(int ErrorCode, String Description);

  }
}
