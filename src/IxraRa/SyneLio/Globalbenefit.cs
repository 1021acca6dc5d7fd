/*
 * Wraps an internal engine object, obj, in a designer-friendly component that exposes EBT
 * transaction settings as properties, transaction operations as methods, and status, SSL and error
 * notifications as .NET events. The constructor creates obj with this component and a shared lock
 * object, pushes initial property values, and then validates the license either through a supplied
 * runtime key or through LicenseManager. Every property forwards to obj and rethrows calvirix.ru
 * as SyneLioGlobalbenefitException. The operation methods also pass RTKCheck first. The public
 * Fire methods, hidden from editors, build event args and either call handlers directly or marshal
 * them through InvokeThrough and wait for them to finish.
 */
namespace IxraRa.SyneLio {
    using calvirix;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Security.Permissions;
    using System.Runtime.InteropServices;
    using System.Threading;
    
    
    /// <summary>
    ///   The Globalbenefit component is used to perform EBT transactions using Global Payments.
    /// </summary>
    [System.ComponentModel.DefaultEventAttribute("OnStatus")]
    [System.ComponentModel.LicenseProviderAttribute(typeof(GlobalbenefitExtraValues))]
    public class Globalbenefit : System.ComponentModel.Component, calvirix.Wab, calvirix.vi {
        /// <summary>
        /// The engine that every property getter and setter and every operation method forwards to.
        /// It is created once in the constructor and disposed in MyDispose.
        /// </summary>
        private calvirix.WWt obj;
        /// <summary>
        /// The lock object handed to obj at construction. InvokeEvent locks the same object and
        /// passes it to rL.L while waiting, so both sides share one monitor.
        /// </summary>
        private Object syncObj;
        /// <summary>
        /// Runtime license key. The constructor, the RuntimeLicense setter and the RuntimeLicense
        /// getter's lazy derivation fill it. RTKCheck and the Config license branches pass it to
        /// calvirix.nt.
        /// </summary>
        private string rtk;
        /// <summary>
        /// Static token passed to both LockContext and UnlockContext. LicenseManager only unlocks
        /// with the same object that locked, so the two calls must keep using this one field.
        /// </summary>
        private static readonly object licenseManagerLock = new object();
        /// <summary>
        /// The ShouldSerialize methods follow the designer convention of a method per property that
        /// decides whether its value is written out. Card, Proxy, SSLAcceptServerCert and SSLCert
        /// are written only when their getter returns non-null, and each of those getters can throw
        /// SyneLioGlobalbenefitException. Response and SSLServerCert are never written.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeCard() {
            return this.Card != null;
        }
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeProxy() {
            return this.Proxy != null;
        }
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeResponse() {
            return false;
        }
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLAcceptServerCert() {
            return this.SSLAcceptServerCert != null;
        }
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLCert() {
            return this.SSLCert != null;
        }
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLServerCert() {
            return false;
        }
        /// <summary>
        /// Returns httpCtx when it is set, and otherwise the result of GetHttpContextBase. Any
        /// exception from either is swallowed and gives null. A null result selects a different
        /// licensing branch in the constructor.
        /// </summary>
        private static object GetHttpContext() {
            try {
                return httpCtx ?? GetHttpContextBase();
            }catch {
            }

            return null;
        }

        /// <summary>
        /// Cached context object that GetHttpContext prefers over GetHttpContextBase.
        /// </summary>
        private static object httpCtx = null;

        private static object GetHttpContextBase() {
          
            return null;
        }
        
        /// <summary>
        /// The first three constructors all chain to the two-argument constructor, passing null for
        /// whichever of container and rtk they lack.
        /// </summary>
        public Globalbenefit():this(null, null) {
        }
        
        public Globalbenefit(System.String rtk):this(null, rtk) {
        }
        
        public Globalbenefit(System.ComponentModel.IContainer container):this(container, null) {
        }
        
