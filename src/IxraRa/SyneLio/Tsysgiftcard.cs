/*
 * Exposes gift card transaction processing as a designer-friendly component that forwards its
 * properties and methods to an inner calvirix.Wnh object created in the constructor. The
 * constructor first writes a default value for each setting into that object, then runs one of
 * three license paths. Each public property and method wraps calvirix.ru failures in
 * SyneLioTsysgiftcardException. The public Fire* methods build event argument objects and run user
 * handlers either directly or through InvokeThrough. Any exception from a handler is wrapped,
 * reported to OnError and passed back to the inner object. Dispose releases the validated license
 * and the inner object.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Threading;
using calvirix;

namespace IxraRa.SyneLio
{
	/// <summary>
	/// The Tsysgiftcard component is used to perform gift card transactions.
	/// </summary>
  [LicenseProvider(typeof(TsysgiftcardExtraValues))]
  [DefaultEvent("OnSSLStatus")]
  public class Tsysgiftcard : System.ComponentModel.Component, calvirix.WEF, calvirix.vi
  {
		// member fields
		private calvirix.Wnh obj;
	  /// <summary>
	  /// Lock object created in the constructor and handed to the inner object. InvokeEvent also
	  /// locks on it while it waits for a posted handler, so the two share one monitor.
	  /// </summary>
	  private object syncObj;
	  /// <summary>
	  /// rtk holds the runtime license key: it comes from the constructor, from the RuntimeLicense
	  /// setter, or is fetched lazily by its getter. lob holds the License returned by
	  /// LicenseManager.Validate on the plain path, kept so MyDispose can dispose it.
	  /// </summary>
	  private string rtk; private System.ComponentModel.License lob; 
    /// <summary>
    /// Shared by all instances and passed to LockContext and UnlockContext, so only code holding
    /// this same object can unlock the license context during validation.
    /// </summary>
    private static readonly object licenseManagerLock = new object();

    private static object httpCtx = null;
    /// <summary>
    /// Returns httpCtx when it is set, otherwise the result of GetHttpContextBase. Any exception
    /// becomes null, so the constructor's branch test can't throw from here.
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

    /// <summary>
    /// Creates a new instance of Tsysgiftcard.
    /// </summary>
    public Tsysgiftcard() : this(null, null) {}
  
    /// <summary>
    /// Creates a new instance of Tsysgiftcard.
    /// </summary>
    public Tsysgiftcard(string rtk) : this(null, rtk) { }

    /// <summary>
    /// Creates a new instance of Tsysgiftcard.
    /// </summary>
    public Tsysgiftcard(System.ComponentModel.IContainer container) : this(container, null) {}

	  /// <summary>
	  /// Set by RTKCheck once its check returns normally, so later method calls on this instance
	  /// skip the check.
	  /// </summary>
	  bool rtk_pass = false;
	  /// <summary>
	  /// Every other constructor funnels here with null for the missing arguments. Setup of the
	  /// inner object comes first and licensing second, so a license failure happens after obj
	  /// already exists and MyDispose still has something to release.
	  /// </summary>
	  public Tsysgiftcard(System.ComponentModel.IContainer container, string rtk)
	  {
		  // This call is required by the Windows.Forms Component Designer.
		  if (container != null) container.Add(this);
      
      // The literal values written below equal the DefaultValue attributes declared on the
      // properties further down (for example "000000", 1, sitRetail, riStoredValueSystems,
      // sslpAutomatic, 30, 0, ttGiftCardPurchase). Keep the two in step, or the designer will see
      // a new instance as changed. A calvirix.ru raised during this setup is caught, and
      // construction goes on to the license step.
      try
      {
        syncObj = new object();
        obj = new calvirix.Wnh(this, syncObj);
        obj.V("SyneLio"); // Product Name
        obj.E("8479"); // Product Build
        obj.F("000000");
        obj.x("000000");
        obj.eg(1);
        obj.k("");
        ((calvirix.Wnt)(obj)).w("");
        obj.R("");
        obj.w("");
        obj.s((int)(TsysgiftcardIndustryTypes.sitRetail));
        obj.eo("");
        obj.eN("");
        obj.eJ("");
        obj.J(false);
        obj.eF((int)(TsysgiftcardReceivingInstitutions.riStoredValueSystems));
        obj.vF((int)(TsysgiftcardSSLProviders.sslpAutomatic));
        obj.z(30);
        obj.Y("");
        ((calvirix.Wnm)(obj)).E(0);
        obj.F((int)(TsysgiftcardTransactionTypes.ttGiftCardPurchase));

      }
      catch (calvirix.ru ex)
      {
      }

      // An explicit key wins: it is stored and checked at once through RTKCheck. With no key, the
      // second branch validates under a temporary license context, and the last branch calls
      // LicenseManager.Validate normally. Validate throws LicenseException when no valid license
      // exists, so on that path a failure ends the constructor.
      if (rtk != null)
      {
        this.rtk = rtk;
        RTKCheck();
      }
      else if (GetHttpContext() != null &&
        System.ComponentModel.LicenseManager.CurrentContext.UsageMode ==
          System.ComponentModel.LicenseUsageMode.Runtime)
      {
        // Locking on the LicenseManager type keeps two instances from swapping CurrentContext at
        // the same time.
        lock (typeof(System.ComponentModel.LicenseManager))
        {
          // The previous context is saved so that the finally block can restore it even if
          // Validate throws.
          System.ComponentModel.LicenseContext prevCtx = System.ComponentModel.LicenseManager.CurrentContext;
          try
          {
            // The custom context must be installed before LockContext freezes it. While the lock
            // is held, nothing that lacks licenseManagerLock can replace the context during
            // Validate.
            System.ComponentModel.LicenseManager.CurrentContext = new calvirix.nb();
            System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
            System.ComponentModel.LicenseManager.Validate(typeof(Tsysgiftcard), this);
          }
          catch (Exception ex)
          {
          }
          finally
          {
            // Unlocks before restoring, because CurrentContext can't be set while the context is
            // locked. Reversing these two lines would make the restore fail.
            System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
            System.ComponentModel.LicenseManager.CurrentContext = prevCtx;
          }
        }
      }
      else
        lob = System.ComponentModel.LicenseManager.Validate(typeof(Tsysgiftcard), this);
    }

		#region Properties
    [ParenthesizePropertyName(true)]
    [Editor("IxraRa.SyneLio.AboutTsysgiftcardTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DefaultValue("Sample SDK 2016 - www.sdkvendor.example")]
    [Description("Information about the component. Click to visit the product web page.")]
		public string About
    {
      // Reads always return this fixed build string, and the setter discards whatever is assigned.
      get { return "Sample SDK 2016 [Build 8479]"; }
      set {  }
    }

    [Description("Runtime license key (derived automatically from the development license).")]
    [Category("TSYSGiftCard")]
    [DefaultValue("")]
		[Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public string RuntimeLicense
    {
      // A non-empty cached key is returned as is. Otherwise a key is requested from calvirix.nt.h
      // and stored in rtk, so later reads reuse it. If that call throws, rtk keeps its old value.
      get
      {
        if (rtk != null && rtk.Length > 0) return rtk;
	      try
	      {
		      int errorCode = 0;
		      rtk = calvirix.nt.h(65, typeof(Tsysgiftcard), ref errorCode);
	      }
	      catch (Exception ex)
	      {
	      }
	      // Callers never get null: an rtk left null by a failed lookup reads as "".
	      return rtk ?? "";
      }
      // Null and "" are ignored, so they keep the current key. "-" is non-empty, so it is first
      // stored and then cleared by the next line. For example, setting "-" leaves rtk null, and
      // the next getter read fetches a fresh key.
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
    /// Runs calvirix.nt.l at most once per successful pass. The flag is set only after the call
    /// returns, so if the check throws, rtk_pass stays false and the next method call tries again.
    /// This call sits outside the methods' try blocks, so its exceptions reach the caller
    /// unwrapped.
    /// </summary>
    void RTKCheck()
    {
      if (!rtk_pass)
      {
	      calvirix.nt.l(65, typeof(Tsysgiftcard), rtk);
	      rtk_pass = true;
      }
    }

    /// <summary>
    /// Disposes the license first and clears lob, so a second Dispose call skips it. The inner
    /// object is disposed afterwards.
    /// </summary>
    void MyDispose()
    {
      if (lob != null)
      {
        lob.Dispose();
        lob = null;
      }
		  if (obj != null) obj.Dispose();
      
    }

    /// <summary>
    /// The finally block makes sure Component.Dispose runs even when releasing the license or the
    /// inner object throws.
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


		#endregion // Properties

		#region Events
    [Description("Fired immediately after a connection completes (or fails).")]
    public event OnConnectedHandler OnConnected;
	  public delegate void OnConnectedHandler(object sender, TsysgiftcardConnectedEventArgs e);
 
    /// <summary>
    /// Public but hidden from IntelliSense. It only builds arguments and dispatches when at least
    /// one handler is attached. The same shape repeats in every Fire* method below.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireConnected(int statusCode, string description)
    {
      if (OnConnected != null)
      {
        TsysgiftcardConnectedEventArgs e = new TsysgiftcardConnectedEventArgs();
        // The argument object takes its Charset from the inner object at the moment the event
        // fires.
        e.Charset = ((calvirix.rP)(obj)).Z();
        e._StatusCode = statusCode;
        e._Description = description;
        try
        {
          // The event is marshalled only when InvokeThrough is set and differs from the current
          // thread's context. If the caller already runs in that context, posting to it would
          // queue the handler behind InvokeEvent's own wait loop, and finished would never become
          // true.
          if (invoker != null && invoker != SynchronizationContext.Current) 
          {
            this.InvokeEvent(OnConnected, e);
          }
          else OnConnected(this, e);
        }
        catch (Exception ex)
        {
          // Handler exceptions are wrapped with code -1 and a message naming the event, so the
          // source can be identified.
          calvirix.ru iex_460 = new calvirix.ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
          // OnError hears about the failure first. The wrapped error is then handed to the inner
          // object through Q.
          ReportEventError(iex_460);
          ((calvirix.rP)(obj)).Q(iex_460);
        }
      }
    }
    /// <summary>
    /// Fired when receiving a data packet from the transaction server.
    /// </summary>
    [Description("Fired when receiving a data packet from the transaction server.")]
    public event OnDataPacketInHandler OnDataPacketIn;
	  public delegate void OnDataPacketInHandler(object sender, TsysgiftcardDataPacketInEventArgs e);
 
    /// <summary>
    /// Same dispatch pattern as FireConnected, carrying the raw bytes of the received packet.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketIn(byte[] dataPacket)
    {
      if (OnDataPacketIn != null)
      {
        TsysgiftcardDataPacketInEventArgs e = new TsysgiftcardDataPacketInEventArgs();
        e.Charset = ((calvirix.rP)(obj)).Z();
        e._DataPacketB = dataPacket;
        try
        {
          if (invoker != null && invoker != SynchronizationContext.Current) 
          {
            this.InvokeEvent(OnDataPacketIn, e);
          }
          else OnDataPacketIn(this, e);
        }
        catch (Exception ex)
        {
          calvirix.ru iex_514 = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
          ReportEventError(iex_514);
          ((calvirix.rP)(obj)).Q(iex_514);
        }
      }
    }
    /// <summary>
    /// Fired when sending a data packet to the transaction server.
    /// </summary>
    [Description("Fired when sending a data packet to the transaction server.")]
    public event OnDataPacketOutHandler OnDataPacketOut;
	  public delegate void OnDataPacketOutHandler(object sender, TsysgiftcardDataPacketOutEventArgs e);
 
    /// <summary>
    /// Same dispatch pattern as FireConnected, carrying the raw bytes of the packet about to be
    /// sent.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketOut(byte[] dataPacket)
    {
      if (OnDataPacketOut != null)
      {
        TsysgiftcardDataPacketOutEventArgs e = new TsysgiftcardDataPacketOutEventArgs();
        e.Charset = ((calvirix.rP)(obj)).Z();
        e._DataPacketB = dataPacket;
        try
        {
          if (invoker != null && invoker != SynchronizationContext.Current) 
          {
            this.InvokeEvent(OnDataPacketOut, e);
          }
          else OnDataPacketOut(this, e);
        }
        catch (Exception ex)
        {
          calvirix.ru iex_570 = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
          ReportEventError(iex_570);
          ((calvirix.rP)(obj)).Q(iex_570);
        }
      }
    }
    /// <summary>
    /// Fired when a connection is closed.
    /// </summary>
    [Description("Fired when a connection is closed.")]
    public event OnDisconnectedHandler OnDisconnected;
	  public delegate void OnDisconnectedHandler(object sender, TsysgiftcardDisconnectedEventArgs e);
 
    /// <summary>
    /// Same dispatch pattern as FireConnected, with the status code and text describing why the
    /// connection closed.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDisconnected(int statusCode, string description)
    {
      if (OnDisconnected != null)
      {
        TsysgiftcardDisconnectedEventArgs e = new TsysgiftcardDisconnectedEventArgs();
        e.Charset = ((calvirix.rP)(obj)).Z();
        e._StatusCode = statusCode;
        e._Description = description;
        try
        {
          if (invoker != null && invoker != SynchronizationContext.Current) 
          {
            this.InvokeEvent(OnDisconnected, e);
          }
          else OnDisconnected(this, e);
        }
        catch (Exception ex)
        {
          calvirix.ru iex_614 = new calvirix.ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
          ReportEventError(iex_614);
          ((calvirix.rP)(obj)).Q(iex_614);
        }
      }
    }
    /// <summary>
    /// Information about errors during data delivery.
    /// </summary>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
	  public delegate void OnErrorHandler(object sender, TsysgiftcardErrorEventArgs e);
 
    /// <summary>
    /// Dispatches like the other Fire* methods, but its failure path differs from theirs.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description)
    {
      if (OnError != null)
      {
        TsysgiftcardErrorEventArgs e = new TsysgiftcardErrorEventArgs();
        e.Charset = ((calvirix.rP)(obj)).Z();
        e._ErrorCode = errorCode;
        e._Description = description;
        try
        {
          if (invoker != null && invoker != SynchronizationContext.Current) 
          {
            this.InvokeEvent(OnError, e);
          }
          else OnError(this, e);
        }
        catch (Exception ex)
        {
          // ReportEventError is not called here: it would invoke OnError, the handler that just
          // threw, a second time. The wrapped error only goes to the inner object.
          calvirix.ru iex_658 = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
          
          ((calvirix.rP)(obj)).Q(iex_658);
        }
      }
    }
    /// <summary>
    /// Fired after the server presents its certificate to the client.
    /// </summary>
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
	  public delegate void OnSSLServerAuthenticationHandler(object sender, TsysgiftcardSSLServerAuthenticationEventArgs e);
 
    /// <summary>
    /// accept is used as an in/out flag: only element 0 is read and written, so the array must have
    /// at least one element.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
    {
      if (OnSSLServerAuthentication != null)
      {
        TsysgiftcardSSLServerAuthenticationEventArgs e = new TsysgiftcardSSLServerAuthenticationEventArgs();
        e.Charset = ((calvirix.rP)(obj)).Z();
        e._CertEncodedB = certEncoded;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        // The handler sees the caller's current decision and may change it through Accept.
        e._Accept = accept[0];
        try
        {
          if (invoker != null && invoker != SynchronizationContext.Current) 
          {
            this.InvokeEvent(OnSSLServerAuthentication, e);
          }
          else OnSSLServerAuthentication(this, e);
        }
        catch (Exception ex)
        {
          calvirix.ru iex_716 = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
          ReportEventError(iex_716);
          ((calvirix.rP)(obj)).Q(iex_716);
        }
        // The handler's decision is written back even when the handler threw. For example, accept
        // = {false} and a handler that sets Accept = true leaves accept[0] true.
        accept[0] = e._Accept;
      }
    }
    /// <summary>
    /// Shows the progress of the secure connection.
    /// </summary>
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;
	  public delegate void OnSSLStatusHandler(object sender, TsysgiftcardSSLStatusEventArgs e);
 
    /// <summary>
    /// Same dispatch pattern as FireConnected, carrying a progress message for the secure
    /// connection.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message)
    {
      if (OnSSLStatus != null)
      {
        TsysgiftcardSSLStatusEventArgs e = new TsysgiftcardSSLStatusEventArgs();
        e.Charset = ((calvirix.rP)(obj)).Z();
        e._Message = message;
        try
        {
          if (invoker != null && invoker != SynchronizationContext.Current) 
          {
            this.InvokeEvent(OnSSLStatus, e);
          }
          else OnSSLStatus(this, e);
        }
        catch (Exception ex)
        {
          calvirix.ru iex_770 = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
          ReportEventError(iex_770);
          ((calvirix.rP)(obj)).Q(iex_770);
        }
      }
    }
    /// <summary>
    /// Turns a wrapped calvirix.ru into OnError arguments, using its u() and F() values as code and
    /// description. It calls OnError directly on the current thread even when InvokeThrough is set,
    /// and leaves Charset unset. An exception thrown by this handler escapes from the calling Fire
    /// method's catch block.
    /// </summary>
    private void ReportEventError(calvirix.ru ce)
    {
      if (OnError != null)
      {
        TsysgiftcardErrorEventArgs ex_779 = new TsysgiftcardErrorEventArgs();
        ex_779._ErrorCode = ce.u();
        ex_779._Description = ce.F();
        // Called without a try block, so any exception here propagates to whoever invoked the Fire
        // method.
        OnError(this, ex_779);
      }
    }
    /// <summary>
    /// Null means handlers run on whichever thread raises the event. When set, handlers are posted
    /// to this context, for example a Windows Forms UI context, and the raising thread blocks until
    /// they finish.
    /// </summary>
    private SynchronizationContext invoker;
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    [Browsable(true)]
		[DefaultValue(null)]
    public SynchronizationContext InvokeThrough
    {
      get { return invoker; }
      set { invoker = value; }
    }  

    /// <summary>
    /// Runs a handler on the invoker's context while blocking the calling thread, so in practice it
    /// behaves like a synchronous Send built from Post. The lambda parameter obj shadows the field
    /// of the same name and is unused.
    /// </summary>
    void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
    {
      // Holding syncObj serializes marshalled events from this component, so only one posted
      // handler is in flight at a time.
      lock (syncObj)
      {
        bool finished = false;
        Exception error = null;
        // Post returns at once. The captured locals finished and error carry the outcome back to
        // this thread.
        invoker.Post(delegate (object obj)
        {
          try
          {
            onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
          }
          catch (Exception ex)
          {
            // DynamicInvoke wraps handler exceptions in TargetInvocationException. Unwrapping it
            // means the Fire method's catch reports the handler's own message.
            error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
          }
          finally
          {
            finished = true;
          }
        }, null);
        // Loops until the posted callback has run, calling calvirix.rL.L with syncObj and 10 on
        // each pass.
        while (!finished)
        {
          calvirix.rL.L(syncObj, 10);
        }
        // Rethrows the handler's exception on the raising thread, where the calling Fire method
        // wraps and reports it.
        if (error != null) throw error;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    [Browsable(false)]
    public object SyncRoot
    {
      // Both accessors go straight to the inner object, and neither is wrapped in the calvirix.ru
      // handling the other properties use.
      get { return ((calvirix.rP)(obj)).R(); }
      set
      {
        obj.I(value);
      }
    }
		#endregion

    /// <summary>
    /// Identifies a specific agent entity of the member bank or processor.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("000000")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("Identifies a specific agent entity of the member bank or processor.")]
		public string AgentBankNumber
    {
      get
      {
        try
        {
          return obj.F();
        }
        catch (calvirix.ru ex)
        {
          // Inner ru errors are rethrown as SyneLioTsysgiftcardException, here and in every other
          // accessor and method.
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.F(value);
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Identifies a specific chain of an agent organization.
    /// </summary>
    [Browsable(true)]
		[DefaultValue("000000")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("Identifies a specific chain of an agent organization.")]
		public string AgentChainNumber
    {
      get
      {
        try
        {
          return obj.E();
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.x(value);
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// The batch number that this transaction will be included in.
    /// </summary>
    [Browsable(true)]
		[DefaultValue(1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("The batch number that this transaction will be included in.")]
		public int BatchNumber
    {
      get
      {
        try
        {
          return obj.cB();
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.eg(value);
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Contains the customer's credit card information.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("TSYSGiftCard")]
		[Description("Contains the customer's credit card information.")]
		public IxraRa.SyneLio.CCCard Card
    {
      get
      {
        try
        {
          // The inner object is wrapped in a new CCCard on every read. Two reads return different
          // wrapper instances, and a null inner value comes back as null.
          calvirix.Wby value = ((calvirix.Wnt)(obj)).B();
          return value != null ? new IxraRa.SyneLio.CCCard(value) : null;
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          // Null clears the card. Otherwise the wrapper's Unwrap result is cast back to
          // calvirix.Wby before it is stored.
          obj.n((value == null) ? null : ((calvirix.Wby) ((value).Unwrap())));
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Follows the designer's ShouldSerialize naming convention. Card has no DefaultValue, so it is
    /// serialized exactly when a card is present.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeCard()
    {
      return Card != null;
    }
    /// <summary>
    /// Amount returned to the customer in cash.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("Amount returned to the customer in cash.")]
		public string CashBackAmount
    {
      get
      {
        try
        {
          return obj.M();
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.k(value);
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// The customer's billing address.
    /// </summary>
    [Browsable(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("The customer's billing address.")]
		public string CustomerAddress
    {
      get
      {
        try
        {
          return obj.J();
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          ((calvirix.Wnt)(obj)).w(value);
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Customer's zip code (or postal code if outside of the USA).
    /// </summary>
    [Browsable(true)]
		[DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("TSYSGiftCard")]
		[Description("Customer's zip code (or postal code if outside of the USA).")]
		public string CustomerZip
    {
      get
      {
        try
        {
          return obj.Z();
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.R(value);
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Identification number of the Employee making this transaction.
    /// </summary>
    [Browsable(true)]
		[DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("Identification number of the Employee making this transaction.")]
		public string EmployeeId
    {
      get
      {
        try
        {
          return obj.T();
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.w(value);
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Code which indicates the industry the merchant is engaged in.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(TsysgiftcardIndustryTypes.sitRetail)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("Code which indicates the industry the merchant is engaged in.")]
		public TsysgiftcardIndustryTypes IndustryType
    {
      get
      {
        try
        {
          // The int is cast to the enum without a range check, so an undefined number comes back
          // as an unnamed enum value.
          return (TsysgiftcardIndustryTypes)(obj.bg());
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.s(((int)(value)));
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Contains the merchant's setup information.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("TSYSGiftCard")]
		[Description("Contains the merchant's setup information.")]
		public IxraRa.SyneLio.TSYSMerchant Merchant
    {
      get
      {
        try
        {
          // Same wrap-on-read pattern as Card: each read builds a new TSYSMerchant around the
          // inner value.
          calvirix.WFi value = ((calvirix.Wnm)(obj)).u();
          return value != null ? new IxraRa.SyneLio.TSYSMerchant(value) : null;
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.V((value == null) ? null : ((calvirix.WFi) ((value).Unwrap())));
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeMerchant()
    {
      return Merchant != null;
    }
    /// <summary>
    /// Merchant's routing number.
    /// </summary>
    [Browsable(true)]
		[DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("Merchant's routing number.")]
		public string MerchantABANumber
    {
      get
      {
        try
        {
          return obj.o();
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.eo(value);
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Merchant's settling agent.
    /// </summary>
    [Browsable(true)]
		[DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("Merchant's settling agent.")]
		public string MerchantSettlementAgent
    {
      get
      {
        try
        {
          return obj.i();
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.eN(value);
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Date and time of original purchase, used for returns.
    /// </summary>
    [Browsable(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("Date and time of original purchase, used for returns.")]
		public string OriginalPurchaseDate
    {
      get
      {
        try
        {
          return obj.x();
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.eJ(value);
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Partial Redemption indicator.
    /// </summary>
    [Browsable(true)]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("Partial Redemption indicator.")]
		public bool PartialRedemption
    {
      get
      {
        try
        {
          return obj.cl();
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.J(value);
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Indicates which gift card network to use.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(TsysgiftcardReceivingInstitutions.riStoredValueSystems)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("Indicates which gift card network to use.")]
		public TsysgiftcardReceivingInstitutions ReceivingInstitution
    {
      get
      {
        try
        {
          return (TsysgiftcardReceivingInstitutions)(obj.h());
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.eF(((int)(value)));
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Contains the response to a debit authorization request.
    /// </summary>
    [Browsable(true)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("TSYSGiftCard")]
		[Description("Contains the response to a debit authorization request.")]
		public IxraRa.SyneLio.TSYSDebitResponse Response
    {
      get
      {
        try
        {
          // Read-only result holder, wrapped in a new TSYSDebitResponse on each read.
          calvirix.WnL value = (obj).L();
          return value != null ? new IxraRa.SyneLio.TSYSDebitResponse(value) : null;
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Always false, so the transaction result is never written into designer-generated code.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeResponse()
    {
      return false;
    }
    /// <summary>
    /// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
    /// </summary>
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("TSYSGiftCard")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		public IxraRa.SyneLio.Certificate SSLAcceptServerCert
    {
      get
      {
        try
        {
          // Each read wraps the inner certificate in a new Certificate, and null stays null.
          calvirix.mX value = (obj).Ce();
          return value != null ? new IxraRa.SyneLio.Certificate(value) : null;
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.vB((value == null) ? null : ((calvirix.mX) ((value).Unwrap())));
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Serialized only when a certificate has been assigned.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert()
    {
      return SSLAcceptServerCert != null;
    }
    /// <summary>
    /// The certificate to be used during SSL negotiation.
    /// </summary>
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("TSYSGiftCard")]
		[Description("The certificate to be used during SSL negotiation.")]
		public IxraRa.SyneLio.Certificate SSLCert
    {
      get
      {
        try
        {
          calvirix.mX value = (obj).CI();
          return value != null ? new IxraRa.SyneLio.Certificate(value) : null;
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.vM((value == null) ? null : ((calvirix.mX) ((value).Unwrap())));
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Serialized only when a client certificate has been assigned.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert()
    {
      return SSLCert != null;
    }
    /// <summary>
    /// This specifies the SSL/TLS implementation to use.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(TsysgiftcardSSLProviders.sslpAutomatic)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("This specifies the SSL/TLS implementation to use.")]
		public TsysgiftcardSSLProviders SSLProvider
    {
      get
      {
        try
        {
          return (TsysgiftcardSSLProviders)(obj.CJ());
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.vF(((int)(value)));
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// The server certificate for the last established connection.
    /// </summary>
    [Browsable(true)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("TSYSGiftCard")]
		[Description("The server certificate for the last established connection.")]
		public IxraRa.SyneLio.Certificate SSLServerCert
    {
      get
      {
        try
        {
          calvirix.mX value = (obj).CU();
          return value != null ? new IxraRa.SyneLio.Certificate(value) : null;
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Always false, because the server certificate only exists after a connection and should not
    /// be persisted.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert()
    {
      return false;
    }
    /// <summary>
    /// A timeout for the component.
    /// </summary>
    [Browsable(true)]
		[DefaultValue(30)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("A timeout for the component.")]
		public int Timeout
    {
      get
      {
        try
        {
          return ((calvirix.ty)(obj)).B();
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.z(value);
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Purchase amount to be authorized.
    /// </summary>
    [Browsable(true)]
		[DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("Purchase amount to be authorized.")]
		public string TransactionAmount
    {
      get
      {
        try
        {
          return obj.vF();
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.Y(value);
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Sequence number of this transaction.
    /// </summary>
    [Browsable(true)]
		[DefaultValue(0)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("Sequence number of this transaction.")]
		public int TransactionNumber
    {
      get
      {
        try
        {
          return obj.bi();
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          ((calvirix.Wnm)(obj)).E(value);
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }
    /// <summary>
    /// Specifies the type of Gift Card transaction to process.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(TsysgiftcardTransactionTypes.ttGiftCardPurchase)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSGiftCard")]
		[Description("Specifies the type of Gift Card transaction to process.")]
		public TsysgiftcardTransactionTypes TransactionType
    {
      get
      {
        try
        {
          return (TsysgiftcardTransactionTypes)(obj.Y());
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
      set
      {
        try
        {
          obj.F(((int)(value)));
        }
        catch (calvirix.ru ex)
        {
          throw new SyneLioTsysgiftcardException(ex);
        }
      }
    }

		#region Methods
		/// <summary>
    /// Authorizes a gift card transaction.
    /// </summary>
    public void Authorize()
    {
			// The license check runs before any work. A failure here surfaces as its own
			// exception, not as SyneLioTsysgiftcardException. Every method below follows the same
			// order.
			RTKCheck();
      
			try
			{
				obj.k();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioTsysgiftcardException(ex);
			}
    }

    /// <summary>
    /// Sets or retrieves a configuration setting.
    /// </summary>
    public string Config(string configurationString)
    {
      // These four keys are answered locally with exact, case-sensitive matches. They return
      // without running RTKCheck or reaching the inner object.
      if (configurationString == "NodeID") return calvirix.tW.n();
      else if (configurationString == "BuildInfo") return "16.0.8479";
      else if (configurationString == "MajorVersion") return "16";
      else if (configurationString == "LicenseInfo") return calvirix.nt.F(65, typeof(Tsysgiftcard), rtk, "");
      else if (configurationString != null && configurationString.TrimStart(new char[0]).StartsWith("UseFIPSCompliantAPI",
        StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
      {
        // Matches only the setting form: after leading whitespace is trimmed, the text must start
        // with the key (case-insensitive) and contain '=' after the first character. "
        // usefipscompliantapi=true" matches, while "UseFIPSCompliantAPI" alone does not. After
        // calvirix.nt.U runs, the string still falls through to the inner object.
        calvirix.nt.U(rtk); 
      }

			// All other strings, null included, reach the inner object only after the license
			// check.
			RTKCheck();
      
      try
      {
        // Both reading a value and setting key=value go through this one call. Its return value is
        // handed back unchanged.
        return obj.j(configurationString);
      }
      catch (calvirix.ru ex)
      {
        throw new SyneLioTsysgiftcardException(ex);
      }
    }

    /// <summary>
    /// Returns a list of details for the transaction.
    /// </summary>
    public string GetDetailAggregate()
    {
			// Same check-then-forward order as Authorize. The result string comes straight from
			// the inner object.
			RTKCheck();
      
			try
			{
				return obj.u();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioTsysgiftcardException(ex);
			}
    }

		/// <summary>
    /// Interrupts the transaction.
    /// </summary>
    public void Interrupt()
    {
			// Checked like the other methods, so an interrupt can also fail on the license check
			// before it reaches the inner object.
			RTKCheck();
      
			try
			{
				obj.j();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioTsysgiftcardException(ex);
			}
    }

		/// <summary>
    /// Resets all component properties to their default values.
    /// </summary>
    public void Reset()
    {
			// After the license check, the reset is left to the inner object. This class keeps no
			// per-property state of its own to clear, apart from rtk and the event wiring.
			RTKCheck();
      
			try
			{
				obj.z();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioTsysgiftcardException(ex);
			}
    }

		#endregion

	}
}
