/*
 * Wraps a calvirix backend object as a designer-aware Component: the constructor creates the
 * backend, writes a starting value for every property and then runs one of three license checks.
 * Each public property forwards its get and set to a pair of backend calls and turns backend
 * calvirix.ru errors into SyneLioFdmsrcdetailrecordException. Config, GetDetailAggregate,
 * ParseAggregate and Reset also call RTKCheck before using the backend; Config skips it for the
 * keys it answers itself. Errors reach callers through the OnError event, whose handlers run
 * directly or are posted to the InvokeThrough context while the firing thread waits. Dispose
 * releases the stored License and the backend before the base Component cleanup runs.
 */
using System;
using calvirix;
using System.ComponentModel;

namespace IxraRa.SyneLio
{
	/// <summary>
	/// LicenseManager.Validate reads this attribute to pick the provider that checks this type, and
	/// DefaultEvent makes OnError the event a designer opens first.
	/// </summary>
	[LicenseProvider(typeof(FdmsrcdetailrecordExtraValues))]
	[DefaultEvent("OnError")]
	public class Fdmsrcdetailrecord : Component, WKJ
	{
		/// <summary>
		/// Handlers receive this component as sender and an args object carrying the error code,
		/// description and, when raised by FireError, the backend charset.
		/// </summary>
		public delegate void OnErrorHandler(object sender, FdmsrcdetailrecordErrorEventArgs e);
		
		# region Redirect Backend
		/// <summary>
		/// Private key for LicenseManager.LockContext and UnlockContext, so only this class can
		/// unlock the license context it locks during validation.
		/// </summary>
		private static readonly object licenseManagerLock = new object();

		#region HttpContext (get)
		/// <summary>
		/// When non-null, GetHttpContext returns this value instead of calling GetHttpContextBase.
		/// </summary>
		private static object httpCtx = null;
		/// <summary>
		/// Any exception thrown while looking up the context is swallowed and reported as null, so
		/// the constructor's license branch choice never throws from here.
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
		/// <summary>
		/// Returns null in this code, so GetHttpContext yields null unless httpCtx has been set.
		/// </summary>
		private static object GetHttpContextBase()
		{
			return null;
		}
		#endregion
		# endregion


		// namespaced default constructor
		public Fdmsrcdetailrecord() : this(null, null)
		{
		}

		// namespaced instance constructor with runtime license key
		public Fdmsrcdetailrecord(string rtk) : this(null, rtk)
		{
		}

		// namespaced instance constructor
		public Fdmsrcdetailrecord(IContainer container) : this(container, null)
		{
		}

		//  Initializes implementation and grabs resources.
		private calvirix.WGv obj;
		/// <summary>
		/// Lock object shared with the backend (passed to its constructor) and taken by InvokeEvent
		/// while it waits for a posted handler to finish.
		/// </summary>
		private object syncObj;

		/// <summary>
		/// Runtime license key; null until supplied to a constructor, set through RuntimeLicense,
		/// or derived and cached by the RuntimeLicense getter.
		/// </summary>
		private string rtk;
		/// <summary>
		/// License returned by LicenseManager.Validate on the plain validation path; MyDispose
		/// disposes and clears it.
		/// </summary>
		private License lob;
		/// <summary>
		/// Becomes true after nt.l returns without throwing, so later RTKCheck calls skip it; if
		/// nt.l throws, the flag stays false and the next call retries.
		/// </summary>
		private bool rtk_pass = false;
		
