/*
 * Wraps an internal engine object (obj, of type calvirix.WFn) as a designer-friendly component for
 * debit transactions such as sale, credit and balance inquiry. The constructor builds the engine,
 * sets each property to its default and then checks the license, either against a runtime key or
 * through LicenseManager. Nearly every property and method forwards to the engine and rethrows its
 * calvirix.ru errors as SyneLioTsyshcdebitException. Each operation method, and Config for most
 * keys, first runs RTKCheck, which validates the runtime key once per instance. The engine raises
 * events back through the public Fire methods, which can marshal handlers onto the InvokeThrough
 * context.
 */
using System;
using System.ComponentModel;
using System.Threading;
namespace IxraRa.SyneLio
{
    [DefaultEvent("OnSSLStatus")][LicenseProvider(typeof(TsyshcdebitExtraValues))]public class Tsyshcdebit : System.ComponentModel.Component, calvirix.WEb, calvirix.vi
    
    {
        public      delegate void OnErrorHandler(object sender,TsyshcdebitErrorEventArgs e);
      
        public      delegate void OnSSLServerAuthenticationHandler(object sender,TsyshcdebitSSLServerAuthenticationEventArgs e);
      
        public    delegate void OnSSLStatusHandler(object sender,TsyshcdebitSSLStatusEventArgs e);
    /// <summary>
    /// The engine behind every property, method and event, created once in the constructor with
    /// this component and syncObj.
    /// </summary>
    private calvirix.WFn obj;
    /// <summary>
    /// Private lock object shared with the engine and held by InvokeEvent for the whole time a
    /// marshalled event is pending.
    /// </summary>
    private object syncObj;
        /// <summary>
        /// Runtime license key, set by the constructor or RuntimeLicense and passed to the license
        /// checks in RTKCheck and Config.
        /// </summary>
        private string rtk;
        private static object licenseManagerLock = new object();
        private static object httpCtx = null;
    /// <summary>
    /// Returns httpCtx when it is set, otherwise GetHttpContextBase's result; any exception gives
    /// null, so the constructor then takes the plain LicenseManager branch.
    /// </summary>
    private static object GetHttpContext()
    {
      try {	return httpCtx ?? GetHttpContextBase(); }
      catch { return null; }
    }
    private static object GetHttpContextBase()
    {
      return null;
    }
    public Tsyshcdebit() : this(null, null)
    {
    }
    public Tsyshcdebit(string rtk) : this(null, rtk)
    {
    }
    public Tsyshcdebit(System.ComponentModel.IContainer container) : this(container, null)
    {
    }
    /// <summary>
    /// Becomes true after the first successful RTKCheck so the key is checked at most once per
    /// instance; a failed check leaves it false, and the next call checks again.
    /// </summary>
    private bool rtk_pass = false;
        
    /// <summary>
    /// License from LicenseManager.Validate, held until MyDispose releases it.
    /// </summary>
    private System.ComponentModel.License lob;
    /// <summary>
    /// All other constructors chain here, so registration with the container, engine setup and
    /// licensing always run in this order.
    /// </summary>
    public Tsyshcdebit(System.ComponentModel.IContainer container, string rtk) 
    {
      if (container != null) container.Add(this);
      try {
        syncObj = new object();
        // The engine receives syncObj, so it shares the same lock that InvokeEvent uses.
        obj = new calvirix.WFn(this, syncObj);






        ((calvirix.rP)obj).V("SyneLio");
        ((calvirix.rP)obj).E("8479");
        // These calls reset each engine field to the value in its property's DefaultValue
        // attribute, for example z(30) for Timeout, vF(0) for SSLProvider and g(0) for
        // TransactionNumber, with empty strings elsewhere, so a new instance matches what the
        // designer treats as unchanged.
        obj.k("");
        ((calvirix.WFW)obj).p("");
        obj.B("");
        obj.p("");
        obj.o("");
        ((calvirix.WFy)obj).d("");
        obj.J("");
        ((calvirix.WFy)obj).h("");
        obj.C("");
        obj.vF(((int)(0)));
        obj.z(30);
        obj.d("");
        ((calvirix.WFW)obj).k("");
        obj.g(((int)(0)));

      }
      catch (calvirix.ru) { }
      
      // An explicit key skips LicenseManager entirely and is checked straight away by RTKCheck.
      if (rtk != null)
      {
        this.rtk = rtk;
        RTKCheck();
      }
      else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
      {
        // Only in this branch are validation failures swallowed: LicenseManager's context is
        // swapped to a calvirix.nb context under a lock and always restored in finally, so other
        // callers keep their context.
        lock (typeof(LicenseManager))
        {
          LicenseContext prevContext = LicenseManager.CurrentContext;
          try
          {
            LicenseManager.CurrentContext = new calvirix.nb();
            LicenseManager.LockContext(licenseManagerLock);
            LicenseManager.Validate(typeof(Tsyshcdebit), this);
          }
          catch (Exception) { }
          finally
          {
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = prevContext;
          }
        }
      }
      else
      {
        // LicenseManager.Validate throws a LicenseException when no valid license is found, so in
        // this branch the constructor fails instead of returning an unlicensed instance.
        lob = LicenseManager.Validate(typeof(Tsyshcdebit), this);
      }
    }
    [DefaultValue("Fabrikam Commerce SDK 2016 - www.fabrikam.example")][Description("Information about the component. Click to visit the product web page.")][ParenthesizePropertyName(true)][Editor("IxraRa.SyneLio.AboutTsyshcdebitTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]public string About
    {
      // Returns a constant string, and the setter ignores any value, so designer assignments have
      // no effect.
      get
      {
        return "Fabrikam Commerce SDK 2016 [Build 8479]";
      }
      set
      {
      }
    }
    [Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Content)][DefaultValue("")][Category("TSYSHCDebit")][Description("Runtime license key (derived automatically from the development license).")]public string RuntimeLicense
    {
      // If no key is stored yet, one is derived through calvirix.nt.h and cached in rtk, and any
      // failure yields "". The setter ignores null and "", so they never clear a key. Only "-"
      // clears it: it is first stored, because its length is 1, and then reset to null by the next
      // check.
      get
      {
        if ((rtk != null) && rtk.Length > 0) return rtk;
        
        try { int c = 0; rtk = calvirix.nt.h(78, typeof(Tsyshcdebit), ref c); }
        catch (Exception) { }
        return rtk ?? "";
      }
      set
      {
        if ((value != null) && (value.Length > 0))
        {
          this.rtk = value;
        }
	if (value ==  "-") this.rtk = null;
      }
    }
    /// <summary>
    /// Every operation method and Config call this before touching the engine, so an invalid key
    /// raises from calvirix.nt.l on the first call instead of from the constructor.
    /// </summary>
    private void RTKCheck()
    {
      if (!rtk_pass)
      {
        calvirix.nt.l(78, typeof(Tsyshcdebit), rtk);
        rtk_pass = true;
      }
    }
    private void MyDispose()
    {
      // The license is set to null after disposal so a second call does not dispose it again.
      if (lob != null) { lob.Dispose();lob = null; }
      if (obj != null) obj.Dispose();
    }
    protected override void Dispose(bool disposing) 
    {
      // base.Dispose runs in finally, so component cleanup still happens if the engine's Dispose
      // throws; MyDispose runs whatever the value of disposing.
      try { MyDispose(); }
      finally { base.Dispose(disposing); }
    }
    
      [Description("Information about errors during data delivery.")]public event OnErrorHandler OnError;
      /// <summary>
      /// Called by the engine to report an error. Exceptions from a handler are wrapped with code
      /// -1 and passed to the engine's Q. Unlike the other Fire methods, this one does not send
      /// them through ReportEventError.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireError(int errorCode, string description)
      {
        if (OnError != null)
        {
          TsyshcdebitErrorEventArgs e = new TsyshcdebitErrorEventArgs();
          e.Charset = ((calvirix.rP)obj).Z();
          e._ErrorCode = errorCode;
          e._Description = description;
          try
          {
            // Marshals only when InvokeThrough is set and differs from the calling thread's
            // context; otherwise the handler runs on the current thread.
            if ((invoker != null) && (invoker != SynchronizationContext.Current)) InvokeEvent(OnError, e);
            else OnError(this,e);
          }
          catch (Exception ex)
          {
            calvirix.ru rex = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
            ((calvirix.rP)obj).Q(rex);
          }
          
        }
      }
      
      
      [Description("Fired after the server presents its certificate to the client.")]public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
      /// <summary>
      /// accept is a one-element in/out array: element 0 seeds e._Accept, and the handler's
      /// decision is copied back after the call. This copy also happens when the handler throws.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
      {
        if (OnSSLServerAuthentication != null)
        {
          TsyshcdebitSSLServerAuthenticationEventArgs e = new TsyshcdebitSSLServerAuthenticationEventArgs();
          e.Charset = ((calvirix.rP)obj).Z();
          e._CertEncodedB = certEncoded;
          e._CertSubject = certSubject;
          e._CertIssuer = certIssuer;
          e._Status = status;
          e._Accept = accept[0];
          try
          {
            if ((invoker != null) && (invoker != SynchronizationContext.Current)) InvokeEvent(OnSSLServerAuthentication, e);
            else OnSSLServerAuthentication(this,e);
          }
          catch (Exception ex)
          {
            calvirix.ru rex = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
            ReportEventError(rex);
            ((calvirix.rP)obj).Q(rex);
          }
          accept[0] = e._Accept;
        }
      }
      
      
      [Description("Shows the progress of the secure connection.")]public event OnSSLStatusHandler OnSSLStatus;
      /// <summary>
      /// Handler failures go first to OnError through ReportEventError and then to the engine's Q,
      /// the same path as FireSSLServerAuthentication.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void FireSSLStatus(string message)
      {
        if (OnSSLStatus != null)
        {
          TsyshcdebitSSLStatusEventArgs e = new TsyshcdebitSSLStatusEventArgs();
          e.Charset = ((calvirix.rP)obj).Z();
          e._Message = message;
          try
          {
            if ((invoker != null) && (invoker != SynchronizationContext.Current)) InvokeEvent(OnSSLStatus, e);
            else OnSSLStatus(this,e);
          }
          catch (Exception ex)
          {
            calvirix.ru rex = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
            ReportEventError(rex);
            ((calvirix.rP)obj).Q(rex);
          }
          
          
        }
      }
      
    /// <summary>
    /// Raises OnError directly on the current thread, bypassing InvokeThrough, with the code and
    /// text taken from the wrapped exception; unlike FireError, it does not set Charset.
    /// </summary>
    private void ReportEventError(calvirix.ru ce)
    {
      if (OnError != null)
      {
        TsyshcdebitErrorEventArgs e = new TsyshcdebitErrorEventArgs();
        e._ErrorCode = ce.u();
        e._Description = ce.F();
        OnError(this,e);
      }
    }
    /// <summary>
    /// Backing field for InvokeThrough; null means handlers run on the engine's calling thread.
    /// </summary>
    private SynchronizationContext invoker;
    [Browsable(true)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    [DefaultValue(null)]
    public SynchronizationContext InvokeThrough
    {
      get { return invoker; }
      set { invoker = value; }
    }
    /// <summary>
    /// Posts the handler to invoker and then blocks, still holding syncObj, until the callback
    /// marks finished. It waits by calling calvirix.rL.L with syncObj and 10 on each loop. A
    /// TargetInvocationException from DynamicInvoke is unwrapped, so the caller's catch sees the
    /// handler's own exception.
    /// </summary>
    private void InvokeEvent(System.Delegate onEventDelegate, object onEventArgs)
    {
		lock(syncObj)
		{
		bool finished = false;
		Exception error = null;
		invoker.Post
		(
		  new SendOrPostCallback
		  (
			delegate(object obj)
			{
			    try
			    {
					onEventDelegate.DynamicInvoke(new object[] {this,onEventArgs});
				}
				catch(Exception ex)
				{
					error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
				}
				finally
				{
			        finished=true;
				}
			}
		  ),
		  null
		);
		// The loop ends only when the posted callback has run; if invoker never runs it, this call
		// does not return.
		while(!finished) { calvirix.rL.L(syncObj,10); }
		if(error != null) throw error;
		}
	}
    /// <summary>
    /// Reads from and writes to the engine's own sync root, which is separate from the private
    /// syncObj used by InvokeEvent.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    [Browsable(false)]
    public object SyncRoot
    {
      get
      {
        return ((calvirix.rP)obj).R();
      }
      set
      {
        obj.I(value);
      }
    }
    /// <summary>
    /// Each data property follows this pattern: it reads or writes one engine field and turns
    /// calvirix.ru into SyneLioTsyshcdebitException. Setters do not call RTKCheck; only the
    /// operation methods do.
    /// </summary>
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Category("TSYSHCDebit")][Description("Track 2 data for a debit transaction.")][DefaultValue("")]public string CardTrack2Data
    {
      get
      {
        try { return obj.E(); }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      set
      {
        try { obj.k(value);  } 
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
    }
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Category("TSYSHCDebit")][Description("Amount returned to the customer in cash.")][DefaultValue("")]public string CashBackAmount
    {
      get
      {
        try { return obj.h(); }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      set
      {
        try { ((calvirix.WFW)obj).p(value);  } 
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
    }
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Category("TSYSHCDebit")][Description("Clear-text Key Sequence Number, used for Debit and EBT transactions.")][DefaultValue("")]public string DebitKSN
    {
      get
      {
        try { return obj.R(); }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      set
      {
        try { obj.B(value);  } 
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
    }
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Category("TSYSHCDebit")][Description("DUKPT DES encrypted PIN block, used for Debit and EBT transactions.")][DefaultValue("")]public string DebitPIN
    {
      get
      {
        try { return obj.k(); }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      set
      {
        try { obj.p(value);  } 
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
    }
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Category("TSYSHCDebit")][Description("The unique GenKey value used to identify a POS device.")][DefaultValue("")]public string GenKey
    {
      get
      {
        try { return obj.x(); }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      set
      {
        try { obj.o(value);  } 
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
    }
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Category("TSYSHCDebit")][Description("The gratuity (tip) amount of the transaction.")][DefaultValue("")]public string GratuityAmount
    {
      get
      {
        try { return ((calvirix.WFy)obj).p(); }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      set
      {
        try { ((calvirix.WFy)obj).d(value);  } 
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
    }
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Category("TSYSHCDebit")][Description("Classifies a merchant by the type of store.")][DefaultValue("")]public string MerchantCategoryCode
    {
      get
      {
        try { return obj.J(); }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      set
      {
        try { obj.J(value);  } 
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
    }
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Category("TSYSHCDebit")][Description("The unique ID that associates the POS device with the merchant account.")][DefaultValue("")]public string MerchantId
    {
      get
      {
        try { return ((calvirix.WFy)obj).g(); }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      set
      {
        try { ((calvirix.WFy)obj).h(value);  } 
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
    }
    /// <summary>
    /// Builds a new TSYSHCDebitResponse wrapper on each read, or null when the engine has no
    /// response, so two reads do not return the same object.
    /// </summary>
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Content)][Category("TSYSHCDebit")][Description("Contains the response to an authorization request.")][ReadOnly(true)]public TSYSHCDebitResponse Response
    {
      get
      {
        try 
        { 
          calvirix.WFF zvalue = obj.w();
          return zvalue == null ? null : new TSYSHCDebitResponse(zvalue); 
        }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      
    }
    /// <summary>
    /// Returns false so the designer never writes the read-only response into generated code.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeResponse()
    { return false; }
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Category("TSYSHCDebit")][Description("The Routing ID assigned to the merchant by TSYS.")][DefaultValue("")]public string RoutingId
    {
      get
      {
        try { return ((calvirix.WFy)obj).i(); }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      set
      {
        try { obj.C(value);  } 
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
    }
    /// <summary>
    /// Getter and setter convert between the public Certificate wrapper and the engine's
    /// calvirix.mX; null passes through unchanged in both directions.
    /// </summary>
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Content)][Category("TSYSHCDebit")][Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")][Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]public Certificate SSLAcceptServerCert
    {
      get
      {
        try 
        { 
          calvirix.mX zvalue = obj.Ce();
          return zvalue == null ? null : new Certificate(zvalue); 
        }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      set
      {
        try { obj.vB(value == null ? null : value.Unwrap());  } 
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
    }
    /// <summary>
    /// Lets the designer write the certificate only when one is set, since there is no fixed
    /// default value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert()
    { return SSLAcceptServerCert != null; }
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Content)][Category("TSYSHCDebit")][Description("The certificate to be used during SSL negotiation.")][Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]public Certificate SSLCert
    {
      get
      {
        try 
        { 
          calvirix.mX zvalue = obj.CI();
          return zvalue == null ? null : new Certificate(zvalue); 
        }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      set
      {
        try { obj.vM(value == null ? null : value.Unwrap());  } 
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert()
    { return SSLCert != null; }
    /// <summary>
    /// Stored in the engine as an int: the setter casts the enum value and the getter casts back,
    /// so an unnamed int read from the engine comes back as an undefined enum value.
    /// </summary>
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Category("TSYSHCDebit")][Description("This specifies the SSL/TLS implementation to use.")][DefaultValue(TsyshcdebitSSLProviders.sslpAutomatic)]public TsyshcdebitSSLProviders SSLProvider
    {
      get
      {
        try { return (TsyshcdebitSSLProviders) obj.CJ(); }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      set
      {
        try { obj.vF((int) value);  } 
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
    }
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Content)][Category("TSYSHCDebit")][Description("The server certificate for the last established connection.")][ReadOnly(true)]public Certificate SSLServerCert
    {
      get
      {
        try 
        { 
          calvirix.mX zvalue = obj.CU();
          return zvalue == null ? null : new Certificate(zvalue); 
        }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert()
    { return false; }
    /// <summary>
    /// The constructor sets the engine value to 30 through z(30), matching this DefaultValue.
    /// </summary>
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Category("TSYSHCDebit")][Description("A timeout for the component.")][DefaultValue(30)]public int Timeout
    {
      get
      {
        try { return obj.B(); }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      set
      {
        try { obj.z(value);  } 
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
    }
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Category("TSYSHCDebit")][Description("Purchase amount to be authorized.")][DefaultValue("")]public string TransactionAmount
    {
      get
      {
        try { return obj.L(); }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      set
      {
        try { obj.d(value);  } 
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
    }
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Category("TSYSHCDebit")][Description("Soft (Dynamic) Descriptor.")][DefaultValue("")]public string TransactionDesc
    {
      get
      {
        try { return obj.u(); }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      set
      {
        try { ((calvirix.WFW)obj).k(value);  } 
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
    }
    [Browsable(true)][DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)][Category("TSYSHCDebit")][Description("Sequence number of this transaction.")][DefaultValue((int)(0))]public int TransactionNumber
    {
      get
      {
        try { return ((calvirix.WFW)obj).R(); }
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
      set
      {
        try { obj.g(value);  } 
        catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
      }
    }
    /// <summary>
    /// Each operation method follows this pattern: the license check first, then one engine call,
    /// with engine errors rethrown as SyneLioTsyshcdebitException.
    /// </summary>
    public void BalanceInquiry()
    {
      RTKCheck();
	  try { obj.p(); } 
      catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
    }
    /// <summary>
    /// NodeID, BuildInfo, MajorVersion and LicenseInfo are answered before RTKCheck, so they work
    /// without a valid key. A string such as " useFIPSCompliantAPI=true" matches the next test,
    /// since leading whitespace is trimmed, case is ignored and '=' is at position 20, so nt.U gets
    /// the key before the engine sees the setting. Plain "UseFIPSCompliantAPI" has no '=' and skips
    /// that call.
    /// </summary>
    public string Config (string configurationString)
    {
      if (configurationString ==  "NodeID") return calvirix.tW.n();
      if (configurationString ==  "BuildInfo") return "16.0.8479";
      if (configurationString ==  "MajorVersion") return "16";
      if (configurationString ==  "LicenseInfo") return calvirix.nt.F(78, typeof(Tsyshcdebit), rtk, "");
      if ((configurationString is string) && configurationString.TrimStart(new char[]{}).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
          calvirix.nt.U(rtk);
      }
      RTKCheck();
					try {
        return obj.j(configurationString); 
      }
      catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
    }
    public void Credit()
    {
      RTKCheck();
	  try { obj.C(); } 
      catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
    }
    /// <summary>
    /// Like the other operations, this runs RTKCheck first, so it can throw a license error before
    /// it reaches the engine.
    /// </summary>
    public void Interrupt()
    {
      RTKCheck();
	  try { obj.j(); } 
      catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
    }
    /// <summary>
    /// The engine's reset does not include the constructor's default assignments, so it is not
    /// shown to restore the DefaultValue settings.
    /// </summary>
    public void Reset()
    {
      RTKCheck();
	  try { obj.z(); } 
      catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
    }
    public void Sale()
    {
      RTKCheck();
	  try { obj.n(); } 
      catch(calvirix.ru rex) { throw new SyneLioTsyshcdebitException(rex); }
    }
  }
}
