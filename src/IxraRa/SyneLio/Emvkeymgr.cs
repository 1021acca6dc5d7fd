/*
 * Wraps a calvirix.ZG instance in a designer-friendly Component that exposes EMV public key
 * settings, eight events and three operations. The constructor builds ZG with the component and a
 * shared lock object and pushes initial property values into it. It then licenses the instance in
 * one of three ways. Afterwards every property forwards to ZG and rethrows calvirix.ru failures as
 * SyneLioEmvkeymgrException. The public Fire methods raise the events: they fill event args,
 * optionally marshal the handler call to the InvokeThrough SynchronizationContext, and route
 * handler exceptions to OnError and back to ZG. CheckForUpdate, GetKeyInfo and most Config calls
 * first pass the once-per-instance key check in RTKCheck.
 */
namespace IxraRa.SyneLio {
using System;
using System.ComponentModel;
using System.Threading;

    /// <summary>
    /// LicenseManager.Validate in the constructor reads this attribute to obtain an
    /// EmvkeymgrExtraValues provider; DefaultEvent makes OnStatus the event a designer opens by
    /// default.
    /// </summary>
    [System.ComponentModel.LicenseProviderAttribute(typeof(EmvkeymgrExtraValues))]
	[System.ComponentModel.DefaultEventAttribute("OnStatus")]
	public class Emvkeymgr : System.ComponentModel.Component, calvirix.WKE, calvirix.vi
	{
        /// <summary>
        /// Key passed to both LicenseManager.LockContext and UnlockContext in the constructor;
        /// LicenseManager only unlocks with the same object that locked it, so one static instance
        /// is kept rather than a new object per call.
        /// </summary>
        private static readonly object licenseManagerLock = new object();

        /// <summary>
        /// Each event has its own handler type; its args class carries that event's data plus the
        /// Charset that every Fire method copies from obj before calling handlers.
        /// </summary>
        public delegate void OnConnectedHandler(object sender, EmvkeymgrConnectedEventArgs e);
        public delegate void OnDataPacketInHandler(object sender, EmvkeymgrDataPacketInEventArgs e);
        public delegate void OnDataPacketOutHandler(object sender, EmvkeymgrDataPacketOutEventArgs e);
        public delegate void OnDisconnectedHandler(object sender, EmvkeymgrDisconnectedEventArgs e);
        public delegate void OnErrorHandler(object sender, EmvkeymgrErrorEventArgs e);
        public delegate void OnSSLServerAuthenticationHandler(object sender, EmvkeymgrSSLServerAuthenticationEventArgs e);
        public delegate void OnSSLStatusHandler(object sender, EmvkeymgrSSLStatusEventArgs e);
        public delegate void OnStatusHandler(object sender, EmvkeymgrStatusEventArgs e);

        /// <summary>
        /// Wrapped engine created in the constructor; every property, method and Fire method goes
        /// through it, and MyDispose disposes it.
        /// </summary>
        private calvirix.ZG obj;
		/// <summary>
		/// Shared between obj, which receives it at construction, and InvokeEvent, which holds it
		/// while a marshalled handler runs, so only one marshalled event is in flight per
		/// component.
		/// </summary>
		private object syncObj;

        // Variables for runtime licensing.
        private string rtk;
        /// <summary>
        /// License returned by LicenseManager.Validate on the plain validation path; it stays null
        /// on the runtime-key and HTTP-context paths and is released in MyDispose.
        /// </summary>
        private System.ComponentModel.License lob;

		private static object httpCtx = null;
		/// <summary>
		/// Returns httpCtx when set, otherwise GetHttpContextBase's result, and turns any exception
		/// into null; the constructor treats a non-null result as the signal for the locked-context
		/// licensing branch.
		/// </summary>
		private static object GetHttpContext()
		{
			try
			{
				return httpCtx != null ? httpCtx : GetHttpContextBase();
			}
			catch(Exception e)
			{
				return null;
			}
		}

		/// <summary>
		/// Returns null, so a non-null context can only come from httpCtx.
		/// </summary>
		private static object GetHttpContextBase()
		{
				return null;
		}
		
		/// <summary>
		/// Backing field of InvokeThrough; while it is null, handlers run on whichever thread
		/// called the Fire method.
		/// </summary>
		private System.Threading.SynchronizationContext invoker;

		///<summary>
		///This is a constructor with default values.
		///</summary>
		public Emvkeymgr() : this(null, null)
		{
		}

