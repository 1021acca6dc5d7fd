using System;
using System.ComponentModel;
using System.Threading;

namespace IxraRa.SyneLio {

///<summary>
///  <para>The FDMSRcDebit component is used to authorize debits and credits to/from a credit or debit card.</para>
///</summary>
///<remarks>
///<para>
///  Authorization messages are sent to the FDMS Rapid Connect transaction system via the
///  Datawire platform.
///</para>
///<para>
///  Transactions are sent with the desired amount and card data. Information from the payment processor is available after the transaction
///  in the <b>Response</b> property.
///</para>
///</remarks>
[DefaultEvent("OnStatus")]
[System.ComponentModel.LicenseProvider(typeof(IxraRa.SyneLio.FdmsrcdebitExtraValues))]
public class Fdmsrcdebit : System.ComponentModel.Component, calvirix.WKD, calvirix.vi
{

  ///<summary>
  ///  This property returns the component version information.
  ///</summary>
  [ParenthesizePropertyName(true)]
  [Description("Information about the component. Click to visit the product web page.")]
  [DefaultValue("SyneLio 2016 - www.sdk-vendor.example")]
  [Editor("IxraRa.SyneLio.AboutFdmsrcdebitTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public string About
  {
    get { return "SyneLio 2016 [Build 8479]"; }
    set { }
  }

  private static readonly object licenseManagerLock = new object();

  private static object httpCtx = null;

  private static object GetHttpContext() {
    try {
      return httpCtx ?? GetHttpContextBase();
    } catch {
      return null;
    }
  }

  private static object GetHttpContextBase() {
    object result = null;
    return result;
  }

  //Default constructor
  ///<summary>
  ///  This method lets you instantiate a component.
  ///  It is the required constructor for the FDMSRcDebit component.
  ///</summary>
  public Fdmsrcdebit() : this(null, null) { }

  ///<summary>
  ///  This method lets you instantiate a component.
  ///  It is the required constructor for the FDMSRcDebit component.
  ///</summary>
  public Fdmsrcdebit(string rtk) : this(null, rtk) { }

  ///<summary>
  ///  This method lets you instantiate a component.
  ///  It is the required constructor for the FDMSRcDebit component.
  ///</summary>
  public Fdmsrcdebit(System.ComponentModel.IContainer container) : this(container, null) { }

  private bool rtk_pass = false;

  /**
   Constructor that takes an explicit runtimelicence
  */
  ///<summary>
  ///  This method lets you instantiate a component.
  ///  It is the required constructor for the FDMSRcDebit component.
  ///</summary>
  ///<remarks>
  /// <para>This method instantiates the Fdmsrcdebit component making it available for use. The container interface allows the component to be visually placed on a parent component, control or form.</para>
  /// <para>The container control must implement System.ComponentModel.IContainer.</para>
  /// </remarks>
  ///<param name="container">  A container that will hold the instantiated object.</param>
  ///<param name="rtk">Run Time License Key</param>
  public Fdmsrcdebit(System.ComponentModel.IContainer container, string rtk)
  {
    if (container != null) container.Add(this);
    //initialize the base fdmsrcdebit class and set defaults...
    try {
      syncObj = new object();
      obj = new calvirix.WGm(this, syncObj); //initialize the base object
      ((calvirix.rP)obj).V("SyneLio");
      ((calvirix.rP)obj).E("8479"); //set the version

      //initialize the properties...
      ((calvirix.Za)obj).F("NSOFTDIRECTPXML"); //ApplicationId
      obj.Qs(""); //CashBack
      ((calvirix.Za)obj).h(""); //DatawireId
      obj.n(""); //EMVData
      obj.u(""); //EncryptedPIN
      ((calvirix.Za)obj).T(""); //GroupId
      obj.SU(0); //IndustryType
      obj.QY(""); //KSN
      obj.M(""); //MerchantId
      obj.L(""); //MerchantTerminalNumber
      obj.Z(""); //OrderNumber
      obj.Y(""); //ReferenceNumber
      obj.w(0); //ReversalTransactionType
      obj.d(0); //ReversalType
      obj.V(0); //SettlementMode
      obj.vF(0); //SSLProvider
      obj.QV(""); //STAN
      obj.z(30); //Timeout
      obj.Qp(""); //TPPID
      obj.Qd(""); //TransactionAmount
      obj.o(""); //TransactionNumber
      obj.hO("https://staging1.datawire.net/sd/"); //URL
      obj.Qu(""); //VisaIdentifier
    }
    catch (calvirix.ru) { } //do nothing
    if (rtk != null) {
      this.rtk = rtk;
      RTKCheck();
    }
    else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
      lock (typeof(LicenseManager)) {
        LicenseContext f = LicenseManager.CurrentContext;
        try {
          LicenseManager.CurrentContext = new calvirix.nb();
          LicenseManager.LockContext(licenseManagerLock);
          LicenseManager.Validate(typeof(Fdmsrcdebit), this);
        }catch (Exception) {} finally {
          LicenseManager.UnlockContext(licenseManagerLock);
          LicenseManager.CurrentContext = f;
        }
      }
    }else {
      lob = LicenseManager.Validate(typeof(Fdmsrcdebit), this);
    }
  }

  ///<summary>
  ///  This property lets you set a runtime license.
  ///</summary>
  [Browsable(false)]
  [Description("Runtime license key (derived automatically from the development license).")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Category("FDMSRcDebit")]
  [DefaultValue("")]
  public string RuntimeLicense
  {
    get {
    //Use of saved license/rtk
      if (rtk != null && rtk.Length > 0)
        return rtk;
      try {
        int rtk_result = 0;
        rtk = calvirix.nt.h(31, typeof(Fdmsrcdebit), ref rtk_result);
      }catch (Exception) {}
      return rtk ?? "";
    }
    set {
      if (value != null && value.Length > 0) {
        rtk = value;
      }
      if (value == "-") rtk = null; //Marker value to suppress license-loading
    }
  }
  
  private void RTKCheck() {
    if (!rtk_pass) {
      calvirix.nt.l(31, typeof(Fdmsrcdebit), rtk);
      rtk_pass = true;
    }
  }

  private void MyDispose()
  {
    if (lob != null) {
      lob.Dispose();
      lob = null;
    }
    if (obj != null) obj.Dispose();
  }
  protected override void Dispose(bool disposing)
  {
    try {
      MyDispose();
    } finally {
      base.Dispose(disposing);
    }
  }



  private calvirix.WGm obj;
  private object syncObj = null;
  private string rtk = null;

  private License lob = null;


  ///<summary>
  ///  This event is fired immediately after a connection completes (or fails).
  ///</summary>
  [Description("This event is fired immediately after a connection completes (or fails).")]
  public event OnConnectedHandler OnConnected;
  public delegate void OnConnectedHandler(object sender, FdmsrcdebitConnectedEventArgs e);
  ///<summary>
  ///  Fires the <b>OnConnected</b> event.
  ///</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireConnected(int statusCode, string description)
  {
    if (OnConnected != null){
      FdmsrcdebitConnectedEventArgs e = new FdmsrcdebitConnectedEventArgs();
      e.Charset = ((calvirix.rP)obj).Z();
      e._StatusCode = statusCode;
      e._Description = description;

      try {
        if (invoker != null & invoker != SynchronizationContext.Current) {
          InvokeEvent(OnConnected, e);
        } else OnConnected(this, e);
      }catch (Exception exception) {
        calvirix.ru trappedException = new calvirix.ru(exception, -1, "An unhandled error occurred in the Connected event handler: " + exception.Message);
        ReportEventError(trappedException);
        obj.Q(trappedException);
      }
    }
  }


  ///<summary>
  ///  Fired when receiving a data packet from the transaction server.
  ///</summary>
  [Description("Fired when receiving a data packet from the transaction server.")]
  public event OnDataPacketInHandler OnDataPacketIn;
  public delegate void OnDataPacketInHandler(object sender, FdmsrcdebitDataPacketInEventArgs e);
  ///<summary>
  ///  Fires the <b>OnDataPacketIn</b> event.
  ///</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDataPacketIn(byte[] dataPacket)
  {
    if (OnDataPacketIn != null){
      FdmsrcdebitDataPacketInEventArgs e = new FdmsrcdebitDataPacketInEventArgs();
      e.Charset = ((calvirix.rP)obj).Z();
      e._DataPacketB = dataPacket;

      try {
        if (invoker != null & invoker != SynchronizationContext.Current) {
          InvokeEvent(OnDataPacketIn, e);
        } else OnDataPacketIn(this, e);
      }catch (Exception exception) {
        calvirix.ru trappedException = new calvirix.ru(exception, -1, "An unhandled error occurred in the DataPacketIn event handler: " + exception.Message);
        ReportEventError(trappedException);
        obj.Q(trappedException);
      }
    }

  }
  
  ///<summary>
  ///  Fired when sending a data packet to the transaction server.
  ///</summary>
  [Description("Fired when sending a data packet to the transaction server.")]
  public event OnDataPacketOutHandler OnDataPacketOut;
  public delegate void OnDataPacketOutHandler(object sender, FdmsrcdebitDataPacketOutEventArgs e);
  ///<summary>
  ///  Fires the <b>OnDataPacketOut</b> event.
  ///</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDataPacketOut(byte[] dataPacket)
  {
    if (OnDataPacketOut != null){
      FdmsrcdebitDataPacketOutEventArgs e = new FdmsrcdebitDataPacketOutEventArgs();
      e.Charset = ((calvirix.rP)obj).Z();
      e._DataPacketB = dataPacket;

      try {
        if (invoker != null & invoker != SynchronizationContext.Current) {
          InvokeEvent(OnDataPacketOut, e);
        } else OnDataPacketOut(this, e);
      }catch (Exception exception) {
        calvirix.ru trappedException = new calvirix.ru(exception, -1, "An unhandled error occurred in the DataPacketOut event handler: " + exception.Message);
        ReportEventError(trappedException);
        obj.Q(trappedException);
      }
    }
  }
  
  ///<summary>
  ///  This event is fired when a connection is closed.
  ///</summary>
  [Description("This event is fired when a connection is closed.")]
  public event OnDisconnectedHandler OnDisconnected;
  public delegate void OnDisconnectedHandler(object sender, FdmsrcdebitDisconnectedEventArgs e);
  ///<summary>
  ///  Fires the <b>OnDisconnected</b> event.
  ///</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDisconnected(int statusCode, string description)
  {
    if (OnDisconnected != null){
      FdmsrcdebitDisconnectedEventArgs e = new FdmsrcdebitDisconnectedEventArgs();
      e.Charset = ((calvirix.rP)obj).Z();
      e._StatusCode = statusCode;
      e._Description = description;

      try {
        if (invoker != null & invoker != SynchronizationContext.Current) {
          InvokeEvent(OnDisconnected, e);
        } else OnDisconnected(this, e);
      }catch (Exception exception) {
        calvirix.ru trappedException = new calvirix.ru(exception, -1, "An unhandled error occurred in the Disconnected event handler: " + exception.Message);
        ReportEventError(trappedException);
        obj.Q(trappedException);
      }
    }

  }
  
  ///<summary>
  ///  Information about errors during data delivery.
  ///</summary>
  [Description("Information about errors during data delivery.")]
  public event OnErrorHandler OnError;
  public delegate void OnErrorHandler(object sender, FdmsrcdebitErrorEventArgs e);
  ///<summary>
  ///  Fires the <b>OnError</b> event.
  ///</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireError(int errorCode, string description)
  {
    if (OnError != null){
      FdmsrcdebitErrorEventArgs e = new FdmsrcdebitErrorEventArgs();
      e.Charset = ((calvirix.rP)obj).Z();
      e._ErrorCode = errorCode;
      e._Description = description;

      try {
        if (invoker != null & invoker != SynchronizationContext.Current) {
          InvokeEvent(OnError, e);
        } else OnError(this, e);
      }catch (Exception exception) {
        calvirix.ru trappedException = new calvirix.ru(exception, -1, "An unhandled error occurred in the Error event handler: " + exception.Message);
        obj.Q(trappedException);
      }
    }

  }
  
  ///<summary>
  ///  Fired after the server presents its certificate to the client.
  ///</summary>
  [Description("Fired after the server presents its certificate to the client.")]
  public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
  public delegate void OnSSLServerAuthenticationHandler(object sender, FdmsrcdebitSSLServerAuthenticationEventArgs e);
  ///<summary>
  ///  Fires the <b>OnSSLServerAuthentication</b> event and returns the handler's decision in <paramref name="accept"/>.
  ///</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
  {
    if (OnSSLServerAuthentication != null){
      FdmsrcdebitSSLServerAuthenticationEventArgs e = new FdmsrcdebitSSLServerAuthenticationEventArgs();
      e.Charset = ((calvirix.rP)obj).Z();
      e._CertEncodedB = certEncoded;
      e._CertSubject = certSubject;
      e._CertIssuer = certIssuer;
      e._Status = status;
      e._Accept = accept[0];

      try {
        if (invoker != null & invoker != SynchronizationContext.Current) {
          InvokeEvent(OnSSLServerAuthentication, e);
        } else OnSSLServerAuthentication(this, e);
      }catch (Exception exception) {
        calvirix.ru trappedException = new calvirix.ru(exception, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + exception.Message);
        ReportEventError(trappedException);
        obj.Q(trappedException);
      }
      accept[0] = e._Accept;
    }
  }
  
  ///<summary>
  ///  Shows the progress of the secure connection.
  ///</summary>
  [Description("Shows the progress of the secure connection.")]
  public event OnSSLStatusHandler OnSSLStatus;
  public delegate void OnSSLStatusHandler(object sender, FdmsrcdebitSSLStatusEventArgs e);
  ///<summary>
  ///  Fires the <b>OnSSLStatus</b> event.
  ///</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSSLStatus(string message)
  {
    if (OnSSLStatus != null){
      FdmsrcdebitSSLStatusEventArgs e = new FdmsrcdebitSSLStatusEventArgs();
      e.Charset = ((calvirix.rP)obj).Z();
      e._Message = message;

      try {
        if (invoker != null & invoker != SynchronizationContext.Current) {
          InvokeEvent(OnSSLStatus, e);
        } else OnSSLStatus(this, e);
      }catch (Exception exception) {
        calvirix.ru trappedException = new calvirix.ru(exception, -1, "An unhandled error occurred in the SSLStatus event handler: " + exception.Message);
        ReportEventError(trappedException);
        obj.Q(trappedException);
      }
    }

  }
  
  ///<summary>
  ///  Shows the progress of the FDMS/Datawire connection.
  ///</summary>
  [Description("Shows the progress of the FDMS/Datawire connection.")]
  public event OnStatusHandler OnStatus;
  public delegate void OnStatusHandler(object sender, FdmsrcdebitStatusEventArgs e);
  ///<summary>
  ///  Fires the <b>OnStatus</b> event.
  ///</summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireStatus(string message)
  {
    if (OnStatus != null){
      FdmsrcdebitStatusEventArgs e = new FdmsrcdebitStatusEventArgs();
      e.Charset = ((calvirix.rP)obj).Z();
      e._Message = message;

      try {
        if (invoker != null & invoker != SynchronizationContext.Current) {
          InvokeEvent(OnStatus, e);
        } else OnStatus(this, e);
      }catch (Exception exception) {
        calvirix.ru trappedException = new calvirix.ru(exception, -1, "An unhandled error occurred in the Status event handler: " + exception.Message);
        ReportEventError(trappedException);
        obj.Q(trappedException);
      }
    }

  }
  
  private void ReportEventError(calvirix.ru ce)
  {
    if (OnError != null)
    {
      FdmsrcdebitErrorEventArgs e = new FdmsrcdebitErrorEventArgs();
      e._ErrorCode = ce.u();
      e._Description = ce.F();
      OnError(this, e);
    }
  }
  
  [Browsable(true)]
  [DefaultValue(null)]
  [Description("If set to a valid Control, all event calls are synchronized through it.")]
  public SynchronizationContext InvokeThrough
  {
    get { return this.invoker; }
    set { this.invoker = value; }
  }

  private SynchronizationContext invoker = null;

  private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) { //  used for executing delegates through the message queue.
    lock (syncObj)   //  must ensure that no one else tries to use the fdmsrcdebit object while this event handler fires
    {
      bool finished = false;
      Exception error = null;
      invoker.Post(delegate (object obj) {
        try {
          onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
        }
        catch (Exception ex) {
          error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
        }
        finally {
          finished = true;
        }
      }, null);
      while (!finished)
      {
        calvirix.rL.L(syncObj, 10);  //wait until the posted callback has run
      }
      if (error != null) throw error;
    }
  }
  
