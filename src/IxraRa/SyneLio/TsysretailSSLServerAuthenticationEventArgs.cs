namespace IxraRa.SyneLio;
using System;
using calvirix;

/// <summary>
/// Gives a handler the server certificate as raw bytes and as text, along with its subject, issuer
/// and status. Code in this assembly sets the internal fields; the text form is rebuilt from the
/// bytes and Charset on each read.
/// </summary>
public class TsysretailSSLServerAuthenticationEventArgs : EventArgs {
    internal string Charset = null;
    internal byte[] _CertEncodedB = null;
    public byte[] CertEncodedB {
        get { return _CertEncodedB; }
    }
    public string CertEncoded {
        get { return calvirix.WbD.x(CertEncodedB, Charset); }
    }
    
    internal string _CertSubject = null;
    public string CertSubject {
        get { return _CertSubject; }
    }
    
    internal string _CertIssuer = null;
    public string CertIssuer {
        get { return _CertIssuer; }
    }
    
    internal string _Status = null;
    public string Status {
        get { return _Status; }
    }
    
    internal bool _Accept = false;
    /// <summary>
    /// This is the only member with a public setter, so a handler can change it; it starts out
    /// false.
    /// </summary>
    public bool Accept {
        get { return _Accept; }
        set { _Accept = value; }
    }
}
