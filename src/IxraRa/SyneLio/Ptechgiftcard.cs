/*
 * Exposes a calvirix.WyL object as a designer-friendly component for gift card transactions. The
 * constructor seeds that object with starting settings and then checks a license, either a runtime
 * key through RTKCheck or LicenseManager validation. Most properties and all transaction methods
 * forward to the wrapped object and rethrow its calvirix.ru errors as
 * SyneLioPtechgiftcardException; the transaction methods also run RTKCheck first. The public Fire
 * methods turn raw values into event arguments and raise the events, either directly or marshaled
 * through the InvokeThrough context, using syncObj, which is also handed to the wrapped object.
 * Dispose releases the license and the wrapped object.
 */
using calvirix;
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Threading;

namespace IxraRa.SyneLio {
	/// <summary>
	/// DefaultEvent marks OnSSLStatus as the event a designer opens on double-click, and
	/// LicenseProvider names the provider that LicenseManager.Validate in the constructor consults
	/// for this type.
	/// </summary>
	[DefaultEvent("OnSSLStatus")]
	[LicenseProvider(typeof(PtechgiftcardExtraValues))]
	public class Ptechgiftcard : System.ComponentModel.Component, calvirix.Wah, calvirix.vi {

		#region Event Handler Delegates

		public delegate void OnDataPacketInHandler(object sender, PtechgiftcardDataPacketInEventArgs e);
		public delegate void OnDataPacketOutHandler(object sender, PtechgiftcardDataPacketOutEventArgs e);
		public delegate void OnErrorHandler(object sender, PtechgiftcardErrorEventArgs e);
		public delegate void OnSSLServerAuthenticationHandler(object sender, PtechgiftcardSSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, PtechgiftcardSSLStatusEventArgs e);

		#endregion

		/// <summary>
		/// Returns httpCtx when it is set, otherwise the result of GetHttpContextBase; any
		/// exception is caught and reported as null, so the constructor's license branch never
		/// fails here.
		/// </summary>
		private static object GetHttpContext()
		{
			try {
				return httpCtx != null ? httpCtx : GetHttpContextBase();
			}
			catch {
				return null;
			}
		}

		private static object GetHttpContextBase()
		{
			return null;
		}

		#region Component Code

		/// <summary>
		/// Static and shared by all instances, so every constructor that takes the LicenseManager
		/// branch locks and unlocks the license context with the same key object.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		private static object httpCtx = null;
		/// <summary>
		/// The wrapped object that holds every setting and performs every operation; it is created
		/// once in the constructor and disposed in MyDispose.
		/// </summary>
		private calvirix.WyL obj;
		/// <summary>
		/// Created before the wrapped object and passed to it, then locked by InvokeEvent while a
		/// marshaled handler runs.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Runtime license key, from the constructor argument or the RuntimeLicense setter; null or
		/// empty means none has been supplied.
		/// </summary>
		private string rtk;
		/// <summary>
		/// License object returned by LicenseManager.Validate on the plain design-time or runtime
		/// path; it is held only so MyDispose can dispose it.
		/// </summary>
		private System.ComponentModel.License lob;

		public Ptechgiftcard() : this(null, null)
		{ }

		public Ptechgiftcard(string rtk) : this(null, rtk)
		{ }

		public Ptechgiftcard(System.ComponentModel.IContainer container) : this(container, null)
		{ }

