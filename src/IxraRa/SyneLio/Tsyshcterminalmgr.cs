/*
 * Exposes a designer-friendly component that forwards device authentication and deactivation
 * requests to an embedded core object and relays the core's error and secure-connection callbacks
 * as .NET events. Each property reads or writes the core and rethrows core errors as
 * SyneLioTsyshcterminalmgrException. Each public method first runs a per-instance license check.
 * The constructor creates the core, seeds the property defaults and then licenses the instance,
 * either from an explicit runtime key or through LicenseManager and the
 * TsyshcterminalmgrExtraValues provider. Events run on the firing thread, or are posted to the
 * InvokeThrough context and waited for when that context differs from the current one.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Text;
using System.Threading;

using calvirix;

#endregion

namespace IxraRa.SyneLio
{
    /// <summary>The event arguments for the Error event of Tsyshcterminalmgr.</summary>
	public class TsyshcterminalmgrErrorEventArgs : EventArgs
	{
        /// <summary>The error code.</summary>
		public int ErrorCode { get { return _ErrorCode; } }

        /// <summary>The error description.</summary>
		public string Description { get { return _Description; } }


		/// <summary>
		/// Filled from the core's Z() by FireError; ReportEventError leaves it null, and nothing in
		/// this class reads it.
		/// </summary>
		internal string Charset = null;
		internal int _ErrorCode = 0;
		internal string _Description = null;

		#pragma warning disable 1591
		public TsyshcterminalmgrErrorEventArgs()
		{
		}
		#pragma warning restore 1591
	}

	/// <summary>
	/// Carries one server certificate check to the handler. Accept is the only value a handler can
	/// change, and FireSSLServerAuthentication copies it back to its caller's array after the
	/// handlers return.
	/// </summary>
	public class TsyshcterminalmgrSSLServerAuthenticationEventArgs : EventArgs
	{
		public byte[] CertEncodedB { get { return _CertEncodedB; } }

		/// <summary>
		/// Computed on every read from CertEncodedB and the Charset set by the firing method, not
		/// stored.
		/// </summary>
		public string CertEncoded { get { return calvirix.WbD.x(CertEncodedB, Charset); } }

		public string CertSubject { get { return _CertSubject; } }

		public string CertIssuer { get { return _CertIssuer; } }

		public string Status { get { return _Status; } }

		/// <summary>
		/// Starts as the caller's accept[0]; whatever the last handler leaves here becomes the
		/// caller's result.
		/// </summary>
		public bool Accept {
			get { return _Accept; }
			set { _Accept = value; }
		}

		internal string Charset = null;
		internal byte[] _CertEncodedB = null;
		internal string _CertSubject = null;
		internal string _CertIssuer = null;
		internal string _Status = null;
		internal bool _Accept = false;

		#pragma warning disable 1591
		public TsyshcterminalmgrSSLServerAuthenticationEventArgs()
		{
		}
		#pragma warning restore 1591
	}

	public class TsyshcterminalmgrSSLStatusEventArgs : EventArgs
	{
		public string Message { get { return _Message; } }

		internal string Charset = null;
		internal string _Message = null;

		#pragma warning disable 1591
		public TsyshcterminalmgrSSLStatusEventArgs()
		{
		}
		#pragma warning restore 1591
	}

    /// <summary>The Tsyshcterminalmgr component is used for POS device authentication and deactivation.</summary>
	[DefaultEvent("OnSSLStatus")]
	[LicenseProvider(typeof(TsyshcterminalmgrExtraValues))]
	public class Tsyshcterminalmgr : Component, calvirix.WEv, calvirix.vi
	{
		#region Private Methods
 		
		/// <summary>
		/// Key passed to both LicenseManager.LockContext and UnlockContext; the unlock must use the
		/// same instance, so it is one static readonly object.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		
		private static object httpCtx = null;
		
        /// <summary>
        /// Returns the cached httpCtx when set, otherwise GetHttpContextBase's result; any
        /// exception yields null, which sends the constructor past its middle licensing branch.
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


		//Core Variables
		//Each class has one embedded core instance
		private calvirix.WFt obj;
		/// <summary>
		/// Created in the constructor and handed to the core; InvokeEvent also holds a lock on it
		/// while waiting for a posted handler.
		/// </summary>
		private object syncObj;
        private string rtk;
        /// <summary>
        /// Set by RTKCheck after a successful check, so the check runs at most once per instance.
        /// </summary>
        private bool rtk_pass = false;
		/// <summary>
		/// Only the constructor's final licensing branch stores a license here; MyDispose releases
		/// it.
		/// </summary>
		private License license;

		#endregion

        /// <summary>
        /// When set, and the firing thread's current context is a different one, events are posted
        /// here by InvokeEvent.
        /// </summary>
        private SynchronizationContext invoker;

		#region Constructors
        /// <summary>Creates an instance of Tsyshcterminalmgr. </summary>
		public Tsyshcterminalmgr() : this(null, null) { }
        /// <summary>Creates an instance of Tsyshcterminalmgr, specifying the runtime license key. </summary>
        /// <param name="rtk">The runtime license key.</param>
        public Tsyshcterminalmgr(string rtk) : this(null, rtk) { }

		public Tsyshcterminalmgr(IContainer container) : this(container, null) { }

		/// <summary>
		/// Every other constructor delegates here. The container receives the component first; core
		/// setup follows, and a ru thrown there is swallowed, so construction continues with the
		/// core as far as it got. Licensing then takes one of three paths: an explicit key checked
		/// by RTKCheck, a validation under a temporary license context, or a plain
		/// LicenseManager.Validate, which throws LicenseException when no valid license is granted.
		/// </summary>
		public Tsyshcterminalmgr(IContainer container, string rtk)
		{
			if (container != null)
				container.Add(this);

            try
            {
                syncObj = new object();
                obj = new calvirix.WFt(this, syncObj);
                ((calvirix.rP)obj).V("SyneLio");
                ((calvirix.rP)obj).E("8479");
                
                // These arguments match the DefaultValue attributes of the properties whose
                // setters make the same calls: empty strings for the four text properties, 0 for
                // SSLProvider and 30 for Timeout.
                obj.E("");
                obj.h("");
                obj.n("");
                obj.F("");
                obj.C("");
                obj.vF(0);
                obj.z(30);
            }
            catch (calvirix.ru ) { }

            // A key given here bypasses LicenseManager. RTKCheck is not inside a try, so a failed
            // check propagates out of the constructor.
            if(rtk!=null)
            {
                this.rtk = rtk;
                RTKCheck();
            }
			else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
			{
				// The lock on the LicenseManager type keeps other code that locks the same type
				// from changing the process-wide CurrentContext during this swap.
				lock(typeof(LicenseManager))
				{
                    //save for restore
					LicenseContext ctxbak = LicenseManager.CurrentContext;
					try
					{
                        // The temporary context replaces the caller's for this one Validate call.
                        // LockContext then blocks other changes to CurrentContext until the
                        // matching UnlockContext.
                        LicenseManager.CurrentContext = new calvirix.nb();

						LicenseManager.LockContext(licenseManagerLock);
						// The returned license is not kept and every exception is swallowed, so
						// this path never fails construction.
						LicenseManager.Validate(typeof(Tsyshcterminalmgr), this);
					}
					catch (Exception ) { }
					finally
					{
						//Releasing the lock and restoring the context to its previous state
						LicenseManager.UnlockContext(licenseManagerLock);
						// The unlock must come before the restore, because LicenseManager refuses
						// to set CurrentContext while the context is locked.
						LicenseManager.CurrentContext = ctxbak;
					}
				}
			}
			else
			{
				// LicenseManager calls TsyshcterminalmgrExtraValues.GetLicense through the class's
				// LicenseProvider attribute; the returned license is held until disposal.
				license = LicenseManager.Validate(typeof(Tsyshcterminalmgr), this);
			}
		}
		#endregion

        #region Runtime Key
        [Category("TSYSHCTerminalMgr")]
        [DefaultValue("")]
        [Description("Runtime license key (derived automatically from the development license).")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public string RuntimeLicense {
            // A non-empty stored key is returned as is. Otherwise the key is computed with the
            // same 84 that RTKCheck and the license provider pass, and it is cached in rtk. If the
            // computation throws or yields null, the result is an empty string and the next read
            // tries again.
            get {
                if ((rtk != null) && rtk.Length > 0)
                    return rtk;
                try
                {
                    int ctr = 0;
                    rtk = calvirix.nt.h(84, typeof(Tsyshcterminalmgr), ref ctr);
                }
                catch (Exception) { }
                return (rtk ?? "");
            }
            set 
            {
                // Null and empty values leave the current key unchanged. "-" is first stored like
                // any other value and then cleared, so after setting "-" rtk is null and the next
                // get recomputes it.
                if(value!=null)
                {
                    if ((value!=null) && value.Length > 0)
                    {
                        rtk = value;
                    }
                }

                if(value == "-") //clearing it
                    rtk = null;
            }
        }
        /// <summary>
        /// The flag is set only after nt.l returns, so a check that throws is repeated on the next
        /// call. Its exception reaches callers unwrapped, unlike core errors.
        /// </summary>
        private void RTKCheck()
        {
            if (rtk_pass)
                return;
            calvirix.nt.l(84, typeof(Tsyshcterminalmgr), rtk);
            rtk_pass = true;
        }
        #endregion

		#region Events
		

		//OnError event is defined. 
		/// <summary>Information about errors during data delivery.</summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		
		
		//Calling OnError event, if an event handler is attached to OnError
		
		/// <summary>Fires the OnError event for Tsyshcterminalmgr</summary>
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) 
		{
			// Nothing is allocated when no handler is attached. A handler exception is wrapped
			// with code -1 and passed only to the core's Q; ReportEventError is not used here, as
			// it would call the same OnError handlers again.
			if (OnError!=null) 
			{
				TsyshcterminalmgrErrorEventArgs   e = new TsyshcterminalmgrErrorEventArgs();


				e.Charset = ((calvirix.rP)obj).Z();
				e._ErrorCode = errorCode;
				e._Description = description;

				try
				{
					// Posts through InvokeEvent only when a context is set and differs from the
					// current one; on that same context, or with none, handlers run directly on
					// the firing thread.
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnError, e);
					else
						OnError(this, e);
				}
				catch (Exception ex)
				{
					calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((calvirix.rP)obj).Q(err);
				}
			}
		}

		//OnSSLServerAuthentication event is defined. 
		/// <summary>Fired after the server presents its certificate to the client.</summary>
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
		
		
		//Calling OnSSLServerAuthentication event, if an event handler is attached to OnSSLServerAuthentication
		
		/// <summary>Fires the OnSSLServerAuthentication event for Tsyshcterminalmgr</summary>
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) 
		{
			// accept is an in/out array that needs at least one element: accept[0] seeds e.Accept
			// and receives the handler's final choice. Example: the caller passes {false}, a
			// handler sets Accept to true, and accept[0] becomes true. With no handler attached,
			// accept[0] is left as passed.
			if (OnSSLServerAuthentication!=null) 
			{
				TsyshcterminalmgrSSLServerAuthenticationEventArgs   e = new TsyshcterminalmgrSSLServerAuthenticationEventArgs();


				e.Charset = ((calvirix.rP)obj).Z();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];

				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnSSLServerAuthentication, e);
					else
						OnSSLServerAuthentication(this, e);
				}
				catch (Exception ex)
				{
					calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					// OnError handlers are called directly here, on the current thread even when
					// InvokeThrough is set, and before the core's Q receives the error.
					ReportEventError(err);
					((calvirix.rP)obj).Q(err);
				}
				
				// Runs after the catch as well, so a choice a handler made before throwing still
				// reaches the caller.
				accept[0] = e._Accept;
			}

		}

		//OnSSLStatus event is defined. 
		/// <summary>Shows the progress of the secure connection.</summary>
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;
		
		
		//Calling OnSSLStatus event, if an event handler is attached to OnSSLStatus
		
		/// <summary>Fires the OnSSLStatus event for Tsyshcterminalmgr</summary>
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) 
		{
			// Uses the same dispatch and handler-error path as FireSSLServerAuthentication, with
			// nothing returned to the caller.
			if (OnSSLStatus!=null) 
			{
				TsyshcterminalmgrSSLStatusEventArgs   e = new TsyshcterminalmgrSSLStatusEventArgs();


				e.Charset = ((calvirix.rP)obj).Z();
				e._Message = message;

				try
				{
					if (invoker != null && invoker != SynchronizationContext.Current)
						InvokeEvent(OnSSLStatus, e);
					else
						OnSSLStatus(this, e);
				}
				catch (Exception ex)
				{
					calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(err);
					((calvirix.rP)obj).Q(err);
				}
			}
		}

		#endregion Events

        #region Events Helpers


        /// <summary>
        /// Turns a wrapped handler error into an OnError event, using the error's u() as the code
        /// and its F() as the description. Charset stays null, and handlers run synchronously on
        /// the calling thread.
        /// </summary>
        private void ReportEventError(calvirix.ru ce)
        {
            if (OnError != null)
            {
                TsyshcterminalmgrErrorEventArgs e = new TsyshcterminalmgrErrorEventArgs();
                e._ErrorCode = ce.u();
                e._Description = ce.F();
                OnError(this, e);
            }
        }


        /// <summary>
        /// If set to a valid Control, all event calls are synchronized through it.
        /// </summary>
        [Browsable(true), DefaultValue(null), Description("If set to a valid Control, all event calls are synchronized through it.")]
        public SynchronizationContext InvokeThrough
        {
            get { return invoker; }
            set { invoker = value; }
        }

        /// <summary>
        /// Blocks the firing thread until the posted handler has run. The lock on syncObj is held
        /// for the whole wait, so only one marshaled event is in flight per component. The
        /// callback's finally sets finished whether the handler returns or throws, which ends the
        /// wait loop.
        /// </summary>
        private void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
        {
            lock (syncObj)
            {
                bool finished = false;
                Exception error = null;
                invoker.Post((object obj) =>
                {
                    try
                    {
                        onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
                    }
                    catch (Exception ex)
                    {
                        // DynamicInvoke wraps handler exceptions in TargetInvocationException;
                        // unwrapping lets the Fire method's catch report the handler's own
                        // message.
                        error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                    }
                    finally
                    {
                        finished=true;
                    }
                }, null);
                while (!finished)
                    rL.L(syncObj, 10);
                // Rethrown on the firing thread, so the Fire method treats it like an exception
                // from a direct call.
                if (error != null) throw error;
            }
        }
        #endregion

		
		#region Component Properties
		/// <summary>An object used to synchronize access to this component.</summary>
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot
		{
			get { return ((calvirix.rP)obj).R(); }
 			set { obj.I(value); }
		}
		#endregion Component Properties

		/// <summary>Returns information about the class version.</summary>
		[ParenthesizePropertyName(true)]
		[DefaultValue("Vendor SDK 2016 - www.sdkvendor.example")]
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor("IxraRa.SyneLio.AboutTsyshcterminalmgrTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]	
		
		public string About
		{
			// Fixed text; assignments are ignored.
			get { return "Vendor SDK 2016 [Build 8479]"; }
			set { }
		}

		#region Simple Properties

		/// <summary>An alphanumeric code used during the POS device authentication process.</summary>
		[Category("TSYSHCTerminalMgr")]
		[Description("An alphanumeric code used during the POS device authentication process.")]
		[DefaultValue("")]
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		
		public string AuthenticationCode
		{
			// Like every property here, a ru from the core is rethrown as
			// SyneLioTsyshcterminalmgrException wrapping the original.
			get
			{
				try
				{
					return obj.L();
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
			set
			{
				try
				{
					obj.E(value);
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
		}

		/// <summary>The unique ID that associates the POS device with the merchant account.</summary>
		[Category("TSYSHCTerminalMgr")]
		[Description("The unique ID that associates the POS device with the merchant account.")]
		[DefaultValue("")]
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		
		public string MerchantId
		{
			get
			{
				try
				{
					return obj.g();
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
			set
			{
				try
				{
					obj.h(value);
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
		}

		/// <summary>The merchant's phone number.</summary>
		[Category("TSYSHCTerminalMgr")]
		[Description("The merchant's phone number.")]
		[DefaultValue("")]
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		
		public string MerchantPhone
		{
			get
			{
				try
				{
					return obj.Y();
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
			set
			{
				try
				{
					obj.n(value);
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
		}

		/// <summary>The merchant's 5 digit US zip code or 6 character postal code.</summary>
		[Category("TSYSHCTerminalMgr")]
		[Description("The merchant's 5 digit US zip code or 6 character postal code.")]
		[DefaultValue("")]
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		
		public string MerchantZip
		{
			get
			{
				try
				{
					return obj.k();
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
			set
			{
				try
				{
					obj.F(value);
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
		}

		/// <summary>Contains the response to an authentication\deactivation request.</summary>
		[Category("TSYSHCTerminalMgr")]
		[Description("Contains the response to an authentication\\deactivation request.")]
		[ReadOnly(true)]
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		
		public TSYSHCTerminalResponse Response
		{
			get
			{
				try
				{
					// A null core record yields null; otherwise each read builds a new
					// TSYSHCTerminalResponse around the current record.
					WFm rec = obj.u();
					return (rec == null) ? null : new TSYSHCTerminalResponse(rec);
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
		}

		/// <summary>Determines if the Response property should be serialized.</summary>
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeResponse()
		{
			// Response is read-only result data, so the designer never writes it to code.
			return false;
		}

		/// <summary>The Routing ID assigned to the merchant by TSYS.</summary>
		[Category("TSYSHCTerminalMgr")]
		[Description("The Routing ID assigned to the merchant by TSYS.")]
		[DefaultValue("")]
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		
		public string RoutingId
		{
			get
			{
				try
				{
					return obj.i();
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
			set
			{
				try
				{
					obj.C(value);
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
		}

		/// <summary>Contains the certificate that should always be accepted (if the server presents this certificate).</summary>
		[Category("TSYSHCTerminalMgr")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		
		public Certificate SSLAcceptServerCert
		{
			get
			{
				try
				{
					// Each read wraps the core's value in a new Certificate; null stays null.
					calvirix.mX val = obj.Ce();
					return (val == null) ? null : new Certificate(val);
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
			set
			{
				try
				{
					// Null is passed through as null; otherwise the Certificate's unwrapped core
					// object goes to the core.
					obj.vB((value != null) ? value.Unwrap() : null);
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
		}

		/// <summary>Determines if the SSLAcceptServerCert property should be serialized.</summary>
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert()
		{
			// Serialized only when a certificate is set. This reads the getter, so a core error
			// surfaces here as the wrapped exception.
			return (this.SSLAcceptServerCert != null);
		}

		/// <summary>The certificate to be used during SSL negotiation.</summary>
		[Category("TSYSHCTerminalMgr")]
		[Description("The certificate to be used during SSL negotiation.")]
		[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		
		public Certificate SSLCert
		{
			get
			{
				try
				{
					calvirix.mX val = obj.CI();
					return (val == null) ? null : new Certificate(val);
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
			set
			{
				try
				{
					obj.vM((value != null) ? value.Unwrap() : null);
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
		}

		/// <summary>Determines if the SSLCert property should be serialized.</summary>
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert()
		{
			return (this.SSLCert != null);
		}

		/// <summary>This specifies the SSL/TLS implementation to use.</summary>
		[Category("TSYSHCTerminalMgr")]
		[Description("This specifies the SSL/TLS implementation to use.")]
		[DefaultValue(TsyshcterminalmgrSSLProviders.sslpAutomatic)]
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		
		public TsyshcterminalmgrSSLProviders SSLProvider
		{
			get
			{
				try
				{
					// The core's integer is cast to the enum without a range check, so an unlisted
					// value comes back as an unnamed enum value.
					return (TsyshcterminalmgrSSLProviders)obj.CJ();
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
			set
			{
				try
				{
					// The enum's underlying integer goes to the core unchanged.
					obj.vF((int)value);
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
		}

		/// <summary>The server certificate for the last established connection.</summary>
		[Category("TSYSHCTerminalMgr")]
		[Description("The server certificate for the last established connection.")]
		[ReadOnly(true)]
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		
		public Certificate SSLServerCert
		{
			get
			{
				try
				{
					calvirix.mX val = obj.CU();
					return (val == null) ? null : new Certificate(val);
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
		}

		/// <summary>Determines if the SSLServerCert property should be serialized.</summary>
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert()
		{
			// Holds the last connection's certificate, so it is never serialized.
			return false;
		}

		/// <summary>A timeout for the component.</summary>
		[Category("TSYSHCTerminalMgr")]
		[Description("A timeout for the component.")]
		[DefaultValue(30)]
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		
		public int Timeout
		{
			get
			{
				try
				{
					return obj.B();
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
			set
			{
				try
				{
					obj.z(value);
				}
				catch (calvirix.ru wex)
				{
					throw new SyneLioTsyshcterminalmgrException(wex);
				}

			}
		}

		#endregion

		#region Public Methods

		/// <summary>Validates the device's authorization status with TSYS.</summary>
		public void AuthenticateDevice()
		{
			// The license check comes before the core call; its failure is not wrapped, while core
			// errors are.
			RTKCheck();
			try
			{
				obj.o();
			}
			catch (calvirix.ru wex)
			{
				throw new SyneLioTsyshcterminalmgrException(wex);
			}
		}

		
		public string Config(string configurationString)
		{
            // Four exact, case-sensitive keys are answered locally, without the license check or
            // the core. Example: "BuildInfo" returns "16.0.8479", but "buildinfo" falls through to
            // the core.
            if (configurationString == "NodeID")
                return calvirix.tW.n();
            if (configurationString == "BuildInfo")
                return "16.0.8479";
            if (configurationString == "MajorVersion")
                return "16";
	        if (configurationString == "LicenseInfo")
				return calvirix.nt.F(84, typeof(Tsyshcterminalmgr), rtk, "");

            // Matches a setting that, after leading whitespace, begins with UseFIPSCompliantAPI in
            // any case and has '=' after the first character. " usefipscompliantapi=true" triggers
            // nt.U(rtk), while a bare "UseFIPSCompliantAPI" does not. Either way the setting still
            // goes on to the core.
            if ((configurationString != null) && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
            {
                calvirix.nt.U(rtk);
            }

			// Every other key, including null, passes the license check before reaching the core.
			RTKCheck();

		    try
			{
				return obj.j(configurationString);
			}
			catch (calvirix.ru wex)
			{
				throw new SyneLioTsyshcterminalmgrException(wex);
			}
		}

		/// <summary>Deactivates the device at TSYS.</summary>
		/// <param name="genKey">An alphanumeric code unique to the POS device.</param>
		public void DeactivateDevice(string genKey)
		{
			// genKey goes to the core as given; null and empty values are not checked here.
			RTKCheck();
			try
			{
				obj.u(genKey);
			}
			catch (calvirix.ru wex)
			{
				throw new SyneLioTsyshcterminalmgrException(wex);
			}
		}

		/// <summary>Interrupts the component. This will halt any pending activity in the component.</summary>
		public void Interrupt()
		{
			RTKCheck();
			try
			{
				obj.j();
			}
			catch (calvirix.ru wex)
			{
				throw new SyneLioTsyshcterminalmgrException(wex);
			}
		}

		/// <summary>Resets the POS device to its default state.</summary>
		public void Reset()
		{
			RTKCheck();
			try
			{
				obj.z();
			}
			catch (calvirix.ru wex)
			{
				throw new SyneLioTsyshcterminalmgrException(wex);
			}
		}
		#endregion

        /// <summary>
        /// The license is released and nulled first, so a repeated call skips it; the core is
        /// disposed whenever the field is set.
        /// </summary>
        private void MyDispose()
        {
            if (license != null)
				{
					license.Dispose();
					license = null;
				}
				
				if (obj != null) obj.Dispose();
        }
        
        #region IDispose
		/// <summary>Disposes of the component. You should always call Dispose when you are finished using Tsyshcterminalmgr to free up resources.</summary>
		
		protected override void Dispose(bool disposing)
		{
			try
            {
                MyDispose();
			}
			finally
			{
				// In finally, so the base Component cleanup, including removal from its container,
				// runs even if MyDispose throws.
				base.Dispose(disposing);
			}
		}



		#endregion

		#region Nested Classes

		/// <summary>
		/// Signatures for the three events; each handler receives this component as sender.
		/// </summary>
		public delegate void OnErrorHandler(object sender, TsyshcterminalmgrErrorEventArgs e);

		public delegate void OnSSLServerAuthenticationHandler(object sender, TsyshcterminalmgrSSLServerAuthenticationEventArgs e);

		public delegate void OnSSLStatusHandler(object sender, TsyshcterminalmgrSSLStatusEventArgs e);


		#endregion Nested Classes
	}

	/// <summary>
	/// LicenseProvider for Tsyshcterminalmgr
	/// </summary>

	internal sealed class TsyshcterminalmgrExtraValues : LicenseProvider
	{
		/// <summary>
		/// A null context yields no license. At runtime, a key saved in the context becomes a
		/// license, is copied to the component's RuntimeLicense and is returned. In every other
		/// case a fresh key is computed with the same 84 used by RuntimeLicense and saved into the
		/// context, and a license without key data is returned. allowExceptions is not consulted.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions)
		{
			nm nl = null; // Default value.
			if (context == null)
				return null;
			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				string rk = null;
				// A SecurityException while reading the saved key is treated as no key.
				try
				{ rk = context.GetSavedLicenseKey(type, null); }
				catch (System.Security.SecurityException ) { }

				if (rk != null)
				{
					// The key gets a trailing NUL before encoding with the system default
					// encoding; under a single-byte encoding, "AB" becomes three bytes.
					nl = new nm(System.Text.Encoding.Default.GetBytes(rk + '\0'));
					// instance must be a non-null Tsyshcterminalmgr, or this line throws.
					Tsyshcterminalmgr comp = (Tsyshcterminalmgr)instance;
					comp.RuntimeLicense = rk;
				}

				if (nl != null)
					return nl;
			}
			
			if (nl == null)
			{
				//generate a new key
				string rk = null;
				int numericStatus = 0;
				try
				{ rk = calvirix.nt.h(84, type, ref numericStatus); }
				catch (Exception ) { }
				
				// The computed key is saved into the context only when computation returned one.
				if (rk != null)
					context.SetSavedLicenseKey(type, rk);
			}
			
			return new nm(null);
		}
	}
}
