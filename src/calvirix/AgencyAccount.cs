/*
 * Holds six values set once by the constructor and returns them through getter methods; nothing in
 * the class changes a field after construction, and Clone copies the object member by member. The
 * parameterless constructor leaves the strings null and both counts at zero.
 */
using System;

using calvirix;


namespace calvirix
{
  /// <doc-ignore />
  internal sealed class WKn : ICloneable
  {
    private string _account;
    private string _expiry;
    private string _caid;
    private string _origDate;
    private int _binNo = 0;
    private int _txns = 0;

    /// <doc-ignore />
    public Object Clone()
    {
      // All fields are strings or integers,
      // so a shallow copy is sufficient.
      return this.MemberwiseClone();
    }

    /// <doc-ignore />
    public WKn()
    {
    }

    /// <doc-ignore />
    public WKn(string account, string expiry, int binNo, string caid, string origDate, int txns)
    {
      // Argument order matters: getSettlementResponse passes the response code, net deposit, batch
      // number, response text, original date and record count, so Account() returns the response
      // code.
      _account = account;
      _expiry = expiry;
      _binNo = binNo;
      _caid = caid;
      _origDate = origDate;
      _txns = txns;
    }

    /// <doc-ignore />
    public string Account()
    {
      return _account;
    }

    /// <doc-ignore />
    public string Expiry()
    {
      return _expiry;
    }

    /// <doc-ignore />
    public int BinNo()
    {
      return _binNo;
    }


    /// <doc-ignore />
    public int NumTxns()
    {
      return this._txns;
    }
    /// <doc-ignore />
    public string CAID()
    {
      return _caid;
    }
    /// <doc-ignore />
    public string OrigDate()
    {
      return this._origDate;
    }
  }
}
