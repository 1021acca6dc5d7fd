/*
 * Exposes an inner calvirix.WFE object as a System.ComponentModel component. Nearly every property
 * reads or writes one value on that object and turns its calvirix.ru exceptions into
 * SyneLioTsyshclevel3Exception, so callers see a single exception type. The constructor gives the
 * inner object its starting values and then validates either a supplied runtime key or a license
 * through LicenseManager. The public Fire methods, hidden from editors, build event arguments and
 * run handlers either on the raising thread or through the InvokeThrough context, sending handler
 * failures to OnError and the inner object. AdjustTransaction, Interrupt, Reset and most Config
 * calls run the key check before they touch the inner object.
 */
namespace IxraRa.SyneLio {
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.ComponentModel.Design;

    /// <summary>
    /// DefaultEvent makes a designer pick OnSSLStatus as the event to wire by default.
    /// LicenseProvider names the provider that LicenseManager.Validate consults when the
    /// constructor checks the license without a runtime key.
    /// </summary>
    [DefaultEvent("OnSSLStatus")]
    [LicenseProvider(typeof(Tsyshclevel3ExtraValues))]
    public class Tsyshclevel3 : System.ComponentModel.Component, calvirix.WEr, calvirix.vi
    {
        /// <summary>
        /// Static, so every instance passes the same key object to LicenseManager.LockContext and
        /// UnlockContext. UnlockContext releases only a lock taken with that same object.
        /// </summary>
        private static readonly object licenseManagerLock = new object();

        /// <summary>
        /// Holds every field value and does the work. It is created once in the constructor and
        /// disposed in MyDispose, and every property and operation goes through it.
        /// </summary>
        private calvirix.WFE obj;
        /// <summary>
        /// Created before obj and handed to its constructor. InvokeEvent also locks on it and
        /// passes it to the wait call while a marshalled event runs.
        /// </summary>
        private object syncObj;

        /// <summary>
        /// Runtime key. It is null until the constructor receives one, RuntimeLicense's setter
        /// assigns one, or RuntimeLicense's getter fetches one.
        /// </summary>
        private string rtk;

        /// <summary>
        /// The License returned by LicenseManager.Validate on the last constructor path. It is kept
        /// only so MyDispose can dispose it, and it stays null when a runtime key was supplied.
        /// </summary>
        private global::System.ComponentModel.License lob;

        #region Event declarations

        /// <summary>
        /// Handler signatures for the three events; each handler receives this component as sender.
        /// </summary>
        public delegate void OnErrorHandler(object sender, Tsyshclevel3ErrorEventArgs e);
        public delegate void OnSSLServerAuthenticationHandler(object sender, Tsyshclevel3SSLServerAuthenticationEventArgs e);
        public delegate void OnSSLStatusHandler(object sender, Tsyshclevel3SSLStatusEventArgs e);

        #endregion

        #region HttpContent discovery
        private static object httpCtx = null;

        /// <summary>
        /// Returns httpCtx when it is set, otherwise GetHttpContextBase's result. Any exception
        /// from either becomes null, so the constructor can test the result against null without
        /// its own try block.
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

        /// <summary>
        /// The three shorter constructors forward to the (container, rtk) constructor and pass null
        /// for whatever they omit. A null key selects the LicenseManager path instead of the key
        /// check.
        /// </summary>
        public Tsyshclevel3()
            : this(null,null)
        {
        }

        public Tsyshclevel3(string rtk)
            : this(null,rtk)
        {
        }

        public Tsyshclevel3(IContainer container)
            : this(container,null)
        {
        }

        /// <summary>
        /// Records that RTKCheck has completed once for this instance.
        /// </summary>
        private bool rtk_pass = false;
        public Tsyshclevel3(IContainer container, string rtk)
        {
            // Adding the component to the container ties its disposal to the container's, because
            // Container.Dispose disposes each component it holds.
            if (container != null)
                container.Add(this);

            #region native init
            // The setter calls below are the same inner calls the public property setters make, so
            // they give the properties their starting values. The string properties start empty,
            // CardType and SSLProvider start at 0, and Timeout starts at 30, which matches its
            // DefaultValue. A calvirix.ru thrown by any step is swallowed: the remaining steps are
            // skipped and construction goes on to the license check.
            try
            {
                syncObj = new object();
                obj = new calvirix.WFE(this, syncObj);
                ((calvirix.rP)obj).V("SyneLio");
                ((calvirix.rP)obj).E("8479");
                obj.cq("");
                obj.cz(0);
                obj.tX("");
                obj.tU("");
                obj.tf("");
                obj.tK("");
                obj.tD("");
                obj.tN("");
                obj.tS("");
                obj.tc("");
                obj.tt("");
                obj.o("");
                obj.h("");
                obj.tb("");
                obj.tW("");
                obj.tP("");
                obj.tO("");
                obj.ty("");
                obj.C("");
                obj.tG("");
                obj.vF(0);
                obj.tv("");
                obj.z(30);
            }
            catch (calvirix.ru ex)
            {
            }
            #endregion

            // RTKCheck runs outside any try block, so an exception it raises for the supplied key
            // propagates out of the constructor.
            if (rtk != null)
            {
                this.rtk = rtk;
                RTKCheck();
            }
            else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
            {
                // Swaps LicenseManager.CurrentContext for a calvirix.nb instance, locks the
                // context and validates. The finally block then unlocks and restores the previous
                // context. Locking typeof(LicenseManager) keeps two constructors from swapping
                // contexts at the same time. Validation errors are swallowed, and the License
                // returned here is not stored in lob.
                lock (typeof(LicenseManager))
                {
                    LicenseContext c = LicenseManager.CurrentContext;
                    try
                    {
                        LicenseManager.CurrentContext = new calvirix.nb();
                        LicenseManager.LockContext(licenseManagerLock);
                        LicenseManager.Validate(typeof(Tsyshclevel3), this);
                    }
                    catch (Exception ex)
                    {
                    }
                    finally
                    {
                        // Unlocking must come before the restore, because LicenseManager refuses
                        // to change CurrentContext while the context is locked.
                        LicenseManager.UnlockContext(licenseManagerLock);
                        LicenseManager.CurrentContext = c;
                    }
                }
            }
            else
            {
                // LicenseManager.Validate throws LicenseException when no valid license is
                // granted, so on this path a missing license makes construction fail.
                lob = LicenseManager.Validate(typeof(Tsyshclevel3),this);
            }
        }

