/*
 * Wraps a calvirix.WWv engine in a designer-friendly Component. Properties read and write engine
 * state, and the action methods (ValidateCard, GetDebitNetworkInfo, IsCommercialCard, Reset,
 * Interrupt, Config) forward calls to it. The constructor creates obj and syncObj, seeds the
 * engine with defaults and picks one of three licence paths. Each action method runs RTKCheck
 * before touching the engine. Every calvirix.ru thrown by the engine comes back out as
 * SyneLioGlobalcardvalidatorException. The engine receives this component at construction, and the
 * public Fire methods raise the four events, optionally marshalled through the InvokeThrough
 * context.
 */
namespace IxraRa.SyneLio {
using System;
using calvirix;
using System.ComponentModel;
using System.Threading;

	/// <summary>
	///  Validates card numbers, expiration dates and track data, and requests debit network
	/// 
	///  information from the Global Payments server.
	/// 
	/// </summary>
	[DefaultEvent("OnStatus"), LicenseProviderAttribute(typeof(GlobalcardvalidatorExtraValues))]
	public class Globalcardvalidator : System.ComponentModel.Component, calvirix.WaP, calvirix.vi{
	/// <summary>
	/// The single engine instance that every property, action method and Fire method goes through.
	/// It is created in the constructor and disposed in MyDispose.
	/// </summary>
	private calvirix.WWv obj;
	/// <summary>
	/// Lock object handed to the WWv constructor and also locked by InvokeEvent. It is created
	/// before obj because obj needs it.
	/// </summary>
	private object syncObj;
	/// <summary>
	/// Runtime key: null or empty means unset. It is filled by a constructor argument, the
	/// RuntimeLicense setter, or lazily by the RuntimeLicense getter.
	/// </summary>
	private string rtk;

	/// <summary>
	/// Key passed to both LockContext and UnlockContext; the unlock only succeeds with the same
	/// object that locked.
	/// </summary>
	static readonly object licenseManagerLock = new object();

	/// <summary>
	/// Licence returned by LicenseManager.Validate on the plain path. It stays null on the other
	/// two constructor paths and is disposed once in MyDispose.
	/// </summary>
	private System.ComponentModel.License licenseObject;

	/// <summary>
	/// Backing delegates for the four events; null means no subscriber. They are replaced
	/// atomically by the add and remove accessors, never mutated in place.
	/// </summary>
	private OnErrorHandler errorHandler = null;
	private OnSSLServerAuthenticationHandler sslServerAuthenticationHandler = null;
	private OnSSLStatusHandler sslStatusHandler = null;
	private OnStatusHandler statusHandler = null;

	/// <summary>
	/// When non-null and different from the calling thread's context, each Fire method routes the
	/// handler call through InvokeEvent instead of calling it directly.
	/// </summary>
	private SynchronizationContext invoker;

	
	/// <summary>
	/// Each event has its own handler type taking a matching EventArgs class built by the Fire
	/// method.
	/// </summary>
	public delegate void OnErrorHandler(object sender, GlobalcardvalidatorErrorEventArgs e);
	public delegate void OnSSLServerAuthenticationHandler(object sender, GlobalcardvalidatorSSLServerAuthenticationEventArgs e);
	public delegate void OnSSLStatusHandler(object sender, GlobalcardvalidatorSSLStatusEventArgs e);
	public delegate void OnStatusHandler(object sender, GlobalcardvalidatorStatusEventArgs e);

	/// <summary>
	/// Static and shared by all instances. When non-null it short-circuits GetHttpContext.
	/// </summary>
	static object httpCtx = null;

	/// <summary>
	/// Returns httpCtx if set, otherwise GetHttpContextBase. Any exception is turned into null, so
	/// the constructor's licence branch cannot fail on this call.
	/// </summary>
	static object GetHttpContext()
	{
		try
		{
		  return httpCtx != null
			? httpCtx
			: GetHttpContextBase();
		}
		catch
		{
			return null;
		}
	}

	/// <summary>
	/// Always returns null. Unless httpCtx has been set, the constructor skips the
	/// temporary-context path whenever no key is given.
	/// </summary>
	static object GetHttpContextBase()
	{
		return null;
	}
	
	/// <summary>
	///  Creates a new Globalcardvalidator instance.
	/// </summary>
	public Globalcardvalidator() : this(null, null)
	{
	}

