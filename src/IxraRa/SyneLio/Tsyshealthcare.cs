/*
 * Wraps a core object held in obj as a designer-friendly component. The properties and methods
 * forward to obj and turn its calvirix.ru exceptions into SyneLioTsyshealthcareException. The
 * public Fire* methods, hidden from editors, raise the matching events. Handlers run inline, or
 * through InvokeEvent when InvokeThrough names a context other than the current one, and their
 * failures are reported through OnError and handed to obj through Q. The constructor seeds obj
 * with starting values and then checks the license in one of three ways; Dispose releases the
 * license and obj.
 */
using System;
using System.ComponentModel;
using System.Threading;
using calvirix;

namespace IxraRa.SyneLio {
  /// <summary>
  ///   Encapsulates TSYS HealthCare auto-substantiation authorizations.
  /// </summary>
  [DefaultEvent("OnSSLStatus")]
  [LicenseProvider(typeof(TsyshealthcareExtraValues))]
  public class Tsyshealthcare : System.ComponentModel.Component, calvirix.WEd, calvirix.vi
  {

    /// <summary>
    /// Core object that every property, method and event argument goes through. It is created in
    /// the constructor with this and syncObj, and stays null only if that creation throws
    /// calvirix.ru, which the constructor swallows.
    /// </summary>
    private calvirix.WKH obj;
    /// <summary>
    /// Lock object shared with obj at construction and taken by InvokeEvent for the whole time it
    /// waits on a posted handler.
    /// </summary>
    private object syncObj;
    /// <summary>
    /// License returned by LicenseManager.Validate; it is set only on the constructor's last
    /// licensing branch and released in MyDispose.
    /// </summary>
    private System.ComponentModel.License lob;

    /// <summary>
    /// Returns httpCtx when it is set, and GetHttpContextBase otherwise; any exception yields null,
    /// which sends the constructor away from the web-context branch.
    /// </summary>
    private static object GetHttpContext() {
      try {
        return httpCtx != null ? httpCtx : GetHttpContextBase();
      } catch {
        return null;
      }
    }

    /// <summary>
    /// Always returns null, which leaves httpCtx as the only source of a non-null context.
    /// </summary>
    private static object GetHttpContextBase() {
      return null;
    }

    //*******************************************************
    // Constructors/Destructors
    //*******************************************************

    public Tsyshealthcare() : this(null, null) {}

    /// <summary>
    /// Supplying a runtime key makes the constructor use RTKCheck instead of LicenseManager
    /// validation.
    /// </summary>
    public Tsyshealthcare(String rtk) : this(null, rtk) {}

    /// <summary>
    /// Adding the component to a container lets that container dispose it along with its other
    /// components.
    /// </summary>
    public Tsyshealthcare(System.ComponentModel.IContainer container) : this(container, null) {}

    /// <summary>
    /// Set only after the first RTKCheck call to nt.l returns, so the key check runs once per
    /// instance; if that call throws, the flag stays false and the next public method tries again.
    /// </summary>
    bool rtk_pass = false;
    public Tsyshealthcare(System.ComponentModel.IContainer container, String rtk) {
      // Registration happens before obj exists, so the container holds the component even if the
      // setup below fails.
      if (container != null)
        container.Add(this);
      try{
        // syncObj has to exist before obj because the core object receives it together with this.
        // Any calvirix.ru thrown in this block is swallowed, so licensing below still runs with
        // whatever setup succeeded.
        syncObj = new object(); obj = new calvirix.WKH(this, syncObj);
      // Several of the starting values match the DefaultValue attributes below: n(true) for
      // CardPresent, bT(false) for PartialAuthorization, Hs(1) for Substantiated, z(30) for
      // Timeout, Hm("0000000000") for VisaMVV, and E(0) for TransactionNumber.
      obj.V("SyneLio");
      obj.E("8479");
      obj.n(true);
      obj.Hc("");
      obj.w("");
      obj.R("");
      obj.Hd("");
      obj.F(1);
      obj.bT(false);
      obj.Hp("");
      obj.vF(0);
      obj.Hs(1);
      obj.z(30);
      obj.Ht("");
      obj.Y("");
      ((calvirix.Wnm)obj).E(0);
      obj.Hm("0000000000");
      obj.Hv("");

      } catch (calvirix.ru) {}
      // An explicit key goes to RTKCheck. A web context at runtime is validated under a temporary
      // context, with failures ignored. Otherwise LicenseManager.Validate must succeed.
      if (rtk != null) {
        // The key is stored first because RTKCheck reads the field and not a parameter.
        this.rtk = rtk;
        RTKCheck();
      } else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				// LicenseManager.CurrentContext is process-wide, so locking on the LicenseManager
				// type keeps other instances from swapping it at the same time.
				lock(typeof(System.ComponentModel.LicenseManager)) {
					// The caller's context is saved so the finally block can put it back whatever
					// Validate does.
					LicenseContext cctx = LicenseManager.CurrentContext;
					try {
						// CurrentContext can only be assigned while it is unlocked, so the swap
						// has to come before LockContext.
						LicenseManager.CurrentContext = new calvirix.nb();
						// UnlockContext must be given the same object as LockContext, which is why
						// the key is a single static field shared by all instances.
						LicenseManager.LockContext(licenseManagerLock);
						// The returned license is discarded and any exception is swallowed, so lob
						// stays null on this path and construction never fails here.
						LicenseManager.Validate(typeof(Tsyshealthcare), this);
					} catch (Exception) {
					} finally {
						// The unlock comes before the restore because CurrentContext cannot be
						// assigned while it is still locked.
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = cctx;
					}
				}
      } else {
        // Validate throws LicenseException when no valid license is found, so construction fails
        // here rather than at first use.
        lob = LicenseManager.Validate(typeof(Tsyshealthcare), this);
      }

    }

