/*
 * Tsyslevel3 is a designable component whose properties and methods mostly forward to one wrapped
 * WFh object, created in the constructor and sharing the syncObj lock object; ru exceptions from
 * it come back to callers as SyneLioTsyslevel3Exception. The constructor first seeds the wrapped
 * object with empty values. It then takes one of three license paths: store and check a supplied
 * runtime key, validate under a temporary LicenseContext, or validate through the
 * Tsyslevel3ExtraValues provider and keep the result. Config, GetAddendum and Reset run RTKCheck
 * before they forward. FireError raises OnError, marshalled through InvokeThrough when that is set
 * and differs from the current SynchronizationContext, and Dispose releases the kept license and
 * the wrapped object.
 */
namespace IxraRa.SyneLio;
using System;
using System.ComponentModel;
using calvirix;

/// <summary>
/// Ties every LicenseManager.Validate call for this type to Tsyslevel3ExtraValues.GetLicense.
/// </summary>
[LicenseProvider(typeof(IxraRa.SyneLio.Tsyslevel3ExtraValues))]
[DefaultEvent("OnError")]
public class Tsyslevel3 : Component, calvirix.WEC {
    public delegate void OnErrorHandler(object sender, Tsyslevel3ErrorEventArgs e);
    /// <summary>
    /// Key for LockContext and UnlockContext; while the context is locked, only code holding this
    /// same object can unlock it. It is static, so all instances share one key.
    /// </summary>
    private static readonly object licenseManagerLock = new object();
    /// <summary>
    /// Returns httpCtx when it is set, otherwise GetHttpContextBase's result; any exception becomes
    /// null, so the constructor's check sees null rather than a throw.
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
    private static object httpCtx = null;
    private static object GetHttpContextBase()
    {
        return null;
    }
    /// <summary>
    /// Wrapped object that takes the property reads, writes and method calls; it is built with this
    /// component and syncObj.
    /// </summary>
    private calvirix.WFh obj;
    /// <summary>
    /// Lock shared with obj; InvokeEvent holds it for a whole posted call and passes it to rL.L
    /// while it waits.
    /// </summary>
    private object syncObj;
    /// <summary>
    /// License returned by LicenseManager.Validate on the last constructor path only; it stays null
    /// on the other two and is disposed by MyDispose.
    /// </summary>
    private System.ComponentModel.License lob;
    /// <summary>
    /// Each public constructor chains to the (container, rtk) overload, passing null for any
    /// argument it does not take.
    /// </summary>
    public Tsyslevel3() : this((System.ComponentModel.IContainer)null, (string)null) {
    }
    
    public Tsyslevel3(string rtk) : this((System.ComponentModel.IContainer)null, rtk) {
    }
    
    public Tsyslevel3(System.ComponentModel.IContainer container) : this(container, (string)null) {
    }
    
    /// <summary>
    /// rtk holds the runtime key; rtk_pass records that RTKCheck has already called nt.l, so that
    /// call happens at most once per instance.
    /// </summary>
    private string rtk; private bool rtk_pass = false;
    public Tsyslevel3(System.ComponentModel.IContainer container, string rtk) {
        // Adding the component to a non-null container lets that container dispose it along with
        // its other components.
        if (container != null)
            container.Add((System.ComponentModel.IComponent)this);
        
        // syncObj has to exist before WFh is built because the constructor passes it in. If an ru
        // is thrown during seeding, it is swallowed and construction goes on, so any setters after
        // the failing one keep whatever the wrapped object started with.
        try {
            syncObj = new object(); obj = new calvirix.WFh(this, syncObj);
            obj.V("SyneLio"); ((calvirix.rP)obj).E("8479");
            // Seeds the wrapped object with "" and 0 through the same setters the properties use,
            // matching their DefaultValue attributes.
            obj.bo(""); obj.T(0); obj.w(""); obj.p(""); obj.L(""); obj.g(""); obj.R(""); obj.h(""); obj.d(""); obj.bn(""); obj.bb(""); obj.o(""); obj.k(""); obj.E(""); obj.Z(""); obj.n(""); obj.A(""); obj.s(""); obj.Y("");
        }
        catch(calvirix.ru) {
        }
        // A non-null key, even "", is stored and checked at once, and LicenseManager is skipped.
        // An empty key then reads back through RuntimeLicense as a lookup, because the getter
        // treats "" as absent.
        if(rtk != null) {
            this.rtk = rtk; RTKCheck();
        }
        else if(GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
            // Locking the LicenseManager type object serializes this context swap with any other
            // code that locks the same object.
            lock(typeof(System.ComponentModel.LicenseManager)) {
                System.ComponentModel.LicenseContext orig = System.ComponentModel.LicenseManager.CurrentContext;
                try {
                    // The temporary nb context is installed first and then locked, so Validate
                    // below resolves through it.
                    System.ComponentModel.LicenseManager.CurrentContext = new calvirix.nb();
                    System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
                    // On this path the license Validate returns is dropped, and any exception is
                    // swallowed by the empty catch, so a failed check does not stop construction.
                    System.ComponentModel.LicenseManager.Validate(typeof(Tsyslevel3), this);
                } catch(System.Exception) {
                } finally {
                    // The unlock has to come before CurrentContext is restored, because setting
                    // CurrentContext while the context is locked throws InvalidOperationException.
                    System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
                    System.ComponentModel.LicenseManager.CurrentContext = orig;
                }
            }
        }
        else
            lob = System.ComponentModel.LicenseManager.Validate(typeof(Tsyslevel3), this);
    }
    
    [Description("Information about the component. Click to visit the product web page.")]
    [ParenthesizePropertyName(true)]
    [DefaultValue("Examplesoft SDK 2016 - www.examplesoft.example")]
    [Editor("IxraRa.SyneLio.AboutTsyslevel3TypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public string About {
        // Fixed build string; the setter discards its value, so designer writes leave it
        // unchanged.
        get { return "Examplesoft SDK 2016 [Build 8479]"; }
        set {}
    }
    
    [Description("Runtime license key (derived automatically from the development license).")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("TSYSLevel3")]
    [Browsable(false)]
    [DefaultValue("")]
    public string RuntimeLicense {
        get {
            // A non-empty cached key is returned as is; null or "" falls through to a fresh
            // lookup.
            if((rtk != null) && (rtk.Length > 0)) return rtk;
            
            try {
                int c = 0;
                // The looked-up key is cached in rtk, so later reads return it without another
                // call. Any exception is ignored and leaves rtk as it was.
                rtk = calvirix.nt.h(68, typeof(Tsyslevel3), ref c);
            }
            catch(System.Exception) {}
            
            return rtk == null ? "" : rtk;
        }
        // A null or empty value is ignored and the current key stays. "-" is first stored like any
        // other key and then cleared to null, so the next get does a new lookup. Example: setting
        // "-" gives rtk = "-", then rtk = null, and the getter then calls nt.h.
        set {
            if((value != null) && (value.Length > 0)) {
                rtk = value;
            }
            
            if(value == "-") rtk = null;
        }
    }
    
    /// <summary>
    /// rtk_pass is set only after nt.l returns, so if that call throws the flag stays false and the
    /// next caller retries. A key changed through RuntimeLicense after a successful check is not
    /// checked again.
    /// </summary>
    void RTKCheck() {
        if(!rtk_pass) {
            calvirix.nt.l(68, typeof(Tsyslevel3), rtk);
            rtk_pass = true;
        }
    }
    
    /// <summary>
    /// lob is set to null after disposal so that a repeated Dispose does not dispose it a second
    /// time.
    /// </summary>
    private void MyDispose() {
        if(lob != null) {
            lob.Dispose(); lob = null;
        }
        
        if(obj != null) obj.Dispose();
    }
    
    protected override void Dispose(bool disposing) {
        try {
            MyDispose();
        } finally {
            // finally makes sure base.Dispose runs even when MyDispose throws, so the component
            // still leaves its container and raises Disposed.
            base.Dispose(disposing);
        }
    }
    
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
        if(OnError != null) {
            Tsyslevel3ErrorEventArgs e = new Tsyslevel3ErrorEventArgs();
            e.Charset = ((calvirix.rP)obj).Z(); e._ErrorCode = errorCode; e._Description = description;
            try {
                if(invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
                    InvokeEvent(OnError, (System.EventArgs)e);
                }
                else OnError(this, e);
            } catch (System.Exception ex) {
                // An exception from a handler, whether thrown inline or rethrown by InvokeEvent,
                // is not passed back to FireError's caller. It is wrapped in an ru with code -1
                // and the handler's message, and then passed to Q on the wrapped object.
                calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
                ((calvirix.rP)obj).Q(ce);
            }
        }
    }
    
    /// <summary>
    /// Unlike FireError, this calls the handlers directly on the current thread, ignores
    /// InvokeThrough, does not catch handler exceptions and leaves Charset null.
    /// </summary>
    private void ReportEventError(calvirix.ru ce) {
        if(OnError != null) {
            Tsyslevel3ErrorEventArgs e = new Tsyslevel3ErrorEventArgs();
            e._ErrorCode = ce.u(); e._Description = ce.F();
            OnError(this, e);
        }
    }
    
    /// <summary>
    /// Null by default, which makes FireError run handlers on the thread that raises the error.
    /// </summary>
    private System.Threading.SynchronizationContext invoker;
    [DefaultValue(null)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    [Browsable(true)]
    public System.Threading.SynchronizationContext InvokeThrough {
        get {
            return invoker;
        }
        set {
            invoker = value;
        }
    }
    
    /// <summary>
    /// The syncObj lock is held for the whole round trip, so each component has at most one posted
    /// event in flight, and callers on other threads queue up behind it.
    /// </summary>
    private void InvokeEvent(System.Delegate onEventDelegate, object onEventArgs) {
        lock(syncObj) {
            bool finished = false;
            Exception error = null;
            
            // finished and error are captured locals written by the callback on the invoker's
            // thread and read here by the waiting thread.
            invoker.Post((object obj) => {
                try {
                    // DynamicInvoke wraps a handler's exception in TargetInvocationException; the
                    // inner exception is unwrapped so that the caller sees the handler's own
                    // exception type.
                    onEventDelegate.DynamicInvoke(new object[] {this, onEventArgs});
                } catch (Exception ex) {
                    error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                } finally {
                    finished = true;
                }
            }, null);
            
            // The loop ends only after the posted callback has run, which needs the invoker's
            // thread to be free to process its queue. Each pass calls rL.L with syncObj and 10.
            while (!finished) {
                calvirix.rL.L(syncObj, 10);
            }
            // The handler's exception is rethrown on the thread that raised the event, after the
            // wait has finished.
            if (error != null) throw error;
        }
    }
    
    [Browsable(false)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object SyncRoot {
        get { return ((calvirix.rP)obj).R(); }
        set { obj.I(value); }
    }
    
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSLevel3")]
    [Description("Secondary tax amount (only applicable in some countries).")]
    public string AlternateTaxAmount {
        get {
            try { 
                // Every property forwards to the wrapped object and rethrows its ru exception as
                // SyneLioTsyslevel3Exception. The getter and setter member names differ.
                return obj.vM();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.bo(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [DefaultValue("")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("TSYSLevel3")]
    [Description("Tax Id number of the merchant that reported the AlternateTaxAmount .")]
    public string AlternateTaxId {
        get {
            try { 
                return obj.vo();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.bj(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(Tsyslevel3CardTypes.tctVisa)]
    [Description("The card type for which a Level2 or Level3 addendum will be created.")]
    [Browsable(true)]
    [Category("TSYSLevel3")]
    public Tsyslevel3CardTypes CardType {
        get {
            try { 
                return (Tsyslevel3CardTypes) obj.T();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.T((int) value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [Category("TSYSLevel3")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Description("Code indicating the type of goods or services sold.")]
    public string CommodityCode {
        get {
            try { 
                return obj.J();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.w(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("TSYSLevel3")]
    [Description("Customer's Value Added Tax registration number.")]
    public string CustomerTaxId {
        get {
            try { 
                return obj.s();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.p(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [Category("TSYSLevel3")]
    [Description("Country the goods are to be shipped to.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string DestinationCountry {
        get {
            try { 
                return obj.d();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.L(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [DefaultValue("")]
    [Description("Zip code the goods are to be shipped to.")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("TSYSLevel3")]
    public string DestinationZip {
        get {
            try { 
                return obj.L();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.g(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [Category("TSYSLevel3")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Description("Amount of any discount subtracted from the line item totals.")]
    public string DiscountAmount {
        get {
            try { 
                return obj.Z();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.R(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [Category("TSYSLevel3")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Description("Duty fees (if any) for imported goods.")]
    public string DutyAmount {
        get {
            try { 
                return obj.g();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.h(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [Category("TSYSLevel3")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Description("Shipping charges associated with this transaction.")]
    public string FreightAmount {
        get {
            try { 
                return obj.p();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.d(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [Description("Portion of the FreightAmount that is tax.")]
    [Category("TSYSLevel3")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    public string FreightTaxAmount {
        get {
            try { 
                return obj.vB();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.bn(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [DefaultValue("")]
    [Description("Rate used to calculate the FreightTaxAmount .")]
    [Category("TSYSLevel3")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string FreightTaxRate {
        get {
            try { 
                return obj.vF();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.bb(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [Description("A collection of line items to be included in the Level III addendum.")]
    [Category("TSYSLevel3")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TSYSLineItemList LineItems {
        get {
            try {
                // Each read builds a new TSYSLineItemList around obj.B(), so two reads are never
                // the same reference even when they share the same underlying items.
                return new TSYSLineItemList(obj.B(), false); 
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Description("Amount of local or state taxes that are a part of this transaction.")]
    [Category("TSYSLevel3")]
    public string LocalTax {
        get {
            try { 
                return obj.M();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.o(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("TSYSLevel3")]
    [Description("Merchant's government tax Id number.")]
    public string MerchantTaxId {
        get {
            try { 
                return obj.A();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.k(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [Description("Amount of federal or national taxes that are a part of this transaction.")]
    [Category("TSYSLevel3")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    public string NationalTax {
        get {
            try { 
                return obj.o();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.E(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [Description("Date of the order in YYMMDD format.")]
    [Category("TSYSLevel3")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    public string OrderDate {
        get {
            try { 
                return obj.vv();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.Z(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [Category("TSYSLevel3")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Description("Optional purchase order number assigned by the merchant.")]
    public string PurchaseIdentifier {
        get {
            try { 
                return obj.F();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.n(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [Description("Purchase Order Number supplied by the cardholder.")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Category("TSYSLevel3")]
    public string PurchaseOrder {
        get {
            try { 
                return obj.x();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.A(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [Category("TSYSLevel3")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue("")]
    [Description("Zip code the goods are being shipped from.")]
    public string ShipFromZip {
        get {
            try { 
                return obj.R();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.s(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    [Category("TSYSLevel3")]
    [Description("Unique Value Added Tax Invoice Reference Number.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TaxInvoiceNumber {
        get {
            try { 
                return obj.vK();
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
        set {
            try {
                obj.Y(value);
            }
            catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
        }
    }
    
    /// <summary>
    /// The four keys handled locally are matched exactly and case-sensitively; they skip RTKCheck
    /// and never reach the wrapped object. Example: "BuildInfo" returns "16.0.8479", while
    /// "buildinfo" falls through to obj.j.
    /// </summary>
    public string Config(string configurationString) {
        if(configurationString == "NodeID") return calvirix.tW.n();
        if(configurationString == "BuildInfo") return "16.0.8479";
        if(configurationString == "MajorVersion") return "16";
        if(configurationString == "LicenseInfo") return calvirix.nt.F(68, typeof(Tsyslevel3), rtk, "");
        
        // The prefix test trims leading whitespace and ignores case, but the '=' index is taken on
        // the untrimmed string. " usefipscompliantapi=1" passes and runs nt.U(rtk), then goes on
        // like any other string, with the original text handed to obj.j. A null string skips this
        // test and reaches obj.j as null.
        if(configurationString != null && configurationString.TrimStart((char[])null).StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
            calvirix.nt.U(rtk);
        }
        
        // Every other key, including the one matched above, is checked once against the runtime
        // key before the wrapped object sees it.
        RTKCheck();
        
        try { 
            return obj.j(configurationString);
        }
        catch(calvirix.ru ex)
        {
            throw new SyneLioTsyslevel3Exception(ex);
        }
    }
    
    
    public string GetAddendum() {
        // The runtime key check comes first, then the call is forwarded to the wrapped object;
        // Reset below follows the same order.
        RTKCheck();
        
        try { 
            return obj.vq();
        }
        catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
    }
    
    public void Reset() {
        RTKCheck();
        
        try { 
            obj.vx();
        }
        catch(calvirix.ru ex) { throw new SyneLioTsyslevel3Exception(ex); }
    }
}

/// <summary>
/// Provider named by the class attribute. When no instance is locked in, LicenseManager.Validate
/// calls it for each construction that takes the last constructor path, and for the temporary nb
/// context path.
/// </summary>
internal sealed class Tsyslevel3ExtraValues : System.ComponentModel.LicenseProvider {
    public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions) {
        calvirix.nm license = null;
        // A null context yields a null license, which makes LicenseManager.Validate throw
        // LicenseException.
        if(context == null)
            return null;
        
        if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
            string val = null;
            try {
                // A SecurityException while reading the saved key is ignored and leaves val null,
                // so the code falls through to the lookup below.
                val = context.GetSavedLicenseKey(type, null);
            }
            catch(System.Security.SecurityException) {}
            
            if(val != null) {
                // The key is turned into bytes with Encoding.Default, which depends on the
                // platform, plus a trailing NUL character.
                license = new calvirix.nm(System.Text.Encoding.Default.GetBytes(val + "\u0000"));
                // The instance is cast without a check. Another component type throws
                // InvalidCastException, and a null instance casts to null and then fails on the
                // property set.
                Tsyslevel3 comp = (Tsyslevel3) instance;
                comp.RuntimeLicense = val;
            }
            
            if(license != null) {
                return license;
            }
        }
        
        if (license == null) {
            string rtk = null;
            int rc = 0;
            
            try {
                // Reached at design time, or at runtime when no key is saved. A key found by nt.h
                // is saved into the context; exceptions are ignored and nothing is saved.
                rtk = calvirix.nt.h(68, type, ref rc);
            }
            catch (System.Exception) {}
            if(rtk != null) context.SetSavedLicenseKey(type, rtk);
        }
        
        // This path returns an nm built from null, so the provider never returns null for a
        // non-null context.
        return new calvirix.nm(null);
    }
}
