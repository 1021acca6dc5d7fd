using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Threading;
using IxraRa.SyneLio;
using calvirix;
namespace IxraRa.SyneLio {
  [DefaultEvent("OnSSLStatus")]
  [LicenseProvider(typeof(TsyshcecommerceExtraValues))]
  public class Tsyshcecommerce : Component, WEP, vi {
  
    private WFK obj;
    private object syncObj;
    [EditorBrowsable(EditorBrowsableState.Never)]
    private static object httpCtx = null;
    /// <summary>
    /// Any exception while looking up the context is treated as no context (null).
    /// </summary>
    private static object GetHttpContext() {
		try {
			return Tsyshcecommerce.httpCtx == null ? GetHttpContextBase() : httpCtx;
		} catch { return null; }
	}
    [EditorBrowsable(EditorBrowsableState.Never)]
    private static object GetHttpContextBase() {
      return null;
    }
  
  // Default Constructor
    public Tsyshcecommerce(): this((IContainer)null, (string)null) {
    }
    
    public Tsyshcecommerce(string rtk) : this((IContainer)null, rtk) {
		}
		
		public Tsyshcecommerce(IContainer container) : this(container, (string)null) {
    }
    
    private bool rtk_pass = false;
    /// <summary>
    /// Adds the component to the container first, then sets up the wrapped object, then checks the
    /// licence. A null container or a null rtk is allowed.
    /// </summary>
    public Tsyshcecommerce(IContainer container, string rtk) {
      
      if (container != null)
        container.Add(this);
      
       // These calls set the wrapped object's starting state, in this order. The values match the
       // DefaultValue attributes shown below, such as a Timeout of 30 and cmNormal capture. A ru
       // thrown during setup is swallowed, so construction still succeeds.
       try {
        syncObj = new object();
        obj = new WFK(this, syncObj);
        ((rP)obj).V("SyneLio");
    ((rP)obj).E("8479");
    obj.L(0);
    obj.n(0);
    obj.u(0);
    obj.M("");
    obj.i("");
    obj.o("");
    obj.s(0);
    obj.h("");
    obj.J("");
    ((WFy)obj).h("");
    obj.C(false);
    ((WFy)obj).C("");
    obj.vF(0);
    obj.z(30);
    obj.d("");
    ((WFW)obj).k("");
    obj.g(0);
    obj.E(0);
      } catch (ru) { }

      // An explicit runtime key takes priority and is checked at once. Otherwise the licence goes
      // through LicenseManager.
      if (rtk != null) {
        this.rtk = rtk;
        RTKCheck();
      } else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
       // The global CurrentContext is changed for the whole process, so it is locked on the
       // LicenseManager type and always restored in finally.
       lock (typeof(LicenseManager)) {
        LicenseContext savedLicenseContext = LicenseManager.CurrentContext;
        try {
          LicenseManager.CurrentContext = new nb();
          // While the context is swapped, LockContext stops other code that uses a different lock
          // object from changing CurrentContext.
          LicenseManager.LockContext(licenseManagerLock);
          LicenseManager.Validate(typeof(Tsyshcecommerce), this);
        } catch (Exception) {
        } finally {
          LicenseManager.UnlockContext(licenseManagerLock);
          LicenseManager.CurrentContext = savedLicenseContext;
        }
       }
      } else {
        // The License returned here is kept in lob so MyDispose can release it.
        lob = LicenseManager.Validate(typeof(Tsyshcecommerce), this);
      }
    }
  
    /// <summary> Returns a string representation of this product's version and build. </summary>
    [Description("Information about the component. Click to visit the product web page.")]
    [Category("(Version Info)")]
    [EditorAttribute("IxraRa.SyneLio.AboutTsyshcecommerceTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [ParenthesizePropertyName(true)]
    [DefaultValue("Fabrikam SDK 2016 - www.fabrikam.example")]
    public string About {
      get { return "Fabrikam SDK 2016 [Build 8479]"; }
        set {}
    }
    
    /// <summary> Runtime license key (derived automatically from the development license). </summary>
    [Description("Runtime license key (derived automatically from the development license).")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
    [Category("TSYSHCECommerce")]
    [Browsable(false)]
		[DefaultValue("")]
    public string RuntimeLicense {
      // Returns the key that was set. When none is set, it reads one from the licence and caches
      // it in rtk. Any failure leaves rtk unchanged and returns an empty string, never null.
      get {
		  if (rtk != null && rtk.Length > 0) return rtk;
		  try { int len = 0;
				rtk = calvirix.nt.h(79, typeof(Tsyshcecommerce), ref len);
			} catch (Exception) { }
			return rtk != null ? rtk : "";
			}

			// Empty and null values are ignored and keep the current key. Only the value "-"
			// clears it, so the next get derives it again.
			set {
				 if (value != null && value.Length > 0) {
					 rtk = value;
				 }
				 if (value == "-") rtk = null;
			}
    }
		/// <summary>
		/// The runtime key is checked at most once per instance. rtk_pass stays true afterwards,
		/// even if RuntimeLicense changes.
		/// </summary>
		private void RTKCheck() {
			if (!rtk_pass) { calvirix.nt.l(79, typeof(Tsyshcecommerce), rtk);
				rtk_pass = true;
			}
    }
  
    private static readonly object licenseManagerLock = new object();
  
 
 // Data fields, properties
    
    
    /**
     * License
     */
    private System.ComponentModel.License lob;
    /// <summary> Releases the resources used by the component. </summary>
    private void MyDispose() {
      // lob is set to null after release, so a second Dispose does not release it twice.
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
        if(obj != null)
          obj.Dispose();
    }
    
    /// <summary>
    /// The finally block makes base.Dispose run even when releasing the licence or the wrapped
    /// object throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      } finally {
        base.Dispose(disposing);
      }
    }

		private string rtk;

		/// <summary> Information about errors during data delivery. </summary>
		[Description("Information about errors during data delivery.")]
		public delegate void OnErrorHandler(object sender, TsyshcecommerceErrorEventArgs e);
		private OnErrorHandler aqt;
		/// <summary> Information about errors during data delivery. </summary>
		public event OnErrorHandler OnError {
			// Lock-free subscribe: combine with the snapshot, then swap it in only if no other
			// thread changed the field in the meantime; on a lost race the loop retries with the
			// fresh value, so no concurrent add or remove is dropped.
			add { OnErrorHandler h = aqt; OnErrorHandler n; do { n = h; OnErrorHandler u = (OnErrorHandler) Delegate.Combine(n, value); h = Interlocked.CompareExchange(ref aqt, u, n); } while (h != n); }
			// Lock-free unsubscribe, using the same compare-and-swap retry as add so a concurrent
			// subscribe is not lost.
			remove { OnErrorHandler h = aqt; OnErrorHandler n; do { n = h; OnErrorHandler u = (OnErrorHandler) Delegate.Remove(n, value); h = Interlocked.CompareExchange(ref aqt, u, n); } while (h != n); }
		}
		/// <summary> This member supports the product infrastructure and is not intended to be used directly from your code. </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (aqt == null) return;
			TsyshcecommerceErrorEventArgs _ea = new TsyshcecommerceErrorEventArgs();
			_ea.Charset = ((rP)obj).Z();
			_ea._ErrorCode = errorCode;
			_ea._Description = description;
			try {
				// When a synchronization context is set and the current thread is not on it, the
				// handler is marshalled through InvokeEvent, which waits for it to finish.
				// Otherwise it runs inline on the calling thread.
				if (invoker != null && invoker != SynchronizationContext.Current) { InvokeEvent(aqt, _ea); return; }
				aqt(this, _ea);
			} catch (Exception _ex) {
				ru _ce = new ru(_ex, -1, "An unhandled error occurred in the Error event handler: " + _ex.Message);
				((rP)obj).Q(_ce);
			}
		}

		/// <summary> Fired after the server presents its certificate to the client. </summary>
		[Description("Fired after the server presents its certificate to the client.")]
		public delegate void OnSSLServerAuthenticationHandler(object sender, TsyshcecommerceSSLServerAuthenticationEventArgs e);
		private OnSSLServerAuthenticationHandler aqu;
		/// <summary> Fired after the server presents its certificate to the client. </summary>
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
			add { OnSSLServerAuthenticationHandler h = aqu; OnSSLServerAuthenticationHandler n; do { n = h; OnSSLServerAuthenticationHandler u = (OnSSLServerAuthenticationHandler) Delegate.Combine(n, value); h = Interlocked.CompareExchange(ref aqu, u, n); } while (h != n); }
			remove { OnSSLServerAuthenticationHandler h = aqu; OnSSLServerAuthenticationHandler n; do { n = h; OnSSLServerAuthenticationHandler u = (OnSSLServerAuthenticationHandler) Delegate.Remove(n, value); h = Interlocked.CompareExchange(ref aqu, u, n); } while (h != n); }
		}
		/// <summary> This member supports the product infrastructure and is not intended to be used directly from your code. </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (aqu == null) return;
			TsyshcecommerceSSLServerAuthenticationEventArgs _ea = new TsyshcecommerceSSLServerAuthenticationEventArgs();
			_ea.Charset = ((rP)obj).Z();
			_ea._CertEncodedB = certEncoded;
			_ea._CertSubject = certSubject;
			_ea._CertIssuer = certIssuer;
			_ea._Status = status;
			// Only the first element of accept is read; the array must hold at least one element.
			_ea._Accept = accept[0];
			try {
				if (invoker != null && invoker != SynchronizationContext.Current) { InvokeEvent(aqu, _ea); accept[0] = _ea._Accept; return; }
				aqu(this, _ea);
			} catch (Exception _ex) {
				ru _ce = new ru(_ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + _ex.Message);
				// The handler's failure is reported through OnError as well, before it is passed
				// to the wrapped object.
				ReportEventError(_ce);
				((rP)obj).Q(_ce);
			}
			// The handler's choice is copied back into the caller's one-element array. That array
			// is how the accept decision gets back to the code that raised the event. If no
			// handler is attached, the early return leaves the array as it was.
			accept[0] = _ea._Accept;
		}

		/// <summary> Shows the progress of the secure connection. </summary>
		[Description("Shows the progress of the secure connection.")]
		public delegate void OnSSLStatusHandler(object sender, TsyshcecommerceSSLStatusEventArgs e);
		private OnSSLStatusHandler aqv;
		/// <summary> Shows the progress of the secure connection. </summary>
		public event OnSSLStatusHandler OnSSLStatus {
			add { OnSSLStatusHandler h = aqv; OnSSLStatusHandler n; do { n = h; OnSSLStatusHandler u = (OnSSLStatusHandler) Delegate.Combine(n, value); h = Interlocked.CompareExchange(ref aqv, u, n); } while (h != n); }
			remove { OnSSLStatusHandler h = aqv; OnSSLStatusHandler n; do { n = h; OnSSLStatusHandler u = (OnSSLStatusHandler) Delegate.Remove(n, value); h = Interlocked.CompareExchange(ref aqv, u, n); } while (h != n); }
		}
		/// <summary> This member supports the product infrastructure and is not intended to be used directly from your code. </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (aqv == null) return;
			TsyshcecommerceSSLStatusEventArgs _ea = new TsyshcecommerceSSLStatusEventArgs();
			_ea.Charset = ((rP)obj).Z();
			_ea._Message = message;
			try {
				if (invoker != null && invoker != SynchronizationContext.Current) { InvokeEvent(aqv, _ea); return; }
				aqv(this, _ea);
			} catch (Exception _ex) {
				ru _ce = new ru(_ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + _ex.Message);
				ReportEventError(_ce);
				((rP)obj).Q(_ce);
			}
		}
	
  	
		/// <summary>
		/// Raises OnError directly for an exception thrown by another event handler. It does not
		/// marshal through InvokeThrough and does not catch, so an exception thrown here leaves
		/// this method.
		/// </summary>
		private void ReportEventError(ru ce) {
			if (aqt == null) return;
			TsyshcecommerceErrorEventArgs _ea = new TsyshcecommerceErrorEventArgs();
			_ea._ErrorCode = ce.u();
			_ea._Description = ce.F();
			aqt(this, _ea);
		}
	private SynchronizationContext invoker;
			/// <summary> If set to a valid <code>Control</code>, all event calls are synchronized through it. </summary>
		[Browsable(true)]
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public SynchronizationContext InvokeThrough {
			get { return invoker; } set { invoker = value; }
		}
		/// <summary>
		/// Runs an event handler on the InvokeThrough context and blocks the firing thread until it
		/// has run. This keeps results written by the handler, such as the accept flag, visible to
		/// the caller after the event returns. It holds syncObj for the whole wait.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			lock (syncObj) {
				bool finished = false;
				Exception error = null;
				// The posted callback sets finished in a finally block, so the wait below ends
				// even when the handler throws; the handler's exception is rethrown here. Its own
				// parameter named obj hides the wrapped object field inside the lambda.
				invoker.Post(delegate(object obj) { try { onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs }); } catch (Exception ex) { error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally { finished = true; } }, null);
				while (!finished) rL.L(syncObj, 10);
				if (error != null) throw error;
			}
		}

		/// <summary> Gets or sets an object that can be used to synchronize access to this component. </summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public object SyncRoot {
			// The get and set go through different members of the wrapped object (R and I).
			get { return ((rP)obj).R(); }
			set { obj.I(value); }
		}

		/// <summary> The capture mode to be used when performing an authorization or adjustment. </summary>
		[Description("The capture mode to be used when performing an authorization or adjustment.")]
		[DefaultValue(TsyshcecommerceCaptureModes.cmNormal)]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public TsyshcecommerceCaptureModes CaptureMode {
			get { try { return (TsyshcecommerceCaptureModes) obj.w(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.L((int) value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> Contains the customer's credit card information. </summary>
		[Description("Contains the customer's credit card information.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Category("TSYSHCECommerce")]
		[Browsable(false)]
		public CCCard Card {
			// Each get builds a new CCCard wrapper around the current value, so separate reads
			// return different objects. A null inner value gives null.
			get { try { Wby _ret = obj.im(); return _ret != null ? new CCCard(_ret) : null; } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			// Setting null clears the card on the wrapped object.
			set { try { obj.iR(value == null ? null : value.Unwrap()); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeCard() { return Card != null; }

		/// <summary> The total number of installment payments. </summary>
		[Description("The total number of installment payments.")]
		[DefaultValue(0)]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public int ClearingSequenceCount {
			// Reading and writing this value go through different members of the wrapped object.
			// Both are kept in step by the wrapped object, not here.
			get { try { return ((WFW) obj).p(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.n(value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> The payment number of the total number of installment payments. </summary>
		[Description("The payment number of the total number of installment payments.")]
		[DefaultValue(0)]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public int ClearingSequenceNumber {
			get { try { return obj.g(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.u(value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> The customer's billing address. </summary>
		[Description("The customer's billing address.")]
		[DefaultValue("")]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public string CustomerAddress {
			get { try { return ((WFW) obj).C(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.M(value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> Customer's zip code (or postal code if outside of the USA). </summary>
		[Description("Customer's zip code (or postal code if outside of the USA).")]
		[DefaultValue("")]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public string CustomerZip {
			get { try { return ((WFW) obj).i(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.i(value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> The unique GenKey value used to identify a POS device. </summary>
		[Description("The unique GenKey value used to identify a POS device.")]
		[DefaultValue("")]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public string GenKey {
			get { try { return obj.x(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.o(value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> Used to identify the type of goods purchased over the Internet. </summary>
		[Description("Used to identify the type of goods purchased over the Internet.")]
		[DefaultValue(TsyshcecommerceGoodsIndicators.tgiNotUsed)]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public TsyshcecommerceGoodsIndicators GoodsIndicator {
			get { try { return (TsyshcecommerceGoodsIndicators) ((WFW) obj).Y(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.s((int) value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> Invoice number for the purchase. </summary>
		[Description("Invoice number for the purchase.")]
		[DefaultValue("")]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public string InvoiceNumber {
			get { try { return ((WFW) obj).n(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.h(value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> Level2 Corporate Purchasing Card data. </summary>
		[Description("Level2 Corporate Purchasing Card data.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		public TSYSHCLevel2 Level2 {
			get { try { WFa _ret = obj.iX(); return _ret != null ? new TSYSHCLevel2(_ret) : null; } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.iZ(value == null ? null : value.Unwrap()); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeLevel2() { return Level2 != null; }

		/// <summary> Classifies a merchant by the type of store. </summary>
		[Description("Classifies a merchant by the type of store.")]
		[DefaultValue("")]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public string MerchantCategoryCode {
			get { try { return ((WFy) obj).J(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.J(value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> The unique ID that associates the POS device with the merchant account. </summary>
		[Description("The unique ID that associates the POS device with the merchant account.")]
		[DefaultValue("")]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public string MerchantId {
			get { try { return ((WFy) obj).g(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { ((WFy) obj).h(value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> Indicates whether a transaction is a repeat of a previous transaction attempt. </summary>
		[Description("Indicates whether a transaction is a repeat of a previous transaction attempt.")]
		[DefaultValue(false)]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public bool RepeatIndicator {
			get { try { return obj.o(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.C(value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> Contains the response to an authorization request. </summary>
		[Description("Contains the response to an authorization request.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[ReadOnly(true)]
		public TSYSHCResponse Response {
			// Read-only and rebuilt on every get. ShouldSerializeResponse returns false, so the
			// designer never writes it out.
			get { try { WFb _ret = obj.u(); return _ret != null ? new TSYSHCResponse(_ret) : null; } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeResponse() { return false; }

		/// <summary> The Routing ID assigned to the merchant by TSYS. </summary>
		[Description("The Routing ID assigned to the merchant by TSYS.")]
		[DefaultValue("")]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public string RoutingId {
			get { try { return ((WFy) obj).i(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { ((WFy) obj).C(value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> Instructs the component to unconditionally accept the server certificate that matches the supplied certificate. </summary>
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		public Certificate SSLAcceptServerCert {
			// A null value clears the pinned certificate. Each get returns a new Certificate
			// wrapper.
			get { try { mX _ret = obj.Ce(); return _ret != null ? new Certificate(_ret) : null; } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.vB(value == null ? null : value.Unwrap()); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }

		/// <summary> The certificate to be used during SSL negotiation. </summary>
		[Description("The certificate to be used during SSL negotiation.")]
		[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		public Certificate SSLCert {
			get { try { mX _ret = obj.CI(); return _ret != null ? new Certificate(_ret) : null; } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.vM(value == null ? null : value.Unwrap()); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return SSLCert != null; }

		/// <summary> This specifies the SSL/TLS implementation to use. </summary>
		[Description("This specifies the SSL/TLS implementation to use.")]
		[DefaultValue(TsyshcecommerceSSLProviders.sslpAutomatic)]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public TsyshcecommerceSSLProviders SSLProvider {
			get { try { return (TsyshcecommerceSSLProviders) obj.CJ(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.vF((int) value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> The server certificate for the last established connection. </summary>
		[Description("The server certificate for the last established connection.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[ReadOnly(true)]
		public Certificate SSLServerCert {
			// Read-only and never serialized by the designer. The value is a new wrapper on each
			// read.
			get { try { mX _ret = obj.CU(); return _ret != null ? new Certificate(_ret) : null; } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false; }

		/// <summary> A timeout for the component. </summary>
		[Description("A timeout for the component.")]
		[DefaultValue(30)]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public int Timeout {
			get { try { return ((ty) obj).B(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.z(value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> Purchase amount to be authorized. </summary>
		[Description("Purchase amount to be authorized.")]
		[DefaultValue("")]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public string TransactionAmount {
			get { try { return ((WFW) obj).L(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.d(value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> Soft (Dynamic) Descriptor. </summary>
		[Description("Soft (Dynamic) Descriptor.")]
		[DefaultValue("")]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public string TransactionDesc {
			get { try { return ((WFW) obj).u(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { ((WFW) obj).k(value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> Sequence number of this transaction. </summary>
		[Description("Sequence number of this transaction.")]
		[DefaultValue(0)]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public int TransactionNumber {
			get { try { return ((WFW) obj).R(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.g(value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}

		/// <summary> The type of e-commerce transaction. </summary>
		[Description("The type of e-commerce transaction.")]
		[DefaultValue(TsyshcecommerceTransactionTypes.dmtECommerce)]
		[Category("TSYSHCECommerce")]
		[Browsable(true)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
		public TsyshcecommerceTransactionTypes TransactionType {
			// The value is cast to the enum as it is; a value with no named member is not rejected
			// here.
			get { try { return (TsyshcecommerceTransactionTypes) obj.L(); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
			set { try { obj.E((int) value); } catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); } }
		}
		/// <summary> This method allows to send a request for a no transaction authorization for a credit card only. </summary>
		public void AuthenticateCard() {
			RTKCheck();
			try {
				obj.F();
			} catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); }
		}

		/// <summary> This method allows to send a request for a Bill Payment authorization. </summary>
		public void BillPayment() {
			RTKCheck();
			try {
				obj.C();
			} catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); }
		}
		/// <summary> Set or retrieve internal component information. </summary>
		public string Config(string configurationString) {
			// These four keys are answered locally, without the licence check or the wrapped
			// object.
			if (configurationString == "NodeID") return calvirix.tW.n();
			else if (configurationString == "BuildInfo") return "16.0.8479";
			else if (configurationString == "MajorVersion") return "16";
			else if (configurationString == "LicenseInfo") return calvirix.nt.F(79, typeof(Tsyshcecommerce), rtk, "");
			// A UseFIPSCompliantAPI setting is recognised only when it has the form name=value,
			// with the '=' after the first character. The name is matched case-insensitively and
			// after leading whitespace.
			if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) calvirix.nt.U(rtk);
			RTKCheck();
			try {
				return obj.j(configurationString);
			} catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); }
		}
		/// <summary> This method allows an authorized credit to be sent for processing. </summary>
		public void Credit() {
			RTKCheck();
			try {
				obj.V();
			} catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); }
		}

		/// <summary> This method allows a sale to be forced through the switch via voice authorization. </summary>
		public void Force(string approvalCode, string transactionDate, string transactionTime) {
			RTKCheck();
			try {
				obj.V(approvalCode, transactionDate, transactionTime);
			} catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); }
		}

		/// <summary> This method allows you to stop currently running processes. </summary>
		public void Interrupt() {
			RTKCheck();
			try {
				obj.j();
			} catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); }
		}

		/// <summary> This method is used to reset the class properties. </summary>
		public void Reset() {
			RTKCheck();
			try {
				obj.z();
			} catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); }
		}

		/// <summary> This method allows a sale to be sent for processing (Visa/MasterCard). </summary>
		public void Sale() {
			RTKCheck();
			try {
				obj.n();
			} catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); }
		}

		/// <summary> This method allows a previously authorized transaction to be voided. </summary>
		public void VoidTransaction(string retrievalNumber, string originalAmount) {
			RTKCheck();
			try {
				obj.L(retrievalNumber, originalAmount);
			} catch (ru _ex) { throw new SyneLioTsyshcecommerceException(_ex); }
		}
	}
}