    #region Properties

    /// <summary>
    /// The getter returns a fixed string and the setter discards its input, so a designer can show
    /// the property without anything being stored.
    /// </summary>
    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue("Vendor SDK 2016 - www.vendor.example")]
    [ParenthesizePropertyName(true)]
    [Editor("IxraRa.SyneLio.AboutTsyshealthcareTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public string About {
      get { return "Vendor SDK 2016 [Build 8479]"; }
      set { }
    }

  /// <summary>
  /// Runtime key. It is null until it is passed to the constructor, assigned through
  /// RuntimeLicense, or fetched lazily by that property's getter.
  /// </summary>
  private String rtk = null;
  [System.ComponentModel.Browsable(false)]
  [Description("Runtime license key (derived automatically from the development license).")]
  [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
  [DefaultValue("")]
  [Category("TSYSHealthCare")]
  public String RuntimeLicense {
    // When rtk is null or empty, the key is looked up through nt.h and cached in rtk; the ref int
    // is not used afterwards. If the lookup throws, rtk is left unchanged and the getter returns
    // "" instead of null.
    get {
      if ((rtk != null) && rtk.Length > 0) return rtk; else {
        try {int a = 0; rtk = calvirix.nt.h(66, typeof(Tsyshealthcare), ref a);} catch (Exception) {}
        return rtk != null ? rtk : "";
      }
    }
    // Null and "" are ignored, so setting "" keeps the current key. Setting "-" first stores "-"
    // and then clears rtk to null, after which the getter looks the key up again.
    set {
      if ((value != null) && value.Length > 0) {
        rtk = value;
      }
      if (value == "-") rtk = null;
    }
  }
  /// <summary>
  /// Called at the start of each public method in the Methods region and by the constructor when a
  /// key is given. It passes the current rtk, which may still be null, to nt.l; this call sits
  /// outside those methods' try blocks, so its exceptions are not converted.
  /// </summary>
  private void RTKCheck() {
    if (!rtk_pass) {calvirix.nt.l(66, typeof(Tsyshealthcare), rtk); rtk_pass = true;}
  }


    #endregion

    /// <summary>
    /// MyDispose runs first; the finally block makes sure base.Dispose still runs even if MyDispose
    /// throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      } finally {
        base.Dispose(disposing);
      }
    }

	/// <summary>
	/// The same object must be passed to LockContext and UnlockContext, so it is static and created
	/// once.
	/// </summary>
	private static readonly System.Object licenseManagerLock = new System.Object();
	/// <summary>
	/// Shared by all instances and starts null; while it stays null, the constructor never takes
	/// the web-context branch.
	/// </summary>
	private static object httpCtx = null;

    #region Events

    #region OnConnected

    /// <summary>
    ///   Fires after the connection completes (or fails).
    /// </summary>
    [Description("Fired immediately after a connection completes (or fails).")]
    public event IxraRa.SyneLio.Tsyshealthcare.OnConnectedHandler OnConnected;
    /// <summary>
    /// The args are built only when there is at least one subscriber, and each time they are built
    /// Charset is read from obj through the rP cast.
    /// </summary>
    public delegate void OnConnectedHandler(object sender, TsyshealthcareConnectedEventArgs e);

    /// <summary>
    ///   Fires after the connection completes (or fails).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireConnected(int statusCode, String description) {
      if (OnConnected != null) {
        TsyshealthcareConnectedEventArgs e = new TsyshealthcareConnectedEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();e._StatusCode = statusCode;e._Description = description;

        try{
        // Handlers run inline when InvokeThrough is null or already equals the current
        // SynchronizationContext (a reference comparison). Otherwise InvokeEvent posts them to
        // that context and waits for them to finish.
        if (!(invoker != null && SynchronizationContext.Current != invoker)) {
          OnConnected(this, e);
      } else {
        InvokeEvent(OnConnected, e);
      }
        } catch (Exception ex) {
          // A handler exception is wrapped with code -1 and the handler's message, then handed to
          // obj through Q. ReportEventError also calls the OnError handlers directly on this
          // thread, without going through InvokeThrough.
          calvirix.ru ipwse = new calvirix.ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
          ReportEventError(ipwse);
          ((calvirix.rP)obj).Q(ipwse);
        }
      }
    }

    #endregion

    #region OnDataPacketIn

    /// <summary>
    ///   Fires when receiving a data packet from the transaction server.
    /// </summary>
    [Description("Fired when receiving a data packet from the transaction server.")]
    public event IxraRa.SyneLio.Tsyshealthcare.OnDataPacketInHandler OnDataPacketIn;
    /// <summary>
    /// Uses the same subscriber check, dispatch and error path as FireConnected.
    /// </summary>
    public delegate void OnDataPacketInHandler(object sender, TsyshealthcareDataPacketInEventArgs e);

    /// <summary>
    ///   Fires when receiving a data packet from the transaction server.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketIn(byte[] dataPacket) {
      if (OnDataPacketIn != null) {
        TsyshealthcareDataPacketInEventArgs e = new TsyshealthcareDataPacketInEventArgs();
        // The array from the caller goes into the args as the same reference, so handlers see
        // exactly the buffer that was passed in.
        e.Charset = ((calvirix.rP)obj).Z();e._DataPacketB = dataPacket;

        try{
        if (!(invoker != null && SynchronizationContext.Current != invoker)) {
          OnDataPacketIn(this, e);
      } else {
        InvokeEvent(OnDataPacketIn, e);
      }
        } catch (Exception ex) {
          calvirix.ru ipwse = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
          ReportEventError(ipwse);
          ((calvirix.rP)obj).Q(ipwse);
        }
      }
    }

    #endregion

    #region OnDataPacketOut

    /// <summary>
    ///   Fires when sending a data packet to the transaction server.
    /// </summary>
    [Description("Fired when sending a data packet to the transaction server.")]
    public event IxraRa.SyneLio.Tsyshealthcare.OnDataPacketOutHandler OnDataPacketOut;
    /// <summary>
    /// Uses the same subscriber check, dispatch and error path as FireConnected.
    /// </summary>
    public delegate void OnDataPacketOutHandler(object sender, TsyshealthcareDataPacketOutEventArgs e);

    /// <summary>
    ///   Fires when sending a data packet to the transaction server.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketOut(byte[] dataPacket) {
      if (OnDataPacketOut != null) {
        TsyshealthcareDataPacketOutEventArgs e = new TsyshealthcareDataPacketOutEventArgs();
        // As with DataPacketIn, the caller's array reference goes straight into the args.
        e.Charset = ((calvirix.rP)obj).Z();e._DataPacketB = dataPacket;

        try{
        if (!(invoker != null && SynchronizationContext.Current != invoker)) {
          OnDataPacketOut(this, e);
      } else {
        InvokeEvent(OnDataPacketOut, e);
      }
        } catch (Exception ex) {
          calvirix.ru ipwse = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
          ReportEventError(ipwse);
          ((calvirix.rP)obj).Q(ipwse);
        }
      }
    }

    #endregion

    #region OnDisconnected

    /// <summary>
    ///   Reports the closing of connections.
    /// </summary>
    [Description("Fired when a connection is closed.")]
    public event IxraRa.SyneLio.Tsyshealthcare.OnDisconnectedHandler OnDisconnected;
    /// <summary>
    /// Uses the same subscriber check, dispatch and error path as FireConnected.
    /// </summary>
    public delegate void OnDisconnectedHandler(object sender, TsyshealthcareDisconnectedEventArgs e);

    /// <summary>
    ///   Reports the closing of connections.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDisconnected(int statusCode, String description) {
      if (OnDisconnected != null) {
        TsyshealthcareDisconnectedEventArgs e = new TsyshealthcareDisconnectedEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();e._StatusCode = statusCode;e._Description = description;

        try{
        if (!(invoker != null && SynchronizationContext.Current != invoker)) {
          OnDisconnected(this, e);
      } else {
        InvokeEvent(OnDisconnected, e);
      }
        } catch (Exception ex) {
          calvirix.ru ipwse = new calvirix.ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
          ReportEventError(ipwse);
          ((calvirix.rP)obj).Q(ipwse);
        }
      }
    }

    #endregion

    #region OnError

    /// <summary>
    ///   Information about errors during data delivery.
    /// </summary>
    [Description("Information about errors during data delivery.")]
    public event IxraRa.SyneLio.Tsyshealthcare.OnErrorHandler OnError;
    /// <summary>
    /// Uses the same subscriber check and dispatch as the other events, but the error path differs.
    /// </summary>
    public delegate void OnErrorHandler(object sender, TsyshealthcareErrorEventArgs e);

    /// <summary>
    ///   Information about errors during data delivery.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, String description) {
      if (OnError != null) {
        TsyshealthcareErrorEventArgs e = new TsyshealthcareErrorEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();e._ErrorCode = errorCode;e._Description = description;

        try{
        if (!(invoker != null && SynchronizationContext.Current != invoker)) {
          OnError(this, e);
      } else {
        InvokeEvent(OnError, e);
      }
        } catch (Exception ex) {
          // This exception is not routed through ReportEventError, which would call the same
          // OnError handlers again; it only goes to obj through Q.
          calvirix.ru ipwse = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
          ((calvirix.rP)obj).Q(ipwse);
        }
      }
    }

    #endregion

    #region OnSSLServerAuthentication

    /// <summary>
    ///   Fired after the server presents its certificate to the client.
    /// </summary>
    [Description("Fired after the server presents its certificate to the client.")]
    public event IxraRa.SyneLio.Tsyshealthcare.OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    /// <summary>
    /// accept works as an in/out slot: element 0 is read into the args before the handlers run and
    /// written back after them.
    /// </summary>
    public delegate void OnSSLServerAuthenticationHandler(object sender, TsyshealthcareSSLServerAuthenticationEventArgs e);

    /// <summary>
    ///   Fired after the server presents its certificate to the client.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, String certSubject, String certIssuer, String status, bool[] accept) {
      // With no subscribers, accept is not touched and its element 0 stays as obj set it.
      if (OnSSLServerAuthentication != null) {
        TsyshealthcareSSLServerAuthenticationEventArgs e = new TsyshealthcareSSLServerAuthenticationEventArgs();
        // accept must hold at least one element; an empty array throws IndexOutOfRangeException
        // here, before any handler runs.
        e.Charset = ((calvirix.rP)obj).Z();e._CertEncodedB = certEncoded;e._CertSubject = certSubject;e._CertIssuer = certIssuer;e._Status = status;e._Accept = accept[0];

        try{
        if (!(invoker != null && SynchronizationContext.Current != invoker)) {
          OnSSLServerAuthentication(this, e);
      } else {
        InvokeEvent(OnSSLServerAuthentication, e);
      }
        } catch (Exception ex) {
          calvirix.ru ipwse = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
          ReportEventError(ipwse);
          ((calvirix.rP)obj).Q(ipwse);
        }
        // The write-back runs even when a handler threw, so any change a handler made to the args'
        // accept value before failing still reaches accept[0].
        accept[0] = e._Accept;
      }
    }

    #endregion

    #region OnSSLStatus

    /// <summary>
    ///   Shows the progress of the secure connection.
    /// </summary>
    [Description("Shows the progress of the secure connection.")]
    public event IxraRa.SyneLio.Tsyshealthcare.OnSSLStatusHandler OnSSLStatus;
    /// <summary>
    /// Uses the same subscriber check, dispatch and error path as FireConnected.
    /// </summary>
    public delegate void OnSSLStatusHandler(object sender, TsyshealthcareSSLStatusEventArgs e);

    /// <summary>
    ///   Shows the progress of the secure connection.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(String message) {
      if (OnSSLStatus != null) {
        TsyshealthcareSSLStatusEventArgs e = new TsyshealthcareSSLStatusEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();e._Message = message;

        try{
        if (!(invoker != null && SynchronizationContext.Current != invoker)) {
          OnSSLStatus(this, e);
      } else {
        InvokeEvent(OnSSLStatus, e);
      }
        } catch (Exception ex) {
          calvirix.ru ipwse = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
          ReportEventError(ipwse);
          ((calvirix.rP)obj).Q(ipwse);
        }
      }
    }

    #endregion


    /// <summary>
    /// Builds error args from the wrapped exception's u() result and its message, and does not set
    /// Charset. It invokes the OnError handlers inline on the current thread even when
    /// InvokeThrough is set, and does nothing when there are no subscribers.
    /// </summary>
    private void ReportEventError(calvirix.ru ce) {
      if (OnError != null) {
        TsyshealthcareErrorEventArgs ee = new TsyshealthcareErrorEventArgs();
        ee._ErrorCode = ce.u();
        ee._Description = ce.Message;
        OnError(this, ee);
      }
    }

    #endregion

    /// <summary>
    /// lob is set to null so a later Dispose skips it; obj is disposed but the field keeps its
    /// reference.
    /// </summary>
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      if (obj != null)
        obj.Dispose();
    }

    #region Component Integration

    /// <summary>
    /// Context used to raise events; null means handlers run inline on whatever thread calls a
    /// Fire* method.
    /// </summary>
    private SynchronizationContext invoker = null;
    /// <summary>
    /// If set, events are raised through this synchronization context.
    /// </summary>
    [DefaultValue(null)]
    [Browsable(true)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    public SynchronizationContext InvokeThrough {
      // Assigning null brings back inline delivery for all events.
      set { invoker = value; }
      get { return invoker; }
    }

    #endregion

    #region Implementation Details

    /// <summary>
    /// The caller holds syncObj while it polls every 10 ms for the posted delegate to finish.
    /// finally sets finished even when the handler throws, so the loop always ends once the
    /// delegate has run. DynamicInvoke wraps handler exceptions in TargetInvocationException. The
    /// handler's exception is rethrown on the calling thread.
    /// </summary>
    private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
      lock(syncObj) {
        bool finished = false;
        Exception error = null;
        // Post returns at once, so the finished and error locals captured by the delegate are the
        // only link back to this thread.
        invoker.Post(delegate (object state) {
          try {
            onEventDelegate.DynamicInvoke(new object[] {
              this,
              onEventArgs
            });
          } catch(Exception ex) {
            error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
          } finally {
            finished = true;
          }
        }, null);

      while(!finished) {
        calvirix.rL.L(syncObj, 10);
      }
      // Using throw error resets the exception's stack trace to this line. The Fire* caller then
      // catches it just like a failure from an inline handler.
      if(error != null) throw error;
    }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot {
      // Reads through the rP cast and writes through I. The property is hidden from the property
      // grid and not serialized by the designer.
      get { return ((calvirix.rP)obj).R(); }
      set { obj.I(value); }
    }

    #endregion


    #region Properties (Array)



    /// <summary>
    ///   Contains the customer's credit card information.
    /// </summary>
    [Description("Contains the customer's credit card information.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("TSYSHealthCare")]
    [Browsable(false)]
    public CCCard Card {
      // Every read wraps obj's Wby value in a new CCCard, so two reads return different wrapper
      // objects; when the core value is null, the getter returns null.
      get {
        try {
          calvirix.Wby retval = obj.B();
          return retval != null ? new CCCard(retval) : null;
        }
        catch(calvirix.ru ex) {
          // Core exceptions are rethrown as SyneLioTsyshealthcareException. All properties and
          // methods below follow this pattern, so callers only see that one type.
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          // Unwrap passes obj the inner core object and null is passed on as null, through an n
          // overload different from the n(bool) used by CardPresent.
          obj.n(value != null ? value.Unwrap() : null);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }
    /// <summary>
    /// A designer hook found by name; it reads Card, which builds a wrapper, only to test it for
    /// null.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeCard() {
      return Card != null;
    }

    /// <summary>
    ///   Indicates whether the current transaction is a card present transaction.
    /// </summary>
    [Description("Indicates whether the current transaction is a card present transaction.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [DefaultValue(true)]
    public bool CardPresent {
      get {
        try {
          // Reads through F() and writes through n(bool); the constructor's n(true) is what makes
          // true the starting value.
          return obj.F();
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          obj.n(value);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }

    /// <summary>
    ///   Total amount of Clinic or Other qualified medical items for Healthcare auto-substantiation.
    /// </summary>
    [Description("Total amount of Clinic or Other qualified medical items for Healthcare auto-substantiation.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [DefaultValue("")]
    public string ClinicAmount {
      // Amounts are strings handed to obj unchanged; this class does no parsing or range checking
      // on them.
      get {
        try {
          return obj.Hc();
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          obj.Hc(value);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }

    /// <summary>
    ///   The customer's billing address.
    /// </summary>
    [Description("The customer's billing address.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [DefaultValue("")]
    public string CustomerAddress {
      get {
        try {
          // Reads through J and writes through w, the same w the constructor calls with "".
          return obj.J();
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          obj.w(value);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }

    /// <summary>
    ///   Customer's zip code (or postal code if outside of the USA).
    /// </summary>
    [Description("Customer's zip code (or postal code if outside of the USA).")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [DefaultValue("")]
    public string CustomerZip {
      get {
        try {
          // The getter calls Z on obj directly, while the Fire* methods call Z through the rP cast
          // to fill in Charset.
          return obj.Z();
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          obj.R(value);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }

    /// <summary>
    ///   Total amount of Dental items for Healthcare auto-substantiation.
    /// </summary>
    [Description("Total amount of Dental items for Healthcare auto-substantiation.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [DefaultValue("")]
    public string DentalAmount {
      get {
        try {
          return obj.Hd();
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          obj.Hd(value);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }

    /// <summary>
    ///   Code which indicates the industry the merchant is engaged in.
    /// </summary>
    [Description("Code which indicates the industry the merchant is engaged in.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [DefaultValue(TsyshealthcareIndustryTypes.sitRetail)]
    public TsyshealthcareIndustryTypes IndustryType {
      get {
        try {
          // The int from bg() is cast to the enum without a check, so a value the enum does not
          // define comes back as a bare number.
          return (TsyshealthcareIndustryTypes)obj.bg();
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          // The setter sends the enum's underlying int to F(int), the same overload the
          // constructor calls with 1.
          int i = (int)value;
          obj.F(i);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }

    /// <summary>
    ///   Contains the merchant's setup information.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("TSYSHealthCare")]
    [Description("Contains the merchant's setup information.")]
    [Browsable(true)]
    public TSYSMerchant Merchant {
      get {
        try {
          // Reads through the Wnm cast and writes through a V overload that takes the unwrapped
          // object, not the V(string) the constructor calls. Each read builds a new TSYSMerchant.
          calvirix.WFi retval = ((calvirix.Wnm)obj).u();
          return retval != null ? new TSYSMerchant(retval) : null;
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          obj.V(value != null ? value.Unwrap() : null);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }
    /// <summary>
    /// Reads Merchant, which builds a wrapper, only to test it for null.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeMerchant() {
      return Merchant != null;
    }

    /// <summary>
    ///   Indicates whether partial authorizations are to be supported for Health Care Auto-Substantiation transactions.
    /// </summary>
    [Description("Indicates whether partial authorizations are to be supported for Health Care Auto-Substantiation transactions.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [DefaultValue(false)]
    public bool PartialAuthorization {
      get {
        try {
          // Reads through vs and writes through bT, which the constructor calls with false.
          return obj.vs();
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          obj.bT(value);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }

    /// <summary>
    ///   Total amount of Prescription/Rx items for Healthcare auto-substantiation.
    /// </summary>
    [Description("Total amount of Prescription/Rx items for Healthcare auto-substantiation.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [DefaultValue("")]
    public string PrescriptionAmount {
      get {
        try {
          return obj.Hp();
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          obj.Hp(value);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }

    /// <summary>
    ///   Contains the response to an authorization request.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("TSYSHealthCare")]
    [ReadOnly(true)]
    [Description("Contains the response to an authorization request.")]
    [Browsable(true)]
    public TSYSHealthCareResponse Response {
      // Read-only. Each read builds a new TSYSHealthCareResponse, or returns null when obj has no
      // response.
      get {
        try {
          calvirix.WFZ retval = obj.u();
          return retval != null ? new TSYSHealthCareResponse(retval) : null;
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeResponse() {
      // Always returns false, so the designer never writes out this read-only value.
      return false;
    }

    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public Certificate SSLAcceptServerCert {
      // Each read wraps obj's certificate in a new Certificate; the setter passes the unwrapped
      // certificate, or null.
      get {
        try {
          calvirix.mX retval = obj.Ce();
          return retval != null ? new Certificate(retval) : null;
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          obj.vB(value != null ? value.Unwrap() : null);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
      // Reads the property, which builds a wrapper, only to test it for null.
      return SSLAcceptServerCert != null;
    }

    [Description("The certificate to be used during SSL negotiation.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public Certificate SSLCert {
      // Reads through CI and writes through vM, following the same wrapping and null rules as
      // SSLAcceptServerCert.
      get {
        try {
          calvirix.mX retval = obj.CI();
          return retval != null ? new Certificate(retval) : null;
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          obj.vM(value != null ? value.Unwrap() : null);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {
      // Reads the property, which builds a wrapper, only to test it for null.
      return SSLCert != null;
    }

    /// <summary>
    ///   This specifies the SSL/TLS implementation to use.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [Description("This specifies the SSL/TLS implementation to use.")]
    [DefaultValue(TsyshealthcareSSLProviders.sslpAutomatic)]
    public TsyshealthcareSSLProviders SSLProvider {
      get {
        try {
          // The int from CJ() is cast to the enum without a check, as in IndustryType.
          return (TsyshealthcareSSLProviders)obj.CJ();
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          int i = (int)value;
          // The setter uses vF(int), the overload the constructor calls with 0; TransactionAmount
          // reads through a different vF overload that takes no arguments.
          obj.vF(i);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }

    [Description("The server certificate for the last established connection.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("TSYSHealthCare")]
    [ReadOnly(true)]
    [Browsable(true)]
    public Certificate SSLServerCert {
      // Read-only; a new wrapper is built on each read.
      get {
        try {
          calvirix.mX retval = obj.CU();
          return retval != null ? new Certificate(retval) : null;
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
      // Always returns false, so this read-only value is never written out.
      return false;
    }

    /// <summary>
    ///   Identifies if the merchant verified the purchased items against an Inventory Information Approval System (IIAS).
    /// </summary>
    [Description("Identifies if the merchant verified the purchased items against an Inventory Information Approval System (IIAS).")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [DefaultValue(1)]
    public int Substantiated {
      // This property passes any int through without a range check; a calvirix.ru thrown by obj
      // surfaces as SyneLioTsyshealthcareException.
      get {
        try {
          return obj.Hs();
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          obj.Hs(value);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }

    /// <summary>
    ///   A timeout for the component.
    /// </summary>
    [Description("A timeout for the component.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [DefaultValue(30)]
    public int Timeout {
      get {
        try {
          // Reads through the ty cast and writes through z, which the constructor calls with 30.
          return ((calvirix.ty)obj).B();
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          obj.z(value);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }

    /// <summary>
    ///   Sum total of all medical item amounts.
    /// </summary>
    [Description("Sum total of all medical item amounts.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [DefaultValue("")]
    public string TotalMedicalAmount {
      get {
        try {
          // Stored on its own; nothing in this class adds up the per-category amounts to produce
          // it.
          return obj.Ht();
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          obj.Ht(value);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }

    /// <summary>
    ///   Purchase amount to be authorized.
    /// </summary>
    [Description("Purchase amount to be authorized.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [DefaultValue("")]
    public string TransactionAmount {
      get {
        try {
          // Reads through vF() and writes through Y(string), which the constructor calls with "".
          return obj.vF();
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          obj.Y(value);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }

    /// <summary>
    ///   Sequence number of this transaction.
    /// </summary>
    [Description("Sequence number of this transaction.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [DefaultValue(0)]
    public int TransactionNumber {
      get {
        try {
          // Reads through bi and writes through the Wnm overload of E, which the constructor uses
          // to set 0.
          return obj.bi();
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          ((calvirix.Wnm)obj).E(value);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }

    /// <summary>
    ///   The Merchant Verification Value (MVV) is used by Visa to determine a merchant's eligibility to participate in a Select Merchant Fee (SMF) program.
    /// </summary>
    [Description("The Merchant Verification Value (MVV) is used by Visa to determine a merchant's eligibility to participate in a Select Merchant Fee (SMF) program.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [DefaultValue("0000000000")]
    public string VisaMVV {
      get {
        try {
          // Reads through Hm and writes through Hm(string); the starting value is ten zeros.
          return obj.Hm();
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          obj.Hm(value);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }

    /// <summary>
    ///   Total amount of Vision or Optical items for Healthcare auto-substantiation.
    /// </summary>
    [Description("Total amount of Vision or Optical items for Healthcare auto-substantiation.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSHealthCare")]
    [Browsable(true)]
    [DefaultValue("")]
    public string VisionAmount {
      get {
        try {
          // Reads and writes through the Hv overloads; the constructor starts it at "".
          return obj.Hv();
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
      set {
        try {
          obj.Hv(value);
        }
        catch(calvirix.ru ex) {
          throw new SyneLioTsyshealthcareException(ex);
        }
      }
    }



    #endregion

    #region Methods


    /// <summary>
    ///   Posts an authorization request based on the settings and card details provided to the component.
    /// </summary>
    public void Authorize() {
      // The license check runs before the request and outside the try block, so a failing key is
      // not turned into SyneLioTsyshealthcareException.
      RTKCheck();
      try {
        obj.cv();
      }
      catch(calvirix.ru ex) {
        throw new SyneLioTsyshealthcareException(ex);
      }
    }

    /// <summary>
    ///   Sets (configures) or retrieves configuration settings.
    /// </summary>
    public string Config(string configurationString) {
      // Four reserved names are answered here, before any license check: NodeID, BuildInfo
      // ("16.0.8479"), MajorVersion ("16") and LicenseInfo. The match is exact and case-sensitive,
      // so "buildinfo" falls through and goes to obj.j.
      if (configurationString == "NodeID") return calvirix.tW.n(); else if (configurationString == "BuildInfo") return "16.0.8479"; else if (configurationString == "MajorVersion") return "16"; else if (configurationString == "LicenseInfo") return calvirix.nt.F(66, typeof(Tsyshealthcare), rtk, ""); else {
      // A UseFIPSCompliantAPI assignment, matched case-insensitively after leading whitespace and
      // containing '=' past the first character, first passes rtk to nt.U. For example, "
      // usefipscompliantapi=true" matches, but "UseFIPSCompliantAPI" with no '=' does not.
      if (configurationString != null && configurationString.TrimStart(null).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
        calvirix.nt.U(rtk);
      }
      // Every string that is not one of the reserved names, null included, reaches obj.j after
      // this check.
      RTKCheck();
      try {
        return obj.j(configurationString);
      }
      catch(calvirix.ru ex) {
        throw new SyneLioTsyshealthcareException(ex);
      }
      }
    }

    /// <summary>
    ///   Returns the detail of the aggregate substantiated amounts of the total transaction amount.
    /// </summary>
    public string GetDetailAggregate() {
      // Needs a passing license check like the other methods; the result is whatever string ct()
      // returns, converted only on exception.
      RTKCheck();
      try {
        return obj.ct();
      }
      catch(calvirix.ru ex) {
        throw new SyneLioTsyshealthcareException(ex);
      }
    }

    /// <summary>
    ///   Interrupt the current method.
    /// </summary>
    public void Interrupt() {
      // Calls the j overload that takes no arguments, not the j(string) that Config uses; RTKCheck
      // runs first here too.
      RTKCheck();
      try {
        obj.j();
      }
      catch(calvirix.ru ex) {
        throw new SyneLioTsyshealthcareException(ex);
      }
    }

    /// <summary>
    ///   Resets the component.
    /// </summary>
    public void Reset() {
      RTKCheck();
      try {
        // Calls the z overload that takes no arguments, unlike Timeout's z(int).
        obj.z();
      }
      catch(calvirix.ru ex) {
        throw new SyneLioTsyshealthcareException(ex);
      }
    }



    #endregion

  }
}
