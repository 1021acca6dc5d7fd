/*
 * Wraps one inner calvirix.WGP object as a designer-friendly Component for EBT benefit
 * transactions. Each property and transaction method forwards to that object and rethrows its
 * calvirix.ru exceptions as SyneLioFdmsrcbenefitException. The constructor builds and seeds the
 * inner object, then takes one of three license paths; the transaction methods and most Config
 * keys run RTKCheck before forwarding. The public Fire methods build event-args objects, raise the
 * matching event either directly or marshalled through the InvokeThrough SynchronizationContext,
 * and hand handler exceptions to the inner object. The syncObj lock is shared between the inner
 * object and InvokeEvent.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Threading;

using calvirix;
namespace IxraRa.SyneLio {
  /// <summary>
  /// LicenseManager.Validate in the constructor uses the provider named here, and DefaultEvent
  /// makes OnStatus the event a designer opens by default.
  /// </summary>
  [LicenseProvider(typeof(FdmsrcbenefitExtraValues))]
  [DefaultEvent("OnStatus")]
  public class Fdmsrcbenefit : Component, calvirix.WKi, calvirix.vi {
    /// <summary>
    /// Holds all state and does all work. It is created once in the constructor with this component
    /// and syncObj, and every property and method forwards to it, often through casts to
    /// calvirix.rP, Za, WGt, ZK or ty. MyDispose disposes it.
    /// </summary>
    calvirix.WGP obj;
    /// <summary>
    /// Created before obj and handed to it; InvokeEvent locks on this same instance while it waits
    /// for a posted handler, so the inner object and the event marshalling share one monitor.
    /// </summary>
    private object syncObj;
    /// <summary>
    /// Runtime license key. It is set by the constructor overload that takes one, by the
    /// RuntimeLicense setter, or lazily by the RuntimeLicense getter; null means no key is known
    /// yet.
    /// </summary>
    string rtk;
    /// <summary>
    /// License returned by LicenseManager.Validate on the plain constructor path. It is kept only
    /// so MyDispose can dispose it, and it stays null on the other two paths.
    /// </summary>
    private License lob;
    /// <summary>
    /// Forwards nulls to the full constructor, so no container is joined and no key is given, which
    /// selects LicenseManager validation.
    /// </summary>
    public Fdmsrcbenefit() : this(null, null)
        {
        }

        /// <summary>
        /// A non-null key, even an empty string, sends the full constructor down the RTKCheck path
        /// instead of LicenseManager validation.
        /// </summary>
        public Fdmsrcbenefit(string rtk) : this(null, rtk)
        {
        }

        /// <summary>
        /// Designer constructor: the container adds this component, so disposing the container
        /// disposes it too.
        /// </summary>
        public Fdmsrcbenefit(IContainer container) : this(container, null)
        {
        }

        /// <summary>
        /// Becomes true after the first RTKCheck that returns normally, so the key is checked at
        /// most once per instance; a check that throws leaves it false, and the next call retries.
        /// </summary>
        private bool rtk_pass = false;

        /// <summary>
        /// Order of work: join the container, build and seed the inner object, then validate the
        /// license. A license exception therefore leaves the component already added to the
        /// container.
        /// </summary>
        public Fdmsrcbenefit(System.ComponentModel.IContainer container, string rtk) {

          if (container != null) container.Add(this);
          // Only calvirix.ru is caught and swallowed here; a throw stops the seeding at that call
          // and construction still goes on to the license check.
          try {
            syncObj = new object();
            // Passing this gives the inner object a reference to the component, and passing
            // syncObj shares the lock that InvokeEvent uses.
            obj = new calvirix.WGP(this, syncObj);
            ((calvirix.rP)obj).V("SyneLio");
            ((calvirix.rP)obj).E("8479");
            ((calvirix.Za)obj).F("NSOFTDIRECTPXML");
            // This call and the ones after it give each setter used by the properties below an
            // initial value, empty strings for text and zero for numbers. Where a DefaultValue
            // attribute matches, the same setter is used, as with the Za.F call for ApplicationId,
            // so the designer's defaults agree with a fresh object.
            obj.p(0);
            obj.Qs("");
            ((calvirix.WGt)obj).C("");
            obj.Qj("");
            obj.h("");
            obj.B("");
            obj.n("");
            obj.u("");
            ((calvirix.Za)obj).T("");
            obj.SU(0);
            obj.QY("");
            obj.C("");
            obj.M("");
            obj.L("");
            ((calvirix.WGt)obj).Z("");
            obj.Y("");
            ((calvirix.WGt)obj).w(0);
            obj.d(0);
            obj.V(0);
            obj.vF(0);
            obj.QV("");
            // 30 is the Timeout property's DefaultValue, passed through z, the same call the
            // Timeout setter makes.
            obj.z(30);
            obj.Qp("");
            obj.Qd("");
            ((calvirix.ZK)obj).o("");
            // Same string as the URL property's DefaultValue, passed through hO just as the URL
            // setter does.
            obj.hO("https://staging1.datawire.net/sd/");
            obj.Qu("");
            obj.A("");
            obj.o("");
          }
          catch (calvirix.ru) {
          }
          // Explicit key path: RTKCheck validates it right away. Its exceptions are not caught
          // here, so they leave the constructor.
          if (rtk != null) {
            this.rtk = rtk;
            
            RTKCheck();
          }
          else if(GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
          {
            // This path runs only when GetHttpContext returns non-null at runtime. Locking on
            // typeof(LicenseManager) serializes the swap of the process-wide CurrentContext
            // between instances built concurrently on this path.
            lock (typeof(LicenseManager))
            {
              // The caller's context is saved so the finally block can put it back whatever
              // validation does.
              LicenseContext memCtx = LicenseManager.CurrentContext;
              try
              {
                // The replacement context must be installed before LockContext, because
                // LicenseManager rejects changes to CurrentContext while the context is locked.
                LicenseManager.CurrentContext = new calvirix.nb();
                // Locking with the static licenseManagerLock means only UnlockContext with that
                // same object can release it.
                LicenseManager.LockContext(licenseManagerLock);
                // On this path the returned License is discarded and any exception is swallowed,
                // so construction continues whatever validation does.
                LicenseManager.Validate(typeof(Fdmsrcbenefit), this);
              }
              catch (Exception) { }
              finally
              {
                // Unlocking must come before the saved context is restored, for the same reason
                // the swap had to come before the lock.
                LicenseManager.UnlockContext(licenseManagerLock);
                LicenseManager.CurrentContext = memCtx;
              }
            }
          }
          else
            lob = LicenseManager.Validate(typeof(Fdmsrcbenefit), this);
    }

    /// <summary>
    /// Used for design-time display: the getter returns a fixed string and the setter discards
    /// whatever it is given, so assigning it changes nothing.
    /// </summary>
    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue("4D Payments SDK 2016 - www.4ixrara.com")]
    [Editor("IxraRa.SyneLio.AboutFdmsrcbenefitTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [ParenthesizePropertyName(true)]
    public string About
    {
      get {  return "4D Payments SDK 2016 [Build 8479]";}
      set {}
    }

    /// <summary>
    /// Browsable(false) hides it from the property grid, while the serialization attribute still
    /// lets the designer serializer process it.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [DefaultValue("")]
    [Description("Runtime license key (derived automatically from the development license).")]
    [Category("FDMSRcBenefit")]
    public string RuntimeLicense
    {
        // Returns the stored key if it is non-empty. Otherwise it asks nt.h for one and caches the
        // result in rtk. Any exception there is swallowed, and the getter returns rtk, or an empty
        // string if rtk is still null, so it never returns null.
        get {
          if (rtk != null && rtk.Length > 0) return rtk; else {
            try {
              int count = 0;
              rtk = calvirix.nt.h(30, typeof(Fdmsrcbenefit), ref count);
            }
            catch (Exception) { }
            return rtk ?? "";
          }
        }
        // A non-empty value replaces the key, and null or empty leaves it unchanged. The single
        // character "-" is stored first and then cleared to null. Example: setting "abc" stores
        // "abc", a later "" keeps "abc", and "-" leaves null, so the next get asks nt.h again.
        set {
          if (value != null && value.Length > 0) {
                rtk = value;
          }
          if (value == "-") rtk = null;
        }
    }

    /// <summary>
    /// Calls nt.l with the stored key once per instance, and later calls return at once. Public
    /// methods call it outside their try blocks, so its exceptions reach the caller as they are
    /// rather than as SyneLioFdmsrcbenefitException.
    /// </summary>
    private void RTKCheck() {
      if (!rtk_pass) {
        calvirix.nt.l(30, typeof(Fdmsrcbenefit), rtk);
        rtk_pass = true;
      }
    }

    /// <summary>
    /// Disposes the License first and clears the field, so a second call does not dispose it again;
    /// obj is disposed but the field is not cleared.
    /// </summary>
    private void MyDispose() {
        if (lob != null) {
          lob.Dispose();
          lob = null;
        }
        if (obj != null) obj.Dispose();
    }

    /// <summary>
    /// base.Dispose runs in finally, so Component's own cleanup, removal from the site's container
    /// and the Disposed event, still happens if MyDispose throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      }
      finally {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Each event below follows one pattern: a public delegate type, a public event, and a Fire
    /// method hidden from editors that builds the matching args object and raises the event.
    /// </summary>
    [Description("This event is fired immediately after a connection completes (or fails).")]
    public event OnConnectedHandler OnConnected;
    public delegate void OnConnectedHandler(object sender, FdmsrcbenefitConnectedEventArgs e);

    /// <summary>
    /// Does nothing when no handler is attached, so args are built only when needed. The handler
    /// runs directly when InvokeThrough is null or is the raising thread's current context;
    /// otherwise InvokeEvent posts it there and waits for it to finish.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireConnected(int statusCode, string description) {
      if (OnConnected != null) {
        FdmsrcbenefitConnectedEventArgs e = new FdmsrcbenefitConnectedEventArgs();
        // Charset is read again on every raise, so each args object carries the inner object's
        // value at that moment.
        e.Charset = ((calvirix.rP)obj).Z();
        e._StatusCode = statusCode;
        e._Description = description;
        try {
          // Comparing with SynchronizationContext.Current avoids posting to, and then waiting on,
          // the context this thread is already running in.
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnConnected, e);
          } else OnConnected(this, e);
        }
        catch (Exception ee) {
          // A handler exception, thrown directly or rethrown by InvokeEvent, is wrapped with code
          // -1 and the handler's message, raised through OnError by ReportEventError, and passed
          // to the inner object through rP.Q; it is not rethrown here.
          calvirix.ru err = new calvirix.ru(ee, -1, "An unhandled error occurred in the Connected event handler: " + ee.Message);
          ReportEventError(err);
          ((calvirix.rP)obj).Q(err);
        }
      }
    }

    [Description("Fired when receiving a data packet from the transaction server.")]
    public event OnDataPacketInHandler OnDataPacketIn;
    public delegate void OnDataPacketInHandler(object sender, FdmsrcbenefitDataPacketInEventArgs e);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketIn(byte[] dataPacket) {
      if (OnDataPacketIn != null) {
        FdmsrcbenefitDataPacketInEventArgs e = new FdmsrcbenefitDataPacketInEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._DataPacketB = dataPacket;
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnDataPacketIn, e);
          } else OnDataPacketIn(this, e);
        }
        catch (Exception ee) {
          // The message names the DataPacketIn handler, so the reported text shows which event
          // failed.
          calvirix.ru err = new calvirix.ru(ee, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ee.Message);
          ReportEventError(err);
          ((calvirix.rP)obj).Q(err);
        }
      }
    }

    [Description("Fired when sending a data packet to the transaction server.")]
    public event OnDataPacketOutHandler OnDataPacketOut;
    public delegate void OnDataPacketOutHandler(object sender, FdmsrcbenefitDataPacketOutEventArgs e);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketOut(byte[] dataPacket) {
      if (OnDataPacketOut != null) {
        FdmsrcbenefitDataPacketOutEventArgs e = new FdmsrcbenefitDataPacketOutEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._DataPacketB = dataPacket;
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnDataPacketOut, e);
          } else OnDataPacketOut(this, e);
        }
        catch (Exception ee) {
          calvirix.ru err = new calvirix.ru(ee, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ee.Message);
          ReportEventError(err);
          ((calvirix.rP)obj).Q(err);
        }
      }
    }

    [Description("This event is fired when a connection is closed.")]
    public event OnDisconnectedHandler OnDisconnected;
    public delegate void OnDisconnectedHandler(object sender, FdmsrcbenefitDisconnectedEventArgs e);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDisconnected(int statusCode, string description) {
      if (OnDisconnected != null) {
        FdmsrcbenefitDisconnectedEventArgs e = new FdmsrcbenefitDisconnectedEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._StatusCode = statusCode;
        e._Description = description;
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnDisconnected, e);
          } else OnDisconnected(this, e);
        }
        catch (Exception ee) {
          calvirix.ru err = new calvirix.ru(ee, -1, "An unhandled error occurred in the Disconnected event handler: " + ee.Message);
          ReportEventError(err);
          ((calvirix.rP)obj).Q(err);
        }
      }
    }

    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    public delegate void OnErrorHandler(object sender, FdmsrcbenefitErrorEventArgs e);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (OnError != null) {
        FdmsrcbenefitErrorEventArgs e = new FdmsrcbenefitErrorEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._ErrorCode = errorCode;
        e._Description = description;
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnError, e);
          } else OnError(this, e);
        }
        catch (Exception ee) {
          calvirix.ru err = new calvirix.ru(ee, -1, "An unhandled error occurred in the Error event handler: " + ee.Message);
          ((calvirix.rP)obj).Q(err);
        }
      }
    }

    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    public delegate void OnSSLServerAuthenticationHandler(object sender, FdmsrcbenefitSSLServerAuthenticationEventArgs e);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (OnSSLServerAuthentication != null) {
        FdmsrcbenefitSSLServerAuthenticationEventArgs e = new FdmsrcbenefitSSLServerAuthenticationEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._CertEncodedB = certEncoded;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        e._Accept = accept[0];
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnSSLServerAuthentication, e);
          } else OnSSLServerAuthentication(this, e);
        }
        catch (Exception ee) {
          calvirix.ru err = new calvirix.ru(ee, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ee.Message);
          ReportEventError(err);
          ((calvirix.rP)obj).Q(err);
        }
        // The write-back comes after the catch, so it also runs when the handler threw; the caller
        // then sees whatever Accept value the handler had set before it failed.
        accept[0] = e._Accept;
      }
    }

    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;
    public delegate void OnSSLStatusHandler(object sender, FdmsrcbenefitSSLStatusEventArgs e);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (OnSSLStatus != null) {
        FdmsrcbenefitSSLStatusEventArgs e = new FdmsrcbenefitSSLStatusEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._Message = message;
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnSSLStatus, e);
          } else OnSSLStatus(this, e);
        }
        catch (Exception ee) {
          calvirix.ru err = new calvirix.ru(ee, -1, "An unhandled error occurred in the SSLStatus event handler: " + ee.Message);
          ReportEventError(err);
          ((calvirix.rP)obj).Q(err);
        }
      }
    }

    [Description("Shows the progress of the FDMS/Datawire connection.")]
    public event OnStatusHandler OnStatus;
    public delegate void OnStatusHandler(object sender, FdmsrcbenefitStatusEventArgs e);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStatus(string message) {
      if (OnStatus != null) {
        FdmsrcbenefitStatusEventArgs e = new FdmsrcbenefitStatusEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._Message = message;
        try {
          if (invoker != null && invoker != SynchronizationContext.Current) {
            InvokeEvent(OnStatus, e);
          } else OnStatus(this, e);
        }
        catch (Exception ee) {
          calvirix.ru err = new calvirix.ru(ee, -1, "An unhandled error occurred in the Status event handler: " + ee.Message);
          ReportEventError(err);
          ((calvirix.rP)obj).Q(err);
        }
      }
    }

    /// <summary>
    /// Raises OnError directly on the calling thread, without InvokeThrough and without setting
    /// Charset, filling _ErrorCode from ce.u() and _Description from ce.F(). An exception from this
    /// OnError call is not caught here and leaves the Fire method that called it.
    /// </summary>
    private void ReportEventError(calvirix.ru ce) {
      if(OnError != null) {
        FdmsrcbenefitErrorEventArgs e = new FdmsrcbenefitErrorEventArgs();
        e._ErrorCode = ce.u();
        e._Description = ce.F();
        OnError(this, e);
      }
    }

    /// <summary>
    /// Null by default, which makes every Fire method call its handler on whatever thread raises
    /// the event.
    /// </summary>
    SynchronizationContext invoker;
    /// <summary>
    /// Any SynchronizationContext can be given; the Fire methods post to it only when it is not the
    /// raising thread's current context.
    /// </summary>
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
    /// Turns the asynchronous Post into a blocking call, so when the Fire method goes on, the
    /// handler has finished and its changes to the args, such as Accept, can be read. The wait runs
    /// inside lock(syncObj) and calls rL.L with that lock and 10 on each pass. Callers check that
    /// invoker is non-null first.
    /// </summary>
    private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
      lock (syncObj) {
        bool finished = false;
        Exception error = null;
        invoker.Post((obj) => {
          // DynamicInvoke wraps a handler's exception in TargetInvocationException; the catch
          // unwraps one level, so the Fire method sees the handler's own exception.
          try { onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs }); }
          catch (Exception ex) { error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; }
          finally { finished = true; }
        }, null);

        // The callback's finally sets finished on success and on failure, so this loop ends once
        // the posted callback has run.
        while (!finished)
          rL.L(syncObj, 10);
        // The error is rethrown on the raising thread, where the calling Fire method's catch wraps
        // and reports it.
        if (error != null) throw error;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot {
      // Reads through rP.R() while the setter writes through obj.I. The property is hidden from
      // the grid and never serialized by the designer.
      get {
        return ((calvirix.rP)obj).R();
      }
      set {
        obj.I(value);
      }
    }

    /// <summary>
    /// Identifies the merchant application to the Datawire System.
    /// </summary>
    [DefaultValue("NSOFTDIRECTPXML")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("Identifies the merchant application to the Datawire System.")]
    public string ApplicationId {
      // As with every property below, a calvirix.ru from the inner object is rethrown as
      // SyneLioFdmsrcbenefitException wrapping the original, and other exception types pass
      // through unchanged. The getter reads through obj.h() and the setter writes through Za.F,
      // the call the constructor seeds.
      get {
        try {
          return obj.h();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          ((calvirix.Za)obj).F(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Identifies the EBT transaction type.
    /// </summary>
    [DefaultValue(FdmsrcbenefitBenefitTypes.ebtCash)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("Identifies the EBT transaction type.")]
    public FdmsrcbenefitBenefitTypes BenefitType {
      // Plain casts in both directions: the getter casts whatever obj.Y() returns with no range
      // check, and the setter passes the enum's numeric value to obj.p, which the constructor
      // seeds with 0.
      get {
        try {
          return (FdmsrcbenefitBenefitTypes)obj.Y();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.p((int)value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Contains the customer's credit card information.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [Category("FDMSRcBenefit")]
    [Description("Contains the customer's credit card information.")]
    public CCCard Card {
      // Each get builds a new CCCard around the inner value, so two reads give two wrapper
      // objects, and a null inner value gives null. The setter passes value.Unwrap(), or null to
      // clear.
      get {
        try {
          Wby val = ((calvirix.WGt)obj).C();
          return (val != null ? new CCCard(val) : null);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.x(value != null ? value.Unwrap() : null);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Designer hook found by name: the card is serialized only while one is set. It reads through
    /// the Card getter, so it can throw SyneLioFdmsrcbenefitException like any normal read.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeCard() {
      return Card != null;
    }

    /// <summary>
    /// Optional cash back amount to return to the customer.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("Optional cash back amount to return to the customer.")]
    public string CashBack {
      // The string passes through unchanged, so this class enforces no amount format. The setter's
      // Qs call is the one the constructor seeds with an empty string.
      get {
        try {
          return obj.Z();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.Qs(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// The customer's billing address.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("The customer's billing address.")]
    public string CustomerAddress {
      // The getter uses obj.o() and the setter WGt.C, which the constructor seeds with an empty
      // string.
      get {
        try {
          return obj.o();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          ((calvirix.WGt)obj).C(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Customer's zip code (or postal code if outside of the USA).
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("Customer's zip code (or postal code if outside of the USA).")]
    public string CustomerZip {
      // The getter reads through obj.A() and the setter writes through obj.Qj, seeded empty by the
      // constructor.
      get {
        try {
          return obj.A();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.Qj(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Identifies the merchant to the Datawire System.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("Identifies the merchant to the Datawire System.")]
    public string DatawireId {
      // Read through the Za view but written through obj.h directly, the same call the constructor
      // makes with an empty string.
      get {
        try {
          return ((calvirix.Za)obj).d();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.h(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// The EBT Card Sequence Number.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("The EBT Card Sequence Number.")]
    public string EBTCardSequenceNumber {
      // Reads through obj.n() and writes through obj.B, which the constructor seeds with an empty
      // string.
      get {
        try {
          return obj.n();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.B(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// The EMV Data returned from a Pin Pad after reading an EMV card.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("The EMV Data returned from a Pin Pad after reading an EMV card.")]
    public string EMVData {
      get {
        try {
          return obj.RA();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.n(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// DUKPT DES encrypted pin block, retrieved from a PIN pad.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("DUKPT DES encrypted pin block, retrieved from a PIN pad.")]
    public string EncryptedPIN {
      // The caller's string is stored as given; this class applies no encoding or validation to
      // the PIN block.
      get {
        try {
          return obj.RC();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.u(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Collection of eWIC Details representing benefit/food items in an EBT eWIC request.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Category("FDMSRcBenefit")]
    [Description("Collection of eWIC Details representing benefit/food items in an EBT eWIC request.")]
    public FDMSRcEWICDetailList EWICDetails {
      // There is no setter. Each get builds a new FDMSRcEWICDetailList over obj.M() with false,
      // while the two response lists below pass true. Content serialization lets the designer
      // process the list's items.
      get {
        try {
          return new FDMSRcEWICDetailList(obj.M(), false);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// The Id assigned by FDMS to identify the merchant or group of merchants.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("The Id assigned by FDMS to identify the merchant or group of merchants.")]
    public string GroupId {
      get {
        try {
          return ((calvirix.Za)obj).i();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          ((calvirix.Za)obj).T(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// The merchant's industry type.
    /// </summary>
    [DefaultValue(FdmsrcbenefitIndustryTypes.fritRetail)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("The merchant's industry type.")]
    public FdmsrcbenefitIndustryTypes IndustryType {
      // Same casting as BenefitType: read through obj.SS(), written through obj.SU, which the
      // constructor seeds with 0.
      get {
        try {
          return (FdmsrcbenefitIndustryTypes)obj.SS();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.SU((int)value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Clear-text Key Sequence Number retrieved from a PIN pad.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("Clear-text Key Sequence Number retrieved from a PIN pad.")]
    public string KSN {
      // Reads through obj.RI() and writes through obj.QY, seeded empty by the constructor.
      get {
        try {
          return obj.RI();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.QY(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Government-issued number identifying a food-stamp-participating merchant location.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("Government-issued number identifying a food-stamp-participating merchant location.")]
    public string MerchantFNSNumber {
      get {
        try {
          return obj.p();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.C(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// A unique Id used to identify the merchant within the FDMS and Datawire systems.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("A unique Id used to identify the merchant within the FDMS and Datawire systems.")]
    public string MerchantId {
      get {
        try {
          return obj.RX();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.M(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Used to identify a unique terminal within a merchant location.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("Used to identify a unique terminal within a merchant location.")]
    public string MerchantTerminalNumber {
      // Read through the Za view with s() and written through obj.L, seeded empty by the
      // constructor.
      get {
        try {
          return ((calvirix.Za)obj).s();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.L(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// A merchant assigned order number to uniquely reference the transaction.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("A merchant assigned order number to uniquely reference the transaction.")]
    public string OrderNumber {
      get {
        try {
          return obj.Rv();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          ((calvirix.WGt)obj).Z(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// This property includes a set of properties related to proxy access.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Category("FDMSRcBenefit")]
    [Description("This property includes a set of properties related to proxy access.")]
    public Proxy Proxy {
      // Same wrapper pattern as Card: a new Proxy around obj.oJ() on each get, null when there is
      // none, and Unwrap() or null on set.
      get {
        try {
          tC val = obj.oJ();
          return (val != null ? new Proxy(val) : null);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.hm(value != null ? value.Unwrap() : null);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// The proxy is serialized only when the getter returns non-null; like the getter, it can throw
    /// SyneLioFdmsrcbenefitException.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() {
      return Proxy != null;
    }

    /// <summary>
    /// A value assigned by the merchant to uniquely reference a transaction and any subsequent related transactions.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("A value assigned by the merchant to uniquely reference a transaction and any subsequent related transactions.")]
    public string ReferenceNumber {
      get {
        try {
          return obj.RB();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.Y(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Contains the response to an EBT transaction.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Category("FDMSRcBenefit")]
    [Description("Contains the response to an EBT transaction.")]
    [ReadOnly(true)]
    public FDMSRcBenefitResponse Response {
      // Read-only, and built fresh around obj.g() on each get; null when the inner object returns
      // none.
      get {
        try {
          WGr val = obj.g();
          return (val != null ? new FDMSRcBenefitResponse(val) : null);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Always false, so the designer never writes the response, which is a result rather than a
    /// setting.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeResponse() {
      return false;
    }

    /// <summary>
    /// Contains balance information on a collection of eWIC Prescription benefit/food items returned in an eWIC response.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    [Category("FDMSRcBenefit")]
    [Description("Contains balance information on a collection of eWIC Prescription benefit/food items returned in an eWIC response.")]
    public FDMSRcEWICBalanceInfoList ResponseEWICBalanceInfo {
      get {
        try {
          // Each get builds a new list over obj.i() with true; there is no setter.
          return new FDMSRcEWICBalanceInfoList(obj.i(), true);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Contains a response collection of eWIC Details representing benefit/food items in case of a denial or exception EBT eWIC transaction.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    [Category("FDMSRcBenefit")]
    [Description("Contains a response collection of eWIC Details representing benefit/food items in case of a denial or exception EBT eWIC transaction.")]
    public FDMSRcResponseEWICDetailList ResponseEWICDetails {
      get {
        try {
          // Each get builds a new list over obj.d() with true, matching the balance list rather
          // than the request-side EWICDetails.
          return new FDMSRcResponseEWICDetailList(obj.d(), true);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// The type of transaction to reverse.
    /// </summary>
    [DefaultValue(FdmsrcbenefitReversalTransactionTypes.frttAuthOnly)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("The type of transaction to reverse.")]
    public FdmsrcbenefitReversalTransactionTypes ReversalTransactionType {
      // Reads through WGt.p and writes through WGt.w, which the constructor seeds with 0; values
      // are cast without range checks.
      get {
        try {
          return (FdmsrcbenefitReversalTransactionTypes)((calvirix.WGt)obj).p();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          ((calvirix.WGt)obj).w((int)value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// The type of reversal.
    /// </summary>
    [DefaultValue(FdmsrcbenefitReversalTypes.frtFullReversal)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("The type of reversal.")]
    public FdmsrcbenefitReversalTypes ReversalType {
      // Reads through WGt.n but writes through obj.d, which the constructor seeds with 0.
      get {
        try {
          return (FdmsrcbenefitReversalTypes)((calvirix.WGt)obj).n();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.d((int)value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Indicates whether the component uses Host Capture (0) or Terminal Capture (1) system.
    /// </summary>
    [DefaultValue(FdmsrcbenefitSettlementModes.smiHostCapture)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("Indicates whether the component uses Host Capture (0) or Terminal Capture (1) system.")]
    public FdmsrcbenefitSettlementModes SettlementMode {
      // Per the summary, 0 selects host capture and 1 terminal capture; the constructor seeds
      // obj.V with 0, and the getter casts obj.w() without a range check.
      get {
        try {
          return (FdmsrcbenefitSettlementModes)obj.w();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.V((int)value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("FDMSRcBenefit")]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public Certificate SSLAcceptServerCert {
      // Same wrapper pattern as Card: a new Certificate around obj.Ce() on each get, and Unwrap()
      // or null passed to obj.vB on set.
      get {
        try {
          mX val = obj.Ce();
          return (val != null ? new Certificate(val) : null);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.vB(value != null ? value.Unwrap() : null);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// The accepted certificate is serialized only while one is set.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
      return SSLAcceptServerCert != null;
    }

    /// <summary>
    /// The certificate to be used during SSL negotiation.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("FDMSRcBenefit")]
    [Description("The certificate to be used during SSL negotiation.")]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public Certificate SSLCert {
      get {
        try {
          // A new Certificate is built around obj.CI() on each get; the setter passes Unwrap() or
          // null to obj.vM.
          mX val = obj.CI();
          return (val != null ? new Certificate(val) : null);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.vM(value != null ? value.Unwrap() : null);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// The client certificate is serialized only while one is set, read through the SSLCert getter.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {
      return SSLCert != null;
    }

    /// <summary>
    /// This specifies the SSL/TLS implementation to use.
    /// </summary>
    [DefaultValue(FdmsrcbenefitSSLProviders.sslpAutomatic)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("This specifies the SSL/TLS implementation to use.")]
    public FdmsrcbenefitSSLProviders SSLProvider {
      // Read through obj.CJ(), written through obj.vF, which the constructor seeds with 0.
      get {
        try {
          return (FdmsrcbenefitSSLProviders)obj.CJ();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.vF((int)value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// The server certificate for the last established connection.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
    [Category("FDMSRcBenefit")]
    [Description("The server certificate for the last established connection.")]
    [ReadOnly(true)]
    public Certificate SSLServerCert {
      // Read-only: a new Certificate around obj.CU() on each get, null when there is none.
      get {
        try {
          mX val = obj.CU();
          return (val != null ? new Certificate(val) : null);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Always false: per its summary this certificate comes from the last connection, so it is
    /// never written as a design-time setting.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
      return false;
    }

    /// <summary>
    /// The merchant assigned System Trace Audit Number(STAN).
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("The merchant assigned System Trace Audit Number(STAN).")]
    public string STAN {
      // Reads through obj.B() and writes through obj.QV, seeded empty by the constructor.
      get {
        try {
          return obj.B();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.QV(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// A timeout for the component.
    /// </summary>
    [DefaultValue(30)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("A timeout for the component.")]
    public int Timeout {
      // Read through the ty view, written through obj.z. There is no range check here, so zero or
      // negative values reach the inner object as given.
      get {
        try {
          return ((calvirix.ty)obj).B();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.z(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Third Party Processor Identifier assigned by FDMS.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("Third Party Processor Identifier assigned by FDMS.")]
    public string TPPID {
      get {
        try {
          return obj.RY();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.Qp(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// The transaction amount to be authorized.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("The transaction amount to be authorized.")]
    public string TransactionAmount {
      // A string, not a number: the value goes to obj.Qd unchanged, so its format is whatever the
      // inner object accepts.
      get {
        try {
          return ((calvirix.WGt)obj).Y();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.Qd(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Uniquely identifies the transaction.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("Uniquely identifies the transaction.")]
    public string TransactionNumber {
      // Both directions go through the ZK view, and the constructor seeds its o call with an empty
      // string.
      get {
        try {
          return ((calvirix.ZK)obj).k();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          ((calvirix.ZK)obj).o(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Location of the Datawire server to which transactions are sent.
    /// </summary>
    [DefaultValue("https://staging1.datawire.net/sd/")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("Location of the Datawire server to which transactions are sent.")]
    public string URL {
      // Read through obj.ot() and written through obj.hO, the call that also sets the
      // constructor's initial value.
      get {
        try {
          return obj.ot();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.hO(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Additional merchant identification field used when authorizing Visa transactions.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("Additional merchant identification field used when authorizing Visa transactions.")]
    public string VisaIdentifier {
      get {
        try {
          // Reads through obj.RJ() and writes through obj.Qu, seeded empty by the constructor.
          return obj.RJ();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.Qu(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Used to clear (force) a Food Stamp or eWIC voucher that was previously voice-authorized.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("Used to clear (force) a Food Stamp or eWIC voucher that was previously voice-authorized.")]
    public string VoucherAuthCode {
      // Shares its summary with VoucherNumber, but the two are separate values: this one writes
      // through obj.A, VoucherNumber through obj.o, and both are seeded empty.
      get {
        try {
          return obj.k();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.A(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Used to clear (force) a Food Stamp or eWIC voucher that was previously voice-authorized.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("FDMSRcBenefit")]
    [Description("Used to clear (force) a Food Stamp or eWIC voucher that was previously voice-authorized.")]
    public string VoucherNumber {
      get {
        try {
          return obj.C();
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
      set {
        try {
          obj.o(value);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Performs an Authorization Only transaction.
    /// </summary>
    public void AuthOnly() {
      // Every method below has the same shape: RTKCheck outside the try, then one inner call, with
      // calvirix.ru rethrown as SyneLioFdmsrcbenefitException.
      RTKCheck();
      try {
        obj.vw();
      }
      catch (calvirix.ru e) {
        throw new SyneLioFdmsrcbenefitException(e);
      }
    }

    /// <summary>
    /// Performs a Balance Inquiry transaction.
    /// </summary>
    public void BalanceInquiry() {
      RTKCheck();
      try {
        obj.vS();
      }
      catch (calvirix.ru e) {
        throw new SyneLioFdmsrcbenefitException(e);
      }
    }

    /// <summary>
    /// Captures a sales transaction.
    /// </summary>
    public void Capture() {
      RTKCheck();
      try {
        obj.vX();
      }
      catch (calvirix.ru e) {
        throw new SyneLioFdmsrcbenefitException(e);
      }
    }

    /// <summary>
    /// Performs a Credit transaction.
    /// </summary>
    public void Credit() {
      RTKCheck();
      try {
        obj.vn();
      }
      catch (calvirix.ru e) {
        throw new SyneLioFdmsrcbenefitException(e);
      }
    }

    /// <summary>
    /// Gets the detail aggregate of this transaction.
    /// </summary>
    public string GetDetailAggregate() {
      // Returns the string from obj.vo() as is; SetDetailAggregate sends a string the other way
      // through obj.St.
      RTKCheck();
      try {
        return obj.vo();
      }
      catch (calvirix.ru e) {
        throw new SyneLioFdmsrcbenefitException(e);
      }
    }

    /// <summary>
    /// Interrupt the current method.
    /// </summary>
    public void Interrupt() {
      // Also runs RTKCheck first, so a license check that throws keeps Interrupt from reaching the
      // inner object.
      RTKCheck();
      try {
        obj.j();
      }
      catch (calvirix.ru e) {
        throw new SyneLioFdmsrcbenefitException(e);
      }
    }

    /// <summary>
    /// Resets the properties to their default values.
    /// </summary>
    public void Reset() {
      // Calls the no-argument obj.z(), a different overload from the z(int) the Timeout setter
      // uses.
      RTKCheck();
      try {
        obj.z();
      }
      catch (calvirix.ru e) {
        throw new SyneLioFdmsrcbenefitException(e);
      }
    }

    /// <summary>
    /// Performs a reversal of a previous transaction.
    /// </summary>
    public void Reverse() {
      RTKCheck();
      try {
        obj.vp();
      }
      catch (calvirix.ru e) {
        throw new SyneLioFdmsrcbenefitException(e);
      }
    }

    /// <summary>
    /// Performs a Sales transaction.
    /// </summary>
    public void Sale() {
      RTKCheck();
      try {
        obj.vf();
      }
      catch (calvirix.ru e) {
        throw new SyneLioFdmsrcbenefitException(e);
      }
    }

    /// <summary>
    /// Sets the detail aggregate of this transaction.
    /// </summary>
    /// <param name="aggregate">Sale detail aggregate.</param>
    public void SetDetailAggregate(string aggregate) {
      // The aggregate string goes to obj.St unchanged, including null.
      RTKCheck();
      try {
        obj.St(aggregate);
      }
      catch (calvirix.ru e) {
        throw new SyneLioFdmsrcbenefitException(e);
      }
    }

    /// <summary>
    /// Performs a Voucher clear transaction.
    /// </summary>
    public void VoucherClear() {
      RTKCheck();
      try {
        obj.vC();
      }
      catch (calvirix.ru e) {
        throw new SyneLioFdmsrcbenefitException(e);
      }
    }


    /// <summary>
    /// Four exact, case-sensitive keys are answered without RTKCheck or the inner object: NodeID
    /// from tW.n(), BuildInfo and MajorVersion as fixed strings, and LicenseInfo from nt.F with the
    /// current key. Every other string goes to obj.j after RTKCheck.
    /// </summary>
    public string Config(string configurationString) {
       if (configurationString == "NodeID") return tW.n();
       else if (configurationString == "BuildInfo") return "16.0.8479";
       else if (configurationString == "MajorVersion") return "16";
      else if (configurationString == "LicenseInfo") return calvirix.nt.F(30, typeof(Fdmsrcbenefit), rtk, "");
      else {
        // After leading whitespace, a setting that starts with UseFIPSCompliantAPI in any case and
        // has '=' after its first character first calls nt.U with the current key. Example: "
        // usefipscompliantapi=true" qualifies, while "UseFIPSCompliantAPI" without '=' only
        // reaches obj.j. A null string skips this test.
        if (configurationString != null && configurationString.TrimStart(Array.Empty<char>()).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
            calvirix.nt.U(rtk);
        }
        RTKCheck();
        try {
          return obj.j(configurationString);
        }
        catch (calvirix.ru e) {
          throw new SyneLioFdmsrcbenefitException(e);
        }
      }
    }

    /// <summary>
    /// Static, so every instance locks and unlocks LicenseManager's context with the same key
    /// object.
    /// </summary>
    private static readonly object licenseManagerLock = new object();

    /// <summary>
    /// Static and null at start; GetHttpContext returns it whenever it is non-null.
    /// </summary>
    private static object httpCtx = null;
    /// <summary>
    /// Returns httpCtx if set, otherwise GetHttpContextBase's result, and null if either throws, so
    /// the constructor's branch test never sees an exception from here.
    /// </summary>
    private static object GetHttpContext()
    {
      try
      {
        return httpCtx ?? GetHttpContextBase();
      }
      catch { return null; }
    }

    /// <summary>
    /// Returns null as written, so GetHttpContext returns null whenever httpCtx is null.
    /// </summary>
    private static object GetHttpContextBase()
    {
      return null;
    }
  }

}
