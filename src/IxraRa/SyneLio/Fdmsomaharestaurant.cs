/*
 * Wraps one inner object, obj (a WGa), as a designer-ready Component. The constructor creates obj,
 * hands it this component and syncObj, loads starting values, then picks one of three licensing
 * paths. Most properties pass their get and set straight through to members of obj or its casts,
 * and turn any ru into SyneLioFdmsomaharestaurantException. The public operation methods call
 * RTKCheck before they forward. The public Fire methods fill an event-args object and call
 * subscribers either directly or through the InvokeThrough context, and they route handler
 * failures to the Error event and to obj; the event accessors update their handler lists with
 * compare-and-swap loops.
 */
using System;
using System.ComponentModel;
using System.Threading;
using calvirix;

namespace IxraRa.SyneLio
{
	/// <summary>
	/// LicenseManager.Validate looks up the provider named in this attribute when the constructor
	/// takes its default or web-context licensing path; DefaultEvent tells the designer which event
	/// to wire when the component is double-clicked.
	/// </summary>
	[LicenseProviderAttribute(typeof(FdmsomaharestaurantExtraValues))]
	[DefaultEvent("OnStatus")]
	public class Fdmsomaharestaurant : Component, WKO, vi {
		/// <summary>
		/// The single inner object that every property, operation and event-args Charset reads
		/// through. The casts to rP, Za, WGb, WGG and ty below all target this same instance, so it
		/// must be non-null from construction until MyDispose.
		/// </summary>
		private WGa obj;
		/// <summary>
		/// Created in the constructor before obj and passed to it; InvokeEvent takes this same
		/// object as its lock while it waits for a marshalled handler to finish.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Runtime license key. The string constructor sets it, the RuntimeLicense setter sets it,
		/// or the getter fills it on first read. RTKCheck, Config's LicenseInfo and
		/// UseFIPSCompliantAPI branches pass it to nt members.
		/// </summary>
		private string rtk;
		/// <summary>
		/// Holds the License returned by LicenseManager.Validate. Only the constructor's default
		/// path assigns it, so it stays null on the other two paths; MyDispose disposes it and
		/// clears it.
		/// </summary>
		private License lob;
		/// <summary>
		/// Backing delegate fields for the eight events. The add and remove accessors only replace
		/// them through Interlocked.CompareExchange; each Fire method tests its field for null
		/// before it builds the event args.
		/// </summary>
		private OnConnectedHandler onConnected;
		private OnDataPacketInHandler onDataPacketIn;
		private OnDataPacketOutHandler onDataPacketOut;
		private OnDisconnectedHandler onDisconnected;
		private OnErrorHandler onError;
		private OnSSLServerAuthenticationHandler onSSLServerAuthentication;
		private OnSSLStatusHandler onSSLStatus;
		private OnStatusHandler onStatus;

		#pragma warning disable 67
		public delegate void OnConnectedHandler(object sender, FdmsomaharestaurantConnectedEventArgs e);
		public delegate void OnDataPacketInHandler(object sender, FdmsomaharestaurantDataPacketInEventArgs e);
		public delegate void OnDataPacketOutHandler(object sender, FdmsomaharestaurantDataPacketOutEventArgs e);
		public delegate void OnDisconnectedHandler(object sender, FdmsomaharestaurantDisconnectedEventArgs e);
		public delegate void OnErrorHandler(object sender, FdmsomaharestaurantErrorEventArgs e);
		public delegate void OnSSLServerAuthenticationHandler(object sender, FdmsomaharestaurantSSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, FdmsomaharestaurantSSLStatusEventArgs e);
		public delegate void OnStatusHandler(object sender, FdmsomaharestaurantStatusEventArgs e);

		#pragma warning restore 67

