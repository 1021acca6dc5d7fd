/*
 * Holds one card transaction's detail record as a Component that wraps a calvirix.WnC object. The
 * record covers amounts, card and debit data, lodging and rental fields, and the values returned
 * in the original authorization. The constructor creates a shared lock object and the WnC
 * instance, seeds the record fields through WnC setters, and then checks licensing by one of three
 * routes, depending on whether a runtime key was passed. Each record property forwards its get and
 * set to WnC and rethrows WnC's ru as SyneLioTsysdetailrecordException. Config,
 * GetDetailAggregate, ParseAggregate and Reset first run the one-time key check and then call into
 * WnC. FireError raises OnError either directly or by posting to InvokeThrough and waiting for the
 * handler to finish.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection.Emit;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using System.Security.Permissions;

using calvirix;

namespace IxraRa.SyneLio {
	/// <summary>
	/// Designers can host the class because it derives from Component, and it also implements
	/// calvirix.WEy. The LicenseProvider attribute names TsysdetailrecordExtraValues as the
	/// provider that LicenseManager.Validate consults in the constructor's two LicenseManager
	/// branches.
	/// </summary>
	[DefaultEvent("OnError")]
	[LicenseProviderAttribute(typeof(TsysdetailrecordExtraValues))]
	public class Tsysdetailrecord : Component, calvirix.WEy {
		/// <summary>
		/// Backing object that holds the record fields and serves config, aggregate and error
		/// calls. It is created once in the constructor with this instance and syncObj, and
		/// MyDispose disposes it.
		/// </summary>
		private calvirix.WnC obj;
		/// <summary>
		/// Lock handed to WnC at construction and taken by InvokeEvent around its post-and-wait
		/// sequence.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Set only on the plain LicenseManager path. It stays null when a key is passed or the
		/// HTTP branch runs, and MyDispose disposes and clears it.
		/// </summary>
		private License lic;

		/// <summary>
		/// GetHttpContext checks this static first and falls back to GetHttpContextBase only while
		/// it is null.
		/// </summary>
		private static object httpCtx = null;
		/// <summary>
		/// Any exception during the lookup is turned into null, so the constructor then treats it
		/// as no context and takes the plain LicenseManager.Validate branch.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return httpCtx ?? GetHttpContextBase();
			}
			catch {
				return null;
			}
		}

		/// <summary>
		/// Returns null, which GetHttpContext passes through whenever httpCtx is also null.
		/// </summary>
		private static object GetHttpContextBase() {
			return null;
		}

		#region Public Constructors

		/// <summary>
		/// The three shorter constructors all chain into the two-argument one and pass null for
		/// what they omit. A null container skips registration, and a null rtk selects
		/// LicenseManager validation.
		/// </summary>
		public Tsysdetailrecord() : this((IContainer)null, (string)null) {}

		/// <summary>
		/// A non-null key makes the constructor store it and run RTKCheck at once instead of
		/// calling LicenseManager.Validate.
		/// </summary>
		public Tsysdetailrecord(string rtk) : this((IContainer)null, rtk) {}

		/// <summary>
		/// Registering with a container lets that container dispose this component along with its
		/// other members.
		/// </summary>
		public Tsysdetailrecord(IContainer container) : this(container, (string)null) {}

		/// <summary>
		/// Set to true only after nt.l returns without throwing, and never cleared afterwards, so
		/// RTKCheck succeeds at most once per instance.
		/// </summary>
		private bool rtk_pass = false;
		/// <summary>
		/// Registration comes first, then field seeding, then licensing. Because of that order, a
		/// container still holds this instance even if the final Validate call throws out of the
		/// constructor.
		/// </summary>
		public Tsysdetailrecord(IContainer container, string rtk) {
			if (container != null) container.Add(this);
			try {
				// syncObj has to exist before WnC is constructed, because WnC's constructor
				// receives it together with this instance.
				syncObj = new object();
				obj = new calvirix.WnC(this, syncObj);
				obj.V("SyneLio");
				// The same build number appears in About and in Config's BuildInfo answer, so
				// change all three together.
				obj.E("8479");
				// Each setter call from here on seeds a field with the value the matching
				// property's DefaultValue declares. For example, o gets "000000000000" for
				// AuthorizedAmount and ex gets "N" for CardholderId. Keep both places in step,
				// because the designer leaves a property out of generated code when it equals its
				// DefaultValue.
				obj.o("000000000000");
				obj.ex("N");
				obj.J("");
				obj.Nx("");
				obj.NN("");
				// Enum-typed fields are seeded with raw integers. The getters cast whatever int
				// obj returns straight to the enum, so a 0 here surfaces as the enum member whose
				// value is 0.
				obj.NF(0);
				obj.No("");
				obj.Ne("");
				obj.NJ("");
				obj.ev("");
				obj.ea(0);
				obj.eq(0);
				obj.eg("");
				obj.NC(false);
				obj.eb(0);
				obj.eI("0");
				// IndustryType is the only enum field seeded with 1 instead of 0, so its getter
				// starts on the member whose value is 1.
				obj.eC(1);
				obj.ek(0);
				obj.el(0);
				obj.eD("");
				obj.Nq(false);
				obj.eH(1);
				obj.eu(1);
				obj.g("");
				obj.es("010101");
				obj.ew("0");
				obj.em("0");
				obj.er("");
				obj.et("");
				obj.ey("");
				obj.ez("");
				obj.eF("");
				obj.C("");
				obj.k("");
				obj.u("");
				obj.s("0");
				obj.Nv("");
				obj.w("");
				obj.F("0");
				obj.NP(1);
				obj.Ng("");
				obj.eo("010101");
				obj.ee("000000000000000");
				obj.x(0);
				obj.eN("000000");
				obj.Nk(0);
				obj.eJ("");
				obj.eP(false);
			}
			catch (calvirix.ru) {
			}
			// If any seeding call above threw ru, the rest of the seeding was skipped silently and
			// execution still reaches this point. A supplied key takes precedence over both
			// LicenseManager branches.
			if (rtk != null) {
				// The key is stored before RTKCheck runs because RTKCheck passes the rtk field to
				// nt.l.
				this.rtk = rtk;
				RTKCheck();
			}
			else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				// This branch runs only at runtime with a non-null HTTP context. It locks on the
				// LicenseManager type so that two instances swapping the process-wide
				// CurrentContext cannot interleave.
				lock (typeof(LicenseManager)) {
					// The caller's context is saved so the finally block can put it back.
					LicenseContext licenseContext = LicenseManager.CurrentContext;
					try {
						// Validation runs against a calvirix.nb context instead of the current
						// one. CurrentContext is static, which is why the type lock and the later
						// restore are needed.
						LicenseManager.CurrentContext = new calvirix.nb();
						// While locked with licenseManagerLock, no other code can change
						// CurrentContext until UnlockContext receives that same object.
						LicenseManager.LockContext(licenseManagerLock);
						// The returned license is not stored, and any exception from Validate is
						// caught and ignored. lic therefore stays null and the constructor does
						// not throw on this branch.
						LicenseManager.Validate(typeof(Tsysdetailrecord), this);
					}
					catch (System.Exception) {}
					finally {
						// Unlocking must come before restoring, because assigning CurrentContext
						// while it is still locked throws InvalidOperationException.
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = licenseContext;
					}
				}
			} else {
				// Validate throws LicenseException when no valid license can be granted, and that
				// exception leaves the constructor. On success the license is kept so MyDispose
				// can release it.
				lic = LicenseManager.Validate(typeof(Tsysdetailrecord), this);
			}
		}

		#endregion Public Constructors

		#region Public Static Method

		/// <summary>
		/// The field is static so every instance presents the identical context-user object.
		/// UnlockContext requires exactly the object that was given to LockContext.
		/// </summary>
		private static readonly object licenseManagerLock = new object();

		#endregion Public Static Method

		#region Public Properties

		// Returns the component's description.
		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("Contoso SDK 2016 - www.contoso.example")]
		[ParenthesizePropertyName(true)]
		[Editor("IxraRa.SyneLio.AboutTsysdetailrecordTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, "
          + "Culture=neutral, PublicKeyToken=cdc168f89cffe9cf",
            "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, "
          + "PublicKeyToken=b03f5f7f11d50a3a")]
		public string  About {
			// Always returns the same fixed text, whatever was assigned.
			get {
				return "Contoso SDK 2016 [Build 8479]";
			}
			// The empty setter discards any value assigned to About.
			set {}
		}

		// Returns or sets the runtime license key.  Note: in a
		// development environment, this property can be used to get
		// the current license status.  This property should then be
		// set to the run-time license key, typically from within an
		// application's initialization code.

		// The following implements the run-time licensing logic.
		private String rtk;

		/// <summary>
		/// Hidden from the property grid but usable from code. Reading the property may compute a
		/// key and cache it in rtk.
		/// </summary>
		[Category("TSYSDetailRecord")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DefaultValue("")]
		public string RuntimeLicense {
			// A non-empty stored key is returned as it is. Otherwise nt.h is called with code 63,
			// this type and a local state variable, and its result is cached in rtk for later
			// reads and for RTKCheck.
			get {
				if (rtk != null && rtk.Length > 0) return rtk;
				else {
					try {
						int state = 0;
						rtk = calvirix.nt.h(63, typeof(Tsysdetailrecord), ref state);
					}
					catch (System.Exception) {}
					// If nt.h threw or returned null, the getter returns an empty string instead
					// of null. A null or empty rtk also means the next read calls nt.h again.
					return rtk ?? "";
				}
			}
			// Null and empty assignments leave the key unchanged, any other string replaces it,
			// and "-" clears it. For example, assigning "-" first stores "-", and the following
			// line then sets rtk to null.
			set {
				if (value != null && value.Length > 0) {
					rtk = value;
				}
				if ("-" == value) rtk = null;
			}
		}
		/// <summary>
		/// Passes code 63, this type and the current rtk to nt.l. If nt.l throws, rtk_pass stays
		/// false and the exception reaches the caller unwrapped, so the next call to Config,
		/// GetDetailAggregate, ParseAggregate or Reset tries again.
		/// </summary>
		private void RTKCheck() {
			if (!rtk_pass) {
				calvirix.nt.l(63, typeof(Tsysdetailrecord), rtk);
				rtk_pass = true;
			}
		}

		#endregion  Public Properties

		#region Public Methods

		/// <summary>
		/// The license is disposed and nulled, so a second call skips it. obj is not cleared, so
		/// every call reaches obj.Dispose. MyDispose runs whatever the disposing flag is.
		/// </summary>
		private void MyDispose() {
			if (lic != null) {
				lic.Dispose();
				lic = null;
			}
			if (obj != null) obj.Dispose();
		}

		/// <summary>
		/// The finally block ensures Component's own disposal, including removal from its
		/// container, still happens when disposing the license or obj throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			}
			finally {
				base.Dispose(disposing);
			}
		}

		#endregion Public Methods

		#region Others

		/// <summary>
		/// Handler signature for OnError. The sender is always this component.
		/// </summary>
		public delegate void OnErrorHandler(object sender, TsysdetailrecordErrorEventArgs e);

		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;

		/// <summary>
		/// Does nothing when OnError has no handler. Otherwise it builds the event arguments from
		/// obj's charset, the given code and the description, and raises the event.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				TsysdetailrecordErrorEventArgs args = new TsysdetailrecordErrorEventArgs();
				// The charset is read through the calvirix.rP view of obj. The cast throws
				// InvalidCastException if obj does not implement rP.
				args.Charset = ((calvirix.rP)obj).Z();
				args._ErrorCode = errorCode;
				args._Description = description;
				try {
					// With InvokeThrough set to a context other than the current thread's, the
					// handler is posted there and this call blocks until it completes. Otherwise
					// the handler runs on the calling thread. For example, firing from a worker
					// thread with a UI context set marshals the call, while firing on that UI
					// thread calls directly. Posting from a context's own thread and then waiting
					// could leave the posted call queued behind the wait.
					if (invoker != null && !invoker.Equals(SynchronizationContext.Current)) {
						InvokeEvent(OnError, args);
					}
					else OnError(this, args);
				}
				catch (Exception ex) {
					// A handler's exception is not rethrown to whoever fired the event. It is
					// wrapped in a ru with code -1 and a message naming the Error event, then
					// handed to obj through rP.Q.
					calvirix.ru exception = new calvirix.ru(ex, -1,
						"An unhandled error occurred in the " + "Error" +
						" event handler: " + ex.Message);
					((calvirix.rP)obj).Q(exception);
				}
			}

		}

		/// <summary>
		/// Unlike FireError, this leaves Charset unset, always calls the handler on the current
		/// thread, and lets any handler exception propagate. The code comes from ce.u and the
		/// description from ce.F.
		/// </summary>
		private void ReportEventError(calvirix.ru ce) {
			if (OnError != null) {
				TsysdetailrecordErrorEventArgs args = new TsysdetailrecordErrorEventArgs();
				args._ErrorCode = ce.u();
				args._Description = (String)ce.F();

				OnError(this, args);
			}
		}

		#endregion Others

		#region Events and Event Management

		/// <summary>
		/// Null by default, which makes FireError call handlers directly.
		/// </summary>
		private SynchronizationContext invoker;

		[Browsable(true)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[DefaultValue(null)]
		public SynchronizationContext InvokeThrough {
			get {
				return invoker;
			}
			// Accepts any SynchronizationContext, such as one captured on a UI thread. Assigning
			// null restores direct handler calls.
			set {
				invoker = value;
			}
		}

		/// <summary>
		/// Called only when invoker is non-null. It posts the handler, waits until the posted
		/// callback reports completion, then rethrows the handler's exception on the calling
		/// thread, so FireError's catch handles it the same way as a direct call.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			lock(syncObj) {
				bool finished = false;
				Exception error = null;
				// finished and error are captured by the lambda and written on the context's
				// thread. finished is set in a finally block so the wait ends even when the
				// handler throws.
				invoker.Post((object obj) => {
					try {
						// DynamicInvoke wraps handler exceptions in TargetInvocationException. The
						// catch unwraps the inner exception so callers see the handler's own
						// exception type.
						onEventDelegate.DynamicInvoke(this, onEventArgs);
					}
					catch (Exception ex) { error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; }
					finally { finished = true; }
				}, null);
				// The loop has no timeout. It ends only when the posted callback's finally block
				// runs, calling rL.L with syncObj and 10 on each pass.
				while (!finished) {
					calvirix.rL.L(syncObj, 10);
				}
				// Rethrowing here moves the handler's failure onto the thread that fired the
				// event.
				if (error != null) throw error;
			}
		}

		#endregion Events and Event Management

		#region SyncObject

		/// <summary>
		/// Both directions go to obj: reads go through rP.R and writes go through WnC.I. This class
		/// keeps no copy of the object callers lock on.
		/// </summary>
		[Browsable(false)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot {
			get {
				return ((calvirix.rP)obj).R();
			}
			set {
				obj.I(value);
			}
		}

		#endregion SyncObject

		#region Properties


				[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Original amount authorized before any reversals.")]
		[DefaultValue("000000000000")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String AuthorizedAmount {
			// Each property follows the same pattern: the wrapper stores and checks the value, and
			// its calvirix.ru is rethrown as SyneLioTsysdetailrecordException so callers catch
			// one exception type.
			get {
				try {
					return obj.o();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.o(value);
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// The constructor seeds this field with "N". That matches the DefaultValue, so the
		/// designer omits an unchanged value from generated code.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Specifies the method used to verify the identity of the cardholder.")]
		[DefaultValue("N")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String CardholderId {
			get {
				try {
					return obj.jL();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.ex(value);
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// This class performs no format check on the number. Anything obj rejects surfaces as
		/// SyneLioTsysdetailrecordException.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Customer's credit card number from the original authorization request.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String CardNumber {
			get {
				try {
					return obj.L();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.J(value);
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Contains the ResponseCashBack amount from the original Debit or EBT transaction.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String DebitCashBack {
			get {
				try {
					return obj.oF();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.Nx(value);
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Contains the ResponseNetworkId returned in the original Debit or EBT response.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String DebitNetworkId {
			get {
				try {
					return obj.oa();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.NN(value);
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// The getter casts obj's int straight to the enum. A cast never checks range, so an int
		/// with no named member comes back as that bare number.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Contains the ReimbursementAttribute from the original Debit or EBT request.")]
		[DefaultValue(TsysdetailrecordDebitReimbursementAttributes.raStandardRetail)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public TsysdetailrecordDebitReimbursementAttributes DebitReimbursementAttribute {
			get {
				try {
					return (TsysdetailrecordDebitReimbursementAttributes) obj.oG();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.NF((int)value);
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Contains the ResponseRetrievalNumber returned in original Debit or EBT response.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String DebitRetrievalNumber {
			get {
				try {
					return obj.B();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.No(value);
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Contains the ResponseSettleDate returned in the original Debit or EBT response.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String DebitSettleDate {
			get {
				try {
					return obj.T();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.Ne(value);
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Contains the ResponseTrace returned from the original debit or EBT response.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String DebitTrace {
			get {
				try {
					return obj.ok();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.NJ(value);
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Electronic Commerce Indicator from the original authorization request.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String ECI {
			get {
				try {
					return obj.jX();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.ev(value);
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// Seeded with a raw 0 through ea, so until it is set the getter returns whichever member
		/// has the value 0.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("This property identifies the source of the customer data.")]
		[DefaultValue(TsysdetailrecordEntryDataSources.edsTrack1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public TsysdetailrecordEntryDataSources EntryDataSource {
			get {
				try {
					return (TsysdetailrecordEntryDataSources) obj.oD();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.ea((int)value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Gratuity amount for settling restaurant/retail industry transactions.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String Gratuity {
			get {
				try {
					return obj.jo();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.eg(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// The setter converts with (int)value, so any enum value, named or not, reaches obj as its
		/// underlying number.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Used to identify the type of goods purchased over the Internet.")]
		[DefaultValue(TsysdetailrecordGoodsIndicators.tgiNotUsed)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public TsysdetailrecordGoodsIndicators GoodsIndicator {
			get {
				try {
					return (TsysdetailrecordGoodsIndicators) obj.jm();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.eq((int)value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// Seeded false by the constructor's NC call. Any rule linking it to Substantiated is not
		/// enforced in this class.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Indicates whether this is a healthcare transaction.")]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Healthcare {
			get {
				try {
					return obj.oW();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.NC(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Type of charge made at a hotel (American Express cards only).")]
		[DefaultValue(TsysdetailrecordHotelChargeTypes.ctHotel)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public TsysdetailrecordHotelChargeTypes HotelChargeType {
			get {
				try {
					return (TsysdetailrecordHotelChargeTypes) obj.jY();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.eb((int)value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// The amount is kept as text and seeded with "0" rather than the empty string that most
		/// other text fields start with.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("The nightly rate for this hotel room (American Express cards only).")]
		[DefaultValue("0")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String HotelRateAmount {
			get {
				try {
					return obj.k();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.eI(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Code which indicates the industry the merchant is engaged in.")]
		[DefaultValue(TsysdetailrecordIndustryTypes.sitRetail)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public TsysdetailrecordIndustryTypes IndustryType {
			get {
				try {
					return (TsysdetailrecordIndustryTypes) obj.jF();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.eC((int)value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// A plain int forwarded to obj and seeded with 0. This class adds no range check, and
		/// whatever obj refuses surfaces as SyneLioTsysdetailrecordException.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Total number of installments (installment transactions only).")]
		[DefaultValue(0)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int InstallmentCount {
			get {
				try {
					return obj.jG();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.ek(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// Seeded with 0 like InstallmentCount. This class does not compare the two values.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Current installment number (installment transactions only).")]
		[DefaultValue(0)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int InstallmentNumber {
			get {
				try {
					return obj.jN();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.el(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Name of the person or business entity charged for the reservation and/or lodging stay (hotel transactions only).")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String LodgingRenterName {
			get {
				try {
					return obj.p();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.eD(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Indicates whether this transaction has been partially reversed.")]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool PartiallyReversed {
			get {
				try {
					return obj.oo();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.Nq(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// Both passenger fields are seeded with 1 rather than 0, the same value their DefaultValue
		/// attributes declare.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Total number of passengers (multiple passenger transport transactions only).")]
		[DefaultValue(1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int PassengerCount {
			get {
				try {
					return obj.jp();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.eH(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Current passenger number (multiple passenger transport transactions only).")]
		[DefaultValue(1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int PassengerNumber {
			get {
				try {
					return obj.oL();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.eu(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Optional purchase order number assigned by the merchant.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String PurchaseIdentifier {
			get {
				try {
					return obj.ja();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.g(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// Seeded with the same six-character text as TransactionDate. The value is stored as
		/// given, with no date parsing in this class.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Date the cardholder checked into the hotel or first drove away a rented vehicle.")]
		[DefaultValue("010101")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String RentalCheckIn {
			get {
				try {
					return obj.jU();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.es(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// Held as one string and seeded with "0". Any separator format inside it is handled by
		/// obj, not here.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("List of extra charges for Hotel/Auto transactions.")]
		[DefaultValue("0")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String RentalExtraCharges {
			get {
				try {
					return obj.je();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.ew(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Indicates whether the cardholder is a no-show (auto rental and hotel industries only).")]
		[DefaultValue("0")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String RentalNoShow {
			get {
				try {
					return obj.jH();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.em(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("City where the rental car was returned (MasterCard only).")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String RentalReturnCity {
			get {
				try {
					return obj.jB();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.er(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Id of the location where the rental vehicle was returned (MasterCard only).")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String RentalReturnLocation {
			get {
				try {
					return obj.jI();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.et(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("State or country where the rental car was returned (MasterCard only).")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String RentalReturnState {
			get {
				try {
					return obj.jT();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.ey(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Name of the person renting the vehicle (MasterCard only).")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String RenterName {
			get {
				try {
					return obj.jC();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.ez(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Authorization Characteristics Indicator from the original authorization request.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String RequestedACI {
			get {
				try {
					return obj.jV();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.eF(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Authorization Characteristics Indicator from the original authorization response.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String ResponseACI {
			get {
				try {
					return obj.F();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.C(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Response Approval Code from the original authorization response.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String ResponseApprovalCode {
			get {
				try {
					return obj.Y();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.k(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Auth Source Code from the original authorization response.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String ResponseAuthSource {
			get {
				try {
					return obj.jW();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.u(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Address Verification Code from the original authorization response.")]
		[DefaultValue("0")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String ResponseAVS {
			get {
				try {
					return obj.jz();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.s(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Card Level results returned from the original authorization response.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String ResponseCardLevel {
			get {
				try {
					return obj.@or();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.Nv(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Response code from the original authorization response.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String ResponseCode {
			get {
				try {
					return obj.oX();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.w(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// The constructor seeds this amount with "0" through its F call, matching the DefaultValue
		/// attribute.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("The amount that the customer will be charged.")]
		[DefaultValue("0")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String SettlementAmount {
			get {
				try {
					return obj.C();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.F(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// Typed as int rather than bool and seeded with 1.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Used for HealthCare transactions. Identifies if the merchant verified the purchased items against an Inventory Information Approval System (IIAS).")]
		[DefaultValue(1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int Substantiated {
			get {
				try {
					return obj.jS();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.NP(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// Seeded empty, whereas AuthorizedAmount starts as twelve zero characters. This class
		/// never computes the total from other fields.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Sum total of all the original authorization and all subsequent incremental authorizations.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String TotalAuthorizedAmount {
			get {
				try {
					return obj.oj();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.Ng(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Local Transaction Date from the original authorization response.")]
		[DefaultValue("010101")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String TransactionDate {
			get {
				try {
					return obj.V();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.eo(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// Seeded as fifteen zero characters, the same text its DefaultValue declares.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Transaction Identifier from the original authorization response.")]
		[DefaultValue("000000000000000")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String TransactionId {
			get {
				try {
					return obj.jr();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.ee(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// Seeded with 0. The value is passed to obj as is, with no sequence tracking in this
		/// class.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Transaction Number from the original authorization request.")]
		[DefaultValue(0)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int TransactionNumber {
			get {
				try {
					return obj.jq();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.x(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Local transaction time from the original authorization response.")]
		[DefaultValue("000000")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String TransactionTime {
			get {
				try {
					return obj.jj();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.eN(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// Seeded with a raw 0 through Nk, so a fresh record reports the member whose value is 0.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Indicates transaction type for this detail record.")]
		[DefaultValue(TsysdetailrecordTransactionTypes.dttCardNotPresent)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public TsysdetailrecordTransactionTypes TransactionType {
			get {
				try {
					return (TsysdetailrecordTransactionTypes) obj.jk();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.Nk((int)value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Validation Code from the original authorization response.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public String ValidationCode {
			get {
				try {
					return obj.oq();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.eJ(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		/// <summary>
		/// Seeded false. Setting it only stores the flag in obj and triggers no action from this
		/// class.
		/// </summary>
		[Browsable(true)]
		[Category("TSYSDetailRecord")]
		[Description("Indicates whether this transaction has been voided.")]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool VoidTransaction {
			get {
				try {
					return obj.jD();
				}
				catch (calvirix.ru exception) {
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
			set {
				try {
					obj.eP(value);
				}
				catch (calvirix.ru exception){
					throw new SyneLioTsysdetailrecordException(exception);
				}
			}
		}

		#endregion Properties

		#region Config Settings (CarrierInterface only)

		/// <summary>
		/// Four keys are answered locally, before any key check: NodeID, BuildInfo, MajorVersion
		/// and LicenseInfo. The match is exact and case-sensitive, so "buildinfo" falls through to
		/// RTKCheck and obj.j.
		/// </summary>
		public string Config(string configurationString) {
			if (configurationString == "NodeID") return calvirix.tW.n();
			else if (configurationString == "BuildInfo") return "16.0.8479";
			else if (configurationString == "MajorVersion") return "16";
			else if (configurationString == "LicenseInfo") return calvirix.nt.F(63, typeof(Tsysdetailrecord), rtk, "");

			// An assignment to UseFIPSCompliantAPI also passes rtk to nt.U. The name is matched
			// case-insensitively after leading spaces and needs an '=' beyond the first character.
			// For example, " usefipscompliantapi=true" qualifies, while a bare
			// "UseFIPSCompliantAPI" read does not.
			if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase)
					&& configurationString.IndexOf('=') > 0)
				calvirix.nt.U(rtk);

			// The key check still runs after nt.U. Its exception is not wrapped, because it sits
			// outside the try block.
			RTKCheck();

			try {
				return obj.j(configurationString);
			}
			catch (calvirix.ru exception) {
				throw new SyneLioTsysdetailrecordException(exception);
			}
		}

		#endregion Config Settings (CarrierInterface only)

		#region Intermachine Interface Public Methods

		public string GetDetailAggregate() {
			// The key check comes before obj is touched and lies outside the try block, so a
			// failed check throws nt.l's exception type rather than
			// SyneLioTsysdetailrecordException.
			RTKCheck();
			try {
				return obj.oY();
			}
			catch (calvirix.ru exception) {
				throw new SyneLioTsysdetailrecordException(exception);
			}
		}

		/// <summary>
		/// The text is handed to obj.Nl unchanged, and null is passed through as null.
		/// </summary>
		public void ParseAggregate(string aggregate) {
			RTKCheck();
			try {
				obj.Nl(aggregate);
			}
			catch (calvirix.ru exception) {
				throw new SyneLioTsysdetailrecordException(exception);
			}
		}

		/// <summary>
		/// Reset makes the same Nl call as ParseAggregate, only with an empty string. Whatever Nl
		/// does with empty input is exactly what resetting the record means.
		/// </summary>
		public void Reset() {
			RTKCheck();
			try {
				obj.Nl("");
			}
			catch (calvirix.ru exception) {
				throw new SyneLioTsysdetailrecordException(exception);
			}
		}
	
		#endregion Intermachine Interface Public Methods

	}
}
