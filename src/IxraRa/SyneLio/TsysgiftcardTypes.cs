using System;

namespace IxraRa.SyneLio {

public enum TsysgiftcardIndustryTypes {
  /// <summary>
  ///   No industry (code '0').
  /// </summary>
  sitNotSpecified = 0,
  /// <summary>
  ///   Retail (code 'R').
  /// </summary>
  sitRetail = 1,
  /// <summary>
  ///   Restaurant (code 'F').
  /// </summary>
  sitRestaurant = 2,
  /// <summary>
  ///   Grocery store (code 'G').
  /// </summary>
  sitGroceryStore = 3,
  /// <summary>
  ///   Direct marketing (code 'D').
  /// </summary>
  sitDirectMarketing = 4,
  /// <summary>
  ///   Hotel (code 'H').
  /// </summary>
  sitHotel = 5,
  /// <summary>
  ///   Auto rental (code 'A').
  /// </summary>
  sitAutoRental = 6,
  /// <summary>
  ///   Passenger transport (code 'P').
  /// </summary>
  sitPassengerTransport = 7,
}

public enum TsysgiftcardSSLProviders {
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

public enum TsysgiftcardReceivingInstitutions {
  /// <summary>
  ///   Stored value systems (institution 600649).
  /// </summary>
  riStoredValueSystems = 0,
  /// <summary>
  ///   The other receiving institution (444500).
  /// </summary>
  riOtherInstitution = 1,
}

public enum TsysgiftcardTransactionTypes {
  /// <summary>
  ///   Gift card purchase.
  /// </summary>
  ttGiftCardPurchase = 15,
  /// <summary>
  ///   Gift card return.
  /// </summary>
  ttGiftCardReturn = 16,
  /// <summary>
  ///   Gift card activation.
  /// </summary>
  ttGiftCardActivation = 17,
  /// <summary>
  ///   Gift card reload.
  /// </summary>
  ttGiftCardReload = 18,
  /// <summary>
  ///   Gift card cash out.
  /// </summary>
  ttGiftCardCashOut = 19,
  /// <summary>
  ///   Gift card balance inquiry (no amount).
  /// </summary>
  ttGiftCardBalanceInquiry = 20,
  /// <summary>
  ///   Prepaid card purchase (acknowledged).
  /// </summary>
  ttPrepaidPurchase = 21,
  /// <summary>
  ///   Prepaid card return (acknowledged).
  /// </summary>
  ttPrepaidReturn = 22,
  /// <summary>
  ///   Prepaid card activation (acknowledged).
  /// </summary>
  ttPrepaidActivation = 23,
  /// <summary>
  ///   Prepaid card balance inquiry (no amount).
  /// </summary>
  ttPrepaidBalanceInquiry = 24,
}

/// <summary>
///   The exception thrown when an error occurs in the Tsysgiftcard component.
/// </summary>
public class SyneLioTsysgiftcardException : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioTsysgiftcardException(calvirix.ru ex) : base(ex.F(), ex) {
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
