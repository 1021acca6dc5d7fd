/*
 * Exposes a component that sends a transaction-detail request through an embedded core object and
 * relays the core's error and secure-connection callbacks as .NET events. Properties read and
 * write the core and rethrow core errors as SyneLioTsyshctransactiondetailsException. Each public
 * method runs a once-per-instance license check first. The constructor creates the core, seeds the
 * property defaults and licenses the instance, either from an explicit key or through
 * LicenseManager and TsyshctransactiondetailsExtraValues, which both use 85. Events run on the
 * firing thread, or are posted to InvokeThrough and waited for when that context differs from the
 * current one.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Threading;

using calvirix;
using calvirix.d;

namespace IxraRa.SyneLio
{
    /// <summary>
    ///   The Tsyshctransactiondetails component is used to retrieve details of a transaction from TSYS.
    /// </summary>
    [LicenseProvider(typeof(TsyshctransactiondetailsExtraValues))]
    [DefaultEvent("OnSSLStatus")]
    public class Tsyshctransactiondetails : System.ComponentModel.Component, calvirix.WEu, calvirix.vi
    {
		/// <summary>
		/// Created in the constructor; every property, method and Fire method goes through it, and
		/// MyDispose releases it.
		/// </summary>
		private calvirix.WFv obj;
		private object syncObj;
		private string rtk;
		/// <summary>
		/// Holds a license only when the constructor's final branch runs; MyDispose releases it.
		/// </summary>
		private System.ComponentModel.License lob;

		/// <summary>
		/// Key shared by LockContext and UnlockContext; both calls must pass this same instance.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		private static object httpCtx = null;

		public delegate void OnErrorHandler(object sender, TsyshctransactiondetailsErrorEventArgs e);
		public delegate void OnSSLServerAuthenticationHandler(object sender, TsyshctransactiondetailsSSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, TsyshctransactiondetailsSSLStatusEventArgs e);

		/// <summary>
		/// Returns the cached httpCtx or the base result, and null on any exception, which steers
		/// the constructor to its final licensing branch when no key is given.
		/// </summary>
		static private object GetHttpContext()
		{
			try
			{
				return httpCtx ?? GetHttpContextBase();
			}
			catch(System.Exception)
			{
				return null;
			}
		}

		static private object GetHttpContextBase()
		{
			return null;
		}

		#region Constructors

		public Tsyshctransactiondetails() : this((System.ComponentModel.IContainer)null, (string)null)
		{
		}

		public Tsyshctransactiondetails(string rtk) : this((System.ComponentModel.IContainer)null, rtk)
		{
		}

		public Tsyshctransactiondetails(System.ComponentModel.IContainer container) : this(container, (string)null)
		{
		}

		/// <summary>
		/// Set by RTKCheck only after a check succeeds, so the check runs at most once per
		/// instance.
		/// </summary>
		bool rtk_pass = false;

		/// <summary>
		/// Every other constructor delegates here. The container receives the component first; core
		/// setup follows, and a ru thrown there is swallowed. Licensing then uses an explicit key,
		/// a validation under a temporary license context, or a plain LicenseManager.Validate,
		/// which throws LicenseException when no valid license is granted.
		/// </summary>
		public Tsyshctransactiondetails(System.ComponentModel.IContainer container, string rtk)
		{
			if (container != null)
				container.Add(this);
			try
			{
				this.syncObj = new object();
				obj = new WFv(this, syncObj);
				((calvirix.rP)obj).V("SyneLio");
				((calvirix.rP)obj).E("8479");
				((WFy)obj).o("");
				// With the cast call just above, these seed the defaults the properties declare:
				// empty GenKey, MerchantId, RetrievalNumber and RoutingId, 0 for SSLProvider, 30
				// for Timeout and 0 for TransactionNumber. The cast form and obj.o are separate
				// calls; GenKey's setter uses the first and RetrievalNumber's setter the second.
				obj.h("");
				obj.o("");
				obj.C("");
				obj.vF(0);
				obj.z(30);
				obj.J(0);
			}
			catch(calvirix.ru)
			{
			}
			// A given key skips LicenseManager; RTKCheck is not in a try, so its failure leaves
			// the constructor.
			if (rtk != null)
			{
				this.rtk = rtk;
				RTKCheck();
			}
			else if (Tsyshctransactiondetails.GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
			{
				// The lock keeps other code that locks the LicenseManager type from changing
				// CurrentContext while the temporary context is in place.
				lock (typeof(LicenseManager))
				{
					LicenseContext savedContext = LicenseManager.CurrentContext;
					try
					{
						// Replaces the caller's context for one Validate call; LockContext then
						// blocks other changes until the matching unlock.
						LicenseManager.CurrentContext = new nb();
						LicenseManager.LockContext(Tsyshctransactiondetails.licenseManagerLock);
						LicenseManager.Validate(typeof(Tsyshctransactiondetails), this);
					}
					catch(System.Exception)
					{}
					finally
					{
						LicenseManager.UnlockContext(Tsyshctransactiondetails.licenseManagerLock);
						// Restored only after the unlock, because LicenseManager refuses to set
						// CurrentContext while the context is locked.
						LicenseManager.CurrentContext = savedContext;
					}
				}
			}
			else
			{
				// LicenseManager reaches TsyshctransactiondetailsExtraValues.GetLicense through
				// the LicenseProvider attribute; the result is kept for disposal.
				lob = LicenseManager.Validate(typeof(Tsyshctransactiondetails), this);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// The getter returns fixed text, and the setter discards any value.
		/// </summary>
		[DefaultValue("Contoso Card SDK 2016 - www.contoso-sdk.example")]
		[Description("Information about the component. Click to visit the product web page.")]
		[ParenthesizePropertyName(true)]
		[System.ComponentModel.Editor("IxraRa.SyneLio.AboutTsyshctransactiondetailsTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public string About
		{
			get
			{
				return "Contoso Card SDK 2016 [Build 8479]";
			}
			set
			{
			}
		}

		[Category("TSYSHCTransactionDetails")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DefaultValue("")]
		[Browsable(false)]
		[Description("Runtime license key (derived automatically from the development license).")]
		public string RuntimeLicense
		{
			// A non-empty stored key is returned as is; otherwise one is computed with 85 and
			// cached. If that throws or yields null, "" is returned and the next read tries again.
			get
			{
                if (rtk != null && rtk.Length > 0) return rtk;
				try
				{
					int licenseState = 0;
					rtk = calvirix.nt.h(85, typeof(Tsyshctransactiondetails), ref licenseState);
				}
				catch(Exception)
				{
				}
				return rtk ?? "";
			}
			// Null and empty values keep the current key. "-" is stored and then cleared, leaving
			// rtk null so the next read recomputes it.
			set
			{
                if (value != null && value.Length > 0)
                {
                    rtk = value;
                }
				if (value == "-")
					rtk = null;
			}
		}

		/// <summary>
		/// The flag is set after nt.l returns, so a check that throws is retried on the next call;
		/// its exception is not wrapped.
		/// </summary>
		private void RTKCheck()
		{
			if (!rtk_pass)
			{
				nt.l(85, typeof(Tsyshctransactiondetails), rtk);
				rtk_pass = true;
			}
		}

		#endregion

		#region Event wrappers

		/// <summary>
		/// The license is released and nulled first, so a second call skips it; the core is
		/// disposed whenever the field is set.
		/// </summary>
		private void MyDispose()
		{
			if (lob != null)
			{
				lob.Dispose();
				lob = null;
			}
			if (obj != null)
				obj.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				MyDispose();
			}
			finally
			{
				// In finally, so base cleanup, including removal from the container, runs even if
				// MyDispose throws.
				base.Dispose(disposing);
			}
		}

		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description)
		{
			// Nothing is built when no handler is attached. A handler exception is wrapped with
			// code -1 and passed only to the core's Q; calling ReportEventError here would call
			// the same OnError handlers again.
			if (OnError != null)
			{
				TsyshctransactiondetailsErrorEventArgs e = new TsyshctransactiondetailsErrorEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._ErrorCode = errorCode;
				e._Description = description;
				try
				{
					// Marshals only when a context is set and differs from the current one;
					// otherwise handlers run on the firing thread.
					if (invoker != null && invoker != SynchronizationContext.Current)
						this.InvokeEvent(OnError, e);
					else
						OnError(this, e);
				}
				catch (Exception exception)
				{
					calvirix.ru ceRT = new calvirix.ru(exception, (int)-1, "An unhandled error occurred in the Error event handler: " + exception.Message);
					((calvirix.rP)obj).Q(ceRT);
				}
			}
		}

		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
		{
			// accept needs at least one element: accept[0] seeds e.Accept and later receives the
			// handler's choice. Example: {false} passed in, and a handler setting Accept to true,
			// ends as {true}.
			if (OnSSLServerAuthentication != null)
			{
				TsyshctransactiondetailsSSLServerAuthenticationEventArgs e = new TsyshctransactiondetailsSSLServerAuthenticationEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						this.InvokeEvent(OnSSLServerAuthentication, e);
					else
						OnSSLServerAuthentication(this, e);
				}
				catch (Exception exception)
				{
					calvirix.ru ceRT = new calvirix.ru(exception, (int)-1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + exception.Message);
					// Raises OnError directly on this thread, even with InvokeThrough set, before
					// the core's Q sees the error.
					ReportEventError(ceRT);
					((calvirix.rP)obj).Q(ceRT);
				}
				// Also runs after a handler throws, so any choice made before the throw is
				// returned.
				accept[0] = e._Accept;
			}
		}

		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message)
		{
			// Same dispatch and handler-error path as the certificate event, with nothing copied
			// back.
			if (OnSSLStatus != null)
			{
				TsyshctransactiondetailsSSLStatusEventArgs e = new TsyshctransactiondetailsSSLStatusEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._Message = message;
				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						this.InvokeEvent(OnSSLStatus, e);
					else
						OnSSLStatus(this, e);
				}
				catch (Exception exception)
				{
					calvirix.ru ceRT = new calvirix.ru(exception, (int)-1, "An unhandled error occurred in the SSLStatus event handler: " + exception.Message);
					ReportEventError(ceRT);
					((calvirix.rP)obj).Q(ceRT);
				}
			}
		}


		#endregion

		#region Default event values

		/// <summary>
		/// Builds error arguments from the wrapped error's u() and F(); Charset stays null, and
		/// handlers run synchronously on the calling thread.
		/// </summary>
		void ReportEventError(calvirix.ru ce)
		{
			if (null != OnError)
			{
				TsyshctransactiondetailsErrorEventArgs ret = new TsyshctransactiondetailsErrorEventArgs();
				ret._ErrorCode = ce.u();
				ret._Description = ce.F();
				OnError(this, ret);
			}
		}


		#endregion

		#region Synchronization

		/// <summary>
		/// Target context for events raised from a thread whose current context is a different one.
		/// </summary>
		SynchronizationContext invoker;

		/// <summary>
		/// If set to a valid Control, all event calls are synchronized through it.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((string)null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public SynchronizationContext InvokeThrough {
			get { return invoker; }
			set { invoker = value; }
		}

		/// <summary>
		/// Waits for the posted handler while holding syncObj, so only one marshaled event per
		/// component is in flight. The callback's finally always sets finished, whether the handler
		/// returns or throws.
		/// </summary>
		void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
		{
			lock (syncObj)
			{
				bool finished = false;
				Exception error = null;
				invoker.Post(delegate(object state) {
					// Unwraps TargetInvocationException from DynamicInvoke so the caller's catch
					// sees the handler's own exception and message.
					try { onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs }); } catch(Exception ex) { error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally { finished = true; }
				}, null);
				// Repeats until the posted callback's finally sets finished; the callback itself
				// runs on the invoker's context.
				while(!finished) { calvirix.rL.L(syncObj, 10); }
				// The handler's exception is rethrown here, on the firing thread, where the Fire
				// method's catch handles it.
				if(error != null) throw error;
			}
		}

		#endregion

		#region Properties

		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot 
		{
			get { return ((calvirix.rP)obj).R(); }
			set { obj.I(value); }
		}

		/// <summary>
		///   The unique GenKey value used to identify a POS device.
		/// </summary>
		/// <remarks>
		///   The GenKey is a unique value assigned to a POS device, which will be used to match the device or terminal 
		///     with its assigned merchant ID. Along with the Merchant ID, the GenKey is how TSYS routes payment approvals.
		/// </remarks>
		[Category("TSYSHCTransactionDetails")]
		[Description("The unique GenKey value used to identify a POS device.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		public string GenKey
		{
			get 
			{ 
				try
				{
					// Reads through obj.x but writes through the WFy cast, so the getter and the
					// setter use different core members.
					return obj.x();
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
			set 
			{ 
				try
				{
					((WFy)obj).o(value);
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
		}

		/// <summary>
		///   The unique ID that associates the POS device with the merchant account.
		/// </summary>
		/// <remarks>
		///   The Merchant ID is the unique ID sent to the POS device which associates that POS device with it's assigned 
		///     merchant account. Along with the Gen Key, the Merchant ID is what TSYS uses to route payment approvals.
		/// </remarks>
		[Category("TSYSHCTransactionDetails")]
		[Description("The unique ID that associates the POS device with the merchant account.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		public string MerchantId
		{
			get 
			{ 
				try
				{
					return obj.g();
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
			set 
			{ 
				try
				{
					obj.h(value);
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
		}

		[Category("TSYSHCTransactionDetails")]
		[Description("Contains the response to a transaction detail request.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnly(true)]
		public TSYSHCTransactionResult Response
		{
			get 
			{ 
				try
				{
					// A null core result yields null; otherwise each read wraps the current result
					// in a new TSYSHCTransactionResult.
					WFu result = obj.E();
					return (result != null ? new TSYSHCTransactionResult(result) : null);
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
		}

		/// <summary>
		/// Result data is never written to designer code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeResponse() { return false; }

		/// <summary>
		///   The retrieval reference number (RRN) used to identify a transaction.
		/// </summary>
		[Category("TSYSHCTransactionDetails")]
		[Description("The retrieval reference number (RRN) used to identify a transaction.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		public string RetrievalNumber
		{
			get 
			{ 
				try
				{
					return obj.n();
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
			set 
			{ 
				try
				{
					obj.o(value);
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
		}

		/// <summary>
		///   The Routing ID assigned to the merchant by TSYS.
		/// </summary>
		/// <remarks>
		///   The routing ID is a numeric value assigned to the POS merchant by TSYS. It is used by TSYS merchant file to 
		///     identify individual merchant accounts.
		/// </remarks>
		[Category("TSYSHCTransactionDetails")]
		[Description("The Routing ID assigned to the merchant by TSYS.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		public string RoutingId
		{
			get 
			{ 
				try
				{
					return obj.i();
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
			set 
			{ 
				try
				{
					obj.C(value);
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
		}

		/// <summary>
		///   Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
		/// </summary>
		[Category("TSYSHCTransactionDetails")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[System.ComponentModel.Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public Certificate SSLAcceptServerCert
		{
			get 
			{ 
				try
				{
					mX cert = obj.Ce();
					return (cert != null ? new Certificate(cert) : null);
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
			set 
			{ 
				try
				{
					obj.vB(value != null ? value.Unwrap() : null);
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
		}

		/// <summary>
		/// Reads the getter, so a core error surfaces here as the wrapped exception.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }

		/// <summary>
		///   The certificate to be used during SSL negotiation.
		/// </summary>
		[Category("TSYSHCTransactionDetails")]
		[Description("The certificate to be used during SSL negotiation.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[System.ComponentModel.Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public Certificate SSLCert
		{
			get 
			{ 
				try
				{
					mX cert = obj.CI();
					return (cert != null ? new Certificate(cert) : null);
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
			set 
			{ 
				try
				{
					obj.vM(value != null ? value.Unwrap() : null);
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return SSLCert != null; }

		/// <summary>
		///   This specifies the SSL/TLS implementation to use.
		/// </summary>
		[Category("TSYSHCTransactionDetails")]
		[Description("This specifies the SSL/TLS implementation to use.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(TsyshctransactiondetailsSSLProviders.sslpAutomatic)]
		[Browsable(true)]
		public TsyshctransactiondetailsSSLProviders SSLProvider
		{
			get 
			{ 
				try
				{
					// The core's integer is cast without a range check, so an unlisted value
					// returns as an unnamed enum value.
					return (TsyshctransactiondetailsSSLProviders)obj.CJ();
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
			set 
			{ 
				try
				{
					obj.vF((int)value);
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
		}

		/// <summary>
		///   The server certificate for the last established connection.
		/// </summary>
		/// <remarks>
		///   This property contains the server certificate from the last successful connection made using the component.
		///   See the Certificate type for available fields.
		/// </remarks>
		[Category("TSYSHCTransactionDetails")]
		[Description("The server certificate for the last established connection.")]
		[ReadOnly(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Certificate SSLServerCert
		{
			get 
			{ 
				try
				{
					mX cert = obj.CU();
					return (cert != null ? new Certificate(cert) : null);
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
		}

		/// <summary>
		/// Holds the last connection's certificate, so it is never serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false; }

		[Category("TSYSHCTransactionDetails")]
		[Description("A timeout for the component.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(30)]
		public int Timeout
		{
			get 
			{ 
				try
				{
					return obj.B();
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
			set 
			{ 
				try
				{
					obj.z(value);
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
		}
		
		/// <summary>
		///   Sequence number of this transaction.
		/// </summary>
		/// <remarks>
		///   Each POS device should keep a sequential log of the number of transactions it sends to the Secure.link Gateway. 
		///     The 2nd transaction sent from the POS to Secure.link Gateway will be a "2"; the 88th transaction sent from 
		///     the POS to Secure.link Gateway will be "88", and so on. This "Transaction Number" should be keep growing, 
		///     incrementing by 1 for each new transaction, all the time. If the "Transaction Number" reaches 999,999 then 
		///     it needs to start over at 0 (zero).
		/// </remarks>
		[Category("TSYSHCTransactionDetails")]
		[Description("Sequence number of this transaction.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(0)]
		public int TransactionNumber
		{
			// Values pass to and from the core unchanged, so callers apply the wrap themselves:
			// after 999,999 they set 0.
			get 
			{ 
				try
				{
					return obj.F();
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
			set 
			{ 
				try
				{
					obj.J(value);
				}
				catch(calvirix.ru ce)
				{
					throw new SyneLioTsyshctransactiondetailsException(ce);
				}
			}
		}

		#endregion

		#region Methods

		public string Config(string configurationString)
		{
			// Four exact, case-sensitive keys are answered locally without the license check or
			// the core; "MajorVersion" returns "16", while "majorversion" falls through.
			if (configurationString == "NodeID") return calvirix.tW.n();
			else if (configurationString == "BuildInfo") { return "16.0.8479"; }
			else if (configurationString == "MajorVersion") { return "16"; }
			else if (configurationString == "LicenseInfo") { return calvirix.nt.F(85, typeof(Tsyshctransactiondetails), rtk, ""); }
			// Matches a setting that, after leading whitespace, starts with UseFIPSCompliantAPI in
			// any case and has '=' after the first character. "UseFIPSCompliantAPI=true" triggers
			// nt.U(rtk); a bare "UseFIPSCompliantAPI" does not. Either way the setting then goes
			// to the core.
			if(configurationString != null && configurationString.TrimStart(new char[0]).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
			{
				nt.U(rtk);
			}
			// All remaining keys, null included, pass the license check before the core sees them.
			RTKCheck();
			try
			{
				return obj.j(configurationString);
			}
			catch(calvirix.ru ce)
			{
				throw new SyneLioTsyshctransactiondetailsException(ce);
			}
		}

		/// <summary>
		///   Sends a request for details about a specific transaction.
		/// </summary>
		/// <remarks>
		///   This method sends a request that contains the Gen Key, Merchant ID, Routing ID, and Retrieval Number to the 
		///     TSYS Secure.link Gateway to receive details about a specific transaction.  
		/// </remarks>
		public void GetDetails()
		{
			// Set the request properties before calling; afterwards the reply is read through
			// Response, which yields null whenever the core returns no result.
			this.RTKCheck();
			try
			{
				obj.u();
			}
			catch(calvirix.ru ce)
			{
				throw new SyneLioTsyshctransactiondetailsException(ce);
			}
		}

		/// <summary>
		///   Interrupts the current method.
		/// </summary>
		public void Interrupt()
		{
			this.RTKCheck();
			try
			{
				obj.j();
			}
			catch(calvirix.ru ce)
			{
				throw new SyneLioTsyshctransactiondetailsException(ce);
			}
		}

		/// <summary>
		/// Runs the license check, then the core's z(); core errors are wrapped, while license
		/// failures are not.
		/// </summary>
		public void Reset()
		{
			this.RTKCheck();
			try
			{
				obj.z();
			}
			catch(calvirix.ru ce)
			{
				throw new SyneLioTsyshctransactiondetailsException(ce);
			}
		}



		#endregion

		}

	internal sealed class TsyshctransactiondetailsExtraValues : System.ComponentModel.LicenseProvider
	{
		/// <summary>
		/// A null context yields no license. At runtime, a saved key becomes a license, is copied
		/// into the component's RuntimeLicense and is returned. Otherwise a key computed with 85 is
		/// saved into the context, and a license without key data is returned; allowExceptions is
		/// ignored.
		/// </summary>
		public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, 
			System.Type type, object instance, bool allowExceptions)
		{
			calvirix.nm license = null;
			if (context == null)
				return null;
			if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
			{
				string key = null;
				try
				{
					key = context.GetSavedLicenseKey(type, null);
				}
				catch (System.Security.SecurityException)
				{
				}
				if (key != null)
				{
					// Adds a trailing NUL before encoding with the system default encoding; under
					// a single-byte encoding, "AB" becomes three bytes.
					license = new calvirix.nm(System.Text.Encoding.Default.GetBytes(key + "\0"));
					// instance must be a non-null Tsyshctransactiondetails, or this line throws.
					Tsyshctransactiondetails ctl = (Tsyshctransactiondetails)instance;
					ctl.RuntimeLicense = key;
				}
				if (license != null)
					return license;
			}
			if (license == null)
			{
                string key_2 = null;
				int state = 0;
				try
				{
					key_2 = calvirix.nt.h(85, type, ref state);
				}
				catch (System.Exception)
				{
				}
				// The key is saved only when computation returned one; a swallowed exception
				// leaves the context unchanged.
				if (key_2 != null)
					context.SetSavedLicenseKey(type, key_2);
			}
			return new calvirix.nm(null);
		}
	}

	#region TsyshctransactiondetailsErrorEventArgs

	/// <summary>
	/// Filled through the internal fields by FireError and ReportEventError; handlers can only read
	/// them.
	/// </summary>
	public class TsyshctransactiondetailsErrorEventArgs : EventArgs
	{
		public int ErrorCode { get { return _ErrorCode; } }
		public string Description { get { return _Description; } }
		internal string Charset = null;
		internal int _ErrorCode = 0;
		internal string _Description = null;
	}
  
	#endregion

	#region TsyshctransactiondetailsSSLServerAuthenticationEventArgs

	/// <summary>
	/// Accept is the only writable member; FireSSLServerAuthentication copies it back into its
	/// caller's accept[0].
	/// </summary>
	public class TsyshctransactiondetailsSSLServerAuthenticationEventArgs : EventArgs
	{
		public byte[] CertEncodedB { get { return _CertEncodedB; } }
		/// <summary>
		/// The string is recomputed from CertEncodedB and Charset on every read.
		/// </summary>
		[Obsolete("Use the CertEncodedB property instead.")]
		public string CertEncoded { get { return calvirix.WbD.x(CertEncodedB, Charset); } }
		public string CertSubject { get { return _CertSubject; } }
		public string CertIssuer { get { return _CertIssuer; } }
		public string Status { get { return _Status; } }
		public bool Accept { get { return _Accept; } set { _Accept = value; } }
		internal string Charset = null;
		internal byte[] _CertEncodedB = null;
		internal string _CertSubject = null;
		internal string _CertIssuer = null;
		internal string _Status = null;
		internal bool _Accept = false;
	}
  
	#endregion

	#region TsyshctransactiondetailsSSLStatusEventArgs

	/// <summary>
	/// Carries one progress message; Charset comes from the core's Z() in FireSSLStatus.
	/// </summary>
	public class TsyshctransactiondetailsSSLStatusEventArgs : EventArgs
	{
		public string Message { get { return _Message; } }
		internal string Charset = null;
		internal string _Message = null;
	}
  
	#endregion

}