        System.Boolean rtk_pass = false;
        /// <summary>
        /// Optionally registers with the container, builds and initialises obj, and then validates
        /// the license. A non-null rtk takes priority over LicenseManager validation.
        /// </summary>
        public Globalbenefit(System.ComponentModel.IContainer container, System.String rtk) {
            // Adding to the container lets the container's Dispose reach this component's
            // Dispose(bool) later.
            if ((container != null)) {
                container.Add(this);
            }
            // A calvirix.ru thrown anywhere in this block is swallowed. The remaining initial
            // values are then skipped, but construction still continues to license validation.
            try {
                syncObj = new Object();
                obj = new calvirix.WWt(this, syncObj);
                ((calvirix.rP)(obj)).V(("SyneLio"));
                ((calvirix.rP)(obj)).E(("8479"));
                // These calls are the same ones the property setters use: B for BenefitType, R for
                // CashBack, o for CustomerName, V for EncryptedPIN, E for InvoiceNumber, k for
                // KSN, Y for Password, A for RegisterNumber, WWC.k for Server, vF for SSLProvider,
                // z for Timeout, d for TransactionAmount and WWC.L for UserId. The string, Server
                // and Timeout values match those properties' DefaultValue attributes.
                obj.B(0);
                obj.R((""));
                obj.o((""));
                obj.V((""));
                obj.E((""));
                obj.k((""));
                obj.Y((""));
                obj.A((""));
                    ((calvirix.WWC)(obj)).k("https://api.globalpay.com");
                obj.vF(0);
                obj.z(60);
                obj.d((""));
                    ((calvirix.WWC)(obj)).L("");
            }catch (calvirix.ru ) {
            }

            // An explicit key is stored and checked immediately. In that case LicenseManager is
            // not consulted and lob stays null.
            if (rtk != null) {
                this.rtk = rtk;
                RTKCheck();
            } else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
                // This branch runs only when GetHttpContext returns non-null and the usage mode is
                // Runtime. Locking the LicenseManager type object keeps two such constructors from
                // swapping CurrentContext over each other.
                lock (typeof(System.ComponentModel.LicenseManager))
                {
        			// The current context is saved so the finally block can put it back after the
        			// temporary calvirix.nb context has been used.
        			LicenseContext lc = System.ComponentModel.LicenseManager.CurrentContext;
					try
					{
						// Create a new LicenseContext that can override the standard context. 
						// This only affects the component being passed to the Validate method.
						System.ComponentModel.LicenseManager.CurrentContext = new calvirix.nb();
						// Locking the context stops other code from replacing CurrentContext while
						// this component is validated under the temporary context.
						System.ComponentModel.LicenseManager.LockContext(Globalbenefit.licenseManagerLock);                                     
						// The result of this Validate call is not kept in lob, and any exception
						// it throws is swallowed by the empty catch, so a failed validation here
						// does not stop construction.
						System.ComponentModel.LicenseManager.Validate(typeof(Globalbenefit), this);               
					}
					catch (Exception)
					{
					}
					finally
					{
                        // Unlock and restore both run in finally, so the original context comes
                        // back even when Validate throws. Unlock comes first because
                        // CurrentContext cannot be set while the context is locked.
                        System.ComponentModel.LicenseManager.UnlockContext(Globalbenefit.licenseManagerLock);
						// Without this restore, later LicenseManager checks for other components
						// in the process would keep seeing calvirix.nb.
						System.ComponentModel.LicenseManager.CurrentContext = lc;
					}
                }
            } else
                lob = System.ComponentModel.LicenseManager.Validate(typeof(Globalbenefit), this);
        }
        
        /// <summary>
        /// License returned by LicenseManager.Validate. Only the final else branch of the
        /// constructor assigns it. In that branch Validate throws LicenseException when no valid
        /// license is found, so construction itself fails there. MyDispose releases it.
        /// </summary>
        private System.ComponentModel.License lob = null;
        
        /// <summary>
        ///   Information about the component. Click to visit the product web page.
        /// </summary>
        [System.ComponentModel.ParenthesizePropertyName(true)]
        [System.ComponentModel.Description("Information about the component. Click to visit the product web page.")]
        [System.ComponentModel.DefaultValueAttribute("Vendor SDK 2016 - www.vendor.example")]
        [System.ComponentModel.EditorAttribute("IxraRa.SyneLio.AboutGlobalbenefitTypeEditor, IxraRa.SyneLio.Design, Ver" +
            "sion=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Cultu" +
            "re=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string About {
            // The getter always returns the same fixed text, and the setter discards its value.
            // This keeps the property editable in a designer without changing anything.
            get {
                return "Vendor SDK 2016 " + "[Build 8479]";
            }set {
            }
        }
        
        /// <summary>
        ///   Runtime license key (derived automatically from the development license).
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Runtime license key (derived automatically from the development license).")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public string RuntimeLicense {
            // Returns the stored key when it is non-empty. Otherwise it derives a key through
            // calvirix.nt.h, caches it in rtk, and returns it.
            get {
                // An empty string counts as missing, so it triggers derivation just as null does.
                if (rtk != null && rtk.Length > 0) return rtk;
                try {
                    Int32 licenseState = 0;
                    // licenseState is required by the ref signature, but its value is not read
                    // afterwards.
                    rtk = calvirix.nt.h(91, typeof(Globalbenefit), ref licenseState);
                } catch (System.Exception) {
                }
                // If derivation threw or produced null, callers get "" instead of null, and rtk
                // stays null so the next read tries again.
                return (rtk == null? "" : rtk);
            }set {
                // Null or empty values are ignored and leave the current key in place. The value
                // "-" first passes the length test and is stored, then the next statement resets
                // rtk to null. For example, setting "-" and then reading triggers a fresh
                // derivation through calvirix.nt.h.
                if (value != null && value.Length > 0) {
                    rtk = value;
                }if (value == "-") rtk = null;
            }
        }
        
        /// <summary>
        /// Runs the runtime-license check at most once per instance after it succeeds. Every
        /// operation method and Config call this before touching obj.
        /// </summary>
        private void RTKCheck() {
            // rtk_pass is set only after calvirix.nt.l returns normally. If the check throws, the
            // flag stays false and the next call repeats the check.
            if (!rtk_pass) {
                calvirix.nt.l(91, typeof(Globalbenefit), rtk);
                // Setting rtk later through RuntimeLicense does not reset this flag, so a new key
                // is not rechecked once a check has passed.
                rtk_pass = true;
            }
        }

        /// <summary>
        /// Releases the license and the engine. lob is nulled after disposal so a second call skips
        /// it, while obj keeps its reference.
        /// </summary>
        void MyDispose() {
            if (lob != null) { lob.Dispose(); lob = null; }
            if (obj != null) obj.Dispose();
        }
        
        /// <summary> 
        ///   Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
           // MyDispose runs for both disposing values, including the finalizer path where
           // disposing is false.
           try {
               MyDispose();
           } finally {
               // Placed in finally so Component's own cleanup, including removal from its
               // container, still happens when disposing obj throws.
               base.Dispose (disposing);
           }
        }

        /// <summary>
        ///   Information about errors during data delivery.
        /// </summary>
        [System.ComponentModel.Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;
        
        /// <summary>
        ///   Fired after the server presents its certificate to the client.
        /// </summary>
        [System.ComponentModel.Description("Fired after the server presents its certificate to the client.")]
        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
        
        /// <summary>
        ///   Shows the progress of the secure connection.
        /// </summary>
        [System.ComponentModel.Description("Shows the progress of the secure connection.")]
        public event OnSSLStatusHandler OnSSLStatus;
        
        /// <summary>
        ///   Shows the progress of the Global Payments connection.
        /// </summary>
        [System.ComponentModel.Description("Shows the progress of the Global Payments connection.")]
        public event OnStatusHandler OnStatus;

        /// <summary>
        ///   Information about errors during data delivery.
        /// </summary>
        /// <param name="errorCode">An error code. For a list of valid codes, see Error Codes.</param>
        /// <param name="description">A description of the error.</param>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description) {

            // Event args are built only when a handler is attached. With no subscriber the call
            // does nothing.
            if (OnError != null) {
                GlobalbenefitErrorEventArgs e = new GlobalbenefitErrorEventArgs();
                // Charset is read from obj for each event, so the args reflect obj's setting at
                // the time the event fires.
                e.Charset = ((calvirix.rP)obj).Z();
                e._ErrorCode = errorCode;
                e._Description = description;
                try {
                    // Handlers are marshalled when InvokeThrough is set to a context other than
                    // the calling thread's current one. In every other case they run synchronously
                    // on the caller's thread.
                    if (invoker != null & invoker != SynchronizationContext.Current) {
                        InvokeEvent(OnError, e);
                    } else
                        OnError(this, e);
                } catch (Exception __ex) {
                    // A handler exception becomes a calvirix.ru with code -1 and is passed to
                    // obj.Q. This method does not call ReportEventError, so a throwing OnError
                    // handler is not called again for its own failure.
                    calvirix.ru exception = new calvirix.ru(__ex, -1, ("An unhandled error occurred in the Error event handler: " + 
                        __ex.Message));
                    ((calvirix.rP)obj).Q(exception);
            	}
            }
        }
        
        /// <summary>
        ///   Fired after the server presents its certificate to the client.
        /// </summary>
        /// <param name="certEncoded">This is the server certificate. This is the same value that is returned in the SSLServerCert property.</param>
        /// <param name="certSubject">This is the text representation identifying the owner of the server certificate. In general, it contains the hostname in the CN part, and possibly additional determinant information in other parts, separated by commas.  The rest of the certificate can be retrieved by supplying the server certificate (found in the ServerCert property) to a suitable Certificate component (such as the Certificate control).</param>
        /// <param name="certIssuer">This is the text representation of the certificate issuer. It can be parsed in a similar way to the one described for the certSubject parameter.</param>
        /// <param name="status">This describes the state of the certificate presented by the server.  It is generated by the client in case it detects problems with the certificate. If there are no problems with the certificate, status is "OK".</param>
        /// <param name="accept">This parameter is output, and specifies whether Globalbenefit should accept the connection to the server.  If the status parameter is not OK, this parameter is false and the connection is about to be terminated, the application can nevertheless specify true to continue.</param>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {

            // The accept argument is a one-element array used as an in-out flag. It is copied into
            // the args before the handlers run and copied back afterwards.
            if (OnSSLServerAuthentication != null) {
                GlobalbenefitSSLServerAuthenticationEventArgs e = new GlobalbenefitSSLServerAuthenticationEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                e._CertEncodedB = certEncoded;
                e._CertSubject = certSubject;
                e._CertIssuer = certIssuer;
                e._Status = status;
                // Only index 0 is read, so callers must pass an array with at least one element.
                e._Accept = accept[0];
                try {
                    // Same dispatch rule as FireError: handlers are marshalled through InvokeEvent
                    // only when InvokeThrough differs from the current context.
                    if (invoker != null & invoker != SynchronizationContext.Current) {
                        InvokeEvent(OnSSLServerAuthentication, e);
                    } else
                        OnSSLServerAuthentication(this, e);
                } catch (Exception __ex) {
                    calvirix.ru exception = new calvirix.ru(__ex, -1, ("An unhandled error occurred in the SSLServerAuthentication event handler: " + 
                        __ex.Message));
                    // The handler failure is first raised as OnError directly on this thread and
                    // is then passed to obj.Q.
                    ReportEventError(exception);
                    ((calvirix.rP)obj).Q(exception);
            	}
                // This write-back runs after the try block even when a handler threw, so any
                // change the handler made to Accept before failing is still returned to the
                // caller.
                accept[0] = e._Accept;
            }
        }
        
        /// <summary>
        ///   Shows the progress of the secure connection.
        /// </summary>
        /// <param name="message">The event message.</param>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLStatus(string message) {

            // Same pattern as FireStatus: args are built only for subscribers, and handler
            // failures go to ReportEventError and then obj.Q.
            if (OnSSLStatus != null) {
                GlobalbenefitSSLStatusEventArgs e = new GlobalbenefitSSLStatusEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                e._Message = message;
                try {
                    if (invoker != null & invoker != SynchronizationContext.Current) {
                        InvokeEvent(OnSSLStatus, e);
                    } else
                        OnSSLStatus(this, e);
                } catch (Exception __ex) {
                    calvirix.ru exception = new calvirix.ru(__ex, -1, ("An unhandled error occurred in the SSLStatus event handler: " + 
                        __ex.Message));
                    ReportEventError(exception);
                    ((calvirix.rP)obj).Q(exception);
            	}
            }
        }
        
        /// <summary>
        ///   Shows the progress of the Global Payments connection.
        /// </summary>
        /// <param name="message">The event message.</param>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public void FireStatus(string message) {

            // Builds the args from the message and obj's charset, dispatches them directly or
            // through InvokeEvent, and routes handler exceptions the same way as FireSSLStatus.
            if (OnStatus != null) {
                GlobalbenefitStatusEventArgs e = new GlobalbenefitStatusEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                e._Message = message;
                try {
                    if (invoker != null & invoker != SynchronizationContext.Current) {
                        InvokeEvent(OnStatus, e);
                    } else
                        OnStatus(this, e);
                } catch (Exception __ex) {
                    calvirix.ru exception = new calvirix.ru(__ex, -1, ("An unhandled error occurred in the Status event handler: " + 
                        __ex.Message));
                    ReportEventError(exception);
                    ((calvirix.rP)obj).Q(exception);
            	}
            }
        }

        /// <summary>
        /// Converts a calvirix.ru into OnError args, taking the code from u() and the text from
        /// F(). It calls the handlers directly, without InvokeThrough, and an exception they throw
        /// leaves this method uncaught.
        /// </summary>
        void ReportEventError(calvirix.ru ce) {
            if (OnError != null) {
                var ea = new GlobalbenefitErrorEventArgs();
                // For a wrapped handler failure this is the -1 given to the calvirix.ru
                // constructor by the calling Fire method.
                ea._ErrorCode = ce.u();
                ea._Description = ce.F();
                OnError(this, ea);
            }
        }


        [System.ComponentModel.Description("If set to a valid Control, all event calls are synchronized through it.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(null)]
        public SynchronizationContext InvokeThrough {
            // When null, which is the default, every event runs on whatever thread calls the Fire
            // method.
            get {return invoker;}
            set {invoker = value;}
        }

        /// <summary>
        /// Backing field for InvokeThrough. The Fire methods compare it against
        /// SynchronizationContext.Current on each event.
        /// </summary>
        SynchronizationContext invoker = null;

        /// <summary>
        /// Posts the handler call to invoker and then blocks the calling thread until the posted
        /// delegate has run. Any exception the handler threw is rethrown here, so the Fire method's
        /// catch handles it as if the handler had run locally.
        /// </summary>
        void InvokeEvent(System.Delegate onEventDelegate, object onEventArgs) {
            // Holding syncObj across the post and the wait means only one marshalled event is in
            // flight per component at a time.
            lock (syncObj) {
                bool finished = false;
                Exception error = null;
                // Post is asynchronous, so the flag and the captured error are the only channel
                // back from the target context to this thread.
                invoker.Post(delegate (object state){
                    try {
                        onEventDelegate.DynamicInvoke(new object[]{this, onEventArgs});
                    } catch (Exception ex) {
                        // DynamicInvoke wraps a handler exception in TargetInvocationException.
                        // Unwrapping it here means callers see the handler's original exception
                        // type and message.
                        error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                    } finally {
                        // This is set in finally, so the wait loop ends even when the handler
                        // throws. DynamicInvoke wraps such an exception in
                        // TargetInvocationException on the posting context's thread; it is rethrown
                        // on this one.
                        finished = true;
                    }
                }, null);
                // The loop repeats calls to rL.L with syncObj and 10 until the posted delegate's
                // finally block sets finished.
                while (!finished) {
                    calvirix.rL.L(syncObj, 10);
                }
                // Rethrowing on this thread lets the Fire method wrap the failure as calvirix.ru
                // and report it just as it does for a direct call.
                if (error != null) throw error;
            }
        }
        
        /// <summary>
        ///   Gets or sets an object that can be used to synchronize access to this component.
        /// </summary>
        [System.ComponentModel.Description("Gets or sets an object that can be used to synchronize access to this component.")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SyncRoot {
            // Reads go through the rP view of obj, while writes go to obj.I. Both use the same
            // engine instance.
            get {
                return ((calvirix.rP)(obj)).R();
            }set {
                obj.I(value);
            }
        }

        /// <summary>
        ///   Indicates whether the EBT card is a Food Stamps card or Cash Benefits card.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue(GlobalbenefitBenefitTypes.btCashBenefits)]
        [System.ComponentModel.Description("Indicates whether the EBT card is a Food Stamps card or Cash Benefits card.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public GlobalbenefitBenefitTypes BenefitType {
            get {
                try {
                    // The engine's integer is cast to the enum with no range check, so an
                    // undefined value comes back as an unnamed enum value.
                    return (GlobalbenefitBenefitTypes)(obj.p());
                }catch (calvirix.ru e) {
                    // Every property wraps ru in SyneLioGlobalbenefitException, so callers only
                    // ever see the public exception type.
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            set {
                try {
                    obj.B((int)value);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }
        
        /// <summary>
        ///   Contains the customer's credit card information.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Description("Contains the customer's credit card information.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public CCCard Card {
            get {
                try {
                    calvirix.Wby retval = obj.o();
                    // Each read wraps the engine's object in a new CCCard, so two reads return
                    // different wrapper instances. A null from obj stays null.
                    return retval != null ? new CCCard(retval) : null;
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            // Assigning null passes null to obj.n. Otherwise the wrapper's inner object is handed
            // over, so later changes made through the same CCCard can reach the engine.
            set {
                try {
                    obj.n(value != null ? value.Unwrap() : null);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }
        
        /// <summary>
        ///   Optional cash back amount to return to the customer.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Optional cash back amount to return to the customer.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public string CashBack {
            // CashBack is kept as a string and passed to obj.R unchanged. Its format is left to
            // the engine.
            get {
                try {
                    return obj.M();
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            set {
                try {
                    obj.R(value);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }
        
        /// <summary>
        ///   The cardholder's name as it appears on the card.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("The cardholder's name as it appears on the card.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public string CustomerName {
            get {
                try {
                    return obj.s();
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            set {
                try {
                    obj.o(value);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }
        
        /// <summary>
        ///   DUKPT DES encrypted pin block, retrieved from a PIN pad.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("DUKPT DES encrypted pin block, retrieved from a PIN pad.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public string EncryptedPIN {
            // The PIN block and KSN are stored as the strings given, with no checks at this level.
            get {
                try {
                    return obj.J();
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            set {
                try {
                    obj.V(value);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }
        
        /// <summary>
        ///   Optional invoice tracking number.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Optional invoice tracking number.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public string InvoiceNumber {
            get {
                try {
                    return obj.T();
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            set {
                try {
                    obj.E(value);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }
        
        /// <summary>
        ///   Clear-text Key Serial Number retrieved from a PIN pad.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Clear-text Key Serial Number retrieved from a PIN pad.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public string KSN {
            get {
                try {
                    return obj.C();
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            set {
                try {
                    obj.k(value);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }
        
        /// <summary>
        ///   Password for authentication with the Global Payments Server .
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Password for authentication with the Global Payments Server .")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public string Password {
            get {
                try {
                    // Password uses Y for both the getter and the setter, told apart only by the
                    // argument.
                    return obj.Y();
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            set {
                try {
                    obj.Y(value);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }
        
        /// <summary>
        ///   This property includes a set of properties related to proxy access.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Description("This property includes a set of properties related to proxy access.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public Proxy Proxy {
            get {
                try {
                    calvirix.tC retval = obj.oJ();
                    // A new Proxy wrapper is created on each read, in the same way as Card.
                    return retval != null ? new Proxy(retval) : null;
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            set {
                try {
                    // Setting null clears the proxy in obj. Otherwise the wrapped object is passed
                    // through Unwrap.
                    obj.hm(value != null ? value.Unwrap() : null);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }

                /// <summary>
        ///   A number that uniquely identifies the register or computer on which the transaction was performed.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("A number that uniquely identifies the register or computer on which the transaction was" +
            " performed.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public string RegisterNumber {
            get {
                try {
                    // RegisterNumber reads through obj.n() and writes through obj.A. The setter is
                    // the one the constructor uses to clear the register number to "".
                    return obj.n();
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            set {
                try {
                    obj.A(value);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }
        
        /// <summary>
        ///   Contains the response to an EBT transaction.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [System.ComponentModel.ReadOnlyAttribute(true)]
        [System.ComponentModel.Description("Contains the response to an EBT transaction.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public GlobalBenefitResponse Response {
            get {
                try {
                    // Read-only: there is no setter, and ShouldSerializeResponse keeps the
                    // designer from persisting it. A new wrapper is created on each read.
                    calvirix.WWm retval = obj.E();
                    return retval != null ? new GlobalBenefitResponse(retval) : null;
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }

                /// <summary>
        ///   Global Payments transaction server.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue("https://api.globalpay.com")]
        [System.ComponentModel.Description("Global Payments transaction server.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public string Server {
            get {
                try {
                    // Both the getter and the setter go through the WWC view of obj, and the
                    // constructor sets the default through the same call.
                    return ((calvirix.WWC)(obj)).k();
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            set {
                try {
                    ((calvirix.WWC)(obj)).k(value);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }

        /// <summary>
        ///   Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [System.ComponentModel.EditorAttribute("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=" +
            "16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture" +
            "=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.ComponentModel.Description("Instructs the component to unconditionally accept the server certificate that matches " +
            "the supplied certificate.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public Certificate SSLAcceptServerCert {
            get {
                try {
                    // Getter and setter follow the Card pattern: a new wrapper on each read, and a
                    // null value passes null to obj.
                    calvirix.mX retval = obj.Ce();
                    return retval != null ? new Certificate(retval) : null;
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            set {
                try {
                    obj.vB(value != null ? value.Unwrap() : null);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }

                /// <summary>
        ///   The certificate to be used during SSL negotiation.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [System.ComponentModel.EditorAttribute("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=" +
            "16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture" +
            "=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.ComponentModel.Description("The certificate to be used during SSL negotiation.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public Certificate SSLCert {
            get {
                try {
                    // The certificate used during negotiation; it is persisted by the designer
                    // only when non-null, per ShouldSerializeSSLCert.
                    calvirix.mX retval = obj.CI();
                    return retval != null ? new Certificate(retval) : null;
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            set {
                try {
                    obj.vM(value != null ? value.Unwrap() : null);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }

                /// <summary>
        ///   This specifies the SSL/TLS implementation to use.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue(GlobalbenefitSSLProviders.sslpAutomatic)]
        [System.ComponentModel.Description("This specifies the SSL/TLS implementation to use.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public GlobalbenefitSSLProviders SSLProvider {
            get {
                try {
                    // Cast without a range check, like BenefitType. The constructor's vF(0) call
                    // uses the same setter path.
                    return (GlobalbenefitSSLProviders)(obj.CJ());
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            set {
                try {
                    obj.vF((int)value);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }
        
        /// <summary>
        ///   The server certificate for the last established connection.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [System.ComponentModel.ReadOnlyAttribute(true)]
        [System.ComponentModel.Description("The server certificate for the last established connection.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public Certificate SSLServerCert {
            get {
                try {
                    // Read-only, and never persisted. A new Certificate wrapper is built from obj
                    // on each read.
                    calvirix.mX retval = obj.CU();
                    return retval != null ? new Certificate(retval) : null;
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }

                /// <summary>
        ///   A timeout for the component.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue(60)]
        [System.ComponentModel.Description("A timeout for the component.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public int Timeout {
            get {
                try {
                    // Timeout reads through obj.B() and writes through obj.z. The constructor's
                    // z(60) matches DefaultValue(60).
                    return obj.B();
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            set {
                try {
                    obj.z(value);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }
        
        /// <summary>
        ///   Amount to be charged from (or refunded to) the card.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Amount to be charged from (or refunded to) the card.")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public string TransactionAmount {
            get {
                try {
                    // The getter reads through the WWL view, while the setter calls obj.d
                    // directly.
                    return ((calvirix.WWL)(obj)).C();
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            set {
                try {
                    obj.d(value);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }
        
        /// <summary>
        ///   UserId for authentication with the Global Payments Server .
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("UserId for authentication with the Global Payments Server .")]
        [System.ComponentModel.Category("GlobalBenefit")]
        public string UserId {
            get {
                try {
                    // The getter calls obj.L() directly, while the setter goes through the WWC
                    // view, which is the same path the constructor uses to clear the value.
                    return obj.L();
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
            set {
                try {
                    ((calvirix.WWC)(obj)).L(value);
                }catch (calvirix.ru e) {
                    throw new SyneLioGlobalbenefitException(e);
                }
            }
        }
        
        /// <summary>
        ///   Performs a balance inquiry for a card.
        /// </summary>
        public void BalanceInquiry() {
            // Every operation method runs the runtime-license check before calling obj. A failure
            // in the check propagates unwrapped, not as SyneLioGlobalbenefitException.
            RTKCheck();
            try {
                obj.k();
            }catch (calvirix.ru e) {
                throw new SyneLioGlobalbenefitException(e);
            }
        }
        
        /// <summary>
        ///   Processes the given configuration string.
        /// </summary>
        public string Config(string configurationString) {
            // The four exact, case-sensitive keys NodeID, BuildInfo, MajorVersion and LicenseInfo
            // are answered here, before RTKCheck and without obj. They therefore work even when
            // the license check would fail.
            if (configurationString == "NodeID") return calvirix.tW.n();
            if (configurationString == "BuildInfo") return "16.0.8479";
            if (configurationString == "MajorVersion") return "16";
            // The license report is built from the current rtk, which may still be null if
            // RuntimeLicense was never read or set.
            if (configurationString == "LicenseInfo") return calvirix.nt.F(91, typeof(Globalbenefit), rtk, "");
            // The match ignores leading whitespace and letter case, and it also requires an '='
            // after position 0 of the untrimmed string. For example, " usefipscompliantapi=true"
            // calls calvirix.nt.U(rtk) and then still continues to obj.j. "UseFIPSCompliantAPI"
            // without an '=' skips the call.
            if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && 
                      	configurationString.IndexOf('=') > 0) {
                        calvirix.nt.U(rtk); }
                // Every string other than the four special keys reaches this check, including the
                // FIPS setting and null. A null string passes every comparison above and goes to
                // obj.j as null.
                RTKCheck();
            try {
                // The engine's reply is returned as is, and a calvirix.ru thrown here surfaces as
                // SyneLioGlobalbenefitException.
                return obj.j(configurationString);
            }catch (calvirix.ru e) {
                throw new SyneLioGlobalbenefitException(e);
            }
        }
        
        /// <summary>
        ///   Interrupts the current action.
        /// </summary>
        public void Interrupt() {
            // Interrupt passes through RTKCheck like the other operations, so it raises the
            // license failure if the check has not passed yet.
            RTKCheck();
            try {
                obj.j();
            }catch (calvirix.ru e) {
                throw new SyneLioGlobalbenefitException(e);
            }
        }
        
        /// <summary>
        ///   Performs a Refund for a card.
        /// </summary>
        public void Refund(string PNRef) {
            RTKCheck();
            try {
                // PNRef is passed to the engine without checks; whether null or empty is accepted
                // is up to obj.n.
                obj.n(PNRef);
            }catch (calvirix.ru e) {
                throw new SyneLioGlobalbenefitException(e);
            }
        }
        
        /// <summary>
        ///   Resets all of the component's properties to their default values.
        /// </summary>
        public void Reset() {
            RTKCheck();
            try {
                // Reset is routed through obj.z(), the parameterless overload, while z(int) is the
                // Timeout setter.
                obj.z();
            }catch (calvirix.ru e) {
                throw new SyneLioGlobalbenefitException(e);
            }
        }
        
        /// <summary>
        ///   Performs a Sale transaction for a card.
        /// </summary>
        public void Sale() {
            RTKCheck();
            try {
                obj.R();
            }catch (calvirix.ru e) {
                throw new SyneLioGlobalbenefitException(e);
            }
        }
        
        /// <summary>
        ///   Performs a voucher Sale transaction for a card.
        /// </summary>
        public void VoucherSale(string authCode, string voucherNumber) {
            RTKCheck();
            try {
                // authCode and voucherNumber are forwarded in that order to obj.u.
                obj.u(authCode, voucherNumber);
            }catch (calvirix.ru e) {
                throw new SyneLioGlobalbenefitException(e);
            }
        }

        /// <summary>
        /// Handler signatures for the four events. Every Fire method and ReportEventError passes
        /// this component as sender.
        /// </summary>
        public delegate void OnErrorHandler(object sender, GlobalbenefitErrorEventArgs e);
        public delegate void OnSSLServerAuthenticationHandler(object sender, GlobalbenefitSSLServerAuthenticationEventArgs e);
        public delegate void OnSSLStatusHandler(object sender, GlobalbenefitSSLStatusEventArgs e);
        public delegate void OnStatusHandler(object sender, GlobalbenefitStatusEventArgs e);
    
    }

}
