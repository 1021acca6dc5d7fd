using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using calvirix;

namespace IxraRa.SyneLio {
	/// <summary>
	/// The Fdmsrchealthcare type.
	///</summary>
	[LicenseProvider(typeof(FdmsrchealthcareExtraValues))]
	[DefaultEvent("OnStatus")]
	public class Fdmsrchealthcare : System.ComponentModel.Component, calvirix.WaG, calvirix.vi {

		private calvirix.WGC obj;

		private object syncObj;

		/// <summary>
		/// Key to access run-time licenses.
		///</summary>
		private string rtk;

		private bool rtk_pass=false;

		/// <summary>
		/// Initializes a new instance of the Fdmsrchealthcare class.
		///</summary>
		public Fdmsrchealthcare() : this(null, null)
		{
		}

		/// <summary>
		/// Class constructor.
		///</summary>
		public Fdmsrchealthcare(string rtk) : this(null, rtk)
		{
		}

		/// <summary>
		/// Constructor for Visual Studio designer support - containers
		///</summary>
		public Fdmsrchealthcare(System.ComponentModel.IContainer container) : this(container, null)
		{
		}

		/// <summary>
		/// Constructor for Visual Studio designer support - containers with run-time key
		///</summary>
		public Fdmsrchealthcare(System.ComponentModel.IContainer container, string rtk) {
			if (container != null) container.Add(this);

			try {
				syncObj = new object();
				obj = new calvirix.WGC(this, syncObj);
				((calvirix.rP)obj).V("SyneLio");((calvirix.rP)obj).E("8479");((calvirix.Za)obj).F("");obj.n("");obj.C("");((calvirix.WGt)obj).C("");obj.Qj("");((calvirix.Za)obj).h("");obj.F("");((calvirix.WGt)obj).n("");((calvirix.WGt)obj).u("");((calvirix.Za)obj).T("");obj.SU(0);obj.QY("");obj.M("");obj.s("");((calvirix.Za)obj).L("");obj.h("");obj.Z("");obj.E("");obj.Y("");obj.w(0);obj.d(0);obj.V(0);obj.vF(0);obj.QV("");obj.z(30);obj.u("");obj.Qp("");obj.Qd("");obj.o("");obj.hO("https://staging1.datawire.net/sd/");obj.Qu("");obj.L("");

			} catch (calvirix.ru) {}

			if (rtk != null)
			{
				this.rtk = rtk;
				RTKCheck();
			} 
			else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				lock (typeof(System.ComponentModel.LicenseManager)) {
					LicenseContext licenseContext = LicenseManager.CurrentContext; // save current context
					try {
						try {
							LicenseManager.CurrentContext = new calvirix.nb();
							LicenseManager.LockContext(licenseManagerLock);
							LicenseManager.Validate(typeof(Fdmsrchealthcare), this);
						} catch (Exception) {}
					} finally {
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = licenseContext; // restore current context when done
					}
				}
			}
			else
			{
                license = LicenseManager.Validate(typeof(Fdmsrchealthcare), this);
			}
		
		} 


