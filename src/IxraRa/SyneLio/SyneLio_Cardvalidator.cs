/*
 * Wraps a calvirix.WbW engine in a Component that checks a card number, expiry and track data, and
 * ties each instance to .NET licensing. The constructor seeds the engine, then checks a license
 * one of three ways: an explicit runtime key through RTKCheck, a temporarily swapped
 * LicenseContext, or LicenseManager.Validate, which uses CardvalidatorExtraValues.GetLicense.
 * Properties and methods forward to the engine and rethrow calvirix.ru as
 * SyneLioCardvalidatorException, while Reset, ValidateCard and most Config keys run RTKCheck
 * first. FireError raises OnError, optionally marshalled onto the InvokeThrough context.
 */
using System;
using System.ComponentModel;
using System.Threading;
using calvirix;

namespace IxraRa.SyneLio{

  /// <summary>
  /// Carries one error to OnError handlers; the fields are internal so only this assembly fills
  /// them, and FireError sets Charset from the engine while ReportEventError leaves it null.
  /// </summary>
  public class CardvalidatorErrorEventArgs : System.EventArgs {
    internal string Charset = null;
    internal int _ErrorCode = 0;
    public int ErrorCode { get { return _ErrorCode; } }
    internal string _Description = null;
    public string Description { get { return _Description; } }
    public CardvalidatorErrorEventArgs() : base() { }
  }

  [DefaultEvent("OnError")]
  [LicenseProvider(typeof(CardvalidatorExtraValues))]
  public class Cardvalidator : System.ComponentModel.Component, calvirix.Wba {

    /// <summary>
    /// The three shorter constructors all chain to the two-argument one, passing null for whichever
    /// of container and runtime key they omit.
    /// </summary>
    public Cardvalidator()
      : this((IContainer)null, null) {}
    public Cardvalidator(string rtk)
      : this((IContainer)null, rtk) {}
    public Cardvalidator(IContainer container)
      : this(container, null) {}
    /// <summary>
    /// Becomes true once nt.l has accepted rtk for this instance, so RTKCheck does not repeat a
    /// successful check.
    /// </summary>
    bool rtk_pass = false;
    public Cardvalidator(IContainer container, string rtk) : base() {
      // Adding to a container lets that container dispose this component with its other members.
      if (container != null) container.Add(this);
      try {
        // syncObj must exist before the engine is built, because the engine receives it and
        // InvokeEvent later locks on it.
        syncObj = new Object();
        obj = new calvirix.WbW(this, syncObj);
        obj.V("SyneLio");
        obj.E("8479");
        // p, J, x and g are the calls the CardExpMonth, CardExpYear, CardNumber and TrackData
        // setters make, so the engine starts at 1, 0, "" and "", matching those properties'
        // DefaultValue attributes.
        obj.p(1);
        obj.J(0);
        obj.x("");
        obj.g("");
      }
      catch (calvirix.ru) {}
      // An explicit key bypasses LicenseManager and is checked once through RTKCheck.
      if (rtk != null) {
        this.rtk = rtk;
        RTKCheck();
      }
      else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
        // Locking typeof(LicenseManager) serialises this process-wide swap of CurrentContext; the
        // finally unlocks and restores the saved context even when Validate throws, and a failed
        // validation is swallowed here.
        lock (typeof(LicenseManager)) {
          LicenseContext savedContext = LicenseManager.CurrentContext;
          try {
            LicenseManager.CurrentContext = new calvirix.nb();
            LicenseManager.LockContext(licenseManagerLock);
            LicenseManager.Validate(typeof(Cardvalidator), this);
          }
          catch (Exception) { }
          finally {
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = savedContext;
          }
        }
      }
      else {
        // Validate throws when no license is granted; otherwise the License is kept in lob so
        // MyDispose can release it.
        lob = LicenseManager.Validate(typeof(Cardvalidator), this);
      }
    }

    /// <summary>
    /// The same object must be passed to LockContext and UnlockContext, so it is a single static
    /// instance.
    /// </summary>
    static readonly Object licenseManagerLock = new Object();
    static Object httpCtx = null;

