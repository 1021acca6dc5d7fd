/*
 * Wraps an engine object (calvirix.Zv) as a .NET component for gift card transactions. Setting a
 * property stores a request field in the engine, and calling an operation such as ActivateCard or
 * RedeemCard runs it. The constructor seeds the simple request fields with the values their
 * DefaultValue attributes declare, then validates the license. Each operation first runs a
 * one-time runtime key check, then calls the engine, and rethrows calvirix.ru errors as
 * SyneLioFdmsgiftcardException. Events go out through the public Fire methods, which either call
 * handlers directly or marshal them through InvokeThrough, using the syncObj lock that the engine
 * also receives.
 */
using System;
using System.ComponentModel;
using System.Threading;
using calvirix;
using IxraRa.SyneLio;

namespace IxraRa.SyneLio {
	/// <summary>
	/// LicenseManager.Validate in the constructor consults the provider named here, and OnStatus is
	/// the event the designer opens by default.
	/// </summary>
	[LicenseProvider(typeof(FdmsgiftcardExtraValues))]
	[DefaultEvent("OnStatus")]
	public class Fdmsgiftcard : System.ComponentModel.Component, WKm, vi {
		/// <summary>
		/// The getter returns a fixed string and the setter does nothing, so the property grid and
		/// designer serialization can assign it without error and without effect.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[Editor("IxraRa.SyneLio.AboutFdmsgiftcardTypeEditor,IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("Sample Gateway Toolkit 2016 - www.gateway-toolkit.example")]
		public string About {
			get { return "Sample Gateway Toolkit 2016 [Build 8479]"; }
			set {}
		}

		/// <summary>
		/// This is the static key handed to LicenseManager.LockContext and UnlockContext. While the
		/// constructor has swapped in its temporary license context, only a caller holding this
		/// same object can change CurrentContext.
		/// </summary>
		private static readonly object licenseManagerLock = new object();

		[Category("FDMSGiftCard")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense {
			// Returns the cached key when it is non-empty; otherwise asks nt.h to derive one and
			// caches the result. Any exception from nt.h is swallowed, so the getter returns ""
			// instead of throwing. Because rtk stays null or empty in that case, the next read
			// tries again.
			get {
				if (rtk != null && rtk.Length > 0) return rtk;
				try {
					int status = 0;
					rtk = nt.h(14, typeof(Fdmsgiftcard), ref status);
				} catch (Exception) {
				}
				return (rtk == null) ? "" : rtk;
			}
			// Null or empty values leave the stored key untouched. For the value "-", the first
			// branch stores "-" and the second then resets rtk to null, so the next get derives a
			// key afresh.
			set {
				if (value != null && value.Length > 0) {
					rtk = value;
				}
				if (value == "-") rtk = null;
			}
		}

		/// <summary>
		/// Per-instance flag that lets RTKCheck call nt.l at most once successfully.
		/// </summary>
		private bool rtk_pass = false;
		/// <summary>
		/// Runs before every engine operation and before Config forwards to the engine. The flag is
		/// set only after nt.l returns, so an exception from nt.l leaves it false and the check
		/// repeats on the next call.
		/// </summary>
		private void RTKCheck() {
			if (!rtk_pass) {
				calvirix.nt.l(14, typeof(Fdmsgiftcard), rtk);
				rtk_pass = true;
			}
		}

		/// <summary>
		/// The engine holds all request fields and performs the operations. Every property and
		/// method delegates to it, casting to the rP, Za or ZK view where the member lives on that
		/// interface.
		/// </summary>
		private calvirix.Zv obj;
		/// <summary>
		/// Created in the constructor and passed to the engine. InvokeEvent locks it and also hands
		/// it to rL.L while waiting for a posted handler.
		/// </summary>
		private System.Object syncObj;
		/// <summary>
		/// Holds the runtime key, set from the constructor argument or from RuntimeLicense, and
		/// passed to nt.l, nt.F and nt.U.
		/// </summary>
		private string rtk;
		private static object httpCtx = null;

		/// <summary>
		/// Returns the static httpCtx when set, or else the result of GetHttpContextBase. Any
		/// exception becomes null, and a null result sends a constructor without a key to the plain
		/// LicenseManager.Validate branch.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return httpCtx == null ? GetHttpContextBase() : httpCtx;
			} catch {
				return null;
			}
		}

