/*
 * Wraps a single record of card-transaction fields in a designer-friendly Component, with a
 * license provider and an error-event argument type alongside it. Ptechdetailrecord keeps every
 * field value inside the object in obj: each property getter and setter forwards to one method on
 * it and rethrows calvirix.ru as SyneLioPtechdetailrecordException. The constructor seeds obj with
 * defaults and then obtains a license by one of three paths. Config, GetDetailAggregate,
 * ParseAggregate and Reset call RTKCheck before forwarding to obj. Errors reach callers through
 * the OnError event, optionally posted through a SynchronizationContext, with syncObj shared
 * between obj and InvokeEvent.
 */
namespace IxraRa.SyneLio {
using System;
using System.ComponentModel;

using System.Threading;


/// <summary>
/// At runtime this provider wraps a key saved in the LicenseContext; otherwise it asks
/// calvirix.nt.h for a key, saves any result into the context, and still returns a calvirix.nm
/// built from null rather than returning null.
/// </summary>
internal sealed class PtechdebitExtraValues : System.ComponentModel.LicenseProvider {
  public override System.ComponentModel.License
    GetLicense(System.ComponentModel.LicenseContext context, System.Type type, 
    object instance, bool allowExceptions) {
    // mL stays null unless a saved runtime key is found.
    calvirix.nm mL = null;
    // With no context there is nothing to read or save, so the method returns no license at all.
    if (context == null) return null;
    // Only runtime usage reads the saved key; design-time usage goes straight to the
    // key-generation step below.
    if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
      string s = null;
      try {
        // A SecurityException is swallowed, so a restricted context behaves as if no key were
        // saved.
        s = context.GetSavedLicenseKey(type, null);
      } catch (System.Security.SecurityException) { 
      }
      if (s != null) {
        // The key text gets a trailing '\0' before encoding with the platform default encoding;
        // under a single-byte encoding, "AB" becomes the three bytes for 'A', 'B' and 0.
        mL = new calvirix.nm(System.Text.Encoding.Default.GetBytes(s + '\0'));
        // The component instance receives the saved key, so its RuntimeLicense property reports
        // the same text.
        Ptechdebit C = (Ptechdebit)instance;
        C.RuntimeLicense = s;        
      }
      // When a saved key was found, the method ends here and the generation step below is skipped.
      if (mL != null) return mL;
    }
    // This block is reached at design time, or at runtime when no key was saved; any exception
    // from calvirix.nt.h is swallowed.
    if (mL == null) {
      string lok = null;
      int RD = 0;
      try {
        // RD is passed by reference, but its value is not read afterwards.
        lok = calvirix.nt.h(50, type, ref RD);
      } catch (System.Exception) {}
      // A generated key is stored in the context so that later runtime calls can find it through
      // GetSavedLicenseKey.
      if (lok != null) context.SetSavedLicenseKey(type, lok);
    }
    return new calvirix.nm(null);
  }
}
/// <summary>
/// Carries an error code and text to OnError handlers; the fields are internal, so only this
/// assembly fills them, and the public properties are read-only.
/// </summary>
public class PtechdetailrecordErrorEventArgs : System.EventArgs 
{
	public int     ErrorCode {
		get { return  _ErrorCode; }
	}
	public string     Description {
		get { return  _Description; }
	}
	/// <summary>
	/// FireError fills this from obj; ReportEventError leaves it null.
	/// </summary>
	internal string Charset = null;
	internal int _ErrorCode = 0;
	internal string _Description = null;
}


/// <summary>
/// Names its license provider through this attribute, which the LicenseManager.Validate calls in
/// the constructor rely on.
/// </summary>
[System.ComponentModel.LicenseProvider(typeof(PtechdetailrecordExtraValues))]
[DefaultEvent("OnError")]
public class Ptechdetailrecord : System.ComponentModel.Component, calvirix.WaC 
{

  /// <summary>
  /// A private token for LockContext and UnlockContext; both calls must pass the same object, or
  /// UnlockContext throws.
  /// </summary>
  private static readonly object licenseManagerLock = new object();

  /// <summary>
  /// A cached context object that GetHttpContext prefers when it is non-null.
  /// </summary>
  private static object httpCtx = null;

  /// <summary>
  /// Any exception becomes null, so the constructor's branch test cannot throw from here.
  /// </summary>
  private static object GetHttpContext() {
    try {
      return httpCtx != null  ? httpCtx : GetHttpContextBase();
    }
    catch {
      return null;
    }
  }


