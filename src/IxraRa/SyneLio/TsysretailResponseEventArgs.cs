/*
 * Carries four response strings for handlers to read. Each one is a public getter over an internal
 * field that code in this assembly sets, and each stays null until set.
 */
namespace IxraRa.SyneLio;
using System;
using calvirix;

public class TsysretailResponseEventArgs : EventArgs {
    internal string Charset = null;
    internal string _ResponseCode = null;
    public string ResponseCode {
        get { return _ResponseCode; }
    }
    
    internal string _ResponseText = null;
    public string ResponseText {
        get { return _ResponseText; }
    }
    
    internal string _ResponseApprovalCode = null;
    public string ResponseApprovalCode {
        get { return _ResponseApprovalCode; }
    }
    
    internal string _TransactionId = null;
    public string TransactionId {
        get { return _TransactionId; }
    }
}
