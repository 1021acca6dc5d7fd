using System;

namespace IxraRa.SyneLio {

public enum PtechdetailrecordAmountStatus {
  /// <summary>
  ///   The settlement amount is the authorized amount (sent as "A").
  /// </summary>
  asActualAmount = 0,
  /// <summary>
  ///   The settlement amount differs from the authorization (sent as "C").
  /// </summary>
  asChangedAmount = 1,
}

public enum PtechdetailrecordEntryDataSources {
  /// <summary>
  ///   Track 1.
  /// </summary>
  edsTrack1 = 0,
  /// <summary>
  ///   Track 2.
  /// </summary>
  edsTrack2 = 1,
  /// <summary>
  ///   Manual entry, track 1 capable.
  /// </summary>
  edsManualEntryTrack1Capable = 2,
  /// <summary>
  ///   Manual entry, track 2 capable.
  /// </summary>
  edsManualEntryTrack2Capable = 3,
  /// <summary>
  ///   Manual entry, no card reader.
  /// </summary>
  edsManualEntryNoCardReader = 4,
  /// <summary>
  ///   Track 1, contactless.
  /// </summary>
  edsTrack1Contactless = 5,
  /// <summary>
  ///   Track 2, contactless.
  /// </summary>
  edsTrack2Contactless = 6,
  /// <summary>
  ///   Manual entry, contactless capable.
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

public enum PtechdetailrecordGoodsIndicators {
  /// <summary>
  ///   Physical goods (sent as "P").
  /// </summary>
  giPhysicalGoods = 0,
  /// <summary>
  ///   Digital goods (sent as "D").
  /// </summary>
  giDigitalGoods = 1,
}

public enum PtechdetailrecordIndustryTypes {
  /// <summary>
  ///   Retail (industry block 004).
  /// </summary>
  pitRetail = 0,
  /// <summary>
  ///   Direct marketing, mail or telephone order (block 007).
  /// </summary>
  pitDirectMarketing = 1,
  /// <summary>
  ///   E-commerce (block 013).
  /// </summary>
  pitECommerce = 2,
  /// <summary>
  ///   Restaurant (block 002).
  /// </summary>
  pitRestaurant = 3,
  /// <summary>
  ///   Hotel/lodging (block 003).
  /// </summary>
  pitHotel = 4,
}

public enum PtechdetailrecordTransactionTypes {
  /// <summary>
  ///   Sale (code 01).
  /// </summary>
  dttSale = 1,
  /// <summary>
  ///   Capture of a prior authorization (code 03).
  /// </summary>
  dttCapture = 3,
  /// <summary>
  ///   Forced transaction (code 04).
  /// </summary>
  dttForce = 4,
  /// <summary>
  ///   Credit (code 06); the amount is subtracted from the batch total.
  /// </summary>
  dttCredit = 6,
}

/// <summary>
///   The exception that is thrown when an error occurs during the operation of the Ptechdetailrecord component.
/// </summary>
public class SyneLioPtechdetailrecordException : System.Exception {
  /// <summary>
  /// The inner exception's code and message are carried over; the inner exception itself is not
  /// attached as InnerException.
  /// </summary>
  public SyneLioPtechdetailrecordException(calvirix.ru ex) : this(ex.GetMessage(), ex.u(), null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechdetailrecordException</b> exception.
  /// </summary>
  public SyneLioPtechdetailrecordException(System.String message) : this(message, -1, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechdetailrecordException</b> exception with a numeric error code.
  /// </summary>
  public SyneLioPtechdetailrecordException(System.String message, System.Int32 code) : this(message, code, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechdetailrecordException</b> exception with a numeric error code and the
  ///   exception that caused it.
  /// </summary>
  public SyneLioPtechdetailrecordException(System.String message, System.Int32 code, System.Exception innerException) : base(message, innerException) {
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
