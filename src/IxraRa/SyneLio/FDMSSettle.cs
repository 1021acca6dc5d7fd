/*
 * Wraps an inner WWa object, obj, as a designer-ready Component. Most public properties and
 * methods forward to obj, and any calvirix.ru thrown by obj is rethrown as
 * SyneLioFdmssettleException. The constructor creates obj with a shared syncObj, pushes default
 * settings that match the properties' DefaultValue attributes, and then takes one of three
 * licensing paths depending on whether a runtime key was passed. Config (for most keys),
 * Interrupt, Reset and SendSettlement call RTKCheck before touching obj. The Fire methods build
 * event args and raise each event either directly or marshaled through InvokeThrough, and they
 * route handler failures to OnError and back into obj.
 */
using calvirix;
using System;
using System.ComponentModel;
using System.Threading;

namespace IxraRa.SyneLio
{
    #region Component Class

    /// <summary>
    /// LicenseProvider names the provider type that LicenseManager.Validate uses for this class in
    /// the constructor. DefaultEvent makes OnStatus the event a designer selects first.
    /// </summary>
    [LicenseProvider(typeof(FdmssettleExtraValues))]
    [DefaultEvent("OnStatus")]
    public class Fdmssettle : System.ComponentModel.Component
    , calvirix.Waa, calvirix.vi {

        /// <summary>
        /// Inner object that holds the settings and performs the operations. It is created once in
        /// the constructor and disposed in MyDispose. Each forwarding member uses it without a null
        /// check.
        /// </summary>
        private WWa obj;
        /// <summary>
        /// The same object is handed to obj through the WWa constructor and is locked by
        /// InvokeEvent while it waits for a posted handler.
        /// </summary>
        private Object syncObj;
        /// <summary>
        /// Runtime key. It is set from the constructor argument or the RuntimeLicense setter, or
        /// filled in lazily by the RuntimeLicense getter. Null means no key is held.
        /// </summary>
        private String rtk;
        /// <summary>
        /// License returned by the plain LicenseManager.Validate path. It stays null on the other
        /// two constructor paths and is disposed and cleared in MyDispose.
        /// </summary>
        private System.ComponentModel.License lob;

        /// <summary>
        /// Key object for LicenseManager.LockContext and UnlockContext. The same key must be passed
        /// to both calls, so one static instance serves all instances of the component.
        /// </summary>
        static readonly Object licenseManagerLock = new Object();
        /// <summary>
        /// When non-null, GetHttpContext returns this value without calling GetHttpContextBase.
        /// </summary>
        static Object httpCtx = null;
        /// <summary>
        /// Returns httpCtx if it is set, otherwise GetHttpContextBase(). Any exception yields null,
        /// so the constructor's check cannot throw from here.
        /// </summary>
        static Object GetHttpContext()
        {
        	try {
				return httpCtx != null ? httpCtx : GetHttpContextBase();
            } catch {
            	return null;
            }
        }

        /// <summary>
        /// Returns null as written. GetHttpContext is therefore non-null only through httpCtx, and
        /// the constructor's middle licensing path depends on that field.
        /// </summary>
        static Object GetHttpContextBase()
        {
            return null;
        }
    

        ///<summary>Creates a new instance of the component.</summary>
        public Fdmssettle() : this(null, null) {}

        ///<summary>Creates a new instance of the component with a specified runtime key.</summary>
        public Fdmssettle(String rtk) : this(null, rtk) {}

        ///<summary>Creates a new instance of the component inside a specified container.</summary>
        public Fdmssettle(System.ComponentModel.IContainer container) : this(container, null) {}


		/// <summary>
		/// Per-instance flag, read and set only by RTKCheck.
		/// </summary>
		private bool rtk_pass = false;
		
        ///<summary>Creates a new instance of the component inside a specified container with a specified runtime key.</summary>
        public Fdmssettle(System.ComponentModel.IContainer container, String rtk)
        {
            // Registering with the container means the container disposes this component through
            // Dispose together with its other components.
            if (container != null)
                container.Add(this);
		// Any ru thrown while creating obj or applying defaults is swallowed, and construction
		// continues into licensing. A failure partway through leaves the later defaults unapplied.
		try {
                // syncObj must exist before obj, because it is passed into the WWa constructor.
                syncObj = new Object();
                obj = new WWa(this, syncObj);
                ((calvirix.rP)(obj)).V("SyneLio");
                ((calvirix.rP)(obj)).E("8479");
                
            	// set default values
                obj.x("016XX0");
                ((calvirix.Za)(obj)).F("NSOFTDIRECTPXML");
                // Together with the two calls above, these defaults mirror the DefaultValue
                // attributes on twelve properties: ApiVersion, ApplicationId, BatchSequenceNumber,
                // DatawireId, FDMSPlatform, IndustryType, MerchantNumber, MerchantServiceNumber,
                // MerchantTerminalNumber, SSLProvider, Timeout and URL. The designer skips
                // serializing a property whose value equals its DefaultValue, so changing one side
                // without the other makes designer-generated code drop or add settings.
                obj.F("");
                obj.h("");
                obj.SX((int)FdmssettleFDMSPlatforms.fpNorth);
                obj.SU((int)FdmssettleIndustryTypes.fitRetail);
                obj.SK("");
                obj.g("");
                obj.L("");
                obj.vF((int)FdmssettleSSLProviders.sslpAutomatic);
                obj.z(30);
                obj.hO("https://staging1.datawire.net/sd/");
            }
            catch (calvirix.ru)
            {
            }

            // The first path checks an explicit key through RTKCheck. The second runs when
            // GetHttpContext is non-null at runtime: validation happens under a temporary license
            // context and its failures are ignored. Otherwise LicenseManager.Validate runs
            // normally and its result is kept in lob.
            if (rtk != null)
            {
            	// Stored before RTKCheck because RTKCheck passes this field to nt.l.
            	this.rtk = rtk;
                // An exception from the check is not caught here, so it escapes the constructor.
                RTKCheck();
            }
            else if ((GetHttpContext() != null) && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime))
            {
                // Locking the LicenseManager type serializes the context swap with any other code
                // locking the same object. Two instances therefore do not interleave their save
                // and restore of CurrentContext.
                lock (typeof(System.ComponentModel.LicenseManager))
                {
                    // Saved so the finally block can put the caller's context back.
                    System.ComponentModel.LicenseContext oldContext = System.ComponentModel.LicenseManager.CurrentContext;
                    try
                    {
                        // CurrentContext must be assigned before LockContext, because
                        // LicenseManager rejects changes to CurrentContext while the context is
                        // locked.
                        System.ComponentModel.LicenseManager.CurrentContext = new calvirix.nb();
                        System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
                        // The returned license is discarded here, so lob stays null on this path
                        // and MyDispose has nothing of it to release.
                        System.ComponentModel.LicenseManager.Validate(typeof(Fdmssettle), this);
                    }
                    catch (Exception)
                    {
                    	// Ignore licensing exceptions at this stage
                    }
                    finally
                    {
                        // Unlocking comes before restoring for the same reason: the old context
                        // can only be reassigned once the lock held with this key is released.
                        System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
                        System.ComponentModel.LicenseManager.CurrentContext = oldContext;
                    }
                }
            }
            else {
                // Validate throws LicenseException when no valid license is granted, which aborts
                // construction on this path. The License it returns is kept until MyDispose.
                lob = System.ComponentModel.LicenseManager.Validate(typeof(Fdmssettle), this);
            }
        }

