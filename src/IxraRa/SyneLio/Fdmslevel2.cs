/*
 * Component that holds addendum fields (card types, amounts, shipping and merchant data) and
 * exposes them as designer-visible properties. Each addendum property forwards to a calvirix.ZC
 * inner object and rethrows its calvirix.ru errors as SyneLioFdmslevel2Exception. The constructor
 * builds the inner object and seeds every field. It then validates a license, either from an
 * explicit runtime key or through LicenseManager and Fdmslevel2ExtraValues. Config, GetAddendum
 * and Reset call RTKCheck first. Errors reach subscribers through OnError, which is posted to
 * InvokeThrough's context when that context differs from the caller's.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Threading;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace IxraRa.SyneLio
{
	/// <summary>
	/// LicenseManager.Validate finds Fdmslevel2ExtraValues through this attribute and uses it to
	/// obtain the license for this type.
	/// </summary>
	[LicenseProvider(typeof(Fdmslevel2ExtraValues))]
	[DefaultEvent("OnError")]
	public class Fdmslevel2 : Component, calvirix.WKL
	{
        /// <summary>
        /// LockContext and UnlockContext must receive this same object, or the temporarily swapped
        /// context cannot be unlocked afterwards.
        /// </summary>
        private static readonly object licenseManagerLock = new object();
        /// <summary>
        /// GetHttpContext checks this first; when it is null, GetHttpContextBase supplies the
        /// value.
        /// </summary>
        private static object httpCtx = null;

        /// <summary>
        /// Inner object holding every field value; all property and method wrappers forward to it.
        /// </summary>
        private calvirix.ZC obj;
		/// <summary>
		/// Lock handed to the inner object at construction and also taken by InvokeEvent while it
		/// waits for a posted handler.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Runtime key: given to the constructor, set through RuntimeLicense, or derived by its
		/// getter.
		/// </summary>
		private string rtk;
		/// <summary>
		/// License returned by LicenseManager.Validate on the plain path; MyDispose disposes it.
		/// </summary>
		private System.ComponentModel.License lob;
		private OnErrorHandler onErrorHandlers;
		/// <summary>
		/// Context that event calls are marshaled to; when null, handlers run on the raising
		/// thread.
		/// </summary>
		private SynchronizationContext invoker;

        /// <summary>
        /// Any exception while obtaining the context is swallowed and reported as null, which sends
        /// the constructor to its plain LicenseManager.Validate branch.
        /// </summary>
        private static object GetHttpContext()
        {
            try
            {
                return httpCtx ?? GetHttpContextBase();
            }
            catch
            {
                return null;
            }
        }

        private static object GetHttpContextBase()
        {
            return null;
        }
		
				// Constructors
		//--------------
		public Fdmslevel2() : this(null, null) {}
		public Fdmslevel2(string rtk) : this(null, rtk) {}
		public Fdmslevel2(IContainer container) : this(container, null) {}
		/// <summary>
		/// Set after the first successful RTKCheck, so the key check runs at most once per
		/// instance.
		/// </summary>
		private bool rtk_pass = false;

		/// <summary>
		/// The component is added to the container first, so the container owns its disposal.
		/// calvirix.ru thrown during setup is swallowed, and the licensing steps below still run.
		/// </summary>
		public Fdmslevel2(IContainer container, string rtk)
		{
			if (container != null) container.Add(this);

			try
			{
				syncObj = new object();
				// The inner object receives this component and the shared lock, so both
				// synchronize on syncObj.
				obj = new calvirix.ZC(this, syncObj);
				((calvirix.rP)obj).V("SyneLio");
				((calvirix.rP)obj).E("8479");
				// Seeds each field through the same setters the properties use; MerchantType is
				// seeded with "0000" through Q, matching its DefaultValue attribute.
				obj.AA(0);
				obj.AP(0);
				obj.g("");
				obj.i("");
				obj.C("");
				obj.AT("");
				obj.V("");
				obj.E("");
				obj.F("");
				obj.s("");
				obj.Z("");
				obj.w("");
				obj.R("");
				obj.Q("0000");
				obj.B("");
				obj.A("");
				obj.J("");
				obj.T("");
			}
			catch (calvirix.ru) {}

			// An explicit key bypasses LicenseManager and is checked at once. Otherwise the final
			// branch stores Validate's license in lob, and Validate throws LicenseException when
			// no license is granted.
			if (rtk != null)
			{
				this.rtk = rtk;
				RTKCheck();
			}
			else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
			{
				// Locking on the LicenseManager type serializes the swap of the process-wide
				// CurrentContext. LockContext keeps other code from changing the context while
				// Validate runs.
				lock (typeof(LicenseManager))
				{
					LicenseContext tempLC = LicenseManager.CurrentContext;
					try
					{
						// calvirix.nb serves as the context only for this Validate call. Failures
						// are swallowed, so lob stays null on this path.
						LicenseManager.CurrentContext = new calvirix.nb();
						LicenseManager.LockContext(licenseManagerLock);
						LicenseManager.Validate(typeof(Fdmslevel2), this);
					}
					catch (Exception) {}
					finally
					{
						// Unlocking must come before the original context is restored, because
						// LicenseManager rejects setting CurrentContext while it is locked.
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = tempLC;
					}
				}
			}
			else lob = LicenseManager.Validate(typeof(Fdmslevel2), this);
		}


		// Properties
		//------------
		[DefaultValue("Zephyr Toolkit 2016 - www.zephyrtools.example"),
		Description("Information about the component. Click to visit the product web page."),
		ParenthesizePropertyName(true),
		Editor("IxraRa.SyneLio.AboutFdmslevel2TypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public string About
		{
			// The value is fixed, and the setter discards whatever it is given.
			get { return "Zephyr Toolkit 2016 [Build 8479]"; }
			set {}
		}

		[DefaultValue(""),
		Description("Runtime license key (derived automatically from the development license)."),
		Category("FDMSLevel2"),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense
		{
			// Returns the cached key when it is non-empty. Otherwise it asks calvirix.nt.h with
			// code 17 (the code RTKCheck and Fdmslevel2ExtraValues also use) and caches the
			// result. It returns "" when that call yields null or throws.
			get
			{
				if (rtk != null && rtk.Length > 0) return rtk;

				try
				{
					int licInfo = 0;
					rtk = calvirix.nt.h(17, typeof(Fdmslevel2), ref licInfo);
				} catch (Exception) {}

				return (rtk != null) ? rtk : "";
			}
			// Null or empty values are ignored and the current key is kept. The value "-" is first
			// stored and then cleared to null, so the next get derives a fresh key.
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
		/// rtk_pass is set only after calvirix.nt.l returns, so if that call throws, the check runs
		/// again on the next guarded call.
		/// </summary>
		private void RTKCheck()
		{
			if (!rtk_pass)
			{
				calvirix.nt.l(17, typeof(Fdmslevel2), rtk);
				rtk_pass = true;
			}
		}

		// Private Functions
		//-------------------
		private void MyDispose()
		{
			// lob is nulled after disposal so that a repeated Dispose does not dispose it twice.
			if (lob != null)
			{
				lob.Dispose();
				lob = null;
			}

			if (obj != null) obj.Dispose();
		}
		
		protected override void Dispose(bool disposing)
		{
			// base.Dispose runs even when MyDispose throws.
			try { MyDispose(); } finally { base.Dispose(disposing); }
		}
		

		// Events
		//--------
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError
		{
			// Lock-free add: combine with a snapshot and publish it with CompareExchange. If
			// another thread changed the field in the meantime, retry from that thread's value.
			add
			{
				OnErrorHandler p = onErrorHandlers;
				OnErrorHandler expected;
				do
				{
					expected = p;
					OnErrorHandler q = (OnErrorHandler)Delegate.Combine(expected, value);
					p = Interlocked.CompareExchange(ref onErrorHandlers, q, expected);
				} while (p != expected);
			}
			// Same compare-and-retry loop as add, but using Delegate.Remove; removing a handler
			// that is not subscribed leaves the list as it was.
			remove
			{
				OnErrorHandler p = onErrorHandlers;
				OnErrorHandler expected;
				do
				{
					expected = p;
					OnErrorHandler q = (OnErrorHandler)Delegate.Remove(expected, value);
					p = Interlocked.CompareExchange(ref onErrorHandlers, q, expected);
				} while (p != expected);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description)
		{
			// Nothing is built when there are no subscribers. A handler's exception, including one
			// rethrown by InvokeEvent, is wrapped in calvirix.ru with code -1 and passed to the
			// inner object's Q instead of reaching the caller.
			if (onErrorHandlers != null)
			{
				Fdmslevel2ErrorEventArgs e = new Fdmslevel2ErrorEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._ErrorCode = errorCode;
				e._Description = description;

				try
				{
					// Marshal only when a context is set and it is not the current one; calling
					// Post from that same context would otherwise wait on itself.
					if (invoker != null && (invoker != SynchronizationContext.Current))
					{
						InvokeEvent(onErrorHandlers, e);
					}
					else onErrorHandlers(this, e);
				}
				catch (Exception ex)
				{
					calvirix.ru x = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((calvirix.rP)obj).Q(x);
				}
			}
		}

		/// <summary>
		/// Works like FireError but sets no Charset and does no marshaling; handlers run directly
		/// and their exceptions propagate to the caller.
		/// </summary>
		private void ReportEventError(calvirix.ru ce)
		{
			if (onErrorHandlers != null)
			{
				Fdmslevel2ErrorEventArgs e = new Fdmslevel2ErrorEventArgs();
				e._ErrorCode = ce.u();
				e._Description = ce.F();
				onErrorHandlers(this, e);
 			}
		}
		

		// Event Invocation
		// ---------------------
		[Description("If set to a valid Control, all event calls are synchronized through it."),
		DefaultValue((string)null),
		Browsable(true)]
		public SynchronizationContext InvokeThrough
		{
			get { return invoker; }
			set { invoker = value; }
		}

		/// <summary>
		/// Posts the handler call to invoker, then loops on calvirix.rL.L(syncObj, 10) until the
		/// callback sets finished, so the caller blocks as it would with Send. DynamicInvoke wraps
		/// handler exceptions in TargetInvocationException; the inner exception is unwrapped so
		/// callers see the handler's own error.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
		{
			lock(syncObj)
			{
				bool finished = false;
				Exception error = null;
				invoker.Post(new SendOrPostCallback(delegate(object obj)
				{
					try
					{
						onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
					}
					catch (Exception ex) { error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; }
					finally { finished = true; }
				}), null);

				while (!finished) calvirix.rL.L(syncObj, 10);
				// The handler's exception resurfaces on the calling thread, where FireError
				// catches it.
				if (error != null) throw error;
			}
		}
		
		// Public Members
		//----------------
		[Browsable(false),
		Description("Gets or sets an object that can be used to synchronize access to this component."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot
		{
			// Reads go through the rP interface's R() and writes go through obj.I, two different
			// inner members.
			get { return ((calvirix.rP)obj).R(); }
			set { obj.I(value); }
		}


		// Addendum Info Properties
		//--------------------------
		[DefaultValue(Fdmslevel2CardTypes.fctUnknown),
		Description("The card type for which a Level 2 or Level 3 addendum will be created."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Fdmslevel2CardTypes CardType
		{
			get
			{
				// The int is cast straight to the enum, so a value the enum does not define comes
				// back without error.
				try { return (Fdmslevel2CardTypes)(obj.B()); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				// Every property wraps errors from the inner object in
				// SyneLioFdmslevel2Exception, so callers see only the public exception type.
				try { obj.AA((int)(value)); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		[DefaultValue(Fdmslevel2CommercialCardTypes.fccNotCommercial),
		Description("Indicates the type of commercial card being settled."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Fdmslevel2CommercialCardTypes CommercialCardType
		{
			get
			{
				try { return (Fdmslevel2CommercialCardTypes)(obj.Rw()); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.AP((int)(value)); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		[DefaultValue(""),
		Description("Country the goods are to be shipped to."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string DestinationCountry
		{
			get
			{
				// Reads go through RE and writes through g. The constructor's obj.g("") seed
				// follows this setter path, so keep the seed list and these setters in step when
				// either changes.
				try { return obj.RE(); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.g(value); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		[DefaultValue(""),
		Description("State or province to which the goods are to be shipped."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string DestinationState
		{
			get
			{
				try { return obj.Rk(); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.i(value); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		[DefaultValue(""),
		Description("The zip code to which the commodity was shipped."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string DestinationZip
		{
			get
			{
				try { return obj.J(); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.C(value); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		[DefaultValue(""),
		Description("Amount of any discount subtracted from the line item totals."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string DiscountAmount
		{
			get
			{
				try { return obj.C(); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.AT(value); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		[DefaultValue(""),
		Description("Duty fees (if any) for imported goods."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string DutyAmount
		{
			get
			{
				try { return obj.u(); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.V(value); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		[DefaultValue(""),
		Description("Shipping charges associated with this transaction."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string FreightAmount
		{
			get
			{
				try { return obj.d(); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.E(value); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		[DefaultValue(""),
		Description("Portion of the FreightAmount that is tax."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string FreightTaxAmount
		{
			get
			{
				try { return obj.w(); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.F(value); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		[DefaultValue(""),
		Description("Rate used to calculate the FreightTaxAmount ."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string FreightTaxRate
		{
			get
			{
				try { return obj.n(); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.s(value); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		[DefaultValue(""),
		Description("Customer Reference Identifier."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string InvoiceNumber
		{
			get
			{
				try { return obj.p(); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.Z(value); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		[DefaultValue(""),
		Description("Merchant Reference Number."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string MerchantReference
		{
			get
			{
				try { return obj.o(); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.w(value); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		[DefaultValue(""),
		Description("Merchant's government tax Id number."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string MerchantTaxId
		{
			get
			{
				try { return obj.Rv(); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.R(value); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		/// <summary>
		/// "0000" matches the constructor's obj.Q("0000") seed.
		/// </summary>
		[DefaultValue("0000"),
		Description("MasterCard merchant classification code."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string MerchantType
		{
			get
			{
				try { return obj.RR(); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.Q(value); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		[DefaultValue(""),
		Description("Date of the order in YYMMDD format."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string OrderDate
		{
			get
			{
				// Stored and returned exactly as given; this wrapper does no YYMMDD format check.
				try { return obj.k(); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.B(value); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		[DefaultValue(""),
		Description("Used to identify the purchase."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string PurchaseIdentifier
		{
			get
			{
				try { return obj.Y(); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.A(value); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		[DefaultValue(""),
		Description("Zip code the goods are being shipped from."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ShippedFromZip
		{
			get
			{
				try { return obj.Z(); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.J(value); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}

		[DefaultValue(""),
		Description("Sales tax charged in addition to the original TransactionAmount ."),
		Category("FDMSLevel2"),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TaxAmount
		{
			get
			{
				try { return obj.A(); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
			set
			{
				try { obj.T(value); }
                catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
			}
		}
		
	
		// Config Methods
		//----------------
		public string Config(string configurationString)
		{
			// Four fixed names are answered locally, skipping RTKCheck and the inner object. These
			// comparisons are exact and case-sensitive.
			if (configurationString == "NodeID")
				return calvirix.tW.n();
			else if (configurationString == "BuildInfo")
				return "16.0.8479";
			else if (configurationString == "MajorVersion")
				return "16";
			else if (configurationString == "LicenseInfo")
				return calvirix.nt.F(17, typeof(Fdmslevel2), rtk, "");

            // A setting that starts with UseFIPSCompliantAPI first passes rtk to calvirix.nt.U and
            // then still goes to the inner object below. The match ignores case and leading
            // whitespace and needs '=' after position 0. Example: " usefipscompliantapi=true"
            // matches, but "=UseFIPSCompliantAPI" does not.
            if (configurationString != null && configurationString.TrimStart(new Char[] {}).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && (configurationString.IndexOf('=') > 0))
			{
				calvirix.nt.U(rtk);
			}

			// Every other string, null included, passes the one-time key check and is then handed
			// to obj.j.
			RTKCheck();

			try
			{
				string toReturn = obj.j(configurationString);
				return toReturn;
			}
            catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
		}


		// Method Wrappers
		//-----------------
		public string GetAddendum()
		{
			RTKCheck();

			// The parameterless R() is a different inner member from the R(string) setter that
			// MerchantTaxId uses.
			try { return obj.R(); }
            catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
		}

		public void Reset()
		{
			RTKCheck();

			// The parameterless E() is a different inner member from the E(string) setter that
			// FreightAmount uses.
			try { obj.E(); }
            catch (calvirix.ru x) { throw new SyneLioFdmslevel2Exception(x); }
		}
		
		
		// Delegates
		//-----------
		public delegate void OnErrorHandler(object sender, Fdmslevel2ErrorEventArgs e);
	}
}