		/// <summary>
		/// Set after the first call to calvirix.nt.l returns, so the key check runs at most once
		/// per instance that succeeds; if that call throws, the flag stays false and the check is
		/// attempted again next time.
		/// </summary>
		bool rtk_pass = false;
		/// <summary>
		/// All three shorter constructors chain here with null for whatever they omit, so container
		/// registration, seeding and license checks happen in one place.
		/// </summary>
		public Ptechgiftcard(System.ComponentModel.IContainer container, string rtk)
		{
			// Registering with the container lets the container dispose this component along with
			// its other members.
			if (container != null)
				container.Add(this);
			// Seeds the wrapped object through the same methods the property setters call; string,
			// bool and int properties receive the values named in their DefaultValue attributes,
			// and the enum-backed ones receive 0.
			try {
				syncObj = new object();
				obj = new calvirix.WyL(this, syncObj);
				((calvirix.rP)obj).V("SyneLio");
				((calvirix.rP)obj).E("8479");
				obj.E(false);
				obj.n("");
				obj.i("");
				((calvirix.WyZ)obj).p(0);
				obj.w("");
				obj.Sj(0);
				obj.bb("");
				obj.bu("");
				obj.R(false);
				obj.bF("");
				obj.bh(0);
				obj.bX(0);
				obj.bi("https://netconnect1.chasepaymentech.com/NetConnect/controller");
				obj.vF(0);
				obj.br("");
				obj.z(60);
				obj.bw("");
				obj.bc("");
			}
			catch (calvirix.ru ex) {}
			// Three license paths: a key passed to the constructor is stored and checked by
			// RTKCheck; with an HTTP context at runtime, validation runs under a temporary
			// calvirix.nb license context; otherwise LicenseManager.Validate runs in the current
			// context and its result is kept in lob for disposal.
			if (rtk != null) {
				this.rtk = rtk;
				RTKCheck();
			}
			else if ((GetHttpContext() != null) && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)) {
				// Locking on the LicenseManager type keeps concurrent constructors from swapping
				// the process-wide CurrentContext at the same time.
				lock (typeof(System.ComponentModel.LicenseManager)) {
					System.ComponentModel.LicenseContext prevContext = System.ComponentModel.LicenseManager.CurrentContext;
					try {
						// The previous context is saved just above, and the finally block restores
						// it whether or not validation throws.
						System.ComponentModel.LicenseManager.CurrentContext = new calvirix.nb();
						// LockContext with licenseManagerLock stops other code from replacing
						// CurrentContext while Validate runs, and the matching UnlockContext must
						// use the same key.
						System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.Validate(typeof(Ptechgiftcard), this);
					}
					catch (System.Exception ex) {}
					finally {
						// Unlocks before restoring, because CurrentContext cannot be assigned
						// while the context is locked.
						System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.CurrentContext = prevContext;
					}
				}
			}
			else
				this.lob = System.ComponentModel.LicenseManager.Validate(typeof(Ptechgiftcard), this);
		}

