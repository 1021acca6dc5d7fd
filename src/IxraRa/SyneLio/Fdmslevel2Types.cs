using System;

namespace IxraRa.SyneLio {

public enum Fdmslevel2CardTypes {
  /// <summary>
  ///   Card type not given; no card type is encoded.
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

public enum Fdmslevel2CommercialCardTypes {
  /// <summary>
  ///   Not a commercial card; tag 19 is left out.
  /// </summary>
  fccNotCommercial = 0,
  /// <summary>
  ///   Business card.
  /// </summary>
  fccBusiness = 1,
  /// <summary>
  ///   Corporate card.
  /// </summary>
  fccCorporate = 2,
  /// <summary>
  ///   Purchasing card.
  /// </summary>
  fccPurchasing = 3,
  /// <summary>
  ///   Fleet card.
  /// </summary>
  fccFleet = 4,
}

/// <summary>
///   The exception thrown when an error occurs in the Fdmslevel2 component.
/// </summary>
public class SyneLioFdmslevel2Exception : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioFdmslevel2Exception(calvirix.ru ex) : base(ex.F(), ex) {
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
