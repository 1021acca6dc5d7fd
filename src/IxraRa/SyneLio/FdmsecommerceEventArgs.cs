namespace IxraRa.SyneLio {
  using System;
  using System.ComponentModel;
  using calvirix;
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class FdmsecommerceConnectedEventArgs : EventArgs {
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
  public class FdmsecommerceDataPacketInEventArgs : EventArgs {
    internal byte[] _DataPacketB;
    public string DataPacket {
      get {
        return calvirix.EU.P(_DataPacketB, Charset != null ? Charset : "ISO8859-1");
      }
    }

    internal string Charset = null;

  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public class FdmsecommerceDataPacketOutEventArgs : EventArgs {
    internal byte[] _DataPacketB;
    public string DataPacket {
      get {
        return calvirix.EU.P(_DataPacketB, Charset != null ? Charset : "ISO8859-1");
      }
    }

    internal string Charset = null;

  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public class FdmsecommerceDisconnectedEventArgs : EventArgs {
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
  public class FdmsecommerceErrorEventArgs : EventArgs {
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
  public class FdmsecommerceSSLServerAuthenticationEventArgs : EventArgs {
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
  public class FdmsecommerceSSLStatusEventArgs : EventArgs {
    internal string _Message;
    public string Message {
      get { return _Message; }
    }

    internal string Charset = null;

  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public class FdmsecommerceStatusEventArgs : EventArgs {
    internal string _Message;
    public string Message {
      get { return _Message; }
    }

    internal string Charset = null;

  }
}
