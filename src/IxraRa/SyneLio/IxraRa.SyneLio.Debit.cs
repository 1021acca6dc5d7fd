using System;
using System.ComponentModel; 
using System.Runtime.InteropServices;

using calvirix;

namespace IxraRa.SyneLio {
/// <summary>
///   The Ptechdebit component performs Debit transactions.
/// </summary>
/// <remarks>
///   The PTechDebit component is used for purchases made with a pin-based debit card.
///   <para>&nbsp;</para>
///   The routines that perform the transaction (Sale and Credit) use the 
///   track 2 data and the PIN to send a transaction to the NetConnect server and process
///   the response.  The Response property contains the result of the transaction.
/// </remarks>

[DefaultEvent("OnSSLStatus")]
[LicenseProvider(typeof(PtechdebitExtraValues))]
public partial class Ptechdebit : Component, calvirix.Waq, calvirix.vi {
  /// <summary>
  /// Every property and method forwards to this object, so it must exist before any setter runs;
  /// the constructor creates it first.
  /// </summary>
  private calvirix.Wyr obj;
  /// <summary>
  /// Shared by this component and the inner object; InvokeEvent locks on it while waiting for a
  /// posted handler to finish.
  /// </summary>
  private object syncObj; 

/* Events */
  /// <summary>
  ///   Fired when receiving a data packet from the transaction server.
  /// </summary>
  public delegate void OnDataPacketInHandler(object sender, PtechdebitDataPacketInEventArgs e);
  private Ptechdebit.OnDataPacketInHandler dataPacketInHandler;

  /// <summary>
  ///   Fired when sending a data packet to the transaction server.
  /// </summary>
  public delegate void OnDataPacketOutHandler(object sender, PtechdebitDataPacketOutEventArgs e);
  private Ptechdebit.OnDataPacketOutHandler dataPacketOutHandler;

  /// <summary>
  ///   Information about errors during data delivery.
  /// </summary>
  public delegate void OnErrorHandler(object sender, PtechdebitErrorEventArgs e);
  private Ptechdebit.OnErrorHandler errorHandler;

  /// <summary>
  ///   Fired after the server presents its certificate to the client.
  /// </summary>
  public delegate void OnSSLServerAuthenticationHandler(object sender, PtechdebitSSLServerAuthenticationEventArgs e);
  private Ptechdebit.OnSSLServerAuthenticationHandler sslServerAuthenticationHandler;

