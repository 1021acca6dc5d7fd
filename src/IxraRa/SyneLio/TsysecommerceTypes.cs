using System;

namespace IxraRa.SyneLio {

public enum TsysecommerceSSLProviders {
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

public enum TsysecommerceGoodsIndicators {
  /// <summary>
  ///   No goods indicator is sent.
  /// </summary>
  tgiNotUsed = 0,
  /// <summary>
  ///   Digital goods.
  /// </summary>
  tgiDigitalGoods = 1,
  /// <summary>
  ///   Physical goods.
  /// </summary>
  tgiPhysicalGoods = 2,
}

public enum TsysecommerceTransactionTypes {
  /// <summary>
  ///   Electronic commerce (ECI 7).
  /// </summary>
  dmtECommerce = 0,
  /// <summary>
  ///   Single mail or telephone order (ECI 1).
  /// </summary>
  dmtMailOrderTelephoneOrder = 1,
  /// <summary>
  ///   Recurring payment (ECI 2).
  /// </summary>
  dmtRecurring = 2,
  /// <summary>
  ///   Installment payment (ECI 3).
  /// </summary>
  dmtInstallment = 3,
  /// <summary>
  ///   Keeps the ECI left by the previous type or by Reset.
  /// </summary>
  dmtUnchanged = 4,
}

/// <summary>
///   The exception thrown when an error occurs in the Tsysecommerce component.
/// </summary>
public class SyneLioTsysecommerceException : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioTsysecommerceException(calvirix.ru ex) : base(ex.F(), ex) {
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
