using System;

namespace IxraRa.SyneLio {

public enum TsysreversalIndustryTypes {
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

public enum TsysreversalSSLProviders {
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

public enum TsysreversalReimbursementAttributes {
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

public enum TsysreversalReversalCodes {
  /// <summary>
  ///   No reversal reason is given.
  /// </summary>
  rcNotSpecified = 0,
  /// <summary>
  ///   Reversal reason 1.
  /// </summary>
  rcReason1 = 1,
  /// <summary>
  ///   Reversal reason 2.
  /// </summary>
  rcReason2 = 2,
  /// <summary>
  ///   Reversal reason 3.
  /// </summary>
  rcReason3 = 3,
}

public enum TsysreversalReversalTypes {
  /// <summary>
  ///   Reversal before settlement (message 59).
  /// </summary>
  rtPreSettlement = 0,
  /// <summary>
  ///   Reversal advice (A3).
  /// </summary>
  rtAdvice = 1,
  /// <summary>
  ///   Second reversal advice form (A4).
  /// </summary>
  rtIncrementalAdvice = 2,
  /// <summary>
  ///   Timeout reversal advice (AZ).
  /// </summary>
  rtTimeoutAdvice = 3,
  /// <summary>
  ///   Timeout reversal (5Z).
  /// </summary>
  rtTimeoutReversal = 4,
  /// <summary>
  ///   The remaining reversal form of the engine.
  /// </summary>
  rtOther = 5,
}

/// <summary>
///   The exception thrown when an error occurs in the Tsysreversal component.
/// </summary>
public class SyneLioTsysreversalException : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioTsysreversalException(calvirix.ru ex) : base(ex.F(), ex) {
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
