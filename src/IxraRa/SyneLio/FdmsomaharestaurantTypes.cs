using System;

namespace IxraRa.SyneLio {

public enum FdmsomaharestaurantEBTPaymentTypes {
  /// <summary>
  ///   Not an EBT transaction (credit/debit).
  /// </summary>
  etNotApplicable = 0,
  /// <summary>
  ///   Debit card for EBT cash withdrawal.
  /// </summary>
  etCashWithdrawal = 1,
}

public enum FdmsomaharestaurantSSLProviders {
  /// <summary>
  ///   The default SSL implementation, which is platform dependent.
  /// </summary>
  sslpAutomatic = 0,
  /// <summary>
  ///   The operating system native implementation.
  /// </summary>
  sslpNative = 1,
  /// <summary>
  ///   A FIPS 140 compliant implementation.
  /// </summary>
  sslpCryptlibFIPS = 3,
}

/// <summary>
///   The exception thrown when an error occurs in the Fdmsomaharestaurant component.
/// </summary>
public class SyneLioFdmsomaharestaurantException : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioFdmsomaharestaurantException(calvirix.ru ex) : base(ex.F(), ex) {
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
