using System;

namespace IxraRa.SyneLio {

public enum FdmsdetailrecordCardEntryDataSources {
  /// <summary>
  ///   Track 1 read from the magnetic stripe.
  /// </summary>
  edsTrack1 = 0,
  /// <summary>
  ///   Track 2 read from the magnetic stripe.
  /// </summary>
  edsTrack2 = 1,
  /// <summary>
  ///   Manually entered; the terminal can read track 1.
  /// </summary>
  edsManualEntryTrack1Capable = 2,
  /// <summary>
  ///   Manually entered; the terminal can read track 2.
  /// </summary>
  edsManualEntryTrack2Capable = 3,
  /// <summary>
  ///   Manually entered; the terminal has no card reader.
  /// </summary>
  edsManualEntryNoCardReader = 4,
  /// <summary>
  ///   Track 1 read from a contactless card.
  /// </summary>
  edsTrack1Contactless = 5,
  /// <summary>
  ///   Track 2 read from a contactless card.
  /// </summary>
  edsTrack2Contactless = 6,
  /// <summary>
  ///   Manually entered; the terminal can read contactless cards.
  /// </summary>
  edsManualEntryContactlessCapable = 7,
  /// <summary>
  ///   Entered through an interactive voice response system.
  /// </summary>
  edsIVR = 8,
  /// <summary>
  ///   Read at an unattended kiosk.
  /// </summary>
  edsKiosk = 9,
}

public enum FdmsdetailrecordDirectMarketingTypes {
  /// <summary>
  ///   E-commerce (ECI 7).
  /// </summary>
  dmECommerce = 0,
  /// <summary>
  ///   Single mail or telephone order (ECI 1).
  /// </summary>
  dmMOTO = 1,
  /// <summary>
  ///   Recurring payment (ECI 2).
  /// </summary>
  dmRecurring = 2,
  /// <summary>
  ///   Installment payment (ECI 3).
  /// </summary>
  dmInstallment = 3,
}

public enum FdmsdetailrecordIndustryTypes {
  /// <summary>
  ///   Industry not specified.
  /// </summary>
  fitUnknown = 0,
  /// <summary>
  ///   Retail (card present).
  /// </summary>
  fitRetail = 1,
  /// <summary>
  ///   Restaurant.
  /// </summary>
  fitRestaurant = 2,
  /// <summary>
  ///   Grocery store.
  /// </summary>
  fitGroceryStore = 3,
  /// <summary>
  ///   E-commerce (sent as a direct marketing "M" request).
  /// </summary>
  fitECommerce = 4,
  /// <summary>
  ///   Hotel/lodging.
  /// </summary>
  fitHotel = 5,
  /// <summary>
  ///   Direct marketing, mail or telephone order (sent as "M").
  /// </summary>
  fitDirectMarketing = 6,
}

public enum FdmsdetailrecordTransactionTypes {
  /// <summary>
  ///   Sent as transaction code/qualifier 1/1.
  /// </summary>
  fttSale = 0,
  /// <summary>
  ///   Sent as transaction code/qualifier 2/1.
  /// </summary>
  fttRefund = 1,
  /// <summary>
  ///   Sent as transaction code/qualifier 3/1.
  /// </summary>
  fttVoid = 2,
  /// <summary>
  ///   Sent as transaction code/qualifier 1/6.
  /// </summary>
  fttSaleQualified = 3,
  /// <summary>
  ///   Sent as transaction code/qualifier 3/6.
  /// </summary>
  fttVoidQualified = 4,
  /// <summary>
  ///   Sent as transaction code/qualifier 1/1 or 1/3 with cash back.
  /// </summary>
  fttSaleCashBack = 5,
  /// <summary>
  ///   Sent as transaction code/qualifier 1/6.
  /// </summary>
  fttSaleQualifiedAlt = 6,
  /// <summary>
  ///   Sent as transaction code/qualifier 2/1 or 2/3 with cash back.
  /// </summary>
  fttRefundCashBack = 7,
  /// <summary>
  ///   Sent as transaction code/qualifier 1/F.
  /// </summary>
  fttSaleF = 8,
  /// <summary>
  ///   Sent as transaction code/qualifier 1/D.
  /// </summary>
  fttSaleD = 9,
  /// <summary>
  ///   Sent as transaction code/qualifier 1/B or 1/M with cash back.
  /// </summary>
  fttSaleBillPay = 10,
  /// <summary>
  ///   Sent as transaction code/qualifier 1/C.
  /// </summary>
  fttSaleC = 11,
  /// <summary>
  ///   Sent as transaction code/qualifier blank.
  /// </summary>
  fttType12 = 12,
  /// <summary>
  ///   Sent as transaction code/qualifier blank.
  /// </summary>
  fttType13 = 13,
}

/// <summary>
///   The exception thrown when an error occurs in the Fdmsdetailrecord component.
/// </summary>
public class SyneLioFdmsdetailrecordException : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioFdmsdetailrecordException(calvirix.ru ex) : base(ex.F(), ex) {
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