		/// <summary>
		/// Returns null, so GetHttpContext yields null unless httpCtx holds a value.
		/// </summary>
		private static object GetHttpContextBase() {
			return null;
		}

		/// <summary>
		/// Holds the license returned by the constructor's default validation branch. This instance
		/// owns it; MyDispose disposes it and nulls the field, so a second dispose skips it.
		/// </summary>
		private License lob = null;
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			if (obj != null) obj.Dispose();
		}
		/// <summary>
		/// MyDispose runs inside try so that base.Dispose still runs even if disposing the license
		/// or the engine throws.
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
		/// Each shorter constructor forwards to the two-argument one, passing null for the
		/// container or key it lacks.
		/// </summary>
		public Fdmsgiftcard() : this(null, null) {
		}

		public Fdmsgiftcard(string rtk) : this(null, rtk) {
		}

		public Fdmsgiftcard(IContainer container) : this(container, null) {
		}

		/// <summary>
		/// Registers with the container before anything else. Each seeding call uses the same
		/// engine member as the matching property setter, so a fresh instance agrees with the
		/// DefaultValue attributes. For example, z(30) is the Timeout setter, hO is the URL setter,
		/// and A, i, vF and F with 0 set LockType, RedemptionType, SSLProvider and VoidType.
		/// </summary>
		public Fdmsgiftcard(IContainer container, string rtk) {
			if (container != null) container.Add(this);
			// A calvirix.ru thrown during seeding is swallowed, which skips the remaining seeding
			// calls; license validation below still runs.
			try {
				syncObj = new System.Object();
				// The engine receives this instance and syncObj, so it shares the lock that
				// InvokeEvent takes.
				obj = new calvirix.Zv(this, syncObj);
				((rP) obj).V("SyneLio");
				((rP) obj).E("8479");
				obj.o("");
				((Za) obj).F("NSFTDIRCTGFTXML");
				obj.n("");
				obj.h("");
				obj.A(0);
				obj.SK("");
				obj.L("");
				obj.i(0);
				obj.k("");
				obj.vF(0);
				obj.s("");
				obj.z(30);
				obj.x("");
				obj.w("");
				obj.hO("https://staging1.datawire.net/sd/");
				obj.F(0);
			}
			catch (calvirix.ru) {
			}
			// An explicit key bypasses LicenseManager: it is stored and checked once through
			// RTKCheck. A null key falls through to LicenseManager validation.
			if (rtk != null) {
				this.rtk = rtk;
				RTKCheck();
			}
			else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				// Locking typeof(LicenseManager) serializes the context swap across instances. The
				// global context is replaced by a calvirix.nb context, locked, validated, then
				// unlocked and restored in finally, so other code sees the previous context again
				// even if Validate throws. Exceptions here are swallowed, and the returned license
				// is not kept.
				lock (typeof(LicenseManager)) {
					LicenseContext prevCtx = LicenseManager.CurrentContext;
					try {
						LicenseManager.CurrentContext = new calvirix.nb();
						LicenseManager.LockContext(Fdmsgiftcard.licenseManagerLock);
						LicenseManager.Validate(typeof(Fdmsgiftcard), this);
					}
					catch (Exception) {}
					finally {
						LicenseManager.UnlockContext(Fdmsgiftcard.licenseManagerLock);
						LicenseManager.CurrentContext = prevCtx;
					}
				}
			}
			else {
				// Default path: Validate throws LicenseException when no valid license is found,
				// which aborts construction. The returned license is kept in lob so that MyDispose
				// can release it.
				lob = LicenseManager.Validate(typeof(Fdmsgiftcard), this);
			}
		}

		public delegate void OnConnectedHandler(object sender, FdmsgiftcardConnectedEventArgs e);
		private OnConnectedHandler onConnected = null;
		[Description("This event is fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected {
			// This is a lock-free subscribe. It builds the combined delegate and publishes it only
			// if the field still holds the value that was read. If another thread changed the
			// field meanwhile, CompareExchange returns the newer value and the loop retries from
			// it. The casts to object force a reference comparison, because delegate != compares
			// invocation lists rather than identity.
			add { OnConnectedHandler origVal = onConnected, prevVal, newVal;
			do {
				prevVal = origVal;
				newVal = prevVal + value;
				origVal = System.Threading.Interlocked.CompareExchange(ref onConnected, newVal, prevVal);
			} while ((object)origVal != (object)prevVal);
			}
			// Unsubscribe uses the same retry loop. Removing a handler that was never added leaves
			// the list as it was, and removing the last handler stores null.
			remove { OnConnectedHandler origVal = onConnected, prevVal, newVal;
			do {
				prevVal = origVal;
				newVal = prevVal - value;
				origVal = System.Threading.Interlocked.CompareExchange(ref onConnected, newVal, prevVal);
			} while ((object)origVal != (object)prevVal);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description) {
			if (onConnected != null) {
				FdmsgiftcardConnectedEventArgs e = new FdmsgiftcardConnectedEventArgs();
				e.Charset = ((rP) obj).Z();
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					// Example: when this is raised on a thread whose
					// SynchronizationContext.Current is the invoker itself, the reference check
					// fails and the handler is called directly rather than posted back to the same
					// context.
					if (this.invoker != null && !System.Object.ReferenceEquals(invoker,System.Threading.SynchronizationContext.Current)) {
						this.InvokeEvent(onConnected,e);
					} else onConnected(this, e);
				} catch (Exception ex) {
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the Connected event handler: "+ex.Message);
					ReportEventError(ce);
					((rP) obj).Q(ce);
				}
			}
		}

		public delegate void OnDataPacketInHandler(object sender, FdmsgiftcardDataPacketInEventArgs e);
		private OnDataPacketInHandler onDataPacketIn = null;
		[Description("Fired when receiving a data packet from the transaction server.")]
		public event OnDataPacketInHandler OnDataPacketIn {
			add { OnDataPacketInHandler origVal = onDataPacketIn, prevVal, newVal;
			do {
				prevVal = origVal;
				newVal = prevVal + value;
				origVal = System.Threading.Interlocked.CompareExchange(ref onDataPacketIn, newVal, prevVal);
			} while ((object)origVal != (object)prevVal);
			}
			remove { OnDataPacketInHandler origVal = onDataPacketIn, prevVal, newVal;
			do {
				prevVal = origVal;
				newVal = prevVal - value;
				origVal = System.Threading.Interlocked.CompareExchange(ref onDataPacketIn, newVal, prevVal);
			} while ((object)origVal != (object)prevVal);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketIn(byte[] dataPacket) {
			if (onDataPacketIn != null) {
				FdmsgiftcardDataPacketInEventArgs e = new FdmsgiftcardDataPacketInEventArgs();
				e.Charset = ((rP) obj).Z();
				e._DataPacketB = dataPacket;
				try {
					if (this.invoker != null && !System.Object.ReferenceEquals(invoker,System.Threading.SynchronizationContext.Current)) {
						this.InvokeEvent(onDataPacketIn,e);
					} else onDataPacketIn(this, e);
				} catch (Exception ex) {
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: "+ex.Message);
					ReportEventError(ce);
					((rP) obj).Q(ce);
				}
			}
		}

		public delegate void OnDataPacketOutHandler(object sender, FdmsgiftcardDataPacketOutEventArgs e);
		private OnDataPacketOutHandler onDataPacketOut = null;
		[Description("Fired when sending a data packet to the transaction server.")]
		public event OnDataPacketOutHandler OnDataPacketOut {
			add { OnDataPacketOutHandler origVal = onDataPacketOut, prevVal, newVal;
			do {
				prevVal = origVal;
				newVal = prevVal + value;
				origVal = System.Threading.Interlocked.CompareExchange(ref onDataPacketOut, newVal, prevVal);
			} while ((object)origVal != (object)prevVal);
			}
			remove { OnDataPacketOutHandler origVal = onDataPacketOut, prevVal, newVal;
			do {
				prevVal = origVal;
				newVal = prevVal - value;
				origVal = System.Threading.Interlocked.CompareExchange(ref onDataPacketOut, newVal, prevVal);
			} while ((object)origVal != (object)prevVal);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketOut(byte[] dataPacket) {
			if (onDataPacketOut != null) {
				FdmsgiftcardDataPacketOutEventArgs e = new FdmsgiftcardDataPacketOutEventArgs();
				e.Charset = ((rP) obj).Z();
				e._DataPacketB = dataPacket;
				try {
					if (this.invoker != null && !System.Object.ReferenceEquals(invoker,System.Threading.SynchronizationContext.Current)) {
						this.InvokeEvent(onDataPacketOut,e);
					} else onDataPacketOut(this, e);
				} catch (Exception ex) {
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: "+ex.Message);
					ReportEventError(ce);
					((rP) obj).Q(ce);
				}
			}
		}

		public delegate void OnDisconnectedHandler(object sender, FdmsgiftcardDisconnectedEventArgs e);
		private OnDisconnectedHandler onDisconnected = null;
		[Description("This event is fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected {
			add { OnDisconnectedHandler origVal = onDisconnected, prevVal, newVal;
			do {
				prevVal = origVal;
				newVal = prevVal + value;
				origVal = System.Threading.Interlocked.CompareExchange(ref onDisconnected, newVal, prevVal);
			} while ((object)origVal != (object)prevVal);
			}
			remove { OnDisconnectedHandler origVal = onDisconnected, prevVal, newVal;
			do {
				prevVal = origVal;
				newVal = prevVal - value;
				origVal = System.Threading.Interlocked.CompareExchange(ref onDisconnected, newVal, prevVal);
			} while ((object)origVal != (object)prevVal);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description) {
			if (onDisconnected != null) {
				FdmsgiftcardDisconnectedEventArgs e = new FdmsgiftcardDisconnectedEventArgs();
				e.Charset = ((rP) obj).Z();
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					if (this.invoker != null && !System.Object.ReferenceEquals(invoker,System.Threading.SynchronizationContext.Current)) {
						this.InvokeEvent(onDisconnected,e);
					} else onDisconnected(this, e);
				} catch (Exception ex) {
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: "+ex.Message);
					ReportEventError(ce);
					((rP) obj).Q(ce);
				}
			}
		}

		public delegate void OnErrorHandler(object sender, FdmsgiftcardErrorEventArgs e);
		private OnErrorHandler onError = null;
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			add { OnErrorHandler origVal = onError, prevVal, newVal;
			do {
				prevVal = origVal;
				newVal = prevVal + value;
				origVal = System.Threading.Interlocked.CompareExchange(ref onError, newVal, prevVal);
			} while ((object)origVal != (object)prevVal);
			}
			remove { OnErrorHandler origVal = onError, prevVal, newVal;
			do {
				prevVal = origVal;
				newVal = prevVal - value;
				origVal = System.Threading.Interlocked.CompareExchange(ref onError, newVal, prevVal);
			} while ((object)origVal != (object)prevVal);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (onError != null) {
				FdmsgiftcardErrorEventArgs e = new FdmsgiftcardErrorEventArgs();
				e.Charset = ((rP) obj).Z();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					if (this.invoker != null && !System.Object.ReferenceEquals(invoker,System.Threading.SynchronizationContext.Current)) {
						this.InvokeEvent(onError,e);
					} else onError(this, e);
				} catch (Exception ex) {
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: "+ex.Message);
					((rP) obj).Q(ce);
				}
			}
		}

		public delegate void OnSSLServerAuthenticationHandler(object sender, FdmsgiftcardSSLServerAuthenticationEventArgs e);
		private OnSSLServerAuthenticationHandler onSSLServerAuthentication = null;
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
			add { OnSSLServerAuthenticationHandler origVal = onSSLServerAuthentication, prevVal, newVal;
			do {
				prevVal = origVal;
				newVal = prevVal + value;
				origVal = System.Threading.Interlocked.CompareExchange(ref onSSLServerAuthentication, newVal, prevVal);
			} while ((object)origVal != (object)prevVal);
			}
			remove { OnSSLServerAuthenticationHandler origVal = onSSLServerAuthentication, prevVal, newVal;
			do {
				prevVal = origVal;
				newVal = prevVal - value;
				origVal = System.Threading.Interlocked.CompareExchange(ref onSSLServerAuthentication, newVal, prevVal);
			} while ((object)origVal != (object)prevVal);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (onSSLServerAuthentication != null) {
				FdmsgiftcardSSLServerAuthenticationEventArgs e = new FdmsgiftcardSSLServerAuthenticationEventArgs();
				e.Charset = ((rP) obj).Z();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];
				try {
					if (this.invoker != null && !System.Object.ReferenceEquals(invoker,System.Threading.SynchronizationContext.Current)) {
						this.InvokeEvent(onSSLServerAuthentication,e);
					} else onSSLServerAuthentication(this, e);
				} catch (Exception ex) {
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: "+ex.Message);
					ReportEventError(ce);
					((rP) obj).Q(ce);
				}
				// The write-back comes after the catch, so a handler that set Accept and then
				// threw still has its value returned.
				accept[0] = e._Accept;
			}
		}

		public delegate void OnSSLStatusHandler(object sender, FdmsgiftcardSSLStatusEventArgs e);
		private OnSSLStatusHandler onSSLStatus = null;
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus {
			add { OnSSLStatusHandler origVal = onSSLStatus, prevVal, newVal;
			do {
				prevVal = origVal;
				newVal = prevVal + value;
				origVal = System.Threading.Interlocked.CompareExchange(ref onSSLStatus, newVal, prevVal);
			} while ((object)origVal != (object)prevVal);
			}
			remove { OnSSLStatusHandler origVal = onSSLStatus, prevVal, newVal;
			do {
				prevVal = origVal;
				newVal = prevVal - value;
				origVal = System.Threading.Interlocked.CompareExchange(ref onSSLStatus, newVal, prevVal);
			} while ((object)origVal != (object)prevVal);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (onSSLStatus != null) {
				FdmsgiftcardSSLStatusEventArgs e = new FdmsgiftcardSSLStatusEventArgs();
				e.Charset = ((rP) obj).Z();
				e._Message = message;
				try {
					if (this.invoker != null && !System.Object.ReferenceEquals(invoker,System.Threading.SynchronizationContext.Current)) {
						this.InvokeEvent(onSSLStatus,e);
					} else onSSLStatus(this, e);
				} catch (Exception ex) {
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: "+ex.Message);
					ReportEventError(ce);
					((rP) obj).Q(ce);
				}
			}
		}

		public delegate void OnStatusHandler(object sender, FdmsgiftcardStatusEventArgs e);
		private OnStatusHandler onStatus = null;
		[Description("Shows the progress of the FDMS/Datawire connection.")]
		public event OnStatusHandler OnStatus {
			add { OnStatusHandler origVal = onStatus, prevVal, newVal;
			do {
				prevVal = origVal;
				newVal = prevVal + value;
				origVal = System.Threading.Interlocked.CompareExchange(ref onStatus, newVal, prevVal);
			} while ((object)origVal != (object)prevVal);
			}
			remove { OnStatusHandler origVal = onStatus, prevVal, newVal;
			do {
				prevVal = origVal;
				newVal = prevVal - value;
				origVal = System.Threading.Interlocked.CompareExchange(ref onStatus, newVal, prevVal);
			} while ((object)origVal != (object)prevVal);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStatus(string message) {
			if (onStatus != null) {
				FdmsgiftcardStatusEventArgs e = new FdmsgiftcardStatusEventArgs();
				e.Charset = ((rP) obj).Z();
				e._Message = message;
				try {
					if (this.invoker != null && !System.Object.ReferenceEquals(invoker,System.Threading.SynchronizationContext.Current)) {
						this.InvokeEvent(onStatus,e);
					} else onStatus(this, e);
				} catch (Exception ex) {
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the Status event handler: "+ex.Message);
					ReportEventError(ce);
					((rP) obj).Q(ce);
				}
			}
		}

		/// <summary>
		/// Turns a wrapped handler failure into an error event carrying the exception's code (u)
		/// and message (F). It calls onError directly on the current thread, without going through
		/// InvokeThrough and without setting Charset.
		/// </summary>
		private void ReportEventError(calvirix.ru ce) {
			if (this.onError != null) {
				FdmsgiftcardErrorEventArgs e = new FdmsgiftcardErrorEventArgs();
				e._ErrorCode = ce.u();
				e._Description = ce.F();
				this.onError(this, e);
			}
		}

		private SynchronizationContext invoker = null;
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
		/// Makes the asynchronous Post behave like a blocking call. It posts the handler call, then
		/// holds syncObj and repeatedly calls rL.L(syncObj, 10) until the callback sets finished.
		/// DynamicInvoke wraps handler exceptions in TargetInvocationException, so the inner
		/// exception is captured and rethrown on the raising thread. There the Fire method's catch
		/// wraps it the same way as a failure from a direct call.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			lock (syncObj)
			{
				bool finished = false;
				Exception error = null;
				invoker.Post(
					new SendOrPostCallback(
						(obj) => {
							try
							{
								onEventDelegate.DynamicInvoke(new object[]{this,onEventArgs});
							}
							catch (Exception ex)
							{
								error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
							}
							finally
							{
								finished = true;
							}
						}
					),
					null
				);
				while (!finished) calvirix.rL.L(syncObj, 10);
				if (error != null) throw error;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
			get { return ((rP) obj).R(); }
			set { obj.I(value); }
		}

		[Category("FDMSGiftCard")]
		[Description("Merchant-designated store or location number.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		public string AlternateMerchantId {
			// The getter and setter call differently named engine members: E to read, o to write.
			// The constructor seeds each field through its setter name, so these property pairs
			// are the map to follow. Only calvirix.ru is rewrapped; any other exception passes
			// through unchanged.
			get {
				try {
					return obj.E();
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.o(value);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}

		[Category("FDMSGiftCard")]
		[Description("Identifies the merchant application to the Datawire System.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("NSFTDIRCTGFTXML")]
		[Browsable(true)]
		public string ApplicationId {
			get {
				try {
					// Reads through the Za view, matching the cast the constructor uses to seed
					// the default.
					return ((Za) obj).h();
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					((Za) obj).F(value);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}

		[Category("FDMSGiftCard")]
		[Description("Contains the customer's credit card information.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CCCard Card {
			// Each read builds a new CCCard around the engine's current card object, or returns
			// null when the engine has none. Assigning null passes null to p; otherwise the
			// wrapper's Unwrap result is stored.
			get {
				try {
					calvirix.Wby retVal = obj.o();
					return (retVal == null) ? null : new CCCard(retVal);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.p((value == null) ? null : value.Unwrap());
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeCard() { return Card != null; }

		[Category("FDMSGiftCard")]
		[Description("Identifies the clerk executing this transaction.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		public string ClerkId {
			get {
				try {
					return obj.A();
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.n(value);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}

		[Category("FDMSGiftCard")]
		[Description("Identifies the merchant to the Datawire System.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		public string DatawireId {
			get {
				try {
					// Reads through the Za view with d, but writes go to h on the engine itself.
					return ((Za) obj).d();
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.h(value);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}

		[Category("FDMSGiftCard")]
		[Description("Indicates the type of lock requested by the LockCard method.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue(FdmsgiftcardLockTypes.ltFullLock)]
		public FdmsgiftcardLockTypes LockType {
			get {
				try {
					// The engine stores the enum as its integer value; T returns that integer and
					// the cast restores the enum type.
					return (FdmsgiftcardLockTypes) (obj.T());
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.A((int) value);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}

		[Category("FDMSGiftCard")]
		[Description("A unique number used to identify the merchant within the FDMS and Datawire systems.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		public string MerchantNumber {
			get {
				try {
					return ((Za) obj).w();
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.SK(value);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}

		[Category("FDMSGiftCard")]
		[Description("Used to identify a unique terminal within a merchant location.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		public string MerchantTerminalNumber {
			get {
				try {
					return ((Za) obj).s();
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.L(value);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}

		[Category("FDMSGiftCard")]
		[Description("This property includes a set of properties related to proxy access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public Proxy Proxy {
			get {
				try {
					// Like Card, each read wraps the engine's current proxy object in a new Proxy,
					// and assigning null clears it.
					calvirix.tC retVal = obj.oJ();
					return (retVal == null) ? null : new Proxy(retVal);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.hm((value == null) ? null : value.Unwrap());
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() { return this.Proxy != null; }

		[Category("FDMSGiftCard")]
		[Description("Identifies the type of redemption to execute.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue(FdmsgiftcardRedemptionTypes.rtNormalRedemption)]
		public FdmsgiftcardRedemptionTypes RedemptionType {
			get {
				try {
					// Read with g and written with i, the member the constructor seeds with 0.
					return (FdmsgiftcardRedemptionTypes) (obj.g());
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.i((int) value);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}

		[Category("FDMSGiftCard")]
		[Description("Reference number used to identify the transaction.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		public string ReferenceNumber {
			get {
				try {
					return obj.d();
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.k(value);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}

		[Category("FDMSGiftCard")]
		[Description("Contains the response returned from the FDMS Closed Loop Gift Card system.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnly(true)]
		[Browsable(true)]
		public FDMSGiftResponse Response {
			get {
				try {
					// Read-only. Each read wraps the engine's current response object in a new
					// FDMSGiftResponse, or returns null when there is none.
					calvirix.Zu retVal = obj.n();
					return (retVal == null) ? null : new FDMSGiftResponse(retVal);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeResponse() { return false; }

		[Category("FDMSGiftCard")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor("IxraRa.SyneLio.CertificateUITypeEditor,IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[Browsable(true)]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					// Read with Ce and written with vB; a null assignment clears the certificate.
					calvirix.mX retVal = obj.Ce();
					return (retVal == null) ? null : new Certificate(retVal);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.vB((value == null) ? null : value.Unwrap());
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }

		[Category("FDMSGiftCard")]
		[Description("The certificate to be used during SSL negotiation.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor("IxraRa.SyneLio.CertificateUITypeEditor,IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[Browsable(true)]
		public Certificate SSLCert {
			get {
				try {
					// Read with CI and written with vM. Like the other certificate properties,
					// null clears it and each read returns a new Certificate wrapper.
					calvirix.mX retVal = obj.CI();
					return (retVal == null) ? null : new Certificate(retVal);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.vM((value == null) ? null : value.Unwrap());
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return SSLCert != null; }

		[Category("FDMSGiftCard")]
		[Description("This specifies the SSL/TLS implementation to use.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue(FdmsgiftcardSSLProviders.sslpAutomatic)]
		public FdmsgiftcardSSLProviders SSLProvider {
			get {
				try {
					// CJ reads the integer that vF writes; the constructor seeds it with 0.
					return (FdmsgiftcardSSLProviders) (obj.CJ());
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.vF((int) value);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}

		[Category("FDMSGiftCard")]
		[Description("The server certificate for the last established connection.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnly(true)]
		[Browsable(true)]
		public Certificate SSLServerCert {
			get {
				try {
					// Read-only. Each read wraps CU's result, and ShouldSerializeSSLServerCert
					// keeps it out of designer output.
					calvirix.mX retVal = obj.CU();
					return (retVal == null) ? null : new Certificate(retVal);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false; }

		[Category("FDMSGiftCard")]
		[Description("Merchant-generated 4-digit terminal Id.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		public string TerminalId {
			get {
				try {
					return obj.L();
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.s(value);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}

		[Description("A timeout for the component.")]
		[Category("FDMSGiftCard")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue(30)]
		public int Timeout {
			get {
				try {
					// Seeded to 30 in the constructor through z, the same member this setter uses.
					// No range check happens in this class before the value reaches the engine.
					return obj.B();
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.z(value);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}

		[Category("FDMSGiftCard")]
		[Description("Purchase amount to be authorized.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		public string TransactionAmount {
			get {
				try {
					// Read with h on the engine, which is not the same as the Za view's h used for
					// ApplicationId.
					return obj.h();
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.x(value);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}

		[Category("FDMSGiftCard")]
		[Description("Uniquely identifies the transaction.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		public string TransactionNumber {
			get {
				try {
					// Read through the ZK view, while writes go to w on the engine.
					return ((ZK) obj).k();
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.w(value);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}

		[Category("FDMSGiftCard")]
		[Description("Location of the Datawire server to which transactions are sent.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("https://staging1.datawire.net/sd/")]
		public string URL {
			get {
				try {
					// Seeded in the constructor through hO, so a new instance reports the same
					// address as the DefaultValue attribute.
					return obj.ot();
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.hO(value);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}

		[Category("FDMSGiftCard")]
		[Description("Identifies the type of void to execute.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue(FdmsgiftcardVoidTypes.vtRedemption)]
		public FdmsgiftcardVoidTypes VoidType {
			get {
				try {
					// s with no argument reads VoidType, while F(int) writes it; s(string) writes
					// TerminalId.
					return (FdmsgiftcardVoidTypes) (obj.s());
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
			set {
				try {
					obj.F((int) value);
				}
				catch (calvirix.ru e) {
					throw new SyneLioFdmsgiftcardException(e);
				}
			}
		}

		/// <summary>
		/// Each operation follows one pattern: RTKCheck first, then a single engine call, with
		/// calvirix.ru rethrown as SyneLioFdmsgiftcardException. Request values come from whatever
		/// the properties have already stored in the engine.
		/// </summary>
		public void ActivateCard() {
			RTKCheck();
			try {
				obj.bo();
			}
			catch (calvirix.ru e) {
				throw new SyneLioFdmsgiftcardException(e);
			}
		}

		public void BalanceInquiry() {
			RTKCheck();
			try {
				obj.bj();
			}
			catch (calvirix.ru e) {
				throw new SyneLioFdmsgiftcardException(e);
			}
		}

		/// <summary>
		/// Configuration strings are either answered here or forwarded to the engine's j(string). A
		/// null string matches none of the special cases and is forwarded.
		/// </summary>
		public string Config(string configurationString) {
			// These four exact, case-sensitive keys are answered without RTKCheck and without the
			// engine: NodeID through tW.n, fixed build and version strings, and license details
			// through nt.F.
			if (configurationString == "NodeID") return calvirix.tW.n();
			else if (configurationString == "BuildInfo") return "16.0.8479";
			else if (configurationString == "MajorVersion") return "16";
			else if (configurationString == "LicenseInfo") return nt.F(14, typeof(Fdmsgiftcard), rtk, "");
			// Matches settings that begin with UseFIPSCompliantAPI after leading whitespace, in
			// any case, and contain '=' past the first character. Example: "
			// usefipscompliantapi=true" calls nt.U before forwarding, while "UseFIPSCompliantAPI"
			// alone does not.
			if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
				nt.U(rtk);
			}
			RTKCheck();
			try {
				return obj.j(configurationString);
			}
			catch (calvirix.ru e) {
				throw new SyneLioFdmsgiftcardException(e);
			}
		}

		public void Interrupt() {
			RTKCheck();
			try {
				// j() with no argument is the interrupt call, distinct from j(string), which
				// Config uses.
				obj.j();
			}
			catch (calvirix.ru e) {
				throw new SyneLioFdmsgiftcardException(e);
			}
		}

		public void LoadCard() {
			RTKCheck();
			try {
				obj.bA();
			}
			catch (calvirix.ru e) {
				throw new SyneLioFdmsgiftcardException(e);
			}
		}

		public void LockCard() {
			RTKCheck();
			try {
				// LockCard sends whatever lock setting LockType last stored in the engine.
				obj.bc();
			}
			catch (calvirix.ru e) {
				throw new SyneLioFdmsgiftcardException(e);
			}
		}

		public void RedeemCard() {
			RTKCheck();
			try {
				obj.bd();
			}
			catch (calvirix.ru e) {
				throw new SyneLioFdmsgiftcardException(e);
			}
		}

		public void Reset() {
			RTKCheck();
			try {
				// z() with no argument is the reset call, distinct from z(int), which sets
				// Timeout.
				obj.z();
			}
			catch (calvirix.ru e) {
				throw new SyneLioFdmsgiftcardException(e);
			}
		}

		public void ReverseLastTransaction() {
			RTKCheck();
			try {
				// Same pattern as the other operations; bv is the engine member for reversing the
				// last transaction.
				obj.bv();
			}
			catch (calvirix.ru e) {
				throw new SyneLioFdmsgiftcardException(e);
			}
		}

		public void VoidTransaction() {
			RTKCheck();
			try {
				// Sends whatever void setting VoidType last stored in the engine.
				obj.bh();
			}
			catch (calvirix.ru e) {
				throw new SyneLioFdmsgiftcardException(e);
			}
		}
	}
}
