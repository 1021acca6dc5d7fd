/*
 * Holds one settlement response as six values fixed at construction and exposes them through
 * getters, with no setters. Clone returns a shallow member copy, which gives an independent object
 * because every field is a string or an int.
 */
using System;

namespace quadeNex {
/********************************************************************
 * Batch result Class
 ********************************************************************/
internal sealed class sMq : System.ICloneable {
  // private data members
  private string outputString;
  private string responseBatchNumber;
  private string batchResponse;
  private string codeResponse;
  public object Clone() 
  {
        return MemberwiseClone();
  }
/// <summary>
/// The parameterless constructor leaves both counts at 0 and the four strings null.
/// </summary>
private int responseBatchRecordCount = 0;
  private int trailerRecordCount = 0;

  // Constructors
  public sMq() {}
  /// <summary>
  /// Values are stored in the order given; sMo.H passes response code, net deposit, batch number,
  /// batch text, auxiliary data and record count.
  /// </summary>
  public sMq(string tempOutputString,
             string tempResponseBatchNumber,
             int tempBatchRecordCount,
             string tempBatchResponse,
             string tempCodeResponse,
             int tempTrailerRecordCount) {

    this.outputString = tempOutputString;
    this.responseBatchNumber = tempResponseBatchNumber;
    this.responseBatchRecordCount = tempBatchRecordCount;
    this.batchResponse = tempBatchResponse;
    this.codeResponse = tempCodeResponse;
    this.trailerRecordCount = tempTrailerRecordCount;
  }

  // Get() functions
  public string R() {
    return outputString;
  }
  public string s() {
    return responseBatchNumber;
  }
  public int E() {
    return responseBatchRecordCount;
  }
  public int J() {
    return trailerRecordCount;
  }
  public string V() {
    return batchResponse;
  }
  public string U() {
    return codeResponse;
  }
}
}
