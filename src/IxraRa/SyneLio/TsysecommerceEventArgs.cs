using System;
using System.ComponentModel;

namespace IxraRa.SyneLio {

  /// <summary>
  /// Data of the Connected event; set by the component, read by handlers.
  /// </summary>
  public class TsysecommerceConnectedEventArgs : EventArgs {
    internal string Charset = null;

    internal int _StatusCode;
    public int StatusCode {
      get { return _StatusCode; }
    }

    internal string _Description;
    public string Description {
      get { return _Description; }
    }
  }

  /// <summary>
  /// Data of the DataPacketIn event; set by the component, read by handlers.
  /// </summary>
  public class TsysecommerceDataPacketInEventArgs : EventArgs {
    internal string Charset = null;

    internal byte[] _DataPacketB;
    public byte[] DataPacketB {
      get { return _DataPacketB; }
    }

    /// <summary>
    /// Decoded from DataPacketB with Charset on each read.
    /// </summary>
    public string DataPacket {
      get { return calvirix.WbD.x(_DataPacketB, Charset); }
    }
  }

  /// <summary>
  /// Data of the DataPacketOut event; set by the component, read by handlers.
  /// </summary>
  public class TsysecommerceDataPacketOutEventArgs : EventArgs {
    internal string Charset = null;

    internal byte[] _DataPacketB;
    public byte[] DataPacketB {
      get { return _DataPacketB; }
    }

    /// <summary>
    /// Decoded from DataPacketB with Charset on each read.
    /// </summary>
    public string DataPacket {
      get { return calvirix.WbD.x(_DataPacketB, Charset); }
    }
  }

  /// <summary>
  /// Data of the Disconnected event; set by the component, read by handlers.
  /// </summary>
  public class TsysecommerceDisconnectedEventArgs : EventArgs {
    internal string Charset = null;

    internal int _StatusCode;
    public int StatusCode {
      get { return _StatusCode; }
    }

    internal string _Description;
    public string Description {
      get { return _Description; }
    }
  }

  /// <summary>
  /// Data of the Error event; set by the component, read by handlers.
  /// </summary>
  public class TsysecommerceErrorEventArgs : EventArgs {
    internal string Charset = null;

    internal int _ErrorCode;
    public int ErrorCode {
      get { return _ErrorCode; }
    }

    internal string _Description;
    public string Description {
      get { return _Description; }
    }
  }

  /// <summary>
  /// Data of the Response event; set by the component, read by handlers.
  /// </summary>
  public class TsysecommerceResponseEventArgs : EventArgs {
    internal string Charset = null;

    internal string _TransactionId;
    public string TransactionId {
      get { return _TransactionId; }
    }

    internal string _ResponseCode;
    public string ResponseCode {
      get { return _ResponseCode; }
    }

    internal string _ResponseText;
    public string ResponseText {
      get { return _ResponseText; }
    }

    internal string _ResponseApprovalCode;
    public string ResponseApprovalCode {
      get { return _ResponseApprovalCode; }
    }
  }

  /// <summary>
  /// Data of the SSLServerAuthentication event; set by the component, read by handlers.
  /// </summary>
  public class TsysecommerceSSLServerAuthenticationEventArgs : EventArgs {
    internal string Charset = null;

    internal byte[] _CertEncodedB;
    public byte[] CertEncodedB {
      get { return _CertEncodedB; }
    }

    /// <summary>
    /// Decoded from CertEncodedB with Charset on each read.
    /// </summary>
    public string CertEncoded {
      get { return calvirix.WbD.x(_CertEncodedB, Charset); }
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
  }

  /// <summary>
  /// Data of the SSLStatus event; set by the component, read by handlers.
  /// </summary>
  public class TsysecommerceSSLStatusEventArgs : EventArgs {
    internal string Charset = null;

    internal string _Message;
    public string Message {
      get { return _Message; }
    }
  }
}
