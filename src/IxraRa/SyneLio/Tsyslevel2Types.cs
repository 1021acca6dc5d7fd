using System;

namespace IxraRa.SyneLio {

public enum Tsyslevel2CardTypes {
  /// <summary>
  ///   Visa.
  /// </summary>
  tctVisa = 0,
  /// <summary>
  ///   MasterCard.
  /// </summary>
  tctMasterCard = 1,
  /// <summary>
  ///   American Express.
  /// </summary>
  tctAmex = 2,
}

/// <summary>
///   The exception thrown when an error occurs in the Tsyslevel2 component.
/// </summary>
public class SyneLioTsyslevel2Exception : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioTsyslevel2Exception(calvirix.ru ex) : base(ex.F(), ex) {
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
