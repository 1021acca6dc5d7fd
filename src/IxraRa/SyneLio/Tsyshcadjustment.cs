/*
 * Wraps an instance of ibc::WnO in a designer-friendly Component whose properties describe one
 * adjustment request and forward every get and set to that instance, rethrowing its ru exceptions
 * as SyneLioTsyshcadjustmentException. The constructor first seeds the wrapped object with each
 * property's default and then settles licensing, either from a supplied runtime key or through
 * LicenseManager. Public methods run RTKCheck before calling the wrapped object. The Fire methods
 * are hidden from editors. They fill the event-args classes at the end of the file and run
 * handlers either directly or, when InvokeThrough is set, by posting to that context and waiting.
 */
namespace IxraRa.SyneLio {
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Threading;
	using System.Runtime.CompilerServices;
	using ibc = calvirix;

      /// <summary>
      /// LicenseManager.Validate, called in the constructor, reads this attribute to find the
      /// provider that grants or refuses the license, so the type named here decides whether the
      /// final constructor branch succeeds.
      /// </summary>
      [LicenseProviderAttribute(typeof(TsyshcadjustmentExtraValues))]
	[DefaultEvent("OnSSLStatus")]
	public class Tsyshcadjustment : Component, ibc.WEK, ibc.vi {
      #region Event Handlers

      #region OnErrorHandler

      public delegate void OnErrorHandler(object sender, TsyshcadjustmentErrorEventArgs e);
      #endregion

      #region OnSSLServerAuthenticationHandler

      /// <summary>
      /// Handlers of this type may set e.Accept, and FireSSLServerAuthentication returns that value
      /// to its caller.
      /// </summary>
      public delegate void OnSSLServerAuthenticationHandler(object sender, TsyshcadjustmentSSLServerAuthenticationEventArgs e);
      #endregion

      #region OnSSLStatusHandler

      public delegate void OnSSLStatusHandler(object sender, TsyshcadjustmentSSLStatusEventArgs e);
      #endregion
      #endregion

		// Private instance of the component class that this type wraps.
		ibc::WnO obj;

		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public object SyncRoot {
			get { return ((ibc::rP)obj).R(); }
			set { obj.I(value); }
		}

		// Used for synchronizing with non windows forms items.
		private object syncObj;
		// Storage mechanism for the design-mode license key.
		private string rtk;
		// License for this instance of the class.
		System.ComponentModel.License lob;
		// Listing of all static members needed for licensing this component.
		private static readonly object licenseManagerLock = new object();
		/// <summary>
		/// Static and read only by GetHttpContext; while it is null, GetHttpContextBase is used
		/// instead.
		/// </summary>
		private static object httpCtx = null;