		// namespaced instance constructor with runtime license key
		public Fdmsrcdetailrecord(IContainer container, string rtk)
		{
			// Registering with the container lets the container dispose this component along with
			// its other members.
			if (container != null) container.Add(this);
			try
			{
				// syncObj has to exist before the backend is built, because the backend
				// constructor receives it.
				syncObj = new object();
				obj = new calvirix.WGv(this, syncObj);
				obj.V("SyneLio");
				((calvirix.rP)obj).E("8479");
				// Each value written below matches the DefaultValue attribute of the matching
				// property (for example 1 for CardExpMonth, 2000 for CardExpYear, "0" for
				// SettlementAmount), so a new instance reads as unchanged in a designer.
				obj.Z(""); // set ApprovalCode
				obj.Rf(""); // set ArrivalDate
				obj.n((int)FdmsrcdetailrecordCardEntryDataSources.edsTrack1); // set CardEntryDataSource
				obj.k(1); // set CardExpMonth
				obj.w(2000); // set CardExpYear
				obj.RB(""); // set CardholderName
				obj.R(""); // set CardNumber
				obj.Rk(""); // set CashBack
				obj.RC(""); // set DepartureDate
				obj.RI(1); // set Duration
				obj.RE(""); // set ECI
				obj.Rw(""); // set FolioNumber
				obj.Rq(false); // set HotelNoShow
				obj.p((int)FdmsrcdetailrecordIndustryTypes.fitRcUnknown); // set IndustryType
				obj.B(0); // set InstallmentCount
				obj.o(0); // set InstallmentNumber
				obj.RA((int)FdmsrcdetailrecordLodgingChargeTypes.lctLodging); // set LodgingChargeType
				obj.Ro(""); // set LodgingPhoneNumber
				obj.RR(""); // set MerchantServicePhone
				obj.Rv(""); // set MerchantURL
				obj.u(""); // set OrderNumber
				obj.Rn(1); // set ProgramIndicator
				obj.d(""); // set ReferenceNumber
				obj.RS(""); // set RoomNumber
				obj.RX(""); // set RoomRate
				obj.Rp(""); // set RoomTax
				obj.Y("0"); // set SettlementAmount
				obj.J(""); // set STAN
				obj.A(""); // set TotalAuthorizedAmount
				obj.C((int)FdmsrcdetailrecordTransactionTypes.fttNotSet); // set TransactionType
			}
			catch(calvirix.ru exc)
			{
			}

			// A key supplied by the caller takes precedence; next comes validation under a
			// substituted license context when a context object is found at runtime; otherwise
			// plain LicenseManager validation runs.
			if (rtk != null)
			{
				this.rtk = rtk;
				// Passes the supplied key to nt.l right away, so the first later RTKCheck call
				// does nothing.
				RTKCheck();
			}
			else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
			{
				// CurrentContext is process-wide, so the swap and restore are done under a lock on
				// the LicenseManager type to keep other threads from interleaving.
				lock (typeof(LicenseManager))
				{
					// Saved so the finally block can restore whatever context was active before
					// the swap.
					LicenseContext currlc = LicenseManager.CurrentContext;
					try
					{
						LicenseManager.CurrentContext = new calvirix.nb();
						// Locking right after the swap stops other code from replacing the
						// substituted context while Validate runs.
						LicenseManager.LockContext(licenseManagerLock);
						// The License returned here is not kept in lob, and any validation
						// exception is caught by the empty handler below, so construction
						// continues.
						LicenseManager.Validate(typeof(Fdmsrcdetailrecord), this);
					}
					catch (System.Exception e)
					{
					}
					finally
					{
						// Must come before restoring CurrentContext, because LicenseManager
						// refuses to change the context while it is locked.
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = currlc;
					}
				}
			}
			else
			{
				// Runs outside any try block, so a LicenseException thrown by Validate propagates
				// out of the constructor; a returned License is kept for disposal.
				lob = LicenseManager.Validate(typeof(Fdmsrcdetailrecord), this);
			}
		}

		//  Gets the version number. Runtime Only
		[ParenthesizePropertyName(true)]
		[Editor("IxraRa.SyneLio.AboutFdmsrcdetailrecordTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")][DefaultValue("Contoso SDK 2016 - www.contoso.example")]
		[Description("Information about the component. Click to visit the product web page.")]
		public string About
		{
			// Always returns the same fixed string regardless of state.
			get
			{

				return "Contoso SDK 2016 [Build 8479]";
			}
			// Assignments are accepted and discarded.
			set
			{
			}
		}

		#region Redirect Code
		/// <summary>
		/// Called by the constructor when a key is given and at the start of Config,
		/// GetDetailAggregate, ParseAggregate and Reset.
		/// </summary>
		private void RTKCheck()
		{
			if (!rtk_pass)
			{
				nt.l(40, typeof(Fdmsrcdetailrecord), rtk);
				rtk_pass = true;
			}
		}
		#endregion
		#region Dispose
		/// <summary>
		/// lob is set to null after disposal, so a repeated call does not dispose the License
		/// twice.
		/// </summary>
		private void MyDispose()
		{
			if (lob != null)
			{
				lob.Dispose();
				lob = null;
			}
			if (obj != null) obj.Dispose();
		}

