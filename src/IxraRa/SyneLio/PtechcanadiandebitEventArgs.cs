using System;

namespace IxraRa.SyneLio {

/// <summary>
///   The details about a <see cref="Ptechcanadiandebit.OnDataPacketIn"/> event.
/// </summary>
public class PtechcanadiandebitDataPacketInEventArgs : System.EventArgs {
    internal PtechcanadiandebitDataPacketInEventArgs() {
    }

    internal byte[] _DataPacketB;

    /// <summary>
    ///   Identifies the data packet.
    /// </summary>
    public System.String DataPacket {
      get {
        // With no charset, non-empty bytes are decoded with the system default encoding; null
        // bytes give null.
        return _DataPacketB == null ? (System.String) null : (Charset == null ? _DataPacketB.Length == 0 ? "" : System.Text.Encoding.Default.GetString(_DataPacketB) : System.Text.Encoding.GetEncoding(Charset).GetString(_DataPacketB));
      }
    }

    public System.Byte[] DataPacketB {
      get {
        return _DataPacketB;
      }
    }

    internal System.String Charset;
}

/// <summary>
///   The details about a <see cref="Ptechcanadiandebit.OnDataPacketOut"/> event.
/// </summary>
public class PtechcanadiandebitDataPacketOutEventArgs : System.EventArgs {
    internal PtechcanadiandebitDataPacketOutEventArgs() {
    }

    internal byte[] _DataPacketB;

    /// <summary>
    ///   Identifies the data packet.
    /// </summary>
    public System.String DataPacket {
      get {
        return _DataPacketB == null ? (System.String) null : (Charset == null ? _DataPacketB.Length == 0 ? "" : System.Text.Encoding.Default.GetString(_DataPacketB) : System.Text.Encoding.GetEncoding(Charset).GetString(_DataPacketB));
      }
    }

    public System.Byte[] DataPacketB {
      get {
        return _DataPacketB;
      }
    }

    internal System.String Charset;
}

/// <summary>
///   The details about a <see cref="Ptechcanadiandebit.OnError"/> event.
/// </summary>
public class PtechcanadiandebitErrorEventArgs : System.EventArgs {
    internal PtechcanadiandebitErrorEventArgs() {
    }

    internal int _ErrorCode;

    /// <summary>
    ///   The error code.
    /// </summary>
    public int ErrorCode {
      get {
        return _ErrorCode;
      }
    }

    internal System.String _Description;

    /// <summary>
    ///   The error description.
    /// </summary>
    public System.String Description {
      get {
        return _Description;
      }
    }

    internal System.String Charset;
}

/// <summary>
///   The details about a <see cref="Ptechcanadiandebit.OnSSLServerAuthentication"/> event.
/// </summary>
public class PtechcanadiandebitSSLServerAuthenticationEventArgs : System.EventArgs {
    internal PtechcanadiandebitSSLServerAuthenticationEventArgs() {
    }
    internal byte[] _CertEncodedB;

    /// <summary>
    ///   The text for the certificate.
    /// </summary>
    public System.String CertEncoded {
      get {
        return _CertEncodedB == null ? (System.String) null : (Charset == null ? _CertEncodedB.Length == 0 ? "" : System.Text.Encoding.Default.GetString(_CertEncodedB) : System.Text.Encoding.GetEncoding(Charset).GetString(_CertEncodedB));
      }
    }

    public System.Byte[] CertEncodedB {
      get {
        return _CertEncodedB;
      }
    }

    internal System.String _CertSubject;

    /// <summary>
    ///   The subject of the certificate.
    /// </summary>
    public System.String CertSubject {
      get {
        return _CertSubject;
      }
    }

    internal System.String _CertIssuer;

    /// <summary>
    ///   The certificate issuer.
    /// </summary>
    public System.String CertIssuer {
      get {
        return _CertIssuer;
      }
    }

    internal System.String _Status;

    /// <summary>
    ///   The status of the certificate.
    /// </summary>
    public System.String Status {
      get {
        return _Status;
      }
    }

    internal System.Boolean _Accept;

    /// <summary>
    ///   Whether or not to accept the certificate.
    /// </summary>
    public System.Boolean Accept {
      get {
        return _Accept;
      }
      set {
        _Accept = value;
      }
    }

    internal System.String Charset;
}

/// <summary>
///   The details about a <see cref="Ptechcanadiandebit.OnSSLStatus"/> event.
/// </summary>
public class PtechcanadiandebitSSLStatusEventArgs : System.EventArgs {
    internal PtechcanadiandebitSSLStatusEventArgs() {
    }
    internal System.String _Message;

    /// <summary>
    ///   The content of the message.
    /// </summary>
    public System.String Message {
      get {
        return _Message;
      }
    }

    internal System.String Charset;
}

}
