/*
 * Exposes a healthcare card transaction component whose properties, operations and events all run
 * through one inner object created in the constructor. Property accessors and operation methods
 * forward to that object and turn any ru exception it throws into a SyneLioFdmshealthcareException
 * that wraps it. Operation methods call RTKCheck before forwarding. The public Fire* methods raise
 * the matching event either on the calling thread or, when InvokeThrough is set to another
 * context, through InvokeEvent, which blocks until the handler finishes. Exceptions thrown by
 * handlers are reported to OnError and passed to the inner object rather than rethrown. The
 * constructor sets defaults and then validates the license, and Dispose releases the license and
 * the inner object.
 */
namespace IxraRa.SyneLio {
	using System;
	using System.ComponentModel;
	using System.Threading;

	using calvirix;

	// Inherits from System.ComponentModel.Component so it can be used easily with the Visual Studio Designer.
	/// <summary>
	///   The Fdmshealthcare component is used to process healthcare cards.
	/// </summary>
	[LicenseProvider(typeof(FdmshealthcareExtraValues))]
	[DefaultEvent("OnStatus")]
	public class Fdmshealthcare : Component, WKv, vi
	{
		/// <summary>
		/// Passed to both LicenseManager.LockContext and UnlockContext; the manager only unlocks
		/// for the same object that locked it, so this one static instance is shared by every
		/// component.
		/// </summary>
		readonly static object licenseManagerLock = new object();
		/// <summary>
		/// Created once in the constructor and disposed in MyDispose; every property, operation and
		/// event charset read goes through it. It is cast to rP, Za, ZF, ty or ZK to reach
		/// particular members, so a member's name alone does not identify which call a property
		/// makes.
		/// </summary>
		private ZL obj;
		/// <summary>
		/// Handed to the inner object's constructor and also locked by InvokeEvent, so both sides
		/// share this one monitor.
		/// </summary>
		private object syncObj;
		private static object httpCtx = null;