		/// <summary>
		/// The finally block makes base.Dispose run even if disposing the License or the backend
		/// throws.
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
		#endregion


		/// <summary>
		/// Backing delegate for OnError; the add and remove accessors replace it atomically, and
		/// FireError and ReportEventError invoke it.
		/// </summary>
		private OnErrorHandler afb;
		//  UD Event to support VB6 'Protected' events
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError
		{
			// Lock-free combine: read afb, build the combined delegate, and store it only if afb
			// still equals the value read. If another thread changed afb in between,
			// CompareExchange returns that newer value, the check fails and the loop retries by
			// combining with it.
			add
			{
				OnErrorHandler prev;
				OnErrorHandler accessedPrev;
				accessedPrev = afb;
				do
				{
					prev = accessedPrev;
					OnErrorHandler newEvent = (OnErrorHandler)Delegate.Combine(prev, value);
					accessedPrev = System.Threading.Interlocked.CompareExchange(ref afb, newEvent, prev);
				} while (accessedPrev != prev);
			}
			// Same compare-and-swap loop as add; removing a handler that was never added leaves
			// the list unchanged and the exchange succeeds on the first pass.
			remove
			{
				OnErrorHandler prev;
				OnErrorHandler accessedPrev;
				accessedPrev = afb;
				do
				{
					prev = accessedPrev;
					OnErrorHandler newEvent = (OnErrorHandler)Delegate.Remove(prev, value);
					accessedPrev = System.Threading.Interlocked.CompareExchange(ref afb, newEvent, prev);
				} while (accessedPrev != prev);
			}
		}

		//  UD Method to support VB6 'Protected' methods
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description)
		{
			// With no subscribers nothing is built or raised, so the backend gets no error report.
			if (afb != null)
			{
				FdmsrcdetailrecordErrorEventArgs e = new FdmsrcdetailrecordErrorEventArgs();
				// Unlike ReportEventError, this path also fills Charset from the backend.
				e.Charset = ((calvirix.rP)obj).Z();
				e._ErrorCode = errorCode;
				e._Description = description;
				try
				{
					// Posts the event only when a context is set and is not the current thread's
					// context; InvokeEvent blocks until the posted call finishes, so posting to
					// the current context could leave the thread waiting on itself.
					if (invoker != null && !Object.ReferenceEquals(invoker, System.Threading.SynchronizationContext.Current))
					{
						InvokeEvent(afb, e);
					}
					else afb(this, e);
				}
				catch (Exception ex)
				{
					// A handler exception, including one rethrown by InvokeEvent, is wrapped with
					// code -1 and its message appended, then handed to the backend through Q
					// instead of propagating to the FireError caller.
					calvirix.ru cex = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((calvirix.rP)obj).Q(cex);
				}
			}
		}

		/// <summary>
		/// Raises OnError from a backend exception's code and description, directly on the calling
		/// thread, without Charset and without catching exceptions thrown by handlers.
		/// </summary>
		private void ReportEventError(calvirix.ru ce)
		{
			if (afb != null)
			{
				FdmsrcdetailrecordErrorEventArgs e = new FdmsrcdetailrecordErrorEventArgs();
				e._ErrorCode = ce.u();
				e._Description = ce.F();
				afb(this, e);
			}
		}


		/// <summary>
		/// Null by default; while null, FireError calls handlers on the thread that fires the
		/// event.
		/// </summary>
		private System.Threading.SynchronizationContext invoker;
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[Browsable(true)][DefaultValue(null)]
		public System.Threading.SynchronizationContext InvokeThrough
		{
			get { return invoker; }
			set { invoker = value;}
		}