        [Description("Information about the component. Click to visit the product web page.")]
        [ParenthesizePropertyName(true)]
        [Editor("IxraRa.SyneLio.AboutTsyshclevel3TypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DefaultValue("Vendor SDK 2016 - www.vendor.example")]
        public string About
        {
            // The setter discards its value, so About always reads back the fixed text from this
            // getter.
            get
            {
                return "Vendor SDK 2016 [Build 8479]";
            }
            set
            {
            }
        }

        [Description("Runtime license key (derived automatically from the development license).")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string RuntimeLicense
        {
            get
            {
                // A nonempty key is returned as it is. Otherwise the result of calvirix.nt.h is
                // cached in rtk, and any exception from it is swallowed. If rtk is still null
                // afterwards, the getter returns an empty string rather than null.
                if (rtk != null && rtk.Length > 0)
                    return rtk;
                try
                {
                    // c is passed by reference, but its value afterwards is not used here.
                    int c = 0;
                    rtk = calvirix.nt.h(81, typeof(Tsyshclevel3), ref c);
                }
                catch (Exception e)
                {
                }
                return rtk ?? "";
            }
            set
            {
                // Worked cases: a nonempty value replaces the key. "-" first passes the length
                // test and is stored, then the next test clears rtk to null, so the getter fetches
                // a key again. A null or empty value leaves the key unchanged. Changing the key
                // does not reset rtk_pass, so RTKCheck does not check a key set after an earlier
                // check passed.
                if (value != null && value.Length > 0)
                {
                    rtk = value;
                }
                if (value == "-")
                    rtk = null;
            }
        }

        /// <summary>
        /// Runs the key check at most once per instance. rtk_pass is set only after calvirix.nt.l
        /// returns, so a check that throws is attempted again on the next call.
        /// </summary>
        private void RTKCheck()
        {
            if (rtk_pass == false)
            {
                calvirix.nt.l(81, typeof(Tsyshclevel3), rtk);
                rtk_pass = true;
            }
        }

        private void MyDispose()
        {
            // lob is set to null after disposal, so repeated calls skip it. obj keeps its
            // reference after Dispose.
            if (lob != null)
            {
                lob.Dispose();
                lob = null;
            }

            if (obj != null)
                obj.Dispose();
        }

        /// <summary>
        /// MyDispose runs whatever the disposing flag is. base.Dispose sits in finally, so the
        /// Component's own cleanup still happens when disposing the license or inner object throws.
        /// That cleanup removes the component from its site's container and raises Disposed.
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

        #region OnError event

        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description)
        {
            
            // Returns before building any arguments when no handler is attached, so with no
            // subscribers the inner object is not even asked for the charset.
            if (OnError == null)
                return;
            Tsyshclevel3ErrorEventArgs args = new Tsyshclevel3ErrorEventArgs();
            // Every Fire method reads Charset from the inner object through the calvirix.rP view.
            args.Charset = ((calvirix.rP)obj).Z();
            
            args._ErrorCode = errorCode;
            args._Description = description;

            try
            {
                // & evaluates both sides, but the result matches &&. Handlers are marshalled only
                // when a context is set and it is not already current on this thread; otherwise
                // they run directly here.
                if (invoker != null & invoker != System.Threading.SynchronizationContext.Current)
                {
                    // InvokeEvent returns only after the handler has finished on the other
                    // context, so returning right after it keeps this method synchronous.
                    InvokeEvent(OnError,args);
                    return;
                }
                OnError(this, args);
            }
            catch (Exception ex)
            {
                // A handler failure here goes to the inner object only. It is not sent back into
                // OnError, which would call the failing handler again.
                calvirix.ru rex = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
                ((calvirix.rP)obj).Q(rex);
            }
        }

        #endregion

        #region OnSSLServerAuthentication event

        [Description("Fired after the server presents its certificate to the client.")]
        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

        /// <summary>
        /// accept is a one-element in/out array. accept[0] seeds the args, and after the handlers
        /// run the args' value is written back, so a handler's decision reaches the caller.
        /// Example: the caller passes {false}, a handler accepts, and the caller then reads
        /// accept[0] as true. With no handler the method returns before indexing, so accept is left
        /// untouched.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLServerAuthentication(byte[] certEncoded,string certSubject,string certIssuer,string status,bool[] accept)
        {
            
            if (OnSSLServerAuthentication == null)
                return;
            Tsyshclevel3SSLServerAuthenticationEventArgs args = new Tsyshclevel3SSLServerAuthenticationEventArgs();
            args.Charset = ((calvirix.rP)obj).Z();
            
            args._CertEncodedB = certEncoded;
            args._CertSubject = certSubject;
            args._CertIssuer = certIssuer;
            args._Status = status;
            // With a handler attached, accept must be non-null and hold at least one element, or
            // this line throws before any handler runs.
            args._Accept = accept[0];

            try
            {
                if (invoker != null & invoker != System.Threading.SynchronizationContext.Current)
                {
                    InvokeEvent(OnSSLServerAuthentication,args);
                    
                }
                else
                    OnSSLServerAuthentication(this, args);
            }
            catch (Exception ex)
            {
                // A handler exception is not rethrown to the code that raised the event. It is
                // reported through OnError and then passed to the inner object as an calvirix.ru.
                calvirix.ru rex = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
                ReportEventError(rex);
                ((calvirix.rP)obj).Q(rex);
                
            }
            // Runs after the try/catch, so even when a handler throws, whatever accept value the
            // args held at that point is written back.
            accept[0] = args._Accept;
        }

        #endregion

        #region OnSSLStatus event

        [Description("Shows the progress of the secure connection.")]
        public event OnSSLStatusHandler OnSSLStatus;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLStatus(string message)
        {
            
            // Same flow as the other Fire methods; a handler failure is reported to OnError and
            // then passed to the inner object.
            if (OnSSLStatus == null)
                return;
            Tsyshclevel3SSLStatusEventArgs args = new Tsyshclevel3SSLStatusEventArgs();
            args.Charset = ((calvirix.rP)obj).Z();
            
            args._Message = message;

            try
            {
                if (invoker != null & invoker != System.Threading.SynchronizationContext.Current)
                {
                    InvokeEvent(OnSSLStatus,args);
                    
                }
                else
                    OnSSLStatus(this, args);
            }
            catch (Exception ex)
            {
                calvirix.ru rex = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
                // ReportEventError calls OnError directly on this thread, not through
                // InvokeThrough.
                ReportEventError(rex);
                ((calvirix.rP)obj).Q(rex);
                
            }
        }

        #endregion

        /// <summary>
        /// Builds error args from the wrapped exception's code and text but does not set Charset.
        /// An exception thrown by an OnError handler here is not caught. It leaves the calling Fire
        /// method, and that method's following Q call is skipped.
        /// </summary>
        private void ReportEventError(calvirix.ru ce)
        {
            if (OnError != null)
            {
                Tsyshclevel3ErrorEventArgs args = new Tsyshclevel3ErrorEventArgs();
                
                args._ErrorCode = ce.u();
                args._Description = ce.F();
                OnError(this, args);
            }
        }

        /// <summary>
        /// Null by default; set only through InvokeThrough.
        /// </summary>
        private System.Threading.SynchronizationContext invoker;

        /// <summary>
        /// When null, every event runs on the thread that calls the Fire method. When set, handlers
        /// go through InvokeEvent unless that context is already the current one.
        /// </summary>
        [DefaultValue(null)]
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        [Browsable(true)]
        public System.Threading.SynchronizationContext InvokeThrough
        {
            get { return invoker; }
            set { invoker = value; }
        }

        /// <summary>
        /// Posts the handler call to invoker and then loops until the callback marks itself
        /// finished. This keeps the Fire method synchronous even though Post returns at once. Any
        /// exception the handler threw is rethrown here, so the Fire method's catch reports it as
        /// if the handler had run locally.
        /// </summary>
        private void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
        {
            lock(syncObj)
            {
                bool finished = false;
                Exception error = null;
                // Inside this callback, obj names the posted state argument, which is null, not
                // the inner-object field.
                invoker.Post(new System.Threading.SendOrPostCallback(delegate(object obj)
                    {
                        try
                        {
                            // DynamicInvoke calls every handler attached to the delegate and wraps
                            // a handler's exception in TargetInvocationException.
                            onEventDelegate.DynamicInvoke(new object[] {this, onEventArgs });
                        }
                        catch (Exception ex)
                        {
                            // Unwraps the reflection wrapper, so the rethrown exception is the
                            // handler's own. Example: a handler throwing FormatException arrives
                            // here as TargetInvocationException with that FormatException inside,
                            // and error becomes the FormatException.
                            error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                        }
                        finally
                        {
                            // Set in a finally block so the wait below ends even when the handler
                            // throws. The exception itself is rethrown here, on the calling
                            // thread.
                            finished = true;
                        }
                    }),null);

                // The loop repeats, calling calvirix.rL.L with syncObj and 10, until finished is
                // set by the callback.
                while (!finished)
                    calvirix.rL.L(syncObj,10);
                if (error != null) throw error;
                    
           }
        }

        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SyncRoot
        {
            // Not stored in this class. The getter reads through the calvirix.rP view, and the
            // setter passes the value straight to obj.I.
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
        /// This property sets the pattern for every property below it. Reads and writes are
        /// forwarded to obj in try blocks that catch only calvirix.ru and rethrow it wrapped in
        /// SyneLioTsyshclevel3Exception; other exception types pass through unwrapped. No
        /// validation or formatting happens here, so amounts keep whatever text the caller
        /// supplies.
        /// </summary>
        [Description("Secondary tax amount (only applicable in some countries).")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string AlternateTaxAmount
            {
            get
            {
                try
                {
                    return obj.d();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.cq(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// Browsable(false) and Hidden keep it out of the property grid and out of
        /// designer-generated code. Unlike the other string fields, the constructor does not seed
        /// it through its setter, obj.ca.
        /// </summary>
        [Description("Tax Id number of the merchant that reported the AlternateTaxAmount .")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string AlternateTaxId
            {
            get
            {
                try
                {
                    return obj.w();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.ca(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// The stored int is cast straight to and from the enum with no range check, so a number
        /// with no named member passes through unchanged. The constructor seeds 0 through obj.cz.
        /// </summary>
        [Description("The card type for which a Level 3 addendum will be created.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(Tsyshclevel3CardTypes.hctVisa)]
        [Category("TSYSHCLevel3")]
        public Tsyshclevel3CardTypes CardType
            {
            get
            {
                try
                {
                    return (Tsyshclevel3CardTypes)obj.p();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.cz((int)value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// Getter and setter use different inner members. obj.tX, the setter's call, is the one the
        /// constructor seeds with an empty string.
        /// </summary>
        [Description("Code indicating the type of goods or services sold.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string CommodityCode
            {
            get
            {
                try
                {
                    return obj.V();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.tX(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// Stored as given; the constructor seeds it empty through obj.tU.
        /// </summary>
        [Description("Customer's Value Added Tax registration number.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string CustomerTaxId
            {
            get
            {
                try
                {
                    return obj.o();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.tU(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// The text is passed on without any country-code check in this class.
        /// </summary>
        [Description("Country the goods are to be shipped to.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string DestinationCountry
            {
            get
            {
                try
                {
                    return obj.J();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.tf(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// Passed on as given; no postal-code format check happens here.
        /// </summary>
        [Description("Zip code the goods are to be shipped to.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string DestinationZip
            {
            get
            {
                try
                {
                    return obj.n();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.tK(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// Stored as given; nothing in this class subtracts it from any line item totals.
        /// </summary>
        [Description("Amount of any discount subtracted from the line item totals.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string DiscountAmount
            {
            get
            {
                try
                {
                    return obj.x();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.tD(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// Stored as text like the other amounts; no numeric parsing happens in this class.
        /// </summary>
        [Description("Duty fees (if any) for imported goods.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string DutyAmount
            {
            get
            {
                try
                {
                    return obj.wp();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.tN(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// Passed to the inner object as text; the constructor seeds it empty through obj.tS.
        /// </summary>
        [Description("Shipping charges associated with this transaction.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string FreightAmount
            {
            get
            {
                try
                {
                    return obj.i();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.tS(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// Nothing here derives this value from FreightAmount and FreightTaxRate; each of the three
        /// is stored as its own string.
        /// </summary>
        [Description("Portion of the FreightAmount that is tax.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string FreightTaxAmount
            {
            get
            {
                try
                {
                    return obj.h();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.tc(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// Stored as text; this class does no rate arithmetic.
        /// </summary>
        [Description("Rate used to calculate the FreightTaxAmount .")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string FreightTaxRate
            {
            get
            {
                try
                {
                    return obj.s();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.tt(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// The getter reads through obj cast to calvirix.WFy rather than through obj directly,
        /// while the setter calls obj.o.
        /// </summary>
        [Description("The unique GenKey value used to identify a POS device.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string GenKey
            {
            get
            {
                try
                {
                    return ((calvirix.WFy)obj).x();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.o(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// Each read builds a new TSYSLineItemList over obj.wU()'s result, so two reads return
        /// distinct wrapper objects. There is no setter, and
        /// DesignerSerializationVisibility.Content makes the designer serialize the list's contents
        /// rather than assign a new list.
        /// </summary>
        [Description("A collection of line items to be included in the Level III addendum.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("TSYSHCLevel3")]
        public TSYSLineItemList LineItems
            {
            get
            {
                try
                {
                    return new TSYSLineItemList(obj.wU(),false);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// Stored as given; the constructor seeds it empty through obj.h.
        /// </summary>
        [Description("The unique ID that associates the POS device with the merchant account.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string MerchantId
            {
            get
            {
                try
                {
                    return obj.g();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.h(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// Passed on as text with no format check in this class.
        /// </summary>
        [Description("Merchant's government tax Id number.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string MerchantTaxId
            {
            get
            {
                try
                {
                    return obj.C();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.tb(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// Stored as text; no arithmetic with the other amounts happens here.
        /// </summary>
        [Description("Amount of federal or national taxes that are a part of this transaction.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string NationalTax
            {
            get
            {
                try
                {
                    return obj.F();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.tW(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// No date parsing or format check happens here; the text reaches the inner object
        /// unchanged.
        /// </summary>
        [Description("Date of the order in YYMMDD format.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string OrderDate
            {
            get
            {
                try
                {
                    return obj.R();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.tP(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        /// <summary>
        /// Stored as text; nothing in this class compares it with any other amount.
        /// </summary>
        [Description("The original authorized amount for the transaction to be adjusted.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string OriginalAmount
            {
            get
            {
                try
                {
                    return obj.wK();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.tO(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }


        /// <summary>
        /// Returns null when the inner object has no result. Otherwise each read builds a new
        /// TSYSHCAdjustmentResponse around it, so separate reads give separate wrappers.
        /// </summary>
        [Description("Contains the response to an adjustment request.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [ReadOnly(true)]
        [Category("TSYSHCLevel3")]
        public TSYSHCAdjustmentResponse Response
            {
            get
            {
                try
                {
                    calvirix.Wns rr = obj.wq();
                    return rr != null ? new TSYSHCAdjustmentResponse(rr) : null;
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }
        /// <summary>
        /// The designer finds ShouldSerialize methods by name through reflection, even private
        /// ones. Returning false keeps this read-only result out of generated code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeResponse()
        {
            return false;
        }

        [Description("The retrieval reference number (RRN) used to identify a transaction.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string RetrievalNumber
            {
            // Read and written as text; the constructor seeds it empty through obj.ty.
            get
            {
                try
                {
                    return obj.Z();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.ty(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        [Description("The Routing ID assigned to the merchant by TSYS.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string RoutingId
            {
            // Like GenKey, the getter reads through the calvirix.WFy view of obj, while the setter
            // calls obj.C.
            get
            {
                try
                {
                    return ((calvirix.WFy)obj).i();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.C(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        [Description("Zip code the goods are being shipped from.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string ShipFromZip
            {
            // Stored as given; the constructor seeds it empty through obj.tG.
            get
            {
                try
                {
                    return obj.wd();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.tG(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
        [Browsable(true)]
        [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("TSYSHCLevel3")]
        public Certificate SSLAcceptServerCert
            {
            // Each read wraps the inner certificate in a new Certificate, or returns null when
            // none is set. The setter passes the unwrapped inner certificate, so assigning null
            // clears it.
            get
            {
                try
                {
                    calvirix.mX cr = obj.Ce();
                    return cr != null ? new Certificate(cr) : null;
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.vB(value != null ? value.Unwrap() : null);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }
        /// <summary>
        /// True only while a certificate is set, so the designer writes this property only then. It
        /// calls the getter, which can throw SyneLioTsyshclevel3Exception.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLAcceptServerCert()
        {
            return SSLAcceptServerCert != null;
        }

        [Description("The certificate to be used during SSL negotiation.")]
        [Browsable(true)]
        [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("TSYSHCLevel3")]
        public Certificate SSLCert
            {
            // Same wrapping as SSLAcceptServerCert: a new Certificate on each read, and null
            // passed through on write.
            get
            {
                try
                {
                    calvirix.mX cr = obj.CI();
                    return cr != null ? new Certificate(cr) : null;
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.vM(value != null ? value.Unwrap() : null);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }
        /// <summary>
        /// The designer persists SSLCert only when a certificate is present.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLCert()
        {
            return SSLCert != null;
        }

        [Description("This specifies the SSL/TLS implementation to use.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(Tsyshclevel3SSLProviders.sslpAutomatic)]
        [Category("TSYSHCLevel3")]
        public Tsyshclevel3SSLProviders SSLProvider
            {
            // Cast from the inner int with no range check. The constructor seeds 0 through obj.vF.
            get
            {
                try
                {
                    return (Tsyshclevel3SSLProviders)obj.CJ();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.vF((int)value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        [Description("The server certificate for the last established connection.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [ReadOnly(true)]
        [Category("TSYSHCLevel3")]
        public Certificate SSLServerCert
            {
            // Read-only; each read wraps the inner value in a new Certificate or returns null.
            get
            {
                try
                {
                    calvirix.mX cr = obj.CU();
                    return cr != null ? new Certificate(cr) : null;
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }
        /// <summary>
        /// Always false, so this connection result is never written into designer code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLServerCert()
        {
            return false;
        }

        [Description("Optional VAT Invoice Number assigned by the merchant.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Category("TSYSHCLevel3")]
        public string TaxInvoiceNumber
            {
            // Stored as given; the constructor seeds it empty through obj.tv.
            get
            {
                try
                {
                    return obj.ww();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
            set
            {
                try
                {
                    obj.tv(value);
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        [Description("A timeout for the component.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(30)]
        [Category("TSYSHCLevel3")]
        public int Timeout
            {
            // The constructor seeds 30 through obj.z, which matches the DefaultValue, so a
            // designer does not write the value for a fresh instance. No range check is done here.
            get
            {
                try
                {
                    return obj.B();
                }
                catch (calvirix.ru ex)
                {
                throw new SyneLioTsyshclevel3Exception(ex);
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
                throw new SyneLioTsyshclevel3Exception(ex);
                }
            }
        }

        public void AdjustTransaction()
        {
            // RTKCheck runs before the try and outside it, so its exceptions reach the caller
            // unwrapped; only calvirix.ru from the inner call is converted.
            RTKCheck();
            try
            {
                obj.wV();
            }
            catch (calvirix.ru ex)
            {
                throw new SyneLioTsyshclevel3Exception(ex);
            }
        }
        
        /// <summary>
        /// The four fixed keys are matched exactly and case-sensitively, and they are answered
        /// without the key check or the inner object. Any other string, including null, goes
        /// through RTKCheck and then to obj.j, whose return value is passed back.
        /// </summary>
        public String Config(string configurationString)
        {
            
            if (configurationString == "NodeID") return calvirix.tW.n();
            
            if (configurationString == "BuildInfo") return "16.0.8479";
            
            if (configurationString == "MajorVersion") return "16";
            
            // Passes the current rtk, which can still be null if no key was given or fetched.
            if (configurationString == "LicenseInfo") return calvirix.nt.F(81, typeof(Tsyshclevel3), rtk, "");
            
            // Worked cases: "  usefipscompliantapi=true" matches because leading spaces are
            // trimmed, case is ignored and '=' sits past index 0, so calvirix.nt.U gets the key
            // before the string also goes to obj.j. "UseFIPSCompliantAPI" alone has no '='
            // (IndexOf returns -1) and skips that call. The null test comes first, so a null
            // string does not throw here.
            if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
            {
                calvirix.nt.U(rtk);
            }
            
            RTKCheck();
            try
            {
                return obj.j(configurationString);
            }
            catch (calvirix.ru ex)
            {
                throw new SyneLioTsyshclevel3Exception(ex);
            }
        }

        public void Interrupt()
        {
            // Same order as AdjustTransaction: the key check first, unwrapped, then the inner call
            // inside the converting try.
            RTKCheck();
            try
            {
                obj.j();
            }
            catch (calvirix.ru ex)
            {
                throw new SyneLioTsyshclevel3Exception(ex);
            }
        }

        public void Reset()
        {
            // Calls the parameterless obj.z(), which is a different call from the z(30) the
            // constructor and the Timeout setter use.
            RTKCheck();
            try
            {
                obj.z();
            }
            catch (calvirix.ru ex)
            {
                throw new SyneLioTsyshclevel3Exception(ex);
            }
        }

    }
}
