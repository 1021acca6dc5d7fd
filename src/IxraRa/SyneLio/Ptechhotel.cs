/*
 * Wraps an inner engine object in a .NET Component that exposes card-authorization settings,
 * transaction methods and events to code and to the designer. The constructor creates the engine
 * `obj` with this component and a per-instance `syncObj`, seeds its settings, and then either
 * checks a supplied runtime key or validates a license through LicenseManager. Properties and
 * methods forward to `obj` and turn its `ru` errors into SyneLioPtechhotelException; each
 * transaction method runs RTKCheck first. The Fire methods, hidden from the editor, build event
 * arguments and call handlers either directly or through InvokeThrough. Handler exceptions are
 * routed to the Error event and to `obj`. Dispose releases the license and `obj`.
 */
namespace IxraRa.SyneLio {
  using System;
  using System.ComponentModel;
  using System.Threading;
  using calvirix;

  /// <summary>
  ///   The Ptechhotel component is an SDK for communicating with Payment.  
  /// </summary>
  [DefaultEventAttribute("OnSSLStatus")]
  [LicenseProviderAttribute(typeof(PtechhotelExtraValues))]
  public class Ptechhotel : Component, Wai, vi {
    #region Members
    /// <summary>
    /// Shared by all instances. It is passed to both LockContext and UnlockContext, so only code
    /// holding this same object can release the license context locked in the constructor.
    /// </summary>
    private static readonly object licenseManagerLock = new object();
    /// <summary>
    /// When non-null, GetHttpContext returns this value instead of calling GetHttpContextBase.
    /// </summary>
    private static object httpCtx = null;
    /// <summary>
    /// Disposes the license kept in `lob`, then `obj`. `lob` is set to null so that a second call
    /// does not dispose the license again.
    /// </summary>
    private void MyDispose() {
      if(lob != null) {
        lob.Dispose();
        lob = null;
      }
      if(obj != null) obj.Dispose();
    }