    [Description("Information about the component. Click to visit the product web page.")]
    [ParenthesizePropertyName(true)]
    [DefaultValue("Fabrikam SDK 2016 - www.fabrikam.example")]
    [Editor("IxraRa.SyneLio.AboutCardvalidatorTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public string About {
      get { return "Fabrikam SDK 2016 [Build 8479]"; }
      set {}
    }

    /// <summary>
    /// Runtime key given to the constructor, set through RuntimeLicense or fetched lazily by its
    /// getter; RTKCheck and Config pass it on to calvirix.nt.
    /// </summary>
    string rtk;

    [Description("Runtime license key (derived automatically from the development license).")]
    [DefaultValue("")]
    [Category("CardValidator")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public string RuntimeLicense {
      // Returns a cached non-empty key, otherwise asks calvirix.nt.h for one and caches it;
      // failures are ignored and the caller gets "" rather than null.
      get {
        if (rtk != null && rtk.Length > 0) return rtk;
        try {
          int verCode = 0;
          rtk = calvirix.nt.h(71, typeof(Cardvalidator), ref verCode);
        }
        catch (System.Exception) {}
        return rtk ?? "";
      }
      // Null or empty values leave the key unchanged; "-" is stored by the first test and then
      // cleared to null by the second, so the next get fetches a fresh key.
      set {
        if (value != null && value.Length > 0) {
          rtk = value;
        }
        if (value == "-") rtk = null;
      }
    }

    private void RTKCheck() {
      // rtk_pass is set only after nt.l returns, so if nt.l throws, the next call tries again.
      if (!rtk_pass) {
        calvirix.nt.l(71, typeof(Cardvalidator), rtk);
        rtk_pass = true;
      }
    }

    System.ComponentModel.License lob;

    /// <summary>
    /// Releases the license before the engine and nulls lob so a repeated Dispose skips it.
    /// </summary>
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      if (obj != null) obj.Dispose();
    }

    protected override void Dispose(bool disposing) {
      // The finally makes the base Component dispose even if releasing the license or engine
      // throws.
      try { MyDispose(); } finally { base.Dispose(disposing); }
    }

    calvirix.WbW obj;

    public delegate void OnErrorHandler(object sender, CardvalidatorErrorEventArgs e);

    OnErrorHandler onErrorDelegate;

    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError {
      // Lock-free add: Combine builds a new delegate from the snapshot, and CompareExchange stores
      // it only if no other thread changed onErrorDelegate in between; otherwise the loop retries
      // with the newer value.
      add { OnErrorHandler oldHandler;
            do {
              oldHandler = onErrorDelegate;
              OnErrorHandler newHandler = (OnErrorHandler)Delegate.Combine(oldHandler, value);
              if (Interlocked.CompareExchange(ref onErrorDelegate , newHandler, oldHandler) == oldHandler) break;
            } while (true); }
      // Same retry loop as add, using Delegate.Remove.
      remove { OnErrorHandler oldHandler;
            do {
              oldHandler = onErrorDelegate;
              OnErrorHandler newHandler = (OnErrorHandler)Delegate.Remove(oldHandler, value);
              if (Interlocked.CompareExchange(ref onErrorDelegate , newHandler, oldHandler) == oldHandler) break;
            } while (true); } }

    [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      // Event args are built only when someone subscribes.
      if (onErrorDelegate != null) {
        CardvalidatorErrorEventArgs e = new CardvalidatorErrorEventArgs();
        e.Charset = (obj as calvirix.rP).Z();
        e._ErrorCode = errorCode;
        e._Description = description;
        try {
          // Handlers are marshalled only when InvokeThrough is set and the caller is not already
          // on that context; otherwise they run on the calling thread.
          if (invoker != null && (invoker != SynchronizationContext.Current)) {
            InvokeEvent(onErrorDelegate, e);
          }
          else onErrorDelegate(this, e);
        } catch (Exception exc) {
        // A handler's exception is not rethrown to the caller; it is wrapped as calvirix.ru with
        // code -1 and handed to the engine through rP.Q.
        calvirix.ru exceptionEventHandler = new calvirix.ru(exc, -1, "An unhandled error occurred in the Error event handler" + ": " + exc.Message);
        (obj as calvirix.rP).Q(exceptionEventHandler);
        }
      }
    }

    /// <summary>
    /// Raises OnError from a calvirix.ru, taking the code from u and the text from F, on the
    /// calling thread, without Charset and without catching handler exceptions.
    /// </summary>
    private void ReportEventError(calvirix.ru ce) {
      if (onErrorDelegate != null) {
        CardvalidatorErrorEventArgs e = new CardvalidatorErrorEventArgs();
        e._ErrorCode = ce.u();
        e._Description = ce.F();
        onErrorDelegate(this, e);
      }
    }

    SynchronizationContext invoker;

    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    [Browsable(true)]
    [DefaultValue(null)]
    public SynchronizationContext InvokeThrough {
      // Null means handlers run on whatever thread fires them.
      get { return invoker; }
      set { invoker = value; }
    }

    private void InvokeEvent(System.Delegate onEventDelegate, object onEventArgs) {
      // Holding syncObj makes concurrent marshalled events wait their turn.
      lock (syncObj) {
        bool finished = false;
        Exception error = null;
        // Post does not wait, so the callback records any error and sets finished; a
        // TargetInvocationException from DynamicInvoke is unwrapped to the handler's own
        // exception.
        invoker.Post((obj) => { try { onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs }); } catch (Exception ex) { error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally { finished = true; } }, null);
        while (!finished) calvirix.rL.L(syncObj, 10);
        // The handler's exception is rethrown on the firing thread, where FireError catches it.
        if (error != null) throw error;
      }
    }

