using System;

namespace IxraRa.SyneLio {

public enum TsyshcterminalmgrSSLProviders {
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
///   The exception thrown when an error occurs in the Tsyshcterminalmgr component.
/// </summary>
public class SyneLioTsyshcterminalmgrException : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioTsyshcterminalmgrException(calvirix.ru ex) : base(ex.F(), ex) {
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
