/*
 * Exposes a payment-gateway client as a designer-friendly Component. The card, customer, amount,
 * connection and certificate properties and every transaction method forward to one wrapped
 * calvirix.WWu instance (obj) and turn its calvirix.ru errors into SyneLioGlobalchargeException.
 * The constructor builds obj, seeds it with the values the DefaultValue attributes advertise, and
 * then validates the license, either through a supplied runtime key or through LicenseManager.
 * Every transaction method, and Config for all but four fixed keys, first passes RTKCheck, which
 * runs the key check at most once per successful instance. The public Fire methods raise the four
 * events, either on the calling thread or, when InvokeThrough is set, marshalled through that
 * SynchronizationContext, and they report handler exceptions back to obj.
 */
using System;
using System.Security;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace IxraRa.SyneLio {
/// <summary>
/// LicenseManager.Validate looks up the provider named here to decide whether this type may be
/// created. DefaultEvent makes a designer double-click wire OnStatus.
/// </summary>
[LicenseProvider(typeof(IxraRa.SyneLio.GlobalchargeExtraValues))]
[DefaultEvent("OnStatus")]
public class Globalcharge : System.ComponentModel.Component
    , calvirix.War
    , calvirix.vi
{
	/// <summary>
	/// Key handed to LicenseManager.LockContext and UnlockContext; the unlock only succeeds with
	/// the same object, so it must stay a single static instance.
	/// </summary>
	private static readonly object licenseManagerLock = new object();
	private static object httpCtx = null;
	/// <summary>
	/// Returns httpCtx when it is set, otherwise the result of GetHttpContextBase. Any exception
	/// becomes null, so the constructor only needs a null check to choose its validation path.
	/// </summary>
	private static object GetHttpContext() {
		try {
			return httpCtx ?? GetHttpContextBase();
		} catch {
			return null;
		}
	}

	private static object GetHttpContextBase() {
		return null;
	}

	/// <summary>
	/// The wrapped instance behind nearly every member; it is created in the constructor with this
	/// component and syncObj, and it is disposed in MyDispose.
	/// </summary>
	private calvirix.WWu obj;
	/// <summary>
	/// Shared with obj at construction and used as the lock in InvokeEvent.
	/// </summary>
	private object syncObj;
	/// <summary>
	/// Runtime key; null means none was supplied or it was cleared with "-". It is read by
	/// RTKCheck, RuntimeLicense and Config.
	/// </summary>
	private string rtk;
	/// <summary>
	/// The License returned by the standard validation path, held so MyDispose can release it; it
	/// stays null on the HTTP-context path.
	/// </summary>
	private System.ComponentModel.License licenseObj;

	#region Event Declarations and Helpers

	/// <summary>
	/// Each handler type is paired with a private backing field that the matching event's add and
	/// remove update atomically; null means no subscribers.
	/// </summary>
	public delegate void OnErrorHandler(object sender, GlobalchargeErrorEventArgs e);
	private OnErrorHandler onErrorDelegate = null;
	public delegate void OnSSLServerAuthenticationHandler(object sender, GlobalchargeSSLServerAuthenticationEventArgs e);
	private OnSSLServerAuthenticationHandler onSSLServerAuthenticationDelegate = null;
	public delegate void OnSSLStatusHandler(object sender, GlobalchargeSSLStatusEventArgs e);
	private OnSSLStatusHandler onSSLStatusDelegate = null;
	public delegate void OnStatusHandler(object sender, GlobalchargeStatusEventArgs e);
	private OnStatusHandler onStatusDelegate = null;

	#endregion

    /// <summary>
    /// The three shorter constructors all forward to the two-argument one, passing null for
    /// whichever of container or key they lack.
    /// </summary>
    public Globalcharge() : this((System.ComponentModel.IContainer) null, (string) null) {
    }
    public Globalcharge(string rtk) : this((System.ComponentModel.IContainer) null, rtk) {
    }
    public Globalcharge(System.ComponentModel.IContainer container) : this(container, (string) null)  {
    }
	/// <summary>
	/// Set once RTKCheck's key check has returned, so later transaction calls skip it.
	/// </summary>
	private bool rtk_pass = false;
    public Globalcharge(System.ComponentModel.IContainer container, string rtk){
		// Required for Windows.Forms Class Composition Designer support
        if (container != null) container.Add(this);
		// A calvirix.ru raised while building or seeding obj is swallowed, so construction still
		// reaches license validation.
		try {
			syncObj = new object();
			obj = new calvirix.WWu(this, syncObj);
			((calvirix.rP) obj).V("SyneLio");
			((calvirix.rP) obj).E("8479");

			// Seeds obj with the same values the DefaultValue attributes declare: empty strings, 0
			// through vF (the call the SSLProvider setter uses), 60 through z (Timeout's setter)
			// and the default server through k (Server's setter). This keeps the designer from
			// seeing a fresh instance as modified.
			obj.n("");obj.x("");obj.o("");obj.i("");obj.p("");
			((calvirix.WWL) obj).E("");obj.Y("");obj.E("");obj.A("");obj.k("https://api.globalpay.com");
			obj.J("");obj.vF(0);obj.R("");obj.z(60);obj.d("");((calvirix.WWC) obj).L("");
		} catch (calvirix.ru e) {
		}

		// Validate License
		if (rtk != null) {
			// A run-time key was provided; check it now
			this.rtk = rtk;
			// Not inside a try, so anything RTKCheck throws escapes the constructor.
			RTKCheck();
		}
		else {
			// When an HTTP context exists at run time, validation runs under a substituted license
			// context; otherwise the standard LicenseManager validation applies.
			if (GetHttpContext() != null && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) ) {
				// CurrentContext is process-wide, so swapping it is serialized on the
				// LicenseManager type.
				lock (typeof(LicenseManager)) {
					System.ComponentModel.LicenseContext prev = System.ComponentModel.LicenseManager.CurrentContext;
					try {
						// The context must be assigned before LockContext, because LicenseManager
						// rejects a new CurrentContext while it is locked.
						System.ComponentModel.LicenseManager.CurrentContext = new calvirix.nb();
						System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
						// The returned License is not kept, and the empty catch means a failed
						// check here does not stop construction.
						System.ComponentModel.LicenseManager.Validate(typeof(Globalcharge), this);
					}
					catch (Exception x) {
					}
					finally {
						// Unlock comes before the restore for the same reason as above: with the
						// context still locked, assigning prev would throw.
						System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);     
						System.ComponentModel.LicenseManager.CurrentContext = prev;
					}
				}
			} else {
				// LicenseManager.Validate throws LicenseException when the type is not licensed,
				// which aborts construction; on success the License is kept for disposal.
				licenseObj = System.ComponentModel.LicenseManager.Validate(typeof(Globalcharge), this);
			}
		}
	}

	/* Information about the component. Click to visit the product web page. */
	[DefaultValue("Merchant Gateway SDK 2016 - www.sdkvendor.example")] [ParenthesizePropertyName(true)]        
	[Description("Information about the component. Click to visit the product web page.")]     
	[Editor("IxraRa.SyneLio.AboutGlobalchargeTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", typeof(System.Drawing.Design.UITypeEditor))]
	public string About
	{
		get {
			// Always a fixed string, whatever was assigned.
			return "Merchant Gateway SDK 2016 [Build 8479]";
		}
		// Assignments are ignored, so designer-serialized values have no effect.
		set {
		}
	}

	/* Runtime license key (derived automatically from the development license). */
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Browsable(false)]	[Category("GlobalCharge")]	[DefaultValue("")]
	[Description("Runtime license key (derived automatically from the development license).")]
	public string RuntimeLicense
	{
		get {
			// A stored non-empty key wins; only an empty or null rtk triggers a lookup.
			if (rtk != null && rtk.Length > 0) return rtk;
			else {
				try {
					int flags = 0;
					// Asks nt.h for a key for this type; if it throws, rtk keeps its previous
					// value.
					rtk = calvirix.nt.h(93, typeof(Globalcharge), ref flags);
				} catch (Exception e) {
				}
				// Never returns null, so callers get "" when no key could be obtained.
				return rtk != null ? rtk : "";
			}
		}
		set {
			// Null or "" leave the current key in place, so "" cannot clear it.
			if (value != null && value.Length > 0) {
				rtk = value;
			}
			// "-" is first stored by the check above and then reset here to null, which makes the
			// next RuntimeLicense read look the key up again.
			if (value == "-") rtk = null;
		}
	}
    /// <summary>
    /// The check runs until it returns once. rtk_pass is set only after nt.l returns, so if nt.l
    /// throws, the next call repeats it.
    /// </summary>
    private void RTKCheck() {
		if (!rtk_pass) {
			calvirix.nt.l(93, typeof(Globalcharge), rtk);
			rtk_pass = true;
		}
	}

	/* Dispose the wrapped class and release all resources. */
    private void MyDispose() {
        // licenseObj is nulled after disposal so a second Dispose call does not release it again;
        // obj is not nulled.
        if (licenseObj != null) {
            licenseObj.Dispose();
            licenseObj = null;
        }

        if (obj != null) obj.Dispose();
	}
	/// <summary>
	/// The finally makes base.Dispose run, removing the component from its container and raising
	/// Disposed, even if releasing obj throws.
	/// </summary>
	protected override void Dispose(bool disposing) {
        try {
            MyDispose();
        } finally {
            base.Dispose(disposing);
        }
    }
	#region Events

	/* Information about errors during data delivery. */
	[Description("Information about errors during data delivery.")]
	public event OnErrorHandler OnError {
		add {
			// Lock-free subscribe: read the current list, build the combined one, and swap it in
			// only if the field still holds what was read. If another thread changed it meanwhile,
			// CompareExchange returns that newer list, which differs from seen, and the loop
			// retries on it. Example: A reads null, B stores list X first, A's exchange returns X,
			// and A retries and combines onto X.
			OnErrorHandler prev = onErrorDelegate;
			OnErrorHandler seen;
			do {
				seen = prev;
				OnErrorHandler next = (OnErrorHandler) System.Delegate.Combine(seen, value);
				prev = System.Threading.Interlocked.CompareExchange(ref onErrorDelegate, next, seen);
			} while (!object.ReferenceEquals(prev, seen));
		}
		remove {
			// Same compare-and-swap retry as add, with Delegate.Remove; removing a handler that is
			// not subscribed leaves the list unchanged.
			OnErrorHandler prev = onErrorDelegate;
			OnErrorHandler seen;
			do {
				seen = prev;
				OnErrorHandler next = (OnErrorHandler) System.Delegate.Remove(seen, value);
				prev = System.Threading.Interlocked.CompareExchange(ref onErrorDelegate, next, seen);
			} while (!object.ReferenceEquals(prev, seen));
		}
	}

	/// <summary>
	/// Fires the OnError event.
	/// </summary>
	/// <remarks>
	/// Calling this method will result in the OnError event being fired and any associated
	/// event-handling methods to be called. This method should never be called directly from user code.
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireError(int errorCode, string description)
	{
		// With no subscribers, nothing is allocated and handlers are not looked for.
		if (onErrorDelegate == null) return;
		GlobalchargeErrorEventArgs e = new GlobalchargeErrorEventArgs();
		// Each event args object takes its Charset from the wrapped object at the moment of
		// firing.
		e.Charset = ((calvirix.rP) obj).Z();
		e._ErrorCode = errorCode;
		e._Description = description;
		// Marshals through InvokeThrough only when a context is set and differs from the current
		// one, otherwise calls inline. A handler exception is wrapped with code -1 and passed only
		// to obj.Q; unlike the other Fire methods it skips ReportEventError, which would call the
		// Error handlers again.
		try {if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {InvokeEvent(onErrorDelegate, e);} else onErrorDelegate(this, e);} catch (Exception ex) {calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message); ((calvirix.rP) obj).Q(err);}
	}

	/* Fired after the server presents its certificate to the client. */
	[Description("Fired after the server presents its certificate to the client.")]
	public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
		add {
			// Same atomic subscribe loop as OnError.
			OnSSLServerAuthenticationHandler prev = onSSLServerAuthenticationDelegate;
			OnSSLServerAuthenticationHandler seen;
			do {
				seen = prev;
				OnSSLServerAuthenticationHandler next = (OnSSLServerAuthenticationHandler) System.Delegate.Combine(seen, value);
				prev = System.Threading.Interlocked.CompareExchange(ref onSSLServerAuthenticationDelegate, next, seen);
			} while (!object.ReferenceEquals(prev, seen));
		}
		remove {
			// Same atomic unsubscribe loop as OnError.
			OnSSLServerAuthenticationHandler prev = onSSLServerAuthenticationDelegate;
			OnSSLServerAuthenticationHandler seen;
			do {
				seen = prev;
				OnSSLServerAuthenticationHandler next = (OnSSLServerAuthenticationHandler) System.Delegate.Remove(seen, value);
				prev = System.Threading.Interlocked.CompareExchange(ref onSSLServerAuthenticationDelegate, next, seen);
			} while (!object.ReferenceEquals(prev, seen));
		}
	}

	/// <summary>
	/// Fires the OnSSLServerAuthentication event.
	/// </summary>
	/// <remarks>
	/// Calling this method will result in the OnSSLServerAuthentication event being fired and any associated
	/// event-handling methods to be called. This method should never be called directly from user code.
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
	{
		// Returning here means accept is not read when nobody listens, so a null or empty array is
		// only a problem once a handler is attached.
		if (onSSLServerAuthenticationDelegate == null) return;
		GlobalchargeSSLServerAuthenticationEventArgs e = new GlobalchargeSSLServerAuthenticationEventArgs();
		e.Charset = ((calvirix.rP) obj).Z();
		e._CertEncodedB = certEncoded;
		e._CertSubject = certSubject;
		e._CertIssuer = certIssuer;
		e._Status = status;
		// accept is a one-element in/out array: its first slot seeds e.Accept and receives the
		// handlers' final decision.
		e._Accept = accept[0];
		// Handler exceptions go both to the Error handlers through ReportEventError and to obj.Q.
		try {if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {InvokeEvent(onSSLServerAuthenticationDelegate, e);} else onSSLServerAuthenticationDelegate(this, e);} catch (Exception ex) {calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message); ReportEventError(err); ((calvirix.rP) obj).Q(err);}
		// Copied back even when a handler threw, so whatever Accept held at that point is what the
		// caller sees.
		accept[0] = e._Accept;
	}

	/* Shows the progress of the secure connection. */
	[Description("Shows the progress of the secure connection.")]
	public event OnSSLStatusHandler OnSSLStatus {
		add {
			// Same atomic subscribe loop as OnError.
			OnSSLStatusHandler prev = onSSLStatusDelegate;
			OnSSLStatusHandler seen;
			do {
				seen = prev;
				OnSSLStatusHandler next = (OnSSLStatusHandler) System.Delegate.Combine(seen, value);
				prev = System.Threading.Interlocked.CompareExchange(ref onSSLStatusDelegate, next, seen);
			} while (!object.ReferenceEquals(prev, seen));
		}
		remove {
			// Same atomic unsubscribe loop as OnError.
			OnSSLStatusHandler prev = onSSLStatusDelegate;
			OnSSLStatusHandler seen;
			do {
				seen = prev;
				OnSSLStatusHandler next = (OnSSLStatusHandler) System.Delegate.Remove(seen, value);
				prev = System.Threading.Interlocked.CompareExchange(ref onSSLStatusDelegate, next, seen);
			} while (!object.ReferenceEquals(prev, seen));
		}
	}

	/// <summary>
	/// Fires the OnSSLStatus event.
	/// </summary>
	/// <remarks>
	/// Calling this method will result in the OnSSLStatus event being fired and any associated
	/// event-handling methods to be called. This method should never be called directly from user code.
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireSSLStatus(string message)
	{
		// Skips building the args when there are no subscribers.
		if (onSSLStatusDelegate == null) return;
		GlobalchargeSSLStatusEventArgs e = new GlobalchargeSSLStatusEventArgs();
		e.Charset = ((calvirix.rP) obj).Z();
		e._Message = message;
		// Same dispatch and error routing as FireSSLServerAuthentication.
		try {if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {InvokeEvent(onSSLStatusDelegate, e);} else onSSLStatusDelegate(this, e);} catch (Exception ex) {calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message); ReportEventError(err); ((calvirix.rP) obj).Q(err);}
	}

	/* Shows the progress of the Global Payments connection. */
	[Description("Shows the progress of the Global Payments connection.")]
	public event OnStatusHandler OnStatus {
		add {
			// Same atomic subscribe loop as OnError.
			OnStatusHandler prev = onStatusDelegate;
			OnStatusHandler seen;
			do {
				seen = prev;
				OnStatusHandler next = (OnStatusHandler) System.Delegate.Combine(seen, value);
				prev = System.Threading.Interlocked.CompareExchange(ref onStatusDelegate, next, seen);
			} while (!object.ReferenceEquals(prev, seen));
		}
		remove {
			// Same atomic unsubscribe loop as OnError.
			OnStatusHandler prev = onStatusDelegate;
			OnStatusHandler seen;
			do {
				seen = prev;
				OnStatusHandler next = (OnStatusHandler) System.Delegate.Remove(seen, value);
				prev = System.Threading.Interlocked.CompareExchange(ref onStatusDelegate, next, seen);
			} while (!object.ReferenceEquals(prev, seen));
		}
	}

	/// <summary>
	/// Fires the OnStatus event.
	/// </summary>
	/// <remarks>
	/// Calling this method will result in the OnStatus event being fired and any associated
	/// event-handling methods to be called. This method should never be called directly from user code.
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireStatus(string message)
	{
		// Skips building the args when there are no subscribers.
		if (onStatusDelegate == null) return;
		GlobalchargeStatusEventArgs e = new GlobalchargeStatusEventArgs();
		e.Charset = ((calvirix.rP) obj).Z();
		e._Message = message;
		// Same dispatch and error routing as FireSSLServerAuthentication.
		try {if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {InvokeEvent(onStatusDelegate, e);} else onStatusDelegate(this, e);} catch (Exception ex) {calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message); ReportEventError(err); ((calvirix.rP) obj).Q(err);}
	}

	#endregion
	/// <summary>
	/// Raises Error from a wrapped handler failure. It fills ErrorCode and Description from ce's
	/// u() and F(), leaves Charset unset, and calls the handlers directly on the current thread,
	/// bypassing InvokeThrough.
	/// </summary>
	private void ReportEventError(calvirix.ru ce) {
		if (onErrorDelegate != null) {
			GlobalchargeErrorEventArgs e = new GlobalchargeErrorEventArgs();
			e._ErrorCode = ce.u();
			e._Description = ce.F();
			onErrorDelegate(this, e);
		}
	}

	#region Async Interface

	/// <summary>
	/// Null means events run on whichever thread fires them.
	/// </summary>
	System.Threading.SynchronizationContext invoker;
	[Browsable(true)]
	[Description("If set to a valid Control, all event calls are synchronized through it.")]
	[DefaultValue(null)]
	public System.Threading.SynchronizationContext InvokeThrough
	{
		get { return invoker; }
		set { invoker = value; }
	}
	/// <summary>
	/// Runs a handler on the invoker context and blocks the firing thread until it completes. Post
	/// returns at once, so the loop keeps calling rL.L(syncObj, 10) until the callback sets
	/// finished. Holding syncObj serializes marshalled events from this component.
	/// </summary>
	private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
		lock (syncObj) {
			bool finished = false;
			Exception error = null;
			invoker.Post(delegate(object obj) {
				// DynamicInvoke wraps handler exceptions in TargetInvocationException; the catch
				// keeps the inner one so callers see the handler's own error.
				try { onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs }); }
				catch(Exception ex) { error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; }
				finally { finished = true; }
			}, null);
			while(!finished) calvirix.rL.L(syncObj, 10);
			// Rethrown on the firing thread, where the Fire method's catch wraps it with code -1.
			if(error != null) throw error;
		}
	}

	/* Gets or sets an object that can be used to synchronize access to this component. */
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	[Description("Gets or sets an object that can be used to synchronize access to this component.")]
	public object SyncRoot
	{
		// Read through the rP view of obj and written through obj.I; neither side is stored in
		// this class.
		get { return ((calvirix.rP) obj).R(); }
		set { obj.I(value); }
	}

	#endregion

	/*
	 * Contains the customer's credit card information.
	 */
	[Category("GlobalCharge")]
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Description("Contains the customer's credit card information.")]
	public CCCard Card
	{
		get {
			try {
				// Each read builds a new CCCard around obj's current value, so two reads return
				// different wrapper objects; null stays null.
				calvirix.Wby val = obj.o();
				return val == null ? null : new CCCard(val);
			} catch (calvirix.ru calvirix_ru){
				// The same translation of calvirix.ru into SyneLioGlobalchargeException guards
				// every accessor of the wrapped properties below.
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				// The wrapper is unwrapped before being handed to obj; null is passed through as
				// null.
				obj.n((value == null ? null : value.Unwrap()));
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}
	/// <summary>
	/// The designer finds ShouldSerializeX methods by reflection, even private ones; the card is
	/// written out only when one is set.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeCard() {
		return this.Card != null;
	}

	/*
	 * Cardholder's billing street address, which is used for address verification.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Description("Cardholder's billing street address, which is used for address verification.")]
	public string CustomerAddress
	{
		get {
			try{
				// Plain string property: the getter and setter call different members of obj, as
				// with each string property below, so the pairs cannot be inferred from one side.
				return obj.B();
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				obj.n(value);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}

	/*
	 * Contains a merchant-assigned number to identify the customer.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Description("Contains a merchant-assigned number to identify the customer.")]
	public string CustomerId
	{
		get {
			try{
				return obj.Y();
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				obj.x(value);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}

	/*
	 * The cardholder's name as it appears on the card.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Description("The cardholder's name as it appears on the card.")]
	public string CustomerName
	{
		get {
			try{
				return obj.s();
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				obj.o(value);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}

	/*
	 * The Cardholder's billing postal code, which is used in address verification.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Description("The Cardholder's billing postal code, which is used in address verification.")]
	public string CustomerZip
	{
		get {
			try{
				return obj.p();
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				obj.i(value);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}

	/*
	 * Tip portion of the TransactionAmount .
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Description("Tip portion of the TransactionAmount .")]
	public string GratuityAmount
	{
		// Kept separate from TransactionAmount; the gratuity sent by TipAdjustment is passed there
		// as an argument, not read from this property.
		get {
			try{
				return obj.E();
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				obj.p(value);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}

	/*
	 * Optional invoice tracking number.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Description("Optional invoice tracking number.")]
	public string InvoiceNumber
	{
		get {
			try{
				return obj.T();
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				((calvirix.WWL) obj).E(value);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}

	/*
	 * Password for authentication with the Global Payments Server .
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Description("Password for authentication with the Global Payments Server .")]
	public string Password
	{
		get {
			try{
				// Read through the WWC view of obj, but written directly on obj.
				return ((calvirix.WWC) obj).Y();
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				obj.Y(value);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}

	/*
	 * This property includes a set of properties related to proxy access.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Description("This property includes a set of properties related to proxy access.")]
	public Proxy Proxy
	{
		get {
			try {
				calvirix.tC val = obj.oJ();
				// A new Proxy wrapper is built on each read, like Card.
				return val == null ? null : new Proxy(val);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set {
			try{
				obj.hm(value == null ? null : value.Unwrap());
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeProxy() {
		// Proxy settings are serialized only when a proxy object exists.
		return this.Proxy != null;
	}

	/*
	 * Required for the lowest rate on Commercial/Purchasing card (Level 2) transactions.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Description("Required for the lowest rate on Commercial/Purchasing card (Level 2) transactions.")]
	public string PurchaseOrderNum
	{
		get {
			try{
				return obj.Q();
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				obj.E(value);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}

	/*
	 * A number that uniquely identifies the register or computer on which the transaction was performed.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Description("A number that uniquely identifies the register or computer on which the transaction was performed.")]
	public string RegisterNumber
	{
		get {
			try{
				return ((calvirix.WWL) obj).n();
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				obj.A(value);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}

	/*
	 * Contains the response to a transaction.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[ReadOnly(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Description("Contains the response to a transaction.")]
	public GlobalChargeResponse Response
	{
		get {
			try {
				// Read-only: there is no setter, and each read wraps obj's current response in a
				// new object.
				calvirix.WWq val = obj.k();
				return val == null ? null : new GlobalChargeResponse(val);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeResponse() {
		// Always false, so a transaction's response is never written into designer code.
		return false;
	}

	/*
	 * Global Payments transaction server.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("https://api.globalpay.com")]
	[Description("Global Payments transaction server.")]
	public string Server
	{
		get {
			try{
				// Defaults to the address the constructor seeds through k, matching the
				// DefaultValue attribute.
				return ((calvirix.WWC) obj).k();
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				obj.k(value);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}

	/*
	 * Unique server identification number.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Description("Unique server identification number.")]
	public string ServerId
	{
		get {
			try{
				return obj.V();
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				obj.J(value);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}

	/*
	 * Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", typeof(System.Drawing.Design.UITypeEditor))]
	[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
	public Certificate SSLAcceptServerCert
	{
		get {
			try {
				calvirix.mX val = obj.Ce();
				// A new Certificate wrapper is built on each read; null means no certificate is
				// set.
				return val == null ? null : new Certificate(val);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set {
			try{
				obj.vB(value == null ? null : value.Unwrap());
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLAcceptServerCert() {
		// Serialized only when a certificate has been assigned.
		return this.SSLAcceptServerCert != null;
	}

	/*
	 * The certificate to be used during SSL negotiation.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", typeof(System.Drawing.Design.UITypeEditor))]
	[Description("The certificate to be used during SSL negotiation.")]
	public Certificate SSLCert
	{
		get {
			try {
				calvirix.mX val = obj.CI();
				return val == null ? null : new Certificate(val);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set {
			try{
				obj.vM(value == null ? null : value.Unwrap());
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLCert() {
		// Serialized only when a client certificate has been assigned.
		return this.SSLCert != null;
	}

	/*
	 * This specifies the SSL/TLS implementation to use.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue(IxraRa.SyneLio.GlobalchargeSSLProviders.sslpAutomatic)]
	[Description("This specifies the SSL/TLS implementation to use.")]
	public GlobalchargeSSLProviders SSLProvider
	{
		get {
			try{
				// The stored int is cast back to the enum; a number with no named member still
				// comes back as that raw value.
				return (GlobalchargeSSLProviders) obj.CJ();
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				// Stored as the enum's underlying int.
				obj.vF((int) value);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}

	/*
	 * The server certificate for the last established connection.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[ReadOnly(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Description("The server certificate for the last established connection.")]
	public Certificate SSLServerCert
	{
		get {
			try {
				// Read-only, and there is no setter for it in this class.
				calvirix.mX val = obj.CU();
				return val == null ? null : new Certificate(val);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLServerCert() {
		// Always false: the server certificate is connection output, not configuration.
		return false;
	}

	/*
	 * Required for the lowest rate on Commercial/Purchasing card (Level 2) transactions.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Description("Required for the lowest rate on Commercial/Purchasing card (Level 2) transactions.")]
	public string TaxAmount
	{
		get {
			try{
				return obj.C();
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				obj.R(value);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}

	/*
	 * A timeout for the component.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue(60)]
	[Description("A timeout for the component.")]
	public int Timeout
	{
		get {
			try{
				// Read through the ty view of obj; the constructor seeds 60 through z, matching
				// DefaultValue(60).
				return ((calvirix.ty) obj).B();
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				obj.z(value);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}

	/*
	 * Amount to be charged from (or refunded to) the card.
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Description("Amount to be charged from (or refunded to) the card.")]
	public string TransactionAmount
	{
		get {
			try{
				// Amounts stay strings, passed to obj without parsing or formatting here.
				return ((calvirix.WWL) obj).C();
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				obj.d(value);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}

	/*
	 * UserId for authentication with the Global Payments Server .
	 */
	[Category("GlobalCharge")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Description("UserId for authentication with the Global Payments Server .")]
	public string UserId
	{
		get {
			try{
				// Written through the WWC view, read directly on obj: the opposite pairing from
				// Password.
				return obj.L();
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
		set{
			try{
				((calvirix.WWC) obj).L(value);
			} catch (calvirix.ru calvirix_ru){
				throw new SyneLioGlobalchargeException(calvirix_ru);
			}
		}
	}
		
	
	/*
	 * Executes an authorize only where payment is captured at a later date.
	 */
    public void AuthOnly() {
		// Every transaction method runs RTKCheck outside its try, so a license failure is not
		// wrapped in SyneLioGlobalchargeException.
		RTKCheck();
		try {
			obj.d();
		} catch (calvirix.ru calvirix_ru){
			throw new SyneLioGlobalchargeException(calvirix_ru);
		}
	}

	
	/*
	 * This method is used to verify the card holder's address for Address Verification Services (AVS).
	 */
    public void AVSOnly() {
		RTKCheck();
		try {
			obj.IU();
		} catch (calvirix.ru calvirix_ru){
			throw new SyneLioGlobalchargeException(calvirix_ru);
		}
	}

	
	/*
	 * This function will return the balance available on a prepaid card.
	 */
    public void BalanceInquiry() {
		RTKCheck();
		try {
			obj.IB();
		} catch (calvirix.ru calvirix_ru){
			throw new SyneLioGlobalchargeException(calvirix_ru);
		}
	}

	
	/*
	 * Captures a previously authorized transaction.
	 */
    public void Capture(string PNRef) {
		RTKCheck();
		try {
			// PNRef is passed as given; this class does not check it for null or empty.
			obj.Q(PNRef);
		} catch (calvirix.ru calvirix_ru){
			throw new SyneLioGlobalchargeException(calvirix_ru);
		}
	}

	
	/*
	 * This is a generic configuration method.
	 */
    public string Config(string configurationString) {
		// These four keys are answered without obj and without RTKCheck, so they work even when
		// the key check would fail.
		if (configurationString == "NodeID") return calvirix.tW.n();
		if (configurationString == "BuildInfo") return "16.0.8479";
		if (configurationString == "MajorVersion") return "16";
		if (configurationString == "LicenseInfo") return calvirix.nt.F(93, typeof(Globalcharge), rtk, "");
	
		// Matches any string whose leading-space-trimmed start is UseFIPSCompliantAPI in any case
		// and that has an '=' after the first character. Example: " usefipscompliantapi=true"
		// matches; "UseFIPSCompliantAPI" alone does not. A match calls nt.U and still falls
		// through to obj.j.
		if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
			calvirix.nt.U(rtk);
		}
		// Every other configuration string requires a passing runtime key check. Any calvirix.ru
		// error is rethrown as SyneLioGlobalchargeException.
		RTKCheck();
		try {
			// A null configurationString skips every check above and is passed to obj.j as null.
			return obj.j(configurationString);
		} catch (calvirix.ru calvirix_ru){
			throw new SyneLioGlobalchargeException(calvirix_ru);
		}
	}

	
	/*
	 * Credits funds to the customer's card without the need for an initial transaction.
	 */
    public void Credit() {
		RTKCheck();
		try {
			// Unlike Refund, takes no PNRef, so it refers to no earlier transaction.
			obj.Ik();
		} catch (calvirix.ru calvirix_ru){
			throw new SyneLioGlobalchargeException(calvirix_ru);
		}
	}

	
	/*
	 * Submits an authorization obtained outside of the payment gateway for settlement with the gateway.
	 */
	public void Force(string approvalCode) {
		RTKCheck();
		try {
			// The approval code is the only argument; amount and card come from the properties.
			obj.Z(approvalCode);
		} catch (calvirix.ru calvirix_ru){
			throw new SyneLioGlobalchargeException(calvirix_ru);
		}
	}

	
	/*
	 * Interrupts the currently executing method.
	 */
	public void Interrupt() {
		RTKCheck();
		try {
			// Also guarded by RTKCheck, so interrupting requires a passing key check like any
			// transaction.
			obj.j();
		} catch (calvirix.ru calvirix_ru){
			throw new SyneLioGlobalchargeException(calvirix_ru);
		}
	}

	
	/*
	 * Refunds a specified amount to the cardholder's credit card.
	 */
    public void Refund(string PNRef) {
		RTKCheck();
		try {
			// Refund, Capture, RepeatSale, Reverse and VoidTransaction each name the earlier
			// transaction by PNRef and call a different member of obj.
			obj.L(PNRef);
		} catch (calvirix.ru calvirix_ru){
			throw new SyneLioGlobalchargeException(calvirix_ru);
		}
	}

	
	/*
	 * Submits a sale for a card previously used for a sale transaction.
	 */
	public void RepeatSale(string PNRef) {
		RTKCheck();
		try {
			obj.xv(PNRef);
		} catch (calvirix.ru calvirix_ru){
			throw new SyneLioGlobalchargeException(calvirix_ru);
		}
	}

	
	/*
	 * Resets the component to its initial state.
	 */
	public void Reset() {
		RTKCheck();
		try {
			// Runs only after a passing key check; any restored defaults come from obj.z, not from
			// this class.
			obj.z();
		} catch (calvirix.ru calvirix_ru){
			throw new SyneLioGlobalchargeException(calvirix_ru);
		}
	}

	
	/*
	 * This method will reverse a previous transaction.
	 */
	public void Reverse(string PNRef) {
		RTKCheck();
		try {
			obj.xx(PNRef);
		} catch (calvirix.ru calvirix_ru){
			throw new SyneLioGlobalchargeException(calvirix_ru);
		}
	}

	
	/*
	 * Executes a sale/purchase with the specified amount on the customer card.
	 */
    public void Sale() {
		RTKCheck();
		try {
			// Takes no arguments; amount, card and customer data come from the properties set
			// beforehand.
			obj.II();
		} catch (calvirix.ru calvirix_ru){
			throw new SyneLioGlobalchargeException(calvirix_ru);
		}
	}

	
	/*
	 * Adjusts the gratuity amount after a transaction has been processed.
	 */
	public void TipAdjustment(string PNRef, string gratuityAmount) {
		RTKCheck();
		try {
			// The gratuity is passed here explicitly rather than taken from GratuityAmount.
			obj.n(PNRef, gratuityAmount);
		} catch (calvirix.ru calvirix_ru){
			throw new SyneLioGlobalchargeException(calvirix_ru);
		}
	}

	
	/*
	 * This will void the transaction specified.
	 */
	public void VoidTransaction(string PNRef) {
		RTKCheck();
		try {
			// Voids the transaction named by PNRef, with the same key check and error translation
			// as the other methods.
			obj.xF(PNRef);
		} catch (calvirix.ru calvirix_ru){
			throw new SyneLioGlobalchargeException(calvirix_ru);
		}
	}

}
}
