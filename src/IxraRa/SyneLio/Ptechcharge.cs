/*
 * A card-payment component that keeps merchant, customer and transaction settings and forwards
 * each property read, write and operation to one inner calvirix.Wyb engine held in obj. Properties
 * are thin getter/setter pairs on that engine, and each wraps a caught calvirix.ru in
 * SyneLioPtechchargeException. Operations and Config first call RTKCheck, which passes the runtime
 * key on once per instance. The public Fire methods build event arguments and run handlers inline
 * or through the InvokeThrough context. A handler exception becomes a calvirix.ru that goes to
 * ((calvirix.rP)obj).Q and, for every event but OnError, to OnError as well.
 */
namespace IxraRa.SyneLio {
  using System;
  using System.Runtime.InteropServices;
  using System.ComponentModel;
  using System.Threading;
  using System.Net.Sockets;
  using System.Security.Cryptography;
  using System.Security.Cryptography.X509Certificates;
  using System.Resources;
  using calvirix;

  /// <summary>
  /// LicenseManager.Validate calls for this type are answered by PtechchargeExtraValues.
  /// OnSSLStatus is the event the designer opens by default.
  /// </summary>
  [LicenseProvider(typeof(PtechchargeExtraValues))]
  [DefaultEvent("OnSSLStatus")]
  public class Ptechcharge : System.ComponentModel.Component, calvirix.WaL, calvirix.vi {
    /// <summary>
    /// Created once in the constructor with this instance and syncObj. Some calls cast it to
    /// calvirix.rP or calvirix.WyZ, and that cast selects a different member than the same call on
    /// obj would.
    /// </summary>
    calvirix.Wyb obj;
    /// <summary>
    /// Created before the engine because the engine's constructor takes it. InvokeEvent also locks
    /// on it and passes it to calvirix.rL.L while it waits.
    /// </summary>
    private object syncObj;
    /// <summary>
    /// Static, so every instance uses the same key for LockContext and UnlockContext.
    /// LicenseManager only unlocks with the object that locked it.
    /// </summary>
    private static readonly object licenseManagerLock = new object();
    /// <summary>
    /// Runtime key. It comes from the constructor argument or the RuntimeLicense setter, and the
    /// RuntimeLicense getter fills it lazily. Null or empty means no key is held.
    /// </summary>
    private string rtk;
    /// <summary>
    /// Set only on the constructor's last licensing path, and disposed in MyDispose.
    /// </summary>
    System.ComponentModel.License lob = null;
    /// <summary>
    /// GetHttpContext returns this when it is non-null and otherwise falls back to
    /// GetHttpContextBase. Any exception becomes null, so the constructor's branch test cannot
    /// throw from here.
    /// </summary>
    private static object httpCtx = null ;
    private static object GetHttpContext() {
      try {
        return httpCtx ?? GetHttpContextBase();
      } catch {
        return null;
      }
    }
    private static object GetHttpContextBase() { return null; }

    /// <summary>
    /// Chains with no container and no key, so licensing goes through LicenseManager rather than
    /// RTKCheck.
    /// </summary>
    public Ptechcharge() : this(null, null) {
      
    }

    /// <summary>
    /// With a key, the constructor stores it and calls RTKCheck at once instead of using
    /// LicenseManager.
    /// </summary>
    public Ptechcharge(string rtk) : this(null, rtk) {
    
    }

    /// <summary>
    /// Adds the component to the container but takes no key.
    /// </summary>
    public Ptechcharge(System.ComponentModel.IContainer container) : this(container, null) {
    }

   /// <summary>
   /// Set true only after calvirix.nt.l returns, so that call runs at most once per instance. If it
   /// throws, the flag stays false and the next operation tries again. Assigning RuntimeLicense
   /// later does not clear the flag.
   /// </summary>
   private  bool rtk_pass = false;

