/*
 * Defines six EventArgs types for Certmgr events, covering certificate chain entries, certificate
 * list entries, errors, key list entries, log messages and store names. Each keeps its data in
 * internal underscore fields, filled inside this assembly, and exposes them through read-only
 * public properties, so handlers cannot change what they receive. Charset is internal as well and
 * is read only by the two CertEncoded getters.
 */
using System;
using System.ComponentModel;
using calvirix;

namespace IxraRa.SyneLio{
  public class CertmgrCertChainEventArgs : System.EventArgs {
    internal string Charset = null;
    internal byte[] _CertEncodedB = null;
    public byte[] CertEncodedB { get { return _CertEncodedB; } }
    /// <summary>
    /// Decodes CertEncodedB with calvirix.WbD.x on every read using Charset, so a handler can take
    /// the certificate as bytes or as a string; nothing is cached.
    /// </summary>
    public string CertEncoded { get { return calvirix.WbD.x(CertEncodedB, Charset); } }
    internal string _CertSubject = null;
    public string CertSubject { get { return _CertSubject; } }
    internal string _CertIssuer = null;
    public string CertIssuer { get { return _CertIssuer; } }
    internal string _CertSerialNumber = null;
    public string CertSerialNumber { get { return _CertSerialNumber; } }
    internal int _TrustStatus = 0;
    public int TrustStatus { get { return _TrustStatus; } }
    internal int _TrustInfo = 0;
    public int TrustInfo { get { return _TrustInfo; } }
    public CertmgrCertChainEventArgs() : base() { }
  }

  public class CertmgrCertListEventArgs : System.EventArgs {
    internal string Charset = null;
    internal byte[] _CertEncodedB = null;
    public byte[] CertEncodedB { get { return _CertEncodedB; } }
    /// <summary>
    /// Same on-demand decoding as the chain event's CertEncoded.
    /// </summary>
    public string CertEncoded { get { return calvirix.WbD.x(CertEncodedB, Charset); } }
    internal string _CertSubject = null;
    public string CertSubject { get { return _CertSubject; } }
    internal string _CertIssuer = null;
    public string CertIssuer { get { return _CertIssuer; } }
    internal string _CertSerialNumber = null;
    public string CertSerialNumber { get { return _CertSerialNumber; } }
    internal bool _HasPrivateKey = false;
    public bool HasPrivateKey { get { return _HasPrivateKey; } }
    public CertmgrCertListEventArgs() : base() { }
  }

  public class CertmgrErrorEventArgs : System.EventArgs {
    internal string Charset = null;
    internal int _ErrorCode = 0;
    public int ErrorCode { get { return _ErrorCode; } }
    internal string _Description = null;
    public string Description { get { return _Description; } }
    public CertmgrErrorEventArgs() : base() { }
  }

  /// <summary>
  /// KeyType and KeyLen are plain ints that stay 0 unless filled in before the event is raised.
  /// </summary>
  public class CertmgrKeyListEventArgs : System.EventArgs {
    internal string Charset = null;
    internal string _KeyContainer = null;
    public string KeyContainer { get { return _KeyContainer; } }
    internal int _KeyType = 0;
    public int KeyType { get { return _KeyType; } }
    internal string _AlgId = null;
    public string AlgId { get { return _AlgId; } }
    internal int _KeyLen = 0;
    public int KeyLen { get { return _KeyLen; } }
    public CertmgrKeyListEventArgs() : base() { }
  }

  public class CertmgrLogEventArgs : System.EventArgs {
    internal string Charset = null;
    internal int _LogLevel = 0;
    public int LogLevel { get { return _LogLevel; } }
    internal string _Message = null;
    public string Message { get { return _Message; } }
    internal string _LogType = null;
    public string LogType { get { return _LogType; } }
    public CertmgrLogEventArgs() : base() { }
  }

  public class CertmgrStoreListEventArgs : System.EventArgs {
    internal string Charset = null;
    internal string _CertStore = null;
    public string CertStore { get { return _CertStore; } }
    public CertmgrStoreListEventArgs() : base() { }
  }
}
