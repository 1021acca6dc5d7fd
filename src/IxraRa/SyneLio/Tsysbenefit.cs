/*
 * A component that exposes benefit-transaction settings (EBT, debit, food stamp vouchers) as
 * designer-visible properties, and forwards every read, write and operation to one inner
 * calvirix.Wnb object created in the constructor. The constructor writes default values into that
 * object and then validates a license, either by checking a supplied runtime key or through
 * LicenseManager. The public Fire* methods raise the events: they build the args, pass the call
 * through the InvokeThrough context when one is set, and send handler exceptions to OnError and
 * back to the inner object. Authorize, GetDetailAggregate, Interrupt, Reset and most Config calls
 * run RTKCheck before they delegate.
 */
namespace IxraRa.SyneLio {
	using System;
	using System.ComponentModel;
	using System.Threading;

	[LicenseProvider(typeof(TsysbenefitExtraValues))]
	[DefaultEvent("OnSSLStatus")]
	public class Tsysbenefit : Component, calvirix.WEG, calvirix.vi {
		/// <summary>
		/// Static token shared by all instances; LockContext and UnlockContext must receive this
		/// same object, or the unlock will not release the lock.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		/// <summary>
		/// Checked first by GetHttpContext; when it is null, the lookup falls back to
		/// GetHttpContextBase.
		/// </summary>
		private static object httpCtx = null;

		/// <summary>
		/// Holds all transaction state; no property keeps its own copy. Some members are reached by
		/// casting to other calvirix types, and several calls share a name across overloads, e.g.
		/// F(string) for AgentBankNumber and F(int) for TransactionType.
		/// </summary>
		private calvirix.Wnb obj;
		/// <summary>
		/// Created before obj because it is handed to obj's constructor; InvokeEvent also locks it
		/// and passes it to calvirix.rL.L while waiting.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Runtime key; null or empty means none has been supplied. It is set by the constructor
		/// and the RuntimeLicense setter, and cached by the RuntimeLicense getter.
		/// </summary>
		private string rtk;
		/// <summary>
		/// Once true, RTKCheck does nothing, so the key is checked at most once for each instance.
		/// </summary>
		private bool rtk_pass = false;
		/// <summary>
		/// Assigned only in the last license branch of the constructor; MyDispose disposes it.
		/// </summary>
		private License license;
		/// <summary>
		/// Null means event handlers run directly on whatever thread calls the Fire method.
		/// </summary>
		private SynchronizationContext invoker;

		/// <summary>
		/// Each event has its own delegate type, which takes the matching args class.
		/// </summary>
		public delegate void OnConnectedHandler(object sender, TsysbenefitConnectedEventArgs e);
		public delegate void OnDataPacketInHandler(object sender, TsysbenefitDataPacketInEventArgs e);
		public delegate void OnDataPacketOutHandler(object sender, TsysbenefitDataPacketOutEventArgs e);
		public delegate void OnDisconnectedHandler(object sender, TsysbenefitDisconnectedEventArgs e);
		public delegate void OnErrorHandler(object sender, TsysbenefitErrorEventArgs e);
		public delegate void OnSSLServerAuthenticationHandler(object sender, TsysbenefitSSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, TsysbenefitSSLStatusEventArgs e);

