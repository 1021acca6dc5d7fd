/*
 * Wraps an internal engine object (obj) as a designer-friendly .NET Component for building and
 * sending a settlement batch: each public property forwards to a getter or setter on obj and
 * rewraps engine errors as SyneLioPtechmanualsettleException. The constructor creates obj with
 * this instance and a shared lock object, applies defaults that match the DefaultValue attributes,
 * then validates a license through LicenseManager or a supplied runtime key. The public Fire
 * methods build event-args objects and either call subscribers directly or marshal them through
 * the InvokeThrough SynchronizationContext, blocking until the handler finishes. The operations
 * Config, Interrupt, Reset and SendSettlement each pass the runtime-key check first and then
 * delegate to obj.
 */
namespace IxraRa.SyneLio {
    /// <summary>
    /// Makes LicenseManager.Validate use PtechmanualsettleExtraValues as the license provider for
    /// this type, in both validation paths in the constructor.
    /// </summary>
    [System.ComponentModel.LicenseProviderAttribute(typeof(PtechmanualsettleExtraValues))]
    [System.ComponentModel.DefaultEvent("OnSSLStatus")]
    public class Ptechmanualsettle : System.ComponentModel.Component, calvirix.WaD, calvirix.vi {
        /// <summary>
        /// Engine that stores every setting and performs the work; nearly every member of this
        /// class forwards to it, so it must exist before any property is touched.
        /// </summary>
        private calvirix.WyD obj;
        /// <summary>
        /// Lock object handed to obj at construction and also locked by InvokeEvent, so the
        /// component and its engine share one synchronization point.
        /// </summary>
        private object syncObj;
        /// <summary>
        /// Runtime license key; null until passed to the constructor, set through RuntimeLicense,
        /// or fetched lazily by the RuntimeLicense getter.
        /// </summary>
        private string rtk;
        /// <summary>
        /// Assigned only by the plain LicenseManager.Validate path in the constructor, and released
        /// in MyDispose.
        /// </summary>
        private System.ComponentModel.License license;
        /// <summary>
        /// Backing field of InvokeThrough; when non-null, the Fire methods may route handlers
        /// through it.
        /// </summary>
        private System.Threading.SynchronizationContext invoker;
        /// <summary>
        /// Per-instance flag that makes RTKCheck's validation call run at most once.
        /// </summary>
        private bool rtk_pass = false;
        /// <summary>
        /// Key passed to LockContext and UnlockContext; the same object must be used for both calls
        /// or the unlock fails.
        /// </summary>
        private static readonly object licenseManagerLock = new object();
        /// <summary>
        /// Static value read by GetHttpContext ahead of the base lookup.
        /// </summary>
        private static object httpCtx = null;

        /// <summary>
        /// Each delegate receives this component as sender and an args object filled by the
        /// matching Fire method.
        /// </summary>
        public delegate void OnDataPacketInHandler(object sender, PtechmanualsettleDataPacketInEventArgs e);
        public delegate void OnDataPacketOutHandler(object sender, PtechmanualsettleDataPacketOutEventArgs e);
        public delegate void OnErrorHandler(object sender, PtechmanualsettleErrorEventArgs e);
        public delegate void OnSSLServerAuthenticationHandler(object sender, PtechmanualsettleSSLServerAuthenticationEventArgs e);
        public delegate void OnSSLStatusHandler(object sender, PtechmanualsettleSSLStatusEventArgs e);