        [DefaultValue("Vendorsoft SDK 2016 - www.vendorsoft.example")]
        [Description("Information about the component. Click to visit the product web page.")]
        [Editor("IxraRa.SyneLio.AboutFdmssettleTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [ParenthesizePropertyName(true)]
        public String About
        {
            // Returns a fixed build string. The empty setter lets a designer assign the property
            // without error or effect.
            get
            {
                return "Vendorsoft SDK 2016 [Build 8479]";
            }
            set { }
        }

        [Browsable(false)]
        [Description("Runtime license key (derived automatically from the development license).")]
        [DefaultValue("")]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public String RuntimeLicense
        {
            // A non-empty stored key wins. Otherwise nt.h is called and its result is cached in
            // rtk, so later reads skip nt.h unless it returned null or an empty string. An
            // exception leaves rtk unchanged.
            get
            {
            	if (rtk != null && rtk.Length > 0) return rtk;
            	try
            	{
	                // t is passed by ref and its value is not read afterwards.
	                int t = 0;
					rtk = calvirix.nt.h(22, typeof(Fdmssettle), ref t);
	            }
	            catch (System.Exception)
	            {
	            	// Ignore licensing exceptions at this stage
	            }
	            // Null becomes an empty string, so this getter never returns null.
	            return rtk != null ? rtk : "";
            }
            // Null and empty values leave the key unchanged, and "-" clears it. For example,
            // setting "-" first stores "-", since it is non-empty. The next check then resets rtk
            // to null, so the following read goes back to nt.h.
            set
            {
            	if (value != null && value.Length > 0)
            	{
	                rtk = value;
            	}

                if (value == "-") rtk = null;
            }
        }
        
        /// <summary>
        /// Calls nt.l once per instance. rtk_pass is set only after that call returns, so if nt.l
        /// throws, the flag stays false and the next operation retries the check.
        /// </summary>
        private void RTKCheck()
        {
        	if (!rtk_pass)
        	{
                // rtk may still be null here when no key was given or set, and it is passed as is.
                calvirix.nt.l(22, typeof(Fdmssettle), rtk);
				rtk_pass = true;
			}
        }

        /// <summary>
        /// Releases the license and obj. lob is nulled, so a repeated call skips its disposal.
        /// </summary>
        void MyDispose()
        {
            if (lob != null) {
                lob.Dispose();
                lob = null;
            }
            if (obj != null) obj.Dispose();
        }

        /// <summary>
        /// MyDispose runs whether disposing is true or false. The finally block makes base.Dispose
        /// run even when MyDispose throws, so Component's own cleanup, such as leaving its
        /// container, still happens.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            try {
                MyDispose();
            }
            finally {
                base.Dispose(disposing);
            }
        }

