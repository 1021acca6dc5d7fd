/*
 * Wraps an inner calvirix.WGy object as a designer-visible Component that holds the fields of one
 * detail record. Each field is exposed as a property, and the record can be built or parsed as an
 * aggregate string through GetDetailAggregate and ParseAggregate. The constructor creates the
 * inner object with a shared syncObj and seeds every field. It then takes one of three license
 * paths: an explicit key, a locked LicenseManager validation under a swapped context, or a plain
 * LicenseManager.Validate whose result is kept in lob. Config, GetDetailAggregate, ParseAggregate
 * and Reset each run RTKCheck before reaching the inner object, while OnError handlers run
 * directly or are marshalled through InvokeThrough.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace IxraRa.SyneLio
{
	/// <summary>Component used to construct a CCFDMSOmahaDetailRecord aggregate.</summary>
	[DefaultEvent("OnError")]
	[LicenseProvider(typeof(FdmsomahadetailrecordExtraValues))]
	public class Fdmsomahadetailrecord: Component, calvirix.WKX
	{
		/// <summary>
		/// Inner object that holds the field values; the record properties and the public methods
		/// forward to it, and MyDispose disposes it with the component.
		/// </summary>
		private calvirix.WGy obj;
		/// <summary>
		/// Lock object shared with the inner object at construction, and held by InvokeEvent while
		/// it waits for a posted handler to finish.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Runtime license key; null or empty means none is set, and the RuntimeLicense getter then
		/// fills it lazily.
		/// </summary>
		private string rtk;
		/// <summary>
		/// License kept from LicenseManager.Validate on the default constructor path; MyDispose
		/// disposes it and clears it to null.
		/// </summary>
		private License lob;

		/// <summary>
		/// Passed to both LockContext and UnlockContext, so only this same object can release the
		/// temporary license context set in the constructor.
		/// </summary>
		private static readonly object licenseManagerLock = new object();

		private static object httpCtx = null;
		/// <summary>
		/// Returns httpCtx when set, otherwise GetHttpContextBase's result; any exception yields
		/// null, which sends the constructor to the default license path.
		/// </summary>
		private static object GetHttpContext()
		{
			try {
				return httpCtx ?? GetHttpContextBase();
			}
			catch {
				return null;
			}
		}
		private static object GetHttpContextBase() { return null; }

		/// <summary>
		/// Convenience constructors chain to the two-argument form, passing null for whichever of
		/// container and key is omitted.
		/// </summary>
		public Fdmsomahadetailrecord(): this((IContainer)null, (string)null) {}
		public Fdmsomahadetailrecord(string rtk): this((IContainer)null, rtk) {}
		public Fdmsomahadetailrecord(IContainer container): this(container, (string)null) {}

		/// <summary>
		/// Set once RTKCheck has passed the key to calvirix.nt.l, so later calls on the same
		/// instance skip that call.
		/// </summary>
		private bool rtk_pass = false;
		/// <summary>
		/// Registers with the container first, then builds and seeds the inner object, then settles
		/// the license; a key passed here takes priority over LicenseManager, and with no key and
		/// no HTTP context the result of a plain Validate is kept in lob.
		/// </summary>
		public Fdmsomahadetailrecord(IContainer container, string rtk)
		{
			// A null container is allowed; the component is then simply not added to any
			// container.
			if ((container != null))
				container.Add(this);

			try
			{
				this.syncObj = new object();
				// The inner object receives this component and the same syncObj, so both sides
				// lock on one object.
				this.obj = new calvirix.WGy(this, this.syncObj);
				((calvirix.rP)this.obj).V("SyneLio");
				((calvirix.rP)this.obj).E("8479");
				// Seeds each field's starting value through locals typed WGy or WGb, which pick
				// between same-named members on the two types (pobj1 calls WGy.p, the AuthCode
				// setter, while pobj14 calls WGb.p, the OrderNumber setter). M(0) and i(0) start
				// BatchNumber and TransactionNumber at 0, while A(0), o(1) and s(0) give
				// DirectMarketingType, IndustryType and TransactionType their starting enum
				// values.
				calvirix.WGy pobj1 = this.obj;
				pobj1.p("");
				calvirix.WGy pobj2 = this.obj;
				pobj2.w("");
				calvirix.WGy pobj3 = this.obj;
				pobj3.M(0);
				calvirix.WGy pobj4 = this.obj;
				pobj4.i("");
				calvirix.WGy pobj5 = this.obj;
				pobj5.ip("");
				calvirix.WGy pobj6 = this.obj;
				pobj6.g("");
				calvirix.WGy pobj7 = this.obj;
				pobj7.iC("");
				calvirix.WGy pobj8 = this.obj;
				pobj8.R("");
				calvirix.WGy pobj9 = this.obj;
				pobj9.A(0);
				calvirix.WGy pobj10 = this.obj;
				pobj10.x("");
				calvirix.WGy pobj11 = this.obj;
				pobj11.o(1);
				calvirix.WGy pobj12 = this.obj;
				pobj12.L("");
				calvirix.WGy pobj13 = this.obj;
				pobj13.Y("");
				calvirix.WGb pobj14 = this.obj;
				pobj14.p("");
				calvirix.WGy pobj15 = this.obj;
				pobj15.n("");
				calvirix.WGy pobj16 = this.obj;
				pobj16.C("");
				calvirix.WGb pobj17 = this.obj;
				pobj17.k("");
				calvirix.WGy pobj18 = this.obj;
				pobj18.F("");
				calvirix.WGb pobj19 = this.obj;
				// TPPID is the only string field seeded non-empty; this writes its DefaultValue
				// through the same WGb.n that the TPPID setter uses.
				pobj19.n("V4D001");
				calvirix.WGy pobj20 = this.obj;
				pobj20.k("");
				calvirix.WGy pobj21 = this.obj;
				pobj21.i(0);
				calvirix.WGy pobj22 = this.obj;
				pobj22.s(0);
				calvirix.WGy pobj23 = this.obj;
				pobj23.s("");
			}
			catch (calvirix.ru)
			{
			}
			// An explicit key skips LicenseManager entirely and is checked at once through
			// RTKCheck, so lob stays null on this path.
			if (rtk != null)
			{
				this.rtk = rtk;
				RTKCheck();
			}
			else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
			{
				// Changing LicenseManager.CurrentContext affects the whole process, so it is done
				// under a lock and always restored in finally; a failing Validate is swallowed
				// here, and its result is not kept in lob.
				lock (typeof (LicenseManager))
				{
					LicenseContext origContext = LicenseManager.CurrentContext;
					try {
						// Validation runs with a calvirix.nb instance installed as the current
						// context instead of the caller's.
						LicenseManager.CurrentContext = new calvirix.nb();
						// While locked, LicenseManager refuses any other change to CurrentContext
						// until UnlockContext is called with the same object.
						LicenseManager.LockContext(Fdmsomahadetailrecord.licenseManagerLock);
						LicenseManager.Validate(typeof(Fdmsomahadetailrecord), this);
					}
					catch (Exception) {}
					finally
					{
						// Unlocking must come before restoring origContext, because LicenseManager
						// throws if CurrentContext is set while the context is locked.
						LicenseManager.UnlockContext(Fdmsomahadetailrecord.licenseManagerLock);
						LicenseManager.CurrentContext = origContext;
					}
				}
			}
			else this.lob = LicenseManager.Validate(typeof(Fdmsomahadetailrecord), this);
		}

		/// <summary>Information about the component. Click to visit the product web page.</summary>
		[Editor("IxraRa.SyneLio.AboutFdmsomahadetailrecordTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DefaultValue("Sample Gateway SDK 2016 - www.sample-gateway.example"), Description("Information about the component. Click to visit the product web page."), ParenthesizePropertyName(true) ]
		public string About
		{
			// The setter discards any value, so About always reads the same build string.
			get
			{
				return "Sample Gateway SDK 2016 [Build 8479]";
			}
			set
			{
			}
		}

		/// <summary>Runtime license key (derived automatically from the development license).</summary>
		[Browsable(false), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("Runtime license key (derived automatically from the development license)."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public string RuntimeLicense
		{
			// Returns the stored key when non-empty; otherwise the result of calvirix.nt.h is
			// stored in rtk and returned, or an empty string if that call threw or gave null.
			get
			{
				if (rtk != null && rtk.Length > 0)
					return rtk;

				try
				{
					int crypto_mode = 0;
					rtk = calvirix.nt.h(25, typeof(Fdmsomahadetailrecord), ref crypto_mode);
				}
				catch (Exception) {}
				return rtk ?? "";
			}
			// Null or empty leaves the key unchanged, and "-" is the only way to clear it: its
			// length is 1, so rtk first becomes "-" and is then set to null, letting the next get
			// compute it afresh.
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
		/// Calls calvirix.nt.l with the stored key at most once per instance; if that call throws,
		/// rtk_pass stays false and the next public call tries again.
		/// </summary>
		private void RTKCheck()
		{
			if (!this.rtk_pass)
			{
				calvirix.nt.l(25, typeof(Fdmsomahadetailrecord), this.rtk);
				this.rtk_pass = true;
			}
		}

		/// <summary>
		/// Releases the license first, then the inner object; lob is set to null so a repeated call
		/// skips it.
		/// </summary>
		private void MyDispose()
		{
			if (this.lob != null)
			{
				this.lob.Dispose();
				this.lob = null;
			}
			if (this.obj != null)
				this.obj.Dispose();
		}

		/// <summary>
		/// base.Dispose runs in finally, so removal from the container and the Disposed event still
		/// happen if MyDispose throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try { MyDispose(); }
			finally  { base.Dispose(disposing); }
		}

		/// <summary> Event with details about all errors. </summary>
	    [Description("Information about errors during data delivery.") ]
	    public event OnErrorHandler OnError
		{
	    	// Lock-free add that combines the handler into a snapshot and publishes it with
	    	// CompareExchange, retrying if act changed meanwhile. Example: thread A reads null,
	    	// thread B installs h2 first, A's exchange returns h2 rather than null, so A loops and
	    	// combines onto h2 and neither handler is lost.
	    	add
			{
				OnErrorHandler origHandler = this.act;
				OnErrorHandler assumedValue;
				do {
					assumedValue = origHandler;
					OnErrorHandler newHandler = (OnErrorHandler)Delegate.Combine(assumedValue, value);
					origHandler = Interlocked.CompareExchange(ref this.act, newHandler, assumedValue);
				} while (origHandler != assumedValue);
			}
			// Same retry loop using Delegate.Remove; removing a handler that was never added
			// leaves the list as it is, and the loop then ends on its first pass.
			remove
			{
				OnErrorHandler origHandler = this.act;
				OnErrorHandler assumedValue;
				do {
					assumedValue = origHandler;
					OnErrorHandler newHandler = (OnErrorHandler)Delegate.Remove(assumedValue, value);
					origHandler = Interlocked.CompareExchange(ref this.act, newHandler, assumedValue);
				} while (origHandler != assumedValue);
			}
		}

		/// <summary>
		/// Backing field of OnError; null means no subscribers, and FireError then does nothing.
		/// </summary>
		private OnErrorHandler act = null;

		public delegate void OnErrorHandler(object sender, FdmsomahadetailrecordErrorEventArgs e);

		/// <summary>
		/// Fills the args with the inner object's charset plus the given code and text, then calls
		/// the handlers. An exception from a handler is wrapped with code -1 and passed to Q on the
		/// inner object instead of being thrown to the caller.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description)
		{
			if (act != null)
			{
				FdmsomahadetailrecordErrorEventArgs args = new FdmsomahadetailrecordErrorEventArgs();
				args.Charset = ((calvirix.rP)this.obj).Z();
				args._ErrorCode = errorCode;
				args._Description = description;
				try
				{
					// When invoker is the current context the call is already on the right thread
					// and runs directly; posting to a single-threaded context from its own thread
					// and then waiting for it could never finish.
					if (this.invoker != null && this.invoker != SynchronizationContext.Current)
					{
						InvokeEvent(act, args);
					}
					else
						this.act(this, args);
				}
				catch (Exception ex)
				{
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((calvirix.rP)obj).Q(ce);
				}
			}
		}

		/// <summary>
		/// Raises OnError on the calling thread with code and text taken from the ru; unlike
		/// FireError it sets no Charset, does not use InvokeThrough and lets handler exceptions
		/// propagate.
		/// </summary>
		void ReportEventError(calvirix.ru ce)
		{
			if (act != null)
			{
				FdmsomahadetailrecordErrorEventArgs args = new FdmsomahadetailrecordErrorEventArgs();
				args._ErrorCode = ce.u();
				args._Description = ce.F();
				act(this, args);
			}
		}

		/// <summary>
		/// Context used by FireError to marshal handler calls; null means handlers run on whichever
		/// thread raised the error.
		/// </summary>
		private SynchronizationContext invoker;
		/// <summary>If set to a valid Control, all event calls are synchronized through it.</summary>
		[DefaultValue(null)]
		[Browsable(true)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public SynchronizationContext InvokeThrough {
			get { return invoker; }
			set { invoker = value; }
		}

		/// <summary>
		/// Posts the handler call to invoker and blocks until the callback sets finished, calling
		/// calvirix.rL.L with syncObj and 10 on each pass. Because syncObj is held for the whole
		/// wait, an error raised meanwhile from another thread waits behind this one.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
		{
			lock (this.syncObj)
			{
				bool finished = false;
				Exception error = null;
				this.invoker.Post((object obj) => {
					try
					{
						// DynamicInvoke runs on the posting context's thread, so an exception from
						// the handler is rethrown on the calling thread to reach the catch in FireError.
						onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
					}
					catch (Exception ex)
					{
						// DynamicInvoke wraps handler exceptions in TargetInvocationException;
						// unwrapping it means a handler throwing InvalidOperationException("x")
						// makes FireError report "...Error event handler: x" rather than the
						// wrapper's message.
						error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
					}
					finally
					{
						// Set in finally so the waiting loop ends even when the handler throws.
						finished = true;
					}
				}, null);
				// Polls until the posted callback has run; the wait has no timeout.
				while (!finished)
					calvirix.rL.L(this.syncObj, 10);
				if (error != null) throw error;
			}
		}
		/// <summary>Gets or sets an object that can be used to synchronize access to this component.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot { get { return ((calvirix.rP)this.obj).R(); } set { this.obj.I(value); } }

		/// <summary>Authorization Code returned from the server.</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("Authorization Code returned from the server."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string AuthCode
		{
			// Every property maps the inner ru exception to the public exception type. Callers
			// only ever see SyneLioFdmsomahadetailrecordException from these accessors.
			get
			{
				// The read and the write go to different inner members (L to read, p to write);
				// every property here pairs its own read member with its own write member, so a
				// change must keep both sides of the pair together.
				try { return this.obj.L(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.p(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Original amount authorized before any reversals.</summary>
		[Browsable(true), DefaultValue(""), ReadOnly(true), Category("FDMSOmahaDetailRecord"), Description("Original amount authorized before any reversals."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public string AuthorizedAmount
		{
			get
			{
				// No setter, matching the ReadOnly attribute; the value comes only from the inner
				// object.
				try { return this.obj.J(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Contains the Address Verification System result code.</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("Contains the Address Verification System result code."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string AVSResult
		{
			get
			{
				try { return this.obj.i(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.w(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Number identifying the batch (assigned by the POS device).</summary>
		[Browsable(true), DefaultValue(0), Category("FDMSOmahaDetailRecord"), Description("Number identifying the batch (assigned by the POS device)."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public int BatchNumber
		{
			get
			{
				// Starts at 0 from the constructor's M(0), the same member this setter calls.
				try { return this.obj.o(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.M(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>The amount of the restaurant beverage purchase.</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("The amount of the restaurant beverage purchase."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string BeverageAmount
		{
			get
			{
				try { return this.obj.B(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.i(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Contains the customer's credit card information.</summary>
		[Browsable(false), Category("FDMSOmahaDetailRecord"), Description("Contains the customer's credit card information."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public CCCard Card
		{
			get
			{
				// Each read wraps the inner Wby in a new CCCard, so two reads give distinct CCCard
				// instances; a null inner card reads as null.
				try {
					calvirix.Wby ret = this.obj.Ne();
					return ret != null ? new CCCard(ret) : null;
				}
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				// Null clears the inner card; otherwise the Wby unwrapped from the CCCard is
				// passed on.
				try { this.obj.ih(value != null ? value.Unwrap() : (calvirix.Wby)null); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}
		/// <summary>
		/// Designer serialization writes Card only when it is non-null; this evaluates the getter,
		/// so a failing inner read throws here too.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeCard() { return this.Card != null; }

		/// <summary>The customer's street number of the billing address.</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("The customer's street number of the billing address."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string CustomerAddress
		{
			get
			{
				try { return this.obj.eD(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.ip(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Merchant-assigned customer code.</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("Merchant-assigned customer code."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string CustomerCode
		{
			get
			{
				try { return this.obj.x(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.g(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Customer's zip code (or postal code if outside of the USA).</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("Customer's zip code (or postal code if outside of the USA)."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string CustomerZipCode
		{
			get
			{
				try { return this.obj.es(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.iC(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>POS Device Identification.</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("POS Device Identification."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string DeviceId
		{
			get
			{
				// The read goes through the WGG type of the inner object, while the write uses
				// WGy.R, the member the constructor seeds with an empty string.
				try { return ((calvirix.WGG)this.obj).F(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.R(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Specifies the type of transaction to process.</summary>
		[Browsable(true), DefaultValue(FdmsomahadetailrecordDirectMarketingTypes.dmECommerce), Category("FDMSOmahaDetailRecord"), Description("Specifies the type of transaction to process."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public FdmsomahadetailrecordDirectMarketingTypes DirectMarketingType
		{
			get
			{
				// The inner int is cast straight to the enum with no range check, so an unknown
				// number comes back as an undefined enum value rather than as an error.
				try { return (FdmsomahadetailrecordDirectMarketingTypes) this.obj.n(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				// Any enum value, defined or not, is passed on as an int; whether the inner object
				// rejects it is up to that object, and a rejection arrives as ru and is mapped
				// like the others.
				try { this.obj.A((int) value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>The amount of the restaurant food purchase.</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("The amount of the restaurant food purchase."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string FoodAmount
		{
			get
			{
				try { return this.obj.T(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.x(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Code which indicates the industry the merchant is engaged in.</summary>
		[Browsable(true), DefaultValue(FdmsomahadetailrecordIndustryTypes.oitRestaurant), Category("FDMSOmahaDetailRecord"), Description("Code which indicates the industry the merchant is engaged in."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public FdmsomahadetailrecordIndustryTypes IndustryType
		{
			get
			{
				// Starts from the constructor's o(1), which seeds the field this setter writes.
				try { return (FdmsomahadetailrecordIndustryTypes) this.obj.p(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.o((int) value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Merchant-defined invoice number.</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("Merchant-defined invoice number."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string InvoiceNumber
		{
			get
			{
				try { return this.obj.g(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.L(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Merchant-assigned operator code identifying the operator who entered the transaction.</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("Merchant-assigned operator code identifying the operator who entered the transaction."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string OperatorID
		{
			get
			{
				// Reads through the WGb type of the inner object; same-named WGy members belong to
				// other properties, for example this.obj.C(value) writes ShipToZipCode.
				try { return ((calvirix.WGb)this.obj).C(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.Y(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Merchant-defined number identifying the purchase or service.</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("Merchant-defined number identifying the purchase or service."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string OrderNumber
		{
			get
			{
				try { return this.obj.k(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				// Writes through WGb.p, which the constructor seeds via pobj14, not WGy.p, which
				// AuthCode writes.
				try { ((calvirix.WGb)this.obj).p(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>The amount that the customer will be charged.</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("The amount that the customer will be charged."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string SettlementAmount
		{
			get
			{
				try { return this.obj.Y(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.n(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>The zip code where the purchased items will be shipped to.</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("The zip code where the purchased items will be shipped to."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string ShipToZipCode
		{
			get
			{
				try { return ((calvirix.WGb)this.obj).u(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.C(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Dollar-and-cent amount of tax for the purchase.</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("Dollar-and-cent amount of tax for the purchase."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string TaxAmount
		{
			get
			{
				try { return this.obj.s(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { ((calvirix.WGb)this.obj).k(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>The amount of the tip given at a restaurant for the purchase.</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("The amount of the tip given at a restaurant for the purchase."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string TipAmount
		{
			get
			{
				try { return this.obj.u(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.F(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Third Party Processor Identifier assigned by FDMS.</summary>
		[Browsable(true), DefaultValue("V4D001"), Category("FDMSOmahaDetailRecord"), Description("Third Party Processor Identifier assigned by FDMS."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string TPPID
		{
			get
			{
				// This field starts non-empty, because the constructor writes the DefaultValue
				// string through the same WGb.n that the setter below uses.
				try { return this.obj.eo(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { ((calvirix.WGb)this.obj).n(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Contains the Transaction Identifier or MasterCard Reference Number.</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("Contains the Transaction Identifier or MasterCard Reference Number."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string TransactionId
		{
			get
			{
				try { return this.obj.E(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.k(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>The transaction number for the current transaction.</summary>
		[Browsable(true), DefaultValue(0), Category("FDMSOmahaDetailRecord"), Description("The transaction number for the current transaction."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public int TransactionNumber
		{
			get
			{
				// WGy.i has an int and a string form: the int one writes this field, the string
				// one writes BeverageAmount, and the no-argument form reads AVSResult.
				try { return ((calvirix.WGb)this.obj).J(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.i(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Indicates transaction type for this detail record.</summary>
		[Browsable(true), DefaultValue(FdmsomahadetailrecordTransactionTypes.ottCapture), Category("FDMSOmahaDetailRecord"), Description("Indicates transaction type for this detail record."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public FdmsomahadetailrecordTransactionTypes TransactionType
		{
			get
			{
				// Same unchecked enum cast as DirectMarketingType; WGy.s likewise serves three
				// properties, with the int form here, the string form in VisaIdentifier and the
				// no-argument form in TaxAmount.
				try { return (FdmsomahadetailrecordTransactionTypes) this.obj.A(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.s((int) value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Additional merchant identification field used when authorizing Visa transactions.</summary>
		[Browsable(true), DefaultValue(""), Category("FDMSOmahaDetailRecord"), Description("Additional merchant identification field used when authorizing Visa transactions."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string VisaIdentifier
		{
			get
			{
				try { return this.obj.ee(); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
			set
			{
				try { this.obj.s(value); }
				catch (calvirix.ru e) { throw new SyneLioFdmsomahadetailrecordException(e); }
			}
		}

		/// <summary>Sets or retrieves configuration settings for this object.</summary>
		public string Config(string configurationString)
		{
			// Four fixed names are answered locally, before any license check or inner call; the
			// comparison is exact and case-sensitive, so "buildinfo" falls through to the inner
			// object.
			if (configurationString == "NodeID") return calvirix.tW.n();
			else if (configurationString == "BuildInfo") return "16.0.8479";
			else if (configurationString == "MajorVersion") return "16";
			else if (configurationString == "LicenseInfo") return calvirix.nt.F(25, typeof(Fdmsomahadetailrecord), rtk, "");
			
			// A setting that starts with UseFIPSCompliantAPI, ignoring case and leading
			// whitespace, and contains '=' after its first character is passed to calvirix.nt.U
			// with the key first; " usefipscompliantapi=true" matches, while a bare
			// "UseFIPSCompliantAPI" does not.
			if (configurationString != null &&
			    configurationString.TrimStart(System.Array.Empty<char>()).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) &&
				configurationString.IndexOf('=') > 0
			) {
				calvirix.nt.U(rtk);
			}
			
			// Every name not answered above runs RTKCheck before the inner object handles it, and
			// a null configurationString also reaches the inner object.
			RTKCheck();
			try { return this.obj.j(configurationString); }
			catch (calvirix.ru ex) { throw new SyneLioFdmsomahadetailrecordException(ex); }
		}

		/// <summary>
		/// Obtains the CCFDMSOmahaDetailRecord Aggregate from the current object.
		/// </summary>
		/// <returns>Returns the CCFDMSOmahaDetailRecord Aggregate.</returns>
		public string GetDetailAggregate()
		{
			// Because RTKCheck precedes the call, whichever of Config, GetDetailAggregate,
			// ParseAggregate or Reset runs first performs the one-time check.
			RTKCheck();
			try { return this.obj.F(); }
			catch (calvirix.ru ex) { throw new SyneLioFdmsomahadetailrecordException(ex); }
		}

		/// <summary>
		/// Parses the CCFDMSOmahaDetailRecord Aggregate to set the FDMSOmahaDetailRecord properties.
		/// </summary>
		/// <param name="aggregate">The aggregate to parse.</param>
		public void ParseAggregate(string aggregate)
		{
			RTKCheck();
			// Null or malformed input is left for the inner object to handle; its ru errors come
			// back as SyneLioFdmsomahadetailrecordException.
			try { this.obj.qp(aggregate); }
			catch (calvirix.ru ex) { throw new SyneLioFdmsomahadetailrecordException(ex); }
		}

		/// <summary>
		/// Resets the FDMSOmahaDetailRecord properties to their default values.
		/// </summary>
		public void Reset()
		{
			RTKCheck();
			// Only the inner object's state is reset; rtk, the OnError handlers and InvokeThrough
			// on this component are left as they are.
			try { this.obj.z(); }
			catch (calvirix.ru ex) { throw new SyneLioFdmsomahadetailrecordException(ex); }
		}

		
	}

	/// <summary>
	/// LicenseProvider named by the attribute on Fdmsomahadetailrecord; LicenseManager.Validate
	/// reaches GetLicense with the current license context.
	/// </summary>
	internal sealed class FdmsomahadetailrecordExtraValues : LicenseProvider
	{
		/// <summary>
		/// A null context yields null. At runtime a saved key wins: it becomes a calvirix.nm
		/// license and is also written into the instance's RuntimeLicense. Otherwise a non-null key
		/// from calvirix.nt.h is saved in the context, and a calvirix.nm built from null is
		/// returned.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			calvirix.nm lic = null;
			if (context == null) return null;

			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				string key = null;
				try {
					// A SecurityException leaves key null, so the lookup falls through to the path
					// that does not use a saved key.
					key = context.GetSavedLicenseKey(type, null);
				} catch (System.Security.SecurityException)
				{
				}
				if (key != null)
				{
					// The key is encoded with the platform default encoding and a NUL character
					// appended, so key "AB" becomes the three bytes 41 42 00 on an
					// ASCII-compatible code page.
					lic = new calvirix.nm(System.Text.Encoding.Default.GetBytes(key + "\0"));
					// instance must be an Fdmsomahadetailrecord: another type fails this cast, and
					// a null instance fails on the next line.
					var itmp = (Fdmsomahadetailrecord)instance;
					itmp.RuntimeLicense = key;
				}
				if (lic != null)
					return lic;
			}
			// lic is always null at this point, since a non-null one was returned above.
			if (lic == null)
			{
				string key = null;
				int crypto_mode = 0;
				try {
					key = calvirix.nt.h(25, type, ref crypto_mode);
				} catch (Exception)
				{
				}
				// Saving the key lets a context that stores keys return it later through
				// GetSavedLicenseKey.
				if (key != null)
					context.SetSavedLicenseKey(type, key);
			}
			// Returned whether or not a key was found, so for a non-null context GetLicense never
			// returns null and Validate does not throw LicenseException for this type.
			return new calvirix.nm(null);
		}
	}
}