		public Emvkeymgr(String rtk) : this(null, rtk)
        {
        }

		public Emvkeymgr(IContainer container) : this(container, null)
		{
		}

        /// <summary>
        /// Set by RTKCheck only after calvirix.nt.l returns, so later calls skip the check; if the
        /// check throws, the flag stays false and the next call retries it.
        /// </summary>
        private bool rtk_pass = false;
        /// <summary>
        /// Main constructor; the three overloads forward here with null for missing arguments. It
        /// registers with the container first, then creates and seeds obj, then licenses, so a
        /// licensing failure happens after the component is already in the container.
        /// </summary>
        public Emvkeymgr(IContainer container, String rtk)
		{
			if(container != null)
				container.Add(this);

			try
			{
				syncObj = new object();
				// ZG needs syncObj, so it is created first. From ApplicationId onward the calls
				// below use the same obj members the property setters use. They seed ApplicationId
				// to its DefaultValue, the string properties to empty, KeyFileSize and
				// SequenceNumber to 0, Timeout to 30 and URL to the value in its DefaultValue
				// attribute.
				obj = new calvirix.ZG(this, syncObj);


				((calvirix.rP)obj).V("SyneLio");
                ((calvirix.rP)obj).E("8479");
                ((calvirix.Za)obj).F("NSOFTDIRECTPXML");
                obj.C("");
                ((calvirix.Za)obj).h("");
                ((calvirix.Za)obj).T("");
                obj.E("");
                obj.n("");
                obj.F(0);
                obj.M("");
                obj.L("");
                obj.DD("");
                obj.u(0);
                obj.L(0);
                obj.vF(0);
                obj.QV("");
                // Same member the Timeout setter uses, matching its DefaultValue of 30.
                obj.z(30);
                obj.Qp("");
                obj.o("");
                // Same member the URL setter uses, matching the URL property's DefaultValue.
                obj.hO("https://staging1.datawire.net/sd/");
                obj.h("");
            }
            catch(calvirix.ru ce)
            {
            }

			// An explicit runtime key wins. Otherwise, when an HTTP context is found at runtime,
			// validation runs under a locked temporary LicenseContext. In every other case the
			// standard LicenseManager.Validate is used.
			if (rtk != null)
            {
                // Stored before RTKCheck because RTKCheck passes this.rtk to calvirix.nt.l.
                this.rtk = rtk;
            	RTKCheck(); 
			}
			else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
			{
            	// CurrentContext is process-wide, so the swap below is serialized with any other
            	// code that locks the same type.
            	lock (typeof(LicenseManager))
                {
					// Saved so the finally block can restore it whatever Validate does.
					LicenseContext currContext = LicenseManager.CurrentContext;
					try
					{
						LicenseManager.CurrentContext = new calvirix.nb();
						// Locking keeps other code from replacing CurrentContext while Validate
						// runs under the calvirix.nb context.
						LicenseManager.LockContext(licenseManagerLock);
					    // On this path any exception from Validate is swallowed and its License
					    // result is dropped, so lob stays null.
					    LicenseManager.Validate(typeof(Emvkeymgr), this);
					}
					catch (System.Exception)
					{
			   		}
					finally
					{
						// Unlock must come first: LicenseManager refuses to set CurrentContext
						// while the context is locked, so the reverse order would throw and leave
						// the calvirix.nb context installed and locked.
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = currContext;
					}
				}
			}
			else
			{
            	// LicenseManager.Validate throws LicenseException when the provider grants no
            	// license, so on this path construction fails rather than yielding an unlicensed
            	// instance.
            	lob = LicenseManager.Validate(typeof(Emvkeymgr), this);
			}
		}


