using System;

namespace IxraRa.SyneLio {

public enum FdmsrcecommerceIndustryTypes {
  /// <summary>
  ///   E-commerce.
  /// </summary>
  feitEcommerce = 0,
  /// <summary>
  ///   Direct marketing (mail or telephone order).
  /// </summary>
  feitDirectMarketing = 1,
}

public enum FdmsrcecommerceReversalTransactionTypes {
  /// <summary>
  ///   The original was an authorization (TxnType Authorization).
  /// </summary>
  frttAuthOnly = 0,
  /// <summary>
  ///   The original was a completion (TxnType Completion).
  /// </summary>
  frttCompletion = 1,
  /// <summary>
  ///   The original was a refund (TxnType Refund).
  /// </summary>
  frttRefund = 2,
  /// <summary>
  ///   The original was a sale (TxnType Sale).
  /// </summary>
  frttSale = 3,
}

public enum FdmsrcecommerceReversalTypes {
  /// <summary>
  ///   Full reversal (ReversalInd Void).
  /// </summary>
  fertFullReversal = 0,
  /// <summary>
  ///   Reversal after a timeout (ReversalInd Timeout).
  /// </summary>
  fertTimeoutReversal = 1,
  /// <summary>
  ///   Reversal for suspected fraud (ReversalInd VoidFr).
  /// </summary>
  fertFraudReversal = 2,
  /// <summary>
  ///   Partial reversal (ReversalInd Partial).
  /// </summary>
  fertPartialReversal = 3,
}

public enum FdmsrcecommerceSSLProviders {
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

public enum FdmsrcecommerceSettlementModes {
  /// <summary>
  ///   Host capture: the host settles the approved transactions.
  /// </summary>
  smiHostCapture = 0,
  /// <summary>
  ///   Terminal capture: the merchant settles the batch.
  /// </summary>
  smiTerminalCapture = 1,
}

/// <summary>
///   The exception that is thrown when an error occurs during the operation of the Fdmsrcecommerce component.
/// </summary>
public class SyneLioFdmsrcecommerceException : System.Exception {
  /// <summary>
  /// The library error's code and message are carried over.
  /// </summary>
  public SyneLioFdmsrcecommerceException(calvirix.ru ex) : this(ex.GetMessage(), ex.u(), null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioFdmsrcecommerceException</b> exception.
  /// </summary>
  public SyneLioFdmsrcecommerceException(System.String message) : this(message, -1, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioFdmsrcecommerceException</b> exception with a numeric error code.
  /// </summary>
  public SyneLioFdmsrcecommerceException(System.String message, System.Int32 code) : this(message, code, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioFdmsrcecommerceException</b> exception with a numeric error code and the exception that caused it.
  /// </summary>
  public SyneLioFdmsrcecommerceException(System.String message, System.Int32 code, System.Exception innerException) : base(message, innerException) {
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