		#region GetHttpContext()
		/// <summary>
		/// Returns httpCtx when it is set, otherwise the result of GetHttpContextBase. Any
		/// exception from either yields null, which sends the constructor to its final
		/// LicenseManager.Validate branch.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return httpCtx ?? GetHttpContextBase();
			} catch {
				return null;
			}
		}

		#region GetHttpContextBase
		private static object GetHttpContextBase() {
			return null;
		}
		#endregion
		#endregion

		/// <summary>
		/// The parameterless, key-only and container-only constructors all forward to the
		/// two-argument constructor, passing null for whatever they lack.
		/// </summary>
		public Tsyshcadjustment() : this(null, null) {
		}

		public Tsyshcadjustment(string rtk) : this(null, rtk) {
		}

		public Tsyshcadjustment(IContainer container) : this(container, null) {
		}

		#region Constructor
		/// <summary>
		/// Becomes true once nt.l has returned in RTKCheck, so AdjustTransaction, Config, Interrupt
		/// and Reset skip the check from then on.
		/// </summary>
		bool rtk_pass = false;

		public Tsyshcadjustment(IContainer container, string rtk) {
			// Adding to the container first means the container will dispose this component
			// together with its other members.
			if (container != null)
				container.Add((IComponent)this);

			try {
				// syncObj must exist before the wrapped object because it is passed to WnO's
				// constructor, and InvokeEvent later locks on this same instance.
				syncObj = new object();
				obj = new ibc::WnO(this, syncObj);
				((ibc::rP)obj).V("SyneLio");
				((ibc::rP)obj).E("8479");

				
				// Unique settings for this component.
				obj.L((int)ibc::WnO.TolTsyshcadjustCaptureModes.cmNormal);
				// This call, the capture-mode call above it and the rest of the block are the same
				// calls the property setters below make (for example n for ClearingSequenceCount,
				// z for Timeout). The wrapped object therefore starts at each property's
				// DefaultValue: cmNormal, zeros, empty strings, sslpAutomatic and 30. If one call
				// throws ru, the remaining calls are skipped and construction goes on.
				obj.n(0);
				obj.u(0);
				obj.o("");
				obj.s((int)ibc::WnO.TolTsyshcadjustGoodsIndicators.tgiNotUsed);
			
				obj.h("");
			
				((ibc::WFy)obj).h("");
				obj.Y("");
				obj.u("");
				obj.C("");
				obj.i("");
				obj.vF((int)ibc::WnO.TolTsyshcadjustSSLProviders.sslpAutomatic);
			
				obj.z(30);
				((ibc::WFW)obj).k("");
				obj.g(0);
			} catch (ibc::ru e) {
				// Do nothing 
			}

			// Three license paths. A key given here is stored and checked at once by RTKCheck,
			// without LicenseManager. Otherwise the runtime-context branch below runs only when
			// GetHttpContext is non-null. In every other case LicenseManager.Validate runs
			// uncaught, so a refused license makes the constructor throw, and a granted License is
			// kept in lob for MyDispose.
			if (rtk != null) {
				this.rtk = rtk;
                RTKCheck();
            }
			else if ((GetHttpContext() != null) && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)) {
				// To prevent deadlocks, lock the LicenseManager only if CurrentContext is RuntimeUsageMode.
				lock (typeof(LicenseManager)) {
					// Get the current LicenseContext.
					System.ComponentModel.LicenseContext savedLicenseContext = System.ComponentModel.LicenseManager.CurrentContext;
					// Exceptions from Validate are discarded here, so lob stays null on this path.
					// The finally unlocks the context and restores the saved one whether or not
					// Validate threw.
					try {
						// Switch to the runtime license context.
						System.ComponentModel.LicenseManager.CurrentContext = new ibc::nb();
						// Lock the CurrentContext to prevent tampering of the Runtime key.
						System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);

						// Validate a license (and thus compile) at runtime.
						System.ComponentModel.LicenseManager.Validate(typeof(Tsyshcadjustment), this);

					} catch (Exception) {
					} finally {
						// Remove the lock on the CurrentContext.
						System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);

						// Release the lock on the LicenseManager and reset the CurrentContext.
						System.ComponentModel.LicenseManager.CurrentContext = savedLicenseContext;
					}
				}
			}
			else {
				// Compile at DesignTime and Validates the license at runtime.
				lob = System.ComponentModel.LicenseManager.Validate(typeof(Tsyshcadjustment), this);
			}
		}
		#endregion
		#region About

		[DefaultValue("Tallis SDK 2016 - www.tallis-sdk.example")]
		[Description("Information about the component. Click to visit the product web page.")]
		[ParenthesizePropertyName(true)]
		[Editor("IxraRa.SyneLio.AboutTsyshcadjustmentTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", 
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public string About {
			// The getter returns a fixed string carrying build number 8479, the same number the
			// constructor passes to E and Config reports for BuildInfo. The empty setter drops
			// every assignment, so designer edits have no effect.
			get { return "Tallis SDK 2016 [Build 8479]"; } 
			set { }
		}

		#endregion

		#region RuntimeLicense

		#region PropHandler

		[Category("TSYSHCAdjustment")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		[Description("Runtime license key (derived automatically from the development license).")]
		public string RuntimeLicense {
			// A non-empty rtk is returned unchanged. Otherwise nt.h is called with the same 75 and
			// type that RTKCheck uses, and its result is cached in rtk so later RTKCheck and
			// LicenseInfo calls see it. An exception is discarded, and a null result is returned
			// as "".
			get { 
				if (rtk != null && rtk.Length > 0)
					return rtk;
				else {
					try {
						int logInfo = 0;
						rtk = ibc::nt.h(75, typeof(Tsyshcadjustment), ref logInfo);
					} catch (Exception) {

					}
					return (rtk == null) ? "" : rtk;
				}
			}
			// Null and empty values leave rtk as it was. "-" first passes the non-empty test and
			// is stored, then the next test clears rtk to null, so the following get calls nt.h
			// again. rtk_pass is left alone, so after one successful check a key set here is not
			// checked again.
			set { if (value != null && value.Length > 0) {
					rtk = value;
				}
				if (value == "-")
					rtk = null;
			}
		}
		/// <summary>
		/// nt.l runs until it returns once for this instance. rtk_pass is set only after the call,
		/// so if nt.l throws, the flag stays false and the next public method call tries again. The
		/// rtk passed is null when no key was supplied or fetched.
		/// </summary>
		void RTKCheck() {
			if (!rtk_pass) {
				ibc::nt.l(75, typeof(Tsyshcadjustment), rtk);
				rtk_pass = true;
			}
		}
		#endregion

		#endregion

		#region Dispose

		/// <summary>
		/// lob is disposed and then cleared, so a second call does not dispose it again.
		/// </summary>
		void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			if (obj != null) obj.Dispose();
		}

		/// <summary>
		/// The finally makes Component's own disposal, including removal from its container, run
		/// even when disposing lob or obj throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}
		#endregion
		#region Events

		#region OnError

		// Fired 'on' some particular 'Errors'.
      	[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;

		/// <summary>
		/// Handlers run through InvokeEvent when InvokeThrough holds a context other than the
		/// current thread's, and directly otherwise. A handler exception is wrapped in an ru with
		/// code -1 and passed to Q on the wrapped object. Unlike the other Fire methods, this one
		/// does not call ReportEventError.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				TsyshcadjustmentErrorEventArgs e = new TsyshcadjustmentErrorEventArgs();
				e.Charset = ((ibc::rP)obj).Z();

				e._ErrorCode = errorCode; e._Description = description; 
				#pragma warning disable 0168
				try {
					// When invoker is already the current context, the handler is called directly.
					// For a single-threaded context such as a UI thread, posting and then waiting
					// would block the very thread that has to run the posted handler.
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnError, e);
					} else OnError(this, e);
				} catch (System.Exception f) {
					ibc::ru ce = new ibc::ru(f, -1, "An unhandled error occurred in the Error event handler: " + f.Message);
					((ibc::rP)obj).Q(ce);
				}
				#pragma warning restore 0168
			}
		}
		#endregion
		#region OnSSLServerAuthentication

		// Fired after the server presents its certificate to the client.
      	[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

		/// <summary>
		/// accept is an in/out array of one element: accept[0] seeds e.Accept, handlers may change
		/// it, and it is written back after dispatch. Example: accept[0] is false and a handler
		/// sets e.Accept to true, so the caller then reads true. With no handlers attached, accept
		/// is never touched.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSLServerAuthentication != null) {
				TsyshcadjustmentSSLServerAuthenticationEventArgs e = new TsyshcadjustmentSSLServerAuthenticationEventArgs();
				e.Charset = ((ibc::rP)obj).Z();

				e._CertEncodedB = certEncoded; e._CertSubject = certSubject; e._CertIssuer = certIssuer; e._Status = status; e._Accept = accept[0]; 
				#pragma warning disable 0168
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnSSLServerAuthentication, e);
					} else OnSSLServerAuthentication(this, e);
				} catch (System.Exception ex) {
					ibc::ru ce = new ibc::ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					// The failure goes to OnError handlers through ReportEventError first, then to
					// Q on the wrapped object.
					ReportEventError(ce);
					((ibc::rP)obj).Q(ce);
				}
				#pragma warning restore 0168
				// Runs after the try/catch, so an Accept value a handler set before it threw still
				// reaches the caller.
				accept[0] = e._Accept;
			}
		}
		#endregion
		#region OnSSLStatus

		// Shows the progress of the secure connection.
      	[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;

		/// <summary>
		/// Dispatches like FireSSLServerAuthentication, with no value passed back; the message is
		/// handed to handlers unchanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (OnSSLStatus != null) {
				TsyshcadjustmentSSLStatusEventArgs e = new TsyshcadjustmentSSLStatusEventArgs();
				e.Charset = ((ibc::rP)obj).Z();

				e._Message = message; 
				#pragma warning disable 0168
				try {
					if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
						InvokeEvent(OnSSLStatus, e);
					} else OnSSLStatus(this, e);
				} catch (System.Exception ex) {
					ibc::ru ce = new ibc::ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(ce);
					((ibc::rP)obj).Q(ce);
				}
				#pragma warning restore 0168
			}
		}
				
		#endregion
		#region ReportEventError
		/// <summary>
		/// Calls OnError handlers synchronously on the current thread, without InvokeThrough,
		/// without setting Charset and with no try/catch. An exception thrown by an OnError handler
		/// here therefore leaves the calling Fire method's catch block.
		/// </summary>
		private void ReportEventError(ibc::ru ce) {
			if (OnError != null) {
				TsyshcadjustmentErrorEventArgs e = new TsyshcadjustmentErrorEventArgs();
				e._ErrorCode = ce.u();
				e._Description = ce.F();
				OnError(this, e);
			}
		}
		#endregion
		#endregion

		#region Synchronization

		[Browsable(true)]
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public SynchronizationContext InvokeThrough {
			// null, the default, makes each Fire method call handlers on the thread that fires
			// them. Any other context makes them post there and wait, unless they are already
			// running on it.
			get { return invoker; }
			set { invoker = value; }
		}

		/// <summary>
		/// Posts the handler to invoker and blocks until it has run, so Fire methods stay
		/// synchronous and e.Accept can be read back afterwards. syncObj stays locked for the whole
		/// wait, so Fire calls from several threads are handled one event at a time.
		/// </summary>
		private void InvokeEvent(System.Delegate onEventDelegate, object onEventArgs) {
			lock (syncObj) {
				bool finished = false;
				Exception error = null;
				invoker.Post(delegate(object obj) {
					try {
						onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
					} catch (Exception ex) {
						// DynamicInvoke wraps a handler's exception in TargetInvocationException.
						// Unwrapping it gives the Fire method's catch the handler's own exception
						// and message.
						error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
					} finally {
						// Set in finally so the waiting loop ends even if the handler throws. The
						// exception itself is rethrown on the calling thread, into the Fire
						// method's catch.
						finished = true;
					}
				}, null);
				// Checks finished, calling rL.L with syncObj and 10 between checks, until the
				// posted delegate's finally has set it.
				while (!finished) {
					ibc::rL.L(syncObj, 10);
				}
				if (error != null) throw error;
			}
		}
		/// <summary>
		/// Backing field for InvokeThrough, read by every Fire method and by InvokeEvent.
		/// </summary>
		private SynchronizationContext invoker = null;
		
		#endregion

	#region Component Properties
	[Description("The capture mode to be used when performing an authorization or adjustment.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue(TsyshcadjustmentCaptureModes.cmNormal)]
	[Category("TSYSHCAdjustment")]
	public TsyshcadjustmentCaptureModes CaptureMode { 
		// The int from the wrapped object is cast to the enum without a range check. Here and in
		// every property below, an ru is rethrown as SyneLioTsyshcadjustmentException, so callers
		// deal with a single exception type.
		get {
			try {
				return (TsyshcadjustmentCaptureModes)obj.w();
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				obj.L((int) value); 
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
				}
			}
	}

	[Description("Contains the customer's credit card information.")]
	[Category("TSYSHCAdjustment")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public CCCard Card { 
		// Each get builds a new CCCard around what im returns, so two reads give two different
		// wrapper objects. A null result stays null, and the setter passes the unwrapped object,
		// or null, straight through.
		get {
			try {
				ibc::Wby ret = obj.im();
				return ret == null ? null : new CCCard(ret);
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				obj.iR(value == null ? null : value.Unwrap());
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
	}
	
	/// <summary>
	/// The designer serializer finds this method by its name, so the card is written into designer
	/// code only while one is set.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	 private bool ShouldSerializeCard() {
	 	return Card != null;
	 }  

	[Description("The total number of installment payments.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue(0)]
	[Category("TSYSHCAdjustment")]
	public int ClearingSequenceCount { 
		get {
			try {
				return obj.p();
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				// No range check is made here; any int goes straight to the wrapped object, and
				// the constructor seeds 0 through this same call.
				obj.n(value); 
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
				}
			}
	}

	[Description("The payment number of the total number of installment payments.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue(0)]
	[Category("TSYSHCAdjustment")]
	public int ClearingSequenceNumber { 
		get {
			try {
				return obj.g();
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				obj.u(value); 
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
				}
			}
	}

	[Description("The unique GenKey value used to identify a POS device.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Category("TSYSHCAdjustment")]
	public string GenKey { 
		get {
			try {
				// Reads through the WFy view of obj, while the setter calls o on WnO directly.
				// Both act on the same obj instance.
				return ((ibc::WFy)obj).x();
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				obj.o(value); 
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
				}
			}
	}

	[Description("Used to identify the type of goods purchased over the Internet.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue(TsyshcadjustmentGoodsIndicators.tgiNotUsed)]
	[Category("TSYSHCAdjustment")]
	public TsyshcadjustmentGoodsIndicators GoodsIndicator { 
		get {
			try {
				return (TsyshcadjustmentGoodsIndicators)obj.Y();
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				obj.s((int) value); 
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
				}
			}
	}

	[Description("Invoice number for the purchase.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Category("TSYSHCAdjustment")]
	public string InvoiceNumber { 
		get {
			try {
				return obj.n();
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				obj.h(value); 
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
				}
			}
	}

	/// <summary>
	/// Content visibility makes the designer write the sub-properties of the object returned here.
	/// ShouldSerializeLevel2 skips that step while the value is null.
	/// </summary>
	[Description("Level2 Corporate Purchasing Card data.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("TSYSHCAdjustment")]
	public TSYSHCLevel2 Level2 { 
		get {
			try {
				ibc::WFa ret = obj.iX();
				return ret == null ? null : new TSYSHCLevel2(ret);
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				obj.iZ(value == null ? null : value.Unwrap());
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	 private bool ShouldSerializeLevel2() {
	 	return Level2 != null;
	 }  

	[Description("The unique ID that associates the POS device with the merchant account.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Category("TSYSHCAdjustment")]
	public string MerchantId { 
		get {
			try {
				return ((ibc::WFy)obj).g();
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				((ibc::WFy)obj).h(value); 
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
				}
			}
	}

	[Description("The original authorized amount for the transaction to be adjusted.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Category("TSYSHCAdjustment")]
	public string OriginalAmount { 
		get {
			try {
				return obj.B();
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				obj.Y(value); 
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
				}
			}
	}

	/// <summary>
	/// There is no setter. ReadOnly(true) blocks editing in the property grid, and
	/// ShouldSerializeResponse keeps it out of designer code, while Content visibility still lets
	/// the grid expand it.
	/// </summary>
	[Description("Contains the response to an adjustment request.")]
	[Browsable(true)]
	[ReadOnly(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("TSYSHCAdjustment")]
	public TSYSHCAdjustmentResponse Response { 
		get {
			try {
				ibc::Wns ret = obj.o();
				return ret == null ? null : new TSYSHCAdjustmentResponse(ret);
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	 private bool ShouldSerializeResponse() {
	 	// Always false, so the designer never writes the response to code, whatever it holds.
	 	return false;
	 }  

	[Description("The retrieval reference number (RRN) used to identify a transaction.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Category("TSYSHCAdjustment")]
	public string RetrievalNumber { 
		get {
			try {
				return obj.M();
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				obj.u(value); 
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
				}
			}
	}

	[Description("The Routing ID assigned to the merchant by TSYS.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Category("TSYSHCAdjustment")]
	public string RoutingId { 
		get {
			try {
				return ((ibc::WFy)obj).i();
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				obj.C(value); 
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
				}
			}
	}

	[Description("The final settlement amount.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Category("TSYSHCAdjustment")]
	public string SettleAmount { 
		get {
			try {
				return obj.F();
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				obj.i(value); 
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
				}
			}
	}

	/// <summary>
	/// Edited through the certificate editor named in the Editor attribute.
	/// ShouldSerializeSSLAcceptServerCert lets the designer write it out only while it is non-null.
	/// </summary>
	[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("TSYSHCAdjustment")]
	[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", 
		"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public Certificate SSLAcceptServerCert { 
		get {
			try {
				ibc::mX ret = obj.Ce();
				return ret == null ? null : new Certificate(ret);
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				obj.vB(value == null ? null : value.Unwrap());
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	 private bool ShouldSerializeSSLAcceptServerCert() {
	 	return SSLAcceptServerCert != null;
	 }  

	[Description("The certificate to be used during SSL negotiation.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("TSYSHCAdjustment")]
	[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", 
		"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public Certificate SSLCert { 
		get {
			try {
				ibc::mX ret = obj.CI();
				return ret == null ? null : new Certificate(ret);
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				obj.vM(value == null ? null : value.Unwrap());
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	 private bool ShouldSerializeSSLCert() {
	 	return SSLCert != null;
	 }  

	[Description("This specifies the SSL/TLS implementation to use.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue(TsyshcadjustmentSSLProviders.sslpAutomatic)]
	[Category("TSYSHCAdjustment")]
	public TsyshcadjustmentSSLProviders SSLProvider { 
		get {
			try {
				return (TsyshcadjustmentSSLProviders)obj.CJ();
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				obj.vF((int) value); 
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
				}
			}
	}

	[Description("The server certificate for the last established connection.")]
	[Browsable(true)]
	[ReadOnly(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Category("TSYSHCAdjustment")]
	public Certificate SSLServerCert { 
		// Read-only, and ShouldSerializeSSLServerCert always returns false, so the value only
		// shows in the grid and is never saved.
		get {
			try {
				ibc::mX ret = obj.CU();
				return ret == null ? null : new Certificate(ret);
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	 private bool ShouldSerializeSSLServerCert() {
	 	return false;
	 }  

	[Description("A timeout for the component.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue(30)]
	[Category("TSYSHCAdjustment")]
	public int Timeout { 
		// Read through the ty view of obj and set with z(int) on WnO, which is also the call that
		// seeds 30 in the constructor. Reset calls the parameterless z instead.
		get {
			try {
				return ((ibc::ty)obj).B();
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				obj.z(value); 
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
				}
			}
	}

	[Description("Soft (Dynamic) Descriptor.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Category("TSYSHCAdjustment")]
	public string TransactionDesc { 
		get {
			try {
				return obj.u();
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				((ibc::WFW)obj).k(value); 
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
				}
			}
	}

	[Description("Sequence number of this transaction.")]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue(0)]
	[Category("TSYSHCAdjustment")]
	public int TransactionNumber { 
		get {
			try {
				return obj.R();
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
			}
		}
		set { 
			try {
				obj.g(value); 
			} catch(ibc::ru e) {
				throw new SyneLioTsyshcadjustmentException(e);
				}
			}
	}
	#endregion
	#region Methods

	// Sends an adjustment request for the transaction.
	public void AdjustTransaction() {
		// The license check comes before the request. If RTKCheck throws, x is never called and
		// the exception stays unconverted, because RTKCheck sits outside the try.
		RTKCheck();
		try {
			obj.x(); 
		} catch(ibc::ru e) {
			throw new SyneLioTsyshcadjustmentException(e);
		}
	}

	// Sets or retrieves a configuration setting.
	public string Config(string configurationString) {
		// These four keys are answered here by exact, case-sensitive matches, before RTKCheck and
		// without reaching the wrapped object. Input such as "nodeid" or " NodeID" falls through
		// to obj.j instead. LicenseInfo passes the current rtk, which may be null.
		if (configurationString == "NodeID")
			return ibc::tW.n();
		else if (configurationString == "BuildInfo")
			return "16.0.8479";
		else if (configurationString == "MajorVersion")
			return "16";
		else if (configurationString == "LicenseInfo")
			return ibc::nt.F(75, typeof(Tsyshcadjustment), rtk, "");
		// TrimStart with an empty array strips leading white space, and the prefix test ignores
		// case, so " usefipscompliantapi=x" matches. IndexOf('=') > 0 tells a set such as
		// "UseFIPSCompliantAPI=true" ('=' at index 19) from a bare query, and only a set calls
		// nt.U. Either way, the string then goes to obj.j.
		if (configurationString != null && configurationString.TrimStart(new char[] { }).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase)) {
			if(configurationString.IndexOf('=') > 0) // Only when a value is being set.
				ibc::nt.U(rtk);
		}
		// A null configurationString gets past every test above and reaches obj.j(null) after this
		// check.
		RTKCheck();
		try {
			return obj.j(configurationString);
		} catch(ibc::ru e) {
			throw new SyneLioTsyshcadjustmentException(e);
		}
	}

	// Interrupt the current method.
	public void Interrupt() {
		// Like AdjustTransaction and Reset, this runs RTKCheck outside the try, then calls the
		// parameterless j, not the j(string) that Config uses.
		RTKCheck();
		try {
			obj.j(); 
		} catch(ibc::ru e) {
			throw new SyneLioTsyshcadjustmentException(e);
		}
	}

	// Resets the component to default values.
	public void Reset() {
		RTKCheck();
		try {
			// The parameterless z, unlike the z(int) that the Timeout setter calls.
			obj.z(); 
		} catch(ibc::ru e) {
			throw new SyneLioTsyshcadjustmentException(e);
		}
	}
	#endregion
	}

	#region Event Handler Arg Classes

   	#region TsyshcadjustmentErrorEventArgs

	public sealed partial class TsyshcadjustmentErrorEventArgs : EventArgs {	
		#region Properties
		/// <summary>
		/// These public fields are filled by the Fire methods before handlers run. Handlers read
		/// them through the read-only properties.
		/// </summary>
		public int _ErrorCode;

		public int ErrorCode {
			get {
				return _ErrorCode;
			}
		}

		public string _Description;

		public string Description {
			get {
				return _Description;
			}
		}
		#endregion
	}

	#endregion

	#region TsyshcadjustmentSSLServerAuthenticationEventArgs

	public sealed partial class TsyshcadjustmentSSLServerAuthenticationEventArgs : EventArgs {	
		#region Properties
		/// <summary>
		/// Holds the same array the caller passed to FireSSLServerAuthentication, not a copy, so
		/// changes a handler makes to it are visible to that caller.
		/// </summary>
		public byte[] _CertEncodedB;

		public byte[] CertEncoded {
			get {
				return _CertEncodedB;
			}
		}

		public string _CertSubject;

		public string CertSubject {
			get {
				return _CertSubject;
			}
		}

		public string _CertIssuer;

		public string CertIssuer {
			get {
				return _CertIssuer;
			}
		}

		public string _Status;

		public string Status {
			get {
				return _Status;
			}
		}

		/// <summary>
		/// The only writable value in these classes. FireSSLServerAuthentication copies it back
		/// into the caller's accept array once handlers have run.
		/// </summary>
		public bool _Accept;

		public bool Accept {
			get {
				return _Accept;
			}
			set {
				_Accept = value;
			}
		}
		#endregion
	}

	#endregion

	#region TsyshcadjustmentSSLStatusEventArgs

	public sealed partial class TsyshcadjustmentSSLStatusEventArgs : EventArgs {	
		#region Properties
		/// <summary>
		/// Set to the message passed to FireSSLStatus, without any change.
		/// </summary>
		public string _Message;

		public string Message {
			get {
				return _Message;
			}
		}
		#endregion
	}

	#endregion
	#endregion
}
