#pragma warning disable 1591

namespace IxraRa.SyneLio
{
  using System;
  using System.Runtime.InteropServices;
  using System.ComponentModel;
  using System.Threading;

    /// <summary>
    ///   Fired when a connection completes (or fails).
    /// </summary>
  public class FdmsomaharetailConnectedEventArgs : EventArgs {
    /// <summary>
    ///   The character set in use by the transaction server.
    /// </summary>
    /// <remarks>
    ///   This is the character set (also called code page, such as windows-874) in use by
    ///   the transaction server.
    /// </remarks>
    public string Charset {get; set;}
    /// <summary>
    ///   The status code returned by the transaction server.
    /// </summary>
    /// <remarks>
    ///   This parameter is set to 0 if the connection was completed successfully. Otherwise, it is set to the error value
    ///   that was returned by the transaction server during connection.
    /// </remarks>
    public int StatusCode {get{return _StatusCode;}}
    internal int _StatusCode;
    /// <summary>
    ///   A description of the connection result.
    /// </summary>
    /// <remarks>
    ///   This parameter contains a description of the result of the connection.
    /// </remarks>
    public string Description {get{return _Description;}}
    internal string _Description;
    
  }

    /// <summary>
    ///   Fired when receiving a data packet from the transaction server.
    /// </summary>
  public class FdmsomaharetailDataPacketInEventArgs : EventArgs {
    /// <summary>
    ///   The character set in use by the transaction server.
    /// </summary>
    /// <remarks>
    ///   This is the character set (also called code page, such as windows-874) in use by
    ///   the transaction server.
    /// </remarks>
    public string Charset {get; set;}
    /// <summary>
    ///   The data packet received from the transaction server.
    /// </summary>
    /// <remarks>
    ///   This parameter contains the data packet received from the transaction server.
    /// </remarks>
    public byte[] DataPacket {get{return _DataPacketB;}}
    internal byte[] _DataPacketB;
    
  }

    /// <summary>
    ///   Fired when sending a data packet to the transaction server.
    /// </summary>
  public class FdmsomaharetailDataPacketOutEventArgs : EventArgs {
    /// <summary>
    ///   The character set in use by the transaction server.
    /// </summary>
    /// <remarks>
    ///   This is the character set (also called code page, such as windows-874) in use by
    ///   the transaction server.
    /// </remarks>
    public string Charset {get; set;}
    /// <summary>
    ///   The data packet being sent by the component.
    /// </summary>
    /// <remarks>
    ///   This parameter contains the raw data packet being sent by the component.
    /// </remarks>
    public byte[] DataPacket {get{return _DataPacketB;}}
    internal byte[] _DataPacketB;
    
  }

    /// <summary>
    ///   This event is fired when a connection is closed.
    /// </summary>
  public class FdmsomaharetailDisconnectedEventArgs : EventArgs {
    /// <summary>
    ///   The character set in use by the transaction server.
    /// </summary>
    /// <remarks>
    ///   This is the character set (also called code page, such as windows-874) in use by
    ///   the transaction server.
    /// </remarks>
    public string Charset {get; set;}
    /// <summary>
    ///   A numeric code indicating the reason for the disconnection.
    /// </summary>
    /// <remarks>
    ///   This is a numeric code, returned by the transaction server, indicating the reason for the disconnection.
    /// </remarks>
    public int StatusCode {get{return _StatusCode;}}
    internal int _StatusCode;
    /// <summary>
    ///   A text description of the event.
    /// </summary>
    /// <remarks>
    ///   This is a human-readable description of the disconnection, returned by the transaction server.
    /// </remarks>
    public string Description {get{return _Description;}}
    internal string _Description;
    
  }

    /// <summary>
    ///   Information about errors during data delivery.
    /// </summary>
  public class FdmsomaharetailErrorEventArgs : EventArgs {
    /// <summary>
    ///   The character set in use by the transaction server.
    /// </summary>
    /// <remarks>
    ///   This is the character set (also called code page, such as windows-874) in use by
    ///   the transaction server.
    /// </remarks>
    public string Charset {get; set;}
    /// <summary>
    ///   The internal error code.
    /// </summary>
    public int ErrorCode {get{return _ErrorCode;}}
    internal int _ErrorCode;
    /// <summary>
    ///   Error description.
    /// </summary>
    /// <remarks>
    ///   The textual description of the error.
    /// </remarks>
    public string Description {get{return _Description;}}
    internal string _Description;
    
  }

    /// <summary>
    ///   Fired after the server presents its certificate to the client.
    /// </summary>
  public class FdmsomaharetailSSLServerAuthenticationEventArgs : EventArgs {
    /// <summary>
    ///   The character set in use by the transaction server.
    /// </summary>
    /// <remarks>
    ///   This is the character set (also called code page, such as windows-874) in use by
    ///   the transaction server.
    /// </remarks>
    public string Charset {get; set;}
    /// <summary>
    ///   The raw certificate data.
    /// </summary>
    /// <remarks>
    ///   This parameter contains the raw certificate received from the external party encoded in DER format.
    /// </remarks>
    public byte[] CertEncoded {get{return _CertEncodedB;}}
    internal byte[] _CertEncodedB;
    /// <summary>
    ///   The subject of the certificate.
    /// </summary>
    /// <remarks>
    /// This is the certificate subject. It contains information identifying the owner of the certificate.
    /// </remarks>
    public string CertSubject {get{return _CertSubject;}}
    internal string _CertSubject;
    /// <summary>
    ///   The issuer of the certificate.
    /// </summary>
    /// <remarks>
    /// This is the certificate issuer. It identifies the issuer in the form of a distinguished name string.
    /// </remarks>
    public string CertIssuer {get{return _CertIssuer;}}
    internal string _CertIssuer;
    /// <summary>
    ///   The status of the certificate.
    /// </summary>
    /// <remarks>
    /// This is the certificate status.
    /// </remarks>
    public string Status {get{return _Status;}}
    internal string _Status;
    /// <summary>
    ///   If this parameter is set to true, then the certificate is considered valid even if not instructed so by the SDK.
    /// </summary>
    /// <remarks>
    /// If this parameter is set to true, then the certificate is considered valid even if not instructed so by the SDK.
    /// The value set by the event handler is passed back to the component.
    /// </remarks>
    public bool Accept {get{return _Accept;} set{_Accept = value;}}
    internal bool _Accept;
    
  }

