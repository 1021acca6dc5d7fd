using System;

namespace IxraRa.SyneLio {

public enum FdmssettleFDMSPlatforms {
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

public enum FdmssettleIndustryTypes {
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

public enum FdmssettleSSLProviders {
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
///   The exception thrown when an error occurs in the Fdmssettle component.
/// </summary>
public class SyneLioFdmssettleException : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioFdmssettleException(calvirix.ru ex) : base(ex.F(), ex) {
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