        /// <summary>
        /// Returns httpCtx when set, otherwise the base lookup; any exception yields null, which
        /// sends the constructor to the plain LicenseManager.Validate branch.
        /// </summary>
        private static object GetHttpContext() {
            try {
                return httpCtx ?? GetHttpContextBase();
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Returns null, so GetHttpContext's result depends only on httpCtx.
        /// </summary>
        private static object GetHttpContextBase() {
            return null;
        }

        /// <summary>
        /// Chains to the full constructor with no container and no key, which selects a
        /// LicenseManager validation path.
        /// </summary>
        public Ptechmanualsettle() : this((System.ComponentModel.IContainer)null, (string)null) {
        }

        /// <summary>
        /// Chains with a key, so license validation goes through RTKCheck instead of
        /// LicenseManager.
        /// </summary>
        public Ptechmanualsettle(string rtk) : this((System.ComponentModel.IContainer)null, rtk) {
        }

        /// <summary>
        /// Chains with a container and no key; the container will dispose this component when it is
        /// disposed.
        /// </summary>
        public Ptechmanualsettle(System.ComponentModel.IContainer container) : this(container, (string)null) {
        }

        /// <summary>
        /// Full constructor: registers with the container, builds and initializes obj, then
        /// validates the license by one of three paths.
        /// </summary>
        public Ptechmanualsettle(System.ComponentModel.IContainer container, string rtk) {
            // Added before any initialization, so the component belongs to the container even if
            // setup below fails.
            if (container != null) container.Add(this);
            // A calvirix.ru thrown during setup is swallowed; the component is still constructed,
            // but any defaults after the failing call stay unapplied.
            try {
                syncObj = new object();
                // The engine receives this instance and syncObj, so both sides lock on the same
                // object.
                obj = new calvirix.WyD(this, syncObj);
                ((calvirix.rP)obj).V("SyneLio");
                ((calvirix.rP)obj).E("8479");
                // These calls use the same engine setters as the properties (BatchNumber,
                // ClientNumber, IndustryType, MerchantNumber, Password, SequenceNumber, Server,
                // SSLProvider, TerminalNumber, Timeout, UserId, in that order). Each value matches
                // that property's DefaultValue attribute, so the designer treats a fresh instance
                // as unchanged; if you change one side, change the other too.
                obj.T(1);
                obj.i("");
                obj.Sj(0);
                obj.bu("");
                obj.bF("");
                obj.bX(0);
                obj.bi("https://netconnect1.chasepaymentech.com/NetConnect/controller");
                obj.vF(0);
                obj.br("");
                obj.z(60);
                obj.bc("");
            } catch (calvirix.ru) {
            }
            // Any non-null key, including an empty string, takes this path and skips
            // LicenseManager entirely.
            if ((object)rtk != null) {
                this.rtk = rtk;
                RTKCheck();
            } else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
                // Locking on the LicenseManager type serializes this temporary context swap with
                // any other code in the process that locks the same type.
                lock (typeof(System.ComponentModel.LicenseManager)) {
                    // Saved so the process-wide license context can be restored after the
                    // temporary one is used.
                    System.ComponentModel.LicenseContext previousContext = System.ComponentModel.LicenseManager.CurrentContext;
                    try {
                        try {
                            // Installs calvirix.nb as the license context just for the Validate
                            // call below.
                            System.ComponentModel.LicenseManager.CurrentContext = new calvirix.nb();
                            // LockContext stops other code from replacing CurrentContext until
                            // UnlockContext is called with the same key.
                            System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
                            // The returned license is discarded and any failure is swallowed, so
                            // on this path license stays null and construction never fails on
                            // licensing.
                            System.ComponentModel.LicenseManager.Validate(typeof(Ptechmanualsettle), this);
                        } catch (System.Exception) {
                        }
                    } finally {
                        // Unlocking must come before restoring the context, because LicenseManager
                        // rejects setting CurrentContext while it is locked.
                        System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
                        System.ComponentModel.LicenseManager.CurrentContext = previousContext;
                    }
                }
            } else {
                // On this path, Validate throws LicenseException when no valid license exists, so
                // construction fails; the license it returns is kept so MyDispose can release it.
                license = System.ComponentModel.LicenseManager.Validate(typeof(Ptechmanualsettle), this);
            }
        }

