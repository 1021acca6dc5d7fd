/*
 * Carries the status code and description of a disconnect as read-only values that code in this
 * assembly fills in.
 */
namespace IxraRa.SyneLio;
using System;
using calvirix;

public class TsysretailDisconnectedEventArgs : EventArgs {
    internal string Charset = null;
    internal int _StatusCode = 0;
    public int StatusCode {
        get { return _StatusCode; }
    }
    
    internal string _Description = null;
    public string Description {
        get { return _Description; }
    }
}
