using System;

namespace IxraRa.SyneLio {

public enum GlobalbenefitBenefitTypes {
  /// <summary>
  ///   Cash benefits card.
  /// </summary>
  btCashBenefits = 0,
  /// <summary>
  ///   Food stamps card.
  /// </summary>
  btFoodStamps = 1,
}

public enum GlobalbenefitSSLProviders {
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
///   The exception that is thrown when an error occurs during the operation of the Globalbenefit component.
/// </summary>
public class SyneLioGlobalbenefitException : System.Exception {
  /// <summary>
  /// The library error's code and message are carried over.
  /// </summary>
  public SyneLioGlobalbenefitException(calvirix.ru ex) : this(ex.GetMessage(), ex.u(), null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioGlobalbenefitException</b> exception.
  /// </summary>
  public SyneLioGlobalbenefitException(System.String message) : this(message, -1, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioGlobalbenefitException</b> exception with a numeric error code.
  /// </summary>
  public SyneLioGlobalbenefitException(System.String message, System.Int32 code) : this(message, code, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioGlobalbenefitException</b> exception with a numeric error code and the exception that caused it.
  /// </summary>
  public SyneLioGlobalbenefitException(System.String message, System.Int32 code, System.Exception innerException) : base(message, innerException) {
    this._code = code;
  }

  private System.Int32 _code;

  /// <summary>
  ///   The numeric error code of the error that triggered this exception.
  /// </summary>
  public System.Int32 Code {
    get {
      return this._code;
    }
  }
}

}