		/// <summary>
		/// Makes a posted handler call synchronous: posts to invoker, then calls
		/// calvirix.rL.L(syncObj, 10) in a loop until the posted callback sets finished. Holding
		/// syncObj for the whole wait means only one marshaled event from this component is in
		/// flight at a time.
		/// </summary>
		private void InvokeEvent(System.Delegate onEventDelegate, object onEventArgs)
		{
			lock (syncObj)
			{
				bool finished = false;
				Exception error = null;
				invoker.Post(delegate(object obj)
				{
					try
					{
						// DynamicInvoke passes this component and the args in the same order as
						// the OnErrorHandler signature.
						onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
					}
					catch (Exception ex) {
						// DynamicInvoke wraps handler exceptions in TargetInvocationException;
						// unwrapping hands the caller the handler's own exception.
						error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
					}
					finally {
						// Set in finally so the wait loop ends even when the handler throws.
						finished = true;
					}
				}, null);
				while (!finished)
				{
					calvirix.rL.L(syncObj, 10);
				}
				// Rethrows the handler's exception on the firing thread, where FireError's catch
				// wraps it.
				if (error != null) throw error;
			}
		}

		// Gets or sets an object that can be used to synchronize access to this component
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[Browsable(false)]
		public object SyncRoot
		{
			get {
				// Both accessors go straight to the backend; this class keeps no copy of the sync
				// root.
				return ((calvirix.rP)obj).R();
			}
			set {
				obj.I(value);
			}
		}