    /// <summary>
    ///   Shows the progress of the secure connection.
    /// </summary>
  public class FdmsomaharetailSSLStatusEventArgs : EventArgs {
    /// <summary>
    ///   The character set in use by the transaction server.
    /// </summary>
    /// <remarks>
    ///   This is the character set (also called code page, such as windows-874) in use by
    ///   the transaction server.
    /// </remarks>
    public string Charset {get; set;}
    /// <summary>
    ///   Additional information regarding an event that may occur during a secure connection negotiation.
    /// </summary>
    /// <remarks>
    ///   This parameter can contain any additional information about the secure connection which may be relevant.
    /// </remarks>
    public string Message {get{return _Message;}}
    internal string _Message;
    
  }

    /// <summary>
    ///   Shows the progress of the connection to the transaction server.
    /// </summary>
  public class FdmsomaharetailStatusEventArgs : EventArgs {
    /// <summary>
    ///   The character set in use by the transaction server.
    /// </summary>
    /// <remarks>
    ///   This is the character set (also called code page, such as windows-874) in use by
    ///   the transaction server.
    /// </remarks>
    public string Charset {get; set;}
    /// <summary>
    ///   Additional information regarding an event that may occur during the connection process.
    /// </summary>
    /// <remarks>
    ///   This parameter can contain any additional information about status of the connection which may be relevant.
    /// </remarks>
    public string Message {get{return _Message;}}
    internal string _Message;
    
  }

  /// <summary>
/// Exception object for component specific exceptions.
/// 
/// </summary>
  public class SyneLioFdmsomaharetailException : Exception {
    internal SyneLioFdmsomaharetailException(calvirix.ru ex) : base(ex.F(), ex) {}
    
    public override string ToString() {
      if (InnerException is IndexOutOfRangeException) return "Index out of range: "+ Message +"\r\nInnerException: " + InnerException.ToString();
      
      if (InnerException is ArgumentNullException) return "Argument cannot be null: "+ Message +"\r\nInnerException: " + InnerException.ToString();
      
      if (InnerException is ArgumentOutOfRangeException) return "Argument out of range: "+ Message +"\r\nInnerException: " + InnerException.ToString();
      
      return base.ToString();
    }
    
  }

  /// <summary>
/// Indicates the type of EBT transaction to process.
/// 
/// </summary>
  public enum FdmsomaharetailEBTPaymentTypes {
    etNotApplicable = 0,		// Not an EBT Transaction (Credit/Debit)
    etCashWithdrawal = 1		// Debit Card for EBT Cash Withdrawal
  }

  /// <summary>
/// The name of the SSL provider to use.
/// 
/// </summary>
  public enum FdmsomaharetailSSLProviders {
    /// <summary>
    /// The integrated SecureBlackbox implementation is used.
    /// </summary>
    sslpAutomatic = 0,
    /// <summary>
    /// The native Operating System implementation is used.
    /// </summary>
    sslpNative = 1,
    /// <summary>
    /// FIPS 140-2 compliant SSL/TLS with ciphersuites from FIPS 140-2 compliant list.
    /// </summary>
    sslpCryptlibFIPS = 3
  }

  /// <summary>
/// This is the entry point into FDMS(R) Omaha secure payment gateway.
/// 
/// </summary>
[DefaultEvent("OnStatus"), LicenseProvider(typeof(IxraRa.SyneLio.FdmsomaharetailExtraValues))]
 public class Fdmsomaharetail : System.ComponentModel.Component, calvirix.WKs, calvirix.vi {
   private calvirix.WGE obj;

   private object syncObj;

   private String rtk;

   private License lob;

   private static readonly object licenseManagerLock = new object();
   private static object httpCtx = null;

   private static object GetHttpContext() {
     try {
	     return httpCtx ?? GetHttpContextBase();
     }
     catch { return null; }
   }

   private static object GetHttpContextBase() {
	   return null;
   }

   public Fdmsomaharetail():
       this(null, null)
   {}
   
   public Fdmsomaharetail(string rtk):
       this(null, rtk)
   {}
   
   public Fdmsomaharetail(System.ComponentModel.IContainer container):
       this(container, null) {}

