/*
 * Carries one status message string, null until code in this assembly sets it.
 */
namespace IxraRa.SyneLio;
using System;
using calvirix;

public class TsysretailSSLStatusEventArgs : EventArgs {
    internal string Charset = null;
    internal string _Message = null;
    public string Message {
        get { return _Message; }
    }
    
}
