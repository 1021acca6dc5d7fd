using System;

namespace IxraRa.SyneLio {

public enum TsyshcreversalTransactionTypes {
  /// <summary>
  ///   Reverses a credit card authorization (A12 "C", A10 "10").
  /// </summary>
  ttCreditAuthorizationReversal = 0,
  /// <summary>
  ///   Reverses a debit sale (A12 "D", A10 "10").
  /// </summary>
  ttDebitSaleReversal = 1,
  /// <summary>
  ///   Reverses a debit credit (A12 "D", A10 "13").
  /// </summary>
  ttDebitCreditReversal = 2,
  /// <summary>
  ///   Reverses a sale of card kind "G" (A12 "G", A10 "10").
  /// </summary>
  ttGSaleReversal = 3,
  /// <summary>
  ///   Reverses a sale of card kind "F" (A12 "F", A10 "10").
  /// </summary>
  ttFSaleReversal = 4,
  /// <summary>
  ///   Reverses a sale of card kind "E" (A12 "E", A10 "10").
  /// </summary>
  ttESaleReversal = 5,
  /// <summary>
  ///   Reverses a credit of card kind "F" (A12 "F", A10 "13").
  /// </summary>
  ttFCreditReversal = 6,
  /// <summary>
  ///   Reverses a credit of card kind "E" (A12 "E", A10 "13").
  /// </summary>
  ttECreditReversal = 7,
}

public enum TsyshcreversalSSLProviders {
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
///   The exception thrown when an error occurs in the Tsyshcreversal component.
/// </summary>
public class SyneLioTsyshcreversalException : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioTsyshcreversalException(calvirix.ru ex) : base(ex.F(), ex) {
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
