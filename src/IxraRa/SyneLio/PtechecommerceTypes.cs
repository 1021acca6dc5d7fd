using System;

namespace IxraRa.SyneLio {

public enum PtechecommerceDuplicateCheckings {
  /// <summary>
  ///   No duplicate-check indicator is sent.
  /// </summary>
  duDoNotSendIndicator = 0,
  /// <summary>
  ///   Duplicate checking enabled.
  /// </summary>
  duEnabled = 1,
  /// <summary>
  ///   Duplicate checking disabled.
  /// </summary>
  duDisabled = 2,
  /// <summary>
  ///   Duplicate checking enabled; the original reply is returned for a duplicate.
  /// </summary>
  duEnabledWithReply = 3,
}

public enum PtechecommerceGoodsIndicators {
  /// <summary>
  ///   Physical goods (sent as "P").
  /// </summary>
  pgiPhysicalGoods = 0,
  /// <summary>
  ///   Digital goods (sent as "D").
  /// </summary>
  pgiDigitalGoods = 1,
}

public enum PtechecommerceIndustryTypes {
  /// <summary>
  ///   Direct marketing, mail or telephone order (block 007).
  /// </summary>
  pitDirectMarketing = 1,
  /// <summary>
  ///   E-commerce (block 013).
  /// </summary>
  pitECommerce = 2,
  /// <summary>
  ///   Hotel/lodging (block 003).
  /// </summary>
  pitHotel = 4,
}

public enum PtechecommerceSSLProviders {
  /// <summary>
  ///   Automatic.
  /// </summary>
  sslpAutomatic = 0,
  /// <summary>
  ///   OpenSSL.
  /// </summary>
  sslpOpenSSL = 1,
}

/// <summary>
///   The exception that is thrown when an error occurs during the operation of the Ptechecommerce component.
/// </summary>
public class SyneLioPtechecommerceException : System.Exception {
  /// <summary>
  /// The inner exception's code and message are carried over; the inner exception itself is not
  /// attached as InnerException.
  /// </summary>
  public SyneLioPtechecommerceException(calvirix.ru ex) : this(ex.GetMessage(), ex.u(), null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechecommerceException</b> exception.
  /// </summary>
  public SyneLioPtechecommerceException(System.String message) : this(message, -1, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechecommerceException</b> exception with a numeric error code.
  /// </summary>
  public SyneLioPtechecommerceException(System.String message, System.Int32 code) : this(message, code, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechecommerceException</b> exception with a numeric error code and the
  ///   exception that caused it.
  /// </summary>
  public SyneLioPtechecommerceException(System.String message, System.Int32 code, System.Exception innerException) : base(message, innerException) {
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
