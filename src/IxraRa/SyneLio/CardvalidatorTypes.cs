using System;

namespace IxraRa.SyneLio {

public enum CardvalidatorCardTypes {
  /// <summary>
  ///   The card type could not be determined.
  /// </summary>
  vctUnknown = 0,
  /// <summary>
  ///   Visa.
  /// </summary>
  vctVisa = 1,
  /// <summary>
  ///   MasterCard.
  /// </summary>
  vctMasterCard = 2,
  /// <summary>
  ///   American Express.
  /// </summary>
  vctAmex = 3,
  /// <summary>
  ///   Discover.
  /// </summary>
  vctDiscover = 4,
  /// <summary>
  ///   Diners Club.
  /// </summary>
  vctDiners = 5,
  /// <summary>
  ///   JCB.
  /// </summary>
  vctJCB = 6,
  /// <summary>
  ///   Visa Electron.
  /// </summary>
  vctVisaElectron = 7,
  /// <summary>
  ///   Maestro.
  /// </summary>
  vctMaestro = 8,
  /// <summary>
  ///   China UnionPay.
  /// </summary>
  vctCUP = 9,
}

public enum CardvalidatorTrackTypes {
  /// <summary>
  ///   No track data, or track data that could not be parsed.
  /// </summary>
  ttUnknown = 0,
  /// <summary>
  ///   Track 1 data.
  /// </summary>
  ttTrack1 = 1,
  /// <summary>
  ///   Track 2 data.
  /// </summary>
  ttTrack2 = 2,
}

/// <summary>
///   The exception that is thrown when an error occurs during the operation of the Cardvalidator component.
/// </summary>
public class SyneLioCardvalidatorException : System.Exception {
  /// <summary>
  /// The library error's code and message are carried over.
  /// </summary>
  public SyneLioCardvalidatorException(calvirix.ru ex) : this(ex.GetMessage(), ex.u(), null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioCardvalidatorException</b> exception.
  /// </summary>
  public SyneLioCardvalidatorException(System.String message) : this(message, -1, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioCardvalidatorException</b> exception with a numeric error code.
  /// </summary>
  public SyneLioCardvalidatorException(System.String message, System.Int32 code) : this(message, code, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioCardvalidatorException</b> exception with a numeric error code and the exception that caused it.
  /// </summary>
  public SyneLioCardvalidatorException(System.String message, System.Int32 code, System.Exception innerException) : base(message, innerException) {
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
