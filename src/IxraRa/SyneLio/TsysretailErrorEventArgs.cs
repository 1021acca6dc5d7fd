/*
 * Carries an error code and description; outside this assembly it can be read but not changed, and
 * both default to 0 and null.
 */
namespace IxraRa.SyneLio;
using System;
using calvirix;

public class TsysretailErrorEventArgs : EventArgs {
    internal string Charset = null;
    internal int _ErrorCode = 0;
    public int ErrorCode {
        get { return _ErrorCode; }
    }
    
    internal string _Description = null;
    public string Description {
        get { return _Description; }
    }
}