		/// <summary>
		/// Any exception is swallowed and turned into null; the constructor treats a non-null
		/// result as the signal to validate under a temporary license context.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return httpCtx ?? GetHttpContextBase();
			} catch {
				return null;
			}
		}

		/// <summary>
		/// Returns null in every case, so GetHttpContext is non-null only when httpCtx is set.
		/// </summary>
		private static object GetHttpContextBase() {
			return null;
		}

		/// <summary>
		/// The convenience constructors pass null for any argument they omit to the two-argument
		/// constructor, which does all the work.
		/// </summary>
		public Tsysbenefit() : this((IContainer) null, (string) null) {
		}

		public Tsysbenefit(string rtk) : this((IContainer) null, rtk) {
		}

		public Tsysbenefit(IContainer container) : this(container, (string) null) {
		}

		public Tsysbenefit(IContainer container, string rtk) {
			// Once added, this instance is disposed along with its container.
			if(container != null)
				container.Add(this);
			// Seeds the inner object with the values named in the DefaultValue attributes, e.g.
			// "000000" for AgentBankNumber (F) and AgentChainNumber (x), 1 for BatchNumber (eg),
			// 30 for Timeout (z) and 0 for TransactionNumber. A calvirix.ru thrown part way
			// through is swallowed, so construction goes on with only the earlier values set.
			try {
				syncObj = new object();
				// The component passes itself and the shared lock object, so syncObj must already
				// exist at this point.
				obj = new calvirix.Wnb(this, syncObj);
				obj.V("SyneLio");
				obj.E("8479");
				obj.F("000000");
				obj.x("000000");
				obj.eg(1);
				obj.k("");
				obj.g("");
				obj.C("");
				obj.s(1);
				obj.eo("");
				obj.ee("");
				obj.eN("");
				obj.ex("");
				obj.vF(0);
				obj.z(30);
				obj.Y("");
				((calvirix.Wnm) obj).E(0);
				obj.F(8);
				obj.o("");
				obj.J("");
			} catch(calvirix.ru) {
			}
			// Three license paths. An explicit key is checked at once. With an HTTP context at
			// runtime, validation runs under a temporary calvirix.nb context, any failure is
			// ignored and license stays null. Otherwise the Validate result is stored, and a
			// validation exception leaves the constructor.
			if(rtk != null) {
				this.rtk = rtk;
				RTKCheck();
			} else if(GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				// LicenseManager.CurrentContext is process-wide, so this lock serializes instances
				// that swap it.
				lock(typeof(LicenseManager)) {
					// Saved so that the finally block can restore the caller's context.
					LicenseContext savedContext = LicenseManager.CurrentContext;
					try {
						try {
							LicenseManager.CurrentContext = new calvirix.nb();
							// While it is locked, no other code can replace CurrentContext until
							// UnlockContext is called with the same token.
							LicenseManager.LockContext(licenseManagerLock);
							LicenseManager.Validate(typeof(Tsysbenefit), this);
						} catch(Exception) {
						}
					} finally {
						// Unlocking must come first, because LicenseManager refuses to set
						// CurrentContext while the context is locked.
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = savedContext;
					}
				}
			} else {
				// Kept so that MyDispose can release it.
				license = LicenseManager.Validate(typeof(Tsysbenefit), this);
			}
		}

		[ParenthesizePropertyName(true)]
		[Editor("IxraRa.SyneLio.AboutTsysbenefitTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DefaultValue("Harbor SDK 2016 - www.harbor.example")]
		[Description("Information about the component. Click to visit the product web page.")]
		public string About {
			// Always returns a fixed string; the setter discards any value.
			get {
				return "Harbor SDK 2016 [Build 8479]";
			}
			set {
			}
		}

		[DefaultValue("")]
		[Browsable(false)]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("TSYSBenefit")]
		public string RuntimeLicense {
			// Returns the cached key when it is non-empty. Otherwise it asks calvirix.nt.h, caches
			// whatever comes back (null included) and returns "" instead of null. Exceptions from
			// the lookup are swallowed.
			get {
				if(rtk != null && rtk.Length > 0)
					return rtk;
				try {
					int status = 0;
					rtk = calvirix.nt.h(60, typeof(Tsysbenefit), ref status);
				} catch(Exception) {
				}
				return rtk ?? "";
			}
			// Null or empty leaves the key unchanged. "-" clears it: since "-" is non-empty, rtk
			// is first set to "-" and then to null, so the next read goes back to calvirix.nt.h.
			set {
				if(value != null && value.Length > 0)
					rtk = value;
				if(value == "-")
					rtk = null;
			}
		}

		/// <summary>
		/// The flag is set only after calvirix.nt.l returns, so if that call throws, the next
		/// public operation checks the key again.
		/// </summary>
		private void RTKCheck() {
			if(!rtk_pass) {
				calvirix.nt.l(60, typeof(Tsysbenefit), rtk);
				rtk_pass = true;
			}
		}

		/// <summary>
		/// license is nulled after disposal, so a second call skips it.
		/// </summary>
		private void MyDispose() {
			if(license != null) {
				license.Dispose();
				license = null;
			}
			if(obj != null)
				obj.Dispose();
		}

		/// <summary>
		/// The finally block makes base disposal run even if MyDispose throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}

		[Description("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;

		/// <summary>
		/// The same pattern is used by every Fire method. The handler is copied to a local, so an
		/// unsubscribe between the null check and the call cannot null it. Charset comes from the
		/// inner object. A handler exception is wrapped with code -1, reported through OnError and
		/// passed to ((calvirix.rP) obj).Q; it is not rethrown to the caller.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description) {
			OnConnectedHandler handler = OnConnected;
			if(handler != null) {
				TsysbenefitConnectedEventArgs args = new TsysbenefitConnectedEventArgs();
				args.Charset = ((calvirix.rP) obj).Z();
				args._StatusCode = statusCode;
				args._Description = description;
				try {
					// A direct call is used when the invoker is already current, because
					// InvokeEvent would otherwise block while waiting for work queued to the very
					// context doing the waiting.
					if(invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(handler, args);
					else
						handler(this, args);
				} catch(Exception ex) {
					calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
					ReportEventError(error);
					((calvirix.rP) obj).Q(error);
				}
			}
		}

		[Description("Fired when receiving a data packet from the transaction server.")]
		public event OnDataPacketInHandler OnDataPacketIn;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketIn(byte[] dataPacket) {
			OnDataPacketInHandler handler = OnDataPacketIn;
			if(handler != null) {
				TsysbenefitDataPacketInEventArgs args = new TsysbenefitDataPacketInEventArgs();
				args.Charset = ((calvirix.rP) obj).Z();
				args._DataPacketB = dataPacket;
				try {
					if(invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(handler, args);
					else
						handler(this, args);
				} catch(Exception ex) {
					calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
					ReportEventError(error);
					((calvirix.rP) obj).Q(error);
				}
			}
		}

		[Description("Fired when sending a data packet to the transaction server.")]
		public event OnDataPacketOutHandler OnDataPacketOut;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketOut(byte[] dataPacket) {
			OnDataPacketOutHandler handler = OnDataPacketOut;
			if(handler != null) {
				TsysbenefitDataPacketOutEventArgs args = new TsysbenefitDataPacketOutEventArgs();
				args.Charset = ((calvirix.rP) obj).Z();
				args._DataPacketB = dataPacket;
				try {
					if(invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(handler, args);
					else
						handler(this, args);
				} catch(Exception ex) {
					calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
					ReportEventError(error);
					((calvirix.rP) obj).Q(error);
				}
			}
		}

		[Description("Fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description) {
			OnDisconnectedHandler handler = OnDisconnected;
			if(handler != null) {
				TsysbenefitDisconnectedEventArgs args = new TsysbenefitDisconnectedEventArgs();
				args.Charset = ((calvirix.rP) obj).Z();
				args._StatusCode = statusCode;
				args._Description = description;
				try {
					if(invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(handler, args);
					else
						handler(this, args);
				} catch(Exception ex) {
					calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
					ReportEventError(error);
					((calvirix.rP) obj).Q(error);
				}
			}
		}

		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			OnErrorHandler handler = OnError;
			if(handler != null) {
				TsysbenefitErrorEventArgs args = new TsysbenefitErrorEventArgs();
				args.Charset = ((calvirix.rP) obj).Z();
				args._ErrorCode = errorCode;
				args._Description = description;
				try {
					if(invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(handler, args);
					else
						handler(this, args);
				} catch(Exception ex) {
					calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((calvirix.rP) obj).Q(error);
				}
			}
		}

		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			OnSSLServerAuthenticationHandler handler = OnSSLServerAuthentication;
			if(handler != null) {
				TsysbenefitSSLServerAuthenticationEventArgs args = new TsysbenefitSSLServerAuthenticationEventArgs();
				args.Charset = ((calvirix.rP) obj).Z();
				args._CertEncodedB = certEncoded;
				args._CertSubject = certSubject;
				args._CertIssuer = certIssuer;
				args._Status = status;
				args._Accept = accept[0];
				try {
					if(invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(handler, args);
					else
						handler(this, args);
				} catch(Exception ex) {
					calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					ReportEventError(error);
					((calvirix.rP) obj).Q(error);
				}
				accept[0] = args._Accept;
			}
		}

		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			OnSSLStatusHandler handler = OnSSLStatus;
			if(handler != null) {
				TsysbenefitSSLStatusEventArgs args = new TsysbenefitSSLStatusEventArgs();
				args.Charset = ((calvirix.rP) obj).Z();
				args._Message = message;
				try {
					if(invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(handler, args);
					else
						handler(this, args);
				} catch(Exception ex) {
					calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(error);
					((calvirix.rP) obj).Q(error);
				}
			}
		}

		/// <summary>
		/// Calls OnError on the current thread, without the invoker and without a try block, so an
		/// exception thrown here leaves the calling catch block before Q is reached. Charset is
		/// left unset on these args.
		/// </summary>
		private void ReportEventError(calvirix.ru error) {
			OnErrorHandler handler = OnError;
			if(handler != null) {
				TsysbenefitErrorEventArgs args = new TsysbenefitErrorEventArgs();
				args._ErrorCode = error.u();
				args._Description = error.F();
				handler(this, args);
			}
		}

		[Browsable(true)]
		[DefaultValue((string) null)]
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
		/// The syncObj lock is held for the whole wait, so at most one marshaled event per instance
		/// is in flight, and other code that locks syncObj blocks until the handler finishes.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			lock(syncObj) {
				bool finished = false;
				Exception error = null;
				// Post is asynchronous, so completion is tracked by the finished flag, which is
				// set in a finally block so that a throwing handler still releases the wait loop
				// below; the handler's exception is then rethrown on this thread.
				invoker.Post(state => {
					try {
						onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
					} catch(Exception ex) {
						// DynamicInvoke wraps a handler's exception in TargetInvocationException;
						// unwrapping it lets the Fire method's catch build its message from the
						// handler's own exception.
						error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
					} finally {
						finished = true;
					}
				}, null);
				while(!finished) {
					calvirix.rL.L(syncObj, 10);
				}
				if(error != null) throw error;
			}
		}

		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot {
			// It reads through the rP cast and writes through I; it is hidden from designer
			// serialization.
			get {
				return ((calvirix.rP) obj).R();
			}
			set {
				obj.I(value);
			}
		}

		[Category("TSYSBenefit")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Identifies a specific agent entity of the member bank or processor.")]
		[DefaultValue("000000")]
		public string AgentBankNumber {
			// Every accessor below follows this form: a calvirix.ru from the inner object becomes
			// SyneLioTsysbenefitException, and any other exception passes through unchanged.
			get {
				try {
					return obj.F();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.F(value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Identifies a specific chain of an agent organization.")]
		[DefaultValue("000000")]
		[Category("TSYSBenefit")]
		public string AgentChainNumber {
			// The getter goes through the Wnu cast, while the setter calls x directly, the same
			// call the constructor uses to seed "000000".
			get {
				try {
					return ((calvirix.Wnu) obj).E();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.x(value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[Category("TSYSBenefit")]
		[Browsable(true)]
		[DefaultValue(1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("The batch number that this transaction will be included in.")]
		public int BatchNumber {
			// The constructor seeds this through eg(1).
			get {
				try {
					return obj.cB();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.eg(value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[Category("TSYSBenefit")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("Contains the customer's credit card information.")]
		public CCCard Card {
			// Each read builds a new CCCard wrapper, so two reads return distinct objects over the
			// same inner card; an inner null stays null.
			get {
				try {
					calvirix.Wby card = ((calvirix.Wnt) obj).B();
					return card != null ? new CCCard(card) : null;
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.n(value != null ? value.Unwrap() : null);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeCard() {
			return Card != null;
		}

		[DefaultValue("")]
		[Category("TSYSBenefit")]
		[Description("Amount returned to the customer in cash.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string CashBackAmount {
			get {
				try {
					return obj.M();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.k(value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[Category("TSYSBenefit")]
		[Description("Clear-text Key Sequence Number, used for Debit and EBT transactions.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string DebitKSN {
			get {
				try {
					return obj.A();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.g(value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[Category("TSYSBenefit")]
		[Browsable(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("DUKPT DES encrypted PIN block, used for Debit and EBT transactions.")]
		public string DebitPIN {
			get {
				try {
					return obj.s();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.C(value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[Category("TSYSBenefit")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Code which indicates the industry the merchant is engaged in.")]
		[DefaultValue(TsysbenefitIndustryTypes.sitRetail)]
		public TsysbenefitIndustryTypes IndustryType {
			// The int is cast to the enum without a range check, so an undefined value comes back
			// unchanged as an enum value.
			get {
				try {
					return (TsysbenefitIndustryTypes) obj.bg();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.s((int) value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[Category("TSYSBenefit")]
		[Description("Contains the merchant's setup information.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TSYSMerchant Merchant {
			// Content serialization makes the designer persist the merchant's members rather than
			// the object reference.
			get {
				try {
					calvirix.WFi merchant = ((calvirix.Wnm) obj).u();
					return merchant != null ? new TSYSMerchant(merchant) : null;
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.V(value != null ? value.Unwrap() : null);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeMerchant() {
			return Merchant != null;
		}

		[DefaultValue("")]
		[Category("TSYSBenefit")]
		[Description("Merchant's routing number.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string MerchantABANumber {
			get {
				try {
					return obj.o();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.eo(value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[Browsable(true)]
		[Description("Identifies the merchant as an approved Food Stamp merchant.")]
		[DefaultValue("")]
		[Category("TSYSBenefit")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string MerchantFCSId {
			get {
				try {
					return obj.p();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.ee(value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		[Browsable(true)]
		[Category("TSYSBenefit")]
		[Description("Merchant's settling agent.")]
		public string MerchantSettlementAgent {
			get {
				try {
					return obj.i();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.eN(value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[Browsable(true)]
		[Description("Contains the response to an authorization request.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnly(true)]
		[Category("TSYSBenefit")]
		public TSYSBenefitResponse Response {
			// Read-only, with no setter; each read wraps the current inner response in a new
			// object.
			get {
				try {
					calvirix.WnP response = obj.x();
					return response != null ? new TSYSBenefitResponse(response) : null;
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeResponse() {
			return false;
		}

		[Category("TSYSBenefit")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		[Description("List of Debit and EBT networks that the merchant supports.")]
		public string SharingGroup {
			get {
				try {
					return obj.cV();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.ex(value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("TSYSBenefit")]
		[Browsable(true)]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					// A value set here is unwrapped to the inner certificate; null clears it.
					calvirix.mX cert = obj.Ce();
					return cert != null ? new Certificate(cert) : null;
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.vB(value != null ? value.Unwrap() : null);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			return SSLAcceptServerCert != null;
		}

		[Description("The certificate to be used during SSL negotiation.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("TSYSBenefit")]
		[Browsable(true)]
		[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public Certificate SSLCert {
			get {
				try {
					// Same wrapping as SSLAcceptServerCert, but backed by CI and vM.
					calvirix.mX cert = obj.CI();
					return cert != null ? new Certificate(cert) : null;
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.vM(value != null ? value.Unwrap() : null);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			return SSLCert != null;
		}

		[Browsable(true)]
		[Description("This specifies the SSL/TLS implementation to use.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(TsysbenefitSSLProviders.sslpAutomatic)]
		[Category("TSYSBenefit")]
		public TsysbenefitSSLProviders SSLProvider {
			get {
				try {
					// The same unchecked enum cast as IndustryType; the constructor seeds it
					// through vF(0).
					return (TsysbenefitSSLProviders) obj.CJ();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.vF((int) value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[Description("The server certificate for the last established connection.")]
		[Category("TSYSBenefit")]
		[ReadOnly(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Certificate SSLServerCert {
			// Read-only, and filled from the inner object after a connection.
			get {
				try {
					calvirix.mX cert = obj.CU();
					return cert != null ? new Certificate(cert) : null;
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			return false;
		}

		[Category("TSYSBenefit")]
		[Browsable(true)]
		[DefaultValue(30)]
		[Description("A timeout for the component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int Timeout {
			get {
				try {
					// Read through the ty cast; the constructor seeds it with z(30).
					return ((calvirix.ty) obj).B();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.z(value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSBenefit")]
		[DefaultValue("")]
		[Description("Purchase amount to be authorized.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TransactionAmount {
			get {
				try {
					// The amount is kept as a string; this getter is vF(), while vF(int) sets
					// SSLProvider.
					return obj.vF();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.Y(value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[Category("TSYSBenefit")]
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("Sequence number of this transaction.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int TransactionNumber {
			// The setter uses the same Wnm cast and call as the constructor's seeding of 0.
			get {
				try {
					return obj.bi();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					((calvirix.Wnm) obj).E(value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("Specifies the type of EBT transaction to process.")]
		[DefaultValue(TsysbenefitTransactionTypes.ettFoodStampPurchase)]
		[Category("TSYSBenefit")]
		[Browsable(true)]
		public TsysbenefitTransactionTypes TransactionType {
			// The setter is the F(int) overload; the constructor seeds it with F(8).
			get {
				try {
					return (TsysbenefitTransactionTypes) obj.R();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.F((int) value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[Browsable(true)]
		[DefaultValue("")]
		[Description("Required for Food Stamp Voucher transactions.")]
		[Category("TSYSBenefit")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string VoucherCode {
			get {
				try {
					// The getter is k() and the setter is o(value); k(string) is also the
					// CashBackAmount setter.
					return obj.k();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.o(value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		[Category("TSYSBenefit")]
		[Description("Required for Food Stamp Voucher transactions.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		public string VoucherNumber {
			get {
				try {
					// The getter is V() and the setter is J(value).
					return obj.V();
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
			set {
				try {
					obj.J(value);
				} catch(calvirix.ru ex) {
					throw new SyneLioTsysbenefitException(ex);
				}
			}
		}

		/// <summary>
		/// Every public operation runs the key check before it touches the inner object. Inner
		/// failures are rethrown as SyneLioTsysbenefitException, as in all the property accessors.
		/// </summary>
		public void Authorize() {
			RTKCheck();
			try {
				// Calls Y with no arguments, unlike the Y(string) setter used by
				// TransactionAmount.
				obj.Y();
			} catch(calvirix.ru ex) {
				throw new SyneLioTsysbenefitException(ex);
			}
		}

		/// <summary>
		/// The four fixed keys are matched exactly and case-sensitively, and answered before the
		/// key check without touching obj. A setting such as "  usefipscompliantapi=true" (any
		/// case, leading spaces ignored, '=' after position 0) first passes the key to
		/// calvirix.nt.U. Everything else, null included, runs RTKCheck and goes to obj.j.
		/// </summary>
		public string Config(string configurationString) {
			if(configurationString == "NodeID")
				return calvirix.tW.n();
			if(configurationString == "BuildInfo")
				return "16.0.8479";
			if(configurationString == "MajorVersion")
				return "16";
			if(configurationString == "LicenseInfo")
				return calvirix.nt.F(60, typeof(Tsysbenefit), rtk, "");
			if(configurationString != null
				&& configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase)
				&& configurationString.IndexOf('=') > 0)
				calvirix.nt.U(rtk);
			RTKCheck();
			try {
				return obj.j(configurationString);
			} catch(calvirix.ru ex) {
				throw new SyneLioTsysbenefitException(ex);
			}
		}

		public string GetDetailAggregate() {
			// Follows the same check-then-delegate form as Authorize.
			RTKCheck();
			try {
				return obj.ct();
			} catch(calvirix.ru ex) {
				throw new SyneLioTsysbenefitException(ex);
			}
		}

		public void Interrupt() {
			RTKCheck();
			try {
				// Calls j with no arguments, unlike the j(string) that Config uses.
				obj.j();
			} catch(calvirix.ru ex) {
				throw new SyneLioTsysbenefitException(ex);
			}
		}

		public void Reset() {
			RTKCheck();
			try {
				// Calls z with no arguments, unlike the z(int) that the Timeout setter uses.
				obj.z();
			} catch(calvirix.ru ex) {
				throw new SyneLioTsysbenefitException(ex);
			}
		}
	}
}