  ///<summary>
  ///  Gets or sets an object that can be used to synchronize access to this component.
  ///</summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("Gets or sets an object that can be used to synchronize access to this component.")]
  public object SyncRoot { get { return ((calvirix.rP)obj).R(); } set { obj.I(value); } }

  ///<summary>
  ///  Identifies the merchant application to the Datawire System.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  "NSOFTDIRECTPXML"
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("NSOFTDIRECTPXML")]
  [Category("FDMSRcDebit")]
  [Description("Identifies the merchant application to the Datawire System.")]
  public string ApplicationId
  {
    get
    {
      try
      {
        return this.obj.h();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        ((calvirix.Za)this.obj).F(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  Contains the customer's credit card information.
  ///</summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Category("FDMSRcDebit")]
  [Description("Contains the customer's credit card information.")]
  public CCCard Card
  {
    get
    {
      try
      {
        return (((calvirix.WGt)this.obj).C() == null) ? null : (new CCCard(((calvirix.WGt)this.obj).C()));
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.x(((value == null) ? null : (value.Unwrap())));
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  [Browsable(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  private Boolean ShouldSerializeCard()
  {
    return (this.Card != null);
  }
  
  ///<summary>
  ///  Optional cash back amount to return to the customer.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  ""
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("FDMSRcDebit")]
  [Description("Optional cash back amount to return to the customer.")]
  public string CashBack
  {
    get
    {
      try
      {
        return this.obj.Z();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.Qs(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  Identifies the merchant to the Datawire System.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  ""
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("FDMSRcDebit")]
  [Description("Identifies the merchant to the Datawire System.")]
  public string DatawireId
  {
    get
    {
      try
      {
        return ((calvirix.Za)this.obj).d();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        ((calvirix.Za)this.obj).h(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  The EMV Data returned from a Pin Pad after reading an EMV card.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  ""
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("FDMSRcDebit")]
  [Description("The EMV Data returned from a Pin Pad after reading an EMV card.")]
  public string EMVData
  {
    get
    {
      try
      {
        return this.obj.RA();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.n(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  DUKPT DES encrypted pin block, retrieved from a PIN pad.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  ""
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("FDMSRcDebit")]
  [Description("DUKPT DES encrypted pin block, retrieved from a PIN pad.")]
  public string EncryptedPIN
  {
    get
    {
      try
      {
        return this.obj.RC();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.u(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  The <b>Id</b> assigned by FDMS to identify the merchant or group of merchants.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  ""
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("FDMSRcDebit")]
  [Description("The Id assigned by FDMS to identify the merchant or group of merchants.")]
  public string GroupId
  {
    get
    {
      try
      {
        return this.obj.i();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        ((calvirix.Za)this.obj).T(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  The merchant's industry type.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  FdmsrcdebitIndustryTypes.fditRetail
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue(FdmsrcdebitIndustryTypes.fditRetail)]
  [Category("FDMSRcDebit")]
  [Description("The merchant's industry type.")]
  public FdmsrcdebitIndustryTypes IndustryType
  {
    get
    {
      try
      {
        return (FdmsrcdebitIndustryTypes)(this.obj.SS());
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.SU((int)(value));
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  Clear-text Key Sequence Number retrieved from a PIN pad.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  ""
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("FDMSRcDebit")]
  [Description("Clear-text Key Sequence Number retrieved from a PIN pad.")]
  public string KSN
  {
    get
    {
      try
      {
        return this.obj.RI();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.QY(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  A unique Id used to identify the merchant within the FDMS and Datawire systems.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  ""
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("FDMSRcDebit")]
  [Description("A unique Id used to identify the merchant within the FDMS and Datawire systems.")]
  public string MerchantId
  {
    get
    {
      try
      {
        return this.obj.RX();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.M(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  Used to identify a unique terminal within a merchant location.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  ""
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("FDMSRcDebit")]
  [Description("Used to identify a unique terminal within a merchant location.")]
  public string MerchantTerminalNumber
  {
    get
    {
      try
      {
        return this.obj.s();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.L(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  A merchant assigned order number to uniquely reference the transaction.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  ""
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("FDMSRcDebit")]
  [Description("A merchant assigned order number to uniquely reference the transaction.")]
  public string OrderNumber
  {
    get
    {
      try
      {
        return this.obj.Rv();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.Z(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  This property includes a set of properties related to proxy access.
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Category("FDMSRcDebit")]
  [Description("This property includes a set of properties related to proxy access.")]
  public Proxy Proxy
  {
    get
    {
      try
      {
        return (((calvirix.tC)(this.obj.oJ())) == null) ? null : (new Proxy(((calvirix.tC)(this.obj.oJ()))));
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.hm(((value == null) ? null : (value.Unwrap())));
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

  }
  
  [Browsable(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  private Boolean ShouldSerializeProxy()
  {
    return (this.Proxy != null);
  }
  
  ///<summary>
  ///  A value assigned by the merchant to uniquely reference a transaction and any subsequent related transactions.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  ""
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("FDMSRcDebit")]
  [Description("A value assigned by the merchant to uniquely reference a transaction and any subsequent related transactions.")]
  public string ReferenceNumber
  {
    get
    {
      try
      {
        return this.obj.RB();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.Y(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  Contains the response to an authorization request.
  ///</summary>
  [Browsable(true)]
  [ReadOnly(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Category("FDMSRcDebit")]
  [Description("Contains the response to an authorization request.")]
  public FDMSRcResponse Response
  {
    get
    {
      try
      {
        return (((calvirix.WGi)(this.obj.k())) == null) ? null : (new FDMSRcResponse(((calvirix.WGi)(this.obj.k()))));
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

  }
  
  [Browsable(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  private Boolean ShouldSerializeResponse()
  {
    return false;
  }
  
  ///<summary>
  ///  The type of transaction to reverse.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  FdmsrcdebitReversalTransactionTypes.frttAuthOnly
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue(FdmsrcdebitReversalTransactionTypes.frttAuthOnly)]
  [Category("FDMSRcDebit")]
  [Description("The type of transaction to reverse.")]
  public FdmsrcdebitReversalTransactionTypes ReversalTransactionType
  {
    get
    {
      try
      {
        return (FdmsrcdebitReversalTransactionTypes)(((calvirix.WGt)this.obj).p());
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.w((int)(value));
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  The type of reversal.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  FdmsrcdebitReversalTypes.fdrtFullReversal
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue(FdmsrcdebitReversalTypes.fdrtFullReversal)]
  [Category("FDMSRcDebit")]
  [Description("The type of reversal.")]
  public FdmsrcdebitReversalTypes ReversalType
  {
    get
    {
      try
      {
        return (FdmsrcdebitReversalTypes)(this.obj.n());
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.d((int)(value));
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  Indicates whether the component uses Host Capture (0) or Terminal Capture (1) system.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  FdmsrcdebitSettlementModes.smiHostCapture
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue(FdmsrcdebitSettlementModes.smiHostCapture)]
  [Category("FDMSRcDebit")]
  [Description("Indicates whether the component uses Host Capture (0) or Terminal Capture (1) system.")]
  public FdmsrcdebitSettlementModes SettlementMode
  {
    get
    {
      try
      {
        return (FdmsrcdebitSettlementModes)(this.obj.w());
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.V((int)(value));
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [Category("FDMSRcDebit")]
  [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
  public Certificate SSLAcceptServerCert
  {
    get
    {
      try
      {
        return (((calvirix.mX)(this.obj.Ce())) == null) ? null : (new Certificate(((calvirix.mX)(this.obj.Ce()))));
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.vB(((value == null) ? null : (value.Unwrap())));
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  [Browsable(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  private Boolean ShouldSerializeSSLAcceptServerCert()
  {
    return (this.SSLAcceptServerCert != null);
  }
  
  ///<summary>
  ///  The certificate to be used during SSL negotiation.
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [Category("FDMSRcDebit")]
  [Description("The certificate to be used during SSL negotiation.")]
  public Certificate SSLCert
  {
    get
    {
      try
      {
        return (((calvirix.mX)(this.obj.CI())) == null) ? null : (new Certificate(((calvirix.mX)(this.obj.CI()))));
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.vM(((value == null) ? null : (value.Unwrap())));
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  [Browsable(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  private Boolean ShouldSerializeSSLCert()
  {
    return (this.SSLCert != null);
  }
  
  ///<summary>
  ///  This specifies the SSL/TLS implementation to use.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  FdmsrcdebitSSLProviders.sslpAutomatic
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue(FdmsrcdebitSSLProviders.sslpAutomatic)]
  [Category("FDMSRcDebit")]
  [Description("This specifies the SSL/TLS implementation to use.")]
  public FdmsrcdebitSSLProviders SSLProvider
  {
    get
    {
      try
      {
        return (FdmsrcdebitSSLProviders)(this.obj.CJ());
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.vF((int)(value));
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  The server certificate for the last established connection.
  ///</summary>
  [Browsable(true)]
  [ReadOnly(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Category("FDMSRcDebit")]
  [Description("The server certificate for the last established connection.")]
  public Certificate SSLServerCert
  {
    get
    {
      try
      {
        return (((calvirix.mX)(this.obj.CU())) == null) ? null : (new Certificate(((calvirix.mX)(this.obj.CU()))));
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

  }
  
  [Browsable(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  private Boolean ShouldSerializeSSLServerCert()
  {
    return false;
  }
  
  ///<summary>
  ///  The merchant assigned System Trace Audit Number(STAN).
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  ""
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("FDMSRcDebit")]
  [Description("The merchant assigned System Trace Audit Number(STAN).")]
  public string STAN
  {
    get
    {
      try
      {
        return this.obj.B();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.QV(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  A timeout for the component.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  30
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue(30)]
  [Category("FDMSRcDebit")]
  [Description("A timeout for the component.")]
  public int Timeout
  {
    get
    {
      try
      {
        return ((calvirix.ty)this.obj).B();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.z(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  Third Party Processor Identifier assigned by FDMS.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  ""
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("FDMSRcDebit")]
  [Description("Third Party Processor Identifier assigned by FDMS.")]
  public string TPPID
  {
    get
    {
      try
      {
        return this.obj.RY();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.Qp(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  The transaction amount to be authorized.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  ""
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("FDMSRcDebit")]
  [Description("The transaction amount to be authorized.")]
  public string TransactionAmount
  {
    get
    {
      try
      {
        return this.obj.Y();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.Qd(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  Uniquely identifies the transaction.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  ""
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("FDMSRcDebit")]
  [Description("Uniquely identifies the transaction.")]
  public string TransactionNumber
  {
    get
    {
      try
      {
        return ((calvirix.ZK)this.obj).k();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.o(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  Location of the Datawire server to which transactions are sent.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  "https://staging1.datawire.net/sd/"
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("https://staging1.datawire.net/sd/")]
  [Category("FDMSRcDebit")]
  [Description("Location of the Datawire server to which transactions are sent.")]
  public string URL
  {
    get
    {
      try
      {
        return this.obj.ot();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.hO(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  Additional merchant identification field used when authorizing Visa transactions.
  ///  
  ///<para id="default">Default Value</para>
  ///  <pre>
  ///  ""
  ///  </pre>
  ///</summary>
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [DefaultValue("")]
  [Category("FDMSRcDebit")]
  [Description("Additional merchant identification field used when authorizing Visa transactions.")]
  public string VisaIdentifier
  {
    get
    {
      try
      {
        return this.obj.RJ();
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }
    }

    set
    {
      try
      {
        this.obj.Qu(value);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioFdmsrcdebitException(ex);
      }

    }

  }
  
  ///<summary>
  ///  Sends a balance inquiry for the customer's card.
  ///</summary>
  public void BalanceInquiry() {
    RTKCheck();
    try
    {
      this.obj.vS();

    }
    catch (calvirix.ru ex)
    {
      throw new SyneLioFdmsrcdebitException(ex);
    }
  }

  ///<summary>
  ///  Sets or retrieves a configuration setting.
  ///</summary>
  ///<param name="configurationString">
  ///  The name of the setting to get, or "name=value" to set it.
  ///</param>
  public string Config(string configurationString) {
    if (configurationString == "NodeID") return calvirix.tW.n();
else if (configurationString == "BuildInfo") return "16.0.8479";
else if (configurationString == "MajorVersion") return "16";
else if (configurationString == "LicenseInfo") return calvirix.nt.F(31, typeof(Fdmsrcdebit), rtk, "");
else {
    if (configurationString != null && configurationString.TrimStart(new char[0]).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
      calvirix.nt.U(rtk);
    }
    RTKCheck();
    try {
      return this.obj.j(configurationString);
    } catch (calvirix.ru ex) {
      throw new SyneLioFdmsrcdebitException(ex);
    }
   }
  }

  ///<summary>
  ///  Processes a credit transaction with a card.
  ///</summary>
  public void Credit() {
    RTKCheck();
    try
    {
      this.obj.vn();

    }
    catch (calvirix.ru ex)
    {
      throw new SyneLioFdmsrcdebitException(ex);
    }
  }

  ///<summary>
  ///  Returns the aggregate of the current transaction detail.
  ///</summary>
  public string GetDetailAggregate() {
    RTKCheck();
    try
    {
      return this.obj.vo();

    }
    catch (calvirix.ru ex)
    {
      throw new SyneLioFdmsrcdebitException(ex);
    }
  }

  ///<summary>
  ///  Requests the transaction totals from the host.
  ///</summary>
  public void HostTotals() {
    RTKCheck();
    try
    {
      this.obj.vB();

    }
    catch (calvirix.ru ex)
    {
      throw new SyneLioFdmsrcdebitException(ex);
    }
  }

  ///<summary>
  ///  Interrupts the current operation.
  ///</summary>
  public void Interrupt() {
    RTKCheck();
    try
    {
      this.obj.j();

    }
    catch (calvirix.ru ex)
    {
      throw new SyneLioFdmsrcdebitException(ex);
    }
  }

  ///<summary>
  ///  Resets the component to its initial state.
  ///</summary>
  public void Reset() {
    RTKCheck();
    try
    {
      this.obj.z();

    }
    catch (calvirix.ru ex)
    {
      throw new SyneLioFdmsrcdebitException(ex);
    }
  }

  ///<summary>
  ///  Processes a reversal for either an authorization only or a sale.
  ///</summary>
  public void Reverse() {
    RTKCheck();
    try
    {
      this.obj.vp();

    }
    catch (calvirix.ru ex)
    {
      throw new SyneLioFdmsrcdebitException(ex);
    }
  }

  ///<summary>
  ///  Processes a sales transaction.
  ///</summary>
  public void Sale() {
    RTKCheck();
    try
    {
      this.obj.vf();

    }
    catch (calvirix.ru ex)
    {
      throw new SyneLioFdmsrcdebitException(ex);
    }
  }

  ///<summary>
  ///  Sets the transaction detail from an aggregate.
  ///</summary>
  ///<param name="aggregate">The aggregate value to set.</param>
  public void SetDetailAggregate(string aggregate) {
    RTKCheck();
    try
    {
      this.obj.St(aggregate);

    }
    catch (calvirix.ru ex)
    {
      throw new SyneLioFdmsrcdebitException(ex);
    }
  }


}
}