		/// <summary>
		/// Returns httpCtx when it is set and otherwise the result of GetHttpContextBase. Any
		/// exception becomes null, so the constructor only needs a null check to choose its license
		/// branch.
		/// </summary>
		private static object GetHttpContext()
		{
			try
			{
				return Fdmshealthcare.httpCtx != null ? Fdmshealthcare.httpCtx : Fdmshealthcare.GetHttpContextBase();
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


		/**
		* **********************************************************************************  Class Constructors
		*/
		public Fdmshealthcare() : this(null, null)
		{
		}

		/// <summary>
		/// Supplying a runtime key makes the main constructor store it and call RTKCheck instead of
		/// asking LicenseManager to validate.
		/// </summary>
		public Fdmshealthcare(string rtk) : this(null, rtk)
		{
		}

		/// <summary>
		/// Lets a designer-generated container own the component, so it is disposed together with
		/// the container.
		/// </summary>
		public Fdmshealthcare(IContainer container) : this(container, null)
		{
		}

		/// <summary>
		/// Becomes true once RTKCheck has handed the key to nt.l. It is never reset, so each
		/// instance does that step at most once.
		/// </summary>
		private bool rtk_pass = false;
		/// <summary>
		/// Adds the component to the container, creates the inner object, applies defaults and then
		/// takes one of three license paths depending on rtk and the runtime context.
		/// </summary>
		public Fdmshealthcare(IContainer container, string rtk)
		{
			// A container that receives the component disposes it when the container itself is
			// disposed.
			if (container != null)
				container.Add(this);
			// If any setter below throws SyneLioFdmshealthcareException, the exception is
			// swallowed and every assignment after it is skipped. For example, a failure in the
			// DatawireId setter would leave DentalAmount through VisionAmount unassigned, while
			// the license check below still runs.
			try
			{
				// The lock object has to exist before the inner object, because the inner object
				// receives it in its constructor.
				this.syncObj = new Object();
				this.obj = new ZL(this, this.syncObj);
				((rP)obj).V("SyneLio");
				((rP)obj).E("8479");
				// Defaults are assigned through the public setters, so they reach the inner
				// object. They equal each property's DefaultValue attribute, which keeps the
				// designer from serializing properties that were never changed.
				this.ApplicationId = "";
				this.ClinicAmount = "";
				this.CustomerAddress = "";
				this.CustomerZip = "";
				this.DatawireId = "";
				this.DentalAmount = "";
				this.FDMSPlatform = FdmshealthcareFDMSPlatforms.fpNorth;
				this.IndustryType = FdmshealthcareIndustryTypes.hitRetail;
				this.MerchantNumber = "";
				this.MerchantTerminalNumber = "";
				this.PrescriptionAmount = "";
				this.SSLProvider = FdmshealthcareSSLProviders.sslpAutomatic;
				// Matches the DefaultValue((int)30) attribute on Timeout. The unit is set by the
				// inner object, not here.
				this.Timeout = 30;
				this.TotalMedicalAmount = "";
				this.TPPID = "YOUR_TPPID";
				this.TransactionAmount = "";
				this.TransactionNumber = "";
				this.URL = "https://staging1.datawire.net/sd/";
				this.VisaIdentifier = "";
				this.VisionAmount = "";
			}
			catch (SyneLioFdmshealthcareException)
			{
			}

			// An explicit key wins. Otherwise, with a non-null HTTP context in runtime mode,
			// validation runs under a temporary license context. In every other case the license
			// returned by Validate is kept in lob.
			if (rtk != null)
			{
				this.rtk = rtk;
				this.RTKCheck();
			}
			else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode
				== System.ComponentModel.LicenseUsageMode.Runtime)
			{
				// LicenseManager.CurrentContext is process-wide, so locking on the manager's type
				// keeps two constructors from swapping it at the same time.
				lock (typeof(System.ComponentModel.LicenseManager))
				{
					// Saved so the finally block can restore the caller's context whether
					// validation succeeds or not.
					System.ComponentModel.LicenseContext currentContext =
						System.ComponentModel.LicenseManager.CurrentContext;
					try
					{
						// Swaps in an nb context, locks it and validates. Any exception here is
						// swallowed, and the returned license is not kept in lob, so nothing from
						// this path is disposed later.
						System.ComponentModel.LicenseManager.CurrentContext = new nb();
						System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.Validate(typeof(Fdmshealthcare), this);
					}
					catch (Exception)
					{
					}
					finally
					{
						// Unlocking has to come first, because LicenseManager refuses to change
						// CurrentContext while the context is locked.
						System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.CurrentContext = currentContext;
					}
				}
			}
			else
			{
				// LicenseManager.Validate throws LicenseException when no valid license is found,
				// so the constructor fails on this path. The returned license stays in lob until
				// MyDispose.
				this.lob = System.ComponentModel.LicenseManager.Validate(typeof(Fdmshealthcare), this);
			}
		}
		/// <summary>
		/// Runtime key, set by the constructor or by the RuntimeLicense setter. It can be null, in
		/// which case RuntimeLicense tries to obtain one through nt.h.
		/// </summary>
		private string rtk;
		/// <summary>
		/// Passes the key to nt.l only on the first call that gets that far. If nt.l throws,
		/// rtk_pass stays false and the next operation tries again. Every operation except the
		/// locally answered Config names calls this first.
		/// </summary>
		private void  RTKCheck()
		{
			if (!rtk_pass)
			{
				nt.l(15, typeof(Fdmshealthcare), this.rtk);
				rtk_pass = true;
			}
		}
		/// <summary>
		/// Disposes the license and then the inner object. lob is set to null afterwards, so a
		/// repeated call skips the license.
		/// </summary>
		private void  MyDispose()
		{
			if (this.lob != null)
			{
				this.lob.Dispose();
				this.lob = null;
			}
			if (this.obj != null)
				this.obj.Dispose();
		}

		/// <summary>
		/// The finally block makes sure Component.Dispose still runs, detaching the component from
		/// its site and raising Disposed, even when MyDispose throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				this.MyDispose();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}


