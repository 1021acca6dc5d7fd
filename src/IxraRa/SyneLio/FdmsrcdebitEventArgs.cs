namespace IxraRa.SyneLio {
  using System;
  using System.ComponentModel;
  using calvirix;
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class FdmsrcdebitConnectedEventArgs : EventArgs {
    internal int _StatusCode;
    public int StatusCode {
      get { return _StatusCode; }
	  }
	
    internal string _Description;
    public string Description {
      get { return _Description; }
    }

    internal string Charset = null;

  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public class FdmsrcdebitDataPacketInEventArgs : EventArgs {
    internal byte[] _DataPacketB;
    public string DataPacket {
      get {
        return calvirix.EU.P(_DataPacketB, Charset != null ? Charset : "ISO8859-1");
      }
    }

    internal string Charset = null;

  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public class FdmsrcdebitDataPacketOutEventArgs : EventArgs {
    internal byte[] _DataPacketB;
    public string DataPacket {
      get {
        return calvirix.EU.P(_DataPacketB, Charset != null ? Charset : "ISO8859-1");
      }
    }

    internal string Charset = null;

  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public class FdmsrcdebitDisconnectedEventArgs : EventArgs {
    internal int _StatusCode;
    public int StatusCode {
      get { return _StatusCode; }
	  }
	
    internal string _Description;
    public string Description {
      get { return _Description; }
    }

    internal string Charset = null;

  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public class FdmsrcdebitErrorEventArgs : EventArgs {
    internal int _ErrorCode;
    public int ErrorCode {
      get { return _ErrorCode; }
	  }
	
    internal string _Description;
    public string Description {
      get { return _Description; }
    }

    internal string Charset = null;

  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public class FdmsrcdebitSSLServerAuthenticationEventArgs : EventArgs {
    internal byte[] _CertEncodedB;
    public string CertEncoded {
      get {
        return calvirix.EU.P(_CertEncodedB, Charset != null ? Charset : "ISO8859-1");
      }
    }

    internal string _CertSubject;
    public string CertSubject {
      get { return _CertSubject; }
    }

    internal string _CertIssuer;
    public string CertIssuer {
      get { return _CertIssuer; }
    }

    internal string _Status;
    public string Status {
      get { return _Status; }
    }

    internal bool _Accept;
    public bool Accept {
      get { return _Accept; }
      set { _Accept = value; }
    }
    
    internal string Charset = null;

  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public class FdmsrcdebitSSLStatusEventArgs : EventArgs {
    internal string _Message;
    public string Message {
      get { return _Message; }
    }

    internal string Charset = null;

  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public class FdmsrcdebitStatusEventArgs : EventArgs {
    internal string _Message;
    public string Message {
      get { return _Message; }
    }

    internal string Charset = null;

  }
}