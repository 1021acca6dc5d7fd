namespace IxraRa.SyneLio {
    using System;

    /// <summary>
    ///   The Fdmslevel3 class is used to create FDMS addendum data for interfacing with the Visa TC 33 and MasterCard TC 50/57 files.
    /// </summary>
    [System.ComponentModel.LicenseProviderAttribute(typeof(Fdmslevel3ExtraValues))]
    [System.ComponentModel.DefaultEvent("OnError")]
    public class Fdmslevel3 : System.ComponentModel.Component, calvirix.WKq {

        private static readonly object licenseManagerLock = new object();

        private calvirix.Zh obj;
        private static object httpCtx = null;
        /// <summary>
        /// Any failure while looking up the context is reported as null, which selects the default
        /// validation path in the constructor.
        /// </summary>
        private static object GetHttpContext() {
            try {
                return httpCtx ?? GetHttpContextBase();
            } catch {
                return null;
            }
        }

        private static object GetHttpContextBase() {
            return null;
        }

        //used to synchronize access to this component
        private object syncObj;

        private string rtk;

        /// <summary>
        ///   Initializes a new instance of the Fdmslevel3 class.
        /// </summary>
        public Fdmslevel3() : this((System.ComponentModel.IContainer)null, (string)null) {
        }

        /// <summary>
        ///   Initializes a new instance of the Fdmslevel3 class with the given runtime key.
        /// </summary>
        /// <param name="rtk">The runtime license key to use to instantiate this component.</param>
        public Fdmslevel3(string rtk) : this((System.ComponentModel.IContainer)null, rtk) {
        }

        /// <summary>
        ///   Initializes a new instance of the Fdmslevel3 class with the given container.
        /// </summary>
        /// <param name="container">An IContainer to hold this instance of Fdmslevel3.</param>
        public Fdmslevel3(System.ComponentModel.IContainer container) : this(container, (string)null) {
        }
        private bool rtk_pass = false;

        /// <summary>
        ///   Initializes a new instance of the Fdmslevel3 class with the given container and runtime key.
        /// </summary>
        /// <param name="rtk">The runtime license key to use to instantiate this component.</param>
        /// <param name="container">An IContainer to hold this instance of Fdmslevel3.</param>
        public Fdmslevel3(System.ComponentModel.IContainer container, string rtk) {
            // The instance joins the container before initialization, so the container holds it
            // even if a later step fails.
            if (container != null) container.Add(this);
            // Initialization errors of the inner type are swallowed, so obj may be left null and
            // later members fail on first use.
            try {
                this.syncObj = new object();
                this.obj = new calvirix.Zh(this, syncObj);
                this.obj.V("SyneLio");
                this.obj.E("8479");
                this.obj.o(0);
                this.obj.L("");
            } catch (calvirix.ru) {
            }

            // There are three licensing paths: an explicit runtime key, a web-style runtime
            // context, and the default LicenseManager validation.
            if (rtk != null) {
                this.rtk = rtk;
                this.RTKCheck();
            } else if ((GetHttpContext() != null
                        && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
            ) {
                // Validation here runs under a lock on the LicenseManager type, because
                // CurrentContext is process-wide and is replaced temporarily. Without the lock,
                // another component could see or overwrite the swapped context.
                lock (typeof(System.ComponentModel.LicenseManager)) {
                    System.ComponentModel.LicenseContext prevContext = System.ComponentModel.LicenseManager.CurrentContext;
                    try {
                        // A dedicated context is installed for this one Validate call, and the
                        // result is discarded. Any failure is swallowed by the empty catch, so
                        // construction continues either way.
                        System.ComponentModel.LicenseManager.CurrentContext = new calvirix.nb();
                        System.ComponentModel.LicenseManager.LockContext(Fdmslevel3.licenseManagerLock);
                        System.ComponentModel.LicenseManager.Validate(typeof(Fdmslevel3), this);
                    } catch (System.Exception) {
                    } finally {
                        // Unlock must come before restoring the context, because LicenseManager
                        // refuses to change CurrentContext while it is locked. The finally block
                        // ensures both happen even when Validate throws.
                        System.ComponentModel.LicenseManager.UnlockContext(Fdmslevel3.licenseManagerLock);
                        System.ComponentModel.LicenseManager.CurrentContext = prevContext;
                    }
                }
            } else {
                // The license is kept so Dispose can release it. LicenseManager.Validate throws a
                // LicenseException when the provider returns no license.
                this.lob = System.ComponentModel.LicenseManager.Validate(typeof(Fdmslevel3), this);
            }

        }
        /// <summary>
        ///   Information about the component. Click to visit the product web page.
        /// </summary>
        [System.ComponentModel.DefaultValue("Northwind Gateway SDK 2016 - www.gateway-sdk.example")]
        [System.ComponentModel.ParenthesizePropertyName(true)]
        [System.ComponentModel.Editor(@"IxraRa.SyneLio.AboutFdmslevel3TypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", @"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.ComponentModel.Description("Information about the component. Click to visit the product web page.")]
        public string About {
            get {
                return "Northwind Gateway SDK 2016 [Build 8479]";
            }
            // The setter ignores assigned values; About always returns the fixed text.
            set {
            }
        }

        /// <summary>
        ///   Runtime license key (derived automatically from the development license).
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("FDMSLevel3")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Description("Runtime license key (derived automatically from the development license).")]
        public string RuntimeLicense {
            get {
                // An empty key counts as absent. A key is then derived once and cached, and the
                // getter never returns null.
                if (this.rtk != null && this.rtk.Length > 0) return this.rtk;
                else {
                    try {
                        int licenseStatus = 0;
                        this.rtk = calvirix.nt.h(18, typeof(Fdmslevel3), ref licenseStatus);
                    } catch (System.Exception) {
                    }
                    return this.rtk ?? "";
                }
            }
            set {
                // Null or empty values are ignored. Only "-" clears the stored key, forcing it to
                // be derived again on the next get.
                if (value != null && value.Length > 0) {
                    this.rtk = value;
                }
                if (value == "-") this.rtk = null;
            }
        }

        private void RTKCheck() {
            // The check runs at most once per instance. The flag is set only after the call
            // returns, so a throwing check is retried on the next call.
            if (!this.rtk_pass) {
                calvirix.nt.l(18, typeof(Fdmslevel3), this.rtk);
                this.rtk_pass = true;
            }
        }

        private System.ComponentModel.License lob;

        /// <summary>
        /// lob is nulled after disposal so a repeated Dispose does not release it twice. obj is
        /// disposed but kept.
        /// </summary>
        private void MyDispose() {
            if (lob != null) {
                lob.Dispose();
                lob = null;
            }
            if (this.obj != null) this.obj.Dispose();
        }

        /// <summary>
        ///   Cleans up resources when the component is done.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The finally block ensures the base Component is disposed even if releasing resources
            // throws.
            try {
                MyDispose();
            } finally {
                base.Dispose(disposing);
            }
        }
        /// <summary>
        /// <para>Information about errors during data delivery.</para>
        /// </summary>
        /// <remarks>
        /// <para>ErrorCode and Description describe the error condition.
        /// </para>
        /// </remarks>
        [System.ComponentModel.Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;
        /// <summary>
        /// Handlers receive the error code and description, plus the inner object's charset.
        /// </summary>
        public delegate void OnErrorHandler(object sender, Fdmslevel3ErrorEventArgs e);
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description) {
            if (OnError != null) {
                Fdmslevel3ErrorEventArgs e = new Fdmslevel3ErrorEventArgs();
                e.Charset = ((calvirix.rP)this.obj).Z();
                e._ErrorCode = errorCode;
                e._Description = description;
                try {
                    // The handler is marshalled only when an invoker is set and it is not the
                    // current context. Posting to the current context and then waiting would wait
                    // on itself.
                    if (this.invoker != null & this.invoker != System.Threading.SynchronizationContext.Current) {
                        this.InvokeEvent(this.OnError, e);
                    } else
                        OnError(this, e);
                } catch (Exception ex) {
                    // An exception from a user's Error handler is not rethrown to the caller. It
                    // is wrapped with code -1 and handed back to the inner object.
                    calvirix.ru ce = new calvirix.ru(ex, -1,
                                                    "An unhandled error occurred in the Error event handler: " +
                                                    ex.Message);
                    ((calvirix.rP)this.obj).Q(ce);
                }
            }
        }

        /// <summary>
        /// Unlike FireError, this sets no Charset, ignores InvokeThrough, and lets handler
        /// exceptions propagate.
        /// </summary>
        private void ReportEventError(calvirix.ru ce) {
            if (OnError != null) {
                Fdmslevel3ErrorEventArgs e = new Fdmslevel3ErrorEventArgs();
                e._ErrorCode = ce.u();
                e._Description = ce.F();
                OnError(this, e);
            }
        }

        private System.Threading.SynchronizationContext invoker;

        /// <summary>
        /// If set to a valid Control, all event calls are synchronized through it.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        [System.ComponentModel.Description("If set to a valid Control, all event calls are synchronized through it.")]
        [System.ComponentModel.Browsable(true)]
        public System.Threading.SynchronizationContext InvokeThrough {
            get { return this.invoker; }
            set { this.invoker = value; }
        }
        
        private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
            // Posts the handler to the chosen SynchronizationContext and blocks until it has run,
            // so the event stays synchronous from the caller's point of view. The syncObj lock is
            // held for the whole wait.
            lock (syncObj) {
                bool finished = false;
                Exception error = null;
                this.invoker.Post((arg) => {
                                   try {
                                         onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
                                   } catch (Exception ex) { error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally { finished = true; }
                                 }, null);
                // Polls in 10 ms steps until the posted delegate has run on the invoker's thread.
                while (!finished) {
                    calvirix.rL.L(syncObj, 10);
                }
                if (error != null) throw error;
            }
        }

        /// <summary>
        ///   Gets or sets an object that can be used to synchronize access to this component.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Gets or sets an object that can be used to synchronize access to this component.")]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public object SyncRoot {
            get { return ((calvirix.rP)this.obj).R(); }
            set { this.obj.I(value); }
        }

        /// <summary>
        /// <para>The card type for which a Level 2 or Level 3 addendum will be created.</para>
        /// </summary>
        /// <remarks>
        /// <para>This property selects which card type (Visa, MasterCard or Fleet Card) for which to create a Level 2 or Level 3 addendum for using the component.
        /// You'll generally want to retrieve the card type from the card holder (or user in an E-Commerce scenario).
        /// The Fdmslevel3CardTypes enumeration provides a list of possible values.
        /// 
        /// The default card type is fctUnknown, which results in an incomplete addendum.
        /// Your application should set this value prior to adding the FDMSLineItem items.
        /// </para>
        /// </remarks>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Category("FDMSLevel3")]
        [System.ComponentModel.DefaultValue(Fdmslevel3CardTypes.fctUnknown)]
        [System.ComponentModel.Description("The card type for which a Level 2 or Level 3 addendum will be created.")]
        public Fdmslevel3CardTypes CardType {
            get {
                try {
                    // Internal errors surface to callers only as SyneLioFdmslevel3Exception, here
                    // and in the other members.
                    return (Fdmslevel3CardTypes)obj.E();
                } catch (calvirix.ru e) {
                    throw new SyneLioFdmslevel3Exception(e);
                }
            }
            set {
                try {
                    this.obj.o((int)value);
                } catch (calvirix.ru e) {
                    throw new SyneLioFdmslevel3Exception(e);
                }
            }
        }

        /// <summary>
        /// <para>A collection of line items to be included in the Level 3 addendum.</para>
        /// </summary>
        /// <remarks>
        /// <para>This property is a collection of FDMSLineItem objects, each representing a item on the Level 3 addendum.  Each item in the collection should consist 
        /// of individual line items of the purchase. Tax must be calculated on each individual line item and the total tax includes the sum line of each item tax.  
        /// There are no provisions to handle shipping charges.  If shipping freight is charge they will have to be included in one of the line items.
        /// Freight must be included in one of the LineItems, otherwise calculated Sales Tax and Net Purchase amounts on the TC33 may not match.
        /// 
        /// Please refer to the FDMSLineItem type description for additional information.
        /// </para>
        /// </remarks>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Description("A collection of line items to be included in the Level 3 addendum.")]
        [System.ComponentModel.Category("FDMSLevel3")]
        [System.ComponentModel.Browsable(true)]
        public FDMSLineItemList LineItems {
            get {
                try {
                    // Each get returns a new list wrapper over the inner item list. The wrapper is
                    // not cached.
                    return new FDMSLineItemList(this.obj.L(), false);
                } catch (calvirix.ru e) {
                    throw new SyneLioFdmslevel3Exception(e);
                }
            }
        }

        /// <summary>
        /// <para>Merchant's tax Id number assigned by the taxing authority.</para>
        /// </summary>
        /// <remarks>
        /// <para>This property should be set to the merchant's Tax Id number for the specific jurisdiction for interfacing to FDMS's 
        /// Level 2 and Level 3 Transaction Certification files.
        /// </para>
        /// </remarks>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("Merchant's tax Id number assigned by the taxing authority.")]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Category("FDMSLevel3")]
        public string MerchantTaxId {
            get {
                try {
                    return this.obj.u();
                } catch (calvirix.ru e) {
                    throw new SyneLioFdmslevel3Exception(e);
                }
            }
            set {
                try {
                    this.obj.L(value);
                } catch (calvirix.ru e) {
                    throw new SyneLioFdmslevel3Exception(e);
                }
            }
        }

        public string Config(string configurationString) {
            // These keywords are answered locally, with no runtime license check. All other
            // strings go through RTKCheck first.
            if (configurationString == "NodeID") return calvirix.tW.n();
            else if (configurationString == "BuildInfo") return "16.0.8479";
            else if (configurationString == "MajorVersion") return "16";
            else if (configurationString == "LicenseInfo") return calvirix.nt.F(18, typeof(Fdmslevel3), this.rtk, "");
            else {
                // TrimStart with null trims leading whitespace. The '=' must follow at least one
                // character, so only an assignment such as "UseFIPSCompliantAPI=true" triggers the
                // extra call with the runtime key.
                if (configurationString != null &&
                    configurationString.TrimStart((char[])null).StartsWith("UseFIPSCompliantAPI",
                                                              System.StringComparison.CurrentCultureIgnoreCase) &&
                    configurationString.IndexOf('=') > 0
                ) {
                    calvirix.nt.U(this.rtk);
                }
                RTKCheck();
                try {
                    return this.obj.j(configurationString);
                } catch (calvirix.ru cre) {
                    throw new SyneLioFdmslevel3Exception(cre);
                }
            }
        }


        /// <summary>
        /// The GetAddendum method is used to generate the Level 2 or Level 3 transaction certification addendum data.
        /// </summary>
        /// <remarks>
        /// <para>The GetAddendum method is used to return the Level 2 or Level 3 addendum data in display format which can be copied to the 
        /// clipboard and inserted into the Level 2 or Level 3 addendum section of the SAMPLE FLAT 2005 TRANSACTION CERTIFICATION FILE.
        /// 
        /// Two types of addendums exist Level 2 and Level 3 which apply to Visa and MasterCard card transactions.
        /// </para>
        /// </remarks>
        public string GetAddendum() {
            // The license check runs before the addendum is built, so an unlicensed instance fails
            // here rather than producing output.
            RTKCheck();
            try {
                return this.obj.F();
            } catch (calvirix.ru cre) {
                throw new SyneLioFdmslevel3Exception(cre);
            }
        }

        /// <summary>
        /// The Reset method resets all property values to their default values including the line item collection.
        /// </summary>
        /// <remarks>
        /// <para>The Reset method should be used for resetting all property values to their default values after generating a Level 2 or Level 3 addendum.
        /// The reset method will set the CardType property to fctUnknown and clear all line items.
        /// </para>
        /// </remarks>
        public void Reset() {
            // Reset performs the same license check before clearing the card type and the line
            // items.
            RTKCheck();
            try {
                this.obj.n();
            } catch (calvirix.ru cre) {
                throw new SyneLioFdmslevel3Exception(cre);
            }
        }

    }

    
    /// <summary>
    /// The provider supplies a runtime license from the saved key. Otherwise it derives a key and
    /// saves it for the build, and it always returns a license object.
    /// </summary>
    internal sealed class Fdmslevel3ExtraValues : System.ComponentModel.LicenseProvider {
        public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions) {
            calvirix.nm license = null;
            if (context == null) return null;
            if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
                string key = null;
                try {
                    // A SecurityException while reading the saved key is treated as no key.
                    key = context.GetSavedLicenseKey(type, null);
                } catch (System.Security.SecurityException) {
                }
                if (key != null) {
                    // The key bytes are given a trailing NUL, in the system default encoding. The
                    // instance is assumed to be an Fdmslevel3, and the key is copied into its
                    // RuntimeLicense.
                    license = new calvirix.nm(System.Text.Encoding.Default.GetBytes(key + "\x00"));
                    IxraRa.SyneLio.Fdmslevel3 c = (IxraRa.SyneLio.Fdmslevel3)instance;
                    c.RuntimeLicense = key;
                }
                if (license != null) return license;
            }
            if (license == null) {
                string key = null;
                int licenseStatus = 0;
                try {
                    key = calvirix.nt.h(18, type, ref licenseStatus);
                } catch (System.Exception) {
                }
                // The derived key is saved in the context so a later runtime context can return it
                // through GetSavedLicenseKey.
                if (key != null) context.SetSavedLicenseKey(type, key);
            }
            // A license with null data is still returned, so Validate does not fail when no key
            // was found.
            return new calvirix.nm(null);
        }
    }


    /// <summary>
    /// The event-argument classes below are filled only inside this assembly through internal
    /// fields. Handlers read them through getters.
    /// </summary>
    public class FdmsomahabatchmgrConnectedEventArgs : System.EventArgs {
        internal string Charset = null;
        public int StatusCode { 
            get {
                return this._StatusCode;
              }
        }
        internal int _StatusCode = 0;
        public string Description { 
            get {
                return this._Description;
              }
        }
        internal string _Description = null;

        public FdmsomahabatchmgrConnectedEventArgs() {
        }
    }


    public class FdmsomahabatchmgrDataPacketInEventArgs : System.EventArgs {
        internal string Charset = null;
        public byte[] DataPacketB { 
            get {
                return this._DataPacketB;
              }
        }
        public string DataPacket { 
            get {
                // The text is decoded from the raw bytes with Charset on every access. Charset
                // stays null unless set inside the assembly.
                return calvirix.WbD.x(DataPacketB, Charset);
              }
        }
        internal byte[] _DataPacketB = null;

        public FdmsomahabatchmgrDataPacketInEventArgs() {
        }
    }


    public class FdmsomahabatchmgrDataPacketOutEventArgs : System.EventArgs {
        internal string Charset = null;
        public byte[] DataPacketB { 
            get {
                return this._DataPacketB;
              }
        }
        public string DataPacket { 
            get {
                return calvirix.WbD.x(DataPacketB, Charset);
              }
        }
        internal byte[] _DataPacketB = null;

        public FdmsomahabatchmgrDataPacketOutEventArgs() {
        }
    }


    public class FdmsomahabatchmgrDisconnectedEventArgs : System.EventArgs {
        internal string Charset = null;
        public int StatusCode { 
            get {
                return this._StatusCode;
              }
        }
        internal int _StatusCode = 0;
        public string Description { 
            get {
                return this._Description;
              }
        }
        internal string _Description = null;

        public FdmsomahabatchmgrDisconnectedEventArgs() {
        }
    }


    
    
    public class FdmsomahabatchmgrErrorEventArgs : System.EventArgs {
        internal string Charset = null;
        public int ErrorCode { 
            get {
                return this._ErrorCode;
              }
        }
        internal int _ErrorCode = 0;
        public string Description { 
            get {
                return this._Description;
              }
        }
        internal string _Description = null;

        public FdmsomahabatchmgrErrorEventArgs() {
        }
    }


    public class FdmsomahabatchmgrRevisionInquiryEventArgs : System.EventArgs {
        internal string Charset = null;
        public int StartTransactionNumber { 
            get {
                return this._StartTransactionNumber;
              }
        }
        internal int _StartTransactionNumber = 0;
        /// <summary>
        /// Handlers may set RevisionNumbers to pass data back to the raiser.
        /// </summary>
        public string RevisionNumbers { 
            get {
                return this._RevisionNumbers;
              }
            set {
                this._RevisionNumbers = value;
              }
        }
        internal string _RevisionNumbers = null;

        public FdmsomahabatchmgrRevisionInquiryEventArgs() {
        }
    }


    public class FdmsomahabatchmgrSpecificPollEventArgs : System.EventArgs {
        internal string Charset = null;
        public int TransactionNumber { 
            get {
                return this._TransactionNumber;
              }
        }
        internal int _TransactionNumber = 0;
        /// <summary>
        /// Handlers may set Aggregate to return data for the polled transaction.
        /// </summary>
        public string Aggregate { 
            get {
                return this._Aggregate;
              }
            set {
                this._Aggregate = value;
              }
        }
        internal string _Aggregate = null;

        public FdmsomahabatchmgrSpecificPollEventArgs() {
        }
    }


    public class FdmsomahabatchmgrSSLServerAuthenticationEventArgs : System.EventArgs {
        internal string Charset = null;
        public byte[] CertEncodedB { 
            get {
                return this._CertEncodedB;
              }
        }
        public string CertEncoded { 
            get {
                return calvirix.WbD.x(CertEncodedB, Charset);
              }
        }
        internal byte[] _CertEncodedB = null;
        public string CertSubject { 
            get {
                return this._CertSubject;
              }
        }
        internal string _CertSubject = null;
        public string CertIssuer { 
            get {
                return this._CertIssuer;
              }
        }
        internal string _CertIssuer = null;
        public string Status { 
            get {
                return this._Status;
              }
        }
        internal string _Status = null;
        /// <summary>
        /// Accept defaults to false, so the certificate is accepted only if a handler sets it to
        /// true.
        /// </summary>
        public bool Accept { 
            get {
                return this._Accept;
              }
            set {
                this._Accept = value;
              }
        }
        internal bool _Accept = false;

        public FdmsomahabatchmgrSSLServerAuthenticationEventArgs() {
        }
    }


    public class FdmsomahabatchmgrSSLStatusEventArgs : System.EventArgs {
        internal string Charset = null;
        public string Message { 
            get {
                return this._Message;
              }
        }
        internal string _Message = null;

        public FdmsomahabatchmgrSSLStatusEventArgs() {
        }
    }


    public class FdmsomahabatchmgrStatusEventArgs : System.EventArgs {
        internal string Charset = null;
        public string Message { 
            get {
                return this._Message;
              }
        }
        internal string _Message = null;

        public FdmsomahabatchmgrStatusEventArgs() {
        }
    }


}
