using System;

namespace IxraRa.SyneLio {

public enum PtechhotelPINCapabilities {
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

public enum PtechhotelSSLProviders {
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
///   The exception that is thrown when an error occurs during the operation of the Ptechhotel component.
/// </summary>
public class SyneLioPtechhotelException : System.Exception {
  /// <summary>
  /// The inner exception's code and message are carried over; the inner exception itself is not
  /// attached as InnerException.
  /// </summary>
  public SyneLioPtechhotelException(calvirix.ru ex) : this(ex.GetMessage(), ex.u(), null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechhotelException</b> exception.
  /// </summary>
  public SyneLioPtechhotelException(System.String message) : this(message, -1, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechhotelException</b> exception with a numeric error code.
  /// </summary>
  public SyneLioPtechhotelException(System.String message, System.Int32 code) : this(message, code, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechhotelException</b> exception with a numeric error code and the
  ///   exception that caused it.
  /// </summary>
  public SyneLioPtechhotelException(System.String message, System.Int32 code, System.Exception innerException) : base(message, innerException) {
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