    private static object GetHttpContext() {
      try {
        // Returns httpCtx when set, otherwise GetHttpContextBase's result; any exception yields
        // null, which sends the constructor to the plain Validate branch.
        return httpCtx ?? GetHttpContextBase();
      } catch {
        return null;
      }
    }

    private static object GetHttpContextBase() {
      return null;
    }

    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object SyncRoot {
      // The lock object is held by the engine: reads go through the rP interface and writes
      // through WbW.I.
      get { return (obj as calvirix.rP).R(); }
      set { obj.I(value); }
    }

    Object syncObj;

    [Category("CardValidator")]
    [Description("Expiration month of the credit card specified in CardNumber .")]
    [DefaultValue(1)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int CardExpMonth {
      // Like every engine-backed member below, this forwards to WbW and turns calvirix.ru into
      // SyneLioCardvalidatorException, so callers see one exception type.
      get {
        try {
          return obj.o();
        }
        catch (ru exc) {
          throw new SyneLioCardvalidatorException(exc);
        }
      }
      set {
        try {
          obj.p(value);
        }
        catch(calvirix.ru exc) {
          throw new SyneLioCardvalidatorException(exc);
        }
      }
    }

    [Category("CardValidator")]
    [Description("Expiration year of the credit card specified in CardNumber .")]
    [DefaultValue(0)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int CardExpYear {
      get {
        try {
          return obj.A();
        }
        catch (ru exc) {
          throw new SyneLioCardvalidatorException(exc);
        }
      }
      set {
        try {
          obj.J(value);
        }
        catch(calvirix.ru exc) {
          throw new SyneLioCardvalidatorException(exc);
        }
      }
    }

    [Category("CardValidator")]
    [Description("Credit card number to be validated.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string CardNumber {
      get {
        try {
          return obj.B();
        }
        catch (ru exc) {
          throw new SyneLioCardvalidatorException(exc);
        }
      }
      set {
        try {
          obj.x(value);
        }
        catch(calvirix.ru exc) {
          throw new SyneLioCardvalidatorException(exc);
        }
      }
    }

    [Category("CardValidator")]
    [Description("Indicates the results of the Luhn Digit Check algorithm.")]
    [DefaultValue(CardvalidatorCardTypes.vctUnknown)]
    [ReadOnly(true)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CardvalidatorCardTypes CardType {
      get {
        try {
          // The engine's integer is cast directly, so a value with no CardvalidatorCardTypes
          // member comes back unnamed.
          return (CardvalidatorCardTypes) obj.k();
        }
        catch (ru exc) {
          throw new SyneLioCardvalidatorException(exc);
        }
      }
    }

    [Category("CardValidator")]
    [Description("Human-readable description of the CardType .")]
    [DefaultValue("")]
    [ReadOnly(true)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string CardTypeDescription {
      get {
        try {
          return obj.w();
        }
        catch (ru exc) {
          throw new SyneLioCardvalidatorException(exc);
        }
      }
    }

    [Category("CardValidator")]
    [Description("Indicates whether the card is expired or not.")]
    [DefaultValue(false)]
    [ReadOnly(true)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool DateCheckPassed {
      get {
        try {
          return obj.p();
        }
        catch (ru exc) {
          throw new SyneLioCardvalidatorException(exc);
        }
      }
    }

    [Category("CardValidator")]
    [Description("Indicates the results of the Luhn Digit Check algorithm.")]
    [DefaultValue(false)]
    [ReadOnly(true)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool DigitCheckPassed {
      get {
        try {
          return obj.n();
        }
        catch (ru exc) {
          throw new SyneLioCardvalidatorException(exc);
        }
      }
    }

    [Category("CardValidator")]
    [Description("Magnetic stripe data read off the credit card.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TrackData {
      get {
        try {
          return obj.Y();
        }
        catch (ru exc) {
          throw new SyneLioCardvalidatorException(exc);
        }
      }
      set {
        try {
          obj.g(value);
        }
        catch(calvirix.ru exc) {
          throw new SyneLioCardvalidatorException(exc);
        }
      }
    }

    [Category("CardValidator")]
    [Description("Indicates the type of the specified TrackData .")]
    [ReadOnly(true)]
    [DefaultValue(CardvalidatorTrackTypes.ttUnknown)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CardvalidatorTrackTypes TrackType {
      get {
        try {
          return (CardvalidatorTrackTypes) obj.C();
        }
        catch (ru exc) {
          throw new SyneLioCardvalidatorException(exc);
        }
      }
    }

    public string Config(string configurationString){
      // These four keys are answered without the engine and without RTKCheck.
      if (configurationString == "NodeID") return calvirix.tW.n();
      else if (configurationString == "BuildInfo") return "16.0.8479";
      else if (configurationString == "MajorVersion") return "16";
      else if (configurationString == "LicenseInfo") return calvirix.nt.F(71, typeof(Cardvalidator), rtk, "");
      else {
        // Matches case-insensitively after leading spaces and needs an '=' past the first
        // character, so " usefipscompliantapi=true" calls nt.U with the key before the setting
        // reaches the engine, while a bare "UseFIPSCompliantAPI" does not.
        if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
          calvirix.nt.U(rtk);
        }
        // Every other key, null included, passes the runtime check before obj.j sees it.
        RTKCheck();
        try {
          return obj.j(configurationString);
        }
        catch (ru exc) {
          throw new SyneLioCardvalidatorException(exc);
        }
      }
    }

    public void Reset() {
      // Reset and ValidateCard both run RTKCheck before touching the engine.
      RTKCheck();
      try {
        obj.E();
      }
      catch (ru exc) {
        throw new SyneLioCardvalidatorException(exc);
      }
    }

    public void ValidateCard() {
      RTKCheck();
      try {
        obj.R();
      }
      catch (ru exc) {
        throw new SyneLioCardvalidatorException(exc);
      }
    }

  }

  internal sealed class CardvalidatorExtraValues : LicenseProvider{
    /// <summary>
    /// At runtime a key saved in the context becomes the license; otherwise a key from
    /// calvirix.nt.h is saved into the context and an empty calvirix.nm is returned.
    /// </summary>
    public override License GetLicense(System.ComponentModel.LicenseContext context, Type type, Object instance, bool allowExceptions) {
      License lic = null;
      // Without a context there is nothing to read or store, so no license is granted.
      if (context == null) return null;
      if (context.UsageMode == LicenseUsageMode.Runtime) {
        string licString = null;
        try { licString = context.GetSavedLicenseKey(type, null); }
        catch (System.Security.SecurityException) {}
        if (licString != null) {
          // The saved key becomes bytes with a trailing NUL and is also copied into
          // RuntimeLicense, so instance must be a Cardvalidator.
          lic = new calvirix.nm(System.Text.Encoding.Default.GetBytes(licString + "\0"));
          Cardvalidator src = (Cardvalidator) instance;
          src.RuntimeLicense = licString;
        }
        if (lic != null) return lic;
      }
      // Reached at design time or when no key was saved; the key stored here is what a later
      // GetSavedLicenseKey call reads.
      if (lic == null) {
        string licString = null;
        int verCode = 0;
        try { licString = calvirix.nt.h(71, type, ref verCode); }
        catch (Exception) {}
        if (licString != null) context.SetSavedLicenseKey(type, licString);
      }
      return new calvirix.nm(null);
    }
  }
}
