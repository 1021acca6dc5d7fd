using System;

namespace IxraRa.SyneLio {

public enum FdmsrcdetailrecordCardEntryDataSources {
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

public enum FdmsrcdetailrecordIndustryTypes {
  /// <summary>
  ///   Industry not given.
  /// </summary>
  fitRcUnknown = 0,
  /// <summary>
  ///   Retail.
  /// </summary>
  fitRcRetail = 1,
  /// <summary>
  ///   Restaurant.
  /// </summary>
  fitRcRestaurant = 2,
  /// <summary>
  ///   Grocery store.
  /// </summary>
  fitRcGrocery = 3,
  /// <summary>
  ///   E-commerce.
  /// </summary>
  fitRcEcommerce = 4,
  /// <summary>
  ///   Hotel/lodging.
  /// </summary>
  fitRcHotel = 5,
  /// <summary>
  ///   Direct marketing (mail or telephone order).
  /// </summary>
  fitRcDirectMarketing = 6,
}

public enum FdmsrcdetailrecordLodgingChargeTypes {
  /// <summary>
  ///   Lodging (LodChargeType Lodging).
  /// </summary>
  lctLodging = 0,
  /// <summary>
  ///   Restaurant (LodChargeType Restaurant).
  /// </summary>
  lctRestaurant = 1,
  /// <summary>
  ///   Gift shop (LodChargeType GiftShop).
  /// </summary>
  lctGiftShop = 2,
}

public enum FdmsrcdetailrecordTransactionTypes {
  /// <summary>
  ///   Not set: the batch engine derives the type from the card and the detail.
  /// </summary>
  fttNotSet = 0,
  /// <summary>
  ///   Credit or debit sale.
  /// </summary>
  fttSale = 1,
  /// <summary>
  ///   Completion of an earlier authorization.
  /// </summary>
  fttCompletion = 2,
  /// <summary>
  ///   Reversed transaction.
  /// </summary>
  fttReversed = 3,
  /// <summary>
  ///   EBT cash sale.
  /// </summary>
  fttEBTCashSale = 4,
  /// <summary>
  ///   Credit refund.
  /// </summary>
  fttRefund = 5,
  /// <summary>
  ///   EBT cash completion above the authorized amount.
  /// </summary>
  fttEBTCashCompletionIncreased = 6,
  /// <summary>
  ///   EBT cash completion.
  /// </summary>
  fttEBTCashCompletion = 7,
  /// <summary>
  ///   EBT food sale.
  /// </summary>
  fttEBTFoodSale = 8,
  /// <summary>
  ///   EBT voucher clear.
  /// </summary>
  fttEBTVoucherClear = 9,
  /// <summary>
  ///   Lodging sale.
  /// </summary>
  fttLodgingSale = 10,
  /// <summary>
  ///   Type 11.
  /// </summary>
  fttType11 = 11,
  /// <summary>
  ///   Direct marketing sale.
  /// </summary>
  fttDirectMarketingSale = 12,
  /// <summary>
  ///   Debit refund.
  /// </summary>
  fttDebitRefund = 13,
  /// <summary>
  ///   EBT food refund.
  /// </summary>
  fttEBTFoodRefund = 14,
}

/// <summary>
///   The exception that is thrown when an error occurs during the operation of the Fdmsrcdetailrecord component.
/// </summary>
public class SyneLioFdmsrcdetailrecordException : System.Exception {
  /// <summary>
  /// The library error's code and message are carried over.
  /// </summary>
  public SyneLioFdmsrcdetailrecordException(calvirix.ru ex) : this(ex.GetMessage(), ex.u(), null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioFdmsrcdetailrecordException</b> exception.
  /// </summary>
  public SyneLioFdmsrcdetailrecordException(System.String message) : this(message, -1, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioFdmsrcdetailrecordException</b> exception with a numeric error code.
  /// </summary>
  public SyneLioFdmsrcdetailrecordException(System.String message, System.Int32 code) : this(message, code, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioFdmsrcdetailrecordException</b> exception with a numeric error code and the exception that caused it.
  /// </summary>
  public SyneLioFdmsrcdetailrecordException(System.String message, System.Int32 code, System.Exception innerException) : base(message, innerException) {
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
