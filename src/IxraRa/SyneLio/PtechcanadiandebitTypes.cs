using System;

namespace IxraRa.SyneLio {

public enum PtechcanadiandebitAccountTypes {
  /// <summary>
  ///   Not set.
  /// </summary>
  acctNotSet = 0,
  /// <summary>
  ///   Checking account.
  /// </summary>
  acctChecking = 1,
  /// <summary>
  ///   Savings account.
  /// </summary>
  acctSavings = 2,
}

public enum PtechcanadiandebitInteracTransactionTypes {
  /// <summary>
  ///   Sale.
  /// </summary>
  ittSale = 27,
  /// <summary>
  ///   Sale with cash back.
  /// </summary>
  ittSaleWithCashBack = 28,
  /// <summary>
  ///   Return.
  /// </summary>
  ittReturn = 29,
  /// <summary>
  ///   Void of a sale.
  /// </summary>
  ittVoidSale = 44,
  /// <summary>
  ///   Void of a return.
  /// </summary>
  ittVoidReturn = 45,
  /// <summary>
  ///   Reversal advice (use the reversal advice method).
  /// </summary>
  ittReversalAdvice = 47,
  /// <summary>
  ///   MAC key reversal (use the MAC reversal method).
  /// </summary>
  ittMACReversal = 48,
  /// <summary>
  ///   Current key request (use the key request method).
  /// </summary>
  ittCurrentKeyRequest = 56,
}

public enum PtechcanadiandebitSSLProviders {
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
///   The exception that is thrown when an error occurs during the operation of the Ptechcanadiandebit component.
/// </summary>
public class SyneLioPtechcanadiandebitException : System.Exception {
  /// <summary>
  /// The inner exception's code and message are carried over; the inner exception itself is not
  /// attached as InnerException.
  /// </summary>
  public SyneLioPtechcanadiandebitException(calvirix.ru ex) : this(ex.GetMessage(), ex.u(), null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechcanadiandebitException</b> exception.
  /// </summary>
  public SyneLioPtechcanadiandebitException(System.String message) : this(message, -1, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechcanadiandebitException</b> exception with a numeric error code.
  /// </summary>
  public SyneLioPtechcanadiandebitException(System.String message, System.Int32 code) : this(message, code, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechcanadiandebitException</b> exception with a numeric error code and the
  ///   exception that caused it.
  /// </summary>
  public SyneLioPtechcanadiandebitException(System.String message, System.Int32 code, System.Exception innerException) : base(message, innerException) {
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
