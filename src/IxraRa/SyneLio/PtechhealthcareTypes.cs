using System;

namespace IxraRa.SyneLio {

public enum PtechhealthcareDuplicateCheckings {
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

public enum PtechhealthcareGoodsIndicators {
  /// <summary>
  ///   Physical goods (sent as "P").
  /// </summary>
  giPhysicalGoods = 0,
  /// <summary>
  ///   Digital goods (sent as "D").
  /// </summary>
  giDigitalGoods = 1,
}

public enum PtechhealthcareIndustryTypes {
  /// <summary>
  ///   Retail (industry block 004).
  /// </summary>
  pitRetail = 0,
  /// <summary>
  ///   Direct marketing, mail or telephone order (block 007).
  /// </summary>
  pitDirectMarketing = 1,
  /// <summary>
  ///   E-commerce (block 013).
  /// </summary>
  pitECommerce = 2,
}

public enum PtechhealthcarePINCapabilities {
  /// <summary>
  ///   Unknown.
  /// </summary>
  ppUnknown = 0,
  /// <summary>
  ///   The terminal can accept a PIN.
  /// </summary>
  ppAcceptsPIN = 1,
  /// <summary>
  ///   The terminal cannot accept a PIN (forced for direct marketing and e-commerce).
  /// </summary>
  ppNoPINCapability = 2,
  /// <summary>
  ///   The PIN pad is inoperative.
  /// </summary>
  ppPINPadInoperative = 8,
  /// <summary>
  ///   The PIN was verified by the terminal.
  /// </summary>
  ppPINVerifiedByTerminal = 9,
}

public enum PtechhealthcareSSLProviders {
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
///   The exception that is thrown when an error occurs during the operation of the Ptechhealthcare component.
/// </summary>
public class SyneLioPtechhealthcareException : System.Exception {
  /// <summary>
  /// The inner exception's code and message are carried over; the inner exception itself is not
  /// attached as InnerException.
  /// </summary>
  public SyneLioPtechhealthcareException(calvirix.ru ex) : this(ex.GetMessage(), ex.u(), null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechhealthcareException</b> exception.
  /// </summary>
  public SyneLioPtechhealthcareException(System.String message) : this(message, -1, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechhealthcareException</b> exception with a numeric error code.
  /// </summary>
  public SyneLioPtechhealthcareException(System.String message, System.Int32 code) : this(message, code, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechhealthcareException</b> exception with a numeric error code and the
  ///   exception that caused it.
  /// </summary>
  public SyneLioPtechhealthcareException(System.String message, System.Int32 code, System.Exception innerException) : base(message, innerException) {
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