   bool rtk_pass = false;
   public Fdmsomaharetail(System.ComponentModel.IContainer container, String rtk) {
     if (container != null)
       container.Add(this);
     
     try {
       syncObj = new object();
       obj = new calvirix.WGE(this, syncObj);
      ((calvirix.rP)obj).V("SyneLio");
      ((calvirix.rP)obj).E("8479");
      ((calvirix.Za)obj).F("");
      obj.M(0);
      obj.Sc("");
      obj.g("");
      ((calvirix.Za)obj).h("");
      obj.h("");
      obj.E("");
      ((calvirix.WGb)obj).F("");
      obj.R("");
      obj.R(0);
      obj.Z("");
      obj.iM("");
      obj.L("");
      obj.vH(0);
      obj.SK("");
      ((calvirix.WGG)obj).E("");
      obj.Y("");
      obj.p("");
      obj.ve("");
      obj.vN(0);
      obj.C("");
      obj.vF(0);
      obj.x("");
      obj.k("");
      obj.z(30);
      obj.n("YOUR_TPPID");
      obj.u("");
      obj.i(0);
      obj.hO("https://staging1.datawire.net/sd/");
      obj.s("");
    }
    catch (calvirix.ru) {
    }
      
      
      if(rtk != null) {
        this.rtk = rtk;
        RTKCheck();
      }
      else if(GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
          lock(typeof(System.ComponentModel.LicenseManager)) {
            System.ComponentModel.LicenseContext oldCtx = System.ComponentModel.LicenseManager.CurrentContext;
              
              try {
                  System.ComponentModel.LicenseManager.CurrentContext = new calvirix.nb();
                  System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
                  System.ComponentModel.LicenseManager.Validate(typeof(Fdmsomaharetail), this);
              }
              catch (Exception) {
              }
              finally {
                   System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
                   System.ComponentModel.LicenseManager.CurrentContext = oldCtx;
              }
          }
      }
      else {
        lob = System.ComponentModel.LicenseManager.Validate(typeof(Fdmsomaharetail), this);
      }
  }

  #region Properties
  
  #region Designtime properties