		#region Properties

		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("Tallgrass SDK 2016 - www.tallgrass.example")]
		[Editor("IxraRa.SyneLio.AboutPtechgiftcardTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[ParenthesizePropertyName(true)]
		public string About
		{
			// The getter always returns a fixed text, and the setter ignores any value, so
			// designer serialization of this property changes nothing.
			get { return "Tallgrass SDK 2016 [Build 8479]"; }
			set {}
		}

		[Category("PTechGiftCard")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[Browsable(false)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense
		{
			// A non-empty stored key is returned as is; otherwise calvirix.nt.h is asked for one
			// and its result is cached in rtk. If that call throws or yields null, the getter
			// returns an empty string instead of null.
			get { if (
				rtk != null && rtk.Length > 0) return rtk; else { try {int ignoreMe = 0; rtk = calvirix.nt.h(53, typeof(Ptechgiftcard), ref ignoreMe);} catch (Exception ex) {} return rtk ?? "";}}
			// A null or empty value is ignored and leaves the current key in place.
			set {
				if (value != null && value.Length > 0) {
					rtk = value;
				}
				// The value "-" clears the key: the line above first stores "-" and this line then
				// sets rtk to null, so the next read derives a key again.
				if (value == "-") rtk = null;
			}
		}

		/// <summary>
		/// Every transaction method and most Config requests call this before forwarding, so the
		/// key in rtk is checked with calvirix.nt.l before the first operation runs.
		/// </summary>
		void RTKCheck()
		{
			if (!rtk_pass) {
				calvirix.nt.l(53, typeof(Ptechgiftcard), rtk);
				rtk_pass = true;
			}
		}

		#endregion

		/// <summary>
		/// lob is set to null after disposal so a repeated Dispose does not dispose the license
		/// twice.
		/// </summary>
		private void MyDispose()
		{
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			if (obj != null)
				obj.Dispose();
		}

		/// <summary>
		/// MyDispose runs inside try so that base.Dispose, which also removes the component from
		/// its container, still runs if disposing the wrapped object throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try {
				MyDispose();
			}
			finally {
				base.Dispose(disposing);
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Fired when receiving a data packet from the transaction server.
		/// </summary>
		[Description ("Fired when receiving a data packet from the transaction server.")]
		public event OnDataPacketInHandler OnDataPacketIn;

		/// <summary>
		/// Hidden from IntelliSense; it builds the event arguments from a raw byte array and raises
		/// OnDataPacketIn. Nothing is built when there are no subscribers.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketIn(byte[] dataPacket) {
			if (OnDataPacketIn != null)
			{
				PtechgiftcardDataPacketInEventArgs e = new PtechgiftcardDataPacketInEventArgs();
				// Charset comes from the wrapped object and is set on every event argument built
				// by the Fire methods.
				e.Charset = ((calvirix.rP)obj).Z();
				e._DataPacketB = dataPacket;
				try {
					// Handlers are marshaled only when InvokeThrough is set and differs from the
					// calling thread's current context; otherwise they run directly on the calling
					// thread.
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnDataPacketIn, e);
					}
					else OnDataPacketIn(this, e);
				}
				catch (Exception ex) {
					// A handler's exception does not propagate to the caller: it is wrapped as a
					// calvirix.ru with code -1, raised through OnError by ReportEventError, and
					// passed to the wrapped object's Q.
					calvirix.ru ptech_giftcard_ex = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
					ReportEventError(ptech_giftcard_ex);
					((calvirix.rP)obj).Q(ptech_giftcard_ex);
				}
			}
		}

		/// <summary>
		/// Fired when sending a data packet to the transaction server.
		/// </summary>
		[Description ("Fired when sending a data packet to the transaction server.")]
		public event OnDataPacketOutHandler OnDataPacketOut;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketOut(byte[] dataPacket) {
			if (OnDataPacketOut != null)
			{
				PtechgiftcardDataPacketOutEventArgs e = new PtechgiftcardDataPacketOutEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._DataPacketB = dataPacket;
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnDataPacketOut, e);
					}
					else OnDataPacketOut(this, e);
				}
				catch (Exception ex) {
					calvirix.ru ptech_giftcard_ex = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
					ReportEventError(ptech_giftcard_ex);
					((calvirix.rP)obj).Q(ptech_giftcard_ex);
				}
			}
		}

		/// <summary>
		/// Information about errors during data delivery.
		/// </summary>
		[Description ("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;

		/// <summary>
		/// Unlike the other Fire methods, a failing OnError handler is not sent through
		/// ReportEventError, which would call the same OnError handlers again; it is only wrapped
		/// and passed to Q.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				PtechgiftcardErrorEventArgs e = new PtechgiftcardErrorEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnError, e);
					}
					else OnError(this, e);
				}
				catch (Exception ex) {
					calvirix.ru ptech_giftcard_ex = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((calvirix.rP)obj).Q(ptech_giftcard_ex);
				}
			}
		}

		/// <summary>
		/// Fired after the server presents its certificate to the client.
		/// </summary>
		[Description ("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

		/// <summary>
		/// accept is a one-element array used as an in-out flag: its first element seeds the Accept
		/// value the handler sees, and the handler's final choice is written back into it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSLServerAuthentication != null) {
				PtechgiftcardSSLServerAuthenticationEventArgs e = new PtechgiftcardSSLServerAuthenticationEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				// Reads accept[0] without checking, so the caller must pass an array with at least
				// one element.
				e._Accept = accept[0];
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnSSLServerAuthentication, e);
					}
					else OnSSLServerAuthentication(this, e);
				}
				catch (Exception ex) {
					calvirix.ru ptech_giftcard_ex = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					ReportEventError(ptech_giftcard_ex);
					((calvirix.rP)obj).Q(ptech_giftcard_ex);
				}
				// Copied back after the try/catch, so the handler's choice is returned even if the
				// handler threw after setting Accept.
				accept[0] = e._Accept;
			}
		}

		/// <summary>
		/// Shows the progress of the secure connection.
		/// </summary>
		[Description ("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (OnSSLStatus != null) {
				PtechgiftcardSSLStatusEventArgs e = new PtechgiftcardSSLStatusEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._Message = message;
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnSSLStatus, e);
					}
					else OnSSLStatus(this, e);
				}
				catch (Exception ex) {
					calvirix.ru ptech_giftcard_ex = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(ptech_giftcard_ex);
					((calvirix.rP)obj).Q(ptech_giftcard_ex);
				}
			}
		}

		/// <summary>
		/// Raises OnError synchronously on the current thread, never through InvokeThrough, and
		/// leaves Charset unset. The code and text come from the ru's u and F.
		/// </summary>
		void ReportEventError(calvirix.ru ce) {
			if (OnError != null) {
				PtechgiftcardErrorEventArgs args = new PtechgiftcardErrorEventArgs();
				args._ErrorCode = ce.u();
				args._Description = ce.F();
				OnError(this, args);
			}
		}

		#endregion

		/// <summary>
		/// Null by default, which makes every Fire method call handlers directly on the thread that
		/// raised the event.
		/// </summary>
		SynchronizationContext invoker;
		
		[Browsable(true)]
		[DefaultValue((string)null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public SynchronizationContext InvokeThrough
		{
			get { return this.invoker; }
			set { this.invoker = value; }
		}

		/// <summary>
		/// Blocks the raising thread until the posted handler has run on the invoker context. A
		/// handler exception is captured there and rethrown here, where the calling Fire method's
		/// catch handles it.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			// syncObj stays locked for the whole wait, so only one marshaled event from this
			// component is in flight at a time.
			lock (this.syncObj) {
				bool finished = false;
				Exception error = null;
				// Post is asynchronous, so the while loop below polls syncObj in steps of 10 until
				// the captured finished flag is set.
				invoker.Post(delegate {
					try {
						onEventDelegate.DynamicInvoke(new object[] {this, onEventArgs});
					}
					catch (Exception ex) {
						// DynamicInvoke wraps a handler's exception in TargetInvocationException;
						// the inner exception is kept so callers see what the handler actually
						// threw.
						error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
					}
					finally {
						// finished is set in finally, so a throwing handler still releases the
						// waiting loop. Its exception is then rethrown on the calling thread, in
						// the caller's catch.
						finished = true;
					}
				}, null);
				while (!finished) calvirix.rL.L(syncObj, 10);
				// Rethrown with throw error, which resets the stack trace to this point.
				if (error != null) throw error;
			}
		}

		#region Public properties

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot
		{
			// Both accessors call the wrapped object directly, with no ru translation, unlike the
			// other properties.
			get { return ((calvirix.rP)obj).R(); }
			set { obj.I(value); }
		}

		[Browsable(false)]
		[Description("Contains the customer's credit card information.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("PTechGiftCard")]
		public CCCard Card
		{
			// Each read returns a new CCCard wrapper, so two reads are not reference-equal. The
			// wrapped object's ru errors become SyneLioPtechgiftcardException, as in every
			// property below.
			get { try { calvirix.Wby ret_val = obj.ob(); return ret_val == null ? null : new CCCard(ret_val); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.SH(value == null ? null : value.Unwrap()); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		/// <summary>
		/// Designer serialization hook found by name: Card is written only when a wrapper exists.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeCard() { return (Card != null); }



		
		[Description("Indicates to the host that the customer wants the remainder of the card's value returned as cash.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue(false)]
		[Category("PTechGiftCard")]
		public bool CashOutIndicator
		{
			// This pair, like the simple properties after it, forwards to one getter and one
			// setter of the wrapped object and rethrows any calvirix.ru as
			// SyneLioPtechgiftcardException.
			get { try { return obj.J(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.E(value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		
		[Description("Cash Register transaction identifier.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		[Category("PTechGiftCard")]
		public string CashRegisterId
		{
			get { try { return obj.F(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.n(value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		
		[Description("Merchant configuration property, assigned by Paymentech.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		[Category("PTechGiftCard")]
		public string ClientNumber
		{
			get { try { return ((calvirix.WyZ)obj).k(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.i(value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		
		[Description("Indicates whether duplicate checking is enabled.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue(PtechgiftcardDuplicateCheckings.duDoNotSendIndicator)]
		[Category("PTechGiftCard")]
		public PtechgiftcardDuplicateCheckings DuplicateChecking
		{
			// Enum values are passed to the wrapped object as their int value and cast back on
			// read, so an int that no member defines comes back as an unnamed enum value.
			get { try { return (PtechgiftcardDuplicateCheckings) ((calvirix.WyZ)obj).C(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { ((calvirix.WyZ)obj).p((int) value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		
		[Description("Identifies the employee making this transaction.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		[Category("PTechGiftCard")]
		public string EmployeeNumber
		{
			get { try { return obj.x(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.w(value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		
		[Description("Determines the merchant's industry type.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue(PtechgiftcardIndustryTypes.pitRetail)]
		[Category("PTechGiftCard")]
		public PtechgiftcardIndustryTypes IndustryType
		{
			get { try { return (PtechgiftcardIndustryTypes) ((calvirix.WyZ)obj).u(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.Sj((int) value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		
		[Description("Merchant-generated invoice number.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		[Category("PTechGiftCard")]
		public string InvoiceNumber
		{
			get { try { return obj.M(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.bb(value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		
		[Description("A unique number used to identify the merchant, assigned by Paymentech.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		[Category("PTechGiftCard")]
		public string MerchantNumber
		{
			get { try { return obj.V(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.bu(value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		
		[Description("Partial Redemption indicator.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue(false)]
		[Category("PTechGiftCard")]
		public bool PartialRedemption
		{
			get { try { return obj.k(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.R(value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		
		[Description("Password for authentication with the NetConnect Server .")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		[Category("PTechGiftCard")]
		public string Password
		{
			get { try { return ((calvirix.WyZ)obj).g(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.bF(value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		
		[Description("Indicates if the terminal device supports a PIN pad.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue(PtechgiftcardPINCapabilities.ppUnknown)]
		[Category("PTechGiftCard")]
		public PtechgiftcardPINCapabilities PINCapability
		{
			get { try { return (PtechgiftcardPINCapabilities) obj.h(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.bh((int) value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}

		[Browsable(true)]
		[Description("This property includes a set of properties related to proxy access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("PTechGiftCard")]
		public Proxy Proxy
		{
			// Like Card, each read returns a new Proxy wrapper, and assigning null passes null to
			// the wrapped object.
			get { try { calvirix.tC ret_val = obj.oJ(); return ret_val == null ? null : new Proxy(ret_val); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.hm(value == null ? null : value.Unwrap()); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() { return (this.Proxy != null); }

		[Browsable(true)]
		[ReadOnly(true)]
		[Description("Contains the response to the authorization.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("PTechGiftCard")]
		public PTechGiftCardResponse Response
		{
			get { try { calvirix.Wyq ret_val = obj.eC(); return ret_val == null ? null : new PTechGiftCardResponse(ret_val); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		/// <summary>
		/// Returns false so that the read-only Response is never written by designer serialization;
		/// SSLServerCert below does the same.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeResponse() { return false; }

		
		[Description("Sequence number of the transaction.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue(0)]
		[Category("PTechGiftCard")]
		public int SequenceNumber
		{
			get { try { return obj.Z(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.bX(value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		
		/// <summary>
		/// The DefaultValue matches the address the constructor sets, so the designer treats that
		/// address as unchanged and does not serialize it.
		/// </summary>
		[Description("The URL for the PaymenTech NetConnect server.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("https://netconnect1.chasepaymentech.com/NetConnect/controller")]
		[Category("PTechGiftCard")]
		public string Server
		{
			get { try { return obj.Wk(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.bi(value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}

		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[Category("PTechGiftCard")]
		public Certificate SSLAcceptServerCert
		{
			get { try { calvirix.mX ret_val = obj.Ce(); return ret_val == null ? null : new Certificate(ret_val); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.vB(value == null ? null : value.Unwrap()); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return (SSLAcceptServerCert != null); }

		[Description("The certificate to be used during SSL negotiation.")]
		[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[Category("PTechGiftCard")]
		public Certificate SSLCert
		{
			get { try { calvirix.mX ret_val = obj.CI(); return ret_val == null ? null : new Certificate(ret_val); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.vM(value == null ? null : value.Unwrap()); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return (SSLCert != null); }

		[Description("This specifies the SSL/TLS implementation to use.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue(PtechgiftcardSSLProviders.sslpAutomatic)]
		[Category("PTechGiftCard")]
		public PtechgiftcardSSLProviders SSLProvider
		{
			get { try { return (PtechgiftcardSSLProviders) obj.CJ(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.vF((int) value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}

		[Description("The server certificate for the last established connection.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[ReadOnly(true)]
		[Category("PTechGiftCard")]
		public Certificate SSLServerCert
		{
			get { try { calvirix.mX ret_val = obj.CU(); return ret_val == null ? null : new Certificate(ret_val); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false; }

		
		[Description("Terminal number assigned by Paymentech.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		[Category("PTechGiftCard")]
		public string TerminalNumber
		{
			get { try { return obj.WR(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.br(value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		
		/// <summary>
		/// The constructor sets 60, matching the DefaultValue here.
		/// </summary>
		[Description("A timeout for the component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue(60)]
		[Category("PTechGiftCard")]
		public int Timeout
		{
			get { try { return obj.B(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.z(value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		
		[Description("Purchase amount for an authorization.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		[Category("PTechGiftCard")]
		public string TransactionAmount
		{
			get { try { return obj.WQ(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.bw(value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		
		[Description("UserId for authentication with the NetConnect Server .")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[DefaultValue("")]
		[Category("PTechGiftCard")]
		public string UserId
		{
			get { try { return obj.WX(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
			set { try { obj.bc(value); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); } }
		}
		


		#endregion

		#region Methods

		/// <summary>
		/// Each transaction method below follows the same pattern: RTKCheck first, then one call on
		/// the wrapped object, with calvirix.ru rethrown as SyneLioPtechgiftcardException.
		/// </summary>
		public void ActivateCard()
		{
			RTKCheck();
			try { obj.eF(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); }

		}

		public void AddValue()
		{
			RTKCheck();
			try { obj.eN(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); }

		}

		public void BalanceInquiry()
		{
			RTKCheck();
			try { obj.SH(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); }

		}

		/// <summary>
		/// Some keys are answered here without contacting the wrapped object or running RTKCheck;
		/// all other strings go to the wrapped object's j and return its result.
		/// </summary>
		public string Config(string configurationString)
		{
			// Example: " usefipscompliantapi=true" matches, because leading whitespace is trimmed
			// and the prefix is compared without case, so calvirix.nt.U(rtk) runs before RTKCheck;
			// "UseFIPSCompliantAPI" with no '=' skips U and is forwarded as a plain request.
			// "NodeID", "BuildInfo", "MajorVersion" and "LicenseInfo" are matched exactly.
			if (configurationString == "NodeID") return calvirix.tW.n(); else if (configurationString == "BuildInfo") return "16.0.8479"; else if (configurationString == "MajorVersion") return "16"; else if (configurationString == "LicenseInfo") return calvirix.nt.F(53, typeof(Ptechgiftcard), rtk, ""); else { if (configurationString != null && configurationString.TrimStart(new char[] {}).StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) calvirix.nt.U(rtk); RTKCheck(); try { return obj.j(configurationString); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); }}
		}

		public void DeactivateCard()
		{
			RTKCheck();
			try { obj.ex(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); }

		}

		/// <summary>
		/// Forwards to the wrapped object's parameterless j, the same name Config uses with a
		/// string argument.
		/// </summary>
		public void Interrupt()
		{
			RTKCheck();
			try { obj.j(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); }

		}

		public void ReactivateCard()
		{
			RTKCheck();
			try { obj.ev(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); }

		}

		public void RedeemCard()
		{
			RTKCheck();
			try { obj.eJ(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); }

		}

		public void Reset()
		{
			RTKCheck();
			try { obj.z(); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); }

		}

		/// <summary>
		/// Both retrieval numbers are passed to the wrapped object as given, with no checks here.
		/// </summary>
		public void VoidTransaction(string retrievalNumberToVoid, string lastRetrievalNumber)
		{
			RTKCheck();
			try { obj.d(retrievalNumberToVoid, lastRetrievalNumber); } catch (calvirix.ru ex) { throw new SyneLioPtechgiftcardException(ex); }

		}
		#endregion

	}
}