    /// <summary>
    /// All other constructors end here. Setup order matters: container registration first, then the
    /// engine with its defaults, then licensing.
    /// </summary>
    public Ptechcharge(System.ComponentModel.IContainer container, string rtk) {

      // Registering first lets the container dispose this component together with its other
      // components.
      if (container != null) container.Add(this);
      
      // A calvirix.ru thrown while the engine is built or seeded is swallowed, and licensing still
      // runs. If the Wyb constructor itself throws, obj stays null, which is why MyDispose tests
      // it.
      try {
        // Must exist before the engine, which receives it.
        syncObj = new object();
        obj = new calvirix.Wyb(this, syncObj);
        
        ((calvirix.rP)obj).V("SyneLio");
        ((calvirix.rP)obj).E("8479");
        
        // Each call below is a public property's setter call, so the starting state matches the
        // DefaultValue attributes. For example, obj.V("7") is what ECI's setter calls and
        // obj.z(60) is Timeout's. A designer can therefore leave unchanged properties out of
        // generated code.
        obj.i("");
        obj.g("");
        obj.w("");
        obj.s("");
        obj.J("");
        obj.Q("");
        // Integer zeros seed the enum and number properties: p for DuplicateChecking, Z for
        // GoodsIndicator, Sj for IndustryType, bh for PINCapability, bX for SequenceNumber, bD for
        // SettlementMode and vF for SSLProvider.
        obj.p(0);
        obj.V("7");
        obj.Z(0);
        obj.bt("");
        obj.Sj(0);
        obj.bb("");
        obj.bu("");
        obj.bF("");
        obj.bh(0);
        obj.Sm("");
        obj.bX(0);
        // Same string as the Server property's DefaultValue, set through bi as Server's setter
        // does.
        obj.bi( "https://netconnect1.chasepaymentech.com/NetConnect/controller");
        obj.bg("");
        obj.bD(0);
        obj.vF(0);
        obj.br("");
        obj.z(60);
        obj.bw("");
        obj.bc("");
      } catch (calvirix.ru) {
      }

      // There are three licensing paths. With an explicit key, it is stored and checked right
      // away. With a web context at runtime, the type is validated under a temporary calvirix.nb
      // license context and any failure is ignored. Otherwise LicenseManager.Validate runs
      // normally, and the license it returns is kept in lob so it can be disposed. Only this last
      // path lets a validation exception leave the constructor.
      if (rtk != null) { this.rtk = rtk; RTKCheck(); }
      else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
        // CurrentContext is process-wide, so locking on the LicenseManager type keeps two
        // instances from swapping it at the same time.
        lock (typeof(System.ComponentModel.LicenseManager)) {
          // Saved so the finally block can put it back whether validation succeeds or throws.
          System.ComponentModel.LicenseContext savedContext = System.ComponentModel.LicenseManager.CurrentContext;
          try {
            // The context is replaced before LockContext is called. While locked, LicenseManager
            // refuses any change to CurrentContext until UnlockContext receives the same object.
            System.ComponentModel.LicenseManager.CurrentContext = new calvirix.nb(); System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
            // The returned license is discarded on this path, so lob stays null.
            System.ComponentModel.LicenseManager.Validate(typeof(IxraRa.SyneLio.Ptechcharge), this);
          } catch (System.Exception) {
          } finally { System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock); System.ComponentModel.LicenseManager.CurrentContext = savedContext; }
        }
      }
      else { lob = System.ComponentModel.LicenseManager.Validate(typeof(IxraRa.SyneLio.Ptechcharge), this); }
      
    }

    /// <summary>
    /// The getter always returns the fixed build text, and the setter discards the value. Assigning
    /// About therefore never changes what it reports.
    /// </summary>
    [DefaultValue("Northwind Gateway SDK 2016 - www.northwind-gateway.example")]
    [ParenthesizePropertyName(true)]
    [Description("Information about the component. Click to visit the product web page.")]
    [Editor("IxraRa.SyneLio.AboutPtechchargeTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public string About {
      get { return "Northwind Gateway SDK 2016 [Build 8479]"; }
      set { }
    }

    /// <summary>
    /// Hidden from the property grid, but its value is written out by the designer as content.
    /// </summary>
    [DefaultValue("")]
    [Category("PTechCharge")]
    [Description("Runtime license key (derived automatically from the development license).")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public string RuntimeLicense {
      // A stored non-empty key is returned as is. Otherwise calvirix.nt.h is asked with 49 and
      // this type, and whatever it returns, null included, is stored. Exceptions are swallowed and
      // null reads back as "", so each read retries while no key is held.
      get { if (rtk != null && rtk.Length > 0) return rtk; else { 
        try { int licenseStatus = 0; rtk = calvirix.nt.h(49, typeof(IxraRa.SyneLio.Ptechcharge), ref licenseStatus); } catch (System.Exception) { }
         return rtk ?? "";
      } }
      // A null or empty value is ignored and the previous key stays. The value "-" passes this
      // test and is stored briefly, then the next statement sets rtk to null. So "-" is how a
      // caller clears the key.
      set { if (value != null && value.Length > 0) {
          rtk = value;
        }
         if (value == "-") rtk = null;
      }
    }
    /// <summary>
    /// Called at the start of every operation and of Config, except Config's four fixed keys. It
    /// passes rtk, possibly null, to calvirix.nt.l with 49 and this type.
    /// </summary>
    private void RTKCheck() { 
if (!rtk_pass)  { calvirix.nt.l(49, typeof(IxraRa.SyneLio.Ptechcharge), rtk); rtk_pass = true; } } 

    /// <summary>
    /// lob is set to null after disposal, so a second Dispose does not dispose it again. obj keeps
    /// its reference after Dispose is called on it.
    /// </summary>
    private void MyDispose() {
      if (lob != null) { lob.Dispose(); lob = null; }
      if (obj != null) obj.Dispose();
    }
    /// <summary>
    /// The finally block makes base.Dispose run even if releasing the engine or license throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      } finally {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// One delegate per event. Each receives this component as sender and its own argument class.
    /// </summary>
    public delegate void OnDataPacketInHandler(object sender, PtechchargeDataPacketInEventArgs e);
    public delegate void OnDataPacketOutHandler(object sender, PtechchargeDataPacketOutEventArgs e);
    public delegate void OnErrorHandler(object sender, PtechchargeErrorEventArgs e);
    public delegate void OnSSLServerAuthenticationHandler(object sender, PtechchargeSSLServerAuthenticationEventArgs e);
    public delegate void OnSSLStatusHandler(object sender, PtechchargeSSLStatusEventArgs e);

    [Description("Fired when receiving a data packet from the transaction server.")]
    public event OnDataPacketInHandler OnDataPacketIn;
    /// <summary>
    /// Every Fire method follows the same pattern. With no subscribers it does nothing. Otherwise
    /// it builds arguments stamped with the engine's Charset and runs the handler. A handler
    /// exception is wrapped rather than passed back to the caller.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketIn(byte[] dataPacket) {
      // The arguments are only built when someone has subscribed.
      if (this.OnDataPacketIn != null) { PtechchargeDataPacketInEventArgs e = new PtechchargeDataPacketInEventArgs();
        // Charset is read from the engine at the moment the event fires, so a later change does
        // not affect arguments already built.
        e.Charset = ((calvirix.rP)obj).Z();
 e._DataPacketB = dataPacket;
        
        try {
          // The handler is marshalled only when InvokeThrough is set and differs from the current
          // thread's context. When that context is already current, or none is set, the handler
          // runs inline on this thread.
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) { InvokeEvent(OnDataPacketIn, e); }
          else this.OnDataPacketIn(this, e);
        }
        catch (System.Exception ex) {
          // Code -1 and a message prefix naming the event identify the failing handler. OnError is
          // raised first, then the engine receives the exception through Q. Nothing is rethrown to
          // whoever called the Fire method.
          calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
          ReportEventError(ce);
          ((calvirix.rP)obj).Q(ce);
        }
        
      }
    }
    [Description("Fired when sending a data packet to the transaction server.")]
    public event OnDataPacketOutHandler OnDataPacketOut;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketOut(byte[] dataPacket) {
      // Same dispatch and error handling as FireDataPacketIn, for outgoing packets.
      if (this.OnDataPacketOut != null) { PtechchargeDataPacketOutEventArgs e = new PtechchargeDataPacketOutEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
 e._DataPacketB = dataPacket;
        
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) { InvokeEvent(OnDataPacketOut, e); }
          else this.OnDataPacketOut(this, e);
        }
        catch (System.Exception ex) {
          // Reported through OnError and then handed to the engine, as for incoming packets.
          calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
          ReportEventError(ce);
          ((calvirix.rP)obj).Q(ce);
        }
        
      }
    }
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      // Builds the error arguments directly from the code and text it was given.
      if (this.OnError != null) { PtechchargeErrorEventArgs e = new PtechchargeErrorEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
 e._ErrorCode = errorCode;
 e._Description = description;
        
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) { InvokeEvent(OnError, e); }
          else this.OnError(this, e);
        }
        catch (System.Exception ex) {
          // Unlike the other Fire methods, this one does not call ReportEventError. The handler
          // that just failed is OnError itself, and raising it again would rerun that handler.
          calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
          ((calvirix.rP)obj).Q(ce);
        }
        
      }
    }
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    /// <summary>
    /// accept is a one-element in/out array. accept[0] seeds the argument's accept flag, the
    /// handler may change it, and the result is written back. An empty array throws at the read,
    /// before any handler runs.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (this.OnSSLServerAuthentication != null) { PtechchargeSSLServerAuthenticationEventArgs e = new PtechchargeSSLServerAuthenticationEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
 e._CertEncodedB = certEncoded;
 e._CertSubject = certSubject;
 e._CertIssuer = certIssuer;
 e._Status = status;
 // Only the first element is read, so extra elements are ignored.
 e._Accept = accept[0];
        
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) { InvokeEvent(OnSSLServerAuthentication, e); }
          else this.OnSSLServerAuthentication(this, e);
        }
        catch (System.Exception ex) {
          calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
          ReportEventError(ce);
          ((calvirix.rP)obj).Q(ce);
        }
        
        // Written back after the try/catch, so a value the handler set before throwing is still
        // returned to the caller.
        accept[0] = e._Accept;
      }
    }
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      // Carries only a status message, with the usual dispatch and error handling.
      if (this.OnSSLStatus != null) { PtechchargeSSLStatusEventArgs e = new PtechchargeSSLStatusEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
 e._Message = message;
        
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) { InvokeEvent(OnSSLStatus, e); }
          else this.OnSSLStatus(this, e);
        }
        catch (System.Exception ex) {
          calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
          ReportEventError(ce);
          ((calvirix.rP)obj).Q(ce);
        }
        
      }
    }
    
    /// <summary>
    /// Turns a wrapped handler exception into an OnError call. The code and text come from ce.u()
    /// and ce.F(). This call always runs inline, whatever InvokeThrough is set to.
    /// </summary>
    private void ReportEventError(calvirix.ru ce) {
      if (this.OnError != null) {
        PtechchargeErrorEventArgs e = new PtechchargeErrorEventArgs();
        e._ErrorCode = ce.u();
        e._Description = ce.F();
        this.OnError(this, e);
      }
    }

    /// <summary>
    /// Null means every handler runs on the thread that called the Fire method.
    /// </summary>
    private SynchronizationContext invoker;

    /// <summary>
    /// Any SynchronizationContext is accepted with no check. Setting it to null restores inline
    /// dispatch.
    /// </summary>
    [DefaultValue((string)null)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    [Browsable(true)]
    public System.Threading.SynchronizationContext InvokeThrough {
      get { return invoker; }
      set { invoker = value; }
    }
    /// <summary>
    /// Runs the handler on the InvokeThrough context and blocks the calling thread until it
    /// finishes, so handlers can change the event arguments before the caller reads them back. The
    /// Post callback sets finished in a finally block, so the wait also ends when the handler
    /// throws. A handler exception is captured on the target context and rethrown here, on the
    /// calling thread.
    /// </summary>
    private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
      // Holding syncObj means that only one marshalled event at a time waits here. finished and
      // error are locals captured by the posted delegate, and they are the only way the two
      // threads exchange the result.
      lock (syncObj) {
        bool finished = false;
        System.Exception error = null;
        invoker.Post(
          delegate { 
            // DynamicInvoke wraps handler exceptions in TargetInvocationException. The next line
            // unwraps them, so the Fire method's message shows the handler's own text.
            try { onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs}); }
            catch (System.Exception ex) { error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; }
            finally { finished = true; }
          }, null
        );
        while (!finished) calvirix.rL.L(syncObj, 10);
        // Rethrown inside the Fire method's try block, whose catch wraps it in a calvirix.ru as
        // for an inline handler.
        if (error != null) throw error;
      }
    }

    /// <summary>
    /// The getter goes through the calvirix.rP cast, so it binds to a different member than the
    /// obj.R() that CustomerZip reads. The setter calls obj.I directly.
    /// </summary>
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public object SyncRoot {
      get {
        return ((calvirix.rP)obj).R();
      }
      set {
        obj.I(value);
      }
    }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Description("Contains the customer's credit card information.")]
    [Category("PTechCharge")]
    public IxraRa.SyneLio.CCCard Card {
      get {
        
        try {
          calvirix.Wby card = obj.ob();
          return card != null ? new IxraRa.SyneLio.CCCard(card) : null;
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          obj.SH(value != null ? value.Unwrap() : null);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeCard() {
      return Card != null;
    }

    
    [Description("Merchant configuration property, assigned by Paymentech.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Browsable(true)]
    public string ClientNumber {
      // Every property below follows this pattern. Only calvirix.ru is caught and rethrown as
      // SyneLioPtechchargeException. Any other exception passes through unchanged, and values
      // reach the engine without checks here.
      get {
        
        try {
          return this.obj.k();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.i(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("The customer's billing address.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Browsable(true)]
    public string CustomerAddress {
      get {
        
        try {
          return this.obj.o();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.g(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("Customer's zip code (or postal code if outside of the USA).")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Browsable(true)]
    public string CustomerZip {
      get {
        
        try {
          return this.obj.R();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.w(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("Optional cash back amount for debit transactions.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Browsable(true)]
    public string DebitCashBack {
      // obj.Q() with no argument reads DebitCashBack, while obj.Q(string) is DebitPIN's setter.
      // Engine members are told apart only by their parameters, so a changed argument silently
      // changes the property.
      get {
        
        try {
          return this.obj.Q();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.s(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("Clear-text Key Sequence Number, used for Debit transactions.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Browsable(true)]
    public string DebitKSN {
      get {
        
        try {
          return this.obj.T();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.J(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("DUKPT DES encrypted PIN block, used for Debit transactions.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Browsable(true)]
    public string DebitPIN {
      get {
        
        try {
          return this.obj.L();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.Q(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("Indicates whether duplicate checking is enabled.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(IxraRa.SyneLio.PtechchargeDuplicateCheckings.duDoNotSendIndicator)]
    [Browsable(true)]
    public PtechchargeDuplicateCheckings DuplicateChecking {
      // The engine's int is cast without a check, so an undefined number still comes back as an
      // enum value. The setter casts back the same way.
      get {
        
        try {
          return (PtechchargeDuplicateCheckings)this.obj.C();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.p((int)value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    [Description("Electronic Commerce Indicator.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("7")]
    [Browsable(true)]
    public string ECI {
      // Defaults to "7", the value the constructor seeds through V. obj.V() without an argument is
      // MerchantNumber's getter.
      get {
        
        try {
          return this.obj.E();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.V(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("Indicates the type of goods being sold by an e-Commerce merchant.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(IxraRa.SyneLio.PtechchargeGoodsIndicators.giPhysicalGoods)]
    [Browsable(true)]
    public PtechchargeGoodsIndicators GoodsIndicator {
      // Reads with obj.p() but writes with obj.Z(int). obj.p(int) belongs to DuplicateChecking,
      // and obj.Z() to SequenceNumber.
      get {
        
        try {
          return (PtechchargeGoodsIndicators)this.obj.p();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.Z((int)value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("Gratuity amount for restaurant industry transactions.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Browsable(true)]
    public string GratuityAmount {
      // The calvirix.WyZ cast is needed: a plain obj.F() is Level2Data's getter and returns an
      // engine object, not this string.
      get {
        
        try {
          return ((calvirix.WyZ)this.obj).F();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.bt(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("Determines the merchant's industry type.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(IxraRa.SyneLio.PtechchargeIndustryTypes.pitRetail)]
    [Browsable(true)]
    public PtechchargeIndustryTypes IndustryType {
      get {
        
        try {
          return (PtechchargeIndustryTypes)this.obj.u();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.Sj((int)value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("Merchant-generated invoice number.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Browsable(true)]
    public string InvoiceNumber {
      get {
        
        try {
          return this.obj.M();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.bb(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("Supplies extra information for Commercial or Purchasing cards.")]
    [Category("PTechCharge")]
    [Browsable(true)]
    public IxraRa.SyneLio.PTechLevel2 Level2Data {
      // Content visibility makes the designer write the wrapper's own properties. Each read builds
      // a new PTechLevel2 around the engine object.
      get {
        
        try {
          calvirix.Wyi level2 = this.obj.F();
          return level2 != null ? new IxraRa.SyneLio.PTechLevel2(level2) : null;
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.o(value != null ? value.Unwrap() : null);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeLevel2Data() {
      return Level2Data != null;
    }

    
    [Description("A unique number used to identify the merchant, assigned by Paymentech.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Browsable(true)]
    public string MerchantNumber {
      get {
        
        try {
          return this.obj.V();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.bu(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("Password for authentication with the NetConnect Server .")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Browsable(true)]
    public string Password {
      // obj.g() reads the password, while obj.g(string) is CustomerAddress's setter. The password
      // is written through bF.
      get {
        
        try {
          return this.obj.g();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.bF(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("Indicates if the terminal device supports a PIN pad.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(IxraRa.SyneLio.PtechchargePINCapabilities.ppUnknown)]
    [Browsable(true)]
    public PtechchargePINCapabilities PINCapability {
      get {
        
        try {
          return (PtechchargePINCapabilities)this.obj.h();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.bh((int)value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("Merchant-generated reference number, used for reversals.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Browsable(true)]
    public string POSRetrievalNumber {
      get {
        
        try {
          return this.obj.Sq();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.Sm(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    [Description("This property includes a set of properties related to proxy access.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    public IxraRa.SyneLio.Proxy Proxy {
      // Each read wraps the engine's proxy settings in a new Proxy instance, and a null value is
      // passed to the engine unchanged.
      get {
        
        try {
          calvirix.tC proxy = this.obj.oJ();
          return proxy != null ? new IxraRa.SyneLio.Proxy(proxy) : null;
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.hm(value != null ? value.Unwrap() : null);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() {
      return Proxy != null;
    }

    
    [Description("Contains the response to an authorization.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [ReadOnly(true)]
    [Browsable(true)]
    public IxraRa.SyneLio.PTechChargeResponse Response {
      // Read-only, with a new wrapper on each read. ShouldSerializeResponse returns false, so it
      // is never written into designer code.
      get {
        
        try {
          calvirix.WyP response = this.obj.n();
          return response != null ? new IxraRa.SyneLio.PTechChargeResponse(response) : null;
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeResponse() {
      return false;
    }
    [Description("Sequence number of the transaction.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(0)]
    [Browsable(true)]
    public int SequenceNumber {
      // Read through obj.Z(), the argument-free form of the call that GoodsIndicator's setter uses
      // with an int.
      get {
        
        try {
          return this.obj.Z();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.bX(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("The URL for the PaymenTech NetConnect server.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("https://netconnect1.chasepaymentech.com/NetConnect/controller")]
    [Browsable(true)]
    public string Server {
      // Starts as the DefaultValue string, because the constructor seeds it through bi.
      get {
        
        try {
          return this.obj.Wk();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.bi(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("Used for restaurant transactions: Id number of the server (waiter/waitress) making the transaction.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Browsable(true)]
    public string ServerNumber {
      get {
        
        try {
          return this.obj.WW();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.bg(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("Indicates whether the component uses Paymentech's Host Capture (0) or Terminal Capture (1) system.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(IxraRa.SyneLio.PtechchargeSettlementModes.smHostCapture)]
    [Browsable(true)]
    public PtechchargeSettlementModes SettlementMode {
      // The enum is cast from the engine's int without a range check, as for the other enum
      // properties.
      get {
        
        try {
          return (PtechchargeSettlementModes)this.obj.Wo();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.bD((int)value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public IxraRa.SyneLio.Certificate SSLAcceptServerCert {
      // A certificate supplied here is wrapped and unwrapped like Card. A null value clears it in
      // the engine.
      get {
        
        try {
          calvirix.mX cert = this.obj.Ce();
          return cert != null ? new IxraRa.SyneLio.Certificate(cert) : null;
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.vB(value != null ? value.Unwrap() : null);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
      return SSLAcceptServerCert != null;
    }
    [Description("The certificate to be used during SSL negotiation.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public IxraRa.SyneLio.Certificate SSLCert {
      get {
        
        try {
          calvirix.mX cert = this.obj.CI();
          return cert != null ? new IxraRa.SyneLio.Certificate(cert) : null;
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.vM(value != null ? value.Unwrap() : null);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {
      return SSLCert != null;
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("This specifies the SSL/TLS implementation to use.")]
    [Category("PTechCharge")]
    [DefaultValue(IxraRa.SyneLio.PtechchargeSSLProviders.sslpAutomatic)]
    [Browsable(true)]
    public PtechchargeSSLProviders SSLProvider {
      get {
        
        try {
          // The constructor seeds 0 through vF.
          return (PtechchargeSSLProviders)this.obj.CJ();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.vF((int)value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("The server certificate for the last established connection.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [ReadOnly(true)]
    [Browsable(true)]
    public IxraRa.SyneLio.Certificate SSLServerCert {
      // Read-only certificate from the last connection, wrapped in a new Certificate on each read.
      // ShouldSerializeSSLServerCert returns false, so the designer never stores it.
      get {
        
        try {
          calvirix.mX cert = this.obj.CU();
          return cert != null ? new IxraRa.SyneLio.Certificate(cert) : null;
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
      return false;
    }

    
    [Description("Terminal number assigned by Paymentech.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Browsable(true)]
    public string TerminalNumber {
      get {
        
        try {
          return this.obj.WR();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.br(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("A timeout for the component.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(60)]
    [Browsable(true)]
    public int Timeout {
      // No range check is made here, so zero or a negative number goes to the engine as given. The
      // constructor seeds 60 through z, while z() with no argument is Reset.
      get {
        
        try {
          return this.obj.B();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.z(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("Purchase amount for an authorization.")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Browsable(true)]
    public string TransactionAmount {
      get {
        
        try {
          // The amount is a string and is passed as typed, with no numeric parsing here.
          return this.obj.WQ();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.bw(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }
    
    [Description("UserId for authentication with the NetConnect Server .")]
    [Category("PTechCharge")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Browsable(true)]
    public string UserId {
      get {
        
        try {
          return this.obj.WX();
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
      set {
        
        try {
          this.obj.bc(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioPtechchargeException(e);
        }
      }
    }

    
    /// <summary>
    /// RTKCheck sits outside the try block, so an exception it raises is not wrapped in
    /// SyneLioPtechchargeException. The same holds for every operation below.
    /// </summary>
    public void AuthOnly() {
      RTKCheck();
      
      try {
        this.obj.Rh();
      }
      catch (calvirix.ru e) {
        throw new SyneLioPtechchargeException(e);
      }
    }
    
    /// <summary>
    /// approvalCode goes to the engine unchanged, null included.
    /// </summary>
    public void Capture(string approvalCode) {
      RTKCheck();
      
      try {
        this.obj.um(approvalCode);
      }
      catch (calvirix.ru e) {
        throw new SyneLioPtechchargeException(e);
      }
    }
    
    /// <summary>
    /// These four keys must match the whole string exactly and are case-sensitive. They are
    /// answered before RTKCheck and without calling the engine, so they work even before the key
    /// check has run.
    /// </summary>
    public string Config(string configurationString) {
      if (configurationString == "NodeID") return calvirix.tW.n();
      else if (configurationString == "BuildInfo") return "16.0.8479";
      else if (configurationString == "MajorVersion") return "16";
      else if (configurationString == "LicenseInfo") return calvirix.nt.F(49, typeof(IxraRa.SyneLio.Ptechcharge), rtk, "");
      // The prefix test ignores leading blanks and case, and an '=' is also required after
      // position 0. " usefipscompliantapi=true" calls nt.U with the key, but "UseFIPSCompliantAPI"
      // alone does not. In both cases the string then goes on to the engine.
      if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) { calvirix.nt.U(rtk); }
      RTKCheck();
      
      try {
        // Every other string, null included, goes to obj.j(string), and its result is returned.
        // obj.j() with no argument is Interrupt.
        return this.obj.j(configurationString);
      }
      catch (calvirix.ru e) {
        throw new SyneLioPtechchargeException(e);
      }
    }
    
    public void Credit() {
      RTKCheck();
      
      try {
        this.obj.RZ();
      }
      catch (calvirix.ru e) {
        throw new SyneLioPtechchargeException(e);
      }
    }
    
    /// <summary>
    /// Returns the engine's string as is.
    /// </summary>
    public string GetDetailAggregate() {
      RTKCheck();
      
      try {
        return this.obj.QW();
      }
      catch (calvirix.ru e) {
        throw new SyneLioPtechchargeException(e);
      }
    }
    
    /// <summary>
    /// Goes through RTKCheck like the other operations before calling the engine.
    /// </summary>
    public void Interrupt() {
      RTKCheck();
      
      try {
        this.obj.j();
      }
      catch (calvirix.ru e) {
        throw new SyneLioPtechchargeException(e);
      }
    }
    
    public void Reset() {
      RTKCheck();
      
      try {
        // obj.z() with no argument is Reset, while obj.z(int) is Timeout's setter.
        this.obj.z();
      }
      catch (calvirix.ru e) {
        throw new SyneLioPtechchargeException(e);
      }
    }
    
    public void Sale() {
      RTKCheck();
      
      try {
        this.obj.Rb();
      }
      catch (calvirix.ru e) {
        throw new SyneLioPtechchargeException(e);
      }
    }
    
    public void VoidTransaction(string retrievalNumberToVoid, string lastRetrievalNumber) {
      RTKCheck();
      
      try {
        // The void target comes first and the last retrieval number second, in the same order as
        // the parameters.
        this.obj.k(retrievalNumberToVoid, lastRetrievalNumber);
      }
      catch (calvirix.ru e) {
        throw new SyneLioPtechchargeException(e);
      }
    }
  }
}