		///<summary>
		///Information about the component. Click to visit the product web page.
		///</summary>
		[ParenthesizePropertyName(true), Description("Information about the component. Click to visit the product web page."), DefaultValue("Checkout Toolkit 2016 - www.toolkit-vendor.example"), Editor("IxraRa.SyneLio.AboutEmvkeymgrTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public String About
		{
			get
			{
				return "Checkout Toolkit 2016 [Build 8479]";
			}

			// Assignments are discarded, so About always reads the fixed build text.
			set
			{
			}
		}
		
		///<summary>
		///Runtime license key (derived automatically from the development license).
		///</summary>
		[Description("Runtime license key (derived automatically from the development license)."), DefaultValue(""), Category("EMVKeyMgr"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(false)] 
        public String RuntimeLicense
		{		
		    // A cached non-empty key is returned as is. Otherwise calvirix.nt.h is called with 35,
		    // the same number used with nt.l and nt.F, and this type. The result is cached in rtk,
		    // and "" is returned instead of null. Any exception is swallowed.
		    get 
			{
                if (rtk != null && rtk.Length > 0) return rtk;

                try
                {
                    int sf = 0;
                    rtk = calvirix.nt.h(35, typeof(Emvkeymgr), ref sf);
                }
                catch (System.Exception ex)
                {
                }
                return rtk != null ? rtk : "";
            }
            
			// Only non-empty values replace rtk, so null or "" leave the key unchanged. "-" is
			// non-empty, so it is stored first and then cleared by the next line, after which the
			// getter derives a key again.
			set 
			{
                if (value != null && value.Length > 0)
                {
                    rtk = value;
                }

                if (value == "-") rtk = null; // design time remove
			}
		}

        /// <summary>
        /// Checks rtk with calvirix.nt.l at most once per instance. It is called by the constructor
        /// when a key is given, and by CheckForUpdate, GetKeyInfo and Config before they reach obj.
        /// </summary>
        private void RTKCheck()
        {
            if (!rtk_pass)
            {
                calvirix.nt.l(35, typeof(Emvkeymgr), rtk);
                rtk_pass = true;
            }
        }

        /// <summary>
        /// The License is released and nulled, so a second call skips it. obj is disposed but keeps
        /// its reference.
        /// </summary>
        private void MyDispose()
		{
            if (lob != null)
            {
                lob.Dispose();
                lob = null;
            }

            if(obj != null) obj.Dispose();
		}

		/// <summary>
		/// MyDispose runs whether disposing is true or false. The finally ensures base.Dispose,
		/// which removes the component from its container, still runs if MyDispose throws.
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
		///<summary>
		///This event is fired immediately after a connection completes (or fails).
		///</summary>
		[Description("This event is fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, String description)
		{
			// With no handler attached nothing is done, not even the Charset lookup.
			if(OnConnected != null)
			{
				EmvkeymgrConnectedEventArgs e = new EmvkeymgrConnectedEventArgs();
				// Charset is read from obj at fire time, so handlers see the setting current when
				// the event is raised.
				e.Charset = ((calvirix.rP)obj).Z();
				e._StatusCode = statusCode;
				e._Description = description;
				try
				{
					// Marshals only when InvokeThrough is set and the caller is on a different
					// SynchronizationContext. Posting to the caller's own context and then
					// waiting, as InvokeEvent does, could keep the handler from ever running, so
					// that case runs inline.
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current))
					{
						InvokeEvent(OnConnected, e);
					}
					else
						OnConnected(this, e);
				}
				catch (System.Exception ex)
				{
					// Handler exceptions, including those rethrown by InvokeEvent, are wrapped
					// with code -1 and a message naming the event, reported through OnError, then
					// handed to obj.
					calvirix.ru iex = new calvirix.ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
					ReportEventError(iex);
					((calvirix.rP)obj).Q(iex);
				}
			}
		}

		///<summary>
		///Fired when receiving a data packet from the transaction server.
		///</summary>
		[Description("Fired when receiving a data packet from the transaction server.")]
		public event OnDataPacketInHandler OnDataPacketIn;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketIn(byte[] dataPacket)
		{
			if(OnDataPacketIn != null)
			{
				EmvkeymgrDataPacketInEventArgs e = new EmvkeymgrDataPacketInEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._DataPacketB = dataPacket;
				try
				{
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current))
					{
						InvokeEvent(OnDataPacketIn, e);
					}
					else
						OnDataPacketIn(this, e);
				}
				catch (System.Exception ex)
				{
					calvirix.ru iex = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
					ReportEventError(iex);
					((calvirix.rP)obj).Q(iex);
				}
			}
		}

		///<summary>
		///Fired when sending a data packet to the transaction server.
		///</summary>
		[Description("Fired when sending a data packet to the transaction server.")]
		public event OnDataPacketOutHandler OnDataPacketOut;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketOut(byte[] dataPacket)
		{
			if(OnDataPacketOut != null)
			{
				EmvkeymgrDataPacketOutEventArgs e = new EmvkeymgrDataPacketOutEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._DataPacketB = dataPacket;
				try
				{
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current))
					{
						InvokeEvent(OnDataPacketOut, e);
					}
					else
						OnDataPacketOut(this, e);
				}
				catch (System.Exception ex)
				{
					calvirix.ru iex = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
					ReportEventError(iex);
					((calvirix.rP)obj).Q(iex);
				}
			}
		}