        ///<summary>This event is fired immediately after a connection completes (or fails).</summary>
        [Description("This event is fired immediately after a connection completes (or fails).")]
        public event OnConnectedHandler OnConnected;
        /// <summary>
        /// Builds args only when a handler is attached. If InvokeThrough holds a context other than
        /// the current thread's, the handler runs through InvokeEvent; otherwise it runs
        /// synchronously on the calling thread. A handler exception is wrapped in a ru, reported
        /// through OnError, and then handed to obj through Q.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireConnected(int statusCode, String description)
        {
            if (OnConnected != null)
            {
                FdmssettleConnectedEventArgs e = new FdmssettleConnectedEventArgs();
                // Each args object takes its Charset from obj at the moment the event fires.
                e.Charset = ((calvirix.rP)(obj)).Z();
                e._StatusCode = statusCode;
                e._Description = description;
				try {
				// A null invoker takes the direct branch. When invoker equals
				// SynchronizationContext.Current, the handler is already on the target context, so
				// it is called directly instead of posted.
				if (invoker != null & invoker != SynchronizationContext.Current) {
                    InvokeEvent(OnConnected, e);
                } else OnConnected(this, e);
                } catch (System.Exception ex) {
                	// Keeps the handler's exception as the inner cause, uses -1 as the code, and
                	// adds a message naming the event.
                	calvirix.ru exc = new calvirix.ru(ex, (int)-1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
                    // OnError hears about the failure first, and then obj receives the same
                    // wrapped exception through Q.
                    ReportEventError(exc);
                	((calvirix.rP)(obj)).Q(exc);
                }
            }
        }

        ///<summary>Fired when receiving a data packet from the transaction server.</summary>
        [Description("Fired when receiving a data packet from the transaction server.")]
        public event OnDataPacketInHandler OnDataPacketIn;
        /// <summary>
        /// Same dispatch and error handling as FireConnected, carrying the bytes of the received
        /// packet.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDataPacketIn(byte[] dataPacket)
        {
            if (OnDataPacketIn != null)
            {
                FdmssettleDataPacketInEventArgs e = new FdmssettleDataPacketInEventArgs();
                e.Charset = ((calvirix.rP)(obj)).Z();
                e._DataPacketB = dataPacket;
				try {
				if (invoker != null & invoker != SynchronizationContext.Current) {
                    InvokeEvent(OnDataPacketIn, e);
                } else OnDataPacketIn(this, e);
                } catch (System.Exception ex) {
                	calvirix.ru exc = new calvirix.ru(ex, (int)-1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
                    ReportEventError(exc);
                	((calvirix.rP)(obj)).Q(exc);
                }
            }
        }

        ///<summary>Fired when sending a data packet to the transaction server.</summary>
        [Description("Fired when sending a data packet to the transaction server.")]
        public event OnDataPacketOutHandler OnDataPacketOut;
        /// <summary>
        /// Same dispatch and error handling as FireConnected, carrying the bytes of the outgoing
        /// packet.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDataPacketOut(byte[] dataPacket)
        {
            if (OnDataPacketOut != null)
            {
                FdmssettleDataPacketOutEventArgs e = new FdmssettleDataPacketOutEventArgs();
                e.Charset = ((calvirix.rP)(obj)).Z();
                e._DataPacketB = dataPacket;
				try {
				if (invoker != null & invoker != SynchronizationContext.Current) {
                    InvokeEvent(OnDataPacketOut, e);
                } else OnDataPacketOut(this, e);
                } catch (System.Exception ex) {
                	calvirix.ru exc = new calvirix.ru(ex, (int)-1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
                    ReportEventError(exc);
                	((calvirix.rP)(obj)).Q(exc);
                }
            }
        }

        ///<summary>This event is fired when a connection is closed.</summary>
        [Description("This event is fired when a connection is closed.")]
        public event OnDisconnectedHandler OnDisconnected;
        /// <summary>
        /// Same pattern as FireConnected, with the status code and description supplied for the
        /// closed connection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDisconnected(int statusCode, String description)
        {
            if (OnDisconnected != null)
            {
                FdmssettleDisconnectedEventArgs e = new FdmssettleDisconnectedEventArgs();
                e.Charset = ((calvirix.rP)(obj)).Z();
                e._StatusCode = statusCode;
                e._Description = description;
				try {
				if (invoker != null & invoker != SynchronizationContext.Current) {
                    InvokeEvent(OnDisconnected, e);
                } else OnDisconnected(this, e);
                } catch (System.Exception ex) {
                	calvirix.ru exc = new calvirix.ru(ex, (int)-1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
                    ReportEventError(exc);
                	((calvirix.rP)(obj)).Q(exc);
                }
            }
        }

        ///<summary>Information about errors during data delivery.</summary>
        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;
        /// <summary>
        /// Unlike the other Fire methods, this one does not pass a failing OnError handler to
        /// ReportEventError, so OnError is not raised again for its own failure. The wrapped
        /// exception goes only to obj through Q.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, String description)
        {
            if (OnError != null)
            {
                FdmssettleErrorEventArgs e = new FdmssettleErrorEventArgs();
                e.Charset = ((calvirix.rP)(obj)).Z();
                e._ErrorCode = errorCode;
                e._Description = description;
				try {
				if (invoker != null & invoker != SynchronizationContext.Current) {
                    InvokeEvent(OnError, e);
                } else OnError(this, e);
                } catch (System.Exception ex) {
                	calvirix.ru exc = new calvirix.ru(ex, (int)-1, "An unhandled error occurred in the Error event handler: " + ex.Message);
                	((calvirix.rP)(obj)).Q(exc);
                }
            }
        }

        ///<summary>Fired after the server presents its certificate to the client.</summary>
        [Description("Fired after the server presents its certificate to the client.")]
        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
        /// <summary>
        /// accept is an in/out array with one element. accept[0] seeds _Accept, and after the
        /// handler runs its value is copied back, even when the handler threw, because the copy
        /// sits after the try. Whenever a handler is attached, accept must be non-null with at
        /// least one element. With no handler, the array is left untouched.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLServerAuthentication(byte[] certEncoded, String certSubject, String certIssuer, String status, bool[] accept)
        {
            if (OnSSLServerAuthentication != null)
            {
                FdmssettleSSLServerAuthenticationEventArgs e = new FdmssettleSSLServerAuthenticationEventArgs();
                e.Charset = ((calvirix.rP)(obj)).Z();
                e._CertEncodedB = certEncoded;
                e._CertSubject = certSubject;
                e._CertIssuer = certIssuer;
                e._Status = status;
                e._Accept = accept[0];
				try {
				if (invoker != null & invoker != SynchronizationContext.Current) {
                    InvokeEvent(OnSSLServerAuthentication, e);
                } else OnSSLServerAuthentication(this, e);
                } catch (System.Exception ex) {
                	calvirix.ru exc = new calvirix.ru(ex, (int)-1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
                    ReportEventError(exc);
                	((calvirix.rP)(obj)).Q(exc);
                }
                // Copied back so the caller reads the handler's decision from accept[0].
                accept[0] = e._Accept;
            }
        }

        ///<summary>Shows the progress of the secure connection.</summary>
        [Description("Shows the progress of the secure connection.")]
        public event OnSSLStatusHandler OnSSLStatus;
        /// <summary>
        /// Same pattern as FireConnected for progress messages of the secure connection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLStatus(String message)
        {
            if (OnSSLStatus != null)
            {
                FdmssettleSSLStatusEventArgs e = new FdmssettleSSLStatusEventArgs();
                e.Charset = ((calvirix.rP)(obj)).Z();
                e._Message = message;
				try {
				if (invoker != null & invoker != SynchronizationContext.Current) {
                    InvokeEvent(OnSSLStatus, e);
                } else OnSSLStatus(this, e);
                } catch (System.Exception ex) {
                	calvirix.ru exc = new calvirix.ru(ex, (int)-1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
                    ReportEventError(exc);
                	((calvirix.rP)(obj)).Q(exc);
                }
            }
        }

        ///<summary>Shows the progress of the FDMS/Datawire connection.</summary>
        [Description("Shows the progress of the FDMS/Datawire connection.")]
        public event OnStatusHandler OnStatus;
        /// <summary>
        /// Same pattern as FireConnected for connection progress messages.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireStatus(String message)
        {
            if (OnStatus != null)
            {
                FdmssettleStatusEventArgs e = new FdmssettleStatusEventArgs();
                e.Charset = ((calvirix.rP)(obj)).Z();
                e._Message = message;
				try {
				if (invoker != null & invoker != SynchronizationContext.Current) {
                    InvokeEvent(OnStatus, e);
                } else OnStatus(this, e);
                } catch (System.Exception ex) {
                	calvirix.ru exc = new calvirix.ru(ex, (int)-1, "An unhandled error occurred in the Status event handler: " + ex.Message);
                    ReportEventError(exc);
                	((calvirix.rP)(obj)).Q(exc);
                }
            }
        }

        /// <summary>
        /// Raises OnError synchronously on the calling thread, not through InvokeThrough, using the
        /// code and text taken from ce. Charset is not set on these args. An exception from OnError
        /// here is not caught, so it leaves the calling catch block before Q runs.
        /// </summary>
        private void ReportEventError(calvirix.ru ce) {
            if (OnError != null)
            {
                FdmssettleErrorEventArgs e = new FdmssettleErrorEventArgs();
                e._ErrorCode = ce.u();
                e._Description = ce.F();
                OnError(this, e);
            }
        }

		// set to a valid object to have event calls be synchronized through it, if needed
        [DefaultValue(null)]
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        [Browsable(true)]
        public SynchronizationContext InvokeThrough {
        	// Null turns off marshaling. Any SynchronizationContext makes the Fire methods post
        	// handlers to it whenever it is not the current context.
        	get {
				return invoker;
			}
			set {
				invoker = value;
			}
		}

		/// <summary>
		/// Backing field read by each of the eight Fire methods every time an event fires.
		/// </summary>
		private SynchronizationContext invoker;

        /// <summary>
        /// Posts the handler to invoker, then calls rL.L(syncObj, 10) repeatedly until the posted
        /// callback sets finished, all while holding syncObj. The firing thread therefore does not
        /// return before the handler completes. An exception from the handler is captured and
        /// rethrown on the firing thread, where the calling Fire method's catch wraps it.
        /// </summary>
        private void InvokeEvent(Delegate onEventDelegate, Object onEventArgs) {
            lock (syncObj) {
                bool finished = false;
                Exception error = null;
                // Post does not wait for the callback itself; the finished flag and the loop below
                // make the caller wait for it.
                invoker.Post(
                    new SendOrPostCallback(delegate(object obj) {
                                        try {
                                            // DynamicInvoke wraps any exception thrown by the
                                            // handler in TargetInvocationException.
                                            onEventDelegate.DynamicInvoke(new Object[] { this, onEventArgs });
                                        }
                                        catch (Exception ex) {
                                            // Unwraps it so the rethrown exception is the
                                            // handler's own, and its message is the one the Fire
                                            // method puts into its wrapper.
                                            error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                                        }
                                        finally {
                                            // Set in finally so the wait ends even when the
                                            // handler throws.
                                            finished = true;
                                        }
                    }),
                    null
                );
                while (!finished) {
                    calvirix.rL.L(syncObj, 10);
                }
                // The rethrow happens on the firing thread and reaches the catch in the Fire
                // method that called InvokeEvent.
                if (error != null) throw error;
            }
        }

        // Gets or sets an object that can be used to synchronize access to the component
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        public object SyncRoot {
            // Reads go through rP.R and writes through obj.I, so the value is held by obj, not by
            // this class.
            get { return ((calvirix.rP)(obj)).R(); }
            set { obj.I(value); }
        }
        


        ///<summary>Identifies the application version number.</summary>
        [Browsable(true)]
        [DefaultValue("016XX0")]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Identifies the application version number.")]
        public string ApiVersion {
            // This property and each settings property below it convert only ru failures into
            // SyneLioFdmssettleException. Any other exception from obj passes through unchanged.
            get {
                try {
                    return obj.u();
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
            set {
                try {
                    obj.x(value);
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
            
        ///<summary>Identifies the merchant application to the Datawire System.</summary>
        [Browsable(true)]
        [DefaultValue("NSOFTDIRECTPXML")]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Identifies the merchant application to the Datawire System.")]
        public string ApplicationId {
            // Reads use obj.h(), while writes go through the Za cast's F, the same setter the
            // constructor uses for this default.
            get {
                try {
                    return obj.h();
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
            set {
                try {
                    ((calvirix.Za)(obj)).F(value);
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
            
        ///<summary>Starting sequence number for the transactions in this batch.</summary>
        [Browsable(true)]
        [DefaultValue("")]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Starting sequence number for the transactions in this batch.")]
        public string BatchSequenceNumber {
            // Read with obj.T() and written with obj.F; the constructor starts it empty.
            get {
                try {
                    return obj.T();
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
            set {
                try {
                    obj.F(value);
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
            
        ///<summary>Identifies the merchant to the Datawire System.</summary>
        [Browsable(true)]
        [DefaultValue("")]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Identifies the merchant to the Datawire System.")]
        public string DatawireId {
            // Read through the Za cast but written with obj.h(value). The no-argument obj.h() is
            // what ApplicationId's getter calls.
            get {
                try {
                    return ((calvirix.Za)(obj)).d();
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
            set {
                try {
                    obj.h(value);
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
            
        ///<summary>Collection of detail records to send in the settlement.</summary>
        [Browsable(true)]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Collection of detail records to send in the settlement.")]
        public FDMSRecordTypeList DetailRecords {
            // There is no setter, so the property itself is never replaced. Each read builds a new
            // FDMSRecordTypeList wrapper around obj.R(), with false as its second argument.
            get {
                try {
                    return new FDMSRecordTypeList(obj.R(), false);
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
            
        ///<summary>Specifies the FDMS platform that the transactions will be processed on.</summary>
        [Browsable(true)]
        [DefaultValue(FdmssettleFDMSPlatforms.fpNorth)]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Specifies the FDMS platform that the transactions will be processed on.")]
        public FdmssettleFDMSPlatforms FDMSPlatform {
            // The value is stored in obj as an int. The enum cast does not check it, so an int
            // outside the enum's members comes back as an undefined enum value, and the setter
            // passes any value on to SX.
            get {
                try {
                    return (FdmssettleFDMSPlatforms)obj.J();
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
            set {
                try {
                    obj.SX((int)value);
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
            
        ///<summary>Code which indicates the industry the merchant is engaged in.</summary>
        [Browsable(true)]
        [DefaultValue(FdmssettleIndustryTypes.fitRetail)]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Code which indicates the industry the merchant is engaged in.")]
        public FdmssettleIndustryTypes IndustryType {
            // Same unchecked int round trip as FDMSPlatform, through SS and SU.
            get {
                try {
                    return (FdmssettleIndustryTypes)obj.SS();
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
            set {
                try {
                    obj.SU((int)value);
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
            
        ///<summary>A unique number used to identify the merchant within the FDMS and Datawire systems.</summary>
        [Browsable(true)]
        [DefaultValue("")]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("A unique number used to identify the merchant within the FDMS and Datawire systems.")]
        public string MerchantNumber {
            // Read with obj.w() and written with SK; the constructor starts it empty.
            get {
                try {
                    return obj.w();
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
            set {
                try {
                    obj.SK(value);
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
            
        ///<summary>Merchant's customer service phone number.</summary>
        [Browsable(true)]
        [DefaultValue("")]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Merchant's customer service phone number.")]
        public string MerchantServiceNumber {
            // Read with obj.d() and written with g; the constructor starts it empty.
            get {
                try {
                    return obj.d();
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
            set {
                try {
                    obj.g(value);
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
            
        ///<summary>Used to identify a unique terminal within a merchant location.</summary>
        [Browsable(true)]
        [DefaultValue("")]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Used to identify a unique terminal within a merchant location.")]
        public string MerchantTerminalNumber {
            // Read with obj.s() and written with L; the constructor starts it empty.
            get {
                try {
                    return obj.s();
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
            set {
                try {
                    obj.L(value);
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
            
        ///<summary>This property includes a set of properties related to proxy access.</summary>
        [Browsable(true)]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("This property includes a set of properties related to proxy access.")]
        public Proxy Proxy {
            // Null from obj maps to null, and each non-null read wraps the value in a new Proxy.
            // Setting null passes null to hm; any other value passes the object returned by
            // Unwrap.
            get {
                try {
                    tC v = obj.oJ();
                    return (v == null ? null : new Proxy(v));
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
            set {
                try {
                    obj.hm((value == null ? null : value.Unwrap()));
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
        /// <summary>
        /// The designer finds this method by naming convention. It runs the getter, so a ru from
        /// obj surfaces here as SyneLioFdmssettleException.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeProxy()
        {
            return (this.Proxy != null);
        }
            
        ///<summary>Contains the response to the settlement.</summary>
        [Browsable(true)]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Contains the response to the settlement.")]
        [ReadOnly(true)]
        public FDMSSettleResponse Response {
            // Read-only result. It is null when obj.B() returns null; otherwise each read returns
            // a new FDMSSettleResponse wrapper.
            get {
                try {
                    WWE v = obj.B();
                    return (v == null ? null : new FDMSSettleResponse(v));
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
        /// <summary>
        /// Always false, so the designer never writes this output-only value into generated code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeResponse() {
            return false;
        }
            
        ///<summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
        [Browsable(true)]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
        [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public Certificate SSLAcceptServerCert {
            // Same null mapping as Proxy, through Ce for reads and vB for writes.
            get {
                try {
                    mX v = obj.Ce();
                    return (v == null ? null : new Certificate(v));
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
            set {
                try {
                    obj.vB((value == null ? null : value.Unwrap()));
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
        /// <summary>
        /// Serialized only when an accepted server certificate is set.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLAcceptServerCert()
        {
            return (this.SSLAcceptServerCert != null);
        }
            
        ///<summary>The certificate to be used during SSL negotiation.</summary>
        [Browsable(true)]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("The certificate to be used during SSL negotiation.")]
        [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public Certificate SSLCert {
            // Same null mapping as Proxy, through CI for reads and vM for writes.
            get {
                try {
                    mX v = obj.CI();
                    return (v == null ? null : new Certificate(v));
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
            set {
                try {
                    obj.vM((value == null ? null : value.Unwrap()));
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
        /// <summary>
        /// Serialized only when a client certificate is set.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLCert()
        {
            return (this.SSLCert != null);
        }
            
        ///<summary>This specifies the SSL/TLS implementation to use.</summary>
        [Browsable(true)]
        [DefaultValue(FdmssettleSSLProviders.sslpAutomatic)]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("This specifies the SSL/TLS implementation to use.")]
        public FdmssettleSSLProviders SSLProvider {
            // Same unchecked int round trip as FDMSPlatform, through CJ and vF.
            get {
                try {
                    return (FdmssettleSSLProviders)obj.CJ();
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
            set {
                try {
                    obj.vF((int)value);
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
            
        ///<summary>The server certificate for the last established connection.</summary>
        [Browsable(true)]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("The server certificate for the last established connection.")]
        [ReadOnly(true)]
        public Certificate SSLServerCert {
            // Read-only, taken from CU and wrapped in a new Certificate on each non-null read.
            get {
                try {
                    mX v = obj.CU();
                    return (v == null ? null : new Certificate(v));
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
        /// <summary>
        /// Always false, so this output-only certificate is never serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLServerCert() {
            return false;
        }
            
        ///<summary>A timeout for the component.</summary>
        [Browsable(true)]
        [DefaultValue(30)]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("A timeout for the component.")]
        public int Timeout {
            // Read through the ty cast's B() but written with obj.z(value). The no-argument
            // obj.z() is what Reset calls, so the two overloads must not be confused.
            get {
                try {
                    return ((calvirix.ty)(obj)).B();
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
            set {
                try {
                    obj.z(value);
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
            
        ///<summary>Location of the Datawire server to which transactions are sent.</summary>
        [Browsable(true)]
        [DefaultValue("https://staging1.datawire.net/sd/")]
        [Category("FDMSSettle")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Location of the Datawire server to which transactions are sent.")]
        public string URL {
            // Read with obj.ot() and written with hO.
            get {
                try {
                    return obj.ot();
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
            set {
                try {
                    obj.hO(value);
                }
                catch (calvirix.ru x) {
                    throw new SyneLioFdmssettleException(x);
                }
            }
        }
        /// <summary>
        /// Handles a few keys locally and passes everything else to obj.j(string). A ru from obj
        /// becomes SyneLioFdmssettleException.
        /// </summary>
        public string Config(string configurationString)
        {
        	// The four fixed keys match case-sensitively and return without RTKCheck or obj. Every
        	// other string, including null, reaches obj.j.
        	if (configurationString == "NodeID") return calvirix.tW.n();
        	else if (configurationString == "BuildInfo") return "16.0.8479";
        	else if (configurationString == "MajorVersion") return "16";
        	else if (configurationString == "LicenseInfo") return calvirix.nt.F(22, typeof(Fdmssettle), rtk, "");
        	else if (configurationString != null && configurationString.TrimStart(new char[0]).StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
        	{
            	// For example, " usefipscompliantapi=true" matches, since TrimStart with an empty
            	// array strips leading whitespace and the comparison ignores case. nt.U(rtk) runs,
            	// and the string still goes to obj.j afterwards. Without an '=', nt.U is skipped
            	// but obj.j still receives the string.
            	calvirix.nt.U(rtk);
        	}

            // RTKCheck sits before the try, so an exception from it is not wrapped.
            RTKCheck();
    		try
            {
            	return obj.j(configurationString);
            }
       		catch(calvirix.ru x)
            {
            	throw new SyneLioFdmssettleException(x);
            }
        }
        
        ///<summary>Terminates the aysynchronous operation that is in progress.</summary>
        public void Interrupt()
        {
            // Calls the no-argument obj.j(), a different overload from the j(string) used by
            // Config.
            RTKCheck();
            try
            {
                obj.j();
            }
            catch(calvirix.ru x)
            {
                throw new SyneLioFdmssettleException(x);
            }
        }
        
        ///<summary>Resets the component properties to their default values.</summary>
        public void Reset()
        {
            // Uses the no-argument z(), not the z(int) that the Timeout setter writes.
            RTKCheck();
            try
            {
                obj.z();
            }
            catch(calvirix.ru x)
            {
                throw new SyneLioFdmssettleException(x);
            }
        }
        
        ///<summary>Sends the settlement to FDMS, via the Datawire System.</summary>
        public void SendSettlement()
        {
            // RTKCheck runs first, so the one-time check happens no later than the first
            // settlement. A ru from obj.V() is rethrown as SyneLioFdmssettleException.
            RTKCheck();
            try
            {
                obj.V();
            }
            catch(calvirix.ru x)
            {
                throw new SyneLioFdmssettleException(x);
            }
        }

        /// <summary>
        /// Each event's delegate takes the component as sender plus its own args type. InvokeEvent
        /// calls these delegates through DynamicInvoke with exactly those two arguments.
        /// </summary>
        public delegate void OnConnectedHandler(Object sender, FdmssettleConnectedEventArgs e);
        public delegate void OnDataPacketInHandler(Object sender, FdmssettleDataPacketInEventArgs e);
        public delegate void OnDataPacketOutHandler(Object sender, FdmssettleDataPacketOutEventArgs e);
        public delegate void OnDisconnectedHandler(Object sender, FdmssettleDisconnectedEventArgs e);
        public delegate void OnErrorHandler(Object sender, FdmssettleErrorEventArgs e);
        public delegate void OnSSLServerAuthenticationHandler(Object sender, FdmssettleSSLServerAuthenticationEventArgs e);
        public delegate void OnSSLStatusHandler(Object sender, FdmssettleSSLStatusEventArgs e);
        public delegate void OnStatusHandler(Object sender, FdmssettleStatusEventArgs e);
        
    }
	#endregion
}
