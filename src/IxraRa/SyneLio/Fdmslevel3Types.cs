using System;

namespace IxraRa.SyneLio {

public enum Fdmslevel3CardTypes {
  /// <summary>
  ///   Card type not given.
  /// </summary>
  fctUnknown = 0,
  /// <summary>
  ///   Visa.
  /// </summary>
  fctVisa = 1,
  /// <summary>
  ///   MasterCard.
  /// </summary>
  fctMasterCard = 2,
  /// <summary>
  ///   American Express.
  /// </summary>
  fctAmex = 3,
}

/// <summary>
///   The exception thrown when an error occurs in the Fdmslevel3 component.
/// </summary>
public class SyneLioFdmslevel3Exception : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioFdmslevel3Exception(calvirix.ru ex) : base(ex.F(), ex) {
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
