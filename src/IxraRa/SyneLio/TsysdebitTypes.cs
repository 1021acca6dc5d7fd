using System;

namespace IxraRa.SyneLio {

public enum TsysdebitIndustryTypes {
  /// <summary>
  ///   No industry (code '0').
  /// </summary>
  sitNotSpecified = 0,
  /// <summary>
  ///   Retail (code 'R').
  /// </summary>
  sitRetail = 1,
  /// <summary>
  ///   Restaurant (code 'F').
  /// </summary>
  sitRestaurant = 2,
  /// <summary>
  ///   Grocery store (code 'G').
  /// </summary>
  sitGroceryStore = 3,
  /// <summary>
  ///   Direct marketing (code 'D').
  /// </summary>
  sitDirectMarketing = 4,
  /// <summary>
  ///   Hotel (code 'H').
  /// </summary>
  sitHotel = 5,
  /// <summary>
  ///   Auto rental (code 'A').
  /// </summary>
  sitAutoRental = 6,
  /// <summary>
  ///   Passenger transport (code 'P').
  /// </summary>
  sitPassengerTransport = 7,
}

public enum TsysdebitSSLProviders {
  /// <summary>
  ///   The best provider available on the system is used.
  /// </summary>
  sslpAutomatic = 0,
  /// <summary>
  ///   The platform (operating system) implementation is used.
  /// </summary>
  sslpPlatform = 1,
  /// <summary>
  ///   The custom implementation included in the library is used.
  /// </summary>
  sslpCustom = 3,
}

public enum TsysdebitReimbursementAttributes {
  /// <summary>
  ///   Standard retail (the default).
  /// </summary>
  raStandardRetail = 0,
  /// <summary>
  ///   Reimbursement attribute 1 (sent as the code Wnq.tx gives for it).
  /// </summary>
  raAttribute1 = 1,
  /// <summary>
  ///   Reimbursement attribute 2 (sent as the code Wnq.tx gives for it).
  /// </summary>
  raAttribute2 = 2,
  /// <summary>
  ///   Reimbursement attribute 3 (sent as the code Wnq.tx gives for it).
  /// </summary>
  raAttribute3 = 3,
  /// <summary>
  ///   Reimbursement attribute 4 (sent as the code Wnq.tx gives for it).
  /// </summary>
  raAttribute4 = 4,
  /// <summary>
  ///   Reimbursement attribute 5 (sent as the code Wnq.tx gives for it).
  /// </summary>
  raAttribute5 = 5,
}

/// <summary>
///   The exception thrown when an error occurs in the Tsysdebit component.
/// </summary>
public class SyneLioTsysdebitException : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioTsysdebitException(calvirix.ru ex) : base(ex.F(), ex) {
    this._code = ex.u();
  }

  private int _code;

  /// <summary>
  ///   The numeric error code of the error that triggered this exception.
  /// </summary>
  public int Code {
    get { return this._code; }
  }
}

}
