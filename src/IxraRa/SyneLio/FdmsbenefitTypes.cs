using System;

namespace IxraRa.SyneLio {

public enum FdmsbenefitBenefitTypes {
  /// <summary>
  ///   Food stamp benefit.
  /// </summary>
  btFoodStamps = 0,
  /// <summary>
  ///   Cash benefit.
  /// </summary>
  btCashBenefit = 1,
}

public enum FdmsbenefitFDMSPlatforms {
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

public enum FdmsbenefitSSLProviders {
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
///   The exception thrown when an error occurs in the Fdmsbenefit component.
/// </summary>
public class SyneLioFdmsbenefitException : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioFdmsbenefitException(calvirix.ru ex) : base(ex.F(), ex) {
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