		///<summary>
		///This event is fired when a connection is closed.
		///</summary>
		[Description("This event is fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, String description)
		{
			if(OnDisconnected != null)
			{
				EmvkeymgrDisconnectedEventArgs e = new EmvkeymgrDisconnectedEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._StatusCode = statusCode;
				e._Description = description;
				try
				{
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current))
					{
						InvokeEvent(OnDisconnected, e);
					}
					else
						OnDisconnected(this, e);
				}
				catch (System.Exception ex)
				{
					calvirix.ru iex = new calvirix.ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
					ReportEventError(iex);
					((calvirix.rP)obj).Q(iex);
				}
			}
		}

		///<summary>
		///Information about errors during data delivery.
		///</summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, String description)
		{
			if(OnError != null)
			{
				EmvkeymgrErrorEventArgs e = new EmvkeymgrErrorEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._ErrorCode = errorCode;
				e._Description = description;
				try
				{
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current))
					{
						InvokeEvent(OnError, e);
					}
					else
						OnError(this, e);
				}
				catch (System.Exception ex)
				{
					// Unlike the other Fire methods, ReportEventError is not called here, since it
					// would invoke OnError again, the very handler that just threw.
					calvirix.ru iex = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((calvirix.rP)obj).Q(iex);
				}
			}
		}

		///<summary>
		///Fired after the server presents its certificate to the client.
		///</summary>
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, String certSubject, String certIssuer, String status, bool[] accept)
		{
			if(OnSSLServerAuthentication != null)
			{
				EmvkeymgrSSLServerAuthenticationEventArgs e = new EmvkeymgrSSLServerAuthenticationEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];
				try
				{
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current))
					{
						InvokeEvent(OnSSLServerAuthentication, e);
					}
					else
						OnSSLServerAuthentication(this, e);
				}
				catch (System.Exception ex)
				{
					calvirix.ru iex = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					ReportEventError(iex);
					((calvirix.rP)obj).Q(iex);
				}
				// Copied back even when the handler threw, so the caller sees the handler's last
				// Accept value. For example, accept {false} with a handler setting Accept to true
				// leaves accept[0] true.
				accept[0] = e._Accept;
			}
		}

		///<summary>
		///Shows the progress of the secure connection.
		///</summary>
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(String message)
		{
			if(OnSSLStatus != null)
			{
				EmvkeymgrSSLStatusEventArgs e = new EmvkeymgrSSLStatusEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._Message = message;
				try
				{
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current))
					{
						InvokeEvent(OnSSLStatus, e);
					}
					else
						OnSSLStatus(this, e);
				}
				catch (System.Exception ex)
				{
					calvirix.ru iex = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(iex);
					((calvirix.rP)obj).Q(iex);
				}
			}
		}

		///<summary>
		///Shows the progress of the FDMS/Datawire connection.
		///</summary>
		[Description("Shows the progress of the FDMS/Datawire connection.")]
		public event OnStatusHandler OnStatus;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStatus(String message)
		{
			if(OnStatus != null)
			{
				EmvkeymgrStatusEventArgs e = new EmvkeymgrStatusEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._Message = message;
				try
				{
					if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current))
					{
						InvokeEvent(OnStatus, e);
					}
					else
						OnStatus(this, e);
				}
				catch (System.Exception ex)
				{
					calvirix.ru iex = new calvirix.ru(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message);
					ReportEventError(iex);
					((calvirix.rP)obj).Q(iex);
				}
			}
		}

		/// <summary>
		/// Calls OnError directly on the current thread, bypassing InvokeThrough, and leaves
		/// Charset unset; ErrorCode and Description are taken from ce.
		/// </summary>
		private void ReportEventError(calvirix.ru ce) 
        {
            if(OnError != null)
			{
				EmvkeymgrErrorEventArgs e = new EmvkeymgrErrorEventArgs();
                e._ErrorCode = ce.u();
				e._Description = ce.F();
				OnError(this, e);
			}
        }

		/// <summary>
		///If set to a valid Control, all event calls are synchronized through it.
		/// <para>(This applies only to events that involve GUI calls, and have a signature including EventArgs.)</para>
		/// </summary>
		[Description("If set to a valid Control, all event calls are synchronized through it."), DefaultValue(null), Browsable(true)]
		public System.Threading.SynchronizationContext InvokeThrough
		{
			get
			{
				return invoker;
			}

			// Setting null makes all events fire inline on the raising thread again.
			set
			{
			    invoker = value;
			}
		}

		/// <summary>
		/// Post is asynchronous, so this method turns it into a blocking call. It posts the
		/// handler, waits for a completion flag, then rethrows any handler failure on the calling
		/// thread.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
		{
			lock (syncObj)
			{
				// Both locals are captured by the posted lambda and written on the target context.
				bool finished = false;
				Exception error = null;
				invoker.Post((obj) =>
				{
					try
					{
						// The sender passed is this component, as in the inline path.
						onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
					}
					catch (Exception ex)
					{
						// DynamicInvoke wraps handler exceptions in TargetInvocationException, so
						// the inner exception is kept and the caller sees the handler's own
						// exception.
						error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
					}
					finally
					{
						// Set in finally so the wait loop below also ends when the handler throws.
						finished = true;
					}
				}, null);
            
				// The caller blocks here, repeatedly calling calvirix.rL.L with syncObj and 10,
				// until the posted callback sets finished.
				while (!finished)
				{
					calvirix.rL.L(syncObj, 10);
				}
				// Rethrowing here lets the Fire method's catch wrap and report the handler's
				// error.
				if (error != null) throw error;
			}
		}

		///<summary>
		///Gets or sets an object that can be used to synchronize access to this component.
		///</summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component."), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Object SyncRoot
		{
			// The getter and setter go through different obj members.
			get
			{
				return ((calvirix.rP)obj).R();
			}

			set
			{
				obj.I(value);
			}
		}

		// PROPERTIES

		///<summary>
		///Identifies the merchant application to the Datawire System.
		///</summary>
		[Description("Identifies the merchant application to the Datawire System."), DefaultValue("NSOFTDIRECTPXML"), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public String ApplicationId
		{
			// Like every property below, this forwards get and set to obj, sometimes through an
			// interface cast. It rethrows calvirix.ru as SyneLioEmvkeymgrException, and other
			// exception types pass through unchanged.
			get
			{
				try
				{
					return ((calvirix.Za)obj).h();
				}
				catch(calvirix.ru ex)
				{
					// The original calvirix.ru is passed into the new exception rather than
					// discarded.
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					((calvirix.Za)obj).F(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///Merchant configuration property, assigned by Paymentech.
		///</summary>
		[Description("Merchant configuration property, assigned by Paymentech."), DefaultValue(""), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public String ClientNumber
		{
			get
			{
				try
				{
					return obj.h();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					obj.C(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///Identifies the merchant to the Datawire System.
		///</summary>
		[Description("Identifies the merchant to the Datawire System."), DefaultValue(""), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public String DatawireId
		{
			get
			{
				try
				{
					return ((calvirix.Za)obj).d();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					((calvirix.Za)obj).h(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///The Id assigned by FDMS to identify the merchant or group of merchants.
		///</summary>
		[Description("The Id assigned by FDMS to identify the merchant or group of merchants."), DefaultValue(""), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public String GroupId
		{
			get
			{
				try
				{
					return ((calvirix.Za)obj).i();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					((calvirix.Za)obj).T(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///A collection of public key details.
		///</summary>
		[Description("A collection of public key details."), Category("EMVKeyMgr"), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public KeyDetailsList KeyDetails 
		{
			get
			{
				try
				{
					// A new KeyDetailsList is built on every read, so two reads return different
					// objects; the property has no setter.
					return new KeyDetailsList(obj.J(), false);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///The CRC-16 checksum of the EMV public key.
		///</summary>
		[Description("The CRC-16 checksum of the EMV public key."), DefaultValue(""), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public String KeyFileCRC
		{
			get
			{
				try
				{
					return obj.E();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					obj.E(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///The creation date of the EMV public key.
		///</summary>
		[Description("The creation date of the EMV public key."), DefaultValue(""), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public String KeyFileDate
		{
			get
			{
				try
				{
					return obj.n();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					obj.n(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///The total size of the EMV public key file in bytes.
		///</summary>
		[Description("The total size of the EMV public key file in bytes."), DefaultValue(0), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public int KeyFileSize
		{
			get
			{
				try
				{
					return obj.F();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					obj.F(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///A unique Id used to identify the merchant.
		///</summary>
		[Description("A unique Id used to identify the merchant."), DefaultValue(""), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public String MerchantId
		{
			get
			{
				try
				{
					return obj.RX();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					obj.M(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///Used to identify a unique terminal within a merchant location.
		///</summary>
		[Description("Used to identify a unique terminal within a merchant location."), DefaultValue(""), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public String MerchantTerminalNumber
		{
			get
			{
				try
				{
					return ((calvirix.Za)obj).s();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					obj.L(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///Password for authentication with the NetConnect Server .
		///</summary>
		[Description("Password for authentication with the NetConnect Server ."), DefaultValue(""), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public String Password
		{
			get
			{
				try
				{
					return obj.i();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					obj.DD(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///The processing platform.
		///</summary>
		[Description("The processing platform."), DefaultValue(EmvkeymgrPlatforms.kpFDMSRapidConnect), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public EmvkeymgrPlatforms Platform
		{
			get
			{
				try
				{
					// Enum casts are not range-checked, so an int from obj outside
					// EmvkeymgrPlatforms comes back as an undefined enum value.
					return (EmvkeymgrPlatforms) obj.L();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					// The enum is passed to obj as its underlying int.
					obj.u((int)value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///This property includes a set of properties related to proxy access.
		///</summary>
		[Description("This property includes a set of properties related to proxy access."), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
		public Proxy Proxy
		{
			get
			{
				try
				{
					// A null from obj yields a null Proxy; otherwise a new Proxy wrapper is made
					// per read.
					calvirix.tC tmp = obj.oJ();
					return tmp != null ? new Proxy(tmp) : null;
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					// null is forwarded as null; a non-null Proxy is unwrapped to the type obj
					// expects.
					obj.hm(value != null ? value.Unwrap() : null);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy()
		{
			// Designers call ShouldSerializeProxy by naming convention. It reads the getter, so
			// the property is serialized only when obj holds a proxy, and a calvirix.ru there
			// surfaces as SyneLioEmvkeymgrException.
			return this.Proxy != null;
		}

		///<summary>
		///Sequence number of the transaction.
		///</summary>
		[Description("Sequence number of the transaction."), DefaultValue(0), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public int SequenceNumber
		{
			get
			{
				try
				{
					return obj.C();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					// An int overload of obj.L, separate from the string overload that
					// MerchantTerminalNumber's setter uses.
					obj.L(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
		///</summary>
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate."), Category("EMVKeyMgr"), Browsable(true), Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
		public Certificate SSLAcceptServerCert
		{
			get
			{
				try
				{
					// Same null-preserving wrap as Proxy; a new Certificate is made per read.
					calvirix.mX tmp = obj.Ce();
					return tmp != null ? new Certificate(tmp) : null;
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					obj.vB(value != null ? value.Unwrap() : null);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert()
		{
			// The certificate is serialized only when one is set.
			return this.SSLAcceptServerCert != null;
		}

		///<summary>
		///The certificate to be used during SSL negotiation.
		///</summary>
		[Description("The certificate to be used during SSL negotiation."), Category("EMVKeyMgr"), Browsable(true), Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
		public Certificate SSLCert
		{
			get
			{
				try
				{
					// Same null-preserving wrap as SSLAcceptServerCert.
					calvirix.mX tmp = obj.CI();
					return tmp != null ? new Certificate(tmp) : null;
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					obj.vM(value != null ? value.Unwrap() : null);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert()
		{
			// The certificate is serialized only when one is set.
			return this.SSLCert != null;
		}

		///<summary>
		///This specifies the SSL/TLS implementation to use.
		///</summary>
		[Description("This specifies the SSL/TLS implementation to use."), DefaultValue(EmvkeymgrSSLProviders.sslpAutomatic), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public EmvkeymgrSSLProviders SSLProvider
		{
			get
			{
				try
				{
					// Like Platform, the cast does not reject ints outside EmvkeymgrSSLProviders.
					return (EmvkeymgrSSLProviders) obj.CJ();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					obj.vF((int)value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///The server certificate for the last established connection.
		///</summary>
		[Description("The server certificate for the last established connection."), Category("EMVKeyMgr"), Browsable(true), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
		public Certificate SSLServerCert
		{
			get
			{
				try
				{
					// Read-only; the value comes from obj for the last connection.
					calvirix.mX tmp = obj.CU();
					return tmp != null ? new Certificate(tmp) : null;
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert()
		{
			// Returns false, so the designer never writes this runtime value despite its Content
			// visibility.
			return false;
		}

		///<summary>
		///The merchant assigned System Trace Audit Number(STAN).
		///</summary>
		[Description("The merchant assigned System Trace Audit Number(STAN)."), DefaultValue(""), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public String STAN
		{
			get
			{
				try
				{
					return obj.B();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					obj.QV(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///A timeout for the component.
		///</summary>
		[Description("A timeout for the component."), DefaultValue(30), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public int Timeout
		{
			get
			{
				try
				{
					// Read through the calvirix.ty view of obj, while the setter calls obj
					// directly.
					return ((calvirix.ty)obj).B();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					obj.z(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///Third Party Processor Identifier assigned by FDMS.
		///</summary>
		[Description("Third Party Processor Identifier assigned by FDMS."), DefaultValue(""), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public String TPPID
		{
			get
			{
				try
				{
					return obj.RY();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					obj.Qp(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///Uniquely identifies the transaction.
		///</summary>
		[Description("Uniquely identifies the transaction."), DefaultValue(""), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public String TransactionNumber
		{
			get
			{
				try
				{
					// Read through the calvirix.ZK view of obj.
					return ((calvirix.ZK)obj).k();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					obj.o(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///Whether updated public key information is available.
		///</summary>
		[Description("Whether updated public key information is available."), DefaultValue(false), Category("EMVKeyMgr"), ReadOnly(true), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public bool UpdateAvailable
		{
			get
			{
				try
				{
					// Read-only and hidden from serialization. It uses the parameterless u,
					// distinct from the u(int) that the Platform setter calls.
					return obj.u();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///Location of the server to which requests are sent.
		///</summary>
		[Description("Location of the server to which requests are sent."), DefaultValue("https://staging1.datawire.net/sd/"), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public String URL
		{
			get
			{
				try
				{
					return obj.ot();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					obj.hO(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		///<summary>
		///UserId for authentication with the NetConnect Server .
		///</summary>
		[Description("UserId for authentication with the NetConnect Server ."), DefaultValue(""), Category("EMVKeyMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
		public String UserId
		{
			get
			{
				try
				{
					return obj.s();
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}

			set
			{
				try
				{
					obj.h(value);
				}
				catch(calvirix.ru ex)
				{
					throw new SyneLioEmvkeymgrException(ex);
				}
			}
		}

		// METHODS

		public void CheckForUpdate()
		{
			// RTKCheck sits outside the try, so its failures reach the caller without being
			// rewrapped.
			RTKCheck();
			try
			{
				obj.WG();
			}
			catch(calvirix.ru ex)
			{
				throw new SyneLioEmvkeymgrException(ex);
			}
		}

		public String Config(String configurationString)
		{
			// These exact, case-sensitive keys are answered locally, before RTKCheck and without
			// touching obj.
			if (configurationString == "NodeID")
				return calvirix.tW.n();
			if (configurationString == "BuildInfo")
				return "16.0.8479";
			if (configurationString == "MajorVersion")
				return "16";
			// rtk is passed as it is, which may be null when no key was supplied or derived.
			if (configurationString == "LicenseInfo")
				return calvirix.nt.F(35, typeof(Emvkeymgr), rtk, "");
			// TrimStart with an empty array trims leading whitespace. The prefix test ignores case
			// and requires an '=' after the first character. For example, "
			// usefipscompliantapi=true" matches, but "UseFIPSCompliantAPI" alone fails the '='
			// test.
			if (configurationString != null && configurationString.TrimStart(new char[]{}).StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
            {
			    // After nt.U the string still falls through to RTKCheck and obj.j, so obj receives
			    // the setting as well.
			    calvirix.nt.U(rtk);
			}

			RTKCheck();

			try
			{
				// Every other string, including null, goes to obj.j, whose result is returned.
				return obj.j(configurationString);
			}
			catch(calvirix.ru ex)
			{
				throw new SyneLioEmvkeymgrException(ex);
			}
		}

		public void GetKeyInfo()
		{
			// As in CheckForUpdate, the key check runs before the try, so its failures are not
			// rewrapped.
			RTKCheck();
			try
			{
				obj.Z();
			}
			catch(calvirix.ru ex)
			{
				throw new SyneLioEmvkeymgrException(ex);
			}
		}
	}
}
