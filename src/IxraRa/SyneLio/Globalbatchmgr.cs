/*
 * Wraps an inner calvirix.WWb object as a designer-friendly Component. The constructor creates the
 * inner object, seeds it and settles licensing. Properties then forward reads and writes to it,
 * and action methods call RTKCheck before forwarding. Every forwarding member converts a
 * calvirix.ru thrown by the inner object into SyneLioGlobalbatchmgrException. The Fire methods,
 * which nothing in this class calls, build event args and run the subscribed handlers either
 * inline or marshalled through InvokeThrough, then pass handler exceptions to the inner object.
 * Handler lists are updated lock-free, while marshalled calls are serialized on syncObj.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using calvirix;
namespace IxraRa.SyneLio {
    [LicenseProvider(typeof(GlobalbatchmgrExtraValues))]
    [DefaultEvent("OnStatus")]
    public class Globalbatchmgr : Component, calvirix.WaE, calvirix.vi {
        #region Runtime Licensing

        /// <summary>
        /// Shared by every instance because it is static; LockContext and UnlockContext must
        /// receive this same object for the unlock to succeed.
        /// </summary>
        private static readonly object licenseManagerLock = new object();

        private static object httpCtx = null;

        /// <summary>
        /// httpCtx is never assigned in this class and GetHttpContextBase returns null, so as
        /// written this yields null; the catch turns any failure into null instead of breaking
        /// construction.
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
        private static object GetHttpContextBase() { return null; }

        #endregion
        private calvirix.WWb obj;
        /// <summary>
        /// Handed to the WWb constructor and locked by InvokeEvent; it is a different object from
        /// SyncRoot, which is read from obj.
        /// </summary>
        private object syncObj;
        /// <summary>
        /// Null until the constructor receives a value, RuntimeLicense is set, or the
        /// RuntimeLicense getter fills it; RTKCheck and Config pass it to nt calls.
        /// </summary>
        private string rtk;
        /// <summary>
        /// Holds the License from the LicenseManager path only; MyDispose disposes and clears it.
        /// </summary>
        private License lob;
        public delegate void OnErrorHandler(object sender, GlobalbatchmgrErrorEventArgs e);
        /// <summary>
        /// Each handler field is null while there are no subscribers, and the matching Fire method
        /// tests for that before building any args.
        /// </summary>
        private OnErrorHandler errorHandlers;
        public delegate void OnSSLServerAuthenticationHandler(object sender, GlobalbatchmgrSSLServerAuthenticationEventArgs e);
        private OnSSLServerAuthenticationHandler sslServerAuthenticationHandlers;
        public delegate void OnSSLStatusHandler(object sender, GlobalbatchmgrSSLStatusEventArgs e);
        private OnSSLStatusHandler sslStatusHandlers;
        public delegate void OnStatusHandler(object sender, GlobalbatchmgrStatusEventArgs e);
        private OnStatusHandler statusHandlers;
        /// <summary>
        /// While null, handlers run on whichever thread calls a Fire method.
        /// </summary>
        private System.Threading.SynchronizationContext invoker = null;

        #region Constructors
        /// <summary>
        /// All public constructors chain to the two-argument one, so passing no rtk selects the
        /// LicenseManager path.
        /// </summary>
        public Globalbatchmgr() : this(null, null) {}
        public Globalbatchmgr(string rtk) : this(null, rtk) {}
        public Globalbatchmgr(IContainer container) : this(container, null) {}
        /// <summary>
        /// Set once RTKCheck's nt.l call returns and never reset, so changing RuntimeLicense later
        /// does not cause another check.
        /// </summary>
        private bool rtk_pass = false;
        public Globalbatchmgr(IContainer container,string rtk)  {
#pragma warning disable 0168
            // Added before any setup, so a LicenseException thrown by Validate below still leaves
            // this instance registered in the container.
            if(container != null) container.Add(this);
            // All inner setup sits in one try that swallows calvirix.ru: if any call throws, the
            // remaining seed calls are skipped and construction continues to licensing.
            try {
            syncObj = new Object();
            obj = new calvirix.WWb(this,syncObj);
            ((calvirix.rP)obj).V("SyneLio");
            ((calvirix.rP)obj).E("8479");
            // These seeds use the same calls the property setters below make, and most match their
            // DefaultValue attributes: ForceClose false, Password, SummaryBeginDate,
            // SummaryEndDate, UserId and VendorNumber "", Timeout 60. As a result, a new instance
            // agrees with what the designer treats as default and leaves unserialized.
            obj.o(false);
            obj.n(0);
            obj.Y("");
            ((calvirix.WWC)obj).k("https://api.globalpay.com");
            obj.vF(0);
            obj.k("");
            obj.s("");
            obj.z(60);
            obj.L("");
            obj.w("");
            } catch(calvirix.ru ex) {}
            // An explicit rtk is stored and checked at once, and LicenseManager is skipped;
            // nothing here catches what RTKCheck throws, so it propagates out of the constructor.
            if(rtk != null) {
              this.rtk = rtk;
              RTKCheck();
            }
            else {
              // GetHttpContext returns null as written, so this branch is skipped and the plain
              // Validate call below runs.
              if(GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
                // Locks on the LicenseManager type, swaps in a calvirix.nb context and locks it
                // with licenseManagerLock, so no other code can replace the context during
                // Validate. The finally unlocks and restores the previous context, and a
                // validation exception is swallowed, leaving lob null.
                lock(typeof(LicenseManager)) {
                  LicenseContext f = LicenseManager.CurrentContext;
                  try {
                        LicenseManager.CurrentContext = new calvirix.nb();
                        LicenseManager.LockContext(licenseManagerLock);
                        LicenseManager.Validate(typeof(Globalbatchmgr), this);
                  }
                  catch(System.Exception e) {
                  }
                  finally {
                    LicenseManager.UnlockContext(licenseManagerLock);
                    LicenseManager.CurrentContext=f;
                  }
                }
              }
              else {
                    // LicenseManager.Validate throws LicenseException when no valid license is
                    // granted, which aborts construction; otherwise lob keeps the license until
                    // MyDispose.
                    lob = LicenseManager.Validate(typeof(Globalbatchmgr),this);
              }
            }
#pragma warning restore 0168
        }
        #endregion
        #region Properties
        [Editor("IxraRa.SyneLio.AboutGlobalbatchmgrTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [ParenthesizePropertyName(true)]
        [Description("Information about the component. Click to visit the product web page.")]
        [DefaultValue("Example SDK 2016 - www.vendor.example")]
        public string About {
            // Returns fixed text whatever was assigned; the empty setter stores nothing, so
            // designer writes through the type editor have no effect.
            get {
                return "Example SDK 2016 [Build 8479]";
            }
            set {}
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Runtime license key (derived automatically from the development license).")]
        [DefaultValue("")]
        [Category("GlobalBatchMgr")]
        public string RuntimeLicense {
            get {
                // Returns a non-empty rtk unchanged; otherwise it asks nt.h for one, caches the
                // result in rtk, and returns "" when that yields null or throws.
                if (rtk != null && rtk.Length > 0) return rtk;
#pragma warning disable 0168
                else { try { int code=0; rtk = nt.h(90, typeof(Globalbatchmgr), ref code); } catch(Exception ex) {} return rtk ?? ""; }
#pragma warning restore 0168
            }
            set {
                // Null and "" are ignored. "-" has length 1, so it is first stored and then
                // cleared to null; the next read therefore goes back to nt.h.
                if (value != null && value.Length > 0) { rtk = value; }
                if (value == "-") rtk = null;
            }
        }
        private void RTKCheck() {
            // nt.l succeeds at most once per instance: rtk_pass is set only after the call
            // returns, so a throwing check is retried on the next call.
            if (rtk_pass) return;
            nt.l(90, typeof(Globalbatchmgr), rtk);
            rtk_pass = true;
        }
        private void MyDispose() {
            if(lob != null) { lob.Dispose(); lob = null; }
            if(obj != null) obj.Dispose();
        }
        protected override void Dispose(bool disposing) {
          // MyDispose runs inside try so that base.Dispose still runs, removing the component from
          // its container, even if disposing lob or obj throws.
          try { MyDispose(); } finally { base.Dispose(disposing); }
        }
        #endregion
        #region Events

        #region OnError
        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError {
             // Lock-free add: reads the current delegate, combines it with the new one, and
             // publishes with CompareExchange only if the field still holds what was read. If
             // another thread changed it in between, the loop retries on the newer value, so
             // concurrent subscriptions are not lost; every add and remove accessor below follows
             // this pattern.
             add { OnErrorHandler handler = errorHandlers; OnErrorHandler current; do { current = handler; OnErrorHandler value2 = (OnErrorHandler) Delegate.Combine(current, value); handler = Interlocked.CompareExchange(ref errorHandlers, value2, current); } while (handler != current); }
             // Delegate.Remove returns null when the last handler leaves, which the Fire method
             // treats as no subscribers; removing a handler that is not subscribed leaves the list
             // unchanged.
             remove { OnErrorHandler handler = errorHandlers; OnErrorHandler current; do { current = handler; OnErrorHandler value2 = (OnErrorHandler) Delegate.Remove(current, value); handler = Interlocked.CompareExchange(ref errorHandlers, value2, current); } while (handler != current); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description) {
            if(errorHandlers != null) {
                GlobalbatchmgrErrorEventArgs e = new GlobalbatchmgrErrorEventArgs();
                // Args are built only when someone subscribes, so with no handlers this whole call
                // does nothing.
                e.Charset = ((calvirix.rP)obj).Z(); ;
                e._ErrorCode = errorCode;
                e._Description = description;
                // When InvokeThrough is set to a context other than the caller's, the call is
                // marshalled through InvokeEvent. When it is null or already current, handlers run
                // inline, which avoids posting to the current context and then waiting on it.
                try {if(invoker != null & invoker != SynchronizationContext.Current)
                    {
                        InvokeEvent(errorHandlers, e);
                    }
                    else errorHandlers(this, e);}
                catch(Exception ex) {
                  // A throwing Error handler is reported only to the inner object, because
                  // ReportEventError would invoke the same errorHandlers again.
                  calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
                  ((calvirix.rP)obj).Q(error);
                }
            }
        }
        #endregion
        #region OnSSLServerAuthentication
        [Description("Fired after the server presents its certificate to the client.")]
        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
             add { OnSSLServerAuthenticationHandler handler = sslServerAuthenticationHandlers; OnSSLServerAuthenticationHandler current; do { current = handler; OnSSLServerAuthenticationHandler value2 = (OnSSLServerAuthenticationHandler) Delegate.Combine(current, value); handler = Interlocked.CompareExchange(ref sslServerAuthenticationHandlers, value2, current); } while (handler != current); }
             remove { OnSSLServerAuthenticationHandler handler = sslServerAuthenticationHandlers; OnSSLServerAuthenticationHandler current; do { current = handler; OnSSLServerAuthenticationHandler value2 = (OnSSLServerAuthenticationHandler) Delegate.Remove(current, value); handler = Interlocked.CompareExchange(ref sslServerAuthenticationHandlers, value2, current); } while (handler != current); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
            if(sslServerAuthenticationHandlers != null) {
                GlobalbatchmgrSSLServerAuthenticationEventArgs e = new GlobalbatchmgrSSLServerAuthenticationEventArgs();
                e.Charset = ((calvirix.rP)obj).Z(); ;
                e._CertEncodedB = certEncoded;
                e._CertSubject = certSubject;
                e._CertIssuer = certIssuer;
                e._Status = status;
                e._Accept = accept[0];
                try {if(invoker != null & invoker != SynchronizationContext.Current)
                    {
                        InvokeEvent(sslServerAuthenticationHandlers, e);
                    }
                    else sslServerAuthenticationHandlers(this, e);}
                catch(Exception ex) {
                  calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
                  // For every event except Error, a handler failure is first raised as an Error
                  // event carrying the ru's code and description, and then passed to the inner
                  // object.
                  ReportEventError(error);
                  ((calvirix.rP)obj).Q(error);
                }
                // Runs after the catch, so a handler that threw still has whatever it had set in
                // e._Accept written back.
                accept[0] = e._Accept;
            }
        }
        #endregion
        #region OnSSLStatus
        [Description("Shows the progress of the secure connection.")]
        public event OnSSLStatusHandler OnSSLStatus {
             add { OnSSLStatusHandler handler = sslStatusHandlers; OnSSLStatusHandler current; do { current = handler; OnSSLStatusHandler value2 = (OnSSLStatusHandler) Delegate.Combine(current, value); handler = Interlocked.CompareExchange(ref sslStatusHandlers, value2, current); } while (handler != current); }
             remove { OnSSLStatusHandler handler = sslStatusHandlers; OnSSLStatusHandler current; do { current = handler; OnSSLStatusHandler value2 = (OnSSLStatusHandler) Delegate.Remove(current, value); handler = Interlocked.CompareExchange(ref sslStatusHandlers, value2, current); } while (handler != current); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLStatus(string message) {
            if(sslStatusHandlers != null) {
                GlobalbatchmgrSSLStatusEventArgs e = new GlobalbatchmgrSSLStatusEventArgs();
                e.Charset = ((calvirix.rP)obj).Z(); ;
                e._Message = message;
                try {if(invoker != null & invoker != SynchronizationContext.Current)
                    {
                        InvokeEvent(sslStatusHandlers, e);
                    }
                    else sslStatusHandlers(this, e);}
                catch(Exception ex) {
                  calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
                  ReportEventError(error);
                  ((calvirix.rP)obj).Q(error);
                }
            }
        }
        #endregion
        #region OnStatus
        [Description("Shows the progress of the Global Payments connection.")]
        public event OnStatusHandler OnStatus {
             add { OnStatusHandler handler = statusHandlers; OnStatusHandler current; do { current = handler; OnStatusHandler value2 = (OnStatusHandler) Delegate.Combine(current, value); handler = Interlocked.CompareExchange(ref statusHandlers, value2, current); } while (handler != current); }
             remove { OnStatusHandler handler = statusHandlers; OnStatusHandler current; do { current = handler; OnStatusHandler value2 = (OnStatusHandler) Delegate.Remove(current, value); handler = Interlocked.CompareExchange(ref statusHandlers, value2, current); } while (handler != current); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireStatus(string message) {
            if(statusHandlers != null) {
                GlobalbatchmgrStatusEventArgs e = new GlobalbatchmgrStatusEventArgs();
                e.Charset = ((calvirix.rP)obj).Z(); ;
                e._Message = message;
                try {if(invoker != null & invoker != SynchronizationContext.Current)
                    {
                        InvokeEvent(statusHandlers, e);
                    }
                    else statusHandlers(this, e);}
                catch(Exception ex) {
                  calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message);
                  ReportEventError(error);
                  ((calvirix.rP)obj).Q(error);
                }
            }
        }
        #endregion
        /// <summary>
        /// Calls Error handlers directly on the current thread, without InvokeThrough and outside
        /// any try. An exception from them therefore leaves the Fire method's catch block before
        /// the inner object is told.
        /// </summary>
        private void ReportEventError(calvirix.ru ce) {
            if (errorHandlers != null) {
                GlobalbatchmgrErrorEventArgs e = new GlobalbatchmgrErrorEventArgs();
                e._ErrorCode = ce.u();
                e._Description = ce.F();
                errorHandlers(this, e);
            }
        }

        [DefaultValue(null)]
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        [Browsable(true)]
        public SynchronizationContext InvokeThrough
        {
            get
            {
                // A new value takes effect at the next Fire call; one already waiting in
                // InvokeEvent keeps the context it posted to.
                return invoker;
            }
            set
            {
                invoker = value;
            }
        }

        /// <summary>
        /// Posts the call to the InvokeThrough context and blocks until it has run, so events
        /// behave synchronously for the caller. finished is set in finally, so a throwing handler
        /// still releases the wait. The handler's exception is rethrown on the calling thread and
        /// reaches the catch in the Fire methods.
        /// </summary>
        private void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
        {
            // Holding syncObj serializes marshalled events, so two threads firing at once take
            // turns and each waits only for its own handler to finish.
            lock (syncObj)
            {
                bool finished = false;
                Exception error = null;
                invoker.Post(delegate
                {
                    try { onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs }); }
                    catch (Exception ex) { error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; }
                    finally { finished = true; }
                }, null);

                while (!finished)
                    rL.L(syncObj, 10);
                // Rethrowing the stored exception object resets its stack trace to this point, so
                // the handler's original frames are lost.
                if (error != null) throw error;
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        public object SyncRoot {
          // Reads through the rP view and writes with obj.I; InvokeEvent locks syncObj, not this
          // value.
          get { return ((rP)obj).R(); } 
          set { obj.I(value); }
        }
        #endregion

        #region Methods

        [Category("GlobalBatchMgr")]
        [Description("Contains information about the current batch.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [ReadOnly(true)]
        public GlobalBatchResponse BatchResponse {
          // Each read wraps the current inner result in a new GlobalBatchResponse, or returns null
          // when there is none. Errors from the inner object surface as
          // SyneLioGlobalbatchmgrException, as in every member below.
          get {
            try { calvirix.WWP inner = obj.J();
                   return inner != null ? new GlobalBatchResponse(inner) : null; }
            catch(calvirix.ru ee) { throw new SyneLioGlobalbatchmgrException(ee); }
          }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeBatchResponse() { return false; }
        [Category("GlobalBatchMgr")]
        [Description("Contains the transaction totals for Electronic Benefit (EBT) Cards.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [ReadOnly(true)]
        public GlobalBatchTotals BenefitTransactions {
          get {
            // Uses the same wrap-or-null pattern as BatchResponse, so each read yields a new
            // GlobalBatchTotals and callers should compare contents, not references. The Check,
            // Credit and Debit totals differ only in which inner getter they call.
            try { calvirix.WWr inner = obj.h();
                   return inner != null ? new GlobalBatchTotals(inner) : null; }
            catch(calvirix.ru ee) { throw new SyneLioGlobalbatchmgrException(ee); }
          }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeBenefitTransactions() { return false; }
        [Category("GlobalBatchMgr")]
        [Description("Contains the transaction totals for electronic checks.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [ReadOnly(true)]
        public GlobalBatchTotals CheckTransactions {
          get {
            try { calvirix.WWr inner = obj.L();
                   return inner != null ? new GlobalBatchTotals(inner) : null; }
            catch(calvirix.ru ee) { throw new SyneLioGlobalbatchmgrException(ee); }
          }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeCheckTransactions() { return false; }
        [Category("GlobalBatchMgr")]
        [Description("Contains the transaction totals for Credit Cards.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [ReadOnly(true)]
        public GlobalBatchTotals CreditTransactions {
          get {
            try { calvirix.WWr inner = obj.F();
                   return inner != null ? new GlobalBatchTotals(inner) : null; }
            catch(calvirix.ru ee) { throw new SyneLioGlobalbatchmgrException(ee); }
          }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeCreditTransactions() { return false; }
        [Category("GlobalBatchMgr")]
        [Description("Contains the transaction totals for Debit Cards.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [ReadOnly(true)]
        public GlobalBatchTotals DebitTransactions {
          get {
            try { calvirix.WWr inner = obj.C();
                   return inner != null ? new GlobalBatchTotals(inner) : null; }
            catch(calvirix.ru ee) { throw new SyneLioGlobalbatchmgrException(ee); }
          }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeDebitTransactions() { return false; }
        [Category("GlobalBatchMgr")]
        [DefaultValue(false)]
        [Description("Forces a batch Capture even if there are mismatched transaction totals.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public bool ForceClose {
          get {
            // Reads and writes pass straight through; nothing here stops a change to ForceClose
            // while an action is running.
            try { return obj.Q(); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
          set {
            try { obj.o(value); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
        }
        [Category("GlobalBatchMgr")]
        [DefaultValue(GlobalbatchmgrInquiryTypes.itCurrentBatch)]
        [Description("Indicates whether to perform an inquiry on the current batch or on the previous batch.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public GlobalbatchmgrInquiryTypes InquiryType {
          get {
            // Casting an int to an enum does not check it, so any value the inner object returns
            // becomes a GlobalbatchmgrInquiryTypes, even one with no named member.
            try { return (GlobalbatchmgrInquiryTypes) obj.Y(); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
          set {
            try { obj.n((int) value); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
        }
        [Category("GlobalBatchMgr")]
        [DefaultValue("")]
        [Description("Password for authentication with the Global Payments Server .")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public string Password {
          get {
            // The getter reads through the WWC view while the setter calls Y on obj itself; a
            // change to one side must keep the two pointing at the same setting.
            try { return ((WWC)obj).Y(); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
          set {
            try { obj.Y(value); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
        }
        [Category("GlobalBatchMgr")]
        [Description("This property includes a set of properties related to proxy access.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public Proxy Proxy {
          get {
            try { tC inner = obj.oJ();
                   return inner != null ? new Proxy(inner) : null; }
            catch(calvirix.ru ee) { throw new SyneLioGlobalbatchmgrException(ee); }
          }
          set {
            // A null Proxy is forwarded as null rather than rejected; otherwise Unwrap hands over
            // the wrapped inner object.
            try { obj.hm(value != null ? value.Unwrap() : null); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeProxy() { return this.Proxy != null; }
        [Category("GlobalBatchMgr")]
        [DefaultValue("https://api.globalpay.com")]
        [Description("Global Payments transaction server.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public string Server {
          get {
            try { return obj.k(); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
          set {
            try { ((WWC)obj).k(value); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
        }
        [Category("GlobalBatchMgr")]
        [Description("Contains list of fields returned by Global Payments, which reflect the current state of the merchant setup.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public GlobalSetupFieldList SetupFields {
          get {
            // Builds a new list over obj.T() on every read, so each caller gets its own wrapper.
            try { return new GlobalSetupFieldList(obj.T(), true); }
            catch(calvirix.ru ee) { throw new SyneLioGlobalbatchmgrException(ee); }
          }
        }
        [Category("GlobalBatchMgr")]
        [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public Certificate SSLAcceptServerCert {
          get {
            try { mX inner = ((tE)obj).Ce();
                   return inner != null ? new Certificate(inner) : null; }
            catch(calvirix.ru ee) { throw new SyneLioGlobalbatchmgrException(ee); }
          }
          set {
            try { obj.vB(value != null ? value.Unwrap() : null); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }
        [Category("GlobalBatchMgr")]
        [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Description("The certificate to be used during SSL negotiation.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        public Certificate SSLCert {
          get {
            try { mX inner = obj.CI();
                   return inner != null ? new Certificate(inner) : null; }
            catch(calvirix.ru ee) { throw new SyneLioGlobalbatchmgrException(ee); }
          }
          set {
            try { obj.vM(value != null ? value.Unwrap() : null); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLCert() { return SSLCert != null; }
        [Category("GlobalBatchMgr")]
        [DefaultValue(GlobalbatchmgrSSLProviders.sslpAutomatic)]
        [Description("This specifies the SSL/TLS implementation to use.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public GlobalbatchmgrSSLProviders SSLProvider {
          get {
            // Same unchecked enum cast as InquiryType; an undefined int from the inner object
            // passes through as is.
            try { return (GlobalbatchmgrSSLProviders) obj.CJ(); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
          set {
            try { obj.vF((int) value); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
        }
        [Category("GlobalBatchMgr")]
        [Description("The server certificate for the last established connection.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [ReadOnly(true)]
        public Certificate SSLServerCert {
          get {
            try { mX inner = obj.CU();
                   return inner != null ? new Certificate(inner) : null; }
            catch(calvirix.ru ee) { throw new SyneLioGlobalbatchmgrException(ee); }
          }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLServerCert() { return false; }
        [Category("GlobalBatchMgr")]
        [DefaultValue("")]
        [Description("Optional filter for use when retrieving a batch summary.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public string SummaryBeginDate {
          get {
            try { return obj.w(); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
          set {
            try { obj.k(value); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
        }
        [Category("GlobalBatchMgr")]
        [DefaultValue("")]
        [Description("Optional filter for use when retrieving a batch summary.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public string SummaryEndDate {
          get {
            try { return obj.x(); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
          set {
            try { obj.s(value); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
        }
        [Category("GlobalBatchMgr")]
        [Description("Contains summary results for all payment types in the current batch.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public GlobalSummaryResultList SummaryResults {
          get {
            // Like SetupFields, every read creates a new list wrapper over obj.n().
            try { return new GlobalSummaryResultList(obj.n(), true); }
            catch(calvirix.ru ee) { throw new SyneLioGlobalbatchmgrException(ee); }
          }
        }
        [Category("GlobalBatchMgr")]
        [DefaultValue(60)]
        [Description("A timeout for the component.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public int Timeout {
          get {
            // No range check here, so zero or negative values go straight to the inner object to
            // accept or reject.
            try { return obj.B(); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
          set {
            try { obj.z(value); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
        }
        [Category("GlobalBatchMgr")]
        [DefaultValue("")]
        [Description("UserId for authentication with the Global Payments Server .")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public string UserId {
          get {
            try { return ((WWC)obj).L(); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
          set {
            try { obj.L(value); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
        }
        [Category("GlobalBatchMgr")]
        [DefaultValue("")]
        [Description("The merchant's RP/Vendor number.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public string VendorNumber {
          get {
            try { return obj.g(); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
          set {
            try { obj.w(value); }
            catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
          }
        }

        public void BatchInquiry() {
            // Every action calls RTKCheck first. After an rtk constructor this is a no-op, because
            // the constructor already passed the check. On the LicenseManager path, the first
            // action runs nt.l with rtk, which is still null unless RuntimeLicense was set or
            // read.
            RTKCheck();
          try { obj.V(); }
          catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
        }
        public void CaptureAll() {
            RTKCheck();
          try { obj.Ch(); }
          catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
        }
        public void CheckConnection() {
            RTKCheck();
          try { obj.CF(); }
          catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
        }
        public void CheckSetup() {
            RTKCheck();
          try { obj.CC(); }
          catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
        }
        public string Config(string configurationString) {
            // Four exact, case-sensitive keys are answered locally before RTKCheck, and
            // "LicenseInfo" passes rtk to nt.F. Any other string, null included, goes to obj.j
            // after RTKCheck.
            if (configurationString == "NodeID") return calvirix.tW.n();
            else if (configurationString == "BuildInfo") return "16.0.8479";
            else if (configurationString == "MajorVersion") return "16";
            else if (configurationString == "LicenseInfo") return calvirix.nt.F(90, typeof(Globalbatchmgr), rtk, "");
            else { 
            // TrimStart with an empty array trims leading whitespace, the prefix test ignores
            // case, and '=' must sit past index 0. So " usefipscompliantapi=true" has '=' at 20
            // and calls nt.U(rtk), while a bare "UseFIPSCompliantAPI" query does not.
            if (configurationString != null && configurationString.TrimStart(new char[] { }).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) { nt.U(rtk); }
            RTKCheck();
              try { return obj.j(configurationString); }
              catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
            }
        }
        public void GetBatchSummary() {
            RTKCheck();
          try { obj.o(); }
          catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
        }
        /// <summary>
        /// Interrupt also runs RTKCheck first, so it can fail licensing just like the other
        /// actions.
        /// </summary>
        public void Interrupt() {
            RTKCheck();
          try { obj.j(); }
          catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
        }
        public void Reset() {
            // Like the other actions, any ru from the inner call reaches the caller as
            // SyneLioGlobalbatchmgrException.
            RTKCheck();
          try { obj.z(); }
          catch(calvirix.ru ie) { throw new SyneLioGlobalbatchmgrException(ie); }
        }
        #endregion
    }
}
