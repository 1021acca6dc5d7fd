using System;

namespace IxraRa.SyneLio {
/// <summary>
///   The exception that is thrown when an error occurs during the operation of the IxraRa component.
/// </summary>
public class SyneLioPtechdebitException : System.Exception {
  /// <summary>
  /// The inner exception's code is carried over, but the inner exception itself is not attached as
  /// InnerException.
  /// </summary>
  public SyneLioPtechdebitException(calvirix.ru ex) : this(ex.GetMessage(), ex.u(), null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechdebitException</b> exception.
  /// </summary>
  /// <param name="message">
  ///   The message describing the error that occurred.
  /// </param>
  public SyneLioPtechdebitException(System.String message) : this(message, -1, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechdebitException</b> exception with extended information.
  /// </summary>
  /// <param name="message">
  ///   The message describing the error that occurred.
  /// </param>
  /// <param name="code">
  ///   A numeric error code that can be used to uniquely identify the error.
  /// </param>
  public SyneLioPtechdebitException(System.String message, System.Int32 code) : this(message, code, null) {
  }

  /// <summary>
  ///   Creates a new <b>SyneLioPtechdebitException</b> exception with extended information.
  /// </summary>
  /// <param name="message">
  ///   The message describing the error that occurred.
  /// </param>
  /// <param name="code">
  ///   A numeric error code that can be used to uniquely identify the error.
  /// </param>
  /// <param name="innerException">
  ///   Another exception that caused this exception to be raised.
  /// </param>
  public SyneLioPtechdebitException(System.String message, System.Int32 code, System.Exception innerException) : base(message, innerException) {
    this._code = code;
  }

  private System.Int32 _code;

  /// <summary>
  ///   Retrieves the numeric error code of the error that triggered this exception.
  /// </summary>
  /// <value>
  ///   A numeric error code that can be used to uniquely identify the error.
  /// </value>
  public System.Int32 Code {
    get {
      return this._code;
    }
  }

}

}
