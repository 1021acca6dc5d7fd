using System;

namespace IxraRa.SyneLio {

public enum TsysdetailrecordIndustryTypes {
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

public enum TsysdetailrecordGoodsIndicators {
  /// <summary>
  ///   No goods indicator is sent.
  /// </summary>
  tgiNotUsed = 0,
  /// <summary>
  ///   Digital goods.
  /// </summary>
  tgiDigitalGoods = 1,
  /// <summary>
  ///   Physical goods.
  /// </summary>
  tgiPhysicalGoods = 2,
}

public enum TsysdetailrecordDebitReimbursementAttributes {
  /// <summary>
  ///   Standard retail (the default).
  /// </summary>
  raStandardRetail = 0,
  /// <summary>
  ///   Reimbursement attribute 1 (sent as the code Wnq.tx gives for it).
  /// </summary>
  raAttribute1 = 1,
  /// <summary>
  ///   Reimbursement attribute 2 (sent as the code Wnq.tx gives for it).
  /// </summary>
  raAttribute2 = 2,
  /// <summary>
  ///   Reimbursement attribute 3 (sent as the code Wnq.tx gives for it).
  /// </summary>
  raAttribute3 = 3,
  /// <summary>
  ///   Reimbursement attribute 4 (sent as the code Wnq.tx gives for it).
  /// </summary>
  raAttribute4 = 4,
  /// <summary>
  ///   Reimbursement attribute 5 (sent as the code Wnq.tx gives for it).
  /// </summary>
  raAttribute5 = 5,
}

public enum TsysdetailrecordEntryDataSources {
  /// <summary>
  ///   Full track 1 read.
  /// </summary>
  edsTrack1 = 0,
  /// <summary>
  ///   Full track 2 read.
  /// </summary>
  edsTrack2 = 1,
  /// <summary>
  ///   Keyed, terminal can read track 1.
  /// </summary>
  edsManualEntryTrack1Capable = 2,
  /// <summary>
  ///   Keyed, terminal can read track 2.
  /// </summary>
  edsManualEntryTrack2Capable = 3,
  /// <summary>
  ///   Keyed, no card reader.
  /// </summary>
  edsManualEntryNoCardReader = 4,
  /// <summary>
  ///   Track 1 read contactless.
  /// </summary>
  edsTrack1Contactless = 5,
  /// <summary>
  ///   Track 2 read contactless.
  /// </summary>
  edsTrack2Contactless = 6,
  /// <summary>
  ///   Keyed, contactless capable terminal.
  /// </summary>
  edsManualEntryContactlessCapable = 7,
  /// <summary>
  ///   Interactive voice response.
  /// </summary>
  edsIVR = 8,
  /// <summary>
  ///   Kiosk.
  /// </summary>
  edsKiosk = 9,
}

public enum TsysdetailrecordHotelChargeTypes {
  /// <summary>
  ///   Hotel.
  /// </summary>
  ctHotel = 0,
  /// <summary>
  ///   Restaurant.
  /// </summary>
  ctRestaurant = 1,
  /// <summary>
  ///   Gift shop.
  /// </summary>
  ctGiftShop = 2,
}

public enum TsysdetailrecordTransactionTypes {
  /// <summary>
  ///   Credit card not present (request codes 56/66).
  /// </summary>
  dttCardNotPresent = 0,
  /// <summary>
  ///   Credit card present (request codes 54/64).
  /// </summary>
  dttCardPresent = 1,
  /// <summary>
  ///   Credit (subtracted from the net deposit).
  /// </summary>
  dttCredit = 2,
  /// <summary>
  ///   Detail transaction code 3.
  /// </summary>
  dttCode3 = 3,
  /// <summary>
  ///   Detail transaction code 4.
  /// </summary>
  dttCode4 = 4,
  /// <summary>
  ///   Debit purchase.
  /// </summary>
  dttDebitPurchase = 5,
  /// <summary>
  ///   Debit return (subtracted from the net deposit).
  /// </summary>
  dttDebitReturn = 6,
  /// <summary>
  ///   EBT food stamp purchase.
  /// </summary>
  dttFoodStampPurchase = 8,
  /// <summary>
  ///   EBT food stamp return (subtracted from the net deposit).
  /// </summary>
  dttFoodStampReturn = 9,
  /// <summary>
  ///   EBT food stamp voucher.
  /// </summary>
  dttFoodStampVoucher = 10,
  /// <summary>
  ///   EBT cash benefit withdrawal.
  /// </summary>
  dttCashBenefitWithdrawal = 12,
  /// <summary>
  ///   EBT cash benefit purchase.
  /// </summary>
  dttCashBenefitPurchase = 13,
  /// <summary>
  ///   Detail transaction code 30.
  /// </summary>
  dttCode30 = 30,
  /// <summary>
  ///   Detail transaction code 31 (subtracted from the net deposit).
  /// </summary>
  dttCode31 = 31,
}

/// <summary>
///   The exception thrown when an error occurs in the Tsysdetailrecord component.
/// </summary>
public class SyneLioTsysdetailrecordException : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioTsysdetailrecordException(calvirix.ru ex) : base(ex.F(), ex) {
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
