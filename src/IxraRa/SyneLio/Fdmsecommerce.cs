using System;
using System.Net;
using System.ComponentModel;
using System.Threading;

using calvirix;
namespace IxraRa.SyneLio {
	/// <summary>
	///   The Fdmsecommerce component is used to send ecommerce transactions to a Datawire server for FDMS authorization.
	/// </summary>
	/// <remarks>
	///   <para>The following transactions are supported: Authorization (see <see cref="IxraRa.SyneLio.Fdmsecommerce.Authorize" />), All AVS and CVV (see <see cref="IxraRa.SyneLio.Fdmsecommerce.AVSAndCVVOnly" />), Balance Inquiry (see <see cref="IxraRa.SyneLio.Fdmsecommerce.BalanceInquiry" />). </para>
	///   <para><b>Customer Information</b></para>
	///   <para>To verify the customer's identity, the component includes <see cref="IxraRa.SyneLio.Fdmsecommerce.CustomerAddress" /> and <see cref="IxraRa.SyneLio.Fdmsecommerce.CustomerZip" /> which will be compared with the customer's billing address and zip code respectively. The <see cref="IxraRa.SyneLio.Fdmsecommerce.Card" />'s <see cref="IxraRa.SyneLio.CCCard.Cvv2" /> property is used to check for the security code on the back of the card, verifying the card's authenticity.</para>
	/// </remarks>
	/// <include file='APIDocOverviewExamples.xml' path='docs/doc[@for="Fdmsecommerce"]/*' />
	[DefaultEvent("OnStatus")]
	[LicenseProvider(typeof(FdmsecommerceExtraValues))]
		public class Fdmsecommerce : Component, calvirix.WKt , calvirix.vi {
			private static readonly Object licenseManagerLock = new Object();
		private static Object httpCtx = null;
		private static Object GetHttpContext() {
			try {
				return httpCtx == null ? GetHttpContextBase() : httpCtx;
			} catch { return null; }
		}
		private static Object GetHttpContextBase() {
				return null;
		}
	public Fdmsecommerce()	
		: this(null, null) { }
		
	public Fdmsecommerce(string rtk)	
		: this(null, rtk) { }
		
	public Fdmsecommerce(IContainer container)	
		: this(container, null) { }

bool rtk_pass = false;
		
	public Fdmsecommerce(IContainer container, string rtk)
		{
			if (container != null) container.Add(this);
			try {
				this.syncObj = new Object();
				this.obj = new Zm(this, this.syncObj);
				((calvirix.rP)this.obj).V("SyneLio");
				((calvirix.rP)this.obj).E("8479");
((calvirix.Za)this.obj).F("");
this.obj.p("");
this.obj.Hr("");
this.obj.h("");
this.obj.SX(0);
this.obj.SU(0);
this.obj.SK("");
((calvirix.Za)this.obj).L("");
this.obj.C("");
this.obj.vF(0);
this.obj.z(30);
this.obj.Hi("V4D001");
this.obj.i("");
this.obj.o("");
this.obj.n(0);
this.obj.hO("https://staging1.datawire.net/sd/");
this.obj.HB("");
}
 catch (calvirix.ru) {
			}
			if (rtk != null) {
				this.rtk = rtk;
				RTKCheck();
			}
			else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
			{
				Monitor.Enter(typeof(LicenseManager));
				LicenseContext oldContext = LicenseManager.CurrentContext;
				try
				{
					LicenseManager.CurrentContext = new calvirix.nb();
					LicenseManager.LockContext(Fdmsecommerce.licenseManagerLock);
					LicenseManager.Validate(typeof(Fdmsecommerce), this);
				}
				catch (Exception)
				{
				}
				finally
				{
					LicenseManager.UnlockContext(Fdmsecommerce.licenseManagerLock);
					LicenseManager.CurrentContext = oldContext;
					Monitor.Exit(typeof(LicenseManager));
				}
			}
			else
			{
				this.lob = LicenseManager.Validate(typeof(Fdmsecommerce), this);
			}
		}