		/// <summary>
		/// Static key handed to both LicenseManager.LockContext and UnlockContext. The same object
		/// must be used for both calls, or UnlockContext refuses to release the lock.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		/// <summary>
		/// The three shorter constructors all chain to the (container, rtk) constructor, where a
		/// null container means no registration and a null rtk means a LicenseManager path is
		/// chosen.
		/// </summary>
		public Fdmsomaharestaurant() : this(null, null) {}
		public Fdmsomaharestaurant(string rtk) : this(null, rtk) {}
		public Fdmsomaharestaurant(IContainer container) : this(container, null) {}
		#pragma warning disable 169
		/// <summary>
		/// Starts null; GetHttpContext returns it in preference to GetHttpContextBase whenever it
		/// is non-null.
		/// </summary>
		private static object httpCtx = null;
		#pragma warning restore 169
		/// <summary>
		/// Returns httpCtx when set, otherwise GetHttpContextBase's result. Any exception turns
		/// into null, so the constructor's branch test cannot throw here and simply falls through
		/// to the default licensing path.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return httpCtx ?? GetHttpContextBase();
			} catch {
				return null;
			}
		}
		/// <summary>
		/// Fallback for GetHttpContext; returns null.
		/// </summary>
		private static object GetHttpContextBase() {
			return null;
		}
		/// <summary>
		/// Becomes true only after nt.l returns normally inside RTKCheck. If nt.l throws, the flag
		/// stays false and the next RTKCheck call runs the check again. The flag is per instance.
		/// </summary>
		bool rtk_pass = false;
		/// <summary>
		/// Steps run in a fixed order: container registration, then creation and loading of obj,
		/// then licensing. With registration, the container disposes this component when it is
		/// disposed itself.
		/// </summary>
		public Fdmsomaharestaurant(IContainer container, string rtk) {
			if (container != null) container.Add(this);
			try {
				syncObj = new object();
				// obj is given this component and syncObj, and the constructor then sets its
				// starting values before any license check runs.
				obj = new WGa(this, this.syncObj);
				((rP) (obj)).V("SyneLio");
				((rP) (obj)).E("8479");

				((Za) (obj)).F("");
				// Each call from here to the end of the try block is the same member a property
				// setter below uses, with that property's starting value. For example, M(0) is
				// BatchNumber, Sc is ClientRef and SK is MerchantNumber. The values match the
				// DefaultValue attributes, and the designer leaves a property out of generated
				// code when it equals its DefaultValue, so change a value here and its attribute
				// together.
				obj.M(0);
				// The string overload of R is the BeverageAmount setter. The int overload used
				// further down is the EBTPaymentType setter, and overload resolution by argument
				// type keeps the two apart.
				obj.R(@"");
				obj.Sc(@"");
				((Za) (obj)).h(@"");
				((WGb) (obj)).h(@"");
				// E with a string is the DebitKSN setter; the ((WGG)obj).E call below is a
				// different member, the MerchantTerminalID setter.
				obj.E(@"");
				((WGb) (obj)).F(@"");
				((WGG) (obj)).R(@"");
				// EBTPaymentType starts from integer 0 through the same cast-to-int path its
				// setter uses.
				obj.R(0);
				obj.Z(@"");
				obj.iM(@"");
				obj.h(@"");
				obj.L(@"");
				// LocalPort starts at 0; the LocalHost setter (vI) is not called here, so
				// LocalHost keeps whatever obj starts with.
				obj.vH(0);
				obj.SK(@"");
				((WGG) (obj)).E(@"");
				obj.Y(@"");
				obj.ve(@"");
				// RemotePort (vN) and SSLProvider (vF) both start at 0 through their integer
				// setters.
				obj.vN(0);
				obj.vF(0);
				obj.x(@"");
				obj.k(@"");
				// z(30) is the Timeout setter, matching DefaultValue(30) on Timeout; the
				// parameterless z() used by Reset is a different overload.
				obj.z(30);
				obj.C(@"");
				((WGb) (obj)).n("YOUR_TPPID");
				obj.u(@"");
				obj.i(0);
				// hO is the URL setter, and this literal equals URL's DefaultValue attribute; both
				// must be changed together.
				obj.hO("https://staging1.datawire.net/sd/");
				obj.s(@"");
			}
			catch (ru) {
			}
			// Path choice: a non-null rtk is stored and checked at once through RTKCheck.
			// Otherwise a non-null GetHttpContext() at runtime takes the guarded middle path.
			// Everything else, including any design-time use, takes the LicenseManager.Validate
			// path below.
			if ((rtk != null)) {
				this.rtk = rtk;
				this.RTKCheck();
			}
			else if (((GetHttpContext() != null) && (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime))) {
				// Locking typeof(LicenseManager) serialises the context swap among code that locks
				// the same object; LockContext then stops any other code from replacing
				// CurrentContext until UnlockContext is called with the same key.
				lock (typeof(LicenseManager)) {
					LicenseContext savedContext = LicenseManager.CurrentContext;
					try {
						// Validation runs under an nb context. The returned License is discarded
						// and every exception is swallowed, so this path never sets lob and never
						// makes construction fail.
						LicenseManager.CurrentContext = new nb();
						LicenseManager.LockContext(licenseManagerLock);
						LicenseManager.Validate(typeof(Fdmsomaharestaurant), this);
					}
					catch (Exception) {
					}
					finally {
						// The unlock must come before the restore, because LicenseManager refuses
						// to change CurrentContext while it is locked. The finally block runs both
						// steps whether validation succeeded or not.
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = savedContext;
					}
				}
			}
			else {
				// LicenseManager.Validate(Type, object) throws LicenseException when no valid
				// license is granted, and that exception leaves the constructor; on success the
				// License is kept in lob until disposal.
				lob = LicenseManager.Validate(typeof(Fdmsomaharestaurant), this);
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[Browsable(false)]
		[DefaultValue("")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			// Returns a non-empty rtk at once. Otherwise it asks nt.h for a key and caches the
			// result in rtk, so later reads skip nt.h. An exception leaves rtk unchanged.
			get {
				if ((rtk != null) && (rtk.Length > 0))
					return rtk;
				try {
					int code = 0;
					// code is passed by reference, but the value nt.h writes back is ignored here.
					rtk = nt.h(27, typeof(Fdmsomaharestaurant), ref code);
				}
				catch (Exception) {
				}

				// A null rtk reaches callers as an empty string, never as null.
				return rtk ?? "";
			}
			// A null or empty value leaves rtk unchanged. Any other value is stored. "-" clears
			// the key: it first passes the length test and is stored, then the second test sets
			// rtk to null, so the next get calls nt.h again.
			set {
				if ((value != null) && (value.Length > 0)) {
					rtk = value;
				}
				if (value == "-") rtk = null;
			}
		}
		/// <summary>
		/// Runs nt.l with the current rtk at most once per instance after success. The
		/// constructor's explicit-key path calls it, and so does every operation method and the
		/// non-special Config path.
		/// </summary>
		private void RTKCheck() {
			if (!rtk_pass) {
				nt.l(27, typeof(Fdmsomaharestaurant), rtk);
				rtk_pass = true;
			}
		}

		[ParenthesizePropertyName(true)]
		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("Northwind Pay SDK 2016 - www.northwindpay.example")]
		[Editor(@"IxraRa.SyneLio.AboutFdmsomaharestaurantTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public string About {
			// The getter returns a fixed string and the setter discards its value, so the designer
			// can show and edit the property without changing anything.
			get {
				return "Northwind Pay SDK 2016 [Build 8479]";
			}
			set {
			}
		}
		/// <summary>
		/// lob is set to null after disposal, so a second call skips it. obj is disposed but the
		/// field is not cleared.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			if (obj != null) obj.Dispose();
		}
		/// <summary>
		/// MyDispose runs inside try so that base.Dispose, which removes the component from its
		/// container, runs even if disposing obj or lob throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			}
			finally {
				base.Dispose(disposing);
			}
		}

		//   Events 
		//   Events 

		[Description("This event is fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected
		{
			// Lock-free add: the loop reads the current delegate and builds a new combined
			// delegate, because delegates are immutable. CompareExchange then swaps it in only if
			// no other thread replaced the field in the meantime; otherwise the loop retries with
			// the new value. Combining with a null value gives back the current list unchanged.
			add{
				OnConnectedHandler current;
				do {
					current = this.onConnected;
					OnConnectedHandler combined = (OnConnectedHandler)global::System.Delegate.Combine(current, value);
					if ((global::System.Threading.Interlocked.CompareExchange(ref this.onConnected, combined, current) == current)) break;
				} while (true);
			}
			// Same loop for removal. Removing a handler that is not subscribed leaves the list
			// unchanged, and removing the last handler sets the field to null, so the Fire method
			// then skips building any event args.
			remove{
				OnConnectedHandler current;
				do {
					current = this.onConnected;
					OnConnectedHandler remaining = (OnConnectedHandler)global::System.Delegate.Remove(current, value);
					if ((global::System.Threading.Interlocked.CompareExchange(ref this.onConnected, remaining, current) == current)) break;
				} while (true);
			}
		}

		/// <summary>
		/// Builds the Connected args from the status code, description and obj's charset, then
		/// delivers them to subscribers. The other Fire methods below follow the same delivery and
		/// failure steps.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)] 
		public void FireConnected(int statusCode, string description) {

			if ((onConnected != null)) {
				FdmsomaharestaurantConnectedEventArgs args = new FdmsomaharestaurantConnectedEventArgs();
				args.Charset = ((rP) (obj)).Z();
				args._StatusCode = statusCode;
				args._Description = description;
				try {
					// A handler is marshalled only when a context is set and it is not the calling
					// thread's own context. Posting to one's own context and then waiting would
					// block on a callback that only this thread could run.
					if ((invoker != null) && (invoker != System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(onConnected, args);
					}
					else onConnected(this, args);
				}
				catch (Exception e) {
					// Any exception from the handler, whether raised directly or rethrown by
					// InvokeEvent, is wrapped in a ru with code -1 and the handler's message.
					// ReportEventError passes it to Error subscribers, and Q hands it to obj.
					ru err = new ru(e, - 1, ("An unhandled error occurred in the Connected event handler: " + e.Message));
					ReportEventError(err);
					((rP) (obj)).Q(err);
				}
			}
		}

		[Description("Fired when receiving a data packet from the transaction server.")]
		public event OnDataPacketInHandler OnDataPacketIn
		{
			add{
				OnDataPacketInHandler current;
				do {
					current = this.onDataPacketIn;
					OnDataPacketInHandler combined = (OnDataPacketInHandler)global::System.Delegate.Combine(current, value);
					if ((global::System.Threading.Interlocked.CompareExchange(ref this.onDataPacketIn, combined, current) == current)) break;
				} while (true);
			}
			remove{
				OnDataPacketInHandler current;
				do {
					current = this.onDataPacketIn;
					OnDataPacketInHandler remaining = (OnDataPacketInHandler)global::System.Delegate.Remove(current, value);
					if ((global::System.Threading.Interlocked.CompareExchange(ref this.onDataPacketIn, remaining, current) == current)) break;
				} while (true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)] 
		public void FireDataPacketIn(byte[] dataPacket) {

			// DataPacketIn args carry the byte array exactly as received, with obj's charset
			// attached; handlers read it through DataPacket.
			if ((onDataPacketIn != null)) {
				FdmsomaharestaurantDataPacketInEventArgs args = new FdmsomaharestaurantDataPacketInEventArgs();
				args.Charset = ((rP) (obj)).Z();
				args._DataPacketB = dataPacket;
				try {
					if ((invoker != null) && (invoker != System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(onDataPacketIn, args);
					}
					else onDataPacketIn(this, args);
				}
				catch (Exception e) {
					ru err = new ru(e, - 1, ("An unhandled error occurred in the DataPacketIn event handler: " + e.Message));
					ReportEventError(err);
					((rP) (obj)).Q(err);
				}
			}
		}

		[Description("Fired when sending a data packet to the transaction server.")]
		public event OnDataPacketOutHandler OnDataPacketOut
		{
			add{
				OnDataPacketOutHandler current;
				do {
					current = this.onDataPacketOut;
					OnDataPacketOutHandler combined = (OnDataPacketOutHandler)global::System.Delegate.Combine(current, value);
					if ((global::System.Threading.Interlocked.CompareExchange(ref this.onDataPacketOut, combined, current) == current)) break;
				} while (true);
			}
			remove{
				OnDataPacketOutHandler current;
				do {
					current = this.onDataPacketOut;
					OnDataPacketOutHandler remaining = (OnDataPacketOutHandler)global::System.Delegate.Remove(current, value);
					if ((global::System.Threading.Interlocked.CompareExchange(ref this.onDataPacketOut, remaining, current) == current)) break;
				} while (true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)] 
		public void FireDataPacketOut(byte[] dataPacket) {

			// DataPacketOut is built and delivered the same way as DataPacketIn; only the args
			// type and the error message text differ.
			if ((onDataPacketOut != null)) {
				FdmsomaharestaurantDataPacketOutEventArgs args = new FdmsomaharestaurantDataPacketOutEventArgs();
				args.Charset = ((rP) (obj)).Z();
				args._DataPacketB = dataPacket;
				try {
					if ((invoker != null) && (invoker != System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(onDataPacketOut, args);
					}
					else onDataPacketOut(this, args);
				}
				catch (Exception e) {
					ru err = new ru(e, - 1, ("An unhandled error occurred in the DataPacketOut event handler: " + e.Message));
					ReportEventError(err);
					((rP) (obj)).Q(err);
				}
			}
		}

		[Description("This event is fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected
		{
			add{
				OnDisconnectedHandler current;
				do {
					current = this.onDisconnected;
					OnDisconnectedHandler combined = (OnDisconnectedHandler)global::System.Delegate.Combine(current, value);
					if ((global::System.Threading.Interlocked.CompareExchange(ref this.onDisconnected, combined, current) == current)) break;
				} while (true);
			}
			remove{
				OnDisconnectedHandler current;
				do {
					current = this.onDisconnected;
					OnDisconnectedHandler remaining = (OnDisconnectedHandler)global::System.Delegate.Remove(current, value);
					if ((global::System.Threading.Interlocked.CompareExchange(ref this.onDisconnected, remaining, current) == current)) break;
				} while (true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)] 
		public void FireDisconnected(int statusCode, string description) {

			// Disconnected carries a status code and description like Connected; a failing handler
			// is reported with a Disconnected-specific message.
			if ((onDisconnected != null)) {
				FdmsomaharestaurantDisconnectedEventArgs args = new FdmsomaharestaurantDisconnectedEventArgs();
				args.Charset = ((rP) (obj)).Z();
				args._StatusCode = statusCode;
				args._Description = description;
				try {
					if ((invoker != null) && (invoker != System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(onDisconnected, args);
					}
					else onDisconnected(this, args);
				}
				catch (Exception e) {
					ru err = new ru(e, - 1, ("An unhandled error occurred in the Disconnected event handler: " + e.Message));
					ReportEventError(err);
					((rP) (obj)).Q(err);
				}
			}
		}

		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError
		{
			add{
				OnErrorHandler current;
				do {
					current = this.onError;
					OnErrorHandler combined = (OnErrorHandler)global::System.Delegate.Combine(current, value);
					if ((global::System.Threading.Interlocked.CompareExchange(ref this.onError, combined, current) == current)) break;
				} while (true);
			}
			remove{
				OnErrorHandler current;
				do {
					current = this.onError;
					OnErrorHandler remaining = (OnErrorHandler)global::System.Delegate.Remove(current, value);
					if ((global::System.Threading.Interlocked.CompareExchange(ref this.onError, remaining, current) == current)) break;
				} while (true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)] 
		public void FireError(int errorCode, string description) {

			// Unlike the other Fire methods, a failing Error handler is not passed to
			// ReportEventError. Doing so would call the same Error handler again from inside its
			// own failure path, so the wrapped error only goes to obj through Q.
			if ((onError != null)) {
				FdmsomaharestaurantErrorEventArgs args = new FdmsomaharestaurantErrorEventArgs();
				args.Charset = ((rP) (obj)).Z();
				args._ErrorCode = errorCode;
				args._Description = description;
				try {
					if ((invoker != null) && (invoker != System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(onError, args);
					}
					else onError(this, args);
				}
				catch (Exception e) {
					ru err = new ru(e, - 1, ("An unhandled error occurred in the Error event handler: " + e.Message));
					((rP) (obj)).Q(err);
				}
			}
		}

		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication
		{
			add{
				OnSSLServerAuthenticationHandler current;
				do {
					current = this.onSSLServerAuthentication;
					OnSSLServerAuthenticationHandler combined = (OnSSLServerAuthenticationHandler)global::System.Delegate.Combine(current, value);
					if ((global::System.Threading.Interlocked.CompareExchange(ref this.onSSLServerAuthentication, combined, current) == current)) break;
				} while (true);
			}
			remove{
				OnSSLServerAuthenticationHandler current;
				do {
					current = this.onSSLServerAuthentication;
					OnSSLServerAuthenticationHandler remaining = (OnSSLServerAuthenticationHandler)global::System.Delegate.Remove(current, value);
					if ((global::System.Threading.Interlocked.CompareExchange(ref this.onSSLServerAuthentication, remaining, current) == current)) break;
				} while (true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)] 
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {

			// accept is an in/out flag with one element. accept[0] seeds the args before handlers
			// run, so the array must be non-null and have at least one element, or indexing throws
			// before any handler is called.
			if ((onSSLServerAuthentication != null)) {
				FdmsomaharestaurantSSLServerAuthenticationEventArgs args = new FdmsomaharestaurantSSLServerAuthenticationEventArgs();
				args.Charset = ((rP) (obj)).Z();
				args._CertEncodedB = certEncoded;
				args._CertSubject = certSubject;
				args._CertIssuer = certIssuer;
				args._Status = status;
				args._Accept = accept[0];
				try {
					if ((invoker != null) && (invoker != System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(onSSLServerAuthentication, args);
					}
					else onSSLServerAuthentication(this, args);
				}
				catch (Exception e) {
					ru err = new ru(e, - 1, ("An unhandled error occurred in the SSLServerAuthentication event handler: " + e.Message));
					ReportEventError(err);
					((rP) (obj)).Q(err);
				}
				// After the handlers run, and even when one of them threw, whatever a handler left
				// in _Accept is copied back into accept[0] for the caller to read.
				accept[0] = args._Accept;
			}
		}

		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus
		{
			add{
				OnSSLStatusHandler current;
				do {
					current = this.onSSLStatus;
					OnSSLStatusHandler combined = (OnSSLStatusHandler)global::System.Delegate.Combine(current, value);
					if ((global::System.Threading.Interlocked.CompareExchange(ref this.onSSLStatus, combined, current) == current)) break;
				} while (true);
			}
			remove{
				OnSSLStatusHandler current;
				do {
					current = this.onSSLStatus;
					OnSSLStatusHandler remaining = (OnSSLStatusHandler)global::System.Delegate.Remove(current, value);
					if ((global::System.Threading.Interlocked.CompareExchange(ref this.onSSLStatus, remaining, current) == current)) break;
				} while (true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)] 
		public void FireSSLStatus(string message) {

			// SSLStatus carries only a message string along with obj's charset.
			if ((onSSLStatus != null)) {
				FdmsomaharestaurantSSLStatusEventArgs args = new FdmsomaharestaurantSSLStatusEventArgs();
				args.Charset = ((rP) (obj)).Z();
				args._Message = message;
				try {
					if ((invoker != null) && (invoker != System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(onSSLStatus, args);
					}
					else onSSLStatus(this, args);
				}
				catch (Exception e) {
					ru err = new ru(e, - 1, ("An unhandled error occurred in the SSLStatus event handler: " + e.Message));
					ReportEventError(err);
					((rP) (obj)).Q(err);
				}
			}
		}

		[Description("Shows the progress of the FDMS/Datawire connection.")]
		public event OnStatusHandler OnStatus
		{
			add{
				OnStatusHandler current;
				do {
					current = this.onStatus;
					OnStatusHandler combined = (OnStatusHandler)global::System.Delegate.Combine(current, value);
					if ((global::System.Threading.Interlocked.CompareExchange(ref this.onStatus, combined, current) == current)) break;
				} while (true);
			}
			remove{
				OnStatusHandler current;
				do {
					current = this.onStatus;
					OnStatusHandler remaining = (OnStatusHandler)global::System.Delegate.Remove(current, value);
					if ((global::System.Threading.Interlocked.CompareExchange(ref this.onStatus, remaining, current) == current)) break;
				} while (true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)] 
		public void FireStatus(string message) {

			// Status is the designer's default event and, like SSLStatus, carries a single
			// message.
			if ((onStatus != null)) {
				FdmsomaharestaurantStatusEventArgs args = new FdmsomaharestaurantStatusEventArgs();
				args.Charset = ((rP) (obj)).Z();
				args._Message = message;
				try {
					if ((invoker != null) && (invoker != System.Threading.SynchronizationContext.Current)) {
						InvokeEvent(onStatus, args);
					}
					else onStatus(this, args);
				}
				catch (Exception e) {
					ru err = new ru(e, - 1, ("An unhandled error occurred in the Status event handler: " + e.Message));
					ReportEventError(err);
					((rP) (obj)).Q(err);
				}
			}
		}
		/// <summary>
		/// Calls Error subscribers directly on the current thread, bypassing InvokeThrough, and
		/// leaves Charset unset. An exception from an Error handler here is not caught in this
		/// method, so it propagates out of the calling Fire method's catch block.
		/// </summary>
		private void ReportEventError(ru ce) {
			if ((onError != null)) {
				FdmsomaharestaurantErrorEventArgs args = new FdmsomaharestaurantErrorEventArgs();
				args._ErrorCode = ce.u();
				args._Description = ce.F();
				onError(this, args);
			}
		}

		//   Properties 
		//   Properties 

		[Browsable(false)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot {
			// The getter reads through the rP cast while the setter uses obj.I. Neither accessor
			// converts ru exceptions, unlike the transaction properties.
			get {
				return ((rP) (obj)).R();
			}
			set {
				obj.I(value);
			}
		}
		#region InvokeThrough support code
		/// <summary>
		/// Null means handlers run directly on whichever thread calls a Fire method.
		/// </summary>
		SynchronizationContext invoker = null;
		[Browsable(true)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[DefaultValue(null)]
		public SynchronizationContext InvokeThrough {
			get {
				return invoker;
			}
			set {
				invoker = value;
			}
		}
		/// <summary>
		/// Makes the asynchronous SynchronizationContext.Post behave synchronously. The posted
		/// callback sets the captured finished flag when done, the loop calls rL.L(syncObj, 10)
		/// until the flag is set, and any handler exception is then rethrown on the calling thread.
		/// </summary>
		void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			lock (syncObj) {
				bool finished = false;
				Exception error = null;
				invoker.Post(delegate(object state) {
					try {
						// DynamicInvoke calls every handler in the multicast list with the
						// component as sender, the same order a direct call would use.
						onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
					}
					catch (Exception ex) {
						// DynamicInvoke wraps a handler's exception in TargetInvocationException;
						// the inner exception is kept so the Fire method reports the handler's own
						// message.
						error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
					}
					finally {
						finished = true;
					}
				}, null);
				while (!finished) rL.L(syncObj, 10);
				// Rethrowing here lets the calling Fire method's catch wrap and report the failure
				// exactly as it does for a direct call. Using throw with a variable starts a new
				// stack trace at this line.
				if (error != null) throw error;
			}
		}
		#endregion

		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Identifies the merchant application to the Datawire System.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ApplicationId {
			// Representative of most properties below: reads and writes go straight to obj. Only
			// ru is converted to SyneLioFdmsomaharestaurantException, and other exception types
			// pass through unchanged.
			get {
				try {
					return ((Za) (obj)).h();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					((Za) (obj)).F(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue(0)]
		[Browsable(true)]
		[Description("Number identifying the batch (assigned by the POS device).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int BatchNumber {
			// Integer property; the getter uses obj.o and the setter obj.M, the same member the
			// constructor calls with 0.
			get {
				try {
					return obj.o();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.M(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("The amount of the restaurant beverage purchase.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string BeverageAmount {
			// The amount is kept as a string and passed on exactly as given; this layer does no
			// parsing or range check.
			get {
				try {
					return obj.Sy();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.R(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[Browsable(false)]
		[Description("Contains the customer's credit card information.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CCCard Card {
			// Null maps to null in both directions. Each read builds a new CCCard around the Wby
			// that obj.Ne returns, and the setter passes obj the object from value.Unwrap().
			get {
				try {
					Wby t = obj.Ne();
					return ((t == null) ? null : new CCCard(t));
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.ih((value == null ? null : value.Unwrap()));
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeCard() {
			return ((this.Card != null));
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Uniquely identifies the transaction within the Datawire system.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ClientRef {
			// The getter and setter use the same member name, Sc, told apart by their parameters.
			get {
				try {
					return obj.Sc();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.Sc(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Identifies the merchant to the Datawire System.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string DatawireId {
			get {
				try {
					// Reads through the Za cast with d and writes with h; the constructor's
					// ((Za)obj).h("") call is this setter.
					return ((Za) (obj)).d();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					((Za) (obj)).h(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Optional cash back amount to return to the customer.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string DebitCashBackAmount {
			get {
				try {
					// The setter goes through the WGb cast of h, which is not the same member as
					// obj.h used by FoodAmount.
					return obj.eN();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					((WGb) (obj)).h(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Clear-text Key Sequence Number, used for Debit and EBT transactions.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string DebitKSN {
			get {
				try {
					// DebitKSN and DebitPIN are plain strings, stored and returned as given.
					return obj.ex();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.E(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("DUKPT DES encrypted PIN block, used for Debit and EBT transactions.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string DebitPIN {
			get {
				try {
					return obj.eF();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					((WGb) (obj)).F(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("POS Device Identification.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string DeviceId {
			get {
				try {
					// Both accessors use the WGG cast, and its R overload is a different member
					// from obj.R used by BeverageAmount and EBTPaymentType.
					return ((WGG) (obj)).F();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					((WGG) (obj)).R(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue(FdmsomaharestaurantEBTPaymentTypes.etNotApplicable)]
		[Browsable(true)]
		[Description("Indicates the type of EBT transaction to process.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FdmsomaharestaurantEBTPaymentTypes EBTPaymentType {
			get {
				try {
					// Casting the int to the enum does no range check, so an integer from obj with
					// no matching enum member comes back as an unnamed enum value instead of an
					// error.
					return ((FdmsomaharestaurantEBTPaymentTypes) (obj.ev()));
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					// The enum is stored as its underlying int, through the same R(int) call the
					// constructor makes with 0.
					obj.R(((int) (value)));
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Used to clear (force) a Food Stamp Voucher that was previously voice-authorized.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string EBTVoucherCode {
			get {
				try {
					// The getter uses eg and the setter Z; EBTVoucherNumber below uses eq and iM.
					return obj.eg();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.Z(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Used to clear (force) a Food Stamp Voucher that was previously voice-authorized.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string EBTVoucherNumber {
			get {
				try {
					return obj.eq();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.iM(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("The amount of the restaurant food purchase.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string FoodAmount {
			get {
				try {
					return obj.SP();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					// obj.h with a string is the FoodAmount setter; the casts of h to Za and WGb
					// are different members.
					obj.h(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Merchant-defined invoice number.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string InvoiceNumber {
			get {
				try {
					// Reads through the WGb cast of g but writes through obj.L, so the two
					// accessors reach different members.
					return ((WGb) (obj)).g();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.L(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LocalHost {
			get {
				try {
					return obj.mF();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.vI(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue(0)]
		[Browsable(true)]
		[Description("The TCP port in the local host where the component binds.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int LocalPort {
			get {
				try {
					// Integer property stored through vH; the constructor starts it at 0.
					return obj.mC();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.vH(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("A unique number used to identify the merchant within the FDMS systems.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string MerchantNumber {
			get {
				try {
					// Reads through the Za cast of w but writes with obj.SK; TransactionAmount's
					// getter is obj.w, a different member.
					return ((Za) (obj)).w();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.SK(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Used to identify a unique terminal within a merchant location.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string MerchantTerminalID {
			get {
				try {
					// MerchantTerminalID reads and writes through the WGG cast with u and E.
					return ((WGG) (obj)).u();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					((WGG) (obj)).E(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Merchant-assigned operator code identifying the operator who entered the transaction.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string OperatorID {
			get {
				try {
					// The setter is obj.Y with a string, which is a different overload from the
					// parameterless obj.Y that Response reads.
					return obj.C();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.Y(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[Browsable(true)]
		[Description("This property includes a set of properties related to proxy access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Proxy Proxy {
			get {
				try {
					// As with Card, null maps to null both ways and each read wraps the returned
					// tC in a new Proxy.
					tC proxy = obj.oJ();
					return ((proxy == null) ? null : new Proxy(proxy));
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.hm((value == null ? null : value.Unwrap()));
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			return ((this.Proxy != null));
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("This property includes the address of the remote host. Domain names are resolved to IP addresses.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string RemoteHost {
			get {
				try {
					// RemoteHost and RemotePort are read with mm and mr and written with ve and
					// vN.
					return obj.mm();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.ve(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue(0)]
		[Browsable(true)]
		[Description("This property includes the Transmission Control Protocol (TCP) port in the remote host.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int RemotePort {
			get {
				try {
					return obj.mr();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.vN(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[Browsable(true)]
		[Description("Contains the response to an authorization request.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnly(true)]
		public FDMSOmahaResponse Response {
			get {
				try {
					// Read-only: a null result from obj gives null, and otherwise a new
					// FDMSOmahaResponse wraps it on each read.
					WGK response = obj.Y();
					return ((response == null) ? null : new FDMSOmahaResponse(response));
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeResponse() {
			return false;
		}
		[Category("FDMSOmahaRestaurant")]
		[Browsable(true)]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(@"IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					// A certificate set here is handed to obj through Unwrap; null clears it in
					// both directions.
					mX cert = obj.Ce();
					return ((cert == null) ? null : new Certificate(cert));
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.vB((value == null ? null : value.Unwrap()));
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			return ((this.SSLAcceptServerCert != null));
		}
		[Category("FDMSOmahaRestaurant")]
		[Browsable(true)]
		[Description("The certificate to be used during SSL negotiation.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(@"IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public Certificate SSLCert {
			get {
				try {
					mX cert = obj.CI();
					return ((cert == null) ? null : new Certificate(cert));
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					// SSLCert is written with vM and read with CI, separately from the
					// accept-certificate pair (vB and Ce).
					obj.vM((value == null ? null : value.Unwrap()));
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			return ((this.SSLCert != null));
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue(FdmsomaharestaurantSSLProviders.sslpAutomatic)]
		[Browsable(true)]
		[Description("This specifies the SSL/TLS implementation to use.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FdmsomaharestaurantSSLProviders SSLProvider {
			get {
				try {
					// Same unchecked int-to-enum cast as EBTPaymentType; the setter stores the
					// underlying int through vF.
					return ((FdmsomaharestaurantSSLProviders) (obj.CJ()));
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.vF(((int) (value)));
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[Browsable(true)]
		[Description("The server certificate for the last established connection.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnly(true)]
		public Certificate SSLServerCert {
			get {
				try {
					// Read-only view of the certificate obj holds, wrapped in a new Certificate on
					// each read.
					mX cert = obj.CU();
					return ((cert == null) ? null : new Certificate(cert));
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			return false;
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Dollar-and-cent amount of the charge for the purchase.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string SurchargeAmount {
			get {
				try {
					return obj.eJ();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					// SurchargeAmount and TaxAmount are strings passed to x and k without any
					// validation.
					obj.x(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Dollar-and-cent amount of tax for the purchase.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TaxAmount {
			get {
				try {
					return obj.s();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.k(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue(30)]
		[Browsable(true)]
		[Description("A timeout for the component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int Timeout {
			get {
				try {
					// The getter reads through the ty cast of B while the setter calls obj.z, the
					// member the constructor uses to start at 30.
					return ((ty) (obj)).B();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.z(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("The amount of the tip given at a restaurant for the purchase.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TipAmount {
			get {
				try {
					return obj.SG();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					// TipAmount reads with SG and writes with C.
					obj.C(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("YOUR_TPPID")]
		[Browsable(true)]
		[Description("Third Party Processor Identifier assigned by FDMS.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TPPID {
			get {
				try {
					return obj.eo();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					((WGb) (obj)).n(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Purchase amount to be charged to the cardholders account.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TransactionAmount {
			get {
				try {
					return obj.w();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					// The TransactionAmount string is passed to obj.u as given.
					obj.u(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue(0)]
		[Browsable(true)]
		[Description("The transaction number for the current transaction.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int TransactionNumber {
			get {
				try {
					// TransactionNumber reads with J and writes with i; the constructor starts it
					// at 0.
					return obj.J();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					obj.i(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("https://staging1.datawire.net/sd/")]
		[Browsable(true)]
		[Description("Location of the Datawire server to which transactions are sent.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string URL {
			get {
				try {
					return obj.ot();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					// Writes go through hO, the same call the constructor uses to set the starting
					// URL.
					obj.hO(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}
		[Category("FDMSOmahaRestaurant")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("Additional merchant identification field used when authorizing Visa transactions.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string VisaIdentifier {
			get {
				try {
					return obj.ee();
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
			set {
				try {
					// VisaIdentifier is written with s and read with ee.
					obj.s(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomaharestaurantException(e);
				}
			}
		}

		/// <summary>
		/// Every operation below follows this order: RTKCheck first, then the obj call, with ru
		/// converted to SyneLioFdmsomaharestaurantException. Transaction fields must therefore be
		/// set through the properties before the call.
		/// </summary>
		public void AuthOnly() {
			this.RTKCheck();
			try {
				obj.SO();
			}
			catch (ru e) {
				throw new SyneLioFdmsomaharestaurantException(e);
			}
		}
		/// <summary>
		/// Four exact, case-sensitive keys are answered here without RTKCheck and without reaching
		/// obj: NodeID comes from tW.n, BuildInfo and MajorVersion are fixed strings, and
		/// LicenseInfo comes from nt.F with the current rtk. Any other string, including null,
		/// falls through to obj.j.
		/// </summary>
		public string Config(string configurationString) {
			if (configurationString == "NodeID") return tW.n();
			if (configurationString == "BuildInfo") return "16.0.8479";
			if (configurationString == "MajorVersion") return "16";
			if (configurationString == "LicenseInfo") {
				return nt.F(27, typeof(Fdmsomaharestaurant), this.rtk, "");
			}

			// Matches an assignment, not a query. Leading whitespace is trimmed and case is
			// ignored, and an '=' must appear after the first character. For example, "
			// usefipscompliantapi=true" calls nt.U and is still forwarded to obj.j, while
			// "UseFIPSCompliantAPI" alone finds no '=' and is only forwarded.
			if (((configurationString != null) && configurationString.TrimStart(new char[0]).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase)) && (configurationString.IndexOf('=') > 0)) {
				nt.U(this.rtk);
			}
			// The license check runs only for keys that reach obj, after any FIPS handling above.
			this.RTKCheck();
			try {
				return obj.j(configurationString);
			}
			catch (ru e) {
				throw new SyneLioFdmsomaharestaurantException(e);
			}
		}
		public void DebitRefund() {
			this.RTKCheck();
			try {
				obj.SH();
			}
			catch (ru e) {
				throw new SyneLioFdmsomaharestaurantException(e);
			}
		}
		public void EBTBalanceInquiry() {
			this.RTKCheck();
			try {
				obj.SN();
			}
			catch (ru e) {
				throw new SyneLioFdmsomaharestaurantException(e);
			}
		}
		public void EBTCashWithdrawal() {
			this.RTKCheck();
			try {
				obj.SI();
			}
			catch (ru e) {
				throw new SyneLioFdmsomaharestaurantException(e);
			}
		}
		public string GetDetailAggregate() {
			this.RTKCheck();
			try {
				// Returns obj.B's string unchanged; a ru becomes the component exception as in the
				// other operations.
				return obj.B();
			}
			catch (ru e) {
				throw new SyneLioFdmsomaharestaurantException(e);
			}
		}
		public void Interrupt() {
			this.RTKCheck();
			try {
				// Interrupt goes through RTKCheck like every other operation here.
				obj.j();
			}
			catch (ru e) {
				throw new SyneLioFdmsomaharestaurantException(e);
			}
		}
		public void OnlineRefund() {
			this.RTKCheck();
			try {
				obj.Sl();
			}
			catch (ru e) {
				throw new SyneLioFdmsomaharestaurantException(e);
			}
		}
		public void Reset() {
			this.RTKCheck();
			try {
				// Reset uses the parameterless z overload, which is not the Timeout setter's
				// z(int).
				obj.z();
			}
			catch (ru e) {
				throw new SyneLioFdmsomaharestaurantException(e);
			}
		}
		public void Sale() {
			this.RTKCheck();
			try {
				obj.Se();
			}
			catch (ru e) {
				throw new SyneLioFdmsomaharestaurantException(e);
			}
		}
		public void SaleVoid(string detailAggregate) {
			this.RTKCheck();
			try {
				// The string is passed to obj.n unchanged.
				obj.n(detailAggregate);
			}
			catch (ru e) {
				throw new SyneLioFdmsomaharestaurantException(e);
			}
		}
	}
	/// <summary>
	/// Each args class below pairs a write-only underscore setter, filled by the Fire methods, with
	/// a read-only getter for handlers. Charset is a plain auto-property that the Fire methods set
	/// and ReportEventError leaves null.
	/// </summary>
	public class FdmsomaharestaurantConnectedEventArgs : EventArgs {
		private int statusCode;
		public int _StatusCode {
			set {
				statusCode = value;
			}
		}
		public int StatusCode {
			get { return statusCode; }
		}
		private string description;
		public string _Description {
			set {
				description = value;
			}
		}
		public string Description {
			get { return description; }
		}
		public string Charset { get; set; }
	}
	public class FdmsomaharestaurantDataPacketInEventArgs : EventArgs {
		private byte[] dataPacket;
		/// <summary>
		/// The setter stores the array reference itself, so handlers see the very array instance
		/// that FireDataPacketIn received.
		/// </summary>
		public byte[] _DataPacketB {
			set {
				dataPacket = value;
			}
		}
		public byte[] DataPacket {
			get { return dataPacket; }
		}
		public string Charset { get; set; }
	}
	public class FdmsomaharestaurantDataPacketOutEventArgs : EventArgs {
		private byte[] dataPacket;
		public byte[] _DataPacketB {
			set {
				dataPacket = value;
			}
		}
		public byte[] DataPacket {
			get { return dataPacket; }
		}
		public string Charset { get; set; }
	}
	public class FdmsomaharestaurantDisconnectedEventArgs : EventArgs {
		private int statusCode;
		public int _StatusCode {
			set {
				statusCode = value;
			}
		}
		public int StatusCode {
			get { return statusCode; }
		}
		private string description;
		public string _Description {
			set {
				description = value;
			}
		}
		public string Description {
			get { return description; }
		}
		public string Charset { get; set; }
	}
	public class FdmsomaharestaurantErrorEventArgs : EventArgs {
		private int errorCode;
		public int _ErrorCode {
			set {
				errorCode = value;
			}
		}
		public int ErrorCode {
			get { return errorCode; }
		}
		private string description;
		public string _Description {
			set {
				description = value;
			}
		}
		public string Description {
			get { return description; }
		}
		public string Charset { get; set; }
	}
	public class FdmsomaharestaurantSSLServerAuthenticationEventArgs : EventArgs {
		private byte[] certEncoded;
		public byte[] _CertEncodedB {
			set {
				certEncoded = value;
			}
		}
		public byte[] CertEncoded {
			get { return certEncoded; }
		}
		private string certSubject;
		public string _CertSubject {
			set {
				certSubject = value;
			}
		}
		public string CertSubject {
			get { return certSubject; }
		}
		private string certIssuer;
		public string _CertIssuer {
			set {
				certIssuer = value;
			}
		}
		public string CertIssuer {
			get { return certIssuer; }
		}
		private string status;
		public string _Status {
			set {
				status = value;
			}
		}
		public string Status {
			get { return status; }
		}
		private bool accept;
		/// <summary>
		/// The only underscore member that also has a getter: a handler changes the decision by
		/// setting _Accept, and FireSSLServerAuthentication reads it back after the handlers run.
		/// </summary>
		public bool _Accept {
			set {
				accept = value;
			}
			get {
				return accept;
			}
		}
		public string Charset { get; set; }
	}
	public class FdmsomaharestaurantSSLStatusEventArgs : EventArgs {
		private string message;
		public string _Message {
			set {
				message = value;
			}
		}
		public string Message {
			get { return message; }
		}
		public string Charset { get; set; }
	}
	public class FdmsomaharestaurantStatusEventArgs : EventArgs {
		private string message;
		/// <summary>
		/// Set by FireStatus, and like the other message args it is created fresh for each event.
		/// </summary>
		public string _Message {
			set {
				message = value;
			}
		}
		public string Message {
			get { return message; }
		}
		public string Charset { get; set; }
	}
}