    /// <summary>
    /// MyDispose runs whatever the value of `disposing`. The finally makes sure base.Dispose, which
    /// takes the component out of its container, still runs if disposing `lob` or `obj` throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose(); 
      } finally {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Inner engine created in the constructor. Properties, methods, the Fire methods and Dispose
    /// all go through it.
    /// </summary>
    private WyO obj;
    /// <summary>
    /// Returns httpCtx when it is set, otherwise the result of GetHttpContextBase. Any exception
    /// yields null, and a null result keeps the constructor out of the context-swapping license
    /// branch.
    /// </summary>
    static private object GetHttpContext() {
      try {
          return httpCtx != null ? httpCtx : (object)GetHttpContextBase();
      }
      catch {
          return null;
      }
    }
    /// <summary>
    /// Always returns null, so GetHttpContext is non-null only when httpCtx is.
    /// </summary>
    static private object GetHttpContextBase() {
      return null;
    }

    /// <summary>
    /// Lock object created per instance and handed to `obj`. InvokeEvent locks on it while waiting
    /// for a posted handler to finish.
    /// </summary>
    private object syncObj;

    /// <summary>
    /// Each shorter constructor delegates to the two-argument constructor, passing null for the
    /// missing container or key.
    /// </summary>
    public Ptechhotel() :
        this(null, (string)null) {
    }

    public Ptechhotel(string rtk) :
        this(null, rtk) {
    }

    public Ptechhotel(System.ComponentModel.IContainer container) :
        this(container, (string)null) {
    }

    /// <summary>
    /// Set by RTKCheck once its key check returns, so that check runs at most once per instance.
    /// </summary>
    private bool rtk_pass = false;
    public Ptechhotel(System.ComponentModel.IContainer container, string rtk) {
      // The component is added to the container first, so it is sited even if later setup fails.
      if(container != null) container.Add(this);
      // Seeds `obj` through the same members that the matching property setters call, with values
      // equal to the string and integer DefaultValue attributes. For example, 60 goes to `z` for
      // Timeout and the server address goes to `bi` for Server.
      try {
        syncObj = new object();
        obj = new WyO(this, syncObj);
        ((rP)obj).V("SyneLio");
        ((rP)obj).E("8479");
        obj.i( "");
        obj.g( "");
        obj.w( "");
        obj.bb( "");
        obj.bu( "");
        obj.bF( "");
        obj.bh( 0);
        obj.Sm( "");
        obj.bX( 0);
        obj.bi("https://netconnect1.chasepaymentech.com/NetConnect/controller");
        obj.vF( 0);
        obj.br( "");
        obj.z( 60);
        obj.bw( "");
        obj.bc( "");
      } catch(ru) {}
      // A non-null key takes this branch, even an empty one. It is checked at once through
      // RTKCheck and LicenseManager is not consulted.
      if (rtk != null) {
        this.rtk = rtk;
        RTKCheck();
      }
      else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {        
        // Locking on the LicenseManager type object keeps concurrent constructors on this path
        // from interleaving their swaps of the process-wide CurrentContext.
        lock(typeof(System.ComponentModel.LicenseManager)) {
          System.ComponentModel.LicenseContext currentContext = System.ComponentModel.LicenseManager.CurrentContext;
          try {
            // CurrentContext is assigned before LockContext because, once locked, LicenseManager
            // refuses any change to CurrentContext until UnlockContext is called with the same
            // object.
            System.ComponentModel.LicenseManager.CurrentContext = new nb();
            System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
            // The returned license is not stored in `lob` here. Any failure, including
            // LicenseException, is caught, so construction completes on this path either way.
            System.ComponentModel.LicenseManager.Validate(typeof(Ptechhotel), this);
          }
          catch (Exception) {
          }
          finally {
            // Unlocking must come before restoring `currentContext`. In the reverse order the
            // assignment would throw, because the context would still be locked.
            System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
            System.ComponentModel.LicenseManager.CurrentContext = currentContext;
          }
        }
      }
      else {
        // LicenseManager.Validate throws LicenseException when no valid license is granted, which
        // fails construction. The returned license is kept in `lob` for MyDispose to dispose.
        lob = System.ComponentModel.LicenseManager.Validate(typeof(Ptechhotel), this);
      }
    }

    private System.ComponentModel.License lob;
    [DefaultValue("Sample Vendor SDK 2016 - www.sdkvendor.example")]
    [ParenthesizePropertyName(true)]
    [Description("Information about the component. Click to visit the product web page.")]
    [EditorAttribute("IxraRa.SyneLio.AboutPtechhotelTypeEditor, IxraRa.SyneLio.Design, " +
     "Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", 
     "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, " +
    "Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public string About
    {
      // Returns a fixed string. The setter discards any value assigned to it.
      get {
        return "Sample Vendor SDK 2016 [Build 8479]";
      }
      set {}
    }
    
  #endregion

    #region Events Code
    #region OnDataPacketIn Event
    public delegate void OnDataPacketInHandler(object sender, PtechhotelDataPacketInEventArgs e);
    [Description("Fired when receiving a data packet from the transaction server.")]
    public event OnDataPacketInHandler OnDataPacketIn
    {
      // The add and remove accessors combine and remove delegates on the private backing field.
      // The Fire method only checks that field for null before raising the event.
      add { dataPacketInHandler = (OnDataPacketInHandler)Delegate.Combine(dataPacketInHandler, value); }
      remove { dataPacketInHandler = (OnDataPacketInHandler)Delegate.Remove(dataPacketInHandler, value); }
    } private OnDataPacketInHandler dataPacketInHandler;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketIn(byte[] dataPacket) {
      if (dataPacketInHandler != null) {
        PtechhotelDataPacketInEventArgs e = new PtechhotelDataPacketInEventArgs();
        e.Charset = ((rP)obj).Z();
        e._DataPacketB = dataPacket;
        try {
          // Marshals through InvokeThrough only when one is set and differs from the current
          // thread's SynchronizationContext. On the invoker's own context the handler runs
          // directly, so InvokeEvent never posts to a context and then blocks that same context
          // waiting.
          if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
            InvokeEvent(dataPacketInHandler, e);
          }
          else dataPacketInHandler(this, e);
        }catch(Exception _ex) {
          // A handler exception is wrapped in an `ru` with code -1 and a message naming the event.
          // It is raised on the Error event via ReportEventError and then handed to `obj` through
          // `Q`, rather than being rethrown here.
          calvirix.ru _ce = new calvirix.ru(_ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + _ex.Message);
          ReportEventError(_ce);
          ((rP)obj).Q(_ce);
        }
      }
    }
    #endregion
    #region OnDataPacketOut Event
    public delegate void OnDataPacketOutHandler(object sender, PtechhotelDataPacketOutEventArgs e);
    [Description("Fired when sending a data packet to the transaction server.")]
    public event OnDataPacketOutHandler OnDataPacketOut
    {
      add { dataPacketOutHandler = (OnDataPacketOutHandler)Delegate.Combine(dataPacketOutHandler, value); }
      remove { dataPacketOutHandler = (OnDataPacketOutHandler)Delegate.Remove(dataPacketOutHandler, value); }
    } private OnDataPacketOutHandler dataPacketOutHandler;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketOut(byte[] dataPacket) {
      if (dataPacketOutHandler != null) {
        PtechhotelDataPacketOutEventArgs e = new PtechhotelDataPacketOutEventArgs();
        e.Charset = ((rP)obj).Z();
        e._DataPacketB = dataPacket;
        try {
          if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
            InvokeEvent(dataPacketOutHandler, e);
          }
          else dataPacketOutHandler(this, e);
        }catch(Exception _ex) {
          calvirix.ru _ce = new calvirix.ru(_ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + _ex.Message);
          ReportEventError(_ce);
          ((rP)obj).Q(_ce);
        }
      }
    }
    #endregion
    #region OnError Event
    public delegate void OnErrorHandler(object sender, PtechhotelErrorEventArgs e);
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError
    {
      add { errorHandler = (OnErrorHandler)Delegate.Combine(errorHandler, value); }
      remove { errorHandler = (OnErrorHandler)Delegate.Remove(errorHandler, value); }
    } private OnErrorHandler errorHandler;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (errorHandler != null) {
        PtechhotelErrorEventArgs e = new PtechhotelErrorEventArgs();
        e.Charset = ((rP)obj).Z();
        e._ErrorCode = errorCode;
        e._Description = description;
        try {
          if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
            InvokeEvent(errorHandler, e);
          }
          else errorHandler(this, e);
        }catch(Exception _ex) {
          // Unlike the other Fire methods, this one does not call ReportEventError. An exception
          // from an Error handler is therefore not fed back into the Error handlers; it is only
          // passed to `obj` through `Q`.
          calvirix.ru _ce = new calvirix.ru(_ex, -1, "An unhandled error occurred in the Error event handler: " + _ex.Message);
          ((rP)obj).Q(_ce);
        }
      }
    }
    #endregion
    #region OnSSLServerAuthentication Event
    public delegate void OnSSLServerAuthenticationHandler(object sender, PtechhotelSSLServerAuthenticationEventArgs e);
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication
    {
      add { sslServerAuthenticationHandler = (OnSSLServerAuthenticationHandler)Delegate.Combine(sslServerAuthenticationHandler, value); }
      remove { sslServerAuthenticationHandler = (OnSSLServerAuthenticationHandler)Delegate.Remove(sslServerAuthenticationHandler, value); }
    } private OnSSLServerAuthenticationHandler sslServerAuthenticationHandler;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (sslServerAuthenticationHandler != null) {
        PtechhotelSSLServerAuthenticationEventArgs e = new PtechhotelSSLServerAuthenticationEventArgs();
        e.Charset = ((rP)obj).Z();
        e._CertEncodedB = certEncoded;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        e._Accept = accept[0];
        try {
          if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
            InvokeEvent(sslServerAuthenticationHandler, e);
          }
          else sslServerAuthenticationHandler(this, e);
        }catch(Exception _ex) {
          calvirix.ru _ce = new calvirix.ru(_ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + _ex.Message);
          ReportEventError(_ce);
          ((rP)obj).Q(_ce);
        }
        // Written back after the catch, so a handler that changed Accept and then threw still has
        // its change returned to the caller.
        accept[0] = e._Accept;
      }
    }
    #endregion
    #region OnSSLStatus Event
    public delegate void OnSSLStatusHandler(object sender, PtechhotelSSLStatusEventArgs e);
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus
    {
      add { sslStatusHandler = (OnSSLStatusHandler)Delegate.Combine(sslStatusHandler, value); }
      remove { sslStatusHandler = (OnSSLStatusHandler)Delegate.Remove(sslStatusHandler, value); }
    } private OnSSLStatusHandler sslStatusHandler;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (sslStatusHandler != null) {
        PtechhotelSSLStatusEventArgs e = new PtechhotelSSLStatusEventArgs();
        e.Charset = ((rP)obj).Z();
        e._Message = message;
        try {
          if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
            InvokeEvent(sslStatusHandler, e);
          }
          else sslStatusHandler(this, e);
        }catch(Exception _ex) {
          calvirix.ru _ce = new calvirix.ru(_ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + _ex.Message);
          ReportEventError(_ce);
          ((rP)obj).Q(_ce);
        }
      }
    }
    #endregion

    /// <summary>
    /// Raises Error directly on the calling thread, bypassing InvokeThrough. The code and
    /// description come from `ce`'s `u` and `F`, and no Charset is set on these arguments.
    /// </summary>
    void ReportEventError(ru ce) {
      if (errorHandler != null) {
        PtechhotelErrorEventArgs args = new PtechhotelErrorEventArgs();
        args._ErrorCode = ce.u();
        args._Description = ce.F();
        errorHandler(this, args);
      }
    }

    /// <summary>
    /// Runtime key from the constructor or the RuntimeLicense property. Null means no key was
    /// supplied or derived.
    /// </summary>
    private string rtk;
    /// <summary>
    /// Passes `rtk` to `nt.l` only until that call first returns. Because `rtk_pass` is set after
    /// the call, a throwing `nt.l` leaves the flag false, and the next method call checks again.
    /// </summary>
    private void RTKCheck() {
      if (!this.rtk_pass) {
        nt.l(56, typeof(Ptechhotel), rtk);
        rtk_pass = true;
      }
    }



    /// <summary>
    /// When null, every Fire method calls its handlers on the thread that fired it.
    /// </summary>
    private SynchronizationContext invoker;
    [DefaultValue(null)]
    [Browsable(true)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    public SynchronizationContext InvokeThrough {
      get {
        return invoker;
      }
      set {
        invoker = value;
      }
    }

    /// <summary>
    /// Posts the handler to `invoker` and blocks the firing thread, holding `syncObj`, until the
    /// posted delegate has run. A handler exception is then rethrown here, so the Fire method's
    /// catch handles it as if the handler had been called locally.
    /// </summary>
    private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
      lock(syncObj) {
        bool finished = false;
        Exception error = null;
        // `finished` and `error` are captured locals, written by the posted callback and read by
        // the waiting thread.
        invoker.Post(delegate(object state) {
          try {
            onEventDelegate.DynamicInvoke(new object[] {this, onEventArgs});
          }
          catch(Exception ex) {
            // DynamicInvoke wraps handler exceptions in TargetInvocationException. Unwrapping
            // hands the Fire method the handler's own exception and message.
            error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
          }
          finally {
            // Set in finally, so a handler that throws still ends the wait loop. An exception
            // thrown by DynamicInvoke is rethrown on the calling thread, into the Fire method's
            // catch.
            finished = true;
          }
        }, null);
        while(!finished) rL.L(syncObj, 10);
        // Reached only after the callback has completed, so `error` holds its final value.
        if(error != null) throw error;
      }
    }
    #endregion
    #region SyncRoot Property
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot
    {
      // The getter and setter use different members of `obj`. The property is hidden in the
      // designer and never serialized.
      get { return ((rP)obj).R(); }
      set { obj.I(value); }
    }
    #endregion
    #region Properties Code

    /// <summary>
    ///   Contains the customer's credit card information.
    /// </summary>
    [Browsable(false)]
    [Category("PTechHotel")]
    [Description("Contains the customer's credit card information.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CCCard Card {
      get {
        try {
          // Each read wraps the engine's card object in a new CCCard, so two reads give distinct
          // wrapper instances; a null result stays null.
          Wby ret = obj.ob();
          return ret != null ? new CCCard(ret) : null;
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          // Passes the unwrapped inner object, or null to clear the card.
          obj.SH((value != null) ? value.Unwrap() : null);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeCard() {
      return this.Card != null;
    }
    /// <summary>
    ///   Merchant configuration property, assigned by Paymentech.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [DefaultValue("")]
    [Description("Merchant configuration property, assigned by Paymentech.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string ClientNumber {
      get {
        try {
          // This and the other string properties forward the value unchanged to `obj` and convert
          // `ru` into SyneLioPtechhotelException. There is no validation at this layer, and null
          // is passed through as is.
          return obj.k();
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.i(value);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }

    /// <summary>
    ///   The customer's billing address.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [DefaultValue("")]
    [Description("The customer's billing address.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string CustomerAddress {
      get {
        try {
          return obj.o();
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.g(value);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }

    /// <summary>
    ///   Customer's zip code (or postal code if outside of the USA).
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [DefaultValue("")]
    [Description("Customer's zip code (or postal code if outside of the USA).")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string CustomerZip {
      get {
        try {
          return obj.R();
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.w(value);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }

    /// <summary>
    ///   Contains additional information required for the Hotel/Lodging industry.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [Description("Contains additional information required for the Hotel/Lodging industry.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public PTechHotelInfo Hotel {
      get {
        try {
          Wys ret = obj.B();
          // Wrapped afresh on every read, like Card. Content visibility makes the designer write
          // its sub-properties whenever ShouldSerializeHotel returns true.
          return ret != null ? new PTechHotelInfo(ret) : null;
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.o((value != null) ? value.Unwrap() : null);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeHotel() {
      return this.Hotel != null;
    }
    /// <summary>
    ///   Hotel Folio Number.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [DefaultValue("")]
    [Description("Hotel Folio Number.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string InvoiceNumber {
      get {
        try {
          return obj.M();
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.bb(value);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }

    /// <summary>
    ///   A unique number used to identify the merchant, assigned by Paymentech.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [DefaultValue("")]
    [Description("A unique number used to identify the merchant, assigned by Paymentech.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string MerchantNumber {
      get {
        try {
          return obj.V();
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.bu(value);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }

    /// <summary>
    ///   Password for authentication with the NetConnect Server .
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [DefaultValue("")]
    [Description("Password for authentication with the NetConnect Server .")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Password {
      get {
        try {
          return obj.g();
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.bF(value);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }

    /// <summary>
    ///   Indicates if the terminal device supports a PIN pad.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [DefaultValue(PtechhotelPINCapabilities.ppUnknown)]
    [Description("Indicates if the terminal device supports a PIN pad.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public PtechhotelPINCapabilities PINCapability {
      get {
        try {
          // Casting an int to an enum does no range check. An engine value outside the defined
          // members comes back as an unnamed PtechhotelPINCapabilities value.
          return (PtechhotelPINCapabilities)(obj.h());
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          // The enum is handed to `obj` as its underlying integer.
          obj.bh((int)value);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }

    /// <summary>
    ///   Merchant-generated reference number, used for reversals.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [DefaultValue("")]
    [Description("Merchant-generated reference number, used for reversals.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string POSRetrievalNumber {
      get {
        try {
          return obj.Sq();
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.Sm(value);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }

    /// <summary>
    ///   This property includes a set of properties related to proxy access.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [Description("This property includes a set of properties related to proxy access.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Proxy Proxy {
      get {
        try {
          tC ret = obj.oJ();
          // Wrapped afresh on every read. Setting null passes null to `obj` instead of calling
          // Unwrap.
          return ret != null ? new Proxy(ret) : null;
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.hm((value != null) ? value.Unwrap() : null);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() {
      return this.Proxy != null;
    }
    /// <summary>
    ///   Contains the response to an authorization.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [Description("Contains the response to an authorization.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [ReadOnly(true)]
    public PTechChargeResponse Response {
      get {
        try {
          WyP ret = obj.F();
          // Read-only: a new PTechChargeResponse wraps the engine result on each read, and null
          // passes through.
          return ret != null ? new PTechChargeResponse(ret) : null;
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeResponse() {
      // Always false, so the response is never persisted by the designer.
      return false;
    }
    /// <summary>
    ///   Sequence number of the transaction.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [DefaultValue(0)]
    [Description("Sequence number of the transaction.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int SequenceNumber {
      get {
        try {
          // Plain integer passed to and from `obj`. The constructor seeds it with 0, matching its
          // DefaultValue.
          return obj.Z();
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.bX(value);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }

    /// <summary>
    ///   The URL for the PaymenTech NetConnect server.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [DefaultValue("https://netconnect1.chasepaymentech.com/NetConnect/controller")]
    [Description("The URL for the PaymenTech NetConnect server.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Server {
      get {
        try {
          // The constructor seeds this through `bi` with the same address given in the
          // DefaultValue attribute.
          return obj.Wk();
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.bi(value);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }

    /// <summary>
    ///   Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", 
     "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public Certificate SSLAcceptServerCert {
      get {
        try {
          mX ret = obj.Ce();
          // Wrapped afresh on each read. Setting null passes null through to `obj`.
          return ret != null ? new Certificate(ret) : null;
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.vB((value != null) ? value.Unwrap() : null);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
      return this.SSLAcceptServerCert != null;
    }
    /// <summary>
    ///   The certificate to be used during SSL negotiation.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [Description("The certificate to be used during SSL negotiation.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", 
     "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public Certificate SSLCert {
      get {
        try {
          mX ret = obj.CI();
          // Same wrapping and null handling as SSLAcceptServerCert.
          return ret != null ? new Certificate(ret) : null;
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.vM((value != null) ? value.Unwrap() : null);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {
      return this.SSLCert != null;
    }
    /// <summary>
    ///   This specifies the SSL/TLS implementation to use.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [DefaultValue(PtechhotelSSLProviders.sslpAutomatic)]
    [Description("This specifies the SSL/TLS implementation to use.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public PtechhotelSSLProviders SSLProvider {
      get {
        try {
          // Same unchecked int-to-enum cast as PINCapability.
          return (PtechhotelSSLProviders)(obj.CJ());
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.vF((int)value);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }

    /// <summary>
    ///   The server certificate for the last established connection.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [Description("The server certificate for the last established connection.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [ReadOnly(true)]
    public Certificate SSLServerCert {
      get {
        try {
          mX ret = obj.CU();
          // Read-only. A new Certificate wrapper is built on each read, and
          // ShouldSerializeSSLServerCert keeps it out of designer output.
          return ret != null ? new Certificate(ret) : null;
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
      return false;
    }
    /// <summary>
    ///   Terminal number assigned by Paymentech.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [DefaultValue("")]
    [Description("Terminal number assigned by Paymentech.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TerminalNumber {
      get {
        try {
          return obj.WR();
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.br(value);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }

    /// <summary>
    ///   A timeout for the component.
    /// </summary>
    [DefaultValueAttribute(60)]
    [Browsable(true)]
    [Category("PTechHotel")]
    [Description("A timeout for the component.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int Timeout {
      get {
        try {
          // Read through a `tE` cast of `obj`, while the setter calls `obj.z`, which the
          // constructor seeds with 60.
          return ((tE)obj).B();
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.z(value);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }

    /// <summary>
    ///   Purchase amount for an authorization.
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [DefaultValue("")]
    [Description("Purchase amount for an authorization.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TransactionAmount {
      get {
        try {
          // The amount is kept as a string, and no numeric parsing is done here.
          return obj.WQ();
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.bw(value);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }

    /// <summary>
    ///   UserId for authentication with the NetConnect Server .
    /// </summary>
    [Browsable(true)]
    [Category("PTechHotel")]
    [DefaultValue("")]
    [Description("UserId for authentication with the NetConnect Server .")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string UserId {
      get {
        try {
          return obj.WX();
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
      set {
        try {
          obj.bc(value);
        }
        catch(ru _ex) {
          throw new SyneLioPtechhotelException(_ex);
        }
      }
    }


    #region Runtime Licensing
    [Category("PTechHotel")]
    [Browsable(false)]
    [Description("Runtime license key (derived automatically from the development license).")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public string RuntimeLicense
    {
      get {
        // A non-empty stored key is returned as is, without calling `nt.h`.
        if (rtk != null && rtk.Length > 0) {
          return rtk;
        }

        try {
          int _ph = 0;
          // The derived key is cached in `rtk`, where later RTKCheck and Config calls see it.
          // Exceptions are ignored, leaving `rtk` unchanged.
          rtk = nt.h(56, typeof(Ptechhotel), ref _ph);
        } catch (Exception) {}
        // The getter never returns null; with no key it returns an empty string.
        return rtk == null ? "" : rtk;
      }
      set {
        // Null or empty values are ignored, so they cannot clear an existing key.
        if (value != null && value.Length > 0) {
          rtk = value;
        }
        // "-" is first stored and then cleared to null, so the next get tries `nt.h` again. The
        // setter does not reset `rtk_pass`.
        if (value == "-") rtk = null;
      }
    }
    #endregion
    #endregion
    #region methods

    /// <summary>
    ///   Performs an authorization to the host and include an optional tip.
    /// </summary>
    public void AuthOnly() {
      // Every transaction method calls RTKCheck before calling `obj`.
      RTKCheck();
      try {
        obj.Rh();
      } catch(ru _ex) {
        // Core errors of type ru are rethrown as SyneLioPtechhotelException. Callers see only
        // that type, with the original error wrapped inside.
        throw new SyneLioPtechhotelException(_ex);
      }
    }


    /// <summary>
    ///   Communicate error reporting preferences for the component.
    /// </summary>
    /// <param name="configurationString">An optional configuration string.</param>
    /// <returns>String represeting the current status of the configuration setting.  If not applicable, empty string.</returns>
    public string Config(string configurationString) {
      // These four keys are answered locally, before RTKCheck and without calling `obj`. The match
      // is exact and case-sensitive, so "buildinfo" falls through to `obj.j`.
      if (configurationString == "NodeID") return tW.n();
      if (configurationString == "BuildInfo") return "16.0.8479";

      if (configurationString == "MajorVersion") return "16";
      if (configurationString == "LicenseInfo") return nt.F(56, typeof(Ptechhotel), rtk, "");

      // Example: " usefipscompliantapi=true" matches the prefix after TrimStart, ignoring case,
      // and '=' is at index 20 of the untrimmed string, so `nt.U` receives `rtk` before the string
      // is forwarded. A bare "UseFIPSCompliantAPI" has no '=' and skips `nt.U`.
      if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
        nt.U(rtk);

      RTKCheck();
      try {
        // A null configurationString fails every check above and reaches `obj.j` as null.
        return obj.j(configurationString);
      } catch(ru _ex) {
        throw new SyneLioPtechhotelException(_ex);
      }
    }


    /// <summary>
    ///   Perform a return, which is a reversal of a completed sale.
    /// </summary>
    public void Credit() {
      // Same pattern as AuthOnly: the key check, then a single call on `obj`.
      RTKCheck();
      try {
        obj.RZ();
      } catch(ru _ex) {
        throw new SyneLioPtechhotelException(_ex);
      }
    }


    /// <summary>
    ///   Returns the detail records for the last batch open to date on the server.
    /// </summary>
    public string GetDetailAggregate() {
      // Returns the string from `obj` unchanged.
      RTKCheck();
      try {
        return obj.QW();
      } catch(ru _ex) {
        throw new SyneLioPtechhotelException(_ex);
      }
    }


    /// <summary>
    ///   Interrupts the current action.
    /// </summary>
    public void Interrupt() {
      // Runs the key check before interrupting, like the other methods.
      RTKCheck();
      try {
        obj.j();
      } catch(ru _ex) {
        throw new SyneLioPtechhotelException(_ex);
      }
    }


    /// <summary>
    ///   Resets the component to its original state.
    /// </summary>
    public void Reset() {
      // Forwards to `obj` after the key check. The stored runtime key and `rtk_pass` are not
      // touched here.
      RTKCheck();
      try {
        obj.z();
      } catch(ru _ex) {
        throw new SyneLioPtechhotelException(_ex);
      }
    }


    /// <summary>
    ///   Performs a sale.
    /// </summary>
    public void Sale() {
      // Same key check and error wrapping as AuthOnly.
      RTKCheck();
      try {
        obj.Rb();
      } catch(ru _ex) {
        throw new SyneLioPtechhotelException(_ex);
      }
    }

    /// <summary>
    ///   Performs a Visa Incremental.
    /// </summary>
    /// <param name="approvalCode">The approval code from the sale or authorization.</param>
    public void VisaIncremental(string approvalCode) {
      // `approvalCode` is forwarded without checks, null included.
      RTKCheck();
      try {
        obj.J(approvalCode);
      } catch(ru _ex) {
        throw new SyneLioPtechhotelException(_ex);
      }
    }

    /// <summary>
    ///   Performs a Visa Reversal.
    /// </summary>
    /// <param name="approvalCode">The approval code recieved from a sale or authorization.</param>
    public void VisaReversal(string approvalCode) {
      // `approvalCode` is forwarded unchecked, as in VisaIncremental.
      RTKCheck();
      try {
        obj.h(approvalCode);
      } catch(ru _ex) {
        throw new SyneLioPtechhotelException(_ex);
      }
    }

    #endregion
  }
}