  /// <summary>
  /// Always returns null, so GetHttpContext yields null unless httpCtx has been set.
  /// </summary>
  private static object GetHttpContextBase() {
    return null;
  }

  public delegate void OnErrorHandler(object sender, PtechdetailrecordErrorEventArgs e);

  /// <summary>
  /// Holds every field value of the record; all data properties and methods forward to it.
  /// </summary>
  calvirix.Wym obj;
  /// <summary>
  /// The lock object is handed to obj at construction and also guards InvokeEvent, so both share
  /// one lock.
  /// </summary>
  object syncObj;
  /// <summary>
  /// The runtime key comes from the constructor, the RuntimeLicense property, or calvirix.nt.h.
  /// </summary>
  string rtk;
  /// <summary>
  /// Holds the license returned by LicenseManager.Validate on the standard path; MyDispose disposes
  /// it.
  /// </summary>
  System.ComponentModel.License lob;
	/// <summary>
	/// The combined OnError handler list; it is null when no handler is attached.
	/// </summary>
	OnErrorHandler all;
	/// <summary>
	/// When set, FireError posts handlers through this context instead of calling them directly.
	/// </summary>
	System.Threading.SynchronizationContext invoker;

  /// <summary>
  /// The three shorter constructors pass null for the container, the key, or both, into the
  /// four-argument constructor.
  /// </summary>
  public Ptechdetailrecord() : this(null, null)
  {
  }

  public Ptechdetailrecord(string rtk) : this(null, rtk)
  {
  }
  public Ptechdetailrecord(System.ComponentModel.IContainer container) : this(container, null)
  {
  }