        /// <summary>
        /// The setter ignores its value; the property exists so the designer can show it with the
        /// About editor.
        /// </summary>
        [System.ComponentModel.DefaultValue("Northwind Toolkit 2016 - www.northwind-toolkit.example")]
        [System.ComponentModel.Description("Information about the component. Click to visit the product web page.")]
        [System.ComponentModel.ParenthesizePropertyName(true)]
        [System.ComponentModel.Editor("IxraRa.SyneLio.AboutPtechmanualsettleTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string About {
            // Always returns the same constant text.
            get {
                return "Northwind Toolkit 2016 [Build 8479]";
            }
            set {
            }
        }

        /// <summary>
        /// Hidden from the property grid, but Content serialization lets the designer write the key
        /// into generated code.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Runtime license key (derived automatically from the development license).")]
        [System.ComponentModel.Category("PTechManualSettle")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public string RuntimeLicense {
            // Prefers a stored non-empty key; otherwise it derives one from the engine and caches
            // it in rtk for later reads.
            get {
                if ((object)rtk != null && rtk.Length > 0) return rtk;
                else {
                    try {
                        // The status value the call writes back is not inspected.
                        int status = 0;
                        // Any exception leaves rtk as it was, which is null or empty at this
                        // point.
                        rtk = calvirix.nt.h(61, typeof(Ptechmanualsettle), ref status);
                    } catch (System.Exception) {
                    }
                    // Never returns null; a failed derivation gives an empty string.
                    return rtk ?? "";
                }
            }
            // Setting null or "" leaves the key unchanged. Setting "-" first stores "-" and then
            // clears rtk to null, so the next read derives a key again.
            set {
                if ((object)value != null && value.Length > 0) {
                    rtk = value;
                }
                if (value == "-") rtk = null;
            }
        }

        /// <summary>
        /// Runs the runtime-key validation with code 61 and the current rtk once per instance.
        /// Later calls return at once, even if rtk has changed since.
        /// </summary>
        private void RTKCheck() {
            if (!rtk_pass) {
                // rtk_pass is set only after this call returns, so if the call throws, the next
                // public operation retries it.
                calvirix.nt.l(61, typeof(Ptechmanualsettle), rtk);
                rtk_pass = true;
            }
        }

        /// <summary>
        /// Releases the license first, then the engine. obj is not set to null, so any later
        /// property access still reaches the disposed engine.
        /// </summary>
        private void MyDispose() {
            if (license != null) {
                license.Dispose();
                license = null;
            }
            if (obj != null) obj.Dispose();
        }

        /// <summary>
        /// base.Dispose runs in finally so the Component cleanup happens even when MyDispose
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                MyDispose();
            } finally {
                base.Dispose(disposing);
            }
        }

/*
 *  Event DataPacketIn
 *  Fired when receiving a data packet from the transaction server.
 */
        [System.ComponentModel.Description("Fired when receiving a data packet from the transaction server.")]
        public event OnDataPacketInHandler OnDataPacketIn;

        /// <summary>
        /// Public but hidden from IntelliSense. It does nothing without subscribers, and the bytes
        /// are stored as given, with no copy.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireDataPacketIn(byte[] dataPacket) {
            if ((object)OnDataPacketIn != null) {
                PtechmanualsettleDataPacketInEventArgs args = new PtechmanualsettleDataPacketInEventArgs();
                // The cast calls rP's Z, which supplies the charset; it is distinct from the
                // class's own Z that SequenceNumber reads.
                args.Charset = ((calvirix.rP)obj).Z();
                args._DataPacketB = dataPacket;
                try {
                    // Handlers are marshalled only when a context is set and this thread is not
                    // already running under it; otherwise they run synchronously on the calling
                    // thread.
                    if (invoker != null & !((object)invoker == (object)System.Threading.SynchronizationContext.Current)) {
                        InvokeEvent(OnDataPacketIn, args);
                    } else OnDataPacketIn(this, args);
                } catch (System.Exception ex) {
                    // A handler exception is wrapped with code -1 and a prefixed message. It is
                    // reported to OnError subscribers and then passed to the engine through Q; it
                    // is not rethrown to the caller.
                    calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
                    ReportEventError(error);
                    ((calvirix.rP)obj).Q(error);
                }
            }
        }

/*
 *  Event DataPacketOut
 *  Fired when sending a data packet to the transaction server.
 */
        [System.ComponentModel.Description("Fired when sending a data packet to the transaction server.")]
        public event OnDataPacketOutHandler OnDataPacketOut;