		/// <summary>
		/// Information about the component. Click to visit the product web page.
		///</summary>
		/// <remarks>
		/// Information about the component. Click to visit the product web page.
		///</remarks>
		[ParenthesizePropertyName(true)]
		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("Northwind Toolkit 2016 - www.toolkit.example")]
		[Editor("IxraRa.SyneLio.AboutFdmsrchealthcareTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public string About {
			get { return "Northwind Toolkit 2016 [Build 8479]"; }
			set {}
		}

		/// <summary>
		/// Runtime license key (derived automatically from the development license).
		///</summary>
		/// <remarks>
		/// Key to access run-time licenses. See help "Design-Time and Run-Time Licenses".
		///</remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Runtime license key (derived automatically from the development license).")]
		[Category("FDMSRcHealthCare"), DefaultValue("")]
		[Browsable(false)]
		public string RuntimeLicense {
			get { if (rtk != null && rtk.Length > 0) return rtk; else { try { int typeIndex = 0; rtk = calvirix.nt.h(39, typeof(Fdmsrchealthcare), ref typeIndex); } catch (Exception) {} return rtk==null?"":rtk; }} 
			set { if (value != null && value.Length > 0) {rtk = value;} if (value == "-") rtk = null; }
		}

		private void RTKCheck() {
			if (!rtk_pass) {

 
				calvirix.nt.l(39, typeof(Fdmsrchealthcare), rtk);rtk_pass=true;

			}
		}

		private System.ComponentModel.License license;
		
		private void MyDispose() {
			if (license != null){ license.Dispose(); license = null; }
			if (obj != null) obj.Dispose();

		}
		
		/// <summary>
		/// Releases all resources used by the Fdmsrchealthcare
		///</summary>
		protected override void Dispose(bool disposing) {
			try { MyDispose();} finally { base.Dispose(disposing); }
		}


		
		// ************************************************************************


		/// <summary>
		/// The OnConnectedHandler delegate type.
		///</summary>
		public delegate void OnConnectedHandler(object sender, FdmsrchealthcareConnectedEventArgs e);

		/// <summary>
		/// This event is fired immediately after a connection completes (or fails).
		/// </summary>
		/// <remarks>
		/// This event is fired immediately after a connection completes (or fails).
		/// </remarks>
		[Description("This event is fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected {
			add { OnConnectedHandler handler = connectedEvent; OnConnectedHandler previous; do { previous = handler; OnConnectedHandler comparand = (OnConnectedHandler)Delegate.Combine(previous, value); handler = System.Threading.Interlocked.CompareExchange(ref connectedEvent, comparand, previous); } while (!ReferenceEquals(handler, previous)); }
			remove { OnConnectedHandler handler = connectedEvent; OnConnectedHandler previous; do { previous = handler; OnConnectedHandler comparand = (OnConnectedHandler)Delegate.Remove(previous, value); handler = System.Threading.Interlocked.CompareExchange(ref connectedEvent, comparand, previous); } while (!ReferenceEquals(handler, previous)); }
		}

		private OnConnectedHandler connectedEvent;
		
		/// <summary>
		/// Manually fires the OnConnected event. For internal use only!
		/// </summary>
		/// <remarks>
		/// Manually fires the OnConnected event. For internal use only!
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description) {
			if (connectedEvent != null) {
				FdmsrchealthcareConnectedEventArgs e = new FdmsrchealthcareConnectedEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._StatusCode = statusCode;e._Description = description;
				try { if (invoker != null && invoker != SynchronizationContext.Current) {InvokeEvent(connectedEvent, e);} else { connectedEvent(this, e); }} catch (Exception ex) { calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message); ReportEventError(err); ((calvirix.rP)obj).Q(err);};
			}

		}


		/// <summary>
		/// The OnDataPacketInHandler delegate type.
		///</summary>
		public delegate void OnDataPacketInHandler(object sender, FdmsrchealthcareDataPacketInEventArgs e);

		/// <summary>
		/// Fired when receiving a data packet from the transaction server.
		/// </summary>
		/// <remarks>
		/// This event allows access to the data packet received from the transaction server.
		/// </remarks>
		[Description("Fired when receiving a data packet from the transaction server.")]
		public event OnDataPacketInHandler OnDataPacketIn {
			add { OnDataPacketInHandler handler = dataPacketInEvent; OnDataPacketInHandler previous; do { previous = handler; OnDataPacketInHandler comparand = (OnDataPacketInHandler)Delegate.Combine(previous, value); handler = System.Threading.Interlocked.CompareExchange(ref dataPacketInEvent, comparand, previous); } while (!ReferenceEquals(handler, previous)); }
			remove { OnDataPacketInHandler handler = dataPacketInEvent; OnDataPacketInHandler previous; do { previous = handler; OnDataPacketInHandler comparand = (OnDataPacketInHandler)Delegate.Remove(previous, value); handler = System.Threading.Interlocked.CompareExchange(ref dataPacketInEvent, comparand, previous); } while (!ReferenceEquals(handler, previous)); }
		}

		private OnDataPacketInHandler dataPacketInEvent;
		
		/// <summary>
		/// Manually fires the OnDataPacketIn event. For internal use only!
		/// </summary>
		/// <remarks>
		/// Manually fires the OnDataPacketIn event. For internal use only!
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketIn(byte[] dataPacket) {
			if (dataPacketInEvent != null) {
				FdmsrchealthcareDataPacketInEventArgs e = new FdmsrchealthcareDataPacketInEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._DataPacketB = dataPacket;
				try { if (invoker != null && invoker != SynchronizationContext.Current) {InvokeEvent(dataPacketInEvent, e);} else { dataPacketInEvent(this, e); }} catch (Exception ex) { calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message); ReportEventError(err); ((calvirix.rP)obj).Q(err);};
			}

		}


		/// <summary>
		/// The OnDataPacketOutHandler delegate type.
		///</summary>
		public delegate void OnDataPacketOutHandler(object sender, FdmsrchealthcareDataPacketOutEventArgs e);

		/// <summary>
		/// Fired when sending a data packet to the transaction server.
		/// </summary>
		/// <remarks>
		/// This event allows access to the data packet transmitted to the transaction server.
		/// </remarks>
		[Description("Fired when sending a data packet to the transaction server.")]
		public event OnDataPacketOutHandler OnDataPacketOut {
			add { OnDataPacketOutHandler handler = dataPacketOutEvent; OnDataPacketOutHandler previous; do { previous = handler; OnDataPacketOutHandler comparand = (OnDataPacketOutHandler)Delegate.Combine(previous, value); handler = System.Threading.Interlocked.CompareExchange(ref dataPacketOutEvent, comparand, previous); } while (!ReferenceEquals(handler, previous)); }
			remove { OnDataPacketOutHandler handler = dataPacketOutEvent; OnDataPacketOutHandler previous; do { previous = handler; OnDataPacketOutHandler comparand = (OnDataPacketOutHandler)Delegate.Remove(previous, value); handler = System.Threading.Interlocked.CompareExchange(ref dataPacketOutEvent, comparand, previous); } while (!ReferenceEquals(handler, previous)); }
		}

		private OnDataPacketOutHandler dataPacketOutEvent;
		
		/// <summary>
		/// Manually fires the OnDataPacketOut event. For internal use only!
		/// </summary>
		/// <remarks>
		/// Manually fires the OnDataPacketOut event. For internal use only!
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketOut(byte[] dataPacket) {
			if (dataPacketOutEvent != null) {
				FdmsrchealthcareDataPacketOutEventArgs e = new FdmsrchealthcareDataPacketOutEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._DataPacketB = dataPacket;
				try { if (invoker != null && invoker != SynchronizationContext.Current) {InvokeEvent(dataPacketOutEvent, e);} else { dataPacketOutEvent(this, e); }} catch (Exception ex) { calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message); ReportEventError(err); ((calvirix.rP)obj).Q(err);};
			}

		}


		/// <summary>
		/// The OnDisconnectedHandler delegate type.
		///</summary>
		public delegate void OnDisconnectedHandler(object sender, FdmsrchealthcareDisconnectedEventArgs e);

		/// <summary>
		/// This event is fired when a connection is closed.
		/// </summary>
		/// <remarks>
		/// This event is fired when a connection is closed. The cause for the connection drop
		/// is given by the StatusCode and Description parameters.
		/// </remarks>
		[Description("This event is fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected {
			add { OnDisconnectedHandler handler = disconnectedEvent; OnDisconnectedHandler previous; do { previous = handler; OnDisconnectedHandler comparand = (OnDisconnectedHandler)Delegate.Combine(previous, value); handler = System.Threading.Interlocked.CompareExchange(ref disconnectedEvent, comparand, previous); } while (!ReferenceEquals(handler, previous)); }
			remove { OnDisconnectedHandler handler = disconnectedEvent; OnDisconnectedHandler previous; do { previous = handler; OnDisconnectedHandler comparand = (OnDisconnectedHandler)Delegate.Remove(previous, value); handler = System.Threading.Interlocked.CompareExchange(ref disconnectedEvent, comparand, previous); } while (!ReferenceEquals(handler, previous)); }
		}

		private OnDisconnectedHandler disconnectedEvent;
		
		/// <summary>
		/// Manually fires the OnDisconnected event. For internal use only!
		/// </summary>
		/// <remarks>
		/// Manually fires the OnDisconnected event. For internal use only!
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description) {
			if (disconnectedEvent != null) {
				FdmsrchealthcareDisconnectedEventArgs e = new FdmsrchealthcareDisconnectedEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._StatusCode = statusCode;e._Description = description;
				try { if (invoker != null && invoker != SynchronizationContext.Current) {InvokeEvent(disconnectedEvent, e);} else { disconnectedEvent(this, e); }} catch (Exception ex) { calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message); ReportEventError(err); ((calvirix.rP)obj).Q(err);};
			}

		}


		/// <summary>
		/// The OnErrorHandler delegate type.
		///</summary>
		public delegate void OnErrorHandler(object sender, FdmsrchealthcareErrorEventArgs e);

		/// <summary>
		/// Information about errors during data delivery.
		/// </summary>
		/// <remarks>
		/// The OnError event is fired in case of exceptions while processing incoming data,
		/// or delivering user requests.
		/// </remarks>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			add { OnErrorHandler handler = errorEvent; OnErrorHandler previous; do { previous = handler; OnErrorHandler comparand = (OnErrorHandler)Delegate.Combine(previous, value); handler = System.Threading.Interlocked.CompareExchange(ref errorEvent, comparand, previous); } while (!ReferenceEquals(handler, previous)); }
			remove { OnErrorHandler handler = errorEvent; OnErrorHandler previous; do { previous = handler; OnErrorHandler comparand = (OnErrorHandler)Delegate.Remove(previous, value); handler = System.Threading.Interlocked.CompareExchange(ref errorEvent, comparand, previous); } while (!ReferenceEquals(handler, previous)); }
		}

		private OnErrorHandler errorEvent;
		
		/// <summary>
		/// Manually fires the OnError event. For internal use only!
		/// </summary>
		/// <remarks>
		/// Manually fires the OnError event. For internal use only!
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (errorEvent != null) {
				FdmsrchealthcareErrorEventArgs e = new FdmsrchealthcareErrorEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._ErrorCode = errorCode;e._Description = description;
				try { if (invoker != null && invoker != SynchronizationContext.Current) {InvokeEvent(errorEvent, e);} else { errorEvent(this, e); }} catch (Exception ex) { calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message); ((calvirix.rP)obj).Q(err);};
			}

		}


		/// <summary>
		/// The OnSSLServerAuthenticationHandler delegate type.
		///</summary>
		public delegate void OnSSLServerAuthenticationHandler(object sender, FdmsrchealthcareSSLServerAuthenticationEventArgs e);

		/// <summary>
		/// Fired after the server presents its certificate to the client.
		/// </summary>
		/// <remarks>
		/// This event is fired after the server presents its certificate to the client.
		/// </remarks>
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
			add { OnSSLServerAuthenticationHandler handler = sslServerAuthenticationEvent; OnSSLServerAuthenticationHandler previous; do { previous = handler; OnSSLServerAuthenticationHandler comparand = (OnSSLServerAuthenticationHandler)Delegate.Combine(previous, value); handler = System.Threading.Interlocked.CompareExchange(ref sslServerAuthenticationEvent, comparand, previous); } while (!ReferenceEquals(handler, previous)); }
			remove { OnSSLServerAuthenticationHandler handler = sslServerAuthenticationEvent; OnSSLServerAuthenticationHandler previous; do { previous = handler; OnSSLServerAuthenticationHandler comparand = (OnSSLServerAuthenticationHandler)Delegate.Remove(previous, value); handler = System.Threading.Interlocked.CompareExchange(ref sslServerAuthenticationEvent, comparand, previous); } while (!ReferenceEquals(handler, previous)); }
		}

		private OnSSLServerAuthenticationHandler sslServerAuthenticationEvent;
		
		/// <summary>
		/// Manually fires the OnSSLServerAuthentication event. For internal use only!
		/// </summary>
		/// <remarks>
		/// Manually fires the OnSSLServerAuthentication event. For internal use only!
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (sslServerAuthenticationEvent != null) {
				FdmsrchealthcareSSLServerAuthenticationEventArgs e = new FdmsrchealthcareSSLServerAuthenticationEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._CertEncodedB = certEncoded;e._CertSubject = certSubject;e._CertIssuer = certIssuer;e._Status = status;e._Accept = accept[0];
				try { if (invoker != null && invoker != SynchronizationContext.Current) {InvokeEvent(sslServerAuthenticationEvent, e);} else { sslServerAuthenticationEvent(this, e); }} catch (Exception ex) { calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message); ReportEventError(err); ((calvirix.rP)obj).Q(err);};
				accept[0] = e._Accept;
			}

		}


		/// <summary>
		/// The OnSSLStatusHandler delegate type.
		///</summary>
		public delegate void OnSSLStatusHandler(object sender, FdmsrchealthcareSSLStatusEventArgs e);

		/// <summary>
		/// Shows the progress of the secure connection.
		/// </summary>
		/// <remarks>
		/// Displays the status of the SSL connection as it is negotiated with the remote host.
		/// </remarks>
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus {
			add { OnSSLStatusHandler handler = sslStatusEvent; OnSSLStatusHandler previous; do { previous = handler; OnSSLStatusHandler comparand = (OnSSLStatusHandler)Delegate.Combine(previous, value); handler = System.Threading.Interlocked.CompareExchange(ref sslStatusEvent, comparand, previous); } while (!ReferenceEquals(handler, previous)); }
			remove { OnSSLStatusHandler handler = sslStatusEvent; OnSSLStatusHandler previous; do { previous = handler; OnSSLStatusHandler comparand = (OnSSLStatusHandler)Delegate.Remove(previous, value); handler = System.Threading.Interlocked.CompareExchange(ref sslStatusEvent, comparand, previous); } while (!ReferenceEquals(handler, previous)); }
		}

		private OnSSLStatusHandler sslStatusEvent;
		
		/// <summary>
		/// Manually fires the OnSSLStatus event. For internal use only!
		/// </summary>
		/// <remarks>
		/// Manually fires the OnSSLStatus event. For internal use only!
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (sslStatusEvent != null) {
				FdmsrchealthcareSSLStatusEventArgs e = new FdmsrchealthcareSSLStatusEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._Message = message;
				try { if (invoker != null && invoker != SynchronizationContext.Current) {InvokeEvent(sslStatusEvent, e);} else { sslStatusEvent(this, e); }} catch (Exception ex) { calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message); ReportEventError(err); ((calvirix.rP)obj).Q(err);};
			}

		}


		/// <summary>
		/// The OnStatusHandler delegate type.
		///</summary>
		public delegate void OnStatusHandler(object sender, FdmsrchealthcareStatusEventArgs e);

		/// <summary>
		/// Shows the progress of the FDMS/Datawire connection.
		/// </summary>
		/// <remarks>
		/// Fired when a statusmessage is received from the FDMS/Datawire.
		/// </remarks>
		[Description("Shows the progress of the FDMS/Datawire connection.")]
		public event OnStatusHandler OnStatus {
			add { OnStatusHandler handler = statusEvent; OnStatusHandler previous; do { previous = handler; OnStatusHandler comparand = (OnStatusHandler)Delegate.Combine(previous, value); handler = System.Threading.Interlocked.CompareExchange(ref statusEvent, comparand, previous); } while (!ReferenceEquals(handler, previous)); }
			remove { OnStatusHandler handler = statusEvent; OnStatusHandler previous; do { previous = handler; OnStatusHandler comparand = (OnStatusHandler)Delegate.Remove(previous, value); handler = System.Threading.Interlocked.CompareExchange(ref statusEvent, comparand, previous); } while (!ReferenceEquals(handler, previous)); }
		}

		private OnStatusHandler statusEvent;
		
		/// <summary>
		/// Manually fires the OnStatus event. For internal use only!
		/// </summary>
		/// <remarks>
		/// Manually fires the OnStatus event. For internal use only!
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStatus(string message) {
			if (statusEvent != null) {
				FdmsrchealthcareStatusEventArgs e = new FdmsrchealthcareStatusEventArgs();
				e.Charset = ((calvirix.rP)obj).Z();
				e._Message = message;
				try { if (invoker != null && invoker != SynchronizationContext.Current) {InvokeEvent(statusEvent, e);} else { statusEvent(this, e); }} catch (Exception ex) { calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message); ReportEventError(err); ((calvirix.rP)obj).Q(err);};
			}

		}

        
		private void ReportEventError(calvirix.ru ce) {
			if (errorEvent != null) {
				FdmsrchealthcareErrorEventArgs err = new FdmsrchealthcareErrorEventArgs();
				err._ErrorCode = ce.u();err._Description = ce.F();
				errorEvent(this, err);
			}
		}

		/// <summary>
		/// If set to a valid Control, all event calls are synchronized through it.
		/// </summary>
		SynchronizationContext invoker = null;

		/// <summary>
		/// If set to a valid Control, all event calls are synchronized through it.
		/// </summary>
		/// <remarks>
		/// If set to a valid Control, all event calls are synchronized through it.
		/// </remarks>
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		[DefaultValue(null)]
		[Browsable(true)]
		public System.Threading.SynchronizationContext InvokeThrough {
			get { return invoker; }
			set { invoker = value; }
		}

		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			lock (syncObj) {
				bool finished = false;
				Exception error = null;
				invoker.Post(new SendOrPostCallback(delegate(object obj) {
					try { onEventDelegate.DynamicInvoke(new object[] {this, onEventArgs});} catch (Exception ex) { error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally { finished = true; }
				}), null);

				while (!finished) { calvirix.rL.L(syncObj,10); }
				if (error != null) throw error;
			}
		}
		
		/// <summary>
		/// Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>
		/// <remarks>
		/// Use this property to set a synchronization object that can be used to synchronize access to this component in a multithreaded application.
		///
		/// Objects within a multithreaded application can share the same data. To prevent the object’s data from becoming invalid when a method, event, or property is accessed by multiple threads, access to the object must be synchronized. To prevent other threads from performing work on the object while running code inside the thread-critical section, lock the work through the use of the SyncObject property. For example:
		///
		/// <blockquote style="font: monospace; background-color: #f0f0f0;"> //           C# <br>
		/// public void AddThread() <br>
		/// { <br>
		/// 	Thread newThread = new System.Threading.Thread(new System.Threading.ThreadStart(Work));
		/// 	newThread.Name = String.Format("Thread {0}", threads.Items.Count);
		/// 	newThread.Start(); <br>
		/// }
		///
		/// public void Work() <br>
		/// { <br>
		/// 	string threadName = System.Threading.Thread.CurrentThread.Name;
		/// 	try <br>
		/// 	{ <br>
		/// 		lock(this.SyncObject) <br>
		/// 		{ <br>
		/// 			log.Items.Add(threadName + ": Starting Work"); <br>
		/// 			System.Threading.Thread.CurrentThread.Sleep(r.Next(extent.Value)); <br>
		/// 			log.Items.Add(threadName + ": Ending Work"); <br>
		/// 		}
		/// 	} <br>
		/// 	catch(ThreadAbortException ex) <br>
		/// 	{
		/// 		log.Items.Add(threadName + ": Terminated!");
		/// 	}
		/// } </blockquote> <br> <br>
		///
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
			get { return ((calvirix.rP)obj).R(); }
			set { obj.I(value); }
		}





		/// <summary>
		/// Unique identifier for the merchant application used during authorization.
		/// </summary>
		/// <remarks>
		/// Contains the unique application ID  used during authorization.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("Identifies the merchant application to the Datawire System.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ApplicationId {
			get { try { return ((calvirix.Za)obj).h(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { ((calvirix.Za)obj).F(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Contains the customer's credit card information.
		/// </summary>
		/// <remarks>
		/// Contains the customer's card and cardholder information.
		/// </remarks>
		[Category("FDMSRcHealthCare"), Description("Contains the customer's credit card information.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CCCard Card {
			get { try { calvirix.Wby ret = obj.C(); return ((ret!=null)? new CCCard(ret) : null);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.x(value==null?null:value.Unwrap());} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeCard() { return this.Card != null; }

		/// <summary>
		/// Total amount of Clinic or Other qualified medical items/services for Healthcare auto-substantiation.
		/// </summary>
		/// <remarks>
		/// This amount is a subset of Total Medical and is used for Healthcare auto-substantiation.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("Total amount of Clinic or Other qualified medical items/services for Healthcare auto-substantiation.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ClinicAmount {
			get { try { return obj.n(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.n(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Total amount of Co-Payments for Healthcare auto-substantiation.
		/// </summary>
		/// <remarks>
		/// Total amount in for co-payments
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("Total amount of Co-Payments for Healthcare auto-substantiation.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string CopayAmount {
			get { try { return obj.E(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.C(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Address of cardholder if the cardholder is not present.
		/// </summary>
		/// <remarks>
		/// The customer's address as it appears on file wiith the customer's card issuer. May be used during AVS
		/// checks.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("The customer's billing address.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string CustomerAddress {
			get { try { return obj.o(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { ((calvirix.WGt)obj).C(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Cardholder's zip code.
		/// </summary>
		/// <remarks>
		/// Cardholder's zip code.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("Customer's zip code (or postal code if outside of the USA).")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string CustomerZip {
			get { try { return obj.A(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.Qj(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Identifies the merchant to the Datawire System.
		/// </summary>
		/// <remarks>
		/// Identifies the merchant to the Datawire System.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("Identifies the merchant to the Datawire System.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string DatawireId {
			get { try { return ((calvirix.Za)obj).d(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { ((calvirix.Za)obj).h(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Total amount of Dental items for Healthcare auto-substantiation.
		/// </summary>
		/// <remarks>
		/// This amount is a subset of Total Medical and is used for Healthcare auto-substantiation.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("Total amount of Dental items/services for Healthcare auto-substantiation.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string DentalAmount {
			get { try { return obj.i(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.F(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// The EMV Data returned from a Pin Pad after reading an EMV card.
		/// </summary>
		/// <remarks>
		/// Any EMV data returned from a Pin pad after reading an EMV card.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("The EMV Data returned from a Pin Pad after reading an EMV card.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string EMVData {
			get { try { return obj.RA(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { ((calvirix.WGt)obj).n(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// The pin block retrieved from the PIN pad of a secure card reader.
		/// </summary>
		/// <remarks>
		/// An encrypted PIN block to be sent when performing a debit sale transaction.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("DUKPT DES encrypted pin block, retrieved from a PIN pad.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string EncryptedPIN {
			get { try { return obj.RC(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { ((calvirix.WGt)obj).u(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// The Id assigned by FDMS to identify the merchant or group of merchants.
		/// </summary>
		/// <remarks>
		/// Contains the group id from FDMS.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("The Id assigned by FDMS to identify the merchant or group of merchants.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string GroupId {
			get { try { return ((calvirix.Za)obj).i(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { ((calvirix.Za)obj).T(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Merchant's industry type.
		/// </summary>
		/// <remarks>
		/// The merchant industry type for the terminal sending the request.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(FdmsrchealthcareIndustryTypes.fhitRetail), Description("The merchant's industry type.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FdmsrchealthcareIndustryTypes IndustryType {
			get { try { return (FdmsrchealthcareIndustryTypes) obj.SS(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.SU((int)value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Clear-text KSN retrieved from a PIN pad.
		/// </summary>
		/// <remarks>
		/// A clear-text Key Serial Number used when performing a debit sale transaction.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("Clear-text Key Sequence Number retrieved from a PIN pad.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string KSN {
			get { try { return obj.RI(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.QY(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Uniquely identifies the merchant.
		/// </summary>
		/// <remarks>
		/// Contains the merchant ID assigned by FDMS.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("A unique Id used to identify the merchant within the FDMS and Datawire systems.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string MerchantId {
			get { try { return obj.RX(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.M(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Phone number used for customer assistance.
		/// </summary>
		/// <remarks>
		/// The phone number that the customer's bank can call to reach the merchant
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("The merchant's phone number, used to assist cardholders.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string MerchantServicePhone {
			get { try { return obj.Q(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.s(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Unique terminal identifier.
		/// </summary>
		/// <remarks>
		/// Contains the FDMS assigned terminal ID.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("Used to identify a unique terminal within a merchant location.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string MerchantTerminalNumber {
			get { try { return obj.s(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { ((calvirix.Za)obj).L(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// The URL of the site performing the e-commerce (Internet) transaction.
		/// </summary>
		/// <remarks>
		/// For Internet transactions, the storefront URL.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("The URL of the site performing the ECommerce transaction.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string MerchantURL {
			get { try { return obj.h(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.h(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// The merchant assigned order number.
		/// </summary>
		/// <remarks>
		/// An order number for the transaction. May be helpful when later viewing the transaction to
		/// verify correct information.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("A merchant assigned order number to uniquely reference the transaction.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string OrderNumber {
			get { try { return obj.Rv(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.Z(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Total amount of Eligible Prescription/Rx for Healthcare auto-substantiation.
		/// </summary>
		/// <remarks>
		/// This amount is a subset of Total Medical and is used for Healthcare auto-substantiation.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("Total amount of Prescription/Rx items for Healthcare auto-substantiation.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string PrescriptionAmount {
			get { try { return obj.J(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.E(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}


		/// <summary>
		/// This property includes a set of properties related to proxy access.
		/// </summary>
		/// <remarks>
		/// A set of properties related to proxy access.
		/// </remarks>
		[Category("FDMSRcHealthCare"), Description("This property includes a set of properties related to proxy access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public Proxy Proxy {
			get { try { calvirix.tC ret = obj.oJ(); return ((ret!=null)? new Proxy(ret) : null);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.hm(value==null?null:value.Unwrap());} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() { return this.Proxy != null; }

		/// <summary>
		/// Merchant assigned value for uniquely identifying a transaction.
		/// </summary>
		/// <remarks>
		/// A merchant-generated reference number for the transaction. This may pertain
		/// to a single transaction or a set of related transactions.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("A value assigned by the merchant to uniquely reference a transaction and any subsequent related transactions.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ReferenceNumber {
			get { try { return obj.RB(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.Y(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Contains the response from the FDMS/Datawire.
		/// </summary>
		/// <remarks>
		/// Contains the information receieved from the FDMS/Datawire during an authorization request.
		/// </remarks>
		[Category("FDMSRcHealthCare"), Description("Contains the response to an authorization request.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [ReadOnly(true)]
		public FDMSRcResponse Response {
			get { try { calvirix.WGi ret = obj.F(); return ((ret!=null)? new FDMSRcResponse(ret) : null);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeResponse() { return false; }

		/// <summary>
		/// The type of transaction to be reversed.
		/// </summary>
		/// <remarks>
		/// The type of transaction to be reversed.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(FdmsrchealthcareReversalTransactionTypes.frttAuthOnly), Description("The type of transaction to reverse.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FdmsrchealthcareReversalTransactionTypes ReversalTransactionType {
			get { try { return (FdmsrchealthcareReversalTransactionTypes) ((calvirix.WGt)obj).p(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.w((int)value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Indicates the type of reversal this transaction represents.
		/// </summary>
		/// <remarks>
		/// Indicates if this transaction represents a full or partial reversal.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(FdmsrchealthcareReversalTypes.frtFullReversal), Description("The type of reversal.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FdmsrchealthcareReversalTypes ReversalType {
			get { try { return (FdmsrchealthcareReversalTypes) ((calvirix.WGt)obj).n(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.d((int)value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}


		/// <summary>
		/// Settlement Mode
		/// </summary>
		/// <remarks>
		/// Indicator as to whether the terminal is using Host Capture (0) or Terminal Capture (1).
		/// Valid Values:
		/// 0 - Host Capture
		/// 1 - Terminal Capture
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(FdmsrchealthcareSettlementModes.smiHostCapture), Description("Indicates whether the component uses Host Capture (0) or Terminal Capture (1) system.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FdmsrchealthcareSettlementModes SettlementMode {
			get { try { return (FdmsrchealthcareSettlementModes) obj.w(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.V((int)value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Specifies if the certificate is to be accepted unconditionally
		/// </summary>
		/// <remarks>
		/// If specified, a server certificate that matches this certificate will be accepted unconditionally.
		/// </remarks>
		[Category("FDMSRcHealthCare"), Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public Certificate SSLAcceptServerCert {
			get { try { calvirix.mX ret = obj.Ce(); return ((ret!=null)? new Certificate(ret) : null);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.vB(value==null?null:value.Unwrap());} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }
		/// <summary>
		/// The certificate to be used during SSL negotiation.
		/// </summary>
		/// <remarks>
		/// The certificate to be used during SSL negotiation.
		/// </remarks>
		[Category("FDMSRcHealthCare"), Description("The certificate to be used during SSL negotiation.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public Certificate SSLCert {
			get { try { calvirix.mX ret = obj.CI(); return ((ret!=null)? new Certificate(ret) : null);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.vM(value==null?null:value.Unwrap());} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return SSLCert != null; }
		/// <summary>
		/// Sets the SSL/TLS implementation to use
		/// </summary>
		/// <remarks>
		/// Use this property to specify the SSL/TLS implementation to use.  If set to sslpAutomatic (the default), the implementation is automatically selected based on criteria such as platform and security settings.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(FdmsrchealthcareSSLProviders.sslpAutomatic), Description("This specifies the SSL/TLS implementation to use.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FdmsrchealthcareSSLProviders SSLProvider {
			get { try { return (FdmsrchealthcareSSLProviders) obj.CJ(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.vF((int)value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// The server certificate for the last established connection.
		/// </summary>
		/// <remarks>
		/// This is the server certificate for the last established connection. 'ServerCert' may be examined to determine the details of the certificate used to establish the SSL connection.
		/// </remarks>
		[Category("FDMSRcHealthCare"), Description("The server certificate for the last established connection.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [ReadOnly(true)]
        public Certificate SSLServerCert {
			get { try { calvirix.mX ret = obj.CU(); return ((ret!=null)? new Certificate(ret) : null);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false; }

		/// <summary>
		/// Merchant assigned value to associate and uniquely identify terminal transactions.
		/// </summary>
		/// <remarks>
		/// Merchant assigned value to associate terminal transactions.
		/// <blockquote style="font: monospace; background-color: #f0f0f0;"> &nbsp;<br>
		///
		/// fdms.STAN = "abcdefg";<br> &nbsp;<br></blockquote> <br><br>
		///
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("The merchant assigned System Trace Audit Number(STAN).")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string STAN {
			get { try { return obj.B(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.QV(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// A timeout for the component.
		/// </summary>
		/// <remarks>
		/// A timeout for the component.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(30), Description("A timeout for the component.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int Timeout {
			get { try { return ((calvirix.ty)obj).B(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.z(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}





		/// <summary>
		/// This is an aggregation of all medical items
		/// </summary>
		/// <remarks>
		/// This is the total of the Clinic, Rx and Dental amount added up. Used for
		/// Healthcare auto-substantiation.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("Sum total of all medical item amounts.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TotalMedicalAmount {
			get { try { return obj.p(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.u(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Third Party Processor Identifier assigned by FDMS.
		/// </summary>
		/// <remarks>
		/// Third Party Processor Identifier assigned by FDMS.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("Third Party Processor Identifier assigned by FDMS.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TPPID {
			get { try { return obj.RY(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.Qp(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// The amount of the transaction to authorize.
		/// </summary>
		/// <remarks>
		/// The transaction amount.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("The transaction amount to be authorized.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TransactionAmount {
			get { try { return obj.Y(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.Qd(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Contains the transaction number returned by the FDMS/Datawire authorization server.
		/// </summary>
		/// <remarks>
		/// Uniquely identifies a transaction.
		/// Useful when the merchant wishes to perform a reversal on a completed transaction.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("Uniquely identifies the transaction.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TransactionNumber {
			get { try { return ((calvirix.ZK)obj).k(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.o(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// The URL of the Datawire server to which to connect.
		/// </summary>
		/// <remarks>
		/// The Datawire Certification server address is: <br>
		/// "https://staging1.datawire.net/sd/"<br>
		///
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue("https://staging1.datawire.net/sd/"), Description("Location of the Datawire server to which transactions are sent.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string URL {
			get { try { return obj.ot(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.hO(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Additional merchant identification field used when authorizing Visa transactions.
		/// </summary>
		/// <remarks>
		/// When performing a visa transaction, this additional unique ID should be passed along.
		/// If not performing a visa transaction this can be skipped. Your existing Visa
		/// representative should have assigned you a unique ID.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("Additional merchant identification field used when authorizing Visa transactions.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string VisaIdentifier {
			get { try { return obj.RJ(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.Qu(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}
		/// <summary>
		/// Total amount of Vision or Optical care items for Healthcare auto-substantiation.
		/// </summary>
		/// <remarks>
		/// This amount is a subset of Total Medical and is used for Healthcare auto-substantiation.
		/// </remarks>
		[Category("FDMSRcHealthCare"), DefaultValue(""), Description("Total amount of Vision or Optical care items for Healthcare auto-substantiation.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string VisionAmount {
			get { try { return obj.R(); } catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
			set { try { obj.L(value);} catch (calvirix.ru ex) {throw new SyneLioFdmsrchealthcareException(ex);}}
		}




		/// <summary>
		/// Authorizes a transaction.
		/// </summary>
		/// <remarks>
		/// Authorizes the transaction amount without capturing it.
		/// </remarks>
		public void AuthOnly() {
			
			RTKCheck();
			
			try {
				obj.vw();
			} catch (calvirix.ru ex) {
				throw new SyneLioFdmsrchealthcareException(ex);
			}
		}

		/// <summary>
		/// Authorizes for a balance-inquiry transaction.
		/// </summary>
		/// <remarks>
		/// This method is used when performing a balance-inquiry transaction.
		/// </remarks>
		public void BalanceInquiry() {
			
			RTKCheck();
			
			try {
				obj.vS();
			} catch (calvirix.ru ex) {
				throw new SyneLioFdmsrchealthcareException(ex);
			}
		}

		/// <summary>
		/// Captures an authorized transaction.
		/// </summary>
		/// <remarks>
		/// This method is used when capturing an authorization-only transaction.
		/// By capturing the transaction it will be settled with the authorized amount.
		/// </remarks>
		public void Capture() {
			
			RTKCheck();
			
			try {
				obj.vX();
			} catch (calvirix.ru ex) {
				throw new SyneLioFdmsrchealthcareException(ex);
			}
		}


		/// <summary>
		/// Sets or retrieves a configuration setting.
		/// </summary>
		/// <remarks>
		/// <p>
		/// To set a value for a configuration setting, pass the name of the setting, an equals sign and the value
		/// as the configurationString parameter. To retrieve the current value for a configuration setting, pass in
		/// only its name.
		/// </p>
		/// <p>
		/// The settings NodeID, BuildInfo, MajorVersion and LicenseInfo return information about the component.
		/// </p>
		/// </remarks>
		///<exception cref="SyneLioFdmsrchealthcareException"></exception>
		public string Config(string configurationString) {
			if (configurationString=="NodeID") return calvirix.tW.n(); //not a real config setting:  used in closed installations to identify machine uniqueness
			if (configurationString=="BuildInfo") return "16.0.8479";
			if (configurationString=="MajorVersion") return "16";
			if (configurationString=="LicenseInfo") return calvirix.nt.F(39, typeof(Fdmsrchealthcare), rtk, "");
			if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase))   {
				if (configurationString.IndexOf('=') > 0)  {
					calvirix.nt.U(rtk);
				}
			}
			RTKCheck();
			
			try {
				return obj.j(configurationString);
			} catch (calvirix.ru ex) {
				throw new SyneLioFdmsrchealthcareException(ex);
			}
		}

		/// <summary>
		/// This method is used to issue a merchandise credit.
		/// </summary>
		/// <remarks>
		/// This method is used to make a credit to the cardholder for services and/or
		/// merchandise.
		/// </remarks>
		public void Credit() {
			
			RTKCheck();
			
			try {
				obj.vn();
			} catch (calvirix.ru ex) {
				throw new SyneLioFdmsrchealthcareException(ex);
			}
		}

		/// <summary>
		/// Returns the aggregate details string related to the current transaction.
		/// </summary>
		/// <remarks>
		/// The returned string can be passed to SetDetailAggregate later.
		/// </remarks>
		///<exception cref="SyneLioFdmsrchealthcareException"></exception>
		public string GetDetailAggregate() {
			
			RTKCheck();
			
			try {
				return obj.vo();
			} catch (calvirix.ru ex) {
				throw new SyneLioFdmsrchealthcareException(ex);
			}
		}

		/// <summary>
		/// This method is used to break out of a blocking operation.
		/// </summary>
		/// <remarks>
		/// If an application is in a blocking operation (for example, if a query hasn't completed during a sale), calling interrupt will return control to the application.
		/// </remarks>
		public void Interrupt() {
			
			RTKCheck();
			
			try {
				obj.j();
			} catch (calvirix.ru ex) {
				SyneLioFdmsrchealthcareException newEx = new SyneLioFdmsrchealthcareException(ex);
				throw newEx;
			}
		}

		/// <summary>
		/// Resets all data members of the component to their default values.
		/// </summary>
		/// <remarks>
		/// Reset resets the component properties and class members to their default values.
		/// </remarks>
		public void Reset() {
			
			RTKCheck();
			
			try {
				obj.z();
			} catch (calvirix.ru ex) {
				throw new SyneLioFdmsrchealthcareException(ex);
			}
		}

		/// <summary>
		/// Reverses a transaction.
		/// </summary>
		/// <remarks>
		/// A transaction is reversed when the transaction did not complete correctly. For example,
		/// when a transaction times out and appears to not have either completed successfully
		/// or unsuccessfully.
		/// </remarks>
		public void Reverse() {
			
			RTKCheck();
			
			try {
				obj.vp();
			} catch (calvirix.ru ex) {
				throw new SyneLioFdmsrchealthcareException(ex);
			}
		}

		/// <summary>
		/// This method is used to perform a sale transaction.
		/// </summary>
		/// <remarks>
		/// Performs a sale transaction and holds the connection until a response from the
		/// host has been received and completely processed.
		/// </remarks>
		public void Sale() {
			
			RTKCheck();
			
			try {
				obj.vf();
			} catch (calvirix.ru ex) {
				throw new SyneLioFdmsrchealthcareException(ex);
			}
		}

		/// <summary>
		/// This method is used to set the detail areas of the Aggregate string.
		/// </summary>
		///<exception cref="SyneLioFdmsrchealthcareException"></exception>
		public void SetDetailAggregate(string aggregate) {
			
			RTKCheck();
			
			try {
				obj.St(aggregate);
			} catch (calvirix.ru ex) {
				throw new SyneLioFdmsrchealthcareException(ex);
			}
		}

		#region Licensing Helpers



		// We need a default manager lock to pass to it when designing
		// in an environment without two-level license providers
        private static readonly object licenseManagerLock = new object();

		#endregion



	#region Private Methods

		private static object httpCtx=null;

		private static object GetHttpContext(){
			try {
				return (httpCtx != null) ? httpCtx : GetHttpContextBase();
			} catch {
				return null;
			}
		}

		private static object GetHttpContextBase() {
	        return null;
        }
	#endregion



	}
}
