using System;

namespace IxraRa.SyneLio {

public enum TsyshcadjustmentCaptureModes {
  /// <summary>
  ///   Normal capture: no capture flag is sent.
  /// </summary>
  cmNormal = 0,
  /// <summary>
  ///   Delayed capture (A98 "DLY").
  /// </summary>
  cmDelayed = 1,
  /// <summary>
  ///   The transaction is held (A73 "HOLD").
  /// </summary>
  cmHold = 2,
  /// <summary>
  ///   The adjustment captures the transaction (A73 "CAPTURE").
  /// </summary>
  cmCapture = 3,
}

public enum TsyshcadjustmentGoodsIndicators {
  /// <summary>
  ///   No goods indicator is sent.
  /// </summary>
  tgiNotUsed = 0,
  /// <summary>
  ///   Digital goods (A64 "D").
  /// </summary>
  tgiDigitalGoods = 1,
  /// <summary>
  ///   Physical goods (A64 "P").
  /// </summary>
  tgiPhysicalGoods = 2,
}

public enum TsyshcadjustmentSSLProviders {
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

/// <summary>
///   The exception thrown when an error occurs in the Tsyshcadjustment component.
/// </summary>
public class SyneLioTsyshcadjustmentException : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioTsyshcadjustmentException(calvirix.ru ex) : base(ex.F(), ex) {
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