		/// <summary>
		///   Information about the component.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[DefaultValueAttribute("Contoso SDK 2016 - www.contoso.example")]
		[EditorAttribute("IxraRa.SyneLio.AboutFdmsecommerceTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DescriptionAttribute("Information about the component. Click to visit the product web page.")]
				public string About
		{
			get { return "Contoso SDK 2016 [Build 8479]"; }
			set { }
		}

		private string rtk;
		/// <summary>
		///   Runtime license key (derived automatically from the development license).
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(false)]
		[DefaultValueAttribute("")]
		[DescriptionAttribute("Runtime license key (derived automatically from the development license).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense
		{
			get {
				if (this.rtk != null && this.rtk.Length > 0) return this.rtk;
				try {
					int rtkFlags = 0;
					this.rtk = calvirix.nt.h(13, typeof(Fdmsecommerce), ref rtkFlags);
				} catch (Exception) {  }
				return this.rtk == null ? "" : this.rtk;
			}
			set {
				if (value != null && value.Length > 0) {
					this.rtk = value;
				}
				if (value == "-") this.rtk = null;
			}
		}

		private void RTKCheck() {
			if (!this.rtk_pass) {
				calvirix.nt.l(13, typeof(Fdmsecommerce), this.rtk);
				this.rtk_pass = true;
			}
		}

		private void MyDispose() {
			if (this.lob != null) {
				this.lob.Dispose();
				this.lob = null;
			}
			if (this.obj != null) this.obj.Dispose();
		}

		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}

		/// <summary>
		///   This event is fired immediately after a connection completes (or fails).
		/// </summary>
		[DescriptionAttribute("This event is fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;
	/// <summary>
	///   The event data supplied to OnConnected delegates.
	/// </summary>
	public delegate void OnConnectedHandler(object sender, FdmsecommerceConnectedEventArgs e);
	/// <summary>This method is called internally to fire the event.</summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public void FireConnected(int statusCode, string description) {
		if (OnConnected != null) {
			FdmsecommerceConnectedEventArgs e = new FdmsecommerceConnectedEventArgs();
			e.Charset = ((calvirix.rP)this.obj).Z();
			e._StatusCode = statusCode;
			e._Description = description;

			try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(OnConnected, e);
			} else OnConnected(this, e);
			} catch (Exception except) {
				ru ce = new ru(except, -1, "An unhandled error occurred in the Connected event handler: " + except.Message);
				ReportEventError(ce);
				((calvirix.rP)this.obj).Q(ce);
			}

		}
	}
		/// <summary>
		///   Fired when receiving a data packet from the transaction server.
		/// </summary>
		[DescriptionAttribute("Fired when receiving a data packet from the transaction server.")]
		public event OnDataPacketInHandler OnDataPacketIn;
	/// <summary>
	///   The event data supplied to OnDataPacketIn delegates.
	/// </summary>
	public delegate void OnDataPacketInHandler(object sender, FdmsecommerceDataPacketInEventArgs e);
	/// <summary>This method is called internally to fire the event.</summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public void FireDataPacketIn(byte[] dataPacket) {
		if (OnDataPacketIn != null) {
			FdmsecommerceDataPacketInEventArgs e = new FdmsecommerceDataPacketInEventArgs();
			e.Charset = ((calvirix.rP)this.obj).Z();
			e._DataPacketB = dataPacket;

			try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(OnDataPacketIn, e);
			} else OnDataPacketIn(this, e);
			} catch (Exception except) {
				ru ce = new ru(except, -1, "An unhandled error occurred in the DataPacketIn event handler: " + except.Message);
				ReportEventError(ce);
				((calvirix.rP)this.obj).Q(ce);
			}

		}
	}
		/// <summary>
		///   Fired when sending a data packet to the transaction server.
		/// </summary>
		[DescriptionAttribute("Fired when sending a data packet to the transaction server.")]
		public event OnDataPacketOutHandler OnDataPacketOut;
	/// <summary>
	///   The event data supplied to OnDataPacketOut delegates.
	/// </summary>
	public delegate void OnDataPacketOutHandler(object sender, FdmsecommerceDataPacketOutEventArgs e);
	/// <summary>This method is called internally to fire the event.</summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public void FireDataPacketOut(byte[] dataPacket) {
		if (OnDataPacketOut != null) {
			FdmsecommerceDataPacketOutEventArgs e = new FdmsecommerceDataPacketOutEventArgs();
			e.Charset = ((calvirix.rP)this.obj).Z();
			e._DataPacketB = dataPacket;

			try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(OnDataPacketOut, e);
			} else OnDataPacketOut(this, e);
			} catch (Exception except) {
				ru ce = new ru(except, -1, "An unhandled error occurred in the DataPacketOut event handler: " + except.Message);
				ReportEventError(ce);
				((calvirix.rP)this.obj).Q(ce);
			}

		}
	}
		/// <summary>
		///   This event is fired when a connection is closed.
		/// </summary>
		[DescriptionAttribute("This event is fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected;
	/// <summary>
	///   The event data supplied to OnDisconnected delegates.
	/// </summary>
	public delegate void OnDisconnectedHandler(object sender, FdmsecommerceDisconnectedEventArgs e);
	/// <summary>This method is called internally to fire the event.</summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public void FireDisconnected(int statusCode, string description) {
		if (OnDisconnected != null) {
			FdmsecommerceDisconnectedEventArgs e = new FdmsecommerceDisconnectedEventArgs();
			e.Charset = ((calvirix.rP)this.obj).Z();
			e._StatusCode = statusCode;
			e._Description = description;

			try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(OnDisconnected, e);
			} else OnDisconnected(this, e);
			} catch (Exception except) {
				ru ce = new ru(except, -1, "An unhandled error occurred in the Disconnected event handler: " + except.Message);
				ReportEventError(ce);
				((calvirix.rP)this.obj).Q(ce);
			}

		}
	}
		/// <summary>
		///   Information about errors during data delivery.
		/// </summary>
		[DescriptionAttribute("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
	/// <summary>
	///   The event data supplied to OnError delegates.
	/// </summary>
	public delegate void OnErrorHandler(object sender, FdmsecommerceErrorEventArgs e);
	/// <summary>This method is called internally to fire the event.</summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public void FireError(int errorCode, string description) {
		if (OnError != null) {
			FdmsecommerceErrorEventArgs e = new FdmsecommerceErrorEventArgs();
			e.Charset = ((calvirix.rP)this.obj).Z();
			e._ErrorCode = errorCode;
			e._Description = description;

			try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(OnError, e);
			} else OnError(this, e);
			} catch (Exception except) {
				ru ce = new ru(except, -1, "An unhandled error occurred in the Error event handler: " + except.Message);
				((calvirix.rP)this.obj).Q(ce);
			}

		}
	}
		/// <summary>
		///   Fired after the server presents its certificate to the client.
		/// </summary>
	[DescriptionAttribute("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
	/// <summary>
	///   The event data supplied to OnSSLServerAuthentication delegates.
	/// </summary>
	public delegate void OnSSLServerAuthenticationHandler(object sender, FdmsecommerceSSLServerAuthenticationEventArgs e);
	/// <summary>This method is called internally to fire the event.</summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
		if (OnSSLServerAuthentication != null) {
			FdmsecommerceSSLServerAuthenticationEventArgs e = new FdmsecommerceSSLServerAuthenticationEventArgs();
			e.Charset = ((calvirix.rP)this.obj).Z();
			e._CertEncodedB = certEncoded;
			e._CertSubject = certSubject;
			e._CertIssuer = certIssuer;
			e._Status = status;
			e._Accept = accept[0];

			try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(OnSSLServerAuthentication, e);
			} else OnSSLServerAuthentication(this, e);
			} catch (Exception except) {
				ru ce = new ru(except, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + except.Message);
				ReportEventError(ce);
				((calvirix.rP)this.obj).Q(ce);
			}

			accept[0] = e._Accept;
		}
	}
		/// <summary>
		///   Shows the progress of the secure connection.
		/// </summary>
		[DescriptionAttribute("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;
	/// <summary>
	///   The event data supplied to OnSSLStatus delegates.
	/// </summary>
	public delegate void OnSSLStatusHandler(object sender, FdmsecommerceSSLStatusEventArgs e);
	/// <summary>This method is called internally to fire the event.</summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public void FireSSLStatus(string message) {
		if (OnSSLStatus != null) {
			FdmsecommerceSSLStatusEventArgs e = new FdmsecommerceSSLStatusEventArgs();
			e.Charset = ((calvirix.rP)this.obj).Z();
			e._Message = message;

			try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(OnSSLStatus, e);
			} else OnSSLStatus(this, e);
			} catch (Exception except) {
				ru ce = new ru(except, -1, "An unhandled error occurred in the SSLStatus event handler: " + except.Message);
				ReportEventError(ce);
				((calvirix.rP)this.obj).Q(ce);
			}

		}
	}
		/// <summary>
		///   Shows the progress of the FDMS/Datawire connection.
		/// </summary>
		[DescriptionAttribute("Shows the progress of the FDMS/Datawire connection.")]
		public event OnStatusHandler OnStatus;
	/// <summary>
	///   The event data supplied to OnStatus delegates.
	/// </summary>
	public delegate void OnStatusHandler(object sender, FdmsecommerceStatusEventArgs e);
	/// <summary>This method is called internally to fire the event.</summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public void FireStatus(string message) {
		if (OnStatus != null) {
			FdmsecommerceStatusEventArgs e = new FdmsecommerceStatusEventArgs();
			e.Charset = ((calvirix.rP)this.obj).Z();
			e._Message = message;

			try {
			if (invoker != null && invoker != SynchronizationContext.Current) {
				InvokeEvent(OnStatus, e);
			} else OnStatus(this, e);
			} catch (Exception except) {
				ru ce = new ru(except, -1, "An unhandled error occurred in the Status event handler: " + except.Message);
				ReportEventError(ce);
				((calvirix.rP)this.obj).Q(ce);
			}

		}
	}
			private void ReportEventError(ru ce) {
			if (OnError != null) {
				FdmsecommerceErrorEventArgs e = new FdmsecommerceErrorEventArgs();
				e._ErrorCode = ce.u();
				e._Description = ce.F();
				OnError(this, e);
			}
	}

		private System.Threading.SynchronizationContext invoker;
		[DefaultValue((string)null)]
		[Browsable(true)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Threading.SynchronizationContext InvokeThrough {
			get { return invoker; }
			set { invoker = value;  }
		}
				
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
			lock(this.syncObj) {
				bool finished = false;
				Exception error = null;
				this.invoker.Post(delegate(object obj)  {
					try {
						onEventDelegate.DynamicInvoke(new object[] {this, onEventArgs});	
					} catch (Exception ex) { error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally { finished = true; }
				}, null);
				while (!finished) { rL.L(this.syncObj, 10); }
				if (error != null) throw error;
			}
		}
		
		
		private System.ComponentModel.License lob;
		
		private calvirix.Zm obj;
		private Object syncObj;


		/// <summary>
		///   Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[BrowsableAttribute(false)]
		[DescriptionAttribute("Gets or sets an object that can be used to synchronize access to this component.")]
		public Object SyncRoot {
			get { return ((calvirix.rP)this.obj).R(); }
			set {  this.obj.I(value); }
		}
		
		/// <summary>
		///   Identifies the merchant application to the Datawire System.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute("")]
		[DescriptionAttribute("Identifies the merchant application to the Datawire System.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ApplicationId
		{
			get {
				try {
					return this.obj.h();
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					((calvirix.Za)this.obj).F(value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   Contains the customer's credit card information.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(false)]
		[DescriptionAttribute("Contains the customer's credit card information.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CCCard Card
		{
			get {
				try {
					calvirix.Wby card = this.obj.R();
					return card == null ? null : new CCCard(card);
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.k((value == null ? (Wby)null : value.Unwrap()));
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeCard() {
			return this.Card != null;
		}
		
		/// <summary>
		///   The customer's billing address.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute("")]
		[DescriptionAttribute("The customer's billing address.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string CustomerAddress
		{
			get {
				try {
					return ((calvirix.ZF)this.obj).o();
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.p(value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   Customer's zip code (or postal code if outside of the USA).
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute("")]
		[DescriptionAttribute("Customer's zip code (or postal code if outside of the USA).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string CustomerZip
		{
			get {
				try {
					return this.obj.A();
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.Hr(value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   Identifies the merchant to the Datawire System.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute("")]
		[DescriptionAttribute("Identifies the merchant to the Datawire System.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string DatawireId
		{
			get {
				try {
					return ((calvirix.Za)this.obj).d();
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.h(value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   Specifies the FDMS platform that the transactions will be processed on.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute(FdmsecommerceFDMSPlatforms.fpNorth)]
		[DescriptionAttribute("Specifies the FDMS platform that the transactions will be processed on.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FdmsecommerceFDMSPlatforms FDMSPlatform
		{
			get {
				try {
					return (FdmsecommerceFDMSPlatforms)(((calvirix.Za)this.obj).J());
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.SX((int)value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   The merchant's industry type.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute(FdmsecommerceIndustryTypes.feitEcommerce)]
		[DescriptionAttribute("The merchant's industry type.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FdmsecommerceIndustryTypes IndustryType
		{
			get {
				try {
					return (FdmsecommerceIndustryTypes)(this.obj.SS());
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.SU((int)value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   A unique number used to identify the merchant within the FDMS and Datawire systems.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute("")]
		[DescriptionAttribute("A unique number used to identify the merchant within the FDMS and Datawire systems.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string MerchantNumber
		{
			get {
				try {
					return ((calvirix.Za)this.obj).w();
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.SK(value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   Used to identify a unique terminal within a merchant location.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute("")]
		[DescriptionAttribute("Used to identify a unique terminal within a merchant location.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string MerchantTerminalNumber
		{
			get {
				try {
					return this.obj.s();
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					((calvirix.Za)this.obj).L(value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   This property includes a set of properties related to proxy access.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DescriptionAttribute("This property includes a set of properties related to proxy access.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Proxy Proxy
		{
			get {
				try {
					calvirix.tC proxy = this.obj.oJ();
					return proxy == null ? null : new Proxy(proxy);
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.hm((value == null ? (tC)null : value.Unwrap()));
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			return this.Proxy != null;
		}
		
		/// <summary>
		///   Optional purchase order number assigned by the merchant.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute("")]
		[DescriptionAttribute("Optional purchase order number assigned by the merchant.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string PurchaseIdentifier
		{
			get {
				try {
					return this.obj.w();
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.C(value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   Contains the response to an authorization request.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DescriptionAttribute("Contains the response to an authorization request.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnlyAttribute(true)]
		public FDMSResponse Response
		{
			get {
				try {
					calvirix.WWn response = this.obj.E();
					return response == null ? null : new FDMSResponse(response);
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeResponse() {
			return false;
		}
		
		/// <summary>
		///   Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DescriptionAttribute("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[EditorAttribute("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public Certificate SSLAcceptServerCert
		{
			get {
				try {
					calvirix.mX cert = this.obj.Ce();
					return cert == null ? null : new Certificate(cert);
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.vB((value == null ? (mX)null : value.Unwrap()));
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			return this.SSLAcceptServerCert != null;
		}
		
		/// <summary>
		///   The certificate to be used during SSL negotiation.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DescriptionAttribute("The certificate to be used during SSL negotiation.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[EditorAttribute("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public Certificate SSLCert
		{
			get {
				try {
					calvirix.mX cert = this.obj.CI();
					return cert == null ? null : new Certificate(cert);
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.vM((value == null ? (mX)null : value.Unwrap()));
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			return this.SSLCert != null;
		}
		
		/// <summary>
		///   This specifies the SSL/TLS implementation to use.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute(FdmsecommerceSSLProviders.sslpAutomatic)]
		[DescriptionAttribute("This specifies the SSL/TLS implementation to use.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FdmsecommerceSSLProviders SSLProvider
		{
			get {
				try {
					return (FdmsecommerceSSLProviders)(this.obj.CJ());
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.vF((int)value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   The server certificate for the last established connection.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DescriptionAttribute("The server certificate for the last established connection.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ReadOnlyAttribute(true)]
		public Certificate SSLServerCert
		{
			get {
				try {
					calvirix.mX cert = this.obj.CU();
					return cert == null ? null : new Certificate(cert);
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			return false;
		}
		
		/// <summary>
		///   A timeout for the component.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute(30)]
		[DescriptionAttribute("A timeout for the component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int Timeout
		{
			get {
				try {
					return ((calvirix.ty)this.obj).B();
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.z(value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   Third Party Processor Identifier assigned by FDMS.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute("V4D001")]
		[DescriptionAttribute("Third Party Processor Identifier assigned by FDMS.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TPPID
		{
			get {
				try {
					return this.obj.Rv();
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.Hi(value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   Purchase amount to be authorized.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute("")]
		[DescriptionAttribute("Purchase amount to be authorized.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TransactionAmount
		{
			get {
				try {
					return this.obj.Y();
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.i(value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   Uniquely identifies the transaction.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute("")]
		[DescriptionAttribute("Uniquely identifies the transaction.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string TransactionNumber
		{
			get {
				try {
					return ((calvirix.ZK)this.obj).k();
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.o(value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   Specifies the type of transaction to process.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute(FdmsecommerceTransactionTypes.dmtECommerce)]
		[DescriptionAttribute("Specifies the type of transaction to process.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FdmsecommerceTransactionTypes TransactionType
		{
			get {
				try {
					return (FdmsecommerceTransactionTypes)(this.obj.o());
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.n((int)value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   Location of the Datawire server to which transactions are sent.
		/// </summary>
		/// <remarks>
		///   <para>This property specifies the Datawire URL to which all transactions are to be sent.</para>
		/// </remarks>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute("https://staging1.datawire.net/sd/")]
		[DescriptionAttribute("Location of the Datawire server to which transactions are sent.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string URL
		{
			get {
				try {
					return this.obj.ot();
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.hO(value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   Additional merchant identification field used when authorizing Visa transactions.
		/// </summary>
		[CategoryAttribute("FDMSECommerce")]
		[BrowsableAttribute(true)]
		[DefaultValueAttribute("")]
		[DescriptionAttribute("Additional merchant identification field used when authorizing Visa transactions.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string VisaIdentifier
		{
			get {
				try {
					return this.obj.Rk();
				} catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
			set {
				try {
					this.obj.HB(value);
				}
				catch (ru obje) {
					throw new SyneLioFdmsecommerceException(obje);
				}
			}
		}
		
		/// <summary>
		///   Processes an authorization transaction.
		/// </summary>
		/// <remarks>
		///   <para>This method is called to initiate an authorization transaction.</para>
		/// </remarks>
		/// <include file='TRDocOverviewExamples.xml' path='docs/doc[@for="Fdmsecommerce.Authorize"]/*' />
public void Authorize() {
	RTKCheck();
			try {
				this.obj.J();
			} catch (ru obje) {
				throw new SyneLioFdmsecommerceException(obje);
			}
		}
		/// <summary>
		///   Processes an All AVS and CVV transaction.
		/// </summary>
		/// <remarks>
		///   <para>This method is called to initiate an All AVS and CVV2 transaction.</para>
		/// </remarks>
		/// <include file='TRDocOverviewExamples.xml' path='docs/doc[@for="Fdmsecommerce.AVSAndCVVOnly"]/*' />
public void AVSAndCVVOnly() {
	RTKCheck();
			try {
				this.obj.F();
			} catch (ru obje) {
				throw new SyneLioFdmsecommerceException(obje);
			}
		}
		/// <summary>
		///   Processes a balance inquiry.
		/// </summary>
		/// <remarks>
		///   <para>This method is called to initiate a balance inquiry.</para>
		/// </remarks>
		/// <include file='TRDocOverviewExamples.xml' path='docs/doc[@for="Fdmsecommerce.BalanceInquiry"]/*' />
public void BalanceInquiry() {
	RTKCheck();
			try {
				this.obj.x();
			} catch (ru obje) {
				throw new SyneLioFdmsecommerceException(obje);
			}
		}
		public string Config(string configurationString) {
			if (configurationString == "NodeID") return calvirix.tW.n();
			if (configurationString == "BuildInfo") return "16.0.8479";
			if (configurationString == "MajorVersion") return "16";
			if (configurationString == "LicenseInfo") return calvirix.nt.F(13, typeof(Fdmsecommerce), this.rtk, "");
			if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
				calvirix.nt.U(this.rtk);
			}
			this.RTKCheck();
			try {
				return this.obj.j(configurationString);
			} catch (calvirix.ru vue) {
				throw new SyneLioFdmsecommerceException(vue);
			}
		}
		
		/// <summary>
		///   Queries an aggregate of all transactions in this component session.
		/// </summary>
		/// <returns>A string containing the computed aggregate.</returns>
		/// <include file='TRDocOverviewExamples.xml' path='docs/doc[@for="Fdmsecommerce.GetDetailAggregate"]/*' />
public string GetDetailAggregate() {
	this.RTKCheck();
			try {
				return this.obj.SD();
			} catch (ru obje) {
				throw new SyneLioFdmsecommerceException(obje);
			}
		}
		
		/// <summary>
		///   Interrupt the current method.
		/// </summary>
		/// <include file='TRDocOverviewExamples.xml' path='docs/doc[@for="Fdmsecommerce.Interrupt"]/*' />
public void Interrupt() {
	RTKCheck();
			try {
				this.obj.j();
			} catch (ru obje) {
				throw new SyneLioFdmsecommerceException(obje);
			}
		}
		
		/// <summary>
		///   Reset the component to its initial condition.
		/// </summary>
		/// <include file='TRDocOverviewExamples.xml' path='docs/doc[@for="Fdmsecommerce.Reset"]/*' />
public void Reset() {
	RTKCheck();
			try {
				this.obj.z();
			} catch (ru obje) {
				throw new SyneLioFdmsecommerceException(obje);
			}
		}
		
	}
}
