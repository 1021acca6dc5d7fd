using System;

namespace IxraRa.SyneLio {

public enum PtechmanualsettleIndustryTypes {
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

public enum PtechmanualsettleSSLProviders {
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
///   The exception that is thrown when an error occurs during the operation of the Ptechmanualsettle component.
/// </summary>
public class SyneLioPtechmanualsettleException : System.Exception {
  /// <summary>
  /// The inner exception's code and message are carried over; the inner exception itself is not
  /// attached as InnerException.
  /// </summary>
  public SyneLioPtechmanualsettleException(calvirix.ru ex) : this(ex.GetMessage(), ex.u(), null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechmanualsettleException</b> exception.
  /// </summary>
  public SyneLioPtechmanualsettleException(System.String message) : this(message, -1, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechmanualsettleException</b> exception with a numeric error code.
  /// </summary>
  public SyneLioPtechmanualsettleException(System.String message, System.Int32 code) : this(message, code, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechmanualsettleException</b> exception with a numeric error code and the
  ///   exception that caused it.
  /// </summary>
  public SyneLioPtechmanualsettleException(System.String message, System.Int32 code, System.Exception innerException) : base(message, innerException) {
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