	/// <summary>
	///  Creates a new Globalcardvalidator instance with the specified license key.
	/// </summary>
	public Globalcardvalidator(string rtk) : this(null, rtk)
	{
	}

	/// <summary>
	///  Creates a new Globalcardvalidator instance with the specified container.
	/// </summary>
	public Globalcardvalidator(System.ComponentModel.IContainer container) : this(container, null)
	{
	}

	/// <summary>
	///  Creates a new Globalcardvalidator instance with the specified container and license key.
	/// </summary>
	public Globalcardvalidator(System.ComponentModel.IContainer container, string rtk)
	  {
		  
		// Done first, so the container tracks the component even if later construction steps
		// throw.
		if (container != null) container.Add(this);
		
		try
		{
			  // Must exist before the engine, since WWv takes it as a constructor argument.
			  syncObj = new object();
			  obj = new calvirix.WWv(this, syncObj);
			  ((calvirix.rP)obj).V("SyneLio");
			  ((calvirix.rP)obj).E("8479");
			  // These constants go to the same members the property setters use. d(1) is what
			  // CardExpMonth's setter calls (DefaultValue 1), and the int overload k(0) is what
			  // CardExpYear's setter calls (DefaultValue 0). The string overload k(...) below is
			  // what Server's setter calls, and z(60) matches Timeout's DefaultValue of 60.
			  obj.d((int)1);
			  obj.k((int)0);
			  obj.R((string)"");
			  obj.Y((string)"");
			  obj.k((string)"https://api.globalpay.com");
			  obj.vF((int)0);
			  obj.z((int)60);
			  obj.J((string)"");
			  obj.L((string)"");
  		}
		catch (calvirix.ru _)
		{
		}

		// Three licence paths. An explicit key runs RTKCheck at once. A non-null HTTP context at
		// runtime validates under a temporary context and ignores failure. Otherwise the standard
		// LicenseManager.Validate runs, keeps its result in licenseObject and lets a
		// LicenseException escape the constructor.
		if (rtk != null)
		{
			this.rtk = rtk;
			RTKCheck();
		}
		else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
		{
			// While validating, LicenseManager.CurrentContext is replaced by calvirix.nb. It is put
			// back in finally, so other components see the original context even if Validate
			// throws. A failed validation is swallowed here and licenseObject stays null.
			lock (typeof(LicenseManager))
			{
				// Saved so the finally block can restore exactly this context.
				LicenseContext currentContext = LicenseManager.CurrentContext;
				try
				{
					LicenseManager.CurrentContext = new calvirix.nb();
					// While the context is locked, no other code can replace
					// LicenseManager.CurrentContext until it is unlocked with licenseManagerLock.
					LicenseManager.LockContext(licenseManagerLock);
					LicenseManager.Validate(typeof(Globalcardvalidator), this);
				}
				catch (Exception)
				{
				}
				finally
				{
					// Unlock must come before restoring. Setting CurrentContext while it is locked
					// throws InvalidOperationException, which would leave calvirix.nb installed.
					LicenseManager.UnlockContext(licenseManagerLock);
					LicenseManager.CurrentContext = currentContext;
				}
			}
		}
		else
			licenseObject = LicenseManager.Validate(typeof(Globalcardvalidator), this);
		
	}

/// <summary>
/// Information about the component. Click to visit the product web page.
/// </summary>
	[ParenthesizePropertyName(true)]
	[DefaultValue("Example Card SDK 2016 - www.sdkvendor.example")]
	[Editor("IxraRa.SyneLio.AboutGlobalcardvalidatorTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[Description("Information about the component. Click to visit the product web page.")]
	public string About {
		// Always returns the same fixed text. The empty setter lets designer-generated code assign
		// the property without effect.
		get
		{
			return "Example Card SDK 2016 [Build 8479]";
		}
		set {}
	}

	/// <summary>
	/// Runtime license key (derived automatically from the development license).
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Description("Runtime license key (derived automatically from the development license).")]
	[Category("GlobalCardValidator")]
	[DefaultValue("")]
	public string RuntimeLicense {
		// Returns a cached non-empty rtk as is. Otherwise it asks calvirix.nt.h with the same 92
		// and type used by RTKCheck and Config, and stores the answer in rtk, so later reads reuse
		// it. A thrown exception is ignored and a null result is reported as "".
		get
		{
			if (rtk != null && rtk.Length > 0) return rtk;
			try
			{
				int ix = 0;
				rtk = calvirix.nt.h(92, typeof(Globalcardvalidator), ref ix);
			}
			catch (System.Exception)
			{
			}
			return rtk != null ? rtk : "";
		}
		// Null or empty values are ignored and leave rtk unchanged. "-" is first stored, then
		// cleared to null, so the next get derives a key again. rtk_pass is not reset, so an
		// RTKCheck that already passed does not run again for the new key.
		set
		{
			if (value != null && value.Length > 0)
			{
				rtk = value;
				
			}
			if (value == "-") rtk = null;
		}
	}

	/// <summary>
	/// Becomes true only after calvirix.nt.l returns. If that call throws, the flag stays false and
	/// the next RTKCheck tries again.
	/// </summary>
	private bool rtk_pass = false;
	private void RTKCheck()
	{
		if (!rtk_pass)
		{
			calvirix.nt.l(92, typeof(Globalcardvalidator), rtk);
			rtk_pass = true;
		}
	}

	/// <summary>
	/// licenseObject is nulled after disposal, so a second call does not dispose it twice. obj is
	/// not nulled, so each call reaches obj.Dispose again.
	/// </summary>
	private void MyDispose()
	{
  if (licenseObject != null)
  {
    licenseObject.Dispose();
    licenseObject = null;
  }
		if (obj != null) obj.Dispose();
	}	

	/// <summary>
	/// The finally block makes sure base.Dispose runs, removing the component from its container,
	/// even if MyDispose throws.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		try
		{
			MyDispose();
		}
		finally
		{
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Information about errors during data delivery.
	/// </summary>
	[Description("Information about errors during data delivery.")]
	public event OnErrorHandler OnError {
		// Lock-free subscribe: read the field, build i + value and CompareExchange it in only if
		// the field still equals i. If another thread changed it in between, j returns that newer
		// value and the loop retries with it, so neither thread's change is lost.
		add {
			OnErrorHandler i;
			OnErrorHandler j = this.errorHandler;
			do {
				i = j;
				j = System.Threading.Interlocked.CompareExchange<OnErrorHandler>(ref this.errorHandler, i + value, i);
			}
			while((object)j != (object)i);
		}
		// Same retry loop for removal. Removing a handler that is not subscribed leaves an equal
		// delegate, and the loop still ends after one pass.
		remove {
			OnErrorHandler i;
			OnErrorHandler j = this.errorHandler;
			do {
				i = j;
				j = System.Threading.Interlocked.CompareExchange<OnErrorHandler>(ref this.errorHandler, i - value, i);
			}
			while((object)j != (object)i);
		}
	 }

	/// <summary>
	///  Fires the OnError event.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireError(int errorCode, string description)
	{
		// Args are only built when someone is listening. Charset is copied from the engine before
		// the handler runs.
		if (errorHandler != null)
		{
			GlobalcardvalidatorErrorEventArgs args = new GlobalcardvalidatorErrorEventArgs();
			
           args.Charset = ((calvirix.rP)this.obj).Z();
           args._ErrorCode = errorCode;
           args._Description = description;
		   
			try
			{
				// Marshals only when a context is set and the caller is not already on it. With
				// invoker null, or when called on the invoker's own context, the handler runs
				// directly on this thread.
				if (invoker != null & invoker != SynchronizationContext.Current){
					InvokeEvent(errorHandler, args);
				}
				else
				  errorHandler(this, args);
			}
			catch (Exception ex)
			{
				// A handler exception is wrapped as calvirix.ru with code -1 and handed to Q.
				// Unlike the other Fire methods this one skips ReportEventError, so the Error
				// handler is not called again for its own failure.
				calvirix.ru r = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
				((calvirix.rP)this.obj).Q(r);
			}
  
		}
	}

	/// <summary>
	/// Fired after the server presents its certificate to the client.
	/// </summary>
	[Description("Fired after the server presents its certificate to the client.")]
	public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
		add {
			OnSSLServerAuthenticationHandler i;
			OnSSLServerAuthenticationHandler j = this.sslServerAuthenticationHandler;
			do {
				i = j;
				j = System.Threading.Interlocked.CompareExchange<OnSSLServerAuthenticationHandler>(ref this.sslServerAuthenticationHandler, i + value, i);
			}
			while((object)j != (object)i);
		}
		remove {
			OnSSLServerAuthenticationHandler i;
			OnSSLServerAuthenticationHandler j = this.sslServerAuthenticationHandler;
			do {
				i = j;
				j = System.Threading.Interlocked.CompareExchange<OnSSLServerAuthenticationHandler>(ref this.sslServerAuthenticationHandler, i - value, i);
			}
			while((object)j != (object)i);
		}
	 }

	/// <summary>
	///  Fires the OnSSLServerAuthentication event.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
	{
		// accept is an array so the handler's decision can flow back to the caller. Only element 0
		// is read and written, so the caller must pass an array of at least one element.
		if (sslServerAuthenticationHandler != null)
		{
			GlobalcardvalidatorSSLServerAuthenticationEventArgs args = new GlobalcardvalidatorSSLServerAuthenticationEventArgs();
			
           args.Charset = ((calvirix.rP)this.obj).Z();
           args._CertEncodedB = certEncoded;
           args._CertSubject = certSubject;
           args._CertIssuer = certIssuer;
           args._Status = status;
           args._Accept = accept[0];
		   
			try
			{
				if (invoker != null & invoker != SynchronizationContext.Current){
					InvokeEvent(sslServerAuthenticationHandler, args);
				}
				else
				  sslServerAuthenticationHandler(this, args);
			}
			catch (Exception ex)
			{
				calvirix.ru r = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
				// Error subscribers hear about the failure first, then the wrapped exception goes
				// to Q.
				ReportEventError(r);
				((calvirix.rP)this.obj).Q(r);
			}

			// The write-back happens after the try/catch, so whatever the handler set before
			// throwing is still returned in accept[0].
			accept[0] = args._Accept; 
		}
	}

	/// <summary>
	/// Shows the progress of the secure connection.
	/// </summary>
	[Description("Shows the progress of the secure connection.")]
	public event OnSSLStatusHandler OnSSLStatus {
		add {
			OnSSLStatusHandler i;
			OnSSLStatusHandler j = this.sslStatusHandler;
			do {
				i = j;
				j = System.Threading.Interlocked.CompareExchange<OnSSLStatusHandler>(ref this.sslStatusHandler, i + value, i);
			}
			while((object)j != (object)i);
		}
		remove {
			OnSSLStatusHandler i;
			OnSSLStatusHandler j = this.sslStatusHandler;
			do {
				i = j;
				j = System.Threading.Interlocked.CompareExchange<OnSSLStatusHandler>(ref this.sslStatusHandler, i - value, i);
			}
			while((object)j != (object)i);
		}
	 }

	/// <summary>
	///  Fires the OnSSLStatus event.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireSSLStatus(string message)
	{
		// Same pattern as FireStatus: skipped with no subscriber; on a handler failure,
		// ReportEventError runs and then Q.
		if (sslStatusHandler != null)
		{
			GlobalcardvalidatorSSLStatusEventArgs args = new GlobalcardvalidatorSSLStatusEventArgs();
			
           args.Charset = ((calvirix.rP)this.obj).Z();
           args._Message = message;
		   
			try
			{
				if (invoker != null & invoker != SynchronizationContext.Current){
					InvokeEvent(sslStatusHandler, args);
				}
				else
				  sslStatusHandler(this, args);
			}
			catch (Exception ex)
			{
				calvirix.ru r = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
				ReportEventError(r);
				((calvirix.rP)this.obj).Q(r);
			}
		}
	}

	/// <summary>
	/// Shows the progress of the Global Payments connection.
	/// </summary>
	[Description("Shows the progress of the Global Payments connection.")]
	public event OnStatusHandler OnStatus {
		add {
			OnStatusHandler i;
			OnStatusHandler j = this.statusHandler;
			do {
				i = j;
				j = System.Threading.Interlocked.CompareExchange<OnStatusHandler>(ref this.statusHandler, i + value, i);
			}
			while((object)j != (object)i);
		}
		remove {
			OnStatusHandler i;
			OnStatusHandler j = this.statusHandler;
			do {
				i = j;
				j = System.Threading.Interlocked.CompareExchange<OnStatusHandler>(ref this.statusHandler, i - value, i);
			}
			while((object)j != (object)i);
		}
	 }

	/// <summary>
	///  Fires the OnStatus event.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireStatus(string message)
	{
		// Nothing is built or dispatched without a subscriber. The message passes through
		// unchanged apart from the Charset taken from the engine.
		if (statusHandler != null)
		{
			GlobalcardvalidatorStatusEventArgs args = new GlobalcardvalidatorStatusEventArgs();
			
           args.Charset = ((calvirix.rP)this.obj).Z();
           args._Message = message;
		   
			try
			{
				if (invoker != null & invoker != SynchronizationContext.Current){
					InvokeEvent(statusHandler, args);
				}
				else
				  statusHandler(this, args);
			}
			catch (Exception ex)
			{
				calvirix.ru r = new calvirix.ru(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message);
				ReportEventError(r);
				((calvirix.rP)this.obj).Q(r);
			}
		}
	}

	/// <summary>
	/// Called from the Fire methods' catch blocks. It invokes the Error handler directly on the
	/// current thread, bypassing InvokeThrough, and leaves Charset unset. Its code and text come
	/// from ce.u() and ce.F(). An exception from the Error handler here is not caught, so it leaves
	/// the calling Fire method before Q runs.
	/// </summary>
	void ReportEventError(calvirix.ru ce)
	{
	  if (errorHandler != null){
		GlobalcardvalidatorErrorEventArgs e = new GlobalcardvalidatorErrorEventArgs();
		
		e._ErrorCode = ce.u();
		e._Description = ce.F();
		
		errorHandler(this, e);
	  }
	}

	/// <summary>
	/// If set, all event calls are synchronized through this context.
	/// </summary>
	[Browsable(true)]
	[DefaultValue(null)]
	[Description("If set to a valid Control, all event calls are synchronized through it.")]
	public SynchronizationContext InvokeThrough { get { return invoker; } set { invoker = value; } }

	/// <summary>
	/// Posts the handler call to invoker and blocks the caller until it completes, holding syncObj
	/// for the whole round trip. Because Post returns immediately, completion is detected by
	/// polling the finished flag. Requires invoker to be non-null, which every caller checks first.
	/// </summary>
	private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
		lock (syncObj) {
			bool finished = false;
			Exception error = null;
			
			invoker.Post(new System.Threading.SendOrPostCallback(
			delegate(object state) {
				try {
					onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
				}
				catch (Exception ex) {
					// DynamicInvoke wraps handler exceptions in TargetInvocationException.
					// Unwrapping lets the Fire method's catch see the handler's original exception
					// and message.
					error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
				}
				finally {
					// Set in finally so a throwing handler still ends the wait loop; without it
					// the caller would spin forever.
					finished = true;
				}
			}), null);
			
			// Re-checks the flag after each rL.L call with syncObj and 10, until the posted
			// callback has run.
			while (!finished)
				rL.L(syncObj, 10);
			// Rethrown on the calling thread, where the Fire method's catch turns it into
			// calvirix.ru.
			if (error != null) throw error;
		}
	}
	/// <summary>
	///  Gets or sets an object that can be used to synchronize access to this component.
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Description("Gets or sets an object that can be used to synchronize access to this component.")]
	public object SyncRoot {
		get
		{
			// Reads and writes go straight to the engine; the component keeps no copy of its own.
			return ((calvirix.rP)obj).R();
		}
		set
		{
			((calvirix.WWv)obj).I(value);
		}
	}

