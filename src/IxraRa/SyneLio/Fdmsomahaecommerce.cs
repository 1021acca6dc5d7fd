/*
 * Wraps an inner calvirix.WGn object as a designer-aware Component, exposing its settings as typed
 * properties and its operations as methods, each forwarding to obj and rethrowing calvirix.ru as
 * SyneLioFdmsomahaecommerceException. The constructor creates syncObj and obj, seeds obj with the
 * same values the DefaultValue attributes declare, and then validates the license by one of three
 * paths depending on whether a runtime key or a request context is present. Operation methods and
 * most Config calls run RTKCheck first, which performs the key check once per instance. The public
 * Fire methods raise the matching events, either inline or, when InvokeThrough is set to another
 * context, by posting through InvokeEvent and blocking until the handler finishes; handler
 * exceptions are wrapped, reported through OnError and handed to obj.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using calvirix;

namespace IxraRa.SyneLio
{
  /// <summary>
  /// DefaultEvent makes OnStatus the event a designer selects by default; LicenseProvider names the
  /// provider class that LicenseManager.Validate consults for this type.
  /// </summary>
  [DefaultEvent("OnStatus")]
  [LicenseProvider(typeof(FdmsomahaecommerceExtraValues))]
  public class Fdmsomahaecommerce : Component, calvirix.WKh, calvirix.vi
  {
    /// <summary>
    /// Target of every forwarded property and method; built once in the constructor with this
    /// component and syncObj, and disposed in MyDispose.
    /// </summary>
    private calvirix.WGn obj;
    /// <summary>
    /// Lock object handed to obj at construction and held by InvokeEvent for the whole time a
    /// posted handler runs; it has to exist before obj is created, which is why the constructor
    /// assigns it first.
    /// </summary>
    private object syncObj;
    /// <summary>
    /// Static key for LicenseManager.LockContext and UnlockContext; unlocking only succeeds with
    /// the same object that locked, so one shared instance serves every component.
    /// </summary>
    private static readonly object licenseManagerLock = new object();
    /// <summary>
    /// License from the standard LicenseManager.Validate path; it stays null on the runtime-key and
    /// context paths, and MyDispose disposes and clears it.
    /// </summary>
    private System.ComponentModel.License lob;
    /// <summary>
    /// Backing field for InvokeThrough, read on every event raise.
    /// </summary>
    private System.Threading.SynchronizationContext invoker;
	/// <summary>
	/// Static value consulted first by GetHttpContext; while it is null the lookup falls back to
	/// GetHttpContextBase.
	/// </summary>
	private static object httpCtx = null;

    /// <summary>
    /// Returns httpCtx when set, otherwise GetHttpContextBase's result; any exception from either
    /// yields null, so the constructor treats a failed lookup the same as no context.
    /// </summary>
    private static object GetHttpContext() {
      try {
        return (httpCtx ?? GetHttpContextBase());
      } catch {
        return null;
      }
    }

    /// <summary>
    /// As written it returns null, so GetHttpContext yields null unless httpCtx holds a value.
    /// </summary>
    private static object GetHttpContextBase() {
	    return null;
    }

    /// <summary>
    /// The three shorter constructors delegate to the two-argument one, passing null for whatever
    /// is omitted; a null rtk sends construction down one of the LicenseManager validation paths.
    /// </summary>
    public Fdmsomahaecommerce() : this(null, null) {}
    public Fdmsomahaecommerce(string rtk) : this(null, rtk) {}
    public Fdmsomahaecommerce(System.ComponentModel.IContainer container) : this(container, null) {}

    /// <summary>
    /// Per-instance flag set by RTKCheck once its check has returned, so later operations skip the
    /// check.
    /// </summary>
    private bool rtk_pass = false;
    /// <summary>
    /// Order matters: join the container, create syncObj, create obj, seed obj's defaults, then
    /// validate. The seeded values match the properties' DefaultValue attributes (30 for Timeout,
    /// "" for ClientRef, and so on), so changing one without the other makes the designer treat the
    /// fresh value as non-default and serialize it.
    /// </summary>
    public Fdmsomahaecommerce(System.ComponentModel.IContainer container, string rtk) {
      // Once added, the container disposes this component along with itself.
      if (container != null) container.Add(this);
      try {
        // Must come before the WGn construction below, which receives syncObj.
        this.syncObj = new object();
        this.obj = new WGn(this, syncObj);
        ((calvirix.rP)this.obj).V("SyneLio");
        ((calvirix.rP)this.obj).E("8479");
        ((calvirix.Za)this.obj).F("");
        // Each call from here on passes a property's default through the same setter that property
        // uses, for example M for BatchNumber, ip for CustomerAddress, vH for LocalPort and hO for
        // URL.
        this.obj.M(0);
        this.obj.Sc("");
        this.obj.ip("");
        this.obj.g("");
        this.obj.iC("");
        ((calvirix.Za)this.obj).h("");
        this.obj.R("");
        this.obj.d(0);
        this.obj.L("");
        this.obj.vH(0);
        this.obj.SK("");
        ((calvirix.WGG)this.obj).E("");
        this.obj.Y("");
        ((calvirix.WGb)this.obj).p("");
        this.obj.ve("");
        this.obj.vN(0);
        this.obj.C("");
        this.obj.vF(0);
        this.obj.x("");
        this.obj.k("");
        // Matches Timeout's DefaultValue(30); z is Timeout's setter.
        this.obj.z(30);
        // Matches TPPID's DefaultValue; n is TPPID's setter.
        this.obj.n("TPPID_PLACEHOLDER");
        this.obj.u("");
        this.obj.i(0);
        // Matches URL's DefaultValue; hO is URL's setter.
        this.obj.hO("https://staging1.datawire.net/sd/");
        this.obj.s("");
      } catch (calvirix.ru) {
      }
      // A calvirix.ru thrown during seeding is caught just above, so construction continues and
      // any defaults after the failing call stay unapplied. With an explicit runtime key no
      // LicenseManager validation runs: the key is stored and checked immediately, which also
      // marks the instance as checked for later operations.
      if (rtk != null) {
        this.rtk = rtk;
        RTKCheck();
      }  
      else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
        // Reached only when GetHttpContext finds a context and LicenseManager reports runtime
        // usage. Locking on the LicenseManager type serializes this temporary swap of the
        // process-wide CurrentContext among threads that take the same lock.
        lock (typeof(System.ComponentModel.LicenseManager)) {
          // Saved so the finally block can restore the caller's license context.
          System.ComponentModel.LicenseContext licenseTemp = System.ComponentModel.LicenseManager.CurrentContext;
          try {
            // The nb context replaces the current one only for the Validate call below.
            System.ComponentModel.LicenseManager.CurrentContext = new calvirix.nb();
            // Locking keeps other code from replacing CurrentContext while validation runs.
            System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
            // The returned license is not kept, so lob stays null on this path, and any exception,
            // including a rejected license, is swallowed by the catch below.
            System.ComponentModel.LicenseManager.Validate(typeof(Fdmsomahaecommerce), this);
          } catch (Exception) {
          }
          finally {
            // Unlocking must precede restoring, because LicenseManager refuses to set
            // CurrentContext while the context is locked.
            System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
            System.ComponentModel.LicenseManager.CurrentContext = licenseTemp;
          }
        }
      }
      else {
        // Standard check; a rejected license throws LicenseException out of the constructor, so no
        // component is returned to the caller.
        this.lob = System.ComponentModel.LicenseManager.Validate(typeof(Fdmsomahaecommerce), this);
      }
	}

    /// <summary>
    /// The getter always returns a fixed build string and the setter discards its value, so
    /// assigning About has no effect; the Editor attribute supplies a design-time editor for it.
    /// </summary>
    [ParenthesizePropertyName(true)]
    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue("Vendor SDK 2016 - www.vendor.example")]
    [Editor("IxraRa.SyneLio.AboutFdmsomahaecommerceTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public string About{
      get {
        return "Vendor SDK 2016 [Build 8479]";
      }
      set {
      }
    }

    /// <summary>
    /// Runtime key from the constructor, the RuntimeLicense setter or the getter's lookup; it is
    /// passed to RTKCheck, to the LicenseInfo query and to the FIPS branch of Config.
    /// </summary>
    private string rtk;
    [Category("FDMSOmahaECommerce")]
    [Browsable(false)]
    [DefaultValue("")]
    [Description("Runtime license key (derived automatically from the development license).")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public string RuntimeLicense {
      // A non-empty stored key is returned as is; otherwise the key comes from calvirix.nt.h for
      // this type and is cached in rtk. A failure there is swallowed and the getter returns an
      // empty string rather than null.
      get {
        if (this.rtk != null && this.rtk.Length > 0) return rtk;
        try {
          // If nt.h returns an empty string it is stored, but the length test above still fails
          // next time, so every later read calls nt.h again.
          int nExtraRef = 0; this.rtk = calvirix.nt.h(26, typeof(Fdmsomahaecommerce), ref nExtraRef);
        } catch (System.Exception) {
        } return (this.rtk != null) ? this.rtk : "";
      }
      // Null and empty values are ignored and keep the current key. "-" clears it: the first test
      // stores "-", then the second replaces it with null, so the next read looks the key up
      // again.
      set {
        if (value != null && value.Length > 0) {
          this.rtk = value;
        }
        if (value == "-") this.rtk = null;
      }
    }
    /// <summary>
    /// Runs the nt.l check with the current rtk, which may be null, at most once per instance. The
    /// flag is set only after nt.l returns, so if it throws, the exception reaches the caller
    /// unwrapped and the next operation checks again.
    /// </summary>
    private void RTKCheck() {
      if (!rtk_pass) {
        calvirix.nt.l(26, typeof(Fdmsomahaecommerce), rtk);
        rtk_pass = true;
      }
    }

    /// <summary>
    /// lob is nulled after disposal so a repeated call does not dispose it twice; obj is
    /// null-checked because a calvirix.ru from the WGn constructor is caught, leaving obj unset.
    /// </summary>
    private void MyDispose() {
      if (this.lob != null) {
        this.lob.Dispose();
        this.lob = null;
      }
      if (obj != null) obj.Dispose();
    }

    /// <summary>
    /// Runs the same cleanup whether called from Dispose() or from a finalizer; the finally makes
    /// sure Component's own disposal still runs when MyDispose throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      } finally {
        base.Dispose(disposing);
      }
    }

    [Description("This event is fired immediately after a connection completes (or fails).")]
    public event OnConnectedHandler OnConnected;

    /// <summary>
    /// Shape shared by every Fire method: nothing is built unless a handler is attached, the args
    /// get obj's current charset from rP.Z plus the raw values, and the handler runs through
    /// InvokeEvent when InvokeThrough is set and differs from the firing thread's context,
    /// otherwise inline. EditorBrowsable Never hides these methods from IntelliSense.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireConnected(int statusCode, string description) {
      if (OnConnected != null) {
        FdmsomahaecommerceConnectedEventArgs args = new FdmsomahaecommerceConnectedEventArgs();
        args.Charset = ((calvirix.rP)obj).Z();
        args._StatusCode = statusCode;
        args._Description = description;
        try {
          // When the firing thread already runs on the InvokeThrough context the handler is simply
          // called inline instead of being posted and waited for.
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(OnConnected, args);
          } else OnConnected(this, args);
        } catch (Exception ex) {
          // A handler exception, whether thrown inline or rethrown by InvokeEvent, is wrapped with
          // code -1 and the event name in its message, raised through OnError by ReportEventError
          // and then passed to rP.Q; it is not rethrown from here.
          calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
          ReportEventError(error);
          ((calvirix.rP)obj).Q(error);
        }
      }
    }

    [Description("Fired when receiving a data packet from the transaction server.")]
    public event OnDataPacketInHandler OnDataPacketIn;

    /// <summary>
    /// Same shape as FireConnected; the packet array is stored in the args by reference at this
    /// point.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketIn(byte[] dataPacket) {
      if (OnDataPacketIn != null) {
        FdmsomahaecommerceDataPacketInEventArgs args = new FdmsomahaecommerceDataPacketInEventArgs();
        args.Charset = ((calvirix.rP)obj).Z();
        args._DataPacketB = dataPacket;
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(OnDataPacketIn, args);
          } else OnDataPacketIn(this, args);
        } catch (Exception ex) {
          calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
          ReportEventError(error);
          ((calvirix.rP)obj).Q(error);
        }
      }
    }

    [Description("Fired when sending a data packet to the transaction server.")]
    public event OnDataPacketOutHandler OnDataPacketOut;

    /// <summary>
    /// Same shape as FireDataPacketIn, with its own args type and event.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketOut(byte[] dataPacket) {
      if (OnDataPacketOut != null) {
        FdmsomahaecommerceDataPacketOutEventArgs args = new FdmsomahaecommerceDataPacketOutEventArgs();
        args.Charset = ((calvirix.rP)obj).Z();
        args._DataPacketB = dataPacket;
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(OnDataPacketOut, args);
          } else OnDataPacketOut(this, args);
        } catch (Exception ex) {
          calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
          ReportEventError(error);
          ((calvirix.rP)obj).Q(error);
        }
      }
    }

    [Description("This event is fired when a connection is closed.")]
    public event OnDisconnectedHandler OnDisconnected;

    /// <summary>
    /// Same shape as FireConnected, carrying a status code and description into the Disconnected
    /// args.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDisconnected(int statusCode, string description) {
      if (OnDisconnected != null) {
        FdmsomahaecommerceDisconnectedEventArgs args = new FdmsomahaecommerceDisconnectedEventArgs();
        args.Charset = ((calvirix.rP)obj).Z();
        args._StatusCode = statusCode;
        args._Description = description;
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(OnDisconnected, args);
          } else OnDisconnected(this, args);
        } catch (Exception ex) {
          calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
          ReportEventError(error);
          ((calvirix.rP)obj).Q(error);
        }
      }
    }

    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;

    /// <summary>
    /// Unlike the other Fire methods, a failing OnError handler is not routed through
    /// ReportEventError, which would call OnError again from inside its own failure; the wrapped
    /// error goes only to rP.Q.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (OnError != null) {
        FdmsomahaecommerceErrorEventArgs args = new FdmsomahaecommerceErrorEventArgs();
        args.Charset = ((calvirix.rP)obj).Z();
        args._ErrorCode = errorCode;
        args._Description = description;
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(OnError, args);
          } else OnError(this, args);
        } catch (Exception ex) {
          calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
          ((calvirix.rP)obj).Q(error);
        }
      }
    }

    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

    /// <summary>
    /// accept is an in/out slot: element 0 seeds args._Accept and receives the handler's decision
    /// afterwards, so when a handler is attached the array must have at least one element, or
    /// IndexOutOfRangeException is thrown before any handler runs.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (OnSSLServerAuthentication != null) {
        FdmsomahaecommerceSSLServerAuthenticationEventArgs args = new FdmsomahaecommerceSSLServerAuthenticationEventArgs();
        args.Charset = ((calvirix.rP)obj).Z();
        args._CertEncodedB = certEncoded;
        args._CertSubject = certSubject;
        args._CertIssuer = certIssuer;
        args._Status = status;
        args._Accept = accept[0];
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(OnSSLServerAuthentication, args);
          } else OnSSLServerAuthentication(this, args);
        } catch (Exception ex) {
          calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
          ReportEventError(error);
          ((calvirix.rP)obj).Q(error);
        }
        // Placed outside the try, so the write-back happens even after a handler throws, keeping
        // whatever args held then; with no handler attached accept[0] is left as passed.
        accept[0] = args._Accept;
      }
    }

    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;

    /// <summary>
    /// Same shape as FireConnected, carrying only the message text.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (OnSSLStatus != null) {
        FdmsomahaecommerceSSLStatusEventArgs args = new FdmsomahaecommerceSSLStatusEventArgs();
        args.Charset = ((calvirix.rP)obj).Z();
        args._Message = message;
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(OnSSLStatus, args);
          } else OnSSLStatus(this, args);
        } catch (Exception ex) {
          calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
          ReportEventError(error);
          ((calvirix.rP)obj).Q(error);
        }
      }
    }

    [Description("Shows the progress of the FDMS/Datawire connection.")]
    public event OnStatusHandler OnStatus;

    /// <summary>
    /// Same shape as FireSSLStatus, for the OnStatus event that the class marks as its default.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStatus(string message) {
      if (OnStatus != null) {
        FdmsomahaecommerceStatusEventArgs args = new FdmsomahaecommerceStatusEventArgs();
        args.Charset = ((calvirix.rP)obj).Z();
        args._Message = message;
        try {
          if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
            InvokeEvent(OnStatus, args);
          } else OnStatus(this, args);
        } catch (Exception ex) {
          calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message);
          ReportEventError(error);
          ((calvirix.rP)obj).Q(error);
        }
      }
    }

    /// <summary>
    /// Raises OnError with the code and text taken from the wrapped error through ce.u and ce.F. It
    /// always calls the handler inline, never through InvokeThrough, and nothing here catches an
    /// exception from that handler, so one would escape the calling Fire method's catch block.
    /// </summary>
    private void ReportEventError(calvirix.ru ce) {
      if (OnError != null) {
        FdmsomahaecommerceErrorEventArgs args = new FdmsomahaecommerceErrorEventArgs();
        args._ErrorCode = ce.u();
        args._Description = ce.F();
        OnError(this, args);
      }
    }

    /// <summary>
    /// Null, the default, runs handlers on whichever thread calls a Fire method; because the Fire
    /// methods read it on every raise, changing it takes effect from the next event.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((string)null)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    public System.Threading.SynchronizationContext InvokeThrough {
      get {
        return invoker;
      }
      set {
        invoker = value;
      }
    }

    /// <summary>
    /// Posts the handler call to invoker and then blocks the firing thread, still holding syncObj,
    /// until the posted callback sets finished; each pass of the wait loop calls rL.L with syncObj
    /// and 10. Post itself returns at once, so the loop is what makes the raise synchronous for the
    /// caller, and the target context must be processing posted work for the loop to end.
    /// </summary>
    private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
      lock (syncObj) {
        bool finished = false;
        Exception error = null;
        invoker.Post(new System.Threading.SendOrPostCallback(state => {
          try {
            // DynamicInvoke calls the handler through reflection with this component as sender,
            // wrapping any handler exception in TargetInvocationException.
            onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
          } catch (Exception ex) {
            // The inner exception is kept so the rethrow below surfaces the handler's own
            // exception to the Fire method's catch.
            error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
          } finally {
            // Set in finally so a throwing handler still ends the wait loop.
            finished = true;
          }
        }), null);
        while (!finished) {
          calvirix.rL.L(syncObj, 10);
        }
        // Rethrown on the firing thread, where the calling Fire method wraps and reports it.
        if (error != null) throw error;
      }
    }

    /// <summary>
    /// Read through rP.R but written through obj.I; this class only passes the object along and
    /// does not lock on it itself.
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

    /// <summary>
    /// Every value property below follows this pattern: getter and setter forward to obj, some
    /// through an interface cast, and a calvirix.ru from either side is rethrown as
    /// SyneLioFdmsomahaecommerceException around the original, while other exception types pass
    /// through unchanged.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSOmahaECommerce")]
    [Description("Identifies the merchant application to the Datawire System.")]
    public string ApplicationId {
      get {
        try {
          return ((calvirix.Za)obj).h();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          ((calvirix.Za)obj).F(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    /// <summary>
    /// No range check in this layer; any int goes to obj.M, the same setter the constructor seeds
    /// with 0.
    /// </summary>
    [DefaultValue(0)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSOmahaECommerce")]
    [Description("Number identifying the batch (assigned by the POS device).")]
    public int BatchNumber {
      get {
        try {
          return obj.o();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.M(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    /// <summary>
    /// Each read builds a new CCCard around obj's current inner card, so two reads give two wrapper
    /// instances; null maps to null in both directions and the setter passes the unwrapped inner
    /// object.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Description("Contains the customer's credit card information.")]
    [Category("FDMSOmahaECommerce")]
    public CCCard Card {
      get {
        try {
          calvirix.Wby card = obj.Ne();
          return card != null ? new CCCard(card) : null;
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.ih(value != null ? value.Unwrap() : null);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    /// <summary>
    /// Designer hook found by the ShouldSerialize naming convention; it reports true only while a
    /// card is set, and it reads through the Card getter, so a getter failure surfaces here too.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeCard() {
      return Card != null;
    }

    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSOmahaECommerce")]
    [Description("Uniquely identifies the transaction within the Datawire system.")]
    public string ClientRef {
      get {
        try {
          return obj.Sc();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.Sc(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSOmahaECommerce")]
    [Description("The customer's street number of the billing address.")]
    public string CustomerAddress {
      get {
        try {
          return obj.eD();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.ip(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSOmahaECommerce")]
    [Description("Merchant-assigned customer code.")]
    public string CustomerCode {
      get {
        try {
          return obj.x();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.g(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSOmahaECommerce")]
    [Description("Customer's zip code (or postal code if outside of the USA).")]
    public string CustomerZipCode {
      get {
        try {
          return obj.es();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.iC(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSOmahaECommerce")]
    [Description("Identifies the merchant to the Datawire System.")]
    public string DatawireId {
      get {
        try {
          return ((calvirix.Za)obj).d();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          ((calvirix.Za)obj).h(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSOmahaECommerce")]
    [Description("POS Device Identification.")]
    public string DeviceId {
      // The read goes through the WGG interface's F while the write and the constructor's seed use
      // obj.R.
      get {
        try {
          return ((calvirix.WGG)obj).F();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.R(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    /// <summary>
    /// The enum travels to and from obj as its underlying int; neither cast checks that the value
    /// is a defined member, so an undefined number from obj comes back as that number.
    /// </summary>
    [DefaultValue(FdmsomahaecommerceDirectMarketingTypes.dmECommerce)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSOmahaECommerce")]
    [Description("Specifies the type of transaction to process.")]
    public FdmsomahaecommerceDirectMarketingTypes DirectMarketingType {
      get {
        try {
          return (FdmsomahaecommerceDirectMarketingTypes)obj.h();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.d((int)value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSOmahaECommerce")]
    [Description("Merchant-defined invoice number.")]
    public string InvoiceNumber {
      get {
        try {
          return ((calvirix.WGb)obj).g();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.L(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    /// <summary>
    /// Hidden from designer serialization although browsable, and the constructor does not seed it,
    /// so its starting value is whatever obj holds.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("FDMSOmahaECommerce")]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    public string LocalHost {
      get {
        try {
          return obj.mF();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.vI(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(0)]
    [Category("FDMSOmahaECommerce")]
    [Description("The TCP port in the local host where the component binds.")]
    public int LocalPort {
      get {
        try {
          return obj.mC();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.vH(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("FDMSOmahaECommerce")]
    [Description("A unique number used to identify the merchant within the FDMS systems.")]
    public string MerchantNumber {
      get {
        try {
          return ((calvirix.Za)obj).w();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.SK(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("Used to identify a unique terminal within a merchant location.")]
    [Category("FDMSOmahaECommerce")]
    [DefaultValue("")]
    [Browsable(true)]
    public string MerchantTerminalID {
      get {
        try {
          return ((calvirix.WGG)obj).u();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          ((calvirix.WGG)obj).E(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [Browsable(true)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("Merchant-assigned operator code identifying the operator who entered the transaction.")]
    [Category("FDMSOmahaECommerce")]
    public string OperatorID {
      get {
        try {
          return obj.C();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.Y(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [Description("Merchant-defined number identifying the purchase or service.")]
    [Category("FDMSOmahaECommerce")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    public string OrderNumber {
      get {
        try {
          return ((calvirix.WGb)obj).k();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          ((calvirix.WGb)obj).p(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    /// <summary>
    /// Same wrapping rules as Card, but with Content visibility so the designer serializes the
    /// proxy's own properties; a new Proxy wrapper is built on each read.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Description("This property includes a set of properties related to proxy access.")]
    [Category("FDMSOmahaECommerce")]
    public Proxy Proxy {
      get {
        try {
          calvirix.tC proxy = obj.oJ();
          return proxy != null ? new Proxy(proxy) : null;
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.hm(value != null ? value.Unwrap() : null);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() {
      return this.Proxy != null;
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Description("This property includes the address of the remote host. Domain names are resolved to IP addresses.")]
    [Category("FDMSOmahaECommerce")]
    public string RemoteHost {
      get {
        try {
          return obj.mm();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.ve(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [DefaultValue(0)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Description("This property includes the Transmission Control Protocol (TCP) port in the remote host.")]
    [Browsable(true)]
    [Category("FDMSOmahaECommerce")]
    public int RemotePort {
      get {
        try {
          return obj.mr();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.vN(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    /// <summary>
    /// Read-only result with no setter; ShouldSerializeResponse always returns false, so the
    /// designer never writes it out.
    /// </summary>
    [Category("FDMSOmahaECommerce")]
    [Description("Contains the response to an authorization request.")]
    [ReadOnly(true)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public FDMSOmahaResponse Response {
      get {
        try {
          calvirix.WGK response = obj.Y();
          return response != null ? new FDMSOmahaResponse(response) : null;
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeResponse() {
      return false;
    }

    [DefaultValue("")]
    [Browsable(true)]
    [Description("The zip code where the purchased items will be shipped to.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSOmahaECommerce")]
    public string ShipToZipCode {
      get {
        try {
          return ((calvirix.WGb)obj).u();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.C(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    /// <summary>
    /// Same wrap-and-unwrap rules as Card, using the Certificate wrapper and a design-time
    /// certificate editor.
    /// </summary>
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [Browsable(true)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [Category("FDMSOmahaECommerce")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLAcceptServerCert {
      get {
        try {
          calvirix.mX cert = obj.Ce();
          return cert != null ? new Certificate(cert) : null;
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.vB(value != null ? value.Unwrap() : null);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
      return SSLAcceptServerCert != null;
    }

    /// <summary>
    /// Same shape as SSLAcceptServerCert, forwarding to obj.CI and obj.vM.
    /// </summary>
    [Browsable(true)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("FDMSOmahaECommerce")]
    [Description("The certificate to be used during SSL negotiation.")]
    public Certificate SSLCert {
      get {
        try {
          calvirix.mX cert = obj.CI();
          return cert != null ? new Certificate(cert) : null;
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.vM(value != null ? value.Unwrap() : null);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {
      return SSLCert != null;
    }

    /// <summary>
    /// Exchanged as an int like DirectMarketingType, with the same unchecked casts; the constructor
    /// seeds 0 through vF.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(FdmsomahaecommerceSSLProviders.sslpAutomatic)]
    [Category("FDMSOmahaECommerce")]
    [Description("This specifies the SSL/TLS implementation to use.")]
    public FdmsomahaecommerceSSLProviders SSLProvider {
      get {
        try {
          return (FdmsomahaecommerceSSLProviders)obj.CJ();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.vF((int)value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    /// <summary>
    /// Read-only; ShouldSerializeSSLServerCert always returns false, so the designer never persists
    /// it.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [ReadOnly(true)]
    [Description("The server certificate for the last established connection.")]
    [Browsable(true)]
    [Category("FDMSOmahaECommerce")]
    public Certificate SSLServerCert {
      get {
        try {
          calvirix.mX cert = obj.CU();
          return cert != null ? new Certificate(cert) : null;
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
      return false;
    }

    /// <summary>
    /// Amounts such as this one, TaxAmount and TransactionAmount are passed to obj as text; no
    /// parsing or format check happens in this class.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSOmahaECommerce")]
    [Browsable(true)]
    [Description("Dollar-and-cent amount of the charge for the purchase.")]
    [DefaultValue("")]
    public string SurchargeAmount {
      get {
        try {
          return obj.eJ();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.x(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSOmahaECommerce")]
    [Description("Dollar-and-cent amount of tax for the purchase.")]
    [DefaultValue("")]
    public string TaxAmount {
      get {
        try {
          return obj.s();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.k(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    /// <summary>
    /// Read through the ty interface's B and written through obj.z, which the constructor seeds
    /// with 30.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSOmahaECommerce")]
    [Description("A timeout for the component.")]
    [DefaultValue(30)]
    public int Timeout {
      get {
        try {
          return ((calvirix.ty)obj).B();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.z(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    /// <summary>
    /// Its DefaultValue must stay equal to the string the constructor seeds through obj.n.
    /// </summary>
    [DefaultValue("TPPID_PLACEHOLDER")]
    [Browsable(true)]
    [Category("FDMSOmahaECommerce")]
    [Description("Third Party Processor Identifier assigned by FDMS.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TPPID {
      get {
        try {
          return obj.eo();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.n(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [DefaultValue("")]
    [Description("Purchase amount to be charged to the cardholders account.")]
    [Category("FDMSOmahaECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TransactionAmount {
      get {
        try {
          return ((calvirix.WGb)obj).w();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.u(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(0)]
    [Description("The transaction number for the current transaction.")]
    [Category("FDMSOmahaECommerce")]
    public int TransactionNumber {
      get {
        try {
          return obj.J();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.i(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    /// <summary>
    /// Its DefaultValue must stay equal to the string the constructor seeds through obj.hO.
    /// </summary>
    [Description("Location of the Datawire server to which transactions are sent.")]
    [Category("FDMSOmahaECommerce")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    [DefaultValue("https://staging1.datawire.net/sd/")]
    public string URL {
      get {
        try {
          return obj.ot();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.hO(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    [Browsable(true)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSOmahaECommerce")]
    [Description("Additional merchant identification field used when authorizing Visa transactions.")]
    public string VisaIdentifier {
      get {
        try {
          return obj.ee();
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
      set {
        try {
          obj.s(value);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    /// <summary>
    /// Every operation method follows this shape: RTKCheck runs first, so the one-time key check
    /// happens before the first operation on an instance, then the call forwards to obj with
    /// calvirix.ru rewrapped. An exception from RTKCheck itself is not wrapped.
    /// </summary>
    public void AuthOnly() {
      RTKCheck();
      try {
        obj.E();
      } catch (calvirix.ru ex) {
        throw new SyneLioFdmsomahaecommerceException(ex);
      }
    }

    public string Config(string configurationString) {
      // These four names are answered here without touching obj and without RTKCheck; the
      // comparison is exact and case-sensitive, so "nodeid" falls through to obj.j.
      if (configurationString == "NodeID") return calvirix.tW.n();
      else if (configurationString == "BuildInfo") return "16.0.8479";
      else if (configurationString == "MajorVersion") return "16";
      else if (configurationString == "LicenseInfo") return calvirix.nt.F(26, typeof(Fdmsomahaecommerce), rtk, "");
      else {
        // Matches a UseFIPSCompliantAPI assignment ignoring case and leading spaces:
        // "UseFIPSCompliantAPI=true" has '=' at index 19 and triggers nt.U with the current key. A
        // bare "UseFIPSCompliantAPI" without '=' skips it, and a null string skips every test and
        // goes to obj.j.
        if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
          calvirix.nt.U(rtk);
        }
        RTKCheck();
        try {
          return obj.j(configurationString);
        } catch (calvirix.ru ex) {
          throw new SyneLioFdmsomahaecommerceException(ex);
        }
      }
    }

    /// <summary>
    /// Same check-then-forward shape as AuthOnly, returning obj.B's string unchanged.
    /// </summary>
    public string GetDetailAggregate() {
      RTKCheck();
      try {
        return obj.B();
      } catch (calvirix.ru ex) {
        throw new SyneLioFdmsomahaecommerceException(ex);
      }
    }

    /// <summary>
    /// RTKCheck runs here as well, so even an interrupt performs the one-time check when no
    /// operation has done so yet.
    /// </summary>
    public void Interrupt() {
      RTKCheck();
      try {
        obj.j();
      } catch (calvirix.ru ex) {
        throw new SyneLioFdmsomahaecommerceException(ex);
      }
    }

    public void OnlineRefund() {
      RTKCheck();
      try {
        obj.Q();
      } catch (calvirix.ru ex) {
        throw new SyneLioFdmsomahaecommerceException(ex);
      }
    }

    /// <summary>
    /// Same shape as AuthOnly; the constructor's seeding does not go through this method.
    /// </summary>
    public void Reset() {
      RTKCheck();
      try {
        obj.z();
      } catch (calvirix.ru ex) {
        throw new SyneLioFdmsomahaecommerceException(ex);
      }
    }

    /// <summary>
    /// Same shape as AuthOnly, forwarding to obj.k.
    /// </summary>
    public void Sale() {
      RTKCheck();
      try {
        obj.k();
      } catch (calvirix.ru ex) {
        throw new SyneLioFdmsomahaecommerceException(ex);
      }
    }

    /// <summary>
    /// detailAggregate is handed to obj.V unchanged; this layer does not check it for null or
    /// empty.
    /// </summary>
    public void SaleVoid(string detailAggregate) {
      RTKCheck();
      try {
        obj.V(detailAggregate);
      } catch (calvirix.ru ex) {
        throw new SyneLioFdmsomahaecommerceException(ex);
      }
    }

    /// <summary>
    /// Handler signatures for the events above, each pairing a sender, which is always this
    /// component when raised by the Fire methods or ReportEventError, with its own args type.
    /// </summary>
    public delegate void OnConnectedHandler(object sender, FdmsomahaecommerceConnectedEventArgs e);
    public delegate void OnDataPacketInHandler(object sender, FdmsomahaecommerceDataPacketInEventArgs e);
    public delegate void OnDataPacketOutHandler(object sender, FdmsomahaecommerceDataPacketOutEventArgs e);
    public delegate void OnDisconnectedHandler(object sender, FdmsomahaecommerceDisconnectedEventArgs e);
    public delegate void OnErrorHandler(object sender, FdmsomahaecommerceErrorEventArgs e);
    public delegate void OnSSLServerAuthenticationHandler(object sender, FdmsomahaecommerceSSLServerAuthenticationEventArgs e);
    public delegate void OnSSLStatusHandler(object sender, FdmsomahaecommerceSSLStatusEventArgs e);
    public delegate void OnStatusHandler(object sender, FdmsomahaecommerceStatusEventArgs e);
  }
}
