using calvirix;

namespace IxraRa.SyneLio {
public enum PtechdebitDuplicateCheckings {
  /// <summary>
  ///   Do not send indicator.
  /// </summary>
  duDoNotSendIndicator = 0,
  /// <summary>
  ///   Disabled.
  /// </summary>
  duDisabled = 2,
}

/// <summary>
/// pitMailCheck and pitMailPhoneECP share the value 4, so a read returns just one of those names
/// for either.
/// </summary>
public enum PtechdebitIndustryTypes {
  /// <summary>
  ///   Retail card-present.
  /// </summary>
  pitRetail = 0,
  /// <summary>
  ///   eCommerce. Magnetic stripe is empty and PIN Data is empty.
  /// </summary>
  pitECommerce = 2,
  /// <summary>
  ///   Mail Order/Telephone Order.
  /// </summary>
  pitMailOrder = 3,
  /// <summary>
  ///   Mail check. eCheck QuickCollect.
  /// </summary>
  pitMailCheck = 4,
  /// <summary>
  ///   Mail Phone ECP.
  /// </summary>
  pitMailPhoneECP = 4,
}

public enum PtechdebitSSLProviders {
  /// <summary>
  ///   Automatic.
  /// </summary>
  sslpAutomatic = 0,
  /// <summary>
  ///   OpenSSL.
  /// </summary>
  sslpOpenSSL = 1,
}


/// <summary>
/// Value 1 is the default set in the constructor.
/// </summary>
public enum PtechdebitPINCapabilities {
  /// <summary>
  ///   No PIN pad.
  /// </summary>
  ppNoPINPad = 0,
  /// <summary>
  ///   Accepts PIN.
  /// </summary>
  ppAcceptsPIN = 1,
}
}
