using System;

namespace IxraRa.SyneLio {

public enum FdmsgiftcardLockTypes {
  /// <summary>
  ///   Lock the full card balance.
  /// </summary>
  ltFullLock = 0,
  /// <summary>
  ///   Lock part of the card balance.
  /// </summary>
  ltPartialLock = 1,
}

public enum FdmsgiftcardRedemptionTypes {
  /// <summary>
  ///   Normal redemption.
  /// </summary>
  rtNormalRedemption = 0,
  /// <summary>
  ///   Redemption that releases a lock.
  /// </summary>
  rtRedemptionUnlock = 1,
  /// <summary>
  ///   Partial redemption.
  /// </summary>
  rtPartialRedemption = 2,
  /// <summary>
  ///   Partial redemption that releases a lock.
  /// </summary>
  rtPartialRedemptionUnlock = 3,
}

public enum FdmsgiftcardSSLProviders {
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

public enum FdmsgiftcardVoidTypes {
  /// <summary>
  ///   Void of a redemption.
  /// </summary>
  vtRedemption = 0,
  /// <summary>
  ///   Void of an activation.
  /// </summary>
  vtActivation = 1,
  /// <summary>
  ///   Void of a reload.
  /// </summary>
  vtReload = 2,
}

/// <summary>
///   The exception thrown when an error occurs in the Fdmsgiftcard component.
/// </summary>
public class SyneLioFdmsgiftcardException : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioFdmsgiftcardException(calvirix.ru ex) : base(ex.F(), ex) {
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