        /// <summary>
        /// Same dispatch and error handling as FireDataPacketIn, for outgoing packets.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireDataPacketOut(byte[] dataPacket) {
            if ((object)OnDataPacketOut != null) {
                PtechmanualsettleDataPacketOutEventArgs args = new PtechmanualsettleDataPacketOutEventArgs();
                args.Charset = ((calvirix.rP)obj).Z();
                args._DataPacketB = dataPacket;
                try {
                    if (invoker != null & !((object)invoker == (object)System.Threading.SynchronizationContext.Current)) {
                        InvokeEvent(OnDataPacketOut, args);
                    } else OnDataPacketOut(this, args);
                } catch (System.Exception ex) {
                    calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
                    ReportEventError(error);
                    ((calvirix.rP)obj).Q(error);
                }
            }
        }

/*
 *  Event Error
 *  Information about errors during data delivery.
 */
        [System.ComponentModel.Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;

        /// <summary>
        /// Unlike the other Fire methods, a failing Error handler is passed only to the engine
        /// through Q. It is not sent back to OnError, which avoids re-entering the handler that
        /// just failed.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description) {
            if ((object)OnError != null) {
                PtechmanualsettleErrorEventArgs args = new PtechmanualsettleErrorEventArgs();
                args.Charset = ((calvirix.rP)obj).Z();
                args._ErrorCode = errorCode;
                args._Description = description;
                try {
                    if (invoker != null & !((object)invoker == (object)System.Threading.SynchronizationContext.Current)) {
                        InvokeEvent(OnError, args);
                    } else OnError(this, args);
                } catch (System.Exception ex) {
                    calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
                    ((calvirix.rP)obj).Q(error);
                }
            }
        }

/*
 *  Event SSLServerAuthentication
 *  Fired after the server presents its certificate to the client.
 */
        [System.ComponentModel.Description("Fired after the server presents its certificate to the client.")]
        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

        /// <summary>
        /// accept is a one-element in/out array: its first element seeds args.Accept, and the
        /// handler's final choice is written back so the engine can read it.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
            if ((object)OnSSLServerAuthentication != null) {
                PtechmanualsettleSSLServerAuthenticationEventArgs args = new PtechmanualsettleSSLServerAuthenticationEventArgs();
                args.Charset = ((calvirix.rP)obj).Z();
                args._CertEncodedB = certEncoded;
                args._CertSubject = certSubject;
                args._CertIssuer = certIssuer;
                args._Status = status;
                // Read outside the try, so a null or empty accept array throws straight to the
                // caller even when a handler is attached.
                args._Accept = accept[0];
                try {
                    if (invoker != null & !((object)invoker == (object)System.Threading.SynchronizationContext.Current)) {
                        InvokeEvent(OnSSLServerAuthentication, args);
                    } else OnSSLServerAuthentication(this, args);
                } catch (System.Exception ex) {
                    calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
                    ReportEventError(error);
                    ((calvirix.rP)obj).Q(error);
                }
                // Runs after the try/catch, so the Accept value is copied back even when a handler
                // threw part-way through.
                accept[0] = args._Accept;
            }
        }

/*
 *  Event SSLStatus
 *  Shows the progress of the secure connection.
 */
        [System.ComponentModel.Description("Shows the progress of the secure connection.")]
        public event OnSSLStatusHandler OnSSLStatus;

        /// <summary>
        /// Same dispatch and error handling as the other Fire methods, carrying only a status
        /// message.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireSSLStatus(string message) {
            if ((object)OnSSLStatus != null) {
                PtechmanualsettleSSLStatusEventArgs args = new PtechmanualsettleSSLStatusEventArgs();
                args.Charset = ((calvirix.rP)obj).Z();
                args._Message = message;
                try {
                    if (invoker != null & !((object)invoker == (object)System.Threading.SynchronizationContext.Current)) {
                        InvokeEvent(OnSSLStatus, args);
                    } else OnSSLStatus(this, args);
                } catch (System.Exception ex) {
                    calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
                    ReportEventError(error);
                    ((calvirix.rP)obj).Q(error);
                }
            }
        }

        /// <summary>
        /// Calls OnError directly on the current thread, bypassing InvokeThrough, and leaves
        /// Charset unset. If this handler throws, the exception leaves the caller's catch block and
        /// the following Q call is skipped.
        /// </summary>
        private void ReportEventError(calvirix.ru ce) {
            if ((object)OnError != null) {
                PtechmanualsettleErrorEventArgs ee = new PtechmanualsettleErrorEventArgs();
                ee._ErrorCode = ce.u();
                ee._Description = ce.F();
                OnError(this, ee);
            }
        }

        /// <summary>
        /// When set, handlers raised from other threads are posted to this context, and the raising
        /// thread waits for them; null means handlers always run on the raising thread.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((string)null)]
        [System.ComponentModel.Description("If set to a valid Control, all event calls are synchronized through it.")]
        public System.Threading.SynchronizationContext InvokeThrough {
            get {
                return invoker;
            }
            set {
                invoker = value;
            }
        }

        /// <summary>
        /// Posts the handler to the invoker and blocks until it has run, which turns the
        /// asynchronous Post into a synchronous call. syncObj is held for the whole wait.
        /// </summary>
        private void InvokeEvent(System.Delegate onEventDelegate, object onEventArgs) {
            lock (syncObj) {
                bool finished = false;
                System.Exception error = null;
                // Post returns immediately; the captured finished and error variables carry the
                // outcome back to this thread.
                invoker.Post(new System.Threading.SendOrPostCallback((object state) => {
                    try {
                        onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
                    } catch (System.Exception ex) {
                        // DynamicInvoke wraps handler exceptions in TargetInvocationException;
                        // unwrapping lets the Fire method's message show the handler's own error.
                        error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                    } finally {
                        // Set in finally, so the wait loop ends whether the handler succeeded or
                        // threw.
                        finished = true;
                    }
                }), null);
                // Polls the flag, calling calvirix.rL.L with syncObj and 10 between checks.
                while (!finished) {
                    calvirix.rL.L(syncObj, 10);
                }
                // The rethrown exception reaches the catch in the calling Fire method, which wraps
                // and reports it.
                if (error != null) throw error;
            }
        }

        /// <summary>
        /// Reads through the rP interface and writes through obj.I, so the value lives in the
        /// engine, not in this class.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Description("Gets or sets an object that can be used to synchronize access to this component.")]
        [System.ComponentModel.Browsable(false)]
        public object SyncRoot {
            get {
                return ((calvirix.rP)obj).R();
            }
            set {
                obj.I(value);
            }
        }