  /// <summary>
  ///   Shows the progress of the secure connection.
  /// </summary>
  public delegate void OnSSLStatusHandler(object sender, PtechdebitSSLStatusEventArgs e);
  private Ptechdebit.OnSSLStatusHandler sslStatusHandler;


/* Public properties */
  /// <summary>
  ///   Information about the component. Click to visit the product web page.
  /// </summary>
  [DefaultValue("Vendor SDK 2016 - www.vendor.example")]
  [Description("Information about the component. Click to visit the product web page.")]
  [ParenthesizePropertyName(true)]
  [Editor("IxraRa.SyneLio.AboutPtechdebitTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public string About {
    get { return "Vendor SDK 2016 [Build 8479]"; }
    set { }
  }

  /// <summary>
  ///   Runtime license key (derived automatically from the development license).
  /// </summary>
  [Description("Runtime license key (derived automatically from the development license).")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [DefaultValue("")]
  [Category("PTechDebit")]
  public string RuntimeLicense {
    get {
      // A key already held, whether set by the caller or derived earlier, is returned without
      // deriving again.
      if (rtk != null && rtk.Length > 0) return rtk;
      try {
        int pi = 0;
        // Any failure while deriving is swallowed, and the getter then returns an empty string
        // rather than null.
        rtk = calvirix.nt.h(50, typeof(Ptechdebit), ref pi);
      }
      catch (Exception) {
      }
      return rtk == null ? "" : rtk;
    }

    // Null or empty values are ignored so a designer writing back the empty default cannot erase a
    // key; only "-" clears it.
    set {
      if (value != null && value.Length > 0) {
        rtk = value;
      }
      // This runs after the length check, so "-" is first stored and then replaced by null.
      if (value == "-") rtk = null;
    }
  }

  /// <summary>
  ///   Track 2 data read off of the card's magnetic stripe.
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("PTechDebit")]
  [Description("Track 2 data read off of the card's magnetic stripe.")]
  public string CardMagneticStripe {
    get {
      try {
        // Every property wraps inner ru exceptions in SyneLioPtechdebitException so callers only
        // have to catch the public type.
        return obj.L();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.o(value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   Merchant configuration property, assigned by Paymentech.
  /// </summary>
  [Category("PTechDebit")]
  [Description("Merchant configuration property, assigned by Paymentech.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Browsable(true)]
  [DefaultValue("")]
  public string ClientNumber {
    get {
      try {
        return obj.k();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.i(value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   Optional cash back amount for debit transactions.
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("PTechDebit")]
  [Description("Optional cash back amount for debit transactions.")]
  public string DebitCashBack {
    get {
      try {
        return obj.Q();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.s(value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   Clear-text Key Sequence Number, used for Debit transactions.
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("PTechDebit")]
  [Description("Clear-text Key Sequence Number, used for Debit transactions.")]
  public string DebitKSN {
    get {
      try {
        return obj.T();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.J(value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   DUKPT DES encrypted PIN block, used for Debit transactions.
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("PTechDebit")]
  [Description("DUKPT DES encrypted PIN block, used for Debit transactions.")]
  public string DebitPIN {
    get {
      try {
        // This getter reads through a cast to WyZ, while the setter goes through obj directly.
        return ((calvirix.WyZ) obj).L();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.Q(value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   Indicates whether duplicate checking is enabled.
  /// </summary>
  [DefaultValue(PtechdebitDuplicateCheckings.duDoNotSendIndicator)]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Category("PTechDebit")]
  [Description("Indicates whether duplicate checking is enabled.")]
  public PtechdebitDuplicateCheckings DuplicateChecking {
    get {
      try {
        // The stored integer is cast without range checking, so a value outside the enum comes
        // back as an unnamed enum value.
        return (PtechdebitDuplicateCheckings) obj.C();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        // Enum values cross to the inner object as plain integers, so the numeric values in the
        // enum declarations must stay fixed.
        obj.p((int) value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   Determines the merchant's industry type.
  /// </summary>
  [Category("PTechDebit")]
  [Description("Determines the merchant's industry type.")]
  [DefaultValue(PtechdebitIndustryTypes.pitRetail)]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public PtechdebitIndustryTypes IndustryType {
    get {
      try {
        return (PtechdebitIndustryTypes) obj.u();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.Sj((int) value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   Merchant-generated invoice number.
  /// </summary>
  [Browsable(true)]
  [Category("PTechDebit")]
  [Description("Merchant-generated invoice number.")]
  [DefaultValue("")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public string InvoiceNumber {
    get {
      try {
        return obj.M();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.bb(value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   A unique number used to identify the merchant, assigned by Paymentech.
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("PTechDebit")]
  [Description("A unique number used to identify the merchant, assigned by Paymentech.")]
  public string MerchantNumber {
    get {
      try {
        return obj.V();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.bu(value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   Password for authentication with the NetConnect Server .
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("PTechDebit")]
  [Description("Password for authentication with the NetConnect Server .")]
  public string Password {
    get {
      try {
        return obj.g();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.bF(value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   Indicates if the terminal device supports a PIN pad.
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue(PtechdebitPINCapabilities.ppAcceptsPIN)]
  [Category("PTechDebit")]
  [Description("Indicates if the terminal device supports a PIN pad.")]
  public PtechdebitPINCapabilities PINCapability {
    get {
      try {
        return (PtechdebitPINCapabilities) obj.h();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.bh((int) value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   Merchant-generated reference number, used for reversals.
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("PTechDebit")]
  [Description("Merchant-generated reference number, used for reversals.")]
  public string POSRetrievalNumber {
    get {
      try {
        return obj.Sq();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.Sm(value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   This property includes a set of properties related to proxy access.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Browsable(true)]
  [Category("PTechDebit")]
  [Description("This property includes a set of properties related to proxy access.")]
  public Proxy Proxy {
    get {
      try {
        calvirix.tC ret76 = obj.oJ();
        // A new wrapper is built on each read, so two reads give different objects over the same
        // inner value.
        return ret76 != null ? new Proxy(ret76) : null;
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        // Passing null clears the inner value rather than throwing.
        obj.hm(value != null ? value.Unwrap() : null);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }
  /// <summary>
  /// Called by the designer by name; proxy settings are serialized only while a proxy object
  /// exists.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeProxy() {
    return this.Proxy != null;
  }

  /// <summary>
  ///   Contains the response to an authorization.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Browsable(true)]
  [ReadOnly(true)]
  [Category("PTechDebit")]
  [Description("Contains the response to an authorization.")]
  public PTechChargeResponse Response {
    get {
      try {
        calvirix.WyP ret77 = obj.i();
        return ret77 != null ? new PTechChargeResponse(ret77) : null;
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }
  /// <summary>
  /// Response comes from the server and is read-only, so it is never written into designer code.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeResponse() {
    return false;
  }

  /// <summary>
  ///   Sequence number of the transaction.
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue(0)]
  [Category("PTechDebit")]
  [Description("Sequence number of the transaction.")]
  public int SequenceNumber {
    get {
      try {
        return obj.Z();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.bX(value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   The URL for the PaymenTech NetConnect server.
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("https://netconnect1.chasepaymentech.com/NetConnect/controller")]
  [Category("PTechDebit")]
  [Description("The URL for the PaymenTech NetConnect server.")]
  public string Server {
    get {
      try {
        return obj.Wk();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.bi(value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [Category("PTechDebit")]
  [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
  public Certificate SSLAcceptServerCert {
    get {
      try {
        calvirix.mX ret78 = obj.Ce();
        return ret78 != null ? new Certificate(ret78) : null;
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.vB(value != null ? value.Unwrap() : null);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLAcceptServerCert() {
    return SSLAcceptServerCert != null;
  }

  /// <summary>
  ///   The certificate to be used during SSL negotiation.
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [Category("PTechDebit")]
  [Description("The certificate to be used during SSL negotiation.")]
  public Certificate SSLCert {
    get {
      try {
        calvirix.mX ret79 = obj.CI();
        return ret79 != null ? new Certificate(ret79) : null;
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.vM(value != null ? value.Unwrap() : null);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLCert() {
    return SSLCert != null;
  }

  /// <summary>
  ///   This specifies the SSL/TLS implementation to use.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Category("PTechDebit")]
  [Browsable(true)]
  [Description("This specifies the SSL/TLS implementation to use.")]
  [DefaultValue(PtechdebitSSLProviders.sslpAutomatic)]
  public PtechdebitSSLProviders SSLProvider {
    get {
      try {
        return (PtechdebitSSLProviders) obj.CJ();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.vF((int) value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   The server certificate for the last established connection.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Browsable(true)]
  [ReadOnly(true)]
  [Category("PTechDebit")]
  [Description("The server certificate for the last established connection.")]
  public Certificate SSLServerCert {
    get {
      try {
        calvirix.mX ret80 = obj.CU();
        return ret80 != null ? new Certificate(ret80) : null;
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }
  /// <summary>
  /// The server certificate describes the last connection only, so it is never serialized.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLServerCert() {
    return false;
  }

  /// <summary>
  ///   Terminal number assigned by Paymentech.
  /// </summary>
  [DefaultValue("")]
  [Description("Terminal number assigned by Paymentech.")]
  [Category("PTechDebit")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Browsable(true)]
  public string TerminalNumber {
    get {
      try {
        return obj.WR();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.br(value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   A timeout for the component.
  /// </summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue(60)]
  [Category("PTechDebit")]
  [Description("A timeout for the component.")]
  public int Timeout {
    get {
      try {
        return obj.B();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.z(value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   Purchase amount for an authorization.
  /// </summary>
  [DefaultValue("")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Category("PTechDebit")]
  [Description("Purchase amount for an authorization.")]
  public string TransactionAmount {
    get {
      try {
        return obj.WQ();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.bw(value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

  /// <summary>
  ///   UserId for authentication with the NetConnect Server .
  /// </summary>
  [Description("UserId for authentication with the NetConnect Server .")]
  [Category("PTechDebit")]
  [Browsable(true)]
  [DefaultValue("")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  public string UserId {
    get {
      try {
        return obj.WX();
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }

    set {
      try {
        obj.bc(value);
      }
      catch (calvirix.ru ex) {
        throw new SyneLioPtechdebitException(ex);
      }
    }
  }

}
}
