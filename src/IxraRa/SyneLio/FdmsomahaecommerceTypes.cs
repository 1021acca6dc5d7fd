using System;

namespace IxraRa.SyneLio {

public enum FdmsomahaecommerceDirectMarketingTypes {
  /// <summary>
  ///   E-commerce (ECI 7).
  /// </summary>
  dmECommerce = 0,
  /// <summary>
  ///   Single mail or telephone order (ECI 1).
  /// </summary>
  dmMOTO = 1,
  /// <summary>
  ///   Recurring payment (ECI 2).
  /// </summary>
  dmRecurring = 2,
  /// <summary>
  ///   Installment payment (ECI 3).
  /// </summary>
  dmInstallment = 3,
}

public enum FdmsomahaecommerceSSLProviders {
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
///   The exception thrown when an error occurs in the Fdmsomahaecommerce component.
/// </summary>
public class SyneLioFdmsomahaecommerceException : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioFdmsomahaecommerceException(calvirix.ru ex) : base(ex.F(), ex) {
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