        /// <summary>
        /// Makes sure the calvirix.nt.l call in RTKCheck happens at most once per instance.
        /// </summary>
        private bool rtk_pass = false;
    public Ptechdetailrecord(System.ComponentModel.IContainer container, string rtk) {
    // The component joins the container first, so the container disposes it later, even if
    // licensing below throws.
    if (container != null) container.Add(this);
    try {
      syncObj = new object();
      // obj receives this component and the shared lock; the calls that follow seed defaults
      // through the same methods the property setters use, e.g. jC("0.00") for SettlementAmount,
      // jj("010101") for TransactionDate, and Q(1) and h(1) for the card expiry month and year.
      obj = new calvirix.Wym(this, syncObj);
      obj.V("SyneLio");
      obj.E("8479");
      obj.i(0);
      obj.L("");
      obj.R("");
      obj.Q(1);
      obj.h(1);
      obj.w("");
      obj.u("");
      obj.jw("");
      obj.p("");
      obj.g(0);
      obj.jX("");
      obj.je(0);
      obj.Y("");
      obj.n("");
      obj.jR(1);
      obj.jL("");
      obj.jC("0.00");
      obj.jj("010101");
      obj.ji("000000");
      obj.jm(1);
    }
    catch (calvirix.ru) {}
    // With an explicit key, the key is stored and RTKCheck runs at once, so
    // LicenseManager.Validate is not called and lob stays null.
    if (rtk != null) {
      this.rtk = rtk;
      RTKCheck();
      

    }
    else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
      
      // Locking the LicenseManager type serializes threads that swap the global CurrentContext
      // here.
      lock(typeof(System.ComponentModel.LicenseManager)) {
        // The current context is saved so it can be restored in finally.
        System.ComponentModel.LicenseContext ctx = System.ComponentModel.LicenseManager.CurrentContext;
        try {
          // A calvirix.nb context is installed and then locked so no other code can replace it
          // during Validate; Validate's result is discarded and any exception is swallowed, so
          // this path also leaves lob null.
          System.ComponentModel.LicenseManager.
            CurrentContext = new calvirix.nb();
          System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
          System.ComponentModel.LicenseManager.Validate(typeof(Ptechdetailrecord), 
            this);
        }
        catch (System.Exception) {
        }
        finally {
          // The unlock must come before the restore, because setting CurrentContext while it is
          // locked throws InvalidOperationException.
          System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
          System.ComponentModel.LicenseManager.CurrentContext = ctx;
        }
      }

    }
    else {
      // LicenseManager.Validate throws LicenseException when the provider yields no license; the
      // returned license is kept so that Dispose can release it.
      lob = System.ComponentModel.LicenseManager.Validate(typeof(Ptechdetailrecord), 
        this);

    }  
  }



  [Description("Information about the component. Click to visit the product web page.")]
  [Editor("IxraRa.SyneLio.AboutPtechdetailrecordTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  [DefaultValue("Contoso Toolkit 2016 - www.contoso-toolkit.example")]
  [ParenthesizePropertyName(true)]
  public string About {
    // The getter returns fixed text, and the setter discards any value, so designer-serialized
    // assignments have no effect.
    get { return "Contoso Toolkit 2016 [Build 8479]"; }
    set {}
  }
        


  [Description("Runtime license key (derived automatically from the development license).")]
  [Category("PTechDetailRecord")]
  [System.ComponentModel.Browsable(false)]
  [DefaultValue("")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  public string RuntimeLicense {
    get { 
      // A non-empty cached key is returned as is; otherwise one is requested from calvirix.nt.h,
      // cached, and "" is returned when none is found.
      if (rtk != null && rtk.Length > 0) return rtk;
      try {
        int n = 0;
        // Any exception from the lookup is swallowed and leaves rtk unchanged.
        rtk = calvirix.nt.h(51, typeof(Ptechdetailrecord), ref n);
      }
      catch (System.Exception) { }
      return rtk == null ? "" : rtk;
    }
    set { 
      // Null and "" are ignored, so they cannot clear the key; the literal "-" clears it, first
      // being stored and then set to null on the next line.
      if (value != null && value.Length > 0) {
        rtk = value;
      }
      if (value == "-") rtk = null;
    }
  }
  /// <summary>
  /// Passes the current rtk, possibly null, to calvirix.nt.l on the first call only; the
  /// constructor, Config and the three action methods call this.
  /// </summary>
  private void RTKCheck() {
    if (!rtk_pass) {
      calvirix.nt.l(51, typeof(Ptechdetailrecord), rtk);
      rtk_pass = true;
    }
  }

  private void MyDispose() {
    // lob is set to null after disposal, so a second Dispose skips it.
    if (lob != null) { lob.Dispose(); lob = null; }
    if (obj != null) obj.Dispose();
  }

  protected override void Dispose(bool disposing) {
    // finally makes sure base.Dispose, which removes the component from its container, runs even
    // when MyDispose throws.
    try { MyDispose(); }
    finally { base.Dispose(disposing); }
  }

  [Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError
		{
			// Lock-free subscription: combine against a snapshot, then publish with
			// CompareExchange; if another thread changed the list in between, the exchange returns
			// a different delegate and the loop retries with a fresh snapshot that includes that
			// change.
			add
			{
				OnErrorHandler priorHandler;
				OnErrorHandler newHandler;
				do
				{
					priorHandler = all; 
					newHandler = (OnErrorHandler)System.Delegate.Combine(priorHandler, value);
				} 
				while (priorHandler != System.Threading.Interlocked.CompareExchange<OnErrorHandler>(ref this.all, newHandler, priorHandler));
			}
			// Same retry loop as add; removing a handler that is not present leaves the list
			// unchanged, and removing the last one makes all null.
			remove
			{
				OnErrorHandler priorHandler;
				OnErrorHandler newHandler;
				do
				{
					priorHandler = all; 
					newHandler = (OnErrorHandler)System.Delegate.Remove(priorHandler, value);
				} 
				while (priorHandler != System.Threading.Interlocked.CompareExchange<OnErrorHandler>(ref this.all, newHandler, priorHandler));
			}
		}




	/// <summary>
	/// Does nothing when no handler is attached; handlers run through InvokeEvent only when invoker
	/// is set and differs from the caller's current context, otherwise directly on this thread.
	/// </summary>
	[EditorBrowsable (EditorBrowsableState.Never) ]
		public void FireError(int errorCode , string  description ) 
		{
			if (all != null)
			{
				PtechdetailrecordErrorEventArgs e = new PtechdetailrecordErrorEventArgs();
				// Charset is read from obj through its calvirix.rP view before any handler runs.
				e.Charset = ((calvirix.rP)obj).Z();
				e._ErrorCode = errorCode;
				e._Description = description;
				try
				{
					if ((invoker != null) && ((object)invoker != (object)System.Threading.SynchronizationContext.Current))
					{
						InvokeEvent(all, e);
					}
					else all(this, e);
				}
				catch(System.Exception ie)
				{
					// A handler exception, including one rethrown by InvokeEvent, is wrapped with
					// code -1 and its message, then passed to obj's Q method instead of
					// propagating to the caller.
					calvirix.ru ce = new calvirix.ru(ie, -1, "An unhandled error occurred in the Error event handler: " + ie.Message);
					((calvirix.rP)obj).Q(ce);
				}
			}
		}
		
		/// <summary>
		/// Unlike FireError, this calls handlers directly with no marshalling and no catch, so a
		/// handler exception propagates to the caller, and Charset stays null.
		/// </summary>
		private void ReportEventError(calvirix.ru ce) {
			if (all != null) {
				PtechdetailrecordErrorEventArgs e = new PtechdetailrecordErrorEventArgs();				
				e._ErrorCode = ce.u();
				e._Description = ce.F();
				all(this, e);
			}
		}		
        

		[Browsable(true)]
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Threading.SynchronizationContext InvokeThrough 
		{
			// Null means handlers are called directly on the raising thread.
			get { return invoker; }
			set { invoker = value; }
		}

		/// <summary>
		/// Posts the call to invoker, then holds syncObj and calls calvirix.rL.L(syncObj, 10)
		/// repeatedly until the posted callback sets finished; the handler's exception is then
		/// rethrown on the raising thread.
		/// </summary>
		private void InvokeEvent(System.Delegate onEventDelegate, object onEventArgs) 
		{			
			lock(syncObj) {
				bool finished = false;
				Exception error = null;
				invoker.Post(delegate(object obj) {
					// DynamicInvoke wraps handler exceptions in TargetInvocationException, so the
					// inner exception is unwrapped and FireError's message names the handler's own
					// error.
					try { onEventDelegate.DynamicInvoke(new System.Object[] { this, onEventArgs }); }
					catch(Exception ex) { error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; }
					finally { finished = true; }
				}, null);
				while(!finished) calvirix.rL.L(syncObj, 10);
				// The rethrow resets the exception's stack trace to this line.
				if(error != null) throw error;
			}
		}
        
        	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[Browsable(false) ] 
		[Description("Gets or sets an object that can be used to synchronize access to this component.") ]
		public object SyncRoot
		{
			get 
			{
				// The getter reads through obj's calvirix.rP view, while the setter calls obj.I
				// directly.
				return ((calvirix.rP)obj).R();
			}
			set
			{
				obj.I(value);
			}
		}
		
		/// <summary>
		/// Like each data property below, this forwards to one obj method and converts calvirix.ru
		/// into SyneLioPtechdetailrecordException; enum values cross as int casts, so an int from
		/// obj outside the enum's range still casts without error.
		/// </summary>
		[Browsable(true) ]
		[DefaultValue(PtechdetailrecordAmountStatus.asActualAmount) ]
		[Description("Indicates whether SettlementAmount has been modified from the original authorization.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public PtechdetailrecordAmountStatus AmountStatus
		{
			get 
			{
				try 
				{
					return (PtechdetailrecordAmountStatus) obj.F();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.i( (int) value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		/// <summary>
		/// The getter reads obj.x and the setter writes obj.L, the same method the constructor
		/// seeds with "".
		/// </summary>
		[Browsable(true) ]
		[DefaultValue("") ]
		[Description("The Approval code returned in the response to the authorization linked to this transaction.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ApprovalCode
		{
			get 
			{
				try 
				{
					return (String) obj.x();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.L( value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		[Browsable(true) ]
		[DefaultValue("") ]
		[Description("Indicates the source of the authorization code stored in ApprovalCode .") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string AuthSource
		{
			get 
			{
				try 
				{
					return (String) obj.g();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.R( value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		/// <summary>
		/// Stored as a plain int through obj.Q; this property has no range check of its own, and
		/// the constructor seeds it with 1.
		/// </summary>
		[Browsable(true) ]
		[DefaultValue(1) ]
		[Description("Expiration month of the credit card specified by CardNumber .") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int CardExpMonth
		{
			get 
			{
				try 
				{
					return (int) obj.C();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.Q( (int) value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		[Browsable(true) ]
		[DefaultValue(1) ]
		[Description("Expiration year of the credit card specified by CardNumber .") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int CardExpYear
		{
			get 
			{
				try 
				{
					return (int) obj.k();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.h( (int) value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		/// <summary>
		/// The getter reads obj.u while the setter writes obj.w; CardType uses those same letters
		/// the other way round.
		/// </summary>
		[Browsable(true) ]
		[DefaultValue("") ]
		[Description("Customer's credit card number from the original authorization request.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string CardNumber
		{
			get 
			{
				try 
				{
					return (String) obj.u();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.w( value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		[Browsable(true) ]
		[DefaultValue("") ]
		[Description("Type of the credit card.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string CardType
		{
			get 
			{
				try 
				{
					return (String) obj.s();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.u( value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		[Browsable(true) ]
		[DefaultValue("") ]
		[Description("Contains the returned CVV result code if it was requested.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string CVVResult
		{
			get 
			{
				try 
				{
					return (String) obj.el();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.jw( value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		[Browsable(true) ]
		[DefaultValue("") ]
		[Description("Electronic Commerce Indicator from the original authorization request.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ECI
		{
			get 
			{
				try 
				{
					return (String) obj.w();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.p( value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		/// <summary>
		/// Hidden from the property grid and from designer serialization, and the constructor does
		/// not seed it through obj.o.
		/// </summary>
		[Browsable(false) ]
		[DefaultValue(PtechdetailrecordEntryDataSources.edsTrack1) ]
		[Description("Should reflect the Entry Data Source sent in the original authorization request.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PtechdetailrecordEntryDataSources EntryDataSource
		{
			get 
			{
				try 
				{
					return (PtechdetailrecordEntryDataSources) obj.eo();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.o( (int) value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		[Browsable(true) ]
		[DefaultValue(PtechdetailrecordGoodsIndicators.giPhysicalGoods) ]
		[Description("Indicates the type of goods being sold by an e-Commerce merchant.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public PtechdetailrecordGoodsIndicators GoodsIndicator
		{
			get 
			{
				try 
				{
					return (PtechdetailrecordGoodsIndicators) obj.ee();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.g( (int) value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		[Browsable(true) ]
		[DefaultValue("") ]
		[Description("Gratuity amount for settling restaurant industry transactions.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string GratuityAmount
		{
			get 
			{
				try 
				{
					return (String) obj.eN();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.jX( value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		/// <summary>
		/// Each read builds a new PTechHotelInfo around the object returned by obj.eb, so two reads
		/// return different wrapper instances; null from obj gives null.
		/// </summary>
		[Browsable(true) ]
		[Description("Contains additional information required for the Hotel/Lodging industry.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PTechHotelInfo Hotel
		{
			get 
			{
				try 
				{
					calvirix.Wys x = obj.eb();
					return x != null ? new PTechHotelInfo(x) : null;
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			// The setter unwraps the wrapper for obj, and a null value passes null through.
			set
			{
				try 
				{
					obj.jQ( value != null ? value.Unwrap() : null );
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		/// <summary>
		/// The designer serializes Hotel only when this returns true; it calls the getter, so each
		/// check allocates a wrapper.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Never) ]
		private bool ShouldSerializeHotel( ) 
		{
		    return Hotel != null;
		}

		[Browsable(true) ]
		[DefaultValue(PtechdetailrecordIndustryTypes.pitRetail) ]
		[Description("Determines the merchant's industry type.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public PtechdetailrecordIndustryTypes IndustryType
		{
			get 
			{
				try 
				{
					return (PtechdetailrecordIndustryTypes) obj.eJ();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.je( (int) value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		[Browsable(true) ]
		[DefaultValue("") ]
		[Description("Invoice Number from the original authorization request.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string InvoiceNumber
		{
			get 
			{
				try 
				{
					return (String) obj.eF();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.Y( value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		/// <summary>
		/// Works like Hotel: the getter wraps the object from obj.eH in a new PTechLevel2, and the
		/// setter passes value.Unwrap() or null.
		/// </summary>
		[Browsable(true) ]
		[Description("Supplies extra information for Commercial or Purchasing cards.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PTechLevel2 Level2Data
		{
			get 
			{
				try 
				{
					calvirix.Wyi x = obj.eH();
					return x != null ? new PTechLevel2(x) : null;
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.jh( value != null ? value.Unwrap() : null );
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		/// <summary>
		/// Lets the designer skip serializing Level2Data when the getter returns null.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Never) ]
		private bool ShouldSerializeLevel2Data( ) 
		{
		    return Level2Data != null;
		}

		[Browsable(true) ]
		[DefaultValue("") ]
		[Description("The Authorizing network Id from the original authorization response.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string NetworkId
		{
			get 
			{
				try 
				{
					return (String) obj.ex();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.n( value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		[Browsable(true) ]
		[DefaultValue(1) ]
		[Description("Sequence number of the transaction.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int SequenceNumber
		{
			get 
			{
				try 
				{
					return (int) obj.ek();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.jR( (int) value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		[Browsable(true) ]
		[DefaultValue("") ]
		[Description("Used for restaurant transactions: Id number of the server (waiter/waitress) making the transaction.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ServerNumber
		{
			get 
			{
				try 
				{
					return (String) obj.ev();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.jL( value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		/// <summary>
		/// Amounts are kept as strings; the constructor seeds "0.00" through obj.jC, matching the
		/// DefaultValue.
		/// </summary>
		[Browsable(true) ]
		[DefaultValue("0.00") ]
		[Description("The amount that the customer will be charged.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string SettlementAmount
		{
			get 
			{
				try 
				{
					return (String) obj.eg();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.jC( value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		/// <summary>
		/// The constructor seeds "010101" through obj.jj, and TransactionTime is seeded with
		/// "000000" through obj.ji.
		/// </summary>
		[Browsable(true) ]
		[DefaultValue("010101") ]
		[Description("Local Transaction Date from the original authorization response.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TransactionDate
		{
			get 
			{
				try 
				{
					return (String) obj.eq();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.jj( value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		[Browsable(true) ]
		[DefaultValue("000000") ]
		[Description("Local transaction time from the original authorization response.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TransactionTime
		{
			get 
			{
				try 
				{
					return (String) obj.eC();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.ji( value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
		[Browsable(true) ]
		[DefaultValue(PtechdetailrecordTransactionTypes.dttSale) ]
		[Description("Indicates transaction type for this detail record.") ]
        [Category("PTechDetailRecord")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public PtechdetailrecordTransactionTypes TransactionType
		{
			get 
			{
				try 
				{
					return (PtechdetailrecordTransactionTypes) obj.eP();
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
			set
			{
				try 
				{
					obj.jm( (int) value);
				}
				catch (calvirix.ru ce)
				{
					throw new SyneLioPtechdetailrecordException (ce);
				}
			}
		}
		
	
	
	/// <summary>
	/// Four keys get answers without reaching obj or RTKCheck, compared by exact, case-sensitive
	/// match; for example, "BuildInfo" returns "16.0.8479" while "buildinfo" falls through to
	/// obj.j.
	/// </summary>
	public  string Config(string configurationString ) {
      if (configurationString == "NodeID") return calvirix.tW.n();
      else if (configurationString == "BuildInfo") return "16.0.8479";
      else if (configurationString == "MajorVersion") return "16";
      else if (configurationString == "LicenseInfo") return calvirix.nt.F(51, typeof(Ptechdetailrecord), rtk, "");
      // A UseFIPSCompliantAPI setting is matched ignoring case and leading spaces, and needs an
      // '=' after the first character; " usefipscompliantapi=true" passes rtk to calvirix.nt.U,
      // but "UseFIPSCompliantAPI" alone does not.
      if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) { calvirix.nt.U(rtk); }
      // Every other string, including null, goes through RTKCheck and is then handed to obj.j.
      RTKCheck(); 

		try 
		{
			return (String) obj.j(configurationString);
		}
		catch (calvirix.ru ce)
		{
			throw new SyneLioPtechdetailrecordException (ce);
		}
	}
	
	/// <summary>
	/// RTKCheck runs first; the returned string comes from obj.o.
	/// </summary>
	public string GetDetailAggregate() {
      RTKCheck(); 

		try 
		{
			return (String) obj.o();
		}
		catch (calvirix.ru ce)
		{
			throw new SyneLioPtechdetailrecordException (ce);
		}
	}
	
	/// <summary>
	/// RTKCheck runs first, then the string goes to obj.C unchanged, with null passed through.
	/// </summary>
	public void ParseAggregate(string aggregate) {
      RTKCheck(); 

		try 
		{
			obj.C( aggregate);
		}
		catch (calvirix.ru ce)
		{
			throw new SyneLioPtechdetailrecordException (ce);
		}
	}
	
	/// <summary>
	/// RTKCheck runs first, then obj.J is called; any calvirix.ru is rethrown as
	/// SyneLioPtechdetailrecordException.
	/// </summary>
	public void Reset() {
      RTKCheck(); 

		try 
		{
			obj.J();
		}
		catch (calvirix.ru ce)
		{
			throw new SyneLioPtechdetailrecordException (ce);
		}
	}
	
}
}