/*
 * Number to assign to this batch.
 */
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Category("PTechManualSettle")]
        [System.ComponentModel.Description("Number to assign to this batch.")]
        [System.ComponentModel.DefaultValue(1)]
        public int BatchNumber {
            // Every property accessor follows this pattern: forward to obj, and convert
            // calvirix.ru into SyneLioPtechmanualsettleException so callers only ever see the
            // public exception type.
            get {
                try {
                    return obj.F();
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
            set {
                try {
                    // Same engine setter the constructor calls with 1, the DefaultValue.
                    obj.T(value);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

/*
 * Merchant configuration property, assigned by Paymentech.
 */
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Category("PTechManualSettle")]
        [System.ComponentModel.Description("Merchant configuration property, assigned by Paymentech.")]
        [System.ComponentModel.DefaultValue("")]
        public string ClientNumber {
            // Read through the WyZ interface, written through obj.i; the constructor initializes
            // it to an empty string.
            get {
                try {
                    return ((calvirix.WyZ)obj).k();
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
            set {
                try {
                    obj.i(value);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

/*
 * Collection of detail records to send in the settlement.
 */
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("PTechManualSettle")]
        [System.ComponentModel.Description("Collection of detail records to send in the settlement.")]
        public PTechRecordTypeList DetailRecords {
            // No setter. Each read builds a new PTechRecordTypeList over obj.V(), so two reads
            // never return the same reference.
            get {
                try {
                    return new PTechRecordTypeList(obj.V(), false);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

/*
 * Determines the merchant's industry type.
 */
        [System.ComponentModel.DefaultValue(PtechmanualsettleIndustryTypes.pitRetail)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Description("Determines the merchant's industry type.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("PTechManualSettle")]
        public PtechmanualsettleIndustryTypes IndustryType {
            // Stored in the engine as an int. The cast back does not validate, so an unknown
            // number comes back as an undefined enum value instead of throwing.
            get {
                try {
                    return (PtechmanualsettleIndustryTypes)obj.u();
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
            set {
                try {
                    obj.Sj((int)value);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

/*
 * A unique number used to identify the merchant, assigned by Paymentech.
 */
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("PTechManualSettle")]
        [System.ComponentModel.Description("A unique number used to identify the merchant, assigned by Paymentech.")]
        public string MerchantNumber {
            // Read through the WyZ interface and written through obj.bu; defaults to an empty
            // string.
            get {
                try {
                    return ((calvirix.WyZ)obj).V();
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
            set {
                try {
                    obj.bu(value);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

/*
 * Net amount (charges - credits) of all transactions in the batch.
 */
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Description("Net amount (charges - credits) of all transactions in the batch.")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("PTechManualSettle")]
        public string NetAmount {
            // Read-only, with no setter; the value comes from obj.E() and is hidden from the
            // designer.
            get {
                try {
                    return obj.E();
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

/*
 * Password for authentication with the NetConnect Server .
 */
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("PTechManualSettle")]
        [System.ComponentModel.Description("Password for authentication with the NetConnect Server .")]
        public string Password {
            // Read through the WyZ interface and written through obj.bF.
            get {
                try {
                    return ((calvirix.WyZ)obj).g();
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
            set {
                try {
                    obj.bF(value);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

/*
 * This property includes a set of properties related to proxy access.
 */
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Description("This property includes a set of properties related to proxy access.")]
        [System.ComponentModel.Category("PTechManualSettle")]
        public Proxy Proxy {
            // Null in the engine maps to null here and back. Otherwise each read wraps the
            // engine's object in a new Proxy, and writes pass the unwrapped object.
            get {
                try {
                    calvirix.tC value = obj.oJ();
                    return value == null ? null : new Proxy(value);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
            set {
                try {
                    obj.hm(value == null ? null : value.Unwrap());
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

        /// <summary>
        /// Designer hook: the Proxy settings are written to generated code only while the engine
        /// holds a proxy object.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private bool ShouldSerializeProxy() {
            return this.Proxy != null;
        }

/*
 * Contains the response to the settlement.
 */
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("PTechManualSettle")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Contains the response to the settlement.")]
        public PTechSettleResponse Response {
            // Read-only; returns null when the engine has no response, otherwise a new wrapper on
            // each read.
            get {
                try {
                    calvirix.WnK value = obj.o();
                    return value == null ? null : new PTechSettleResponse(value);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

        /// <summary>
        /// Designer hook returning false, so the read-only Response is never written to generated
        /// code.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private bool ShouldSerializeResponse() {
            return false;
        }

/*
 * Sequence number of the transaction.
 */
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Category("PTechManualSettle")]
        [System.ComponentModel.Description("Sequence number of the transaction.")]
        public int SequenceNumber {
            // Reads the class's own Z member, not the rP.Z charset call used by the Fire methods.
            get {
                try {
                    return obj.Z();
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
            set {
                try {
                    obj.bX(value);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

/*
 * The URL for the PaymenTech NetConnect server.
 */
        [System.ComponentModel.Description("The URL for the PaymenTech NetConnect server.")]
        [System.ComponentModel.Category("PTechManualSettle")]
        [System.ComponentModel.DefaultValue("https://netconnect1.chasepaymentech.com/NetConnect/controller")]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Browsable(true)]
        public string Server {
            // Stored in the engine through obj.bi; the constructor sets the same default that the
            // DefaultValue attribute declares.
            get {
                try {
                    return obj.Wk();
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
            set {
                try {
                    obj.bi(value);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

/*
 * Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
 */
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("PTechManualSettle")]
        [System.ComponentModel.Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
        public Certificate SSLAcceptServerCert {
            // Same null-preserving wrap and unwrap as Proxy, using the Certificate wrapper.
            get {
                try {
                    calvirix.mX value = obj.Ce();
                    return value == null ? null : new Certificate(value);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
            set {
                try {
                    obj.vB(value == null ? null : value.Unwrap());
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

        /// <summary>
        /// Designer hook: serialized only while a certificate is set.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLAcceptServerCert() {
            return SSLAcceptServerCert != null;
        }

/*
 * The certificate to be used during SSL negotiation.
 */
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Description("The certificate to be used during SSL negotiation.")]
        [System.ComponentModel.Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.ComponentModel.Category("PTechManualSettle")]
        public Certificate SSLCert {
            // Same wrap and unwrap pattern as SSLAcceptServerCert, through a different pair of
            // engine members.
            get {
                try {
                    calvirix.mX value = obj.CI();
                    return value == null ? null : new Certificate(value);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
            set {
                try {
                    obj.vM(value == null ? null : value.Unwrap());
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

        /// <summary>
        /// Designer hook: serialized only while a client certificate is set.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLCert() {
            return SSLCert != null;
        }

/*
 * This specifies the SSL/TLS implementation to use.
 */
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Description("This specifies the SSL/TLS implementation to use.")]
        [System.ComponentModel.DefaultValue(PtechmanualsettleSSLProviders.sslpAutomatic)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("PTechManualSettle")]
        public PtechmanualsettleSSLProviders SSLProvider {
            // Round-trips through an int in the engine, with the same unchecked enum cast as
            // IndustryType.
            get {
                try {
                    return (PtechmanualsettleSSLProviders)obj.CJ();
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
            set {
                try {
                    obj.vF((int)value);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

/*
 * The server certificate for the last established connection.
 */
        [System.ComponentModel.Category("PTechManualSettle")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("The server certificate for the last established connection.")]
        public Certificate SSLServerCert {
            // Read-only; null until the engine has a server certificate to return.
            get {
                try {
                    calvirix.mX value = obj.CU();
                    return value == null ? null : new Certificate(value);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

        /// <summary>
        /// Designer hook returning false, so this runtime-only value is never serialized.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLServerCert() {
            return false;
        }

/*
 * Terminal number assigned by Paymentech.
 */
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Terminal number assigned by Paymentech.")]
        [System.ComponentModel.Category("PTechManualSettle")]
        public string TerminalNumber {
            // Read through obj.WR and written through obj.br; defaults to an empty string.
            get {
                try {
                    return obj.WR();
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
            set {
                try {
                    obj.br(value);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

/*
 * A timeout for the component.
 */
        [System.ComponentModel.DefaultValue(60)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Category("PTechManualSettle")]
        [System.ComponentModel.Description("A timeout for the component.")]
        public int Timeout {
            // Read through the tE interface and written through obj.z; the constructor's initial
            // value is 60, which matches DefaultValue.
            get {
                try {
                    return ((calvirix.tE)obj).B();
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
            set {
                try {
                    obj.z(value);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

/*
 * UserId for authentication with the NetConnect Server .
 */
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("UserId for authentication with the NetConnect Server .")]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Category("PTechManualSettle")]
        public string UserId {
            // Read through obj.WX and written through obj.bc; defaults to an empty string.
            get {
                try {
                    return obj.WX();
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
            set {
                try {
                    obj.bc(value);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

        /// <summary>
        /// Four fixed keys are answered locally without the runtime-key check. Any other string
        /// runs that check and is then passed to the engine.
        /// </summary>
        public string Config(string configurationString) {
            // Exact, case-sensitive matches only; "nodeid" falls through to the engine.
            if (configurationString == "NodeID") return calvirix.tW.n();
            else if (configurationString == "BuildInfo") return "16.0.8479";
            else if (configurationString == "MajorVersion") return "16";
            else if (configurationString == "LicenseInfo") return calvirix.nt.F(61, typeof(Ptechmanualsettle), rtk, "");
            else {
                // Example: " usefipscompliantapi=true" matches, because leading blanks are
                // trimmed, the prefix match ignores case, and '=' is found after the first
                // character. The key is therefore passed to calvirix.nt.U before the runtime-key
                // check. A bare "UseFIPSCompliantAPI" with no '=' skips this step.
                if ((object)configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
                    calvirix.nt.U(rtk);
                }
                // Runs before the engine call, so the first configuration call also performs
                // license validation if no earlier operation did.
                RTKCheck();
                try {
                    // A null configurationString reaches this call, because the comparisons above
                    // are all false for null.
                    return obj.j(configurationString);
                } catch (calvirix.ru e) {
                    throw new SyneLioPtechmanualsettleException(e);
                }
            }
        }

        /// <summary>
        /// Checks the runtime key, then asks the engine to interrupt through obj.j().
        /// </summary>
        public void Interrupt() {
            RTKCheck();
            try {
                obj.j();
            } catch (calvirix.ru e) {
                throw new SyneLioPtechmanualsettleException(e);
            }
        }

        /// <summary>
        /// Checks the runtime key, then calls obj.z() with no arguments, which is a different
        /// overload from the Timeout setter's z(int).
        /// </summary>
        public void Reset() {
            RTKCheck();
            try {
                obj.z();
            } catch (calvirix.ru e) {
                throw new SyneLioPtechmanualsettleException(e);
            }
        }

        /// <summary>
        /// Checks the runtime key, then runs the engine's send through obj.A(); engine errors
        /// surface as SyneLioPtechmanualsettleException.
        /// </summary>
        public void SendSettlement() {
            RTKCheck();
            try {
                obj.A();
            } catch (calvirix.ru e) {
                throw new SyneLioPtechmanualsettleException(e);
            }
        }
    }
}
