using System;

namespace IxraRa.SyneLio {

public enum PtechreversalIndustryTypes {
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
  /// <summary>
  ///   Restaurant (block 002).
  /// </summary>
  pitRestaurant = 3,
  /// <summary>
  ///   Hotel/lodging (block 003).
  /// </summary>
  pitHotel = 4,
}

public enum PtechreversalOriginalTransactionTypes {
  /// <summary>
  ///   Sale.
  /// </summary>
  ottSale = 0,
  /// <summary>
  ///   Authorization only.
  /// </summary>
  ottAuthOnly = 1,
  /// <summary>
  ///   Capture of a prior authorization.
  /// </summary>
  ottCapture = 2,
  /// <summary>
  ///   Credit (return).
  /// </summary>
  ottCredit = 3,
  /// <summary>
  ///   Original transaction code 21.
  /// </summary>
  ottType21 = 4,
  /// <summary>
  ///   Original transaction code 22.
  /// </summary>
  ottType22 = 5,
  /// <summary>
  ///   Original transaction code 24.
  /// </summary>
  ottType24 = 6,
  /// <summary>
  ///   Original transaction code 70.
  /// </summary>
  ottType70 = 7,
  /// <summary>
  ///   Original transaction code 71.
  /// </summary>
  ottType71 = 8,
  /// <summary>
  ///   Original transaction code 73.
  /// </summary>
  ottType73 = 9,
  /// <summary>
  ///   Original transaction code 82.
  /// </summary>
  ottType82 = 10,
  /// <summary>
  ///   Original transaction code 83.
  /// </summary>
  ottType83 = 11,
  /// <summary>
  ///   Original transaction code 61.
  /// </summary>
  ottType61 = 12,
  /// <summary>
  ///   Original transaction code 63.
  /// </summary>
  ottType63 = 13,
  /// <summary>
  ///   Original transaction code 65.
  /// </summary>
  ottType65 = 14,
}

public enum PtechreversalPINCapabilities {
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

public enum PtechreversalReversalReasons {
  /// <summary>
  ///   No reason is sent.
  /// </summary>
  rrNotSet = 0,
  /// <summary>
  ///   Reason code 1.
  /// </summary>
  rrReason1 = 1,
  /// <summary>
  ///   Reason code 2.
  /// </summary>
  rrReason2 = 2,
  /// <summary>
  ///   Reason code 3.
  /// </summary>
  rrReason3 = 3,
  /// <summary>
  ///   Reason code 4.
  /// </summary>
  rrReason4 = 4,
  /// <summary>
  ///   Reason code 9.
  /// </summary>
  rrReason9 = 9,
}

public enum PtechreversalSSLProviders {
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
///   The exception that is thrown when an error occurs during the operation of the Ptechreversal component.
/// </summary>
public class SyneLioPtechreversalException : System.Exception {
  /// <summary>
  /// The inner exception's code and message are carried over; the inner exception itself is not
  /// attached as InnerException.
  /// </summary>
  public SyneLioPtechreversalException(calvirix.ru ex) : this(ex.GetMessage(), ex.u(), null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechreversalException</b> exception.
  /// </summary>
  public SyneLioPtechreversalException(System.String message) : this(message, -1, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechreversalException</b> exception with a numeric error code.
  /// </summary>
  public SyneLioPtechreversalException(System.String message, System.Int32 code) : this(message, code, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechreversalException</b> exception with a numeric error code and the
  ///   exception that caused it.
  /// </summary>
  public SyneLioPtechreversalException(System.String message, System.Int32 code, System.Exception innerException) : base(message, innerException) {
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