  [DefaultValue("melsaLin SDK 2016 - www.melsalin.com")]
  [ParenthesizePropertyName(true)]
  [Description("Information about the component. Click to visit the product web page.")]
  [Editor("IxraRa.SyneLio.AboutFdmsomaharetailTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf",
           "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public string About {
    get { return "melsaLin SDK 2016 [Build 8479]"; }
    set {  }
  }
  

  [Category("FDMSOmahaRetail")]
  [DefaultValue("")]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
  [Description("Runtime license key (derived automatically from the development license).")]
  [Browsable(false)]
  public string RuntimeLicense {
    get {
		if (rtk != null && rtk.Length > 0) return rtk;
		else {
			try {
			  int size = 0;
			  rtk = calvirix.nt.h(28, typeof(Fdmsomaharetail), ref size);
			}
			catch(Exception) {}

			return rtk == null ? "" : rtk;
		}
    }
    set { if(value != null && value.Length > 0) { rtk = value;} if(value == "-") rtk = null; }
  }

  private void RTKCheck() {
    if (!rtk_pass) {
      calvirix.nt.l(28, typeof(Fdmsomaharetail), rtk);
      rtk_pass = true; }
  }

  #endregion







#region Runtime properties

  /// <summary>
  ///   Identifies the merchant application to the Datawire System.
  /// </summary>
  [Category("FDMSOmahaRetail")]
  [Description("Identifies the merchant application to the Datawire System.")]
  [DefaultValue("")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string ApplicationId {
	get {
    try {
      return ((calvirix.Za)obj).h();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      ((calvirix.Za)obj).F(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Number identifying the batch (assigned by the POS device).
  /// </summary>
  /// <remarks>
  ///   Batch Numbers are assigned by the POS Device and are returned / referenced in the Batch Close functions.
  ///   Batch Numbers start at 1 and increment by one up to a maximum of (9999).
  ///   A Batch can contain a maximum number of transactions of (9999).
  ///   
  ///   NOTE:
  ///   The Batch number must be generated AFTER autoLogin() or logIn() to ensure the correct Batch Number is generated.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Number identifying the batch (assigned by the POS device).")]
  [DefaultValue(0)]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public int BatchNumber {
	get {
    try {
      return obj.o();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.M(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Contains the customer's credit card information.
  /// </summary>
  /// <remarks>
  ///   Dynamically creates the required cc_card and swipe_card fields based on the card type for the request packet.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Contains the customer's credit card information.")]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public CCCard Card {
	get {
    try {
      calvirix.Wby card = obj.Ne();
      return card == null ? null : new CCCard(card);
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.ih(value == null ? null : value.Unwrap());
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }

  /// <summary>
  ///   Indicates whether the Card property should be persisted at designtime.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeCard() {
    return Card != null;
  }

  /// <summary>
  ///   Uniquely identifies the transaction within the Datawire system.
  /// </summary>
  /// <remarks>
  ///   Merchant-defined reference number.
  /// 
  ///   Echoed back in the response. Must be unique within the merchant's locations. Digits and upper- or lowercase letters only. For Authorization reversal, enter the ClientRef code from the original authorization collect transaction.
  ///   
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Uniquely identifies the transaction within the Datawire system.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string ClientRef {
	get {
    try {
      return obj.Sc();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.Sc(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Merchant-assigned customer code.
  /// </summary>
  /// <remarks>
  ///   Echoed back in the response for automated Invoice Processing. Must be numeric.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Merchant-assigned customer code.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string CustomerCode {
	get {
    try {
      return obj.x();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.g(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Identifies the merchant to the Datawire System.
  /// </summary>
  /// <remarks>
  ///   This identifier is provided by Datawire and identifies the merchant to the Datawire System.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Identifies the merchant to the Datawire System.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string DatawireId {
	get {
    try {
      return ((calvirix.Za)obj).d();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      ((calvirix.Za)obj).h(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Optional cash back amount to return to the customer.
  /// </summary>
  /// <remarks>
  ///   Must be numeric and use a decimal (.) point to represent the Dollar and cents separator.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Optional cash back amount to return to the customer.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string DebitCashBackAmount {
	get {
    try {
      return obj.eN();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.h(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Clear-text Key Sequence Number, used for Debit and EBT transactions.
  /// </summary>
  [Category("FDMSOmahaRetail")]
  [Description("Clear-text Key Sequence Number, used for Debit and EBT transactions.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string DebitKSN {
	get {
    try {
      return obj.ex();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.E(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   DUKPT DES encrypted PIN block, used for Debit and EBT transactions.
  /// </summary>
  [Category("FDMSOmahaRetail")]
  [Description("DUKPT DES encrypted PIN block, used for Debit and EBT transactions.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string DebitPIN {
	get {
    try {
      return obj.eF();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      ((calvirix.WGb)obj).F(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   POS Device Identification.
  /// </summary>
  /// <remarks>
  ///   This parameter must be left blank if the POS device does not support DeviceID.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("POS Device Identification.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string DeviceId {
	get {
    try {
      return ((calvirix.WGG)obj).F();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.R(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Indicates the type of EBT transaction to process.
  /// </summary>
  /// <remarks>
  /// If when submitting an EBT Debit transaction this parameter is left at default, the default behavior will depend on the type of card.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Indicates the type of EBT transaction to process.")]
  [DefaultValue(FdmsomaharetailEBTPaymentTypes.etNotApplicable)]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public FdmsomaharetailEBTPaymentTypes EBTPaymentType {
	get {
    try {
      return (FdmsomaharetailEBTPaymentTypes) obj.ev();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.R((int) value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Used to clear (force) a Food Stamp Voucher that was previously voice-authorized.
  /// </summary>
  [Category("FDMSOmahaRetail")]
  [Description("Used to clear (force) a Food Stamp Voucher that was previously voice-authorized.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string EBTVoucherCode {
	get {
    try {
      return obj.eg();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.Z(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Used to clear (force) a Food Stamp Voucher that was previously voice-authorized.
  /// </summary>
  [Category("FDMSOmahaRetail")]
  [Description("Used to clear (force) a Food Stamp Voucher that was previously voice-authorized.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string EBTVoucherNumber {
	get {
    try {
      return obj.eq();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.iM(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Merchant-defined invoice number.
  /// </summary>
  [Category("FDMSOmahaRetail")]
  [Description("Merchant-defined invoice number.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string InvoiceNumber {
	get {
    try {
      return ((calvirix.WGb)obj).g();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.L(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
  /// </summary>
  /// <remarks>
  ///   This property specifies the local host name or IP address to be used when making a connection or starting a listener.
  /// 
  /// For client components and stream server components (TCPServer and UDPServer), <i>you do not need to set this property</i>. The default value is the empty string ""; the OS will automatically assign the appropriate local interface. For single-connection server components, this is the address of the interface on which the component will listen for connections.
  /// 
  /// It may be useful to set this property is if the device has more than one network interface, and we want to establish a connection via a specific one.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
  public string LocalHost {
	get {
    try {
      return obj.mF();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.vI(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   The TCP port in the local host where the component binds.
  /// </summary>
  /// <remarks>
  ///    This property specifies the port number that will be used for making a connection. A listening port number will be also specified in this property.
  /// 
  /// The LocalPort may be set immediately before making a connection. The component will bind to the specified port and use it to establish the connection. To let system assign the port, simply leave the LocalPort value as 0.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("The TCP port in the local host where the component binds.")]
  [DefaultValue(0)]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public int LocalPort {
	get {
    try {
      return obj.mC();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.vH(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   A unique number used to identify the merchant within the FDMS systems.
  /// </summary>
  /// <remarks>
  ///   This number is assigned by FDMS to the merchant. It is generally a 12-digit number that includes the merchant’s ID plus other numbers to make
  ///   it unique among all ECN versions of the product.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("A unique number used to identify the merchant within the FDMS systems.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string MerchantNumber {
	get {
    try {
      return ((calvirix.Za)obj).w();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.SK(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Used to identify a unique terminal within a merchant location.
  /// </summary>
  /// <remarks>
  ///   May be up to 6 alphanumeric characters, but must be unique within the merchants locations.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Used to identify a unique terminal within a merchant location.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string MerchantTerminalID {
	get {
    try {
      return ((calvirix.WGG)obj).u();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      ((calvirix.WGG)obj).E(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Merchant-assigned operator code identifying the operator who entered the transaction.
  /// </summary>
  /// <remarks>
  ///   May be alphanumeric and up to 20 characters.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Merchant-assigned operator code identifying the operator who entered the transaction.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string OperatorID {
	get {
    try {
      return ((calvirix.WGb)obj).C();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.Y(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Merchant-defined number identifying the purchase or service.
  /// </summary>
  /// <remarks>
  ///   May be up to 12 characters and is echoed back in the response.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Merchant-defined number identifying the purchase or service.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string OrderNumber {
	get {
    try {
      return obj.k();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.p(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   This property includes a set of properties related to proxy access.
  /// </summary>
  /// <remarks>
  /// This property includes a set of properties related to proxy access. Refer to the description of the children's properties for details as to how proxy access works.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("This property includes a set of properties related to proxy access.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Browsable(true)]
  public Proxy Proxy {
	get {
    try {
      calvirix.tC proxy = obj.oJ();
      return proxy == null ? null : new Proxy(proxy);
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.hm(value == null ? null : value.Unwrap());
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }

  /// <summary>
  ///   Indicates whether the Proxy property should be persisted at designtime.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeProxy() {
    return Proxy != null;
  }

  /// <summary>
  ///   This property includes the address of the remote host. Domain names are resolved to IP addresses.
  /// </summary>
  /// <remarks>
  ///   This is the host name or IP address of the transaction server to connect to.  Both names and addresses can be used--if a name is used it will be resolved to an IP address.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("This property includes the address of the remote host. Domain names are resolved to IP addresses.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string RemoteHost {
	get {
    try {
      return obj.mm();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.ve(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   This property includes the Transmission Control Protocol (TCP) port in the remote host.
  /// </summary>
  /// <remarks>
  ///   Specifies the port number or services that is used on the remote Internet host. It must be set in order to establish a connection. When the component attempts to make a connection, it connects to the port specified by this property. The component can be used to make connections to any arbitrary Internet port.
  /// 
  /// Note:  The port number of the remote host is not guaranteed to be responsive. Refer to your documentation or the administrator of the remote host to determine a valid port number. 
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("This property includes the Transmission Control Protocol (TCP) port in the remote host.")]
  [DefaultValue(0)]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public int RemotePort {
	get {
    try {
      return obj.mr();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.vN(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Contains the response to an authorization request.
  /// </summary>
  /// <remarks>
  ///   The response contains a Response object that is set after a transaction has officially ended or if the Interrupt method is called.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Contains the response to an authorization request.")]
  [ReadOnly(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
  [Browsable(true)]
  public FDMSOmahaResponse Response {
	get {
    try {
      calvirix.WGK response = obj.Y();
      return response == null ? null : new FDMSOmahaResponse(response);
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }

  /// <summary>
  ///   Indicates whether the Response property should be persisted at designtime.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeResponse() {
    return false;
  }

  /// <summary>
  ///   The zip code where the purchased items will be shipped to.
  /// </summary>
  /// <remarks>
  ///   May be up to 9 digits and the zip code where the purchased items will be shipped to.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("The zip code where the purchased items will be shipped to.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string ShipToZipCode {
	get {
    try {
      return ((calvirix.WGb)obj).u();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.C(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
  /// </summary>
  /// <remarks>
  ///   Can be used instead of the OnSSLServerAuthentication event handler to instruct the component to either accept or decline the server certificate. Whenever the component is connecting and receives the server certificate, the encoded value will be checked against the value of this property. If the certificate has been accepted, no further validation will be performed.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
  [Editor(@"IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public Certificate SSLAcceptServerCert {
	get {
    try {
      calvirix.mX certificate = obj.Ce();
      return certificate == null ? null : new Certificate(certificate);
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.vB(value == null ? null : value.Unwrap());
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }

  /// <summary>
  ///   Indicates whether the SSLAcceptServerCert property should be persisted at designtime.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLAcceptServerCert() {
    return SSLAcceptServerCert != null;
  }

  /// <summary>
  ///   The certificate to be used during SSL negotiation.
  /// </summary>
  /// <remarks>
  ///   This property specifies the client certificate to be used during the SSL negotiation (if requested by the server). The certificate can be represented as either an opaque string (Microsoft CryptoAPI handle or PKCS#11 token identifier) or a base64-encoded body, all depending on the actual implementation of the selected SSL provider.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("The certificate to be used during SSL negotiation.")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
  [Editor(@"IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public Certificate SSLCert {
	get {
    try {
      calvirix.mX certificate = obj.CI();
      return certificate == null ? null : new Certificate(certificate);
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.vM(value == null ? null : value.Unwrap());
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }

  /// <summary>
  ///   Indicates whether the SSLCert property should be persisted at designtime.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLCert() {
    return SSLCert != null;
  }

  /// <summary>
  ///   This specifies the SSL/TLS implementation to use.
  /// </summary>
  /// <remarks>
  ///   This property controls which SSL/TLS implementation is to be used by the component.
  /// 
  /// Possible values are:
  /// 
  /// <ul>
  /// <li> 0 (sslpAutomatic) - Default. The default SSL implementation will be used, which is platform dependent.</li>
  /// <li> 1 (sslpNative) - The Operating System native implementation will be used.</li>
  /// <li> 3 (sslpCryptlibFIPS) - A FIPS 140 compliant implementation will be used.</li>
  /// </ul>
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("This specifies the SSL/TLS implementation to use.")]
  [DefaultValue(FdmsomaharetailSSLProviders.sslpAutomatic)]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public FdmsomaharetailSSLProviders SSLProvider {
	get {
    try {
      return (FdmsomaharetailSSLProviders) obj.CJ();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.vF((int) value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   The server certificate for the last established connection.
  /// </summary>
  /// <remarks>
  ///   This read-only property contains the server certificate for the last established connection.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("The server certificate for the last established connection.")]
  [ReadOnly(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
  [Browsable(true)]
  public Certificate SSLServerCert {
	get {
    try {
      calvirix.mX certificate = obj.CU();
      return certificate == null ? null : new Certificate(certificate);
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }

  /// <summary>
  ///   Indicates whether the SSLServerCert property should be persisted at designtime.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLServerCert() {
    return false;
  }

  /// <summary>
  ///   Dollar-and-cent amount of the charge for the purchase.
  /// </summary>
  /// <remarks>
  ///   Must be numeric and use a decimal (.) point to represent the Dollar and cents separator.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Dollar-and-cent amount of the charge for the purchase.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string SurchargeAmount {
	get {
    try {
      return obj.eJ();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.x(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Dollar-and-cent amount of tax for the purchase.
  /// </summary>
  /// <remarks>
  /// For informational reporting only – Interchange Reduction Qualification is not affected by this information.
  /// 
  /// Amount may be entered as an alphanumeric string (decimal point is optional).
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Dollar-and-cent amount of tax for the purchase.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string TaxAmount {
	get {
    try {
      return obj.s();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.k(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   A timeout for the component.
  /// </summary>
  /// <remarks>
  ///   This property indicates the timeout in seconds for calls to non-blocking methods.  If the method cannot complete within the allotted time, an exception will be thrown.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("A timeout for the component.")]
  [DefaultValue(30)]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public int Timeout {
	get {
    try {
      return ((calvirix.ty)obj).B();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.z(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Third Party Processor Identifier assigned by FDMS.
  /// </summary>
  /// <remarks>
  ///   This identifier is provided by First Data Merchant Services and may not need to be changed.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Third Party Processor Identifier assigned by FDMS.")]
  [DefaultValue(@"YOUR_TPPID")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string TPPID {
	get {
    try {
      return obj.eo();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.n(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Purchase amount to be charged to the cardholders account.
  /// </summary>
  /// <remarks>
  ///   Must be numeric and use a decimal (.) point to represent the Dollar and cents separator.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Purchase amount to be charged to the cardholders account.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string TransactionAmount {
	get {
    try {
      return ((calvirix.WGb)obj).w();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.u(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   The transaction number for the current transaction.
  /// </summary>
  /// <remarks>
  ///   Transaction Numbers start at 1 and increment by one up to a maximum of (9999).
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("The transaction number for the current transaction.")]
  [DefaultValue(0)]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public int TransactionNumber {
	get {
    try {
      return obj.J();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.i(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Location of the Datawire server to which transactions are sent.
  /// </summary>
  /// <remarks>
  ///   Example: https://test1.datawire.net/sd/
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Location of the Datawire server to which transactions are sent.")]
  [DefaultValue(@"https://staging1.datawire.net/sd/")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string URL {
	get {
    try {
      return obj.ot();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.hO(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }
	
  /// <summary>
  ///   Additional merchant identification field used when authorizing Visa transactions.
  /// </summary>
  /// <remarks>
  ///   Must be left empty if not used. If the first character is an asterisk (*), the component will make a determination if this is a MOTO or E-Commerce transaction. If the first character is not an asterisk then Point of Sale will be the value used for the transaction type.
  /// </remarks>
  [Category("FDMSOmahaRetail")]
  [Description("Additional merchant identification field used when authorizing Visa transactions.")]
  [DefaultValue(@"")]
  [Browsable(true)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
  public string VisaIdentifier {
	get {
    try {
      return obj.ee();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
	set {
    try {
      obj.s(value);
    }
    catch(calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
	}
  }

#endregion

  #endregion    

  public void AuthOnly() {
		RTKCheck();
    try {
      obj.C();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
  }

  public string Config(string configurationString) {
    if (configurationString == "NodeID") return calvirix.tW.n();
    else if (configurationString == "BuildInfo") return "16.0.8479";
    else if (configurationString == "MajorVersion") return "16";
    else if (configurationString == "LicenseInfo") return calvirix.nt.F(28, typeof(Fdmsomaharetail), rtk, "");
    else {
			if (configurationString != null && configurationString.TrimStart(new char[] {}).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
				calvirix.nt.U(rtk);
			}

			RTKCheck();
		try {
      return obj.j(configurationString);
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
		}
  }

  public delegate void OnDisconnectedHandler(object sender, FdmsomaharetailDisconnectedEventArgs e);

  public void DebitRefund() {
		RTKCheck();
    try {
      obj.L();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
  }

  public void DebitVoidTransaction(String detailAggregate) {
		RTKCheck();
    try {
      obj.w(detailAggregate);
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
  }

  public delegate void OnErrorHandler(object sender, FdmsomaharetailErrorEventArgs e);

  public void EBTBalanceInquiry() {
		RTKCheck();
    try {
      obj.i();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
  }

  public void EBTCashWithdrawal() {
		RTKCheck();
    try {
      obj.Q();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
  }

  public delegate void OnConnectedHandler(object sender, FdmsomaharetailConnectedEventArgs e);

  /// <summary>
  ///   Retrieves the request package from the last action the component did.
  /// </summary>
  /// <remarks>
  ///   Retrieves the request (package) from the last action the component did.
  /// </remarks>
  public string GetDetailAggregate() {
		RTKCheck();
    try {
      return obj.B();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
  }

  public delegate void OnDataPacketInHandler(object sender, FdmsomaharetailDataPacketInEventArgs e);

  /// <summary>
  ///   Interrupts current communication with the operating host.
  /// </summary>
  public void Interrupt() {
		RTKCheck();
    try {
      obj.j();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
  }

  public delegate void OnDataPacketOutHandler(object sender, FdmsomaharetailDataPacketOutEventArgs e);

  public void OnlineRefund() {
		RTKCheck();
    try {
      obj.w();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
  }

  public delegate void OnSSLServerAuthenticationHandler(object sender, FdmsomaharetailSSLServerAuthenticationEventArgs e);

  /// <summary>
  ///   Resets the state of the component.
  /// </summary>
  public void Reset() {
		RTKCheck();
    try {
      obj.z();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
  }

  public delegate void OnSSLStatusHandler(object sender, FdmsomaharetailSSLStatusEventArgs e);

  public void Sale() {
		RTKCheck();
    try {
      obj.R();
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
  }

  /// <summary>
  ///   This event is fired for each status message of the connection with the transaction server.
  /// </summary>
  public delegate void OnStatusHandler(object sender, FdmsomaharetailStatusEventArgs e);

  public void SaleVoid(String detailAggregate) {
		RTKCheck();
    try {
      obj.d(detailAggregate);
    }
    catch (calvirix.ru ex) {
      throw new SyneLioFdmsomaharetailException(ex);
    }
  }


  #region Events

  [Description("This event is fired immediately after a connection completes (or fails).")]
  public event OnConnectedHandler OnConnected;

  /// <summary>
  ///   Fires the OnConnected event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]  public void FireConnected(int statusCode, string description) {
    if (OnConnected != null) {
  		FdmsomaharetailConnectedEventArgs e = new FdmsomaharetailConnectedEventArgs();
  			e.Charset = ((calvirix.rP)obj).Z();
  			e._StatusCode = statusCode;
  			e._Description = description;
			try {
				if (this.invoker != null && this.invoker != SynchronizationContext.Current) { InvokeEvent(OnConnected, e); } else OnConnected(this, e);
			} catch (Exception ex) {
				calvirix.ru packageException = new calvirix.ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
        ReportEventError(packageException);
				((calvirix.rP)obj).Q(packageException);
			}		}
  }

  [Description("Fired when receiving a data packet from the transaction server.")]
  public event OnDataPacketInHandler OnDataPacketIn;

  /// <summary>
  ///   Fires the OnDataPacketIn event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]  public void FireDataPacketIn(byte[] dataPacket) {
    if (OnDataPacketIn != null) {
  		FdmsomaharetailDataPacketInEventArgs e = new FdmsomaharetailDataPacketInEventArgs();
  			e.Charset = ((calvirix.rP)obj).Z();
  			e._DataPacketB = dataPacket;
			try {
				if (this.invoker != null && this.invoker != SynchronizationContext.Current) { InvokeEvent(OnDataPacketIn, e); } else OnDataPacketIn(this, e);
			} catch (Exception ex) {
				calvirix.ru packageException = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
        ReportEventError(packageException);
				((calvirix.rP)obj).Q(packageException);
			}		}
  }

  [Description("Fired when sending a data packet to the transaction server.")]
  public event OnDataPacketOutHandler OnDataPacketOut;

  /// <summary>
  ///   Fires the OnDataPacketOut event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]  public void FireDataPacketOut(byte[] dataPacket) {
    if (OnDataPacketOut != null) {
  		FdmsomaharetailDataPacketOutEventArgs e = new FdmsomaharetailDataPacketOutEventArgs();
  			e.Charset = ((calvirix.rP)obj).Z();
  			e._DataPacketB = dataPacket;
			try {
				if (this.invoker != null && this.invoker != SynchronizationContext.Current) { InvokeEvent(OnDataPacketOut, e); } else OnDataPacketOut(this, e);
			} catch (Exception ex) {
				calvirix.ru packageException = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
        ReportEventError(packageException);
				((calvirix.rP)obj).Q(packageException);
			}		}
  }

  [Description("This event is fired when a connection is closed.")]
  public event OnDisconnectedHandler OnDisconnected;

  /// <summary>
  ///   Fires the OnDisconnected event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]  public void FireDisconnected(int statusCode, string description) {
    if (OnDisconnected != null) {
  		FdmsomaharetailDisconnectedEventArgs e = new FdmsomaharetailDisconnectedEventArgs();
  			e.Charset = ((calvirix.rP)obj).Z();
  			e._StatusCode = statusCode;
  			e._Description = description;
			try {
				if (this.invoker != null && this.invoker != SynchronizationContext.Current) { InvokeEvent(OnDisconnected, e); } else OnDisconnected(this, e);
			} catch (Exception ex) {
				calvirix.ru packageException = new calvirix.ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
        ReportEventError(packageException);
				((calvirix.rP)obj).Q(packageException);
			}		}
  }

  [Description("Information about errors during data delivery.")]
  public event OnErrorHandler OnError;

  /// <summary>
  ///   Fires the OnError event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]  public void FireError(int errorCode, string description) {
    if (OnError != null) {
  		FdmsomaharetailErrorEventArgs e = new FdmsomaharetailErrorEventArgs();
  			e.Charset = ((calvirix.rP)obj).Z();
  			e._ErrorCode = errorCode;
  			e._Description = description;
			try {
				if (this.invoker != null && this.invoker != SynchronizationContext.Current) { InvokeEvent(OnError, e); } else OnError(this, e);
			} catch (Exception ex) {
				calvirix.ru packageException = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
				((calvirix.rP)obj).Q(packageException);
			}		}
  }

  [Description("Fired after the server presents its certificate to the client.")]
  public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

  /// <summary>
  ///   Fires the OnSSLServerAuthentication event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]  public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
    if (OnSSLServerAuthentication != null) {
  		FdmsomaharetailSSLServerAuthenticationEventArgs e = new FdmsomaharetailSSLServerAuthenticationEventArgs();
  			e.Charset = ((calvirix.rP)obj).Z();
  			e._CertEncodedB = certEncoded;
  			e._CertSubject = certSubject;
  			e._CertIssuer = certIssuer;
  			e._Status = status;
  			e._Accept = accept[0];
			try {
				if (this.invoker != null && this.invoker != SynchronizationContext.Current) { InvokeEvent(OnSSLServerAuthentication, e); } else OnSSLServerAuthentication(this, e);
			} catch (Exception ex) {
				calvirix.ru packageException = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
        ReportEventError(packageException);
				((calvirix.rP)obj).Q(packageException);
			}			accept[0] = e._Accept;
    }
  }

  [Description("Shows the progress of the secure connection.")]
  public event OnSSLStatusHandler OnSSLStatus;

  /// <summary>
  ///   Fires the OnSSLStatus event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]  public void FireSSLStatus(string message) {
    if (OnSSLStatus != null) {
  		FdmsomaharetailSSLStatusEventArgs e = new FdmsomaharetailSSLStatusEventArgs();
  			e.Charset = ((calvirix.rP)obj).Z();
  			e._Message = message;
			try {
				if (this.invoker != null && this.invoker != SynchronizationContext.Current) { InvokeEvent(OnSSLStatus, e); } else OnSSLStatus(this, e);
			} catch (Exception ex) {
				calvirix.ru packageException = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
        ReportEventError(packageException);
				((calvirix.rP)obj).Q(packageException);
			}		}
  }

  [Description("Shows the progress of the FDMS/Datawire connection.")]
  public event OnStatusHandler OnStatus;

  /// <summary>
  ///   Fires the OnStatus event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]  public void FireStatus(string message) {
    if (OnStatus != null) {
  		FdmsomaharetailStatusEventArgs e = new FdmsomaharetailStatusEventArgs();
  			e.Charset = ((calvirix.rP)obj).Z();
  			e._Message = message;
			try {
				if (this.invoker != null && this.invoker != SynchronizationContext.Current) { InvokeEvent(OnStatus, e); } else OnStatus(this, e);
			} catch (Exception ex) {
				calvirix.ru packageException = new calvirix.ru(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message);
        ReportEventError(packageException);
				((calvirix.rP)obj).Q(packageException);
			}		}
  }

  private void ReportEventError(calvirix.ru ce) {
	if (OnError != null) {
		FdmsomaharetailErrorEventArgs e = new FdmsomaharetailErrorEventArgs();
		e._ErrorCode = ce.u();
		e._Description = ce.F();
		OnError(this, e);
	}
  }
  
  #endregion    


    #region Misc, SyneLio, and Internal


  /// <summary>
  ///   If set to a valid Control, all event calls are synchronized through it.
  /// </summary>
  /// <remarks>
  /// By default, the event calls are not synchronized, and there is no guarantee which thread will fire any event as a result of some activity. Set this property to synchronize all such calls through the given synchronization context, avoiding multi-threading issues.
  /// </remarks>
  [Browsable(true)]
  [DefaultValue((string)null)]
  [Description("If set to a valid Control, all event calls are synchronized through it.")]
  public System.Threading.SynchronizationContext InvokeThrough {
    get {
      return this.invoker;
    }
    set {
      this.invoker = value;
    }
  }
  private System.Threading.SynchronizationContext invoker;

  private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
    lock (syncObj) {
      bool finished = false;
      Exception error = null;
      invoker.Post(new SendOrPostCallback((object obj) => {
        try {
          onEventDelegate.DynamicInvoke(new Object[] {(Object) this, (Object) onEventArgs});
      } catch (Exception ex) {
          error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
      } finally {
          finished = true;
      }
      }), null);
      while (!finished) {
        calvirix.rL.L(syncObj, 10);
      }
      if (error != null) throw error;
    }
  }

  protected override void Dispose(bool disposing) {
    try { MyDispose(); }
    finally{ base.Dispose(disposing); }
  }

  private void MyDispose() {
    if (lob != null) {
      lob.Dispose(); lob=null; }
    if (obj != null)
      obj.Dispose();
  }

  /// <summary>
  /// This is the object used to synchronize object-element access in a multithreaded environment.
  /// </summary>
  /// 
  /// <remarks>
  /// This property is an object that is exposed from the control for synchronization purposes.
  /// Normally you will not need to use it to synchronize access to the control.
  /// 
  /// However, if your application uses multiple threads to access a control, it is conceivable that
  /// two threads could attempt to execute a method on the control simultaneously.
  /// 
  /// In that circumstance, you can use the SyncRoot object to synchronize access to the control, which
  /// allows one thread at a time to access the control's methods.
  /// 
  /// For example:
  /// 
  /// C# syntax:
  /// lock(ctrl.SyncRoot) {
  ///    // access the control's methods here.
  /// }
  /// 
  /// VisualC++ syntax:
  /// Monitor::Enter(ctrl->SyncRoot);
  /// try {
  ///    // access the control's methods here.
  /// }
  /// __finally { Monitor::Exit(ctrl->SyncRoot); }
  /// </remarks>
  [Browsable(false)]
  [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
  [Description("Gets or sets an object that can be used to synchronize access to this component.")]
  public object SyncRoot {
    get { return ((calvirix.rP)obj).R(); }
    set {  obj.I(value); }
  }

  #endregion
}

}