	/// <summary>
	///  Expiration month of the card specified in CardNumber .
	/// </summary>
	[Description("Expiration month of the card specified in CardNumber .")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue((int)1)]
	[Browsable(true)]
	[Category("GlobalCardValidator")]
	public int CardExpMonth
	{
	  get
	  {
		
		try
		{
		  // Every accessor turns calvirix.ru into SyneLioGlobalcardvalidatorException, so callers
		  // only ever see the public exception type.
		  return ((calvirix.WWv)this.obj).F();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	  set
	  {
		try
		{
		  ((calvirix.WWv)this.obj).d(value);
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
	  }
	}

	/// <summary>
	///  Expiration year of the card specified in CardNumber .
	/// </summary>
	[Description("Expiration month of the card specified in CardNumber .")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue((int)0)]
	[Browsable(true)]
	[Category("GlobalCardValidator")]
	public int CardExpYear
	{
	  get
	  {
		
		try
		{
		  // The setter uses the int overload k, which is the same call the constructor makes with
		  // 0.
		  return ((calvirix.WWv)this.obj).A();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	  set
	  {
		try
		{
		  ((calvirix.WWv)this.obj).k(value);
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
	  }
	}

	/// <summary>
	///  Card number to be validated.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Category("GlobalCardValidator")]
	[Description("Card number to be validated.")]
	public string CardNumber
	{
	  get
	  {
		
		try
		{
		  // Stored and read only in the engine. The setter uses the string overload R, which the
		  // constructor calls with "".
		  return ((calvirix.WWv)this.obj).i();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	  set
	  {
		try
		{
		  ((calvirix.WWv)this.obj).R(value);
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
	  }
	}

	/// <summary>
	///  Type of the card specified in CardNumber .
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[DefaultValue((GlobalcardvalidatorCardTypes)GlobalcardvalidatorCardTypes.vctUnknown)]
	[Description("Indicates the results of the Luhn Digit Check algorithm.")]
	[ReadOnly(true)]
	[Category("GlobalCardValidator")]
	public GlobalcardvalidatorCardTypes CardType
	{
	  get
	  {
		
		try
		{
		  // The engine's int is cast straight to the enum. C# does not check the cast, so a value
		  // with no named member comes back as a bare number.
		  return (GlobalcardvalidatorCardTypes)((calvirix.WWv)this.obj).w();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	}

	/// <summary>
	///  Human-readable description of the CardType .
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[DefaultValue("")]
	[Category("GlobalCardValidator")]
	[Description("Human-readable description of the CardType .")]
	[ReadOnly(true)]
	public string CardTypeDescription
	{
	  get
	  {
		
		try
		{
		  // Read from the engine on each access; nothing is cached on this component.
		  return ((calvirix.WWv)this.obj).o();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	}

	/// <summary>
	///  Indicates whether the card is expired or not.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[DefaultValue((bool)false)]
	[Category("GlobalCardValidator")]
	[Description("Indicates whether the card is expired or not.")]
	[ReadOnly(true)]
	public bool DateCheckPassed
	{
	  get
	  {
		
		try
		{
		  // Each check result is read from the engine on every access and cannot be set from here.
		  return ((calvirix.WWv)this.obj).k();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	}

	/// <summary>
	///  Indicates the results of the Luhn Digit Check algorithm.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[DefaultValue((bool)false)]
	[Category("GlobalCardValidator")]
	[Description("Indicates the results of the Luhn Digit Check algorithm.")]
	[ReadOnly(true)]
	public bool DigitCheckPassed
	{
	  get
	  {
		
		try
		{
		  return ((calvirix.WWv)this.obj).n();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	}

	/// <summary>
	///  Indicates the results of the card number length check.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[DefaultValue((bool)false)]
	[Category("GlobalCardValidator")]
	[Description("Indicates the results of the card number length check.")]
	[ReadOnly(true)]
	public bool LengthCheckPassed
	{
	  get
	  {
		
		try
		{
		  return ((calvirix.WWv)this.obj).x();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	}

	/// <summary>
	///  Contains information about the debit network the card number belongs to.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("GlobalCardValidator")]
	[Description("Contains information about the debit network the card number belongs to.")]
	[ReadOnly(true)]
	public GlobalNetworkResponse NetworkInfo
	{
	  get
	  {
		
		try
		{
		  // Each read builds a new GlobalNetworkResponse around the engine's object, and returns
		  // null when the engine has none.
		  calvirix.WWO a = ((calvirix.WWv)this.obj).p();
		  return a != null ? new GlobalNetworkResponse(a) : null;
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	}

	/// <summary>
	/// Returning false keeps the Windows Forms designer from writing this read-only result into
	/// generated code.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	bool ShouldSerializeNetworkInfo() {
		return false;
	}

	/// <summary>
	///  Password for authentication with the Global Payments Server .
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Category("GlobalCardValidator")]
	[Description("Password for authentication with the Global Payments Server .")]
	public string Password
	{
	  get
	  {
		
		try
		{
		  // Passed through to the engine in both directions. The constructor seeds it through Y
		  // with "".
		  return ((calvirix.WWv)this.obj).Y();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	  set
	  {
		try
		{
		  ((calvirix.WWv)this.obj).Y(value);
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
	  }
	}

	/// <summary>
	///  This property includes a set of properties related to proxy access.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("GlobalCardValidator")]
	[Description("This property includes a set of properties related to proxy access.")]
	public Proxy Proxy
	{
	  get
	  {
		
		try
		{
		  // Each get returns a new Proxy wrapper. The setter passes the unwrapped object, or null
		  // to clear it.
		  calvirix.tC a = ((calvirix.WWv)this.obj).oJ();
		  return a != null ? new Proxy(a) : null;
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	  set
	  {
		try
		{
		  ((calvirix.WWv)this.obj).hm(value != null
			? value.Unwrap()
			: null);
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
	  }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	bool ShouldSerializeProxy() {
		// The designer serializes Proxy content only when the engine reports a proxy object.
		return this.Proxy != null;
	}

	/// <summary>
	///  Global Payments transaction server.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("https://api.globalpay.com")]
	[Category("GlobalCardValidator")]
	[Description("Global Payments transaction server.")]
	public string Server
	{
	  get
	  {
		
		try
		{
		  // Reads through obj seen as calvirix.WWC. The setter writes through the WWv string
		  // overload k, the same call the constructor seeds with the default server.
		  return ((calvirix.WWC)this.obj).k();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	  set
	  {
		try
		{
		  ((calvirix.WWv)this.obj).k(value);
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
	  }
	}

	/// <summary>
	///  Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[Category("GlobalCardValidator")]
	[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
	public Certificate SSLAcceptServerCert
	{
	  get
	  {
		
		try
		{
		  // Null on either side maps to null on the other; a non-null Certificate is unwrapped
		  // before it reaches the engine.
		  calvirix.mX a = ((calvirix.WWv)this.obj).Ce();
		  return a != null ? new Certificate(a) : null;
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	  set
	  {
		try
		{
		  ((calvirix.WWv)this.obj).vB(value != null
			? value.Unwrap()
			: null);
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
	  }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	bool ShouldSerializeSSLAcceptServerCert() {
		// Only written by the designer when a certificate is set; SSLCert below follows the same
		// rule.
		return SSLAcceptServerCert != null;
	}
	/// <summary>
	///  The certificate to be used during SSL negotiation.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[Category("GlobalCardValidator")]
	[Description("The certificate to be used during SSL negotiation.")]
	public Certificate SSLCert
	{
	  get
	  {
		
		try
		{
		  calvirix.mX a = ((calvirix.WWv)this.obj).CI();
		  return a != null ? new Certificate(a) : null;
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	  set
	  {
		try
		{
		  ((calvirix.WWv)this.obj).vM(value != null
			? value.Unwrap()
			: null);
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
	  }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	bool ShouldSerializeSSLCert() {
		return SSLCert != null;
	}

	/// <summary>
	///  This specifies the SSL/TLS implementation to use.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue((GlobalcardvalidatorSSLProviders)GlobalcardvalidatorSSLProviders.sslpAutomatic)]
	[Category("GlobalCardValidator")]
	[Description("This specifies the SSL/TLS implementation to use.")]
	public GlobalcardvalidatorSSLProviders SSLProvider
	{
	  get
	  {
		
		try
		{
		  // Read as an int and cast to the enum. The setter casts back to int for vF, the member
		  // the constructor seeds with 0.
		  return (GlobalcardvalidatorSSLProviders)((calvirix.WWv)this.obj).CJ();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	  set
	  {
		try
		{
		  ((calvirix.WWv)this.obj).vF((int)value);
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
	  }
	}

	/// <summary>
	///  The server certificate for the last established connection.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("GlobalCardValidator")]
	[Description("The server certificate for the last established connection.")]
	[ReadOnly(true)]
	public Certificate SSLServerCert
	{
	  get
	  {
		
		try
		{
		  // Read-only result from the engine, wrapped fresh on each read.
		  // ShouldSerializeSSLServerCert keeps it out of designer code.
		  calvirix.mX a = ((calvirix.WWv)this.obj).CU();
		  return a != null ? new Certificate(a) : null;
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	bool ShouldSerializeSSLServerCert() {
		return false;
	}

	/// <summary>
	///  A timeout for the component.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue((int)60)]
	[Category("GlobalCardValidator")]
	[Description("A timeout for the component.")]
	public int Timeout
	{
	  get
	  {
		
		try
		{
		  // The setter uses z(int), which the constructor calls with 60. The parameterless z()
		  // called by Reset is a different overload.
		  return ((calvirix.WWv)this.obj).B();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	  set
	  {
		try
		{
		  ((calvirix.WWv)this.obj).z(value);
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
	  }
	}

	/// <summary>
	///  Magnetic stripe data read off the card.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Category("GlobalCardValidator")]
	[Description("Magnetic stripe data read off the card.")]
	public string TrackData
	{
	  get
	  {
		
		try
		{
		  // The setter uses J, which the constructor seeds with "". TrackType is a read-only
		  // result from a different member.
		  return ((calvirix.WWv)this.obj).qp();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	  set
	  {
		try
		{
		  ((calvirix.WWv)this.obj).J(value);
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
	  }
	}

	/// <summary>
	///  Indicates the type of the specified TrackData .
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[DefaultValue((GlobalcardvalidatorTrackTypes)GlobalcardvalidatorTrackTypes.ttUnknown)]
	[Description("Indicates the type of the specified TrackData .")]
	[ReadOnly(true)]
	[Category("GlobalCardValidator")]
	public GlobalcardvalidatorTrackTypes TrackType
	{
	  get
	  {
		
		try
		{
		  // Same unchecked enum cast as CardType.
		  return (GlobalcardvalidatorTrackTypes)((calvirix.WWv)this.obj).s();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	}

	/// <summary>
	///  UserId for authentication with the Global Payments Server .
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Category("GlobalCardValidator")]
	[Description("UserId for authentication with the Global Payments Server .")]
	public string UserId
	{
	  get
	  {
		
		try
		{
		  // The setter uses the string overload L, which the constructor seeds with "".
		  return ((calvirix.WWv)this.obj).L();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	  }
	  set
	  {
		try
		{
		  ((calvirix.WWv)this.obj).L(value);
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
	  }
	}

	/// <summary>
	///  Processes a 'config' query.
	/// </summary>
	public string Config(string configurationString)
	{
		// These four keys are answered locally, without RTKCheck or the engine. Matching is exact
		// and case-sensitive, so "nodeid" goes on to the engine instead.
		if (configurationString == "NodeID") return calvirix.tW.n();
		if (configurationString == "BuildInfo") return "16.0.8479";
		if (configurationString == "MajorVersion") return "16";
		// Passes the current rtk, which may be null if no key was set or derived.
		if (configurationString == "LicenseInfo") return calvirix.nt.F(92, typeof(Globalcardvalidator), rtk, "");
		// Matches a setting rather than a query. With leading blanks trimmed and case ignored,
		// "usefipscompliantapi=true" calls nt.U, but "UseFIPSCompliantAPI" with no '=' does not. A
		// null string skips this test and is forwarded to the engine.
		if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
			calvirix.nt.U(rtk);
		}
		// Runs for every key except the four answered above, before the engine sees the string.
		RTKCheck();
		
		try
		{
		  return ((calvirix.WWv)this.obj).j(configurationString);
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	}

	/// <summary>
	///  Request information about the debit network the card belongs to.
	/// </summary>
	public void GetDebitNetworkInfo()
	{
		// Like every action method, it checks the runtime key first; the check runs for real only
		// until it first succeeds.
		RTKCheck();
		
		try
		{
		  ((calvirix.WWv)this.obj).qq();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	}

	/// <summary>
	///  Interrupt the current operation.
	/// </summary>
	public void Interrupt()
	{
		// Goes through RTKCheck and the engine with no lock of its own.
		RTKCheck();
		
		try
		{
		  ((calvirix.WWv)this.obj).j();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	}

	/// <summary>
	///  Indicates whether the card is a commercial card such as corporate purchase, purchasing, business, corporate travel, or other.
	/// </summary>
	public bool IsCommercialCard()
	{
		RTKCheck();
		
		try
		{
		  // Returns the engine's boolean unchanged. Engine failures become
		  // SyneLioGlobalcardvalidatorException like everywhere else.
		  return ((calvirix.WWv)this.obj).qU();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	}

	/// <summary>
	///  Resets the class to its initial state.
	/// </summary>
	public void Reset()
	{
		// Forwards to the engine's parameterless z(), not the z(int) used by Timeout.
		RTKCheck();
		
		try
		{
		  ((calvirix.WWv)this.obj).z();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	}

	/// <summary>
	///  Validates the specified card data.
	/// </summary>
	public void ValidateCard()
	{
		// The check results (DigitCheckPassed, LengthCheckPassed, DateCheckPassed, CardType,
		// TrackType) are read from the engine afterwards through their own getters.
		RTKCheck();
		
		try
		{
		  ((calvirix.WWv)this.obj).qw();
		}
		catch(calvirix.ru _ex) {
		  throw new SyneLioGlobalcardvalidatorException(_ex);
		}
		
	}

}
}
