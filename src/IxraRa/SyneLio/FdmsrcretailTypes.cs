using System;

namespace IxraRa.SyneLio {

public enum FdmsrcretailIndustryTypes {
  /// <summary>
  ///   Retail.
  /// </summary>
  fritRetail = 0,
  /// <summary>
  ///   Restaurant.
  /// </summary>
  fritRestaurant = 1,
  /// <summary>
  ///   Hotel/lodging.
  /// </summary>
  fritHotel = 2,
}

public enum FdmsrcretailReversalTransactionTypes {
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

public enum FdmsrcretailReversalTypes {
  /// <summary>
  ///   Full reversal (ReversalInd Void).
  /// </summary>
  frtFullReversal = 0,
  /// <summary>
  ///   Reversal after a timeout (ReversalInd Timeout).
  /// </summary>
  frtTimeoutReversal = 1,
  /// <summary>
  ///   Reversal for suspected fraud (ReversalInd VoidFr).
  /// </summary>
  frtFraudReversal = 2,
  /// <summary>
  ///   Partial reversal (ReversalInd Partial).
  /// </summary>
  frtPartialReversal = 3,
}

public enum FdmsrcretailSSLProviders {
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

public enum FdmsrcretailSettlementModes {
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
///   The exception that is thrown when an error occurs during the operation of the Fdmsrcretail component.
/// </summary>
public class SyneLioFdmsrcretailException : System.Exception {
  /// <summary>
  /// The library error's code and message are carried over.
  /// </summary>
  public SyneLioFdmsrcretailException(calvirix.ru ex) : this(ex.GetMessage(), ex.u(), null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioFdmsrcretailException</b> exception.
  /// </summary>
  public SyneLioFdmsrcretailException(System.String message) : this(message, -1, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioFdmsrcretailException</b> exception with a numeric error code.
  /// </summary>
  public SyneLioFdmsrcretailException(System.String message, System.Int32 code) : this(message, code, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioFdmsrcretailException</b> exception with a numeric error code and the exception that caused it.
  /// </summary>
  public SyneLioFdmsrcretailException(System.String message, System.Int32 code, System.Exception innerException) : base(message, innerException) {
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