		/// <summary>
		///   This event is fired immediately after a connection completes (or fails).
		/// </summary>
		[Description("This event is fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;
		/// <summary>
		/// Handler signature for OnConnected. Arguments carry the status code and description
		/// passed to FireConnected.
		/// </summary>
		public delegate void OnConnectedHandler(object sender, FdmshealthcareConnectedEventArgs e);
		/// <summary>
		/// Hidden from editors but public. Event arguments take their charset from the inner object
		/// at the time the event fires.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void  FireConnected(int statusCode, string description)
		{
			if (OnConnected != null)
			{
				FdmshealthcareConnectedEventArgs e =
					new FdmshealthcareConnectedEventArgs();
				e.Charset = ((rP)this.obj).Z();
				e._StatusCode = statusCode;
				e._Description = description;
				try
				{
					// A marshalled call happens only when a context is set and it is not the
					// current one. A caller already on the target context, or with InvokeThrough
					// left null, runs the handler inline.
					if ((this.invoker != null) && (this.invoker != SynchronizationContext.Current))
					{
						this.InvokeEvent(OnConnected, e);
					}
					else
						OnConnected(this, e);
				}
				catch(Exception ex)
				{
					// A handler failure is turned into a calvirix.ru with code -1 and the
					// handler's message. It is reported to OnError and given to the inner object's
					// Q, and the caller of FireConnected never sees it.
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
					this.ReportEventError(ce);
					((rP)obj).Q(ce);
				}
			}
		}

		/// <summary>
		///   Fired when receiving a data packet from the transaction server.
		/// </summary>
		[Description("Fired when receiving a data packet from the transaction server.")]
		public event OnDataPacketInHandler OnDataPacketIn;
		/// <summary>
		/// Handlers receive the same array reference that was passed in, so a change a handler
		/// makes to its contents is visible to the caller.
		/// </summary>
		public delegate void OnDataPacketInHandler(object sender, FdmshealthcareDataPacketInEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void  FireDataPacketIn(byte[] dataPacket)
		{
			if (OnDataPacketIn != null)
			{
				FdmshealthcareDataPacketInEventArgs e =
					new FdmshealthcareDataPacketInEventArgs();
				e.Charset = ((rP)this.obj).Z();
				e._DataPacketB = dataPacket;
				try
				{
					if ((this.invoker != null) && (this.invoker != SynchronizationContext.Current))
					{
						this.InvokeEvent(OnDataPacketIn, e);
					}
					else
						OnDataPacketIn(this, e);
				}
				catch(Exception ex)
				{
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
					this.ReportEventError(ce);
					((rP)obj).Q(ce);
				}
			}
		}

		/// <summary>
		///   Fired when sending a data packet to the transaction server.
		/// </summary>
		[Description("Fired when sending a data packet to the transaction server.")]
		public event OnDataPacketOutHandler OnDataPacketOut;
		/// <summary>
		/// Like DataPacketIn, this shares the caller's array with handlers instead of copying it.
		/// </summary>
		public delegate void OnDataPacketOutHandler(object sender, FdmshealthcareDataPacketOutEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void  FireDataPacketOut(byte[] dataPacket)
		{
			if (OnDataPacketOut != null)
			{
				FdmshealthcareDataPacketOutEventArgs e =
					new FdmshealthcareDataPacketOutEventArgs();
				e.Charset = ((rP)this.obj).Z();
				e._DataPacketB = dataPacket;
				try
				{
					if ((this.invoker != null) && (this.invoker != SynchronizationContext.Current))
					{
						this.InvokeEvent(OnDataPacketOut, e);
					}
					else
						OnDataPacketOut(this, e);
				}
				catch(Exception ex)
				{
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
					this.ReportEventError(ce);
					((rP)obj).Q(ce);
				}
			}
		}

		/// <summary>
		///   This event is fired when a connection is closed.
		/// </summary>
		[Description("This event is fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected;
		/// <summary>
		/// Same dispatch and error routing as FireConnected, carrying the close status code and
		/// description.
		/// </summary>
		public delegate void OnDisconnectedHandler(object sender, FdmshealthcareDisconnectedEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void  FireDisconnected(int statusCode, string description)
		{
			if (OnDisconnected != null)
			{
				FdmshealthcareDisconnectedEventArgs e =
					new FdmshealthcareDisconnectedEventArgs();
				e.Charset = ((rP)this.obj).Z();
				e._StatusCode = statusCode;
				e._Description = description;
				try
				{
					if ((this.invoker != null) && (this.invoker != SynchronizationContext.Current))
					{
						this.InvokeEvent(OnDisconnected, e);
					}
					else
						OnDisconnected(this, e);
				}
				catch(Exception ex)
				{
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
					this.ReportEventError(ce);
					((rP)obj).Q(ce);
				}
			}
		}

		/// <summary>
		///   Information about errors during data delivery.
		/// </summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		/// <summary>
		/// FireError's catch block does not call ReportEventError, so an OnError handler that
		/// throws is passed only to Q and is not fed back into OnError again.
		/// </summary>
		public delegate void OnErrorHandler(object sender, FdmshealthcareErrorEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void  FireError(int errorCode, string description)
		{
			if (OnError != null)
			{
				FdmshealthcareErrorEventArgs e =
					new FdmshealthcareErrorEventArgs();
				e.Charset = ((rP)this.obj).Z();
				e._ErrorCode = errorCode;
				e._Description = description;
				try
				{
					if ((this.invoker != null) && (this.invoker != SynchronizationContext.Current))
					{
						this.InvokeEvent(OnError, e);
					}
					else
						OnError(this, e);
				}
				catch(Exception ex)
				{
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((rP)obj).Q(ce);
				}
			}
		}

		/// <summary>
		///   Fired after the server presents its certificate to the client.
		/// </summary>
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
		/// <summary>
		/// accept is a one-element array that serves as an in/out flag. The handler reads the
		/// incoming decision from e.Accept and may change it.
		/// </summary>
		public delegate void OnSSLServerAuthenticationHandler(object sender, FdmshealthcareSSLServerAuthenticationEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void  FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
		{
			if (OnSSLServerAuthentication != null)
			{
				FdmshealthcareSSLServerAuthenticationEventArgs e =
					new FdmshealthcareSSLServerAuthenticationEventArgs();
				e.Charset = ((rP)this.obj).Z();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				// accept must hold at least one element; an empty array throws
				// IndexOutOfRangeException before any handler runs.
				e._Accept = accept[0];
				try
				{
					if ((this.invoker != null) && (this.invoker != SynchronizationContext.Current))
					{
						this.InvokeEvent(OnSSLServerAuthentication, e);
					}
					else
						OnSSLServerAuthentication(this, e);
				}
				catch(Exception ex)
				{
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					this.ReportEventError(ce);
					((rP)obj).Q(ce);
				}
				// Copies the handler's decision back to the caller. This runs even after a handler
				// exception, so whatever Accept held when the handler threw is returned.
				accept[0] = e._Accept;
			}
		}

		/// <summary>
		///   Shows the progress of the secure connection.
		/// </summary>
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;
		/// <summary>
		/// Delivers SSL progress messages with the same dispatch and error handling as the other
		/// events.
		/// </summary>
		public delegate void OnSSLStatusHandler(object sender, FdmshealthcareSSLStatusEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void  FireSSLStatus(string message)
		{
			if (OnSSLStatus != null)
			{
				FdmshealthcareSSLStatusEventArgs e =
					new FdmshealthcareSSLStatusEventArgs();
				e.Charset = ((rP)this.obj).Z();
				e._Message = message;
				try
				{
					if ((this.invoker != null) && (this.invoker != SynchronizationContext.Current))
					{
						this.InvokeEvent(OnSSLStatus, e);
					}
					else
						OnSSLStatus(this, e);
				}
				catch(Exception ex)
				{
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					this.ReportEventError(ce);
					((rP)obj).Q(ce);
				}
			}
		}

		/// <summary>
		///   Shows the progress of the FDMS/Datawire connection.
		/// </summary>
		[Description("Shows the progress of the FDMS/Datawire connection.")]
		public event OnStatusHandler OnStatus;
		/// <summary>
		/// Delivers FDMS/Datawire progress messages with the same dispatch and error handling as
		/// the other events.
		/// </summary>
		public delegate void OnStatusHandler(object sender, FdmshealthcareStatusEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void  FireStatus(string message)
		{
			if (OnStatus != null)
			{
				FdmshealthcareStatusEventArgs e =
					new FdmshealthcareStatusEventArgs();
				e.Charset = ((rP)this.obj).Z();
				e._Message = message;
				try
				{
					if ((this.invoker != null) && (this.invoker != SynchronizationContext.Current))
					{
						this.InvokeEvent(OnStatus, e);
					}
					else
						OnStatus(this, e);
				}
				catch(Exception ex)
				{
					calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message);
					this.ReportEventError(ce);
					((rP)obj).Q(ce);
				}
			}
		}

		
		/// <summary>
		/// Calls OnError directly on the current thread without going through InvokeThrough. An
		/// exception from that handler propagates out of the Fire method's catch block before Q is
		/// called.
		/// </summary>
		private void ReportEventError(calvirix.ru ce)
		{
			if(OnError != null)
			{
				FdmshealthcareErrorEventArgs e = new FdmshealthcareErrorEventArgs();
				// Error code and description are read from ce through u() and F(). Charset is left
				// unset here, unlike in FireError.
				e._ErrorCode = ce.u();
				e._Description = ce.F();
				OnError(this, e);
			}
		}
		
		// Used to synchronize events.
		private SynchronizationContext invoker;
		/// <summary>
		///   If set to a valid Control, all event calls are synchronized through it.
		/// </summary>
		[System.ComponentModel.Description("If set to a valid Control, all event calls are synchronized through it.")]
		[System.ComponentModel.DefaultValue(null)]
		[System.ComponentModel.Browsable(true)]
		public SynchronizationContext InvokeThrough
		{
			get
			{
				return this.invoker;
			}
			set
			{
				// Setting null makes every event run inline on the thread that calls the Fire
				// method.
				this.invoker = value;
			}
		}
		
		
		/// <summary>
		/// Runs a handler on the InvokeThrough context and blocks until it ends. Holding syncObj
		/// means only one marshalled event is in flight per component. The handler's exception is
		/// rethrown on the caller's thread, so the Fire method's catch handles it the same way as
		/// an inline failure.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, Object onEventArgs)
		{
			lock (this.syncObj)
			{
				bool finished = false;
				Exception error = null;
	
				// Post queues the work and returns at once, so completion is signalled through the
				// captured finished and error locals.
				this.invoker.Post(o =>
				{
					try
					{
						onEventDelegate.DynamicInvoke(new object[] {this, onEventArgs});
					}
					catch (Exception ex)
					{
						// DynamicInvoke wraps handler exceptions in TargetInvocationException. For
						// example, an ArgumentException thrown by a handler is unwrapped here and
						// rethrown as ArgumentException, not as the wrapper.
						error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
					}
					finally
					{
						finished = true;
					}
				}, null);
				
				// Loops, calling rL.L with syncObj and 10, until the posted delegate sets finished
				// in its finally block.
				while (!finished)
				{
					// in order not to block the caller we sleep for a while
					// and wait until the target method finishes.
					rL.L(syncObj, 10);
				}
				// The captured exception is rethrown here, after the wait.
				if (error != null) throw error;
			}
		}
		

		
		/// <summary>
		///   Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public System.Object SyncRoot
		{
			// Both directions are handled by the inner object, read through R() and written
			// through I(), so the component keeps no copy of its own.
			get
			{
				return ((rP)this.obj).R();
			}
			set
			{
				this.obj.I((System.Object)(value));
			}
		}
		
		
		/// <summary>
		///   Information about the component. Click to visit the product web page.
		/// </summary>
		[
		ParenthesizePropertyName(true)
		, Editor("IxraRa.SyneLio.AboutFdmshealthcareTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")
		, DefaultValue("Vendor SDK 2016 - www.sdkvendor.example")
		, Description("Information about the component. Click to visit the product web page.")
		]
		public string About
		{
			// The getter always returns the fixed build text, and the setter discards whatever
			// value it is given.
			get
			{
				return "Vendor SDK 2016 [Build 8479]";
			}
			set
			{
				return;
			}
		}
		
		
		/// <summary>
		///   Runtime license key (derived automatically from the development license).
		/// </summary>
		[
		Browsable(false)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		, Category("FDMSHealthCare")
		, Description("Runtime license key (derived automatically from the development license).")
		, DefaultValue("")
		]
		public string RuntimeLicense
		{
			// Returns a cached non-empty key. Otherwise it asks nt.h for one and caches the
			// result, ignoring the ref output and any exception, and returns an empty string when
			// no key could be obtained.
			get
			{
				if (this.rtk != null && 
					this.rtk.Length > 0)
					return this.rtk;
				try
				{
					int __ret = 0;
					this.rtk = nt.h(15, typeof(Fdmshealthcare), ref __ret);
				} 
				catch (Exception) {}
				return (this.rtk != null) ? this.rtk : "";
			}
			// A null or empty value leaves the key unchanged. "-" is first stored, since it is
			// non-empty, and then cleared to null, so a later get calls nt.h again. A new key set
			// after RTKCheck has passed does not reach nt.l, because rtk_pass stays true.
			set
			{
				if (value != null && 
					value.Length > 0)
				{
					this.rtk = value;
				}
				if (value == "-") this.rtk = null;
			}
		}
		/// <summary>
		/// Holds the license from the default validation branch until MyDispose disposes it.
		/// </summary>
		private System.ComponentModel.License lob;
		
		
		/// <summary>
		///   Identifies the merchant application to the Datawire System.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("Identifies the merchant application to the Datawire System.")
		, DefaultValue("")
		]
		public string ApplicationId
		{
			// Each property in this pattern forwards its get and set to a member of the inner
			// object and converts ru into SyneLioFdmshealthcareException, keeping the original as
			// the inner cause.
			get
			{
				try
				{
					return this.obj.h();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					((Za)this.obj).F(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   Contains the customer's credit card information.
		/// </summary>
		[
		Browsable(false)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		, Category("FDMSHealthCare")
		, Description("Contains the customer's credit card information.")
		]
		public CCCard Card
		{
			// Each read builds a new CCCard around the inner object's value, so two reads return
			// different wrapper instances. A null inner value gives null.
			get
			{
				try
				{
					Wby v = this.obj.R();
					return (v != null) ? new CCCard(v) : null;
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					// Unwrap hands the inner object the value it wraps, and assigning null clears
					// the card.
					this.obj.k(value != null ? value.Unwrap() : null);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		/// <summary>
		/// The designer calls this to decide whether to serialize Card. It reads the getter, which
		/// builds a wrapper just for the null test.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeCard()
		{
			return this.Card != null;
		}
		
		
		
		/// <summary>
		///   Total amount of Clinic or Other qualified medical items for Healthcare auto-substantiation.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("Total amount of Clinic or Other qualified medical items for Healthcare auto-substantiation.")
		, DefaultValue("")
		]
		public string ClinicAmount
		{
			// Amounts are plain strings that go straight to the inner object; no numeric format is
			// checked here.
			get
			{
				try
				{
					return this.obj.k();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.E(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   The customer's billing address.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("The customer's billing address.")
		, DefaultValue("")
		]
		public string CustomerAddress
		{
			// Forwards to the inner object's o() and p(value).
			get
			{
				try
				{
					return this.obj.o();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.p(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   Customer&apos;s zip code (or postal code if outside of the USA).
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("Customer's zip code (or postal code if outside of the USA).")
		, DefaultValue("")
		]
		public string CustomerZip
		{
			// Forwards to the inner object's A() and Hr(value).
			get
			{
				try
				{
					return this.obj.A();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.Hr(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   Identifies the merchant to the Datawire System.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("Identifies the merchant to the Datawire System.")
		, DefaultValue("")
		]
		public string DatawireId
		{
			// Read through the Za cast and written through h(value).
			get
			{
				try
				{
					return ((Za)this.obj).d();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.h(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   Total amount of Dental items for Healthcare auto-substantiation.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("Total amount of Dental items for Healthcare auto-substantiation.")
		, DefaultValue("")
		]
		public string DentalAmount
		{
			// Forwards to the inner object's B() and R(value).
			get
			{
				try
				{
					return this.obj.B();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.R(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   Specifies the FDMS platform that the transactions will be processed on.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Browsable(true)
		, Category("FDMSHealthCare")
		, Description("Specifies the FDMS platform that the transactions will be processed on.")
		, DefaultValue(FdmshealthcareFDMSPlatforms.fpNorth)
		]
		public FdmshealthcareFDMSPlatforms FDMSPlatform
		{
			get
			{
				try
				{
					// The stored int is cast to the enum without range checking, so a value with
					// no named member comes back as an unnamed FdmshealthcareFDMSPlatforms value.
					return (FdmshealthcareFDMSPlatforms)(int)((Za)this.obj).J();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.SX((int)value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   Code which indicates the industry the merchant is engaged in.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("Code which indicates the industry the merchant is engaged in.")
		, DefaultValue(FdmshealthcareIndustryTypes.hitRetail)
		]
		public FdmshealthcareIndustryTypes IndustryType
		{
			get
			{
				try
				{
					// As with FDMSPlatform, the int is cast directly, and the setter sends the
					// enum's underlying int.
					return (FdmshealthcareIndustryTypes)this.obj.SS();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.SU((int)value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   A unique number used to identify the merchant within the FDMS and Datawire systems.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("A unique number used to identify the merchant within the FDMS and Datawire systems.")
		, DefaultValue("")
		]
		public string MerchantNumber
		{
			get
			{
				try
				{
					// Read through the Za cast and written through SK(value).
					return ((Za)this.obj).w();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.SK(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   Used to identify a unique terminal within a merchant location.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("Used to identify a unique terminal within a merchant location.")
		, DefaultValue("")
		]
		public string MerchantTerminalNumber
		{
			get
			{
				try
				{
					// Read through s() and written through the Za cast's L(value).
					return this.obj.s();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					((Za)this.obj).L(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   Total amount of Prescription/Rx items for Healthcare auto-substantiation.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("Total amount of Prescription/Rx items for Healthcare auto-substantiation.")
		, DefaultValue("")
		]
		public string PrescriptionAmount
		{
			get
			{
				try
				{
					// Forwards to the inner object's p() and k(value).
					return this.obj.p();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.k(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		
		/// <summary>
		///   This property includes a set of properties related to proxy access.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		, Category("FDMSHealthCare")
		, Description("This property includes a set of properties related to proxy access.")
		]
		public Proxy Proxy
		{
			// Like Card, each read wraps the inner value in a new Proxy, and assigning null passes
			// null to the inner object.
			get
			{
				try
				{
					tC v = this.obj.oJ();
					return (v != null) ? new Proxy(v) : null;
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.hm(value != null ? value.Unwrap() : null);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		/// <summary>
		/// The designer writes Proxy only when the getter returns a non-null wrapper.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy()
		{
			return (this.Proxy != null);
		}
		
		
		
		/// <summary>
		///   Contains the response to an authorization request.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		, Category("FDMSHealthCare")
		, Description("Contains the response to an authorization request.")
		, ReadOnly(true)
		]
		public FDMSResponse Response
		{
			// Read-only; a new FDMSResponse wraps the ZF cast's result on every read, or null when
			// there is none.
			get
			{
				try
				{
					WWn v = ((ZF)this.obj).E();
					return (v != null) ? new FDMSResponse(v) : null;
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		/// <summary>
		/// Always false, so the designer never writes the response even though it shows the
		/// property's content.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeResponse()
		{
			return false;
		}
		
		
		
		/// <summary>
		///   Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		, Category("FDMSHealthCare")
		, Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")
		, Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")
		]
		public Certificate SSLAcceptServerCert
		{
			// Same wrapping as Card: a new Certificate for each read, and null passed through on
			// set.
			get
			{
				try
				{
					mX v = this.obj.Ce();
					return (v != null) ? new Certificate(v) : null;
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.vB(value != null ? value.Unwrap() : null);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		/// <summary>
		/// The designer serializes the accepted certificate only when one is set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert()
		{
			return (this.SSLAcceptServerCert != null);
		}
		
		
		
		/// <summary>
		///   The certificate to be used during SSL negotiation.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		, Category("FDMSHealthCare")
		, Description("The certificate to be used during SSL negotiation.")
		, Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")
		]
		public Certificate SSLCert
		{
			// Reads through CI() and writes through vM, with null clearing the certificate.
			get
			{
				try
				{
					mX v = this.obj.CI();
					return (v != null) ? new Certificate(v) : null;
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.vM(value != null ? value.Unwrap() : null);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		/// <summary>
		/// The designer serializes the client certificate only when one is set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert()
		{
			return (this.SSLCert != null);
		}
		
		
		/// <summary>
		///   This specifies the SSL/TLS implementation to use.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Browsable(true)
		, Category("FDMSHealthCare")
		, Description("This specifies the SSL/TLS implementation to use.")
		, DefaultValue(FdmshealthcareSSLProviders.sslpAutomatic)
		]
		public FdmshealthcareSSLProviders SSLProvider
		{
			get
			{
				try
				{
					// Cast without range checking, like FDMSPlatform.
					return (FdmshealthcareSSLProviders)(int)this.obj.CJ();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.vF((int)value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   The server certificate for the last established connection.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		, Category("FDMSHealthCare")
		, Description("The server certificate for the last established connection.")
		, ReadOnly(true)
		]
		public Certificate SSLServerCert
		{
			// Read-only; wraps the inner value in a new Certificate on every read.
			get
			{
				try
				{
					mX v = this.obj.CU();
					return (v != null) ? new Certificate(v) : null;
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		/// <summary>
		/// Always false, so the designer never writes the server certificate.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert()
		{
			return false;
		}
		
		
		
		/// <summary>
		///   A timeout for the component.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("A timeout for the component.")
		, DefaultValue((int)30)
		]
		public int Timeout
		{
			get
			{
				try
				{
					// Read through the ty cast and written through z(value). The value goes to the
					// inner object without a range check here.
					return ((ty)this.obj).B();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.z(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   Sum total of all medical item amounts.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("Sum total of all medical item amounts.")
		, DefaultValue("")
		]
		public string TotalMedicalAmount
		{
			get
			{
				try
				{
					// Stored as a string separately from the individual amounts. This class does
					// not add them up.
					return this.obj.E();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.n(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   Third Party Processor Identifier assigned by FDMS.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("Third Party Processor Identifier assigned by FDMS.")
		, DefaultValue("YOUR_TPPID")
		]
		public string TPPID
		{
			get
			{
				try
				{
					// Forwards to the inner object's Rv() and Hi(value).
					return this.obj.Rv();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.Hi(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   Purchase amount to be authorized.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("Purchase amount to be authorized.")
		, DefaultValue("")
		]
		public string TransactionAmount
		{
			get
			{
				try
				{
					// Read through the ZF cast and written through i(value).
					return ((ZF)this.obj).Y();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.i(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   Uniquely identifies the transaction.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("Uniquely identifies the transaction.")
		, DefaultValue("")
		]
		public string TransactionNumber
		{
			get
			{
				try
				{
					// Read through the ZK cast and written through o(value).
					return ((ZK)this.obj).k();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.o(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   Location of the Datawire server to which transactions are sent.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("Location of the Datawire server to which transactions are sent.")
		, DefaultValue("https://staging1.datawire.net/sd/")
		]
		public string URL
		{
			get
			{
				try
				{
					// Forwards to the inner object's ot() and hO(value).
					return this.obj.ot();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.hO(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   Additional merchant identification field used when authorizing Visa transactions.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("Additional merchant identification field used when authorizing Visa transactions.")
		, DefaultValue("")
		]
		public string VisaIdentifier
		{
			get
			{
				try
				{
					// Forwards to the inner object's Rk() and HB(value).
					return this.obj.Rk();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.HB(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   Total amount of Vision or Optical items for Healthcare auto-substantiation.
		/// </summary>
		[
		Browsable(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		, Category("FDMSHealthCare")
		, Description("Total amount of Vision or Optical items for Healthcare auto-substantiation.")
		, DefaultValue("")
		]
		public string VisionAmount
		{
			get
			{
				try
				{
					// Forwards to the inner object's V() and w(value).
					return this.obj.V();
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
			set
			{
				try
				{
					this.obj.w(value);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		
		
		/// <summary>
		///   Authorizes a transaction including it in the next batch (Clearing).
		/// </summary>
		public void  Authorize()
		{
			// RTKCheck sits outside the try block, so an exception from it reaches the caller
			// unwrapped rather than as SyneLioFdmshealthcareException.
			this.RTKCheck();
			try
			{
				this.obj.Y();
			}
			catch (ru ex)
			{
				throw new SyneLioFdmshealthcareException(ex);
			}
		}
		
		/// <summary>
		///   Performs an AVS and CVV check without authorizing or settling the transaction.
		/// </summary>
		public void  AVSAndCVVOnly()
		{
			this.RTKCheck();
			try
			{
				// Runs the inner object's C() operation; errors are wrapped the same way as in
				// Authorize.
				this.obj.C();
			}
			catch (ru ex)
			{
				throw new SyneLioFdmshealthcareException(ex);
			}
		}
		
		/// <summary>
		///   The component verifies an FDMS card and returns the Available balance.
		/// </summary>
		public void  BalanceInquiry()
		{
			this.RTKCheck();
			try
			{
				// Runs the inner object's Q() operation; errors are wrapped the same way as in
				// Authorize.
				this.obj.Q();
			}
			catch (ru ex)
			{
				throw new SyneLioFdmshealthcareException(ex);
			}
		}
		
		/// <summary>
		///   Sets or retrieves a configuration setting associated with Fdmshealthcare.
		/// </summary>
		public string Config(string configurationString)
		{
			// The four exact, case-sensitive names are answered here without calling RTKCheck or
			// the inner object. Every other string, including null, goes through RTKCheck and is
			// handed to the inner object's j, whose result is returned.
			if (configurationString == "NodeID")
				return tW.n(); else if (configurationString == "BuildInfo")
				return "16.0.8479"; else if (configurationString == "MajorVersion")
				return "16"; else if (configurationString == "LicenseInfo")
				return nt.F(15, typeof(Fdmshealthcare), rtk, ""); else
			{
				// A setting that starts with UseFIPSCompliantAPI, ignoring leading spaces and
				// case, and contains '=' calls nt.U(rtk) first. For example, "
				// usefipscompliantapi=true" triggers it, while "UseFIPSCompliantAPI" with no '='
				// does not.
				if (configurationString != null && configurationString.TrimStart()
					.StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase)
					 && configurationString.IndexOf('=') > 0)
				{
					nt.U(rtk);
				}
				this.RTKCheck();
				try
				{
					return this.obj.j(configurationString);
				}
				catch (ru ex)
				{
					throw new SyneLioFdmshealthcareException(ex);
				}
			}
		}
		
		
		/// <summary>
		///   Gets additional information about the batch.
		/// </summary>
		public string GetDetailAggregate()
		{
			this.RTKCheck();
			try
			{
				// The inner object's SD() supplies the returned string; errors are wrapped as in
				// the other operations.
				return this.obj.SD();
			}
			catch (ru ex)
			{
				throw new SyneLioFdmshealthcareException(ex);
			}
		}
		
		/// <summary>
		///   Interrupt the currently-executing operation.
		/// </summary>
		public void  Interrupt()
		{
			this.RTKCheck();
			try
			{
				// This also calls RTKCheck first, so an interrupt can be the call that first
				// passes the key.
				this.obj.j();
			}
			catch (ru ex)
			{
				throw new SyneLioFdmshealthcareException(ex);
			}
		}
		
		/// <summary>
		///   Resets the component to its initial state.
		/// </summary>
		public void  Reset()
		{
			this.RTKCheck();
			try
			{
				// Calls the inner object's z() after RTKCheck. Any effect on properties set
				// through this class is decided by the inner object.
				this.obj.z();
			}
			catch (ru ex)
			{
				throw new SyneLioFdmshealthcareException(ex);
			}
		}
		
		/// <summary>
		///   Reverses the full amount of a previous authorization.
		/// </summary>
		public void  ReverseFullAuth(string transactionId, string validationCode, string approvalCode)
		{
			this.RTKCheck();
			try
			{
				// The three strings are passed to the inner object's d in the order received, with
				// no checks here.
				this.obj.d(transactionId, validationCode, approvalCode);
			}
			catch (ru ex)
			{
				throw new SyneLioFdmshealthcareException(ex);
			}
		}
		
		/// <summary>
		///   Reverses the difference between the original authorization amount and the new amount.
		/// </summary>
		public void  ReversePartialAuth(string transactionId, string validationCode, string approvalCode)
		{
			this.RTKCheck();
			try
			{
				// Same argument order as ReverseFullAuth, but passed to the inner object's w
				// instead.
				this.obj.w(transactionId, validationCode, approvalCode);
			}
			catch (ru ex)
			{
				throw new SyneLioFdmshealthcareException(ex);
			}
		}
	}
}
