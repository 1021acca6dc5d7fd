using System;

namespace IxraRa.SyneLio {

public enum FdmsreversalDirectMarketingTypes {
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

public enum FdmsreversalFDMSPlatforms {
  /// <summary>
  ///   FDMS North platform (Datawire service ID 104).
  /// </summary>
  fpNorth = 0,
  /// <summary>
  ///   FDMS Nashville platform (service ID 116).
  /// </summary>
  fpNashville = 1,
  /// <summary>
  ///   FDMS Omaha platform (service ID 111).
  /// </summary>
  fpOmaha = 2,
  /// <summary>
  ///   FDMS Cardnet platform (service ID 160; sends the GroupId).
  /// </summary>
  fpCardnet = 3,
}

public enum FdmsreversalIndustryTypes {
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

public enum FdmsreversalSSLProviders {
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
///   The exception thrown when an error occurs in the Fdmsreversal component.
/// </summary>
public class SyneLioFdmsreversalException : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioFdmsreversalException(calvirix.ru ex) : base(ex.F(), ex) {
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
