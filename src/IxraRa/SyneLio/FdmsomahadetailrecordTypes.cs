using System;

namespace IxraRa.SyneLio {

public enum FdmsomahadetailrecordDirectMarketingTypes {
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

public enum FdmsomahadetailrecordIndustryTypes {
  /// <summary>
  ///   Retail.
  /// </summary>
  oitRetail = 0,
  /// <summary>
  ///   Restaurant.
  /// </summary>
  oitRestaurant = 1,
  /// <summary>
  ///   Direct marketing.
  /// </summary>
  oitDirectMarketing = 2,
}

public enum FdmsomahadetailrecordTransactionTypes {
  /// <summary>
  ///   Capture of an authorization.
  /// </summary>
  ottCapture = 0,
  /// <summary>
  ///   Credit (refund).
  /// </summary>
  ottCredit = 1,
  /// <summary>
  ///   Revision of an earlier transaction.
  /// </summary>
  ottRevision = 2,
  /// <summary>
  ///   Void of an earlier capture or credit (the engine takes its code from the record voided).
  /// </summary>
  ottVoid = 3,
}

/// <summary>
///   The exception thrown when an error occurs in the Fdmsomahadetailrecord component.
/// </summary>
public class SyneLioFdmsomahadetailrecordException : System.Exception {
  /// <summary>
  /// Carries the code and message of the library error; the error itself is the InnerException.
  /// </summary>
  internal SyneLioFdmsomahadetailrecordException(calvirix.ru ex) : base(ex.F(), ex) {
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