		//  Runtime license key (derived automatically from the development license).
		[Description("Runtime license key (derived automatically from the development license).")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		public string RuntimeLicense
		{
			get
			{
				// A stored non-empty key is returned without consulting nt.
				if (rtk != null && rtk.Length > 0) return rtk;
				else
				{
					try
					{
						int tag = 0;

						// Derives a key with nt.h and caches it in rtk, so once a non-empty key is
						// obtained, later reads return it without calling nt.h again.
						rtk = calvirix.nt.h(40, typeof(Fdmsrcdetailrecord), ref tag);
					}
					catch(System.Exception) {}
					// If derivation throws or yields null, callers get an empty string rather than
					// null.
					return rtk ?? "";
				}
			}
			set
			{
				// Null or empty values leave the current key in place, so assigning "" does not
				// clear it.
				if (value != null && value.Length > 0)
				{
					rtk = value;
				}
				// "-" clears the key: the check above first stores "-", then this line replaces it
				// with null, so the next get derives a key again.
				if (value == "-") rtk = null;
			}
		}



		//  Approval code of the Voice/Force transaction to be sent for settlement.
		[Description("Approval code of the Voice/Force transaction to be sent for settlement.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string ApprovalCode
		{
			// Every property below follows the same pattern: read or write the backend field, and
			// rethrow backend errors as SyneLioFdmsrcdetailrecordException so callers see a
			// single exception type.
			get
			{
				try
				{
					return obj.s();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.Z(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  The arrival date of the guest.
		[Description("The arrival date of the guest.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string ArrivalDate
		{
			get
			{
				try
				{
					return obj.Oh();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.Rf(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  This property identifies the source of the customer data.
		[Description("This property identifies the source of the customer data.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue(FdmsrcdetailrecordCardEntryDataSources.edsTrack1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public FdmsrcdetailrecordCardEntryDataSources CardEntryDataSource
		{
			get
			{
				try
				{
					// The backend stores the value as an int; casting to the enum does not check
					// that the number is a defined member.
					return (FdmsrcdetailrecordCardEntryDataSources)obj.h();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					// The enum is written as its underlying int; the backend, not this class,
					// decides whether the value is acceptable.
					obj.n((int)value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  Expiration month of the credit card specified in CardNumber .
		[Description("Expiration month of the credit card specified in CardNumber .")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue((int)1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public int CardExpMonth
		{
			get
			{
				try
				{
					return obj.J();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.k(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  Expiration year of the credit card specified in CardNumber .
		[Description("Expiration year of the credit card specified in CardNumber .")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue((int)2000)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public int CardExpYear
		{
			get
			{
				try
				{
					return obj.A();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.w(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  The name of the Cardholder.
		[Description("The name of the Cardholder.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string CardholderName
		{
			get
			{
				try
				{
					return obj.Of();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.RB(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  Customer's credit card number from the original authorization request.
		[Description("Customer's credit card number from the original authorization request.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string CardNumber
		{
			get
			{
				try
				{
					return obj.Y();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.R(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  Amount of cash that was returned to the customer.
		[Description("Amount of cash that was returned to the customer.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string CashBack
		{
			get
			{
				try
				{
					return obj.Og();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.Rk(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  The departure date of the guest.
		[Description("The departure date of the guest.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string DepartureDate
		{
			get
			{
				try
				{
					return obj.OW();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.RC(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  Length of hotel stay in days.
		[Description("Length of hotel stay in days.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue((int)1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public int Duration
		{
			get
			{
				try
				{
					return obj.OL();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.RI(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  Identifies the security level of the ECommerce transaction.
		[Description("Identifies the security level of the ECommerce transaction.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string ECI
		{
			get
			{
				try
				{
					return obj.M();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.RE(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  The Folio or Room Agreement number assigned by the hotel.
		[Description("The Folio or Room Agreement number assigned by the hotel.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string FolioNumber
		{
			get
			{
				try
				{
					return obj.OI();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.Rw(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  Indicates whether the guest did not show.
		[Description("Indicates whether the guest did not show.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue((bool)false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public bool HotelNoShow
		{
			get
			{
				try
				{
					return obj.OQ();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.Rq(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  The merchant's industry type.
		[Description("The merchant's industry type.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue(FdmsrcdetailrecordIndustryTypes.fitRcUnknown)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public FdmsrcdetailrecordIndustryTypes IndustryType
		{
			get
			{
				try
				{
					// As with CardEntryDataSource, the int from the backend is cast without
					// checking that it is a defined IndustryType.
					return (FdmsrcdetailrecordIndustryTypes)obj.L();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.p((int)value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  Total number of installments (installment transactions only).
		[Description("Total number of installments (installment transactions only).")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue((int)0)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public int InstallmentCount
		{
			get
			{
				try
				{
					return obj.Q();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.B(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  Current installment number (installment transactions only).
		[Description("Current installment number (installment transactions only).")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue((int)0)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public int InstallmentNumber
		{
			get
			{
				try
				{
					return obj.V();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.o(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  Type of charge made at a hotel.
		[Description("Type of charge made at a hotel.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue(FdmsrcdetailrecordLodgingChargeTypes.lctLodging)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public FdmsrcdetailrecordLodgingChargeTypes LodgingChargeType
		{
			get
			{
				try
				{
					// The int from the backend is cast without checking that it is a defined
					// LodgingChargeType.
					return (FdmsrcdetailrecordLodgingChargeTypes)obj.OV();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.RA((int)value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  Phone number of the property the customer stayed at.
		[Description("Phone number of the property the customer stayed at.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string LodgingPhoneNumber
		{
			get
			{
				try
				{
					return obj.Ou();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.Ro(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  The merchant's phone number, used to assist cardholders.
		[Description("The merchant's phone number, used to assist cardholders.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string MerchantServicePhone
		{
			get
			{
				try
				{
					return obj.OX();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.RR(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  The URL of the site performing the ECommerce transaction.
		[Description("The URL of the site performing the ECommerce transaction.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string MerchantURL
		{
			get
			{
				try
				{
					return obj.OO();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.Rv(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  A merchant assigned order number to uniquely reference the transaction.
		[Description("A merchant assigned order number to uniquely reference the transaction.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string OrderNumber
		{
			get
			{
				try
				{
					return obj.C();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.u(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  Indicates the reason for the charge in a hotel transaction.
		[Description("Indicates the reason for the charge in a hotel transaction.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue((int)1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public int ProgramIndicator
		{
			get
			{
				try
				{
					return obj.OJ();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.Rn(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  A value assigned by the merchant to uniquely reference a transaction and any subsequent related transactions.
		[Description("A value assigned by the merchant to uniquely reference a transaction and any subsequent related transactions.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string ReferenceNumber
		{
			get
			{
				try
				{
					return obj.n();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.d(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  The Room Number assigned by the hotel.
		[Description("The Room Number assigned by the hotel.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string RoomNumber
		{
			get
			{
				try
				{
					return obj.OT();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.RS(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  The daily room rate in a hotel transaction.
		[Description("The daily room rate in a hotel transaction.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string RoomRate
		{
			get
			{
				try
				{
					return obj.OY();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.RX(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  The daily room tax amount.
		[Description("The daily room tax amount.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string RoomTax
		{
			get
			{
				try
				{
					return obj.OA();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.Rp(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  The amount that the customer will be charged.
		[Description("The amount that the customer will be charged.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("0")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string SettlementAmount
		{
			get
			{
				try
				{
					// Amount values are exchanged as strings, and this class does no numeric
					// parsing; the starting value is "0".
					return obj.p();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.Y(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  The merchant assigned System Trace Audit Number(STAN).
		[Description("The merchant assigned System Trace Audit Number(STAN).")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string STAN
		{
			get
			{
				try
				{
					return obj.R();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.J(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  Sum total of all the original authorization and all subsequent incremental authorizations.
		[Description("Sum total of all the original authorization and all subsequent incremental authorizations.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string TotalAuthorizedAmount
		{
			get
			{
				try
				{
					return obj.k();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.A(value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}



		//  Indicates transaction type for this detail record.
		[Description("Indicates transaction type for this detail record.")]
		[Category("FDMSRcDetailRecord")]
		[DefaultValue(FdmsrcdetailrecordTransactionTypes.fttNotSet)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public FdmsrcdetailrecordTransactionTypes TransactionType
		{
			get
			{
				try
				{
					// The int from the backend is cast without checking that it is a defined
					// TransactionType.
					return (FdmsrcdetailrecordTransactionTypes)obj.u();
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
			set
			{
				try
				{
					obj.C((int)value);
				}
				catch(calvirix.ru exc)
				{
					throw new SyneLioFdmsrcdetailrecordException(exc);
				}
			}
		}

		#region Config
		/// <summary>
		/// Four keys are answered here without reaching the backend or calling RTKCheck; any other
		/// string, including null, goes through RTKCheck and then to the backend.
		/// </summary>
		public string Config(string configurationString)
		{
			if (configurationString == "NodeID")
			{
				// Returns whatever calvirix.tW.n reports; nothing is cached here.
				return calvirix.tW.n();
			}
			else if (configurationString == "BuildInfo")
			{
				return "16.0.8479";
			}
			else if (configurationString == "MajorVersion")
			{
				return "16";
			}
			else if (configurationString == "LicenseInfo")
			{
				// Passes the current rtk, which may be null when no key was set or derived.
				return nt.F(40, typeof(Fdmsrcdetailrecord), rtk, "");
			}
			else
			{
				// Matching trims leading whitespace and ignores case, and needs an '=' after
				// position 0. For example " usefipscompliantapi=true" matches and runs nt.U, while
				// a bare "UseFIPSCompliantAPI" query has no '=' and goes straight to the backend.
				if (configurationString != null && configurationString.TrimStart(new char[0]).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
				{
					calvirix.nt.U(rtk);
				}
				// Runs after the FIPS step and before the backend sees the string, for every key
				// not handled above.
				RTKCheck();
				try
				{
					// The backend interprets the string and returns the result; a backend error
					// surfaces as SyneLioFdmsrcdetailrecordException.
					return obj.j(configurationString);
				}
				catch (calvirix.ru e)
				{
					throw new SyneLioFdmsrcdetailrecordException(e);
				}
			}
		}
		#endregion

		public string GetDetailAggregate()
		{
			// Runs RTKCheck before reading from the backend, like the other backend-facing
			// methods.
			RTKCheck();
			try
			{
				// The returned string is built by the backend through T; this class adds no
				// formatting.
				return obj.T();
			}
			catch(calvirix.ru exc)
			{
				throw new SyneLioFdmsrcdetailrecordException(exc);
			}
		}

		/// <summary>
		/// Loads field values from an aggregate string. A malformed string raises
		/// SyneLioFdmsrcdetailrecordException.
		/// </summary>
		public void ParseAggregate(string aggregate)
		{
			// RTKCheck runs even when the string turns out to be malformed, since it comes before
			// the backend call.
			RTKCheck();
			try
			{
				obj.E(aggregate);
			}
			catch(calvirix.ru exc)
			{
				throw new SyneLioFdmsrcdetailrecordException(exc);
			}
		}

		//  Resets all inputs to their default values.
		public void Reset()
		{
			// Like the other methods, runs RTKCheck first; the reset itself is done by the backend
			// through g.
			RTKCheck();
			try
			{
				obj.g();
			}
			catch(calvirix.ru exc)
			{
				throw new SyneLioFdmsrcdetailrecordException(exc);
			}
		}
	}
}
