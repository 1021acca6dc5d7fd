namespace IxraRa.SyneLio {
  using System;
  using System.ComponentModel;
  using System.Security;
  using System.Threading;
  using System.Runtime.InteropServices;
  using calvirix;

  [LicenseProvider(typeof(FdmsbenefitExtraValues))]
  [DefaultEvent("OnStatus")]
  public class Fdmsbenefit : Component, calvirix.WKb, calvirix.vi {
    private string rtk;
    private License lob;

    private static object httpCtx = null;

    private static object GetHttpContext()
    {
        try
        {
            return httpCtx ?? GetHttpContextBase();
        }
        catch
        {
            return null;
        }
    }

    private static object GetHttpContextBase()
    {
        return null;
    }

    #region Delegates
    public delegate void OnConnectedHandler(object sender, FdmsbenefitConnectedEventArgs e);
    public delegate void OnDataPacketInHandler(object sender, FdmsbenefitDataPacketInEventArgs e);
    public delegate void OnDataPacketOutHandler(object sender, FdmsbenefitDataPacketOutEventArgs e);
    public delegate void OnDisconnectedHandler(object sender, FdmsbenefitDisconnectedEventArgs e);
    public delegate void OnErrorHandler(object sender, FdmsbenefitErrorEventArgs e);
    public delegate void OnSSLServerAuthenticationHandler(object sender, FdmsbenefitSSLServerAuthenticationEventArgs e);
    public delegate void OnSSLStatusHandler(object sender, FdmsbenefitSSLStatusEventArgs e);
    public delegate void OnStatusHandler(object sender, FdmsbenefitStatusEventArgs e);
    #endregion

    #region Constructors
    
    public Fdmsbenefit() : this(null, null) {
    }

    public Fdmsbenefit(string rtk) : this(null, rtk) {
    }

    public Fdmsbenefit(IContainer container) : this(container, null) {
    }

    private bool rtk_pass = false;
    public Fdmsbenefit(IContainer container, string rtk) {
      if (container != null)
        container.Add(this);

      try {
        syncObj = new object();
        obj = new calvirix.Zy(this, syncObj);

        ((calvirix.rP)obj).V("SyneLio");
        ((calvirix.rP)obj).E("8479");
        ((calvirix.Za)obj).F("");
        obj.n(0);
        ((calvirix.Zb)obj).E("");
        obj.h("");
        obj.k("");
        obj.SX(0);
        obj.R("");
        obj.A("");
        obj.SK("");
        obj.L("");
        obj.n("");
        obj.vF(0);
        obj.z(30);
        obj.w("");
        ((calvirix.ZK)obj).o("");
        obj.hO("https://staging1.datawire.net/sd/");
        obj.o("");
        obj.E("");
      } catch (calvirix.ru e) {
      }
      
      if (rtk != null) {
        this.rtk = rtk;
        RTKCheck();
      }
      else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
        lock (typeof(System.ComponentModel.LicenseManager)) {
          System.ComponentModel.LicenseContext _f_context = System.ComponentModel.LicenseManager.CurrentContext;
          try {
            System.ComponentModel.LicenseManager.CurrentContext = new calvirix.nb();
            System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
            System.ComponentModel.LicenseManager.Validate(typeof(Fdmsbenefit), this);
          } catch (Exception e) {
          }
          finally {
            System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
            System.ComponentModel.LicenseManager.CurrentContext = _f_context;
          }
        }
      }
      else lob = System.ComponentModel.LicenseManager.Validate(typeof(Fdmsbenefit), this);
    }
    #endregion

    #region About
    [ParenthesizePropertyName(true)]
    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue("Vendor Toolkit 2016 - www.vendor.example")]
    [Editor("IxraRa.SyneLio.AboutFdmsbenefitTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public string About {
      get { return "Vendor Toolkit 2016 [Build 8479]"; }
      set { }
    }
    #endregion

    #region RuntimeLicense

    [Description("Runtime license key (derived automatically from the development license).")]
    [Category("FDMSBenefit")]
    [DefaultValue("")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public string RuntimeLicense {
      get {
        if (this.rtk != null && this.rtk.Length > 0) return this.rtk;
        else {
          try {
            int c = 0;
            rtk = nt.h(10, typeof(Fdmsbenefit), ref c);
          } catch (Exception e) {
          }
          return this.rtk ?? "";
        }
      }
      set {
        if (value != null && value.Length > 0) {
          rtk = value;
        }
        if (value == "-")
          rtk = null;
      }
    }

    private void RTKCheck() {
      if (!rtk_pass) {
        calvirix.nt.l(10, typeof(Fdmsbenefit), this.rtk);
        rtk_pass = true;
      }
    }
    #endregion

    #region IDisposable
    private static readonly object licenseManagerLock = new object();

    private void MyDispose() {
    	if (lob != null) {
    		lob.Dispose();
    		lob = null;
    	}
      if (obj != null)
        obj.Dispose();
    }

    protected override void Dispose (bool disposing) {
      try {
        MyDispose();
      } finally {
        base.Dispose(disposing);
      }
    }

    #endregion

    #region Events
    
    [Description("This event is fired immediately after a connection completes (or fails).")]
    public event OnConnectedHandler OnConnected;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireConnected(int statusCode, string description) {
      if (OnConnected != null) {
        FdmsbenefitConnectedEventArgs e = new FdmsbenefitConnectedEventArgs();
        e.Charset = ((calvirix.rP)this.obj).Z();
        e._StatusCode = statusCode;
        e._Description = description;
        try {
					if (invoker != null & !(invoker == SynchronizationContext.Current)) {
		  			InvokeEvent(OnConnected, e);
					}
					else OnConnected(this, e);
        } catch (Exception _ex) {
          calvirix.ru ibz_ru = new calvirix.ru(_ex, -1, "An unhandled error occurred in the Connected event handler: " + _ex.Message);
          ReportEventError(ibz_ru);
          ((calvirix.rP)obj).Q(ibz_ru);
          
        }
      }
    }
    
    [Description("Fired when receiving a data packet from the transaction server.")]
    public event OnDataPacketInHandler OnDataPacketIn;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketIn(byte[] dataPacket) {
      if (OnDataPacketIn != null) {
        FdmsbenefitDataPacketInEventArgs e = new FdmsbenefitDataPacketInEventArgs();
        e.Charset = ((calvirix.rP)this.obj).Z();
        e._DataPacketB = dataPacket;
        try {
					if (invoker != null & !(invoker == SynchronizationContext.Current)) {
		  			InvokeEvent(OnDataPacketIn, e);
					}
					else OnDataPacketIn(this, e);
        } catch (Exception _ex) {
          calvirix.ru ibz_ru = new calvirix.ru(_ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + _ex.Message);
          ReportEventError(ibz_ru);
          ((calvirix.rP)obj).Q(ibz_ru);
          
        }
      }
    }
    
    [Description("Fired when sending a data packet to the transaction server.")]
    public event OnDataPacketOutHandler OnDataPacketOut;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketOut(byte[] dataPacket) {
      if (OnDataPacketOut != null) {
        FdmsbenefitDataPacketOutEventArgs e = new FdmsbenefitDataPacketOutEventArgs();
        e.Charset = ((calvirix.rP)this.obj).Z();
        e._DataPacketB = dataPacket;
        try {
					if (invoker != null & !(invoker == SynchronizationContext.Current)) {
		  			InvokeEvent(OnDataPacketOut, e);
					}
					else OnDataPacketOut(this, e);
        } catch (Exception _ex) {
          calvirix.ru ibz_ru = new calvirix.ru(_ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + _ex.Message);
          ReportEventError(ibz_ru);
          ((calvirix.rP)obj).Q(ibz_ru);
          
        }
      }
    }
    
    [Description("This event is fired when a connection is closed.")]
    public event OnDisconnectedHandler OnDisconnected;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDisconnected(int statusCode, string description) {
      if (OnDisconnected != null) {
        FdmsbenefitDisconnectedEventArgs e = new FdmsbenefitDisconnectedEventArgs();
        e.Charset = ((calvirix.rP)this.obj).Z();
        e._StatusCode = statusCode;
        e._Description = description;
        try {
					if (invoker != null & !(invoker == SynchronizationContext.Current)) {
		  			InvokeEvent(OnDisconnected, e);
					}
					else OnDisconnected(this, e);
        } catch (Exception _ex) {
          calvirix.ru ibz_ru = new calvirix.ru(_ex, -1, "An unhandled error occurred in the Disconnected event handler: " + _ex.Message);
          ReportEventError(ibz_ru);
          ((calvirix.rP)obj).Q(ibz_ru);
          
        }
      }
    }
    
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (OnError != null) {
        FdmsbenefitErrorEventArgs e = new FdmsbenefitErrorEventArgs();
        e.Charset = ((calvirix.rP)this.obj).Z();
        e._ErrorCode = errorCode;
        e._Description = description;
        try {
					if (invoker != null & !(invoker == SynchronizationContext.Current)) {
		  			InvokeEvent(OnError, e);
					}
					else OnError(this, e);
        } catch (Exception _ex) {
          calvirix.ru ibz_ru = new calvirix.ru(_ex, -1, "An unhandled error occurred in the Error event handler: " + _ex.Message);
          
          ((calvirix.rP)obj).Q(ibz_ru);
        }
      }
    }
    
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (OnSSLServerAuthentication != null) {
        FdmsbenefitSSLServerAuthenticationEventArgs e = new FdmsbenefitSSLServerAuthenticationEventArgs();
        e.Charset = ((calvirix.rP)this.obj).Z();
        e._CertEncodedB = certEncoded;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        e._Accept = accept[0];
        try {
					if (invoker != null & !(invoker == SynchronizationContext.Current)) {
		  			InvokeEvent(OnSSLServerAuthentication, e);
					}
					else OnSSLServerAuthentication(this, e);
        } catch (Exception _ex) {
          calvirix.ru ibz_ru = new calvirix.ru(_ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + _ex.Message);
          ReportEventError(ibz_ru);
          ((calvirix.rP)obj).Q(ibz_ru);
          
        }
        accept[0] = e._Accept;
      }
    }
    
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (OnSSLStatus != null) {
        FdmsbenefitSSLStatusEventArgs e = new FdmsbenefitSSLStatusEventArgs();
        e.Charset = ((calvirix.rP)this.obj).Z();
        e._Message = message;
        try {
					if (invoker != null & !(invoker == SynchronizationContext.Current)) {
		  			InvokeEvent(OnSSLStatus, e);
					}
					else OnSSLStatus(this, e);
        } catch (Exception _ex) {
          calvirix.ru ibz_ru = new calvirix.ru(_ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + _ex.Message);
          ReportEventError(ibz_ru);
          ((calvirix.rP)obj).Q(ibz_ru);
          
        }
      }
    }
    
    [Description("Shows the progress of the FDMS/Datawire connection.")]
    public event OnStatusHandler OnStatus;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStatus(string message) {
      if (OnStatus != null) {
        FdmsbenefitStatusEventArgs e = new FdmsbenefitStatusEventArgs();
        e.Charset = ((calvirix.rP)this.obj).Z();
        e._Message = message;
        try {
					if (invoker != null & !(invoker == SynchronizationContext.Current)) {
		  			InvokeEvent(OnStatus, e);
					}
					else OnStatus(this, e);
        } catch (Exception _ex) {
          calvirix.ru ibz_ru = new calvirix.ru(_ex, -1, "An unhandled error occurred in the Status event handler: " + _ex.Message);
          ReportEventError(ibz_ru);
          ((calvirix.rP)obj).Q(ibz_ru);
          
        }
      }
    }
    #endregion

    #region Event error reporting
    private void ReportEventError(calvirix.ru ce) {
      if (OnError != null) {
        FdmsbenefitErrorEventArgs e = new FdmsbenefitErrorEventArgs();
        e._ErrorCode = ce.u();
        e._Description = ce.F();
        OnError(this, e);
      }
    }
    #endregion
    SynchronizationContext invoker;

    /// <summary>
    /// If set to a valid Control, all event calls are synchronized through it.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(null)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    public SynchronizationContext InvokeThrough {
      get {
				return invoker;
			}
			set {
				invoker = value;
			}
    }

    void InvokeEvent(Delegate onEventDelegate, object onEventArgs) 
    {
				lock (syncObj) {
          bool finished = false;
          Exception error = null;
          invoker.Post(delegate(object obj) {
            try {
              onEventDelegate.DynamicInvoke(new Object[] {this, onEventArgs});
            } catch (Exception ex) {
              error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
            } finally {
              finished = true;
            }
          }, null);
          while (!finished) calvirix.rL.L(syncObj, 10);
          if (error != null) throw error;
				}
    }
    
    #region Properties
    internal calvirix.Zy obj;
    object syncObj;

    /// <summary>
    /// Gets or sets an object that can be used to synchronize access to this component.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot {
      get {
        return ((calvirix.rP)obj).R();
      }
      set {
        obj.I(value);
      }
    }

    [Category("FDMSBenefit")]
    [Description("Identifies the merchant application to the Datawire System.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string ApplicationId {
      get {
        try {
          return ((calvirix.Za)obj).h();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          ((calvirix.Za)obj).F(value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    
    [Category("FDMSBenefit")]
    [Description("Indicates whether the EBT card is a Food Stamps card or Cash Benefits card.")]
    [DefaultValue(FdmsbenefitBenefitTypes.btFoodStamps)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public FdmsbenefitBenefitTypes BenefitType {
      get {
        try {
          return (FdmsbenefitBenefitTypes) obj.w();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.n((int)value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [Category("FDMSBenefit")]
    [Description("Contains the customer's credit card information.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CCCard Card {
      get {
        try {
          calvirix.Wby val = ((calvirix.ZW)obj).E();
          return val != null ? new CCCard(val) : null;
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.g(value != null ? value.Unwrap() : null);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    bool ShouldSerializeCard() {
      return Card != null;
    }
    
    [Category("FDMSBenefit")]
    [Description("Optional cash back amount to return to the customer.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string CashBack {
      get {
        try {
          return ((calvirix.Zb)obj).F();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          ((calvirix.Zb)obj).E(value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [Category("FDMSBenefit")]
    [Description("Identifies the merchant to the Datawire System.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string DatawireId {
      get {
        try {
          return obj.d();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.h(value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [Category("FDMSBenefit")]
    [Description("DUKPT DES encrypted pin block, retrieved from a PIN pad.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string EncryptedPIN {
      get {
        try {
          return obj.u();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.k(value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [Category("FDMSBenefit")]
    [Description("Specifies the FDMS platform that the transactions will be processed on.")]
    [DefaultValue(FdmsbenefitFDMSPlatforms.fpNorth)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public FdmsbenefitFDMSPlatforms FDMSPlatform {
      get {
        try {
          return (FdmsbenefitFDMSPlatforms) obj.J();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.SX((int)value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [Category("FDMSBenefit")]
    [Description("Clear-text Key Sequence Number retrieved from a PIN pad.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string KSN {
      get {
        try {
          return obj.E();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.R(value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [Category("FDMSBenefit")]
    [Description("Government-issued number identifying a food-stamp-participating merchant location.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string MerchantFNSNumber {
      get {
        try {
          return obj.k();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.A(value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [Category("FDMSBenefit")]
    [Description("A unique number used to identify the merchant within the FDMS and Datawire systems.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string MerchantNumber {
      get {
        try {
          return ((calvirix.Za)obj).w();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.SK(value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [Category("FDMSBenefit")]
    [Description("Used to identify a unique terminal within a merchant location.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string MerchantTerminalNumber {
      get {
        try {
          return ((calvirix.Za)obj).s();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.L(value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [Category("FDMSBenefit")]
    [Description("This property includes a set of properties related to proxy access.")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Proxy Proxy {
      get {
        try {
          calvirix.tC val = obj.oJ();
          return val != null ? new Proxy(val) : null;
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.hm(value != null ? value.Unwrap() : null);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    bool ShouldSerializeProxy() {
      return Proxy != null;
    }
    
    [Category("FDMSBenefit")]
    [Description("Merchant generated number used to identify the transaction.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string ReceiptNumber {
      get {
        try {
          return obj.L();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.n(value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [Category("FDMSBenefit")]
    [Description("Contains the response to an EBT transaction.")]
    [ReadOnly(true)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public FDMSBenefitResponse Response {
      get {
        try {
          calvirix.Zn val = obj.p();
          return val != null ? new FDMSBenefitResponse(val) : null;
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    bool ShouldSerializeResponse() {
      return false;
    }
    
    [Category("FDMSBenefit")]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [Browsable(true)]
    public Certificate SSLAcceptServerCert {
      get {
        try {
          calvirix.mX val = obj.Ce();
          return val != null ? new Certificate(val) : null;
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.vB(value != null ? value.Unwrap() : null);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    bool ShouldSerializeSSLAcceptServerCert() {
      return SSLAcceptServerCert != null;
    }
    
    [Category("FDMSBenefit")]
    [Description("The certificate to be used during SSL negotiation.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [Browsable(true)]
    public Certificate SSLCert {
      get {
        try {
          calvirix.mX val = obj.CI();
          return val != null ? new Certificate(val) : null;
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.vM(value != null ? value.Unwrap() : null);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    bool ShouldSerializeSSLCert() {
      return SSLCert != null;
    }
    
    [Category("FDMSBenefit")]
    [Description("This specifies the SSL/TLS implementation to use.")]
    [DefaultValue(FdmsbenefitSSLProviders.sslpAutomatic)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public FdmsbenefitSSLProviders SSLProvider {
      get {
        try {
          return (FdmsbenefitSSLProviders) obj.CJ();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.vF((int)value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [Category("FDMSBenefit")]
    [Description("The server certificate for the last established connection.")]
    [ReadOnly(true)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLServerCert {
      get {
        try {
          calvirix.mX val = obj.CU();
          return val != null ? new Certificate(val) : null;
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    bool ShouldSerializeSSLServerCert() {
      return false;
    }
    
    [Category("FDMSBenefit")]
    [Description("A timeout for the component.")]
    [DefaultValue(30)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int Timeout {
      get {
        try {
          return obj.B();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.z(value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [Category("FDMSBenefit")]
    [Description("Purchase amount to be authorized.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TransactionAmount {
      get {
        try {
          return ((calvirix.Zb)obj).n();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.w(value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [Category("FDMSBenefit")]
    [Description("Uniquely identifies the transaction.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TransactionNumber {
      get {
        try {
          return ((calvirix.ZK)obj).k();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          ((calvirix.ZK)obj).o(value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [Category("FDMSBenefit")]
    [Description("Location of the Datawire server to which transactions are sent.")]
    [DefaultValue("https://staging1.datawire.net/sd/")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string URL {
      get {
        try {
          return obj.ot();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.hO(value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [Category("FDMSBenefit")]
    [Description("Used to clear (force) a food stamp voucher that was previously voice-authorized.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string VoucherAuthCode {
      get {
        try {
          return obj.o();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.o(value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    
    [Category("FDMSBenefit")]
    [Description("Used to clear (force) a food stamp voucher that was previously voice-authorized.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string VoucherNumber {
      get {
        try {
          return obj.n();
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
        
      }
      set {
        try {
          obj.E(value);
        } catch (calvirix.ru ibz_ru) {
          throw new SyneLioFdmsbenefitException(ibz_ru);
          
        }
      }
    }
    #endregion
    #region Methods
    
    /// <summary>
    /// Reply the customer's cash balance to them.
    /// </summary>
    public void BalanceInquiry() {
      RTKCheck();
      
      try {
        obj.s();
      } catch (calvirix.ru ibz_ru) {
        throw new SyneLioFdmsbenefitException(ibz_ru);
        
      }
    }
    
    /// <summary>
    /// Debit a customer's CashBenefits EBT card.
    /// </summary>
    public void CashWithdrawal() {
      RTKCheck();
      
      try {
        obj.F();
      } catch (calvirix.ru ibz_ru) {
        throw new SyneLioFdmsbenefitException(ibz_ru);
        
      }
    }
    
    /// <summary>
    /// Set or retrieve a configuration setting.
    /// </summary>
    public string Config(string configurationString) {
      if (configurationString == "NodeID") return calvirix.tW.n(); 
      else if (configurationString == "BuildInfo") return "16.0.8479"; 
      else if (configurationString == "MajorVersion") return "16"; 
      else if (configurationString == "LicenseInfo") return calvirix.nt.F(10, typeof(Fdmsbenefit), this.rtk, "");
			else {
        if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
        {
          calvirix.nt.U(rtk);
        }
        RTKCheck();
        try {
        return obj.j(configurationString);
        } catch (calvirix.ru ibz_ru) {
        throw new SyneLioFdmsbenefitException(ibz_ru);
        
        }
      }
    }
    
    /// <summary>
    /// Refund money back to the customer's CashBenefits EBT card.
    /// </summary>
    public void Credit() {
      RTKCheck();
      
      try {
        obj.x();
      } catch (calvirix.ru ibz_ru) {
        throw new SyneLioFdmsbenefitException(ibz_ru);
        
      }
    }
    
    public string GetDetailAggregate() {
      RTKCheck();
      
      try {
        return obj.A();
      } catch (calvirix.ru ibz_ru) {
        throw new SyneLioFdmsbenefitException(ibz_ru);
        
      }
    }
    
    /// <summary>
    /// Interrupt the current method.
    /// </summary>
    public void Interrupt() {
      RTKCheck();
      
      try {
        obj.j();
      } catch (calvirix.ru ibz_ru) {
        throw new SyneLioFdmsbenefitException(ibz_ru);
        
      }
    }
    
    /// <summary>
    /// Reset the component to the default state.
    /// </summary>
    public void Reset() {
      RTKCheck();
      
      try {
        obj.z();
      } catch (calvirix.ru ibz_ru) {
        throw new SyneLioFdmsbenefitException(ibz_ru);
        
      }
    }
    
    /// <summary>
    /// Reverse the last performed transaction.
    /// </summary>
    public void ReverseLastTransaction() {
      RTKCheck();
      
      try {
        obj.SU();
      } catch (calvirix.ru ibz_ru) {
        throw new SyneLioFdmsbenefitException(ibz_ru);
        
      }
    }
    
    /// <summary>
    /// Debit a customer's CashBenefits or Food Stamps EBT card.
    /// </summary>
    public void Sale() {
      RTKCheck();
      
      try {
        obj.i();
      } catch (calvirix.ru ibz_ru) {
        throw new SyneLioFdmsbenefitException(ibz_ru);
        
      }
    }
    #endregion
  }
}
