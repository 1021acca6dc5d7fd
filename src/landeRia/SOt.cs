/*
 * Internal contract whose only own member, FireError, passes code and description.
 */
namespace landeRia {

  using System;

  internal interface SOt : US
  {

    void FireError(int ErrorCode, String Description);

  }
}
