using System;
using calvirix;
using calvirix.d;

namespace IxraRa.SyneLio {

  /// <summary>
  ///   Fired after the server presents its certificate to the client.
  /// </summary>
  public class TsyshealthcareSSLServerAuthenticationEventArgs : EventArgs {

    internal string Charset = null;

    /// <summary>
    /// The raw certificate bytes; CertEncoded is a text view of the same bytes decoded with
    /// Charset.
    /// </summary>
    public byte[] CertEncodedB { get { return _CertEncodedB; } }
    internal byte[] _CertEncodedB = null;

    /// <summary>
    ///   The server certificate (in DER format).
    /// </summary>
    public string CertEncoded { get { return calvirix.WbD.x(CertEncodedB, Charset); } }

    /// <summary>
    ///   The subject of the certificate.
    /// </summary>
    /// <remarks>
    ///   A certificate subject is the public identity of the certificate owner. This can be the name of a person, 
    ///     the name of a corporate department, a web site address, or another unique identifying name. 
    /// </remarks>
    public string CertSubject { get { return _CertSubject; } }
    internal string _CertSubject = null;

    /// <summary>
    ///   The certificate issuer.
    /// </summary>
    /// <remarks>
    ///   This is normally a certificate authority, but a certificate can be self-signed.
    /// </remarks>
    public string CertIssuer { get { return _CertIssuer; } }
    internal string _CertIssuer = null;

    /// <summary>
    /// The result of checking the certificate, given as text by the component.
    /// </summary>
    public string Status { get { return _Status; } }
    internal string _Status = null;

    /// <summary>
    ///   The Accept parameter acts as an indicator of acceptance from the client was to continue the connection with the server.
    /// </summary>
    /// <remarks>
    ///   Set the <code>Accept</code> a parameter to true to continue the connection with the server, or false to abort the connection. 
    ///   <para>&nbsp;</para>
    ///   By default this parameter is set to false.
    /// </remarks>
    public bool Accept { get { return _Accept; } set { _Accept = value; } }
    /// <summary>
    /// Starts false, so the connection is refused unless a handler sets it to true; the component
    /// reads the value back after the handler returns.
    /// </summary>
    internal bool _Accept = false;


  }
}
