/*
 * Wraps an inner WFr object as a designer-friendly component for reversing an earlier transaction.
 * Each property forwards its get or set to that object and rethrows its ru errors as
 * SyneLioTsyshcreversalException. The constructor builds the inner object, seeds its settings and
 * then validates a license, either from a runtime key passed in or through LicenseManager with the
 * provider in TsyshcreversalExtraValues. The public Fire methods raise the Error,
 * SSLServerAuthentication and SSLStatus events, either directly or on the InvokeThrough
 * synchronization context. Config, Interrupt, Reset and Reverse run a one-time runtime key check
 * before forwarding to the inner object.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using calvirix;

namespace IxraRa.SyneLio
{
    #region Tsyshcreversal Component
    /// <summary>
    /// The LicenseManager.Validate calls in the constructor find the provider through this
    /// attribute, so TsyshcreversalExtraValues.GetLicense supplies the license they check.
    /// </summary>
    [LicenseProvider(typeof(TsyshcreversalExtraValues))]
    [DefaultEvent("OnSSLStatus")]
public class Tsyshcreversal : System.ComponentModel.Component, WEm, vi
    {
        #region Delegates
        public delegate void OnErrorHandler(object sender, TsyshcreversalErrorEventArgs e);

        public delegate void OnSSLServerAuthenticationHandler(object sender, TsyshcreversalSSLServerAuthenticationEventArgs e);

        public delegate void OnSSLStatusHandler(object sender, TsyshcreversalSSLStatusEventArgs e);
        #endregion

        #region Private Fields
        /// <summary>
        /// Inner object that holds every property value shown here. Properties, Config and the
        /// action methods reach it directly or cast to rP, WFy or WFW, depending on which view
        /// exposes the member.
        /// </summary>
        WFr obj;
        /// <summary>
        /// Shared with the inner object at construction. InvokeEvent locks on it while it waits for
        /// a posted handler to finish.
        /// </summary>
        object syncObj;
        /// <summary>
        /// Private token for LicenseManager.LockContext, so only this class can unlock the
        /// temporary license context it installs.
        /// </summary>
        private static readonly object licenseManagerLock = new object();
        /// <summary>
        /// Runtime license key. It stays null until it is passed to the constructor, set through
        /// RuntimeLicense, or filled in by the RuntimeLicense getter.
        /// </summary>
        string rtk;
        /// <summary>
        /// License returned by LicenseManager.Validate in the constructor's last branch; MyDispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.License lob;
        #endregion

        #region Private functions
        private static object httpCtx = null;
        /// <summary>
        /// Returns httpCtx when it is non-null and otherwise falls back to GetHttpContextBase. Any
        /// exception becomes null, so the constructor's choice of licensing branch cannot fail at
        /// this call.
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
        #endregion

        #region Constructor
        /// <summary>
        /// The three shorter constructors pass null for whichever of container and rtk they do not
        /// take, and chain to the two-argument constructor.
        /// </summary>
        public Tsyshcreversal() : this(null, null)
        {
        }

        public Tsyshcreversal(string rtk) : this(null, rtk)
        {
        }

        public Tsyshcreversal(System.ComponentModel.IContainer container) : this(container, null)
        {
        }

        /// <summary>
        /// Set once RTKCheck has run for this instance, so the key check is done at most once per
        /// object.
        /// </summary>
        bool rtk_pass = false;
        #pragma warning disable 1591
        public Tsyshcreversal(System.ComponentModel.IContainer container, string rtk)
        {
            // Adding to the container lets the container dispose this component together with its
            // other members.
            if (container != null)
                container.Add(this);
            try {
                syncObj = new Object();
                // The inner object receives this instance and syncObj, so syncObj must be created
                // first.
                obj = new WFr(this, syncObj);

                ((rP)(obj)).V("SyneLio");
                ((rP)(obj)).E("8479");
            
                // Seeds the inner object through the same setters the properties below use: cash
                // back, GenKey, MerchantId, repeat flag, retrieval number, routing ID, settle
                // amount, SSL provider, Timeout of 30, amount, description, transaction number and
                // type. If one of these throws ru, the catch swallows it and construction goes on
                // to licensing.
                obj.p("");
                ((WFy)(obj)).o("");
                ((WFy)(obj)).h("");
                obj.C(false);
                obj.Q("");
                obj.C("");
                obj.o("");
                obj.vF(0);
                obj.z(30);
                obj.d("");
                obj.k("");
                obj.g(0);
                obj.x(0);
            } catch (ru _ex) {
            }

            // A key passed by the caller takes precedence over LicenseManager. RTKCheck runs the
            // check on it immediately, so later calls skip it.
            if (rtk != null) {
                this.rtk = rtk;
                RTKCheck();
            }else if (GetHttpContext()!=null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
                // In a runtime web context, a temporary nb context is installed and locked while
                // Validate runs. The finally block unlocks it and restores the caller's context
                // even if Validate throws. Any exception from Validate is swallowed here, and lob
                // stays null in this branch.
                lock(typeof(LicenseManager)) {
                    LicenseContext currCtx = LicenseManager.CurrentContext;
                    try {
                        LicenseManager.CurrentContext = new nb();
                        LicenseManager.LockContext(licenseManagerLock);
                        LicenseManager.Validate(typeof(Tsyshcreversal), this);
                    }catch(Exception _ex){
                    } finally {
                        LicenseManager.UnlockContext(licenseManagerLock);
                        LicenseManager.CurrentContext = currCtx;
                    }
                }
        	} else {
                // Here LicenseManager.Validate throws LicenseException when the provider returns
                // no valid license, which aborts construction. A returned license is kept in lob
                // so it can be disposed.
                lob = LicenseManager.Validate(typeof(Tsyshcreversal), this);
            }
        }

        #endregion

        #region Design-Time
        [ParenthesizePropertyName(true)]
        [Editor("IxraRa.SyneLio.AboutTsyshcreversalTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DefaultValue("Card Processing SDK 2016 - www.cardsdk.example")]
        [Description("Information about the component. Click to visit the product web page.")]
        public string About
        {
            // The getter returns a fixed build string, and the setter discards whatever it is
            // given.
            get { return  "Card Processing SDK 2016 [Build 8479]" ; }
            set { ; }
        }

        [DefaultValue("")]
        [Category("TSYSHCReversal")]
        [Description("Runtime license key (derived automatically from the development license).")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public string RuntimeLicense 
        {
            get {
                // A non-empty stored key is returned as is. Otherwise nt.h is asked for a key, and
                // the result is cached in rtk. A failure there leaves rtk unchanged, and null is
                // reported as an empty string.
                if (rtk!=null && rtk.Length>0)
                    return rtk;

                try {
                    Int32 z = 0;
                    rtk = nt.h(83, typeof(Tsyshcreversal), ref z);
                }catch(Exception _ex){
                }

                return rtk!=null?rtk:"";
        	}
            set {
                // A non-empty value replaces rtk, and null or empty values are ignored. "-" is
                // first stored and then cleared to null, so the next get derives the key again.
                if (value!=null && value.Length>0) {
                    rtk = value;
                }
                if (value == "-")
                    rtk = null;
        	}
        }

        void RTKCheck()
        {
            // The flag is set only after nt.l returns. If nt.l throws, rtk_pass stays false and
            // the next caller retries the check.
            if (!rtk_pass) {
                nt.l(83, typeof(Tsyshcreversal), rtk);
                rtk_pass = true;
            }
        }

        #endregion

        #region Destructor
        private void MyDispose() {
            // The license is released and nulled first, then the inner object is disposed.
            if (lob != null) {
                lob.Dispose();
                lob = null;
            }
		    if (obj!=null)
    			obj.Dispose();
        }

        protected override void Dispose(bool disposing) {
            try {
                // base.Dispose runs in finally, so container removal and the Disposed event still
                // happen if MyDispose throws.
                MyDispose();
            }
            finally {
                base.Dispose(disposing);
            }
        }
        #endregion

        #pragma warning restore 1591
		#region Events
        /// <summary>
        /// Information about errors during data delivery.
        /// </summary>
        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError
        {
            add { OnErrorHandler Old, Temp;
            // Lock-free subscribe. The combined delegate is swapped in only if onError still
            // equals the snapshot Old. If another thread changed it in between, CompareExchange
            // returns the newer value and the loop retries with a fresh snapshot.
            do {
                Old = this.onError;
                Temp = (OnErrorHandler) Delegate.Combine(Old, value);
            }
            while (System.Threading.Interlocked.CompareExchange(ref this.onError, Temp, Old) != Old);
               }
            remove { OnErrorHandler Old, Temp;
            // Unsubscribe uses the same compare-and-retry loop, so no removal is lost to a
            // concurrent add or remove.
            do {
                Old = this.onError;
                Temp = (OnErrorHandler) Delegate.Remove(Old, value);
            }
            while (System.Threading.Interlocked.CompareExchange(ref this.onError, Temp, Old) != Old);
               }
        }
        private OnErrorHandler onError;
       
        #pragma warning disable 1591
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description) {
                // With no subscribers, nothing is built or raised.
                if (onError != null){
                TsyshcreversalErrorEventArgs e = new TsyshcreversalErrorEventArgs();
                          // Charset is read from the inner object on every call, so handlers see
                          // its current value.
                          e.Charset = ((rP)(obj)).Z();
                          
                          
                          e._ErrorCode = errorCode;
                          e._Description = description;
                try {
                    // Marshals only when an InvokeThrough context is set and the current context
                    // is a different one. Otherwise handlers run synchronously on the calling
                    // thread.
                    if (invoker != null && !invoker.Equals(System.Threading.SynchronizationContext.Current)) {
                        InvokeEvent(onError, e);
                    }else
                        this.onError(this, e);
    			} catch(Exception _ex) {
    				// A throwing Error handler is wrapped as ru with code -1 and handed to the
    				// inner object's Q. Unlike the other Fire methods, this one does not route
    				// through ReportEventError, so the Error handler is not re-entered for its own
    				// exception.
    				ru ce = new ru(_ex,-1,"An unhandled error occurred in the Error event handler: "+_ex.Message);
                    ((rP)(obj)).Q(ce);
                }
            }
                      
            }

    #pragma warning restore 1591
    /// <summary>
    /// Fired after the server presents its certificate to the client.
    /// </summary>
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication
    {
        // Subscription uses the same compare-and-retry scheme as OnError.
        add { OnSSLServerAuthenticationHandler Old, Temp;
        do {
            Old = this.onSSLServerAuthentication;
            Temp = (OnSSLServerAuthenticationHandler) Delegate.Combine(Old, value);
        }
        while (System.Threading.Interlocked.CompareExchange(ref this.onSSLServerAuthentication, Temp, Old) != Old);
           }
        remove { OnSSLServerAuthenticationHandler Old, Temp;
        do {
            Old = this.onSSLServerAuthentication;
            Temp = (OnSSLServerAuthenticationHandler) Delegate.Remove(Old, value);
        }
        while (System.Threading.Interlocked.CompareExchange(ref this.onSSLServerAuthentication, Temp, Old) != Old);
           }
    }
    private OnSSLServerAuthenticationHandler onSSLServerAuthentication;
   
    #pragma warning disable 1591
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
            // accept is a one-element in/out array. accept[0] seeds e._Accept, and the handler's
            // final choice is copied back after the call, even when a handler threw. With no
            // subscribers, accept is left as passed.
            if (onSSLServerAuthentication != null){
            TsyshcreversalSSLServerAuthenticationEventArgs e = new TsyshcreversalSSLServerAuthenticationEventArgs();
                      e.Charset = ((rP)(obj)).Z();
                      
                      
                      e._CertEncodedB = certEncoded;
                      e._CertSubject = certSubject;
                      e._CertIssuer = certIssuer;
                      e._Status = status;
                      e._Accept = accept[0];
            try {
                if (invoker != null && !invoker.Equals(System.Threading.SynchronizationContext.Current)) {
                        InvokeEvent(onSSLServerAuthentication, e);
                }else
                        this.onSSLServerAuthentication(this, e);
			} catch(Exception _ex) {
				ru ce = new ru(_ex,-1,"An unhandled error occurred in the SSLServerAuthentication event handler: "+_ex.Message);
                 // The handler's failure is first sent to Error subscribers, then passed to the
                 // inner object's Q.
                 ReportEventError(ce);
                 ((rP)(obj)).Q(ce);
            }
                      accept[0] = e._Accept;
        }
                  
        }

    #pragma warning restore 1591
    /// <summary>
    /// Shows the progress of the secure connection.
    /// </summary>
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus
    {
        // Subscription uses the same compare-and-retry scheme as OnError.
        add { OnSSLStatusHandler Old, Temp;
        do {
            Old = this.onSSLStatus;
            Temp = (OnSSLStatusHandler) Delegate.Combine(Old, value);
        }
        while (System.Threading.Interlocked.CompareExchange(ref this.onSSLStatus, Temp, Old) != Old);
           }
        remove { OnSSLStatusHandler Old, Temp;
        do {
            Old = this.onSSLStatus;
            Temp = (OnSSLStatusHandler) Delegate.Remove(Old, value);
        }
        while (System.Threading.Interlocked.CompareExchange(ref this.onSSLStatus, Temp, Old) != Old);
           }
    }
    private OnSSLStatusHandler onSSLStatus;
   
    #pragma warning disable 1591
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
            // Builds and dispatches the event the same way as FireSSLServerAuthentication, but
            // carries only the message and returns no value to the caller.
            if (onSSLStatus != null){
            TsyshcreversalSSLStatusEventArgs e = new TsyshcreversalSSLStatusEventArgs();
                      e.Charset = ((rP)(obj)).Z();
                      
                      
                      e._Message = message;
            try {
                if (invoker != null && !invoker.Equals(System.Threading.SynchronizationContext.Current)) {
                        InvokeEvent(onSSLStatus, e);
                }else
                        this.onSSLStatus(this, e);
			} catch(Exception _ex) {
				ru ce = new ru(_ex,-1,"An unhandled error occurred in the SSLStatus event handler: "+_ex.Message);
                 ReportEventError(ce);
                 ((rP)(obj)).Q(ce);
            }
                      
        }
                  
        }

        #endregion

        private void ReportEventError(ru ce) {
        // Raises Error directly on the current thread, bypassing InvokeThrough and the catch used
        // in FireError. An exception from an Error handler here propagates out of the calling Fire
        // method's catch block.
        if (onError!=null){
        TsyshcreversalErrorEventArgs e = new TsyshcreversalErrorEventArgs();
        e._ErrorCode = ce.u();
        e._Description = ce.F();
        onError(this, e);}
        }

		/// <summary>
		/// When null, events run on whichever thread calls the Fire method.
		/// </summary>
		private System.Threading.SynchronizationContext invoker;
		[DefaultValue(null)]
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        [Browsable(true)]
        public System.Threading.SynchronizationContext InvokeThrough { 
            get { return invoker; } 
            set { invoker = value; } 
        }

        /// <summary>
        /// Posts the handler to invoker and blocks the caller until it completes. The posted
        /// delegate records any exception and sets finished, while this thread loops on
        /// rL.L(syncObj, 10) inside the lock. The args object is shared, so values the handler
        /// writes, such as Accept, are visible once this returns.
        /// </summary>
        private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
            object syncObj = this.syncObj;
            lock(syncObj) {
                bool finished = false;
                Exception error = null;
                invoker.Post(delegate(object obj) {
				    try {
                        onEventDelegate.DynamicInvoke(this, onEventArgs);
			        }
			        catch (Exception ex) {
                        // DynamicInvoke wraps handler exceptions in TargetInvocationException, so
                        // the inner exception is unwrapped to give the Fire method's catch the
                        // handler's own error.
                        error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
			        }
			        finally {
        				finished = true;
	    			}
                }, null);
                while (!finished) {
                    rL.L(syncObj, 10);
                }
                // Rethrown on the calling thread, where the Fire method wraps it as ru.
                if (error != null) throw error;
            }
        }
        #region System.Windows.Forms compatibility
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        public object SyncRoot { 
            // Reads go through the rP view and writes go directly to the inner object.
            get { return ((rP) obj).R(); } 
    	    set { obj.I(value); } 
    	}

        #endregion

        #pragma warning restore 1591

	/// <summary>
	/// Amount returned to the customer in cash.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("TSYSHCReversal")]
	[Description("Amount returned to the customer in cash.")]
	public string CashBackAmount
	{
		get {
			try {
				// Like every property below, this forwards to the inner object and converts ru
				// into SyneLioTsyshcreversalException. No other exception type is caught.
				return obj.h();
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
		set {
			try {
				obj.p((string) value);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
	}

    /// <summary>
	/// The unique GenKey value used to identify a POS device.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("TSYSHCReversal")]
	[Description("The unique GenKey value used to identify a POS device.")]
	public string GenKey
	{
		get {
			try {
				// Reads go through obj.x, while writes use the WFy view.
				return (string) obj.x();
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
		set {
			try {
				((WFy)(obj)).o((string) value);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
	}

    /// <summary>
	/// The unique ID that associates the POS device with the merchant account.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("TSYSHCReversal")]
	[Description("The unique ID that associates the POS device with the merchant account.")]
	public string MerchantId
	{
		get {
			try {
				return ((WFy)(obj)).g();
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
		set {
			try {
				((WFy)(obj)).h((string) value);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
	}

    /// <summary>
	/// Indicates whether a transaction is a repeat of a previous transaction attempt.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(false)]
    [Category("TSYSHCReversal")]
	[Description("Indicates whether a transaction is a repeat of a previous transaction attempt.")]
	public bool RepeatIndicator
	{
		get {
			try {
				// The inner object's value is cast to bool, which throws InvalidCastException
				// rather than the wrapped exception if it is not a bool.
				return (bool) obj.o();
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
		set {
			try {
				obj.C((bool) value);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
	}

    /// <summary>
	/// Contains the response to an adjustment request.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [ReadOnly(true)]
    [Category("TSYSHCReversal")]
	[Description("Contains the response to an adjustment request.")]
	public TSYSHCAdjustmentResponse Response
	{
		get {
			try {
				// A new TSYSHCAdjustmentResponse wrapper is built on every get, so two reads
				// return different objects. It is null when the inner object has no response.
				Wns val = obj.w();
				return (val == null) ? null : new TSYSHCAdjustmentResponse(val);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
		
	}

    #pragma warning disable 1591
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeResponse()
    {
        // The designer looks for ShouldSerialize plus the property name. Returning false keeps
        // this read-only result out of generated code.
        return false;
    }

    /// <summary>
	/// The retrieval reference number (RRN) used to identify a transaction.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("TSYSHCReversal")]
	[Description("The retrieval reference number (RRN) used to identify a transaction.")]
	public string RetrievalNumber
	{
		get {
			try {
				return (string) obj.R();
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
		set {
			try {
				obj.Q((string) value);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
	}


    /// <summary>
	/// The Routing ID assigned to the merchant by TSYS.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("TSYSHCReversal")]
	[Description("The Routing ID assigned to the merchant by TSYS.")]
	public string RoutingId
	{
		get {
			try {
				return ((WFy)(obj)).i();
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
		set {
			try {
				obj.C((string) value);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
	}

    /// <summary>
	/// The final settlement amount.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("TSYSHCReversal")]
	[Description("The final settlement amount.")]
	public string SettleAmount
	{
		get {
			try {
				return obj.k();
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
		set {
			try {
				obj.o((string) value);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
	}

    /// <summary>
	/// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [Category("TSYSHCReversal")]
	[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
	public Certificate SSLAcceptServerCert
	{
		get {
			try {
				// Each read wraps the inner value in a new Certificate, or returns null when none
				// is set.
				mX val = obj.Ce();
				return (val == null) ? null : new Certificate(val);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
		set {
			try {
				// Null is passed through to the inner object as is. Otherwise the value returned
				// by Unwrap is stored.
				obj.vB((value == null) ? null : value.Unwrap());
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
	}

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert()
    {
    	// Serialized only when a certificate is set, so an unset value adds nothing to designer
    	// code. Each check builds a wrapper through the getter.
    	return (SSLAcceptServerCert != null);
    }

    /// <summary>
	/// The certificate to be used during SSL negotiation.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [Category("TSYSHCReversal")]
	[Description("The certificate to be used during SSL negotiation.")]
	public Certificate SSLCert
	{
		get {
			try {
				mX val = obj.CI();
				return (val == null) ? null : new Certificate(val);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
		set {
			try {
				obj.vM((value == null) ? null : value.Unwrap());
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
	}

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert()
    {
    	return (SSLCert != null);
    }

    /// <summary>
	/// This specifies the SSL/TLS implementation to use.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(TsyshcreversalSSLProviders.sslpAutomatic)]
    [Category("TSYSHCReversal")]
	[Description("This specifies the SSL/TLS implementation to use.")]
	public TsyshcreversalSSLProviders SSLProvider
	{
	get {
			try {
				// The inner object holds the provider as an int. An int with no matching member
				// still casts without error.
				return (TsyshcreversalSSLProviders) obj.CJ();
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
	set {
			try {
				obj.vF((int) value);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
	}

    /// <summary>
	/// The server certificate for the last established connection.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [ReadOnly(true)]
    [Category("TSYSHCReversal")]
	[Description("The server certificate for the last established connection.")]
	public Certificate SSLServerCert
	{
		get {
			try {
				mX val = obj.CU();
				return (val == null) ? null : new Certificate(val);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
		
	}

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert()
    {
        // Reflects the last connection only, so it is never written to designer code.
        return false;
    }

    /// <summary>
	/// A timeout for the component.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(30)]
    [Category("TSYSHCReversal")]
	[Description("A timeout for the component.")]
	public int Timeout
	{
		get {
			try {
				// The constructor sets this to 30, which matches DefaultValue(30), so the designer
				// does not emit a fresh component's value.
				return obj.B();
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
		set {
			try {
				obj.z((int) value);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
	}

    /// <summary>
	/// Purchase amount to be authorized.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("TSYSHCReversal")]
	[Description("Purchase amount to be authorized.")]
	public string TransactionAmount
	{
		get {
			try {
				return obj.L();
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
		set {
			try {
				obj.d((string) value);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
	}


    /// <summary>
	/// Soft (Dynamic) Descriptor.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("TSYSHCReversal")]
	[Description("Soft (Dynamic) Descriptor.")]
	public string TransactionDesc
	{
		get {
			try {
				return obj.u();
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
		set {
			try {
				obj.k((string) value);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
	}

    /// <summary>
	/// Sequence number of this transaction.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(0)]
    [Category("TSYSHCReversal")]
	[Description("Sequence number of this transaction.")]
	public int TransactionNumber
	{
		get {
			try {
				// Read through the WFW view, but written directly on the inner object.
				return ((WFW)(obj)).R();
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
		set {
			try {
				obj.g((int) value);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
	}

    /// <summary>
	/// Specifies the original transaction type that you wish to reverse.
	/// </summary>
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(TsyshcreversalTransactionTypes.ttCreditAuthorizationReversal)]
    [Category("TSYSHCReversal")]
	[Description("Specifies the original transaction type that you wish to reverse.")]
	public TsyshcreversalTransactionTypes TransactionType
	{
		get {
			try {
				// Stored as an int in the inner object and cast back to the enum, so any int set
				// through the inner object reads back unvalidated.
				return (TsyshcreversalTransactionTypes) obj.E();
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
		set {
			try {
				obj.x((int) value);
			}
			catch (ru _ex) {
				throw new SyneLioTsyshcreversalException(_ex);
			}
		}
	}

    #region Methods

    #pragma warning restore 1591
    public string Config(string configurationString)
    {
        
    // These four keys are answered locally, without the runtime key check or the inner object.
    if (configurationString == "NodeID") return tW.n();
    else
    if (configurationString == "BuildInfo") return "16.0.8479";
    else
    if (configurationString == "MajorVersion") return "16";
    else
    if (configurationString == "LicenseInfo") return nt.F(83, typeof(Tsyshcreversal), rtk, "");
    else
    {
    // A key starting with UseFIPSCompliantAPI in any case, after leading whitespace is trimmed,
    // and containing '=' after its first character, first passes rtk to nt.U. For example, "
    // usefipscompliantapi=true" matches, but "UseFIPSCompliantAPI" alone does not.
    if (configurationString != null && configurationString.TrimStart(new char[] {  }).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
    {
        nt.U(rtk);
    }
    // Every other key, including the FIPS one, passes the one-time key check before it is
    // forwarded to the inner object's j, whose string result is returned.
    RTKCheck();
    
    try {
      return (string) obj.j(configurationString);
    }
    catch (ru ex) {
      throw new SyneLioTsyshcreversalException(ex);
    }
    }
  }

  /// <summary>
  /// Interrupt, Reset and Reverse all run the one-time key check first, then convert a ru from the
  /// inner object into SyneLioTsyshcreversalException.
  /// </summary>
  public void Interrupt()
  {
    
    RTKCheck();
    

    try {
      // This calls the parameterless j, while Config uses j's string overload.
      obj.j();
    }
    catch (ru ex) {
      throw new SyneLioTsyshcreversalException(ex);
    }
  }

  public void Reset()
  {
    
    RTKCheck();
    

    try {
      obj.z();
    }
    catch (ru ex) {
      throw new SyneLioTsyshcreversalException(ex);
    }
  }

  public void Reverse()
  {
    
    RTKCheck();
    

    try {
      obj.n();
    }
    catch (ru ex) {
      throw new SyneLioTsyshcreversalException(ex);
    }
  }

  #pragma warning disable 1591
    #endregion

}
    #endregion
}
