/*
 * Wraps an inner WWZ object in a designer-friendly Component: most properties and methods pass
 * straight through to obj and turn its ru exceptions into SyneLioGlobaltransactionsearchException.
 * The constructor first sets up the inner object's settings and then picks one of three license
 * paths. Methods other than Config's four built-in keys call RTKCheck before delegating. The
 * public Fire methods build event-args objects and either call handlers directly or hand them to
 * the InvokeThrough context via InvokeEvent, blocking until they finish. A nested LicenseProvider
 * supplies the license that LicenseManager.Validate checks for this type.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace IxraRa.SyneLio {
using calvirix;
[DefaultEvent("OnStatus")]
[LicenseProvider(typeof(IxraRa.SyneLio.GlobaltransactionsearchExtraValues))]
    public class Globaltransactionsearch : System.ComponentModel.Component, calvirix.Wam, calvirix.vi {
		/// <summary>
		/// Shared static key passed to LicenseManager.LockContext and UnlockContext, so the same
		/// object must be used for both calls or the context stays locked.
		/// </summary>
		static readonly object licenseManagerLock = new object();
		#region Event Handlers (components)

		/// <summary>
		/// Returns httpCtx if set, otherwise the base lookup; any exception becomes null, so the
		/// constructor's runtime-context branch is chosen only on a non-null result.
		/// </summary>
		private static object GetHttpContext()
		{
			try {
				return httpCtx ?? GetHttpContextBase();
			} catch {
				return null;
			}
		}
		private static object httpCtx = null;
		private static object GetHttpContextBase() {
				return null;
		}

		public delegate void OnErrorHandler(object sender, GlobaltransactionsearchErrorEventArgs e);
		public delegate void OnSSLServerAuthenticationHandler(object sender, GlobaltransactionsearchSSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, GlobaltransactionsearchSSLStatusEventArgs e);
		public delegate void OnStatusHandler(object sender, GlobaltransactionsearchStatusEventArgs e);
		#endregion
		#region Constructors and destructor (components)
		/// <summary>
		/// All three public overloads funnel into the (container, rtk) constructor, passing null
		/// for whatever they do not take.
		/// </summary>
		public Globaltransactionsearch()
				: this((System.ComponentModel.IContainer) null, (string) null) {
		}

		public Globaltransactionsearch(string rtk)
				: this((System.ComponentModel.IContainer) null, rtk) {
		}

		public Globaltransactionsearch(System.ComponentModel.IContainer container)
				: this(container, (string) null) {
		}

		/// <summary>
		/// Per-instance flag that makes RTKCheck do its work at most once.
		/// </summary>
		private bool rtk_pass = false;

		public Globaltransactionsearch(System.ComponentModel.IContainer container, string rtk) {
			// Adding to a container lets the container dispose this component along with its other
			// components.
			if (container != null) container.Add(this);
			try {
				// syncObj must exist before WWZ is built, because the same object is handed to it
				// and later locked by InvokeEvent.
				syncObj = new Object();
				obj = new WWZ(this, syncObj);
				((rP) obj).V((@"SyneLio"));
				((rP) obj).E((@"8479"));
				// Seeds the inner object through the same calls the Password, Server, SSLProvider,
				// Timeout, UserId and VendorNumber setters use, so a new instance starts at "",
				// the DefaultValue server, provider 0, 60, "" and "".
				obj.Y((@""));
				obj.k((@"https://api.globalpay.com"));
				obj.vF(0);
				obj.z(60);
				obj.L((@""));
				obj.h((@""));
				
			} catch (ru ex) {}
		// An explicit key takes priority: it is stored and checked right away, and LicenseManager
		// is not consulted at all.
		if (rtk != null) {
				this.rtk = rtk;
				RTKCheck();
			}else if (GetHttpContext()!=null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode==System.ComponentModel.LicenseUsageMode.Runtime)
			{
				// Locking on the LicenseManager type serializes this temporary swap of the
				// process-wide CurrentContext across all instances.
				lock(typeof(System.ComponentModel.LicenseManager))
				{
					System.ComponentModel.LicenseContext origContext = System.ComponentModel.LicenseManager.CurrentContext;
					try
					{
						// Installs an nb context just for this validation; the finally block
						// unlocks and restores the original context even when Validate throws, and
						// any such exception is swallowed here.
						System.ComponentModel.LicenseManager.CurrentContext=new nb();
						System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.Validate(typeof(IxraRa.SyneLio.Globaltransactionsearch), this);
					} catch (Exception ex) {}
					finally
					{	      
					    System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
					    System.ComponentModel.LicenseManager.CurrentContext=origContext;
					}
				}
				
			}else {
				// Default path: Validate goes through the LicenseProvider attribute to
				// GlobaltransactionsearchExtraValues.GetLicense, and the returned License is kept
				// in lob until disposal.
				lob = System.ComponentModel.LicenseManager.Validate(typeof(IxraRa.SyneLio.Globaltransactionsearch), this);
			}
	}

	private string rtk;
	private System.ComponentModel.License lob;

		/// <summary>
		/// Runs nt.l with the current rtk only on its first call per instance; later calls return
		/// at once because rtk_pass is set afterwards.
		/// </summary>
		private void RTKCheck() {
			if (!rtk_pass) {
				nt.l(95, typeof(IxraRa.SyneLio.Globaltransactionsearch), rtk);
				rtk_pass = true;
			}
		}

		/// <summary>
		/// lob is nulled after disposal, so a second Dispose skips it.
		/// </summary>
		private void MyDispose() {
			if (lob != null) { lob.Dispose(); lob = null; }
			if (obj != null) obj.Dispose();
		}
		/// <summary>
		/// base.Dispose runs in finally, so the Component cleanup still happens when MyDispose
		/// throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try { MyDispose(); }
			finally { base.Dispose(disposing); }
		}

		
		#endregion



	/// <summary>
	/// Backing field for InvokeThrough; while null, every event handler runs on the calling thread.
	/// </summary>
	private System.Threading.SynchronizationContext invoker;

	[Description("Information about errors during data delivery.")]
	public event OnErrorHandler OnError;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireError(int errorCode, string description) {
      if (OnError != null) {
        GlobaltransactionsearchErrorEventArgs e = new GlobaltransactionsearchErrorEventArgs();
	  e.Charset = ((rP) obj).Z();
	  e._ErrorCode = errorCode;
	  e._Description = description;

		try {
		  // Marshals only when a context is set and differs from the current one; on the target
		  // context itself the handler is called directly, which avoids waiting on a post that the
		  // blocked thread would have to run.
		  if (invoker != null && (invoker != System.Threading.SynchronizationContext.Current)) {
			InvokeEvent(OnError, e);
		  } else OnError(this, e);
		} catch (Exception ex) {
			// Handler exceptions are wrapped with code -1 and a message naming the event, so the
			// failure surfaces through the inner object instead of the thread that raised the
			// event.
			ru ex2 = new ru(ex, -1,
				@"An unhandled error occurred in the Error event handler: " + ex.Message);
			((rP) obj).Q(ex2);
		}
      }
    }

	[Description("Fired after the server presents its certificate to the client.")]
	public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (OnSSLServerAuthentication != null) {
        GlobaltransactionsearchSSLServerAuthenticationEventArgs e = new GlobaltransactionsearchSSLServerAuthenticationEventArgs();
	  e.Charset = ((rP) obj).Z();
	  e._CertEncodedB = certEncoded;
	  e._CertSubject = certSubject;
	  e._CertIssuer = certIssuer;
	  e._Status = status;
	  // A handler sets Accept to override the certificate check; with no handler attached the
	  // array is left untouched.
	  e._Accept = accept[0];

		try {
		  if (invoker != null && (invoker != System.Threading.SynchronizationContext.Current)) {
			InvokeEvent(OnSSLServerAuthentication, e);
		  } else OnSSLServerAuthentication(this, e);
		} catch (Exception ex) {
			ru ex2 = new ru(ex, -1,
				@"An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
			ReportEventError(ex2);
			((rP) obj).Q(ex2);
		}
      // Written back after the try/catch, so a value the handler set before throwing is still
      // returned to the caller.
      accept[0] = e._Accept;
      }
    }

	[Description("Shows the progress of the secure connection.")]
	public event OnSSLStatusHandler OnSSLStatus;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireSSLStatus(string message) {
      if (OnSSLStatus != null) {
        GlobaltransactionsearchSSLStatusEventArgs e = new GlobaltransactionsearchSSLStatusEventArgs();
	  e.Charset = ((rP) obj).Z();
	  e._Message = message;

		try {
		  if (invoker != null && (invoker != System.Threading.SynchronizationContext.Current)) {
			InvokeEvent(OnSSLStatus, e);
		  } else OnSSLStatus(this, e);
		} catch (Exception ex) {
			ru ex2 = new ru(ex, -1,
				@"An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
			ReportEventError(ex2);
			((rP) obj).Q(ex2);
		}
      }
    }

	[Description("Shows the progress of the Global Payments connection.")]
	public event OnStatusHandler OnStatus;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public void FireStatus(string message) {
      if (OnStatus != null) {
        GlobaltransactionsearchStatusEventArgs e = new GlobaltransactionsearchStatusEventArgs();
	  e.Charset = ((rP) obj).Z();
	  e._Message = message;

		try {
		  if (invoker != null && (invoker != System.Threading.SynchronizationContext.Current)) {
			InvokeEvent(OnStatus, e);
		  } else OnStatus(this, e);
		} catch (Exception ex) {
			ru ex2 = new ru(ex, -1,
				@"An unhandled error occurred in the Status event handler: " + ex.Message);
			ReportEventError(ex2);
			((rP) obj).Q(ex2);
		}
      }
    }

	
	/// <summary>
	/// Raises OnError synchronously on the current thread, ignoring InvokeThrough, with the code
	/// and text taken from the wrapped exception; it does nothing when no OnError handler is
	/// attached.
	/// </summary>
	private void ReportEventError(ru ce) {
      if (OnError != null) {
        GlobaltransactionsearchErrorEventArgs ee = new GlobaltransactionsearchErrorEventArgs();
      ee._ErrorCode = ce.u();
      ee._Description = ce.F();
      OnError(this, ee);
      }
    }

		/// <summary>
		/// Setting this to a SynchronizationContext makes each Fire method post handlers there and
		/// block until they complete.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Threading.SynchronizationContext InvokeThrough {get{ return invoker; } set { invoker = value; }}
		/// <summary>
		/// Posts the handler to invoker and then loops on rL.L(syncObj, 10) until the callback's
		/// finally sets finished; the lock on syncObj allows only one marshaled event at a time.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			lock (syncObj) {
				bool finished = false;
				Exception error = null;
				invoker.Post(new System.Threading.SendOrPostCallback(delegate(object obj) { 
						try {
							onEventDelegate.DynamicInvoke(new object[] {this, onEventArgs});
						} catch (Exception ex) {
							// DynamicInvoke wraps handler exceptions in TargetInvocationException,
							// so the inner exception is kept when present; it is rethrown on the
							// calling thread for the Fire method's catch to wrap.
							error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
						}finally{
							finished = true;
						} 
					}), null);
				while (!finished) {
					rL.L(syncObj, 10);
				}
				if (error != null) throw error;
			}

		}

	/// <summary>
	/// Lock object shared with the inner WWZ; it is separate from the value exposed by SyncRoot,
	/// which is read and written through R and I.
	/// </summary>
	private object syncObj;
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Description("Gets or sets an object that can be used to synchronize access to this component.")]
	public Object SyncRoot {get { return ((rP) obj).R(); } set { obj.I(value); }}

	private WWZ obj;

    [Category("GlobalTransactionSearch")]
    [Browsable(true)]    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue((@""))]	[Description("Password for authentication with the Global Payments Server .")]
	public string Password { get { try { return obj.Y(); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }}
		set { try { obj.Y(value); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }}}

    [Category("GlobalTransactionSearch")]
    [Description("This property includes a set of properties related to proxy access.")]
	[Browsable(true)]	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public Proxy Proxy { get { try { tC r = obj.oJ(); return r != null ? new Proxy(r) : null;  } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); } }
		 set { try { obj.hm((value != null) ? value.Unwrap() : null); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); } }}
	/// <summary>
	/// ShouldSerialize methods tell the designer to persist the property only when it returns
	/// non-null.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeProxy() { return this.Proxy != null; }

    [Category("GlobalTransactionSearch")]
    [Description("Specifies criteria to filter the transaction search.")]
    [Browsable(true)]	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public GlobalTransSearchCriteria SearchCriteria { get { try { WyG r = obj.d(); return r != null ? new GlobalTransSearchCriteria(r) : null;  } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); } }
		 set { try { obj.F((value != null) ? value.Unwrap() : null); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); } }}
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSearchCriteria() { return SearchCriteria != null; }

    [Category("GlobalTransactionSearch")]
    [Description("Contains a collection of transactions that matched the SearchCriteria .")]
    [Browsable(true)]    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public GlobalSearchResultList SearchResults { get { try { return new GlobalSearchResultList(obj.w(), true); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }}}

    [Category("GlobalTransactionSearch")]
	[DefaultValue((@"https://api.globalpay.com"))]
    [Browsable(true)]    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("Global Payments transaction server.")]
	public string Server { get { try { return obj.k(); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }}
		set { try { obj.k(value); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }}}

    [Category("GlobalTransactionSearch")]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[Browsable(true)]	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public Certificate SSLAcceptServerCert { get { try { mX r = obj.Ce(); return r != null ? new Certificate(r) : null;  } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); } }
		 set { try { obj.vB((value != null) ? value.Unwrap() : null); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); } }}
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }

    [Category("GlobalTransactionSearch")]
    [Description("The certificate to be used during SSL negotiation.")]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public Certificate SSLCert { get { try { mX r = obj.CI(); return r != null ? new Certificate(r) : null;  } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); } }
		 set { try { obj.vM((value != null) ? value.Unwrap() : null); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); } }}
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLCert() { return SSLCert != null; }

    [Category("GlobalTransactionSearch")]
    [DefaultValue(GlobaltransactionsearchSSLProviders.sslpAutomatic)]
    [Browsable(true)]    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("This specifies the SSL/TLS implementation to use.")]
	public GlobaltransactionsearchSSLProviders SSLProvider { get { try { return (GlobaltransactionsearchSSLProviders) obj.CJ(); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }}
		set { try { obj.vF((int) value); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }}}

    [Category("GlobalTransactionSearch")]
    [Description("The server certificate for the last established connection.")]
    [ReadOnly(true)]    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Browsable(true)]
	public Certificate SSLServerCert { get { try { mX r = obj.CU(); return r != null ? new Certificate(r) : null;  } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); } }}
	/// <summary>
	/// Always false because this certificate is read-only and reflects the last connection, so it
	/// is never written into designer code.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLServerCert() { return false; }

    [Category("GlobalTransactionSearch")]
    [Description("Contains summary results for all payment types.")]
    [Browsable(true)]    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public GlobalSummaryResultList SummaryResults { get { try { return new GlobalSummaryResultList(obj.p(), true); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }}}

    [Category("GlobalTransactionSearch")]
	[DefaultValue(60)]
    [Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("A timeout for the component.")]
	public int Timeout { get { try { return obj.B(); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }}
		set { try { obj.z(value); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }}}

    [Category("GlobalTransactionSearch")]
    [DefaultValue((@""))]
    [Browsable(true)]    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("UserId for authentication with the Global Payments Server .")]
	public string UserId { get { try { return obj.L(); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }}
		set { try { obj.L(value); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }}}

    [Category("GlobalTransactionSearch")]
    [DefaultValue((@""))]
    [Browsable(true)]    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("The merchant's RP/Vendor number.")]
	public string VendorNumber { get { try { return obj.V(); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }}
		set { try { obj.h(value); } catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }}}

	/// <summary>
	/// The setter ignores its value, so the property stays fixed at the build string.
	/// </summary>
	[Description("Information about the component. Click to visit the product web page.")]	[DefaultValue(@"Northwind Commerce Kit 2016 - www.northwind-commerce.example")]
	[ParenthesizePropertyName(true)]	[Editor(@"IxraRa.SyneLio.AboutGlobaltransactionsearchTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", @"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public string About { get { return "Northwind Commerce Kit 2016 [Build 8479]"; } set { } }
	[Category(@"GlobalTransactionSearch")]
	[DefaultValue(@"")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Description(@"Runtime license key (derived automatically from the development license).")]
	[Browsable(false)]	public string RuntimeLicense {
		// A non-empty stored key wins; otherwise nt.h is asked for one, its failure is ignored,
		// and "" is returned when no key results.
		get {
			if (rtk != null && rtk.Length > 0) return rtk;
			try {
				int sig = 0;
				rtk = nt.h(95, typeof (IxraRa.SyneLio.Globaltransactionsearch), ref sig);
			} catch (Exception ex) {}
			return rtk != null ? rtk : "";
		}
		// Null or empty values leave the key unchanged; "-" is first stored and then cleared to
		// null, which makes the next read ask nt.h again.
		set { if (value != null && value.Length > 0) { rtk = value; } 			if (value == "-") rtk = null;
 	}
	}




	#region Methods (components)
	/// <summary>
	/// The four built-in keys need an exact, case-sensitive match and return before RTKCheck or the
	/// inner object runs; any other string, including null, goes to obj.j.
	/// </summary>
	public string Config(string configurationString) {
		// The FIPS check trims leading whitespace and matches case-insensitively: for "
		// usefipscompliantapi=true" the trimmed text matches and '=' sits at index 21 of the
		// untrimmed string, so nt.U(rtk) runs before the setting is passed on.
		if (configurationString == "NodeID") return tW.n(); else if (configurationString == "BuildInfo") return "16.0.8479"; else if (configurationString == "MajorVersion") return "16"; else if (configurationString == "LicenseInfo") return nt.F(95, typeof (IxraRa.SyneLio.Globaltransactionsearch), rtk, "");		if (configurationString != null && configurationString.TrimStart(new char[]{}).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
			nt.U(rtk);
		}
		RTKCheck();
		
		try {return obj.j(configurationString);}
		catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }
	}

	/// <summary>
	/// Each action method runs RTKCheck first, then one call on obj, with ru converted as in the
	/// properties.
	/// </summary>
	public void GetTransactionSummary() {
		RTKCheck();
		
		try {obj.s();}
		catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }
	}

	public void Interrupt() {
		RTKCheck();
		
		try {obj.j();}
		catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }
	}

	public void Reset() {
		RTKCheck();
		
		try {obj.z();}
		catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }
	}

	public void Search() {
		RTKCheck();
		
		try {obj.h();}
		catch (ru ex) { throw new SyneLioGlobaltransactionsearchException(ex); }
	}

	#endregion
	}

	/// <summary>
	/// Named by the LicenseProvider attribute on the component, so LicenseManager.Validate asks
	/// this class for the License.
	/// </summary>
	internal sealed class GlobaltransactionsearchExtraValues : System.ComponentModel.LicenseProvider {
		public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions) {
			nm lic = null;
			// Returns null only for a null context; every other path ends with a non-null nm.
			if (context == null) return null;
			if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
			
				string rtk = null;
				// A SecurityException while reading the saved key is treated as having no saved
				// key.
				try {rtk = context.GetSavedLicenseKey(type, null);} catch (System.Security.SecurityException) {}
				if (rtk != null) {
					// The key's bytes plus a trailing NUL, in Encoding.Default, build the license,
					// and the same key is pushed into the instance's RuntimeLicense; the cast
					// assumes instance is this component type.
					lic = new nm(System.Text.Encoding.Default.GetBytes(rtk + "\0"));
					IxraRa.SyneLio.Globaltransactionsearch c = (IxraRa.SyneLio.Globaltransactionsearch) instance;
					c.RuntimeLicense = rtk;
				}
				if (lic != null) return lic;
			}
			// Reached at design time or when no saved key exists: a key from nt.h is stored with
			// SetSavedLicenseKey so a later runtime pass can read it.
			if (lic == null) {
			  string rtk = null;
			int sig = 0;
			 try {rtk = nt.h(95, type, ref sig);} catch (Exception ex) {}
			  if (rtk != null) context.SetSavedLicenseKey(type, rtk);
			  }
			return new nm(null);
		}
	}

	
	
	
	

	// Event classes.

	public class PtechbenefitDataPacketInEventArgs : System.EventArgs {
	    /// <summary>
	    /// Set by the raiser and used to decode DataPacketB into text.
	    /// </summary>
	    internal string Charset = null;
		public byte[] DataPacketB { get { return _DataPacketB; } }
		/// <summary>
		/// Decodes on every read, so DataPacket and DataPacketB stay consistent with the same
		/// bytes.
		/// </summary>
		public string DataPacket { get { return WbD.x(DataPacketB, Charset); }}
		internal byte[] _DataPacketB = null;
	}

} //end namespace
