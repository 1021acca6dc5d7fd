using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;

namespace IxraRa.SyneLio
{
	/// <summary>
	///   The Fdmsdebit component is used to submit debit card transactions.
	/// </summary>
	/// <remarks>
	///   <para>
	///   The Fdmsdebit component is used to authorize debit card transactions. Many point of sale (POS) applications
	///   allow customers to pay for goods and services using debit cards. Typically, the POS terminal or PIN pad
	///   (optional) accepts a swiped card and an entered PIN, and encrypts it. The POS then forwards this
	///   information to Datawire's software using the port 7878. Datawire's software (i.e. the sd/5.0 service)
	///   receives the transaction, and subsequently forwards the transaction to  FDMS through the "direct"
	///   service path over an SSL connection. The response from FDMS is ultimately returned to the POS through
	///   the same path in reverse. Datawire's software acts as a proxy, and does not modify the
	///   transaction.
	///   </para>
	/// </remarks>
	[DefaultEvent("OnStatus")]
	[LicenseProvider(typeof(FdmsdebitExtraValues))]
	public class Fdmsdebit :
	System.ComponentModel.Component, calvirix.WKP, calvirix.vi
	{		
        private readonly static object licenseManagerLock = new object();
        private static object httpCtx = null;
        private static object GetHttpContext()
        {
          try
          {
            return httpCtx ?? GetHttpContextBase();
          }
          catch (Exception)
          {
            return null;
          }
        }
        private static object GetHttpContextBase()
        {
          return null;
        }

		//Internal instance of the Toolkit.
        private calvirix.ZE obj;
		private object syncObj;
		
		#region Constructors

        /// <summary>
        /// Creates a new instance of Fdmsdebit.
        /// </summary>
		public Fdmsdebit():this(null, null) {}

        /// <summary>
        /// Creates a new instance of Fdmsdebit.
        /// </summary>
        public Fdmsdebit(string rtk):this(null, rtk) {}

        /// <summary>
        /// Creates a new instance of Fdmsdebit.
        /// </summary>
		public Fdmsdebit(System.ComponentModel.IContainer container):this(container, null) {}
		
				private bool rtk_pass = false;

        /// <summary>
        /// Creates a new instance of Fdmsdebit.
        /// </summary>
		public Fdmsdebit(System.ComponentModel.IContainer container, string rtk)
		{
			if (container != null) container.Add(this);
			try{syncObj = new object(); obj = new calvirix.ZE(this, syncObj);
((calvirix.rP)obj).V("SyneLio");
((calvirix.rP)obj).E("8479");
((calvirix.Za)obj).F("NSOFTDIRECTPXML");
obj.E("");
obj.h("");
obj.k("");
obj.SX(0);
obj.R("");
obj.SK("");
obj.L("");
((calvirix.Zb)obj).n("");
obj.vF(0);
obj.z(30);
obj.w("");
obj.o("");
obj.hO("https://staging1.datawire.net/sd/");
}catch(calvirix.ru ){}

		  if (rtk != null)
		  {
        this.rtk = rtk;
        RTKCheck();
		  }
      else if (GetHttpContext() != null &&
        LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
      {
        lock (typeof(LicenseManager))
        {
          LicenseContext ctx = LicenseManager.CurrentContext;
          try
          {
            LicenseManager.CurrentContext = new calvirix.nb();
            LicenseManager.LockContext(licenseManagerLock);
            LicenseManager.Validate(typeof(Fdmsdebit), this);
          }
          catch (Exception)
          {
            // ignored
          }
          finally
          {
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = ctx;
          }
        }
      }
      else
        lob = LicenseManager.Validate(typeof(Fdmsdebit), this);
		}
        #endregion
		#region Properties

		/// <summary>
		///   Information about the component. Click to visit the product web page.
		/// </summary>
		/// <remarks>
		///   This property provides information about the supplier of the component.
		///   Clicking on the literal text will direct the user to the supplier's
		///   web page if the user's browser is running.
		/// </remarks>
		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("Contoso SDK 2016 - www.contoso.example")]
		[ParenthesizePropertyName(true)]
		[Editor("IxraRa.SyneLio.AboutFdmsdebitTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public string About 
		{
			get { return ("Contoso SDK 2016 [Build 8479]"); }
			set { }
		}
				
		/// <summary>
		///   Runtime license key (derived automatically from the development license).
		/// </summary>
		/// <remarks>
		///   Use this property to set the run-time license key for this component.
		///   Note that this key is derived automatically from the development license
		///   and is only used when a formal Runtime License has been issued by the supplier of
		///   the component.
		/// </remarks>
        [Category("FDMSDebit")]
        [Description("Runtime license key (derived automatically from the development license).")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
		    public string RuntimeLicense 
		    { 
			    get { if (rtk != null && rtk.Length > 0) return rtk;
              try {int c=0; rtk=calvirix.nt.h(11,typeof(Fdmsdebit),ref c);}catch(System.Exception){}
              return (rtk != null)? rtk : "";}
          set { if (value != null && value.Length > 0) {rtk = value;} if (value=="-") rtk=null; }
		    }
        string rtk;

    private void RTKCheck()
		{
      if (!rtk_pass)
      {
        calvirix.nt.l(11, typeof(Fdmsdebit), rtk);
        rtk_pass = true;
      }
		}
		#endregion

		// We have to implement Dispose() in this object, but we also need to
		// be able to call it on the super class without causing infinite recursion
		// (super classes have no way to know if they are being called through their
		// own Dispose() or from another in a hierarchy).  To get around this we use
		// MyDispose().
		private void MyDispose()
		{
			((IDisposable)lob)?.Dispose();
			lob = null;
			((IDisposable)obj)?.Dispose();		
      	}

        private System.ComponentModel.License lob;

		/// <summary>
		/// Overridden to cleanup.
		/// </summary>
		/// <param name="disposing"><b>True</b> if called from user code.</param>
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

        #region Events

        private OnConnectedHandler zr;
	    /// <summary>
        ///   This event is fired immediately after a connection completes (or fails).
        /// </summary>
        /// <remarks>
        ///   The event handler receives an argument of type <see cref="FdmsdebitConnectedEventArgs"/>
        ///   containing data relating to this event. Fields that concern errors in the connection
        ///   contain more detail (such as <c>StatusCode</c> and <c>Description</c>).
        /// </remarks>
        [Description("This event is fired immediately after a connection completes (or fails).")]
        public event OnConnectedHandler OnConnected
		{
            add {
        OnConnectedHandler _;
        OnConnectedHandler __ = zr;
        do {
          _ = __;
          OnConnectedHandler ___ = (OnConnectedHandler)Delegate.Combine(_, value);
          __ = Interlocked.CompareExchange<OnConnectedHandler>(ref zr, ___, _);
        } while (__ != _);
      }
	remove {
        OnConnectedHandler _;
        OnConnectedHandler __ = zr;
        do {
          _ = __;
          OnConnectedHandler ___ = (OnConnectedHandler)Delegate.Remove(_, value);
          __ = Interlocked.CompareExchange<OnConnectedHandler>(ref zr, ___, _);
        } while (__ != _);
      }
		}
		
    [EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description)
		{
			if( zr != null)
			{
				FdmsdebitConnectedEventArgs e = new FdmsdebitConnectedEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				
				e._StatusCode = statusCode;
				e._Description = description;
				try
				{
					if(invoker!=null && invoker!=SynchronizationContext.Current)
					{
						InvokeEvent(zr,e);
					}
					else
						zr(this,e);
				}
				catch (System.Exception ex)
				{
                    calvirix.ru c = new calvirix.ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
					ReportEventError(c);
                    ((calvirix.rP)obj).Q(c);
				}
			}
		}
	    private OnDataPacketInHandler zs;
	    /// <summary>
        ///   Fired when receiving a data packet from the transaction server.
        /// </summary>
        /// <remarks>
        ///   The event handler receives an argument of type <see cref="FdmsdebitDataPacketInEventArgs"/>
        ///   containing data relating to this event.
        /// </remarks>
        [Description("Fired when receiving a data packet from the transaction server.")]
        public event OnDataPacketInHandler OnDataPacketIn
		{
            add {
        OnDataPacketInHandler _;
        OnDataPacketInHandler __ = zs;
        do {
          _ = __;
          OnDataPacketInHandler ___ = (OnDataPacketInHandler)Delegate.Combine(_, value);
          __ = Interlocked.CompareExchange<OnDataPacketInHandler>(ref zs, ___, _);
        } while (__ != _);
      }
	remove {
        OnDataPacketInHandler _;
        OnDataPacketInHandler __ = zs;
        do {
          _ = __;
          OnDataPacketInHandler ___ = (OnDataPacketInHandler)Delegate.Remove(_, value);
          __ = Interlocked.CompareExchange<OnDataPacketInHandler>(ref zs, ___, _);
        } while (__ != _);
      }
		}
		
    [EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketIn(byte[] dataPacket)
		{
			if( zs != null)
			{
				FdmsdebitDataPacketInEventArgs e = new FdmsdebitDataPacketInEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				
				e._DataPacketB = dataPacket;
				try
				{
					if(invoker!=null && invoker!=SynchronizationContext.Current)
					{
						InvokeEvent(zs,e);
					}
					else
						zs(this,e);
				}
				catch (System.Exception ex)
				{
                    calvirix.ru c = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
					ReportEventError(c);
                    ((calvirix.rP)obj).Q(c);
				}
			}
		}
	    private OnDataPacketOutHandler zt;
	    /// <summary>
        ///   Fired when sending a data packet to the transaction server.
        /// </summary>
        /// <remarks>
        ///   The event handler receives an argument of type <see cref="FdmsdebitDataPacketOutEventArgs"/>
        ///   containing data relating to this event.
        /// </remarks>
        [Description("Fired when sending a data packet to the transaction server.")]
        public event OnDataPacketOutHandler OnDataPacketOut
		{
            add {
        OnDataPacketOutHandler _;
        OnDataPacketOutHandler __ = zt;
        do {
          _ = __;
          OnDataPacketOutHandler ___ = (OnDataPacketOutHandler)Delegate.Combine(_, value);
          __ = Interlocked.CompareExchange<OnDataPacketOutHandler>(ref zt, ___, _);
        } while (__ != _);
      }
	remove {
        OnDataPacketOutHandler _;
        OnDataPacketOutHandler __ = zt;
        do {
          _ = __;
          OnDataPacketOutHandler ___ = (OnDataPacketOutHandler)Delegate.Remove(_, value);
          __ = Interlocked.CompareExchange<OnDataPacketOutHandler>(ref zt, ___, _);
        } while (__ != _);
      }
		}
		
    [EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketOut(byte[] dataPacket)
		{
			if( zt != null)
			{
				FdmsdebitDataPacketOutEventArgs e = new FdmsdebitDataPacketOutEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				
				e._DataPacketB = dataPacket;
				try
				{
					if(invoker!=null && invoker!=SynchronizationContext.Current)
					{
						InvokeEvent(zt,e);
					}
					else
						zt(this,e);
				}
				catch (System.Exception ex)
				{
                    calvirix.ru c = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
					ReportEventError(c);
                    ((calvirix.rP)obj).Q(c);
				}
			}
		}

        private OnDisconnectedHandler zu;
	    /// <summary>
        ///   This event is fired when a connection is closed.
        /// </summary>
        /// <remarks>
        ///   The event handler receives an argument of type <see cref="FdmsdebitDisconnectedEventArgs"/>
        ///   containing data relating to this event.
        /// </remarks>
        [Description("This event is fired when a connection is closed.")]
        public event OnDisconnectedHandler OnDisconnected
		{
            add {
        OnDisconnectedHandler _;
        OnDisconnectedHandler __ = zu;
        do {
          _ = __;
          OnDisconnectedHandler ___ = (OnDisconnectedHandler)Delegate.Combine(_, value);
          __ = Interlocked.CompareExchange<OnDisconnectedHandler>(ref zu, ___, _);
        } while (__ != _);
      }
	remove {
        OnDisconnectedHandler _;
        OnDisconnectedHandler __ = zu;
        do {
          _ = __;
          OnDisconnectedHandler ___ = (OnDisconnectedHandler)Delegate.Remove(_, value);
          __ = Interlocked.CompareExchange<OnDisconnectedHandler>(ref zu, ___, _);
        } while (__ != _);
      }
		}
		
    [EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description)
		{
			if( zu != null)
			{
				FdmsdebitDisconnectedEventArgs e = new FdmsdebitDisconnectedEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				
				e._StatusCode = statusCode;
				e._Description = description;
				try
				{
					if(invoker!=null && invoker!=SynchronizationContext.Current)
					{
						InvokeEvent(zu,e);
					}
					else
						zu(this,e);
				}
				catch (System.Exception ex)
				{
                    calvirix.ru c = new calvirix.ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
					ReportEventError(c);
                    ((calvirix.rP)obj).Q(c);
				}
			}
		}

        private OnErrorHandler zv;
	    /// <summary>
        ///   Information about errors during data delivery.
        /// </summary>
        /// <remarks>
        ///   The event handler receives an argument of type <see cref="FdmsdebitErrorEventArgs"/>
        ///   containing data relating to this event.
        /// </remarks>
        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError
		{
            add {
        OnErrorHandler _;
        OnErrorHandler __ = zv;
        do {
          _ = __;
          OnErrorHandler ___ = (OnErrorHandler)Delegate.Combine(_, value);
          __ = Interlocked.CompareExchange<OnErrorHandler>(ref zv, ___, _);
        } while (__ != _);
      }
	remove {
        OnErrorHandler _;
        OnErrorHandler __ = zv;
        do {
          _ = __;
          OnErrorHandler ___ = (OnErrorHandler)Delegate.Remove(_, value);
          __ = Interlocked.CompareExchange<OnErrorHandler>(ref zv, ___, _);
        } while (__ != _);
      }
		}
		
    [EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description)
		{
			if( zv != null)
			{
				FdmsdebitErrorEventArgs e = new FdmsdebitErrorEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				
				e._ErrorCode = errorCode;
				e._Description = description;
				try
				{
					if(invoker!=null && invoker!=SynchronizationContext.Current)
					{
						InvokeEvent(zv,e);
					}
					else
						zv(this,e);
				}
				catch (System.Exception ex)
				{
                    calvirix.ru c = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
                    ((calvirix.rP)obj).Q(c);
				}
			}
		}

        private OnSSLServerAuthenticationHandler zw;
	    /// <summary>
        ///   Fired after the server presents its certificate to the client.
        /// </summary>
        /// <remarks>
        ///   This event allows the user to view information about the received server
        ///   certificate and decide whether to continue with the handshake process.
        ///   One of the tasks that should always be performed in an application
        ///   is the validation of the server's certificate (<i>certEncoded</i>).
        ///   Normally, applications should validate the subject name of the
        ///   certificate. The following code excerpt shows one way to do this:
        ///   <code>
        ///   public void Fdmsdebit_SSLServerAuthentication(object sender, FdmsdebitSSLServerAuthenticationEventArgs e)
        ///   {
        ///       Regex regCheckSubject = new Regex( "server.example" );
        ///       if( !regCheckSubject.IsMatch( e.CertSubject ) )
        ///           throw new Exception( "Server certificate subject doesn't match the expected" );
        ///   }
        ///   </code>
        ///   Another possible verification is ensuring that the certificate has been
        ///   issued by an "Authorized" Certificate Authority (CA). <i>certIssuer</i>
        ///   contains CA information that can be used when deciding whether to continue with the handshake.
        ///   When no exception is thrown from this event, the handshake continues.
        ///   If required, this event may be invoked multiple times during connect.
        /// </remarks>
        [Description("Fired after the server presents its certificate to the client.")]
        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication
		{
            add {
        OnSSLServerAuthenticationHandler _;
        OnSSLServerAuthenticationHandler __ = zw;
        do {
          _ = __;
          OnSSLServerAuthenticationHandler ___ = (OnSSLServerAuthenticationHandler)Delegate.Combine(_, value);
          __ = Interlocked.CompareExchange<OnSSLServerAuthenticationHandler>(ref zw, ___, _);
        } while (__ != _);
      }
	remove {
        OnSSLServerAuthenticationHandler _;
        OnSSLServerAuthenticationHandler __ = zw;
        do {
          _ = __;
          OnSSLServerAuthenticationHandler ___ = (OnSSLServerAuthenticationHandler)Delegate.Remove(_, value);
          __ = Interlocked.CompareExchange<OnSSLServerAuthenticationHandler>(ref zw, ___, _);
        } while (__ != _);
      }
		}
		
    [EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
		{
			if( zw != null)
			{
				FdmsdebitSSLServerAuthenticationEventArgs e = new FdmsdebitSSLServerAuthenticationEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];
				try
				{
					if(invoker!=null && invoker!=SynchronizationContext.Current)
					{
						InvokeEvent(zw,e);
					}
					else
						zw(this,e);
				}
				catch (System.Exception ex)
				{
                    calvirix.ru c = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					ReportEventError(c);
                    ((calvirix.rP)obj).Q(c);
				}
				accept[0] = e._Accept;
			}
		}

        private OnSSLStatusHandler zx;
	    /// <summary>
        ///   Shows the progress of the secure connection.
        /// </summary>
        /// <remarks>
        ///   The event handler receives an argument of type <see cref="FdmsdebitSSLStatusEventArgs"/>
        ///   containing data relating to this event.
        /// </remarks>
        [Description("Shows the progress of the secure connection.")]
        public event OnSSLStatusHandler OnSSLStatus
		{
            add {
        OnSSLStatusHandler _;
        OnSSLStatusHandler __ = zx;
        do {
          _ = __;
          OnSSLStatusHandler ___ = (OnSSLStatusHandler)Delegate.Combine(_, value);
          __ = Interlocked.CompareExchange<OnSSLStatusHandler>(ref zx, ___, _);
        } while (__ != _);
      }
	remove {
        OnSSLStatusHandler _;
        OnSSLStatusHandler __ = zx;
        do {
          _ = __;
          OnSSLStatusHandler ___ = (OnSSLStatusHandler)Delegate.Remove(_, value);
          __ = Interlocked.CompareExchange<OnSSLStatusHandler>(ref zx, ___, _);
        } while (__ != _);
      }
		}
		
    [EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message)
		{
			if( zx != null)
			{
				FdmsdebitSSLStatusEventArgs e = new FdmsdebitSSLStatusEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				
				e._Message = message;
				try
				{
					if(invoker!=null && invoker!=SynchronizationContext.Current)
					{
						InvokeEvent(zx,e);
					}
					else
						zx(this,e);
				}
				catch (System.Exception ex)
				{
                    calvirix.ru c = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(c);
                    ((calvirix.rP)obj).Q(c);
				}
			}
		}
		
        private OnStatusHandler zy;
	    /// <summary>
        ///   Shows the progress of the FDMS/Datawire connection.
        /// </summary>
        /// <remarks>
        ///   The event handler receives an argument of type <see cref="FdmsdebitStatusEventArgs"/>
        ///   containing data relating to this event.
        /// </remarks>
        [Description("Shows the progress of the FDMS/Datawire connection.")]
        public event OnStatusHandler OnStatus
		{
            add {
        OnStatusHandler _;
        OnStatusHandler __ = zy;
        do {
          _ = __;
          OnStatusHandler ___ = (OnStatusHandler)Delegate.Combine(_, value);
          __ = Interlocked.CompareExchange<OnStatusHandler>(ref zy, ___, _);
        } while (__ != _);
      }
	remove {
        OnStatusHandler _;
        OnStatusHandler __ = zy;
        do {
          _ = __;
          OnStatusHandler ___ = (OnStatusHandler)Delegate.Remove(_, value);
          __ = Interlocked.CompareExchange<OnStatusHandler>(ref zy, ___, _);
        } while (__ != _);
      }
		}
		
    [EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStatus(string message)
		{
			if( zy != null)
			{
				FdmsdebitStatusEventArgs e = new FdmsdebitStatusEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				
				e._Message = message;
				try
				{
					if(invoker!=null && invoker!=SynchronizationContext.Current)
					{
						InvokeEvent(zy,e);
					}
					else
						zy(this,e);
				}
				catch (System.Exception ex)
				{
                    calvirix.ru c = new calvirix.ru(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message);
					ReportEventError(c);
                    ((calvirix.rP)obj).Q(c);
				}
			}
		}
		
		private void ReportEventError(calvirix.ru ce)
		{
			if (zv != null)
			{
				FdmsdebitErrorEventArgs e = new FdmsdebitErrorEventArgs();
				e._ErrorCode = ce.u();
				e._Description = ce.F();
				zv(this, e);
			}
		}

		/// <summary>
		/// Represents the method that handles the Connected event.
		/// </summary>
		public delegate void OnConnectedHandler(object sender, FdmsdebitConnectedEventArgs e);
		/// <summary>
		/// Represents the method that handles the DataPacketIn event.
		/// </summary>
		public delegate void OnDataPacketInHandler(object sender, FdmsdebitDataPacketInEventArgs e);
		/// <summary>
		/// Represents the method that handles the DataPacketOut event.
		/// </summary>
		public delegate void OnDataPacketOutHandler(object sender, FdmsdebitDataPacketOutEventArgs e);
		/// <summary>
		/// Represents the method that handles the Disconnected event.
		/// </summary>
		public delegate void OnDisconnectedHandler(object sender, FdmsdebitDisconnectedEventArgs e);
		/// <summary>
		/// Represents the method that handles the Error event.
		/// </summary>
        public delegate void OnErrorHandler(object sender, FdmsdebitErrorEventArgs e);
		/// <summary>
		/// This is a SSL server authentication event handler.
		/// </summary>
		public delegate void OnSSLServerAuthenticationHandler(object sender, FdmsdebitSSLServerAuthenticationEventArgs e);
		/// <summary>
		/// This is a SSL status event handler.
		/// </summary>
		public delegate void OnSSLStatusHandler(object sender, FdmsdebitSSLStatusEventArgs e);
		/// <summary>
		/// This is a general-purpose event handler that can be used to receive textual status messages from the component.
		/// </summary>
		public delegate void OnStatusHandler(object sender, FdmsdebitStatusEventArgs e);


        #endregion

        private SynchronizationContext invoker;

        /// <summary>
        ///   If set to a valid Control, all event calls are synchronized through it.
        /// </summary>
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        [DefaultValue(null)]
        [Browsable(true)]
        public SynchronizationContext InvokeThrough
        {
          get { return invoker; }
          set { invoker = value; }
        }

        private void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
        {
			lock (syncObj)
			{
            bool finished = false;
            Exception error = null;
            invoker.Post((onEventObj) => {
    		      try
    		      {onEventDelegate.DynamicInvoke(new object[2] {this, onEventArgs});}
    		      catch(Exception ex) {error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;}
    		      finally {finished = true;}
            }, null);

		    while(!finished) { calvirix.rL.L(syncObj, 10);}
		    if(error != null) throw error;
			}
        }

		/// <summary>
		/// Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public object SyncRoot
		{
			get { return ((calvirix.rP)obj).R(); }
			set { this.obj.I(value); }
		}

				#region FDMSDebit Specific Properties
		
		/// <summary>
		///   Identifies the merchant application to the Datawire System.
		/// </summary>
		/// <remarks>
		///   This parameter identifies the merchant application to the Datawire System. The default application ID is
		///   assigned by the supplier of the component and should not be modified.
		/// </remarks>
        [Category("FDMSDebit")]
        [Description("Identifies the merchant application to the Datawire System.")]
        [DefaultValue("NSOFTDIRECTPXML")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
		    public string ApplicationId 
		    { 
			    get {
				  try {
					    return ((calvirix.Za)obj).h();
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			      }
            }
          set {
				  try {
					((calvirix.Za)obj).F(value);
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			     }
           }
		    }
		
		/// <summary>
		///   Contains the customer's credit card information.
		/// </summary>
		/// <remarks>
		///   This property provides access to card holders information.
		/// </remarks>
    [Category("FDMSDebit")]
    [Description("Contains the customer's credit card information.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
		public CCCard Card 
		{ 
			get 
            {
					try {
						calvirix.Wby ccc = ((calvirix.ZW)obj).E();
						return ((ccc == null) ? null : new CCCard(ccc));
					}catch(calvirix.ru invalidState){
						throw new SyneLioFdmsdebitException(invalidState);
					}
            }
            set 
            {
				try {
				obj.g(value != null ? value.Unwrap() : null);
				}catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
				}
		    }
		}

    [EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeCard() { return (Card != null); }
		
		/// <summary>
		///   Optional cash back amount to return to the customer.
		/// </summary>
		/// <remarks>
		///   This parameter identifies the amount of cash, in dollars and cents, to return to the customer. If no value is assigned,
		///   or zero amount is specified, the transaction proceeds as a normal debit. Cash back needs to be enabled on the merchant
		///   account before this feature will work properly.
		/// </remarks>
        [Category("FDMSDebit")]
        [Description("Optional cash back amount to return to the customer.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
		    public string CashBack 
		    { 
			    get {
				  try {
					    return obj.F();
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			      }
            }
          set {
				  try {
					obj.E(value);
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			     }
           }
		    }
		
		/// <summary>
		///   Identifies the merchant to the Datawire System.
		/// </summary>
		/// <remarks>
		///   This parameter identifies the merchant to the Datawire System. The merchant ID must be unique and can be
		///   chosen by the application developer. It must be chosen before the application is connected to
		///   the Datawire system. The default is an empty string. The value for this parameter does not need to
		///   match anything on the FDMS South side.
		/// </remarks>
        [Category("FDMSDebit")]
        [Description("Identifies the merchant to the Datawire System.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
		    public string DatawireId 
		    { 
			    get {
				  try {
					    return obj.d();
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			      }
            }
          set {
				  try {
					obj.h(value);
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			     }
           }
		    }
		
		/// <summary>
		///   DUKPT DES encrypted pin block, retrieved from a PIN pad.
		/// </summary>
		/// <remarks>
		///   This parameter provides the DUKPT DES encrypted pin block, which should be retrieved from a PIN pad.
		///   If no PIN is entered, this parameter must be an empty string.
		/// </remarks>
        [Category("FDMSDebit")]
        [Description("DUKPT DES encrypted pin block, retrieved from a PIN pad.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
		    public string EncryptedPIN 
		    { 
			    get {
				  try {
					    return obj.u();
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			      }
            }
          set {
				  try {
					obj.k(value);
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			     }
           }
		    }
		
		/// <summary>
		///   Specifies the FDMS platform that the transactions will be processed on.
		/// </summary>
		/// <remarks>
		///   This parameter allows client applications to specify which platform FDMS/Datawire transactions will be processed by.
		///   This parameter is required by Datawire. Acceptable values for this parameter are "South" or "North".
		///   If other values are specified for this parameter, the South platform will be used by default.
		///   The Application ID should be specified appropriately.
		/// </remarks>
        [Category("FDMSDebit")]
        [Description("Specifies the FDMS platform that the transactions will be processed on.")]
        [DefaultValue(FdmsdebitFDMSPlatforms.fpNorth)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
		    public FdmsdebitFDMSPlatforms FDMSPlatform 
		    { 
			    get {
				  try {
					    return (FdmsdebitFDMSPlatforms)obj.J();
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			      }
            }
          set {
				  try {
					obj.SX((int)value);
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			     }
           }
		    }
		
		/// <summary>
		///   Clear-text Key Sequence Number retrieved from a PIN pad.
		/// </summary>
		/// <remarks>
		///   This parameter provides the clear-text key sequence number for the PIN pad. If no PIN is
		///   entered, this parameter must be an empty string.
		/// </remarks>
        [Category("FDMSDebit")]
        [Description("Clear-text Key Sequence Number retrieved from a PIN pad.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
		    public string KSN 
		    { 
			    get {
				  try {
					    return ((calvirix.Zb)obj).E();
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			      }
            }
          set {
				  try {
					obj.R(value);
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			     }
           }
		    }
		
		/// <summary>
		///   A unique number used to identify the merchant within the FDMS and Datawire systems.
		/// </summary>
		/// <remarks>
		///   This parameter identifies the merchant to the FDMS network and to the Datawire System.
		///   This parameter must match the number assigned to each merchant when the merchant
		///   account was created.
		/// </remarks>
        [Category("FDMSDebit")]
        [Description("A unique number used to identify the merchant within the FDMS and Datawire systems.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
		    public string MerchantNumber 
		    { 
			    get {
				  try {
					    return ((calvirix.Za)obj).w();
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			      }
            }
          set {
				  try {
					obj.SK(value);
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			     }
           }
		    }
		
		/// <summary>
		///   Used to identify a unique terminal within a merchant location.
		/// </summary>
		/// <remarks>
		///   This is a FDMS specific parameter that is used to identify a unique terminal within a
		///   merchant location.
		/// </remarks>
        [Category("FDMSDebit")]
        [Description("Used to identify a unique terminal within a merchant location.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
		    public string MerchantTerminalNumber 
		    { 
			    get {
				  try {
					    return obj.s();
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			      }
            }
          set {
				  try {
					obj.L(value);
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			     }
           }
		    }
		
		/// <summary>
		///   This property includes a set of properties related to proxy access.
		/// </summary>
		/// <remarks>
		///   This property can be used to set various aspects of proxy-based communication over HTTP.
		///   Refer to the Proxy type for a detailed list of subproperties.
		/// </remarks>
    [Category("FDMSDebit")]
    [Description("This property includes a set of properties related to proxy access.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
		public Proxy Proxy 
		{ 
			get {
				  try {
					    calvirix.tC ccc = obj.oJ();
					    return ((ccc == null) ? null : new Proxy(ccc));
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			      }
            }
          set 
		  {
				  try {
					obj.hm(value != null ? value.Unwrap() : null);
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
				 }
		  }
		}

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy()
    {
      return Proxy != null;
    }
	
		/// <summary>
		///   Merchant generated number used to identify the transaction.
		/// </summary>
		/// <remarks>
		///   This parameter provides a receipt number used to identify the transaction.
		///   It can be modified in the POS client and is forwarded to Datawire and FDMS
		///   without being processed. This number must be unique for each transaction.
		/// </remarks>
        [Category("FDMSDebit")]
        [Description("Merchant generated number used to identify the transaction.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
		    public string ReceiptNumber 
		    { 
			    get {
				  try {
					    return obj.L();
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			      }
            }
          set {
				  try {
					((calvirix.Zb)obj).n(value);
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			     }
           }
		    }
		
		/// <summary>
		///   Contains the response to a debit transaction.
		/// </summary>
		/// <remarks>
		///   The Response property is read-only. It provides information, returned from the FDMS servers.
		///   FDMSDebit properties are described in the FDMSDebit Properties topic.
		/// </remarks>
    [Category("FDMSDebit")]
    [Description("Contains the response to a debit transaction.")]
    [ReadOnlyAttribute(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
		public FDMSDebitResponse Response
		{ 
			get {
				  try {
					    calvirix.ZP ccc = obj.E();
					    return ((ccc == null) ? null : new FDMSDebitResponse(ccc));
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			      }
            }
		}

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeResponse() { return (false); }
		
		/// <summary>
		///   Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
		/// </summary>
		/// <remarks>
		///   Use this property to force acceptance of a server certificate that matches the
		///   supplied certificate. Normally the class cannot accept any self-signed certificates;
		///   However, with this field it is possible to import the server certificate to the
		///   server certificate store (SSLServerCert property) and pass it to the component. Once
		///   this is done if the class gets the same server certificate, it will be accepted. This
		///   property is provided to enable the use of test server certificates.
		/// </remarks>
    [Category("FDMSDebit")]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [Browsable(true)]
		public Certificate SSLAcceptServerCert 
		{ 
			get 
            {
					try {
						calvirix.mX ccc = obj.Ce();
						return ((ccc == null) ? null : new Certificate(ccc));
					}catch(calvirix.ru invalidState){
						throw new SyneLioFdmsdebitException(invalidState);
					}
            }
            set 
            {
				try {
				obj.vB(value != null ? value.Unwrap() : null);
				}catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
				}
		    }
		}

    [EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return (SSLAcceptServerCert != null); }
		
		/// <summary>
		///   The certificate to be used during SSL negotiation.
		/// </summary>
		/// <remarks>
		///   This property includes information about the certificate
		///   to be used during SSL handshake. Refer to the Certificate type for a
		///   complete list of fields.
		/// </remarks>
    [Category("FDMSDebit")]
    [Description("The certificate to be used during SSL negotiation.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [Browsable(true)]
		public Certificate SSLCert 
		{ 
			get 
            {
					try {
						calvirix.mX ccc = obj.CI();
						return ((ccc == null) ? null : new Certificate(ccc));
					}catch(calvirix.ru invalidState){
						throw new SyneLioFdmsdebitException(invalidState);
					}
            }
            set 
            {
				try {
				obj.vM(value != null ? value.Unwrap() : null);
				}catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
				}
		    }
		}

    [EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return (SSLCert != null); }
		
		/// <summary>
		///   This specifies the SSL/TLS implementation to use.
		/// </summary>
		/// <remarks>
		///   Use this property to decide whether to use the platform's built-in SSL/TLS functionality or the
		///   functionality provided by the class. If the
		///   platform's built-in functionality is not available, the class's internal implementation will
		///   be used regardless of the value of this property.
		/// </remarks>
        [Category("FDMSDebit")]
        [Description("This specifies the SSL/TLS implementation to use.")]
        [DefaultValue(FdmsdebitSSLProviders.sslpAutomatic)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
		    public FdmsdebitSSLProviders SSLProvider 
		    { 
			    get {
				  try {
					    return (FdmsdebitSSLProviders)obj.CJ();
				  }catch(calvirix.ru invalidState){
						throw new SyneLioFdmsdebitException(invalidState);
			      }
            }
          set {
				  try {
					obj.vF((int)value);
				  }catch(calvirix.ru invalidState){
						throw new SyneLioFdmsdebitException(invalidState);
			     }
           }
		    }
		
		/// <summary>
		///   The server certificate for the last established connection.
		/// </summary>
		/// <remarks>
		///   This property holds the server certificate for the last SSL negotiation.
		///   Refer to the Certificate type for information on the properties and methods
		///   of this property.
		///
		///   Before the SSL negotiation starts this property is empty. The class will present
		///   its certificate to the server if requested.
		/// </remarks>
    [Category("FDMSDebit")]
    [Description("The server certificate for the last established connection.")]
    [ReadOnlyAttribute(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(true)]
		public Certificate SSLServerCert 
		{ 
			get 
            {
					try {
						calvirix.mX ccc = obj.CU();
						return ((ccc == null) ? null : new Certificate(ccc));
					}catch(calvirix.ru invalidState){
						throw new SyneLioFdmsdebitException(invalidState);
					}
            }
		}

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() { return (false); }
		
		/// <summary>
		///   A timeout for the component.
		/// </summary>
		/// <remarks>
		///   This property includes a timeout, in seconds, for the class. If the timeout
		///   expires, the class throws an exception. Changing this
		///   property while a transaction is in progress has no effect.
		/// </remarks>
        [Category("FDMSDebit")]
        [Description("A timeout for the component.")]
        [DefaultValue(30)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
		    public int Timeout 
		    { 
			    get {
				  try {
					    return obj.B();
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			      }
            }
          set {
				  try {
					obj.z(value);
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			     }
           }
		    }
		
		/// <summary>
		///   Total amount for the debit transaction.
		/// </summary>
		/// <remarks>
		///   This parameter provides the total amount, in dollars and cents, for the debit transaction to be processed. The
		///   transaction amount does not include cash back.
		/// </remarks>
        [Category("FDMSDebit")]
        [Description("Total amount for the debit transaction.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
		    public string TransactionAmount 
		    { 
			    get {
				  try {
					    return ((calvirix.Zb)obj).n();
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			      }
            }
          set {
				  try {
					obj.w(value);
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			     }
           }
		    }
		
		/// <summary>
		///   Uniquely identifies the transaction.
		/// </summary>
		/// <remarks>
		///   This parameter identifies the transaction to the Datawire system and FDMS system. The transaction
		///   number is generated by the POS; it is unique for the specific merchant.
		/// </remarks>
        [Category("FDMSDebit")]
        [Description("Uniquely identifies the transaction.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
		    public string TransactionNumber 
		    { 
			    get {
				  try {
					    return ((calvirix.ZK)obj).k();
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			      }
            }
          set {
				  try {
					obj.o(value);
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			     }
           }
		    }
		
		/// <summary>
		///   Location of the Datawire server to which transactions are sent.
		/// </summary>
		/// <remarks>
		///   This parameter provides the location of the Datawire server to which transactions are to be sent.
		///   Transactions can only be sent through secure HTTP.
		/// </remarks>
        [Category("FDMSDebit")]
        [Description("Location of the Datawire server to which transactions are sent.")]
        [DefaultValue("https://staging1.datawire.net/sd/")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
		    public string URL 
		    { 
			    get {
				  try {
					    return obj.ot();
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			      }
            }
          set {
				  try {
					obj.hO(value);
				  }catch(calvirix.ru invalidState){
					throw new SyneLioFdmsdebitException(invalidState);
			     }
           }
		    }
		#endregion

		/// <summary>
		///   Sets or retrieves a configuration setting.
		/// </summary>
		public string Config(string configurationString)
		{
      if (configurationString == "NodeID")
        return calvirix.tW.n();
      else if (configurationString == "BuildInfo")
        return "16.0.8479";
      else if (configurationString == "MajorVersion")
        return "16";
      else if (configurationString == "LicenseInfo")
        return calvirix.nt.F(11, typeof(Fdmsdebit), rtk, "");
      else
      {
        if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
        {
          calvirix.nt.U(rtk);
        }

        RTKCheck();
        try
        {
          return obj.j(configurationString);
        }
        catch (calvirix.ru invalidState)
        {
          throw new SyneLioFdmsdebitException(invalidState);
        }
      }
		}

		/// <summary>
		///   Issues a debit return.
		/// </summary>
		/// <remarks>
		///   This method issues a debit return. A debit return is necessary if a customer requests a refund. It is typically
		///   performed by a merchant or administrative application after browsing the previous days transactions.
		///
		///   In order for this method to complete successfully, a valid transaction status object must exist.
		///   This object is created after a successful connection and a previous day's transaction set has been
		///   retrieved.
		/// </remarks>
		public void Credit()
		{
			RTKCheck();
			try{
				obj.k();
			} catch(calvirix.ru invalidState){
				throw new SyneLioFdmsdebitException(invalidState);
			}
		}

		/// <summary>
		///   This method's purpose is to return all of the previous day's aggregate transactions.
		/// </summary>
		/// <remarks>
		///   This method executes an administrative transaction which returns information about the previous day's aggregates.
		///
		///   The information is returned as a FDMS formatted XML document which can be parsed using an XML reader.
		/// </remarks>
		public string GetDetailAggregate()
		{
			RTKCheck();
			try{
				return obj.n();
			} catch(calvirix.ru invalidState){
				throw new SyneLioFdmsdebitException(invalidState);
			}
		}

		/// <summary>
		///   Interrupts the current Fdmsdebit action.
		/// </summary>
		/// <remarks>
		///   This method's purpose is to interrupt the current FDMSDebit action.
		/// </remarks>
		public void Interrupt()
		{
			RTKCheck();
			try{
				obj.j();
			} catch(calvirix.ru invalidState){
				throw new SyneLioFdmsdebitException(invalidState);
			}
		}

		/// <summary>
		///   Resets the State of Fdmsdebit.
		/// </summary>
		/// <remarks>
		///   This method's purpose is to reset the state of the FDMSDebit component. This method resets all public properties to
		///   their default value and halts any on-going transactions. Note: the last FDMSResponse will be stored in the properties
		///   for later reference, however the status associated with the FDMSResponse will be reset to " ". This method is useful
		///   for resetting the FDMSDebit Component in between transactions.
		/// </remarks>
		public void Reset()
		{
			RTKCheck();
			try{
				obj.z();
			} catch(calvirix.ru invalidState){
				throw new SyneLioFdmsdebitException(invalidState);
			}
		}

		/// <summary>
		///   Reverses the last debit transaction.
		/// </summary>
		/// <remarks>
		///   This method reverses the last debit return. A debit return is necessary if a customer requests a refund. It is typically
		///   performed by a merchant or administrative application after browsing the previous days transactions.
		///
		///   In order for this method to complete successfully, a valid transaction status object must exist.
		///   This object is created after a successful connection and a previous day's transaction set has been
		///   retrieved.
		/// </remarks>
		public void ReverseLastTransaction()
		{
			RTKCheck();
			try{
				obj.SU();
			} catch(calvirix.ru invalidState){
				throw new SyneLioFdmsdebitException(invalidState);
			}
		}

		/// <summary>
		///   Issues a debit sale.
		/// </summary>
		/// <remarks>
		///   This method initiates a debit transaction. A customer enters their PIN and the point of sale
		///   system or service accepts a swiped card, forwards the transaction and retrieves the response.
		/// </remarks>
		public void Sale()
		{
			RTKCheck();
			try{
				obj.R();
			} catch(calvirix.ru invalidState){
				throw new SyneLioFdmsdebitException(invalidState);
			}
		}

		/// <summary>
		///   Void a debit sale transaction.
		/// </summary>
		/// <remarks>
		///	  This method voids a debit sale transaction.  This method should be called <b><i>only</i></b> if the last transaction
		///   was not correctly sent to the FDMS South HOST.  This can only be guaranteed if the GetReportCode() method returns a 100
		///   response.  In this case, the transaction was not authorized and therefore debiting or crediting is not an issue for the
		///   authorization.  Voiding can be performed even if the Datawire batch has been closed, until FDMS closes its own batch.  A
		///   void must be forwarded to the same FDMS HOST that the original transaction has been sent to.
		/// </remarks>
		public void VoidTransaction()
		{
			RTKCheck();
			try{
				obj.w();
			} catch(calvirix.ru invalidState){
				throw new SyneLioFdmsdebitException(invalidState);
			}
		}
	}
}
