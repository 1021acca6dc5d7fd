/*
 * Wraps a calvirix.WWF engine in a designer-friendly Component that exposes card transaction
 * settings, actions and events. The constructor creates the engine, passing it this instance and a
 * shared lock object, seeds its settings, and then checks licensing. It checks either a supplied
 * runtime key or LicenseManager. Each property get or set forwards to one engine member and
 * rethrows calvirix.ru failures as SyneLioFdmsretailException. The action methods do the same
 * after RTKCheck. The public Fire methods build event-args objects and run the subscribed
 * handlers, either directly or marshalled through InvokeThrough, and Dispose releases the license
 * and the engine.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace IxraRa.SyneLio {
    /// <summary>
    /// Designers open OnStatus on double-click, and the license provider attribute is what
    /// LicenseManager.Validate consults when the constructor validates this type.
    /// </summary>
    [DefaultEvent("OnStatus")]
    [LicenseProviderAttribute(typeof(FdmsretailExtraValues))]
    public class Fdmsretail : Component
        , calvirix.WaF
        , calvirix.vi
    {
        /// <summary>
        /// Engine that receives every property read, property write and action call. It is created
        /// once in the constructor, and most members cast it to one of its interfaces (rP, Za, ty,
        /// ZK) to reach the right overload.
        /// </summary>
        private calvirix.WWF obj;
        /// <summary>
        /// Shared lock handed to the engine at construction and taken by InvokeEvent, so only one
        /// marshalled event dispatch per component runs at a time.
        /// </summary>
        private object syncObj;
        /// <summary>
        /// Runtime key. Null means none has been supplied or derived yet. The constructor, the
        /// RuntimeLicense setter and the RuntimeLicense getter's derivation can all set it, and
        /// Config passes it to calvirix.nt.
        /// </summary>
        private String rtk;
        /// <summary>
        /// License returned by LicenseManager.Validate in the constructor's last branch. It is kept
        /// so MyDispose can dispose it, and it stays null when a key was passed in.
        /// </summary>
        private License lob;
        /// <summary>
        /// Backing fields for the eight events. They change only through the compare-and-swap loops
        /// in the event accessors, and the Fire methods read them to decide whether to build event
        /// args at all.
        /// </summary>
        private OnConnectedHandler connectedHandler;
        private OnDataPacketInHandler dataPacketInHandler;
        private OnDataPacketOutHandler dataPacketOutHandler;
        private OnDisconnectedHandler disconnectedHandler;
        private OnErrorHandler errorHandler;
        private OnSSLServerAuthenticationHandler sslServerAuthenticationHandler;
        private OnSSLStatusHandler sslStatusHandler;
        private OnStatusHandler statusHandler;

        /// <summary>
        /// Returns httpCtx when it is set, otherwise the result of GetHttpContextBase. Any
        /// exception becomes null, so the constructor's branch test cannot throw from here.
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

        /// <summary>
        /// With no container and no key, construction takes the LicenseManager path for licensing.
        /// </summary>
        public Fdmsretail() : this((IContainer)null, (String)null)
        {
        }

        /// <summary>
        /// Supplying a key makes the constructor store it and run RTKCheck immediately, instead of
        /// validating through LicenseManager.
        /// </summary>
        public Fdmsretail(String rtk) : this((IContainer)null, rtk)
        {
        }

        /// <summary>
        /// Designer-style constructor: the component joins the container, and licensing goes
        /// through LicenseManager because no key is given.
        /// </summary>
        public Fdmsretail(IContainer container) : this(container, (String)null)
        {
        }

        /// <summary>
        /// One-shot latch for RTKCheck, so calvirix.nt.l runs at most once per instance however
        /// many actions are called.
        /// </summary>
        private bool rtk_pass = false;

        /// <summary>
        /// Every public constructor chains here, so registration, engine setup and licensing all
        /// happen in one place and in this order.
        /// </summary>
        public Fdmsretail(IContainer container, String rtk)
        {
            // Adding to the container first means the container will dispose this component along
            // with its other members.
            if (container != null) container.Add(this);

            try
            {
                // The lock object must exist before the engine, because the engine receives it as
                // a constructor argument.
                syncObj = new object();
                obj = new calvirix.WWF(this, syncObj);
                ((calvirix.rP)obj).V("SyneLio");
                ((calvirix.rP)obj).E("8479");
                ((calvirix.Za)obj).F("");
                // These calls go through the same engine setters the properties use (p for
                // CustomerAddress, Hr for CustomerZip, h for DatawireId, SX for FDMSPlatform, SU
                // for IndustryType, SK for MerchantNumber). The string and timeout values match
                // the properties' DefaultValue attributes, so a designer sees a fresh component as
                // unchanged.
                obj.p("");
                obj.Hr("");
                obj.h("");
                obj.SX(0);
                obj.SU(1);
                obj.SK("");
                ((calvirix.Za)obj).L("");
                // vF backs SSLProvider and z backs Timeout. The 30 matches Timeout's
                // DefaultValue(30).
                obj.vF(0);
                obj.z(30);
                // Hi backs TPPID, i backs TransactionAmount, o backs TransactionNumber, hO backs
                // URL and HB backs VisaIdentifier. Each argument equals the DefaultValue declared
                // on that property.
                obj.Hi("TPPID_PLACEHOLDER");
                obj.i("");
                obj.o("");
                obj.hO("https://staging1.datawire.net/sd/");
                obj.HB("");
            }
            catch (calvirix.ru) {}

            // Chooses one of three licensing paths. An explicit key is checked by RTKCheck. A
            // non-null GetHttpContext result at runtime uses a temporary license context.
            // Otherwise the standard LicenseManager.Validate call is used, which throws
            // LicenseException when no valid license is found.
            if (rtk != null)
            {
                // Storing the key before RTKCheck matters, because RTKCheck passes rtk to
                // calvirix.nt.l.
                this.rtk = rtk;
                RTKCheck();
            }
            else
              if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
            {
                // Locking on the LicenseManager type serializes this temporary swap of the
                // process-wide CurrentContext with any other code that locks on that type.
                lock (typeof(LicenseManager))
                {
                    // The caller's context is saved so the finally block can put it back whatever
                    // Validate does.
                    LicenseContext __context = LicenseManager.CurrentContext;
                    try
                    {
                        // LockContext with licenseManagerLock stops other code from replacing
                        // CurrentContext until UnlockContext is called with the same object.
                        LicenseManager.CurrentContext = new calvirix.nb();
                        LicenseManager.LockContext(licenseManagerLock);
                        // Validate runs against the calvirix.nb context installed just above. Any
                        // failure is caught and swallowed here, and lob is not assigned on this
                        // path.
                        LicenseManager.Validate(typeof(Fdmsretail), this);
                    }
                    catch(Exception)
                    {
                    }
                    finally
                    {
                        // Unlock must come before restoring CurrentContext, because setting
                        // CurrentContext while it is locked throws.
                        LicenseManager.UnlockContext(licenseManagerLock);
                        LicenseManager.CurrentContext = __context;
                    }
                }
            }
            else
              lob = LicenseManager.Validate(typeof(Fdmsretail), this);
        }


        /// <summary>
        /// The DefaultValue equals the About getter's fixed string apart from the build suffix, so
        /// the designer always treats this property as changed and shows it in bold.
        /// </summary>
        [DefaultValue("Vendorco SDK 2016 - www.vendorco.example")]
        [ParenthesizePropertyName(true)]
        [Editor("IxraRa.SyneLio.AboutFdmsretailTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Description("Information about the component. Click to visit the product web page.")]
        public String About { 
            // The value is a constant, so it is the same on every instance regardless of any
            // assignment.
            get {
                return "Vendorco SDK 2016 [Build 8479]";
            } 
            // The setter discards what it is given. It exists so the property grid and designer
            // serialization can assign to it without error.
            set {  } 
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Runtime license key (derived automatically from the development license).")]
        [DefaultValue("")]
        [Browsable(false)]
        [Category("FDMSRetail")]
        public String RuntimeLicense { 
            get {
                // A non-empty stored key wins, so a key passed to the constructor or set through
                // this property is never replaced by a derived one.
                if (rtk != null && rtk.Length > 0) return rtk;
                try
                {
                    Int32 lvkp = 0;
                    // Derives a key through calvirix.nt.h and caches it in rtk. If that call
                    // returns null or an empty string, the next read tries again.
                    rtk = calvirix.nt.h(20, typeof(Fdmsretail), ref lvkp);
                }
                catch (Exception)
                {
                }
                // Never returns null. When derivation throws and no key was stored, callers get an
                // empty string.
                return rtk ?? String.Empty;
            } 
            set {
                // Null and empty values are ignored, so assigning "" does not clear a stored key.
                // For example, after RuntimeLicense = "", the previous key still stands.
                if (value != null && value.Length > 0) {
                    rtk = value;
                }
                // "-" is the only way to clear the key. It is first stored by the test above,
                // because it is non-empty, and then replaced with null here, so the next getter
                // read derives a key again.
                if (value == "-") rtk = null;
            } 
        }

        private void RTKCheck()
        {
            // The latch is set only after calvirix.nt.l returns. If that call throws, the flag
            // stays false and the next action repeats the check.
            if (!rtk_pass) {
                calvirix.nt.l(20, typeof(Fdmsretail), rtk);
                rtk_pass = true;
            }
        }



        private void MyDispose()
        {
            // Nulling lob after disposal makes a second Dispose call skip the license.
            if (lob != null)
            {
                lob.Dispose();
                lob = null;
            }
            // The engine is released after the license.
            if (obj != null) obj.Dispose();
        }

        /// <summary>
        ///  Member Dispose from System.ComponentModel.Component
        /// </summary>

        protected override void Dispose(bool disposing)
        {
            // MyDispose runs inside try so that base.Dispose still runs, removing the component
            // from its site and raising Disposed, even if releasing the license or engine throws.
            try {
                MyDispose();
            }
            finally {
                base.Dispose(disposing);
            }
        }


        /// <summary>
        /// Fired immediately after a connection completes (or fails).
        /// </summary>
        /// <remarks>
        /// This event is fired immediately after a connection completes (or fails).
        /// </remarks>

        [Description("This event is fired immediately after a connection completes (or fails).")]

        public event OnConnectedHandler OnConnected {
            // Lock-free subscribe. It reads the current delegate, combines the new handler into a
            // copy, and publishes the copy only if the field still holds what was read.
            // CompareExchange returns the field's actual value, so a concurrent change makes __d
            // differ from __n and the loop retries with the newer delegate.
            add { OnConnectedHandler __d = connectedHandler;
                OnConnectedHandler __n;
                do {
                    __n = __d;
                    OnConnectedHandler __w = (OnConnectedHandler) Delegate.Combine(__n, value);
                    __d = Interlocked.CompareExchange<OnConnectedHandler>(ref connectedHandler, __w, __n);
                } while (__d != __n);
            }
            // Lock-free unsubscribe with the same retry rule as add. Delegate.Remove returns null
            // when the last handler goes, which turns the Fire method's null test false.
            remove { OnConnectedHandler __d = connectedHandler;
                OnConnectedHandler __n;
                do {
                    __n = __d;
                    OnConnectedHandler __w = (OnConnectedHandler) Delegate.Remove(__n, value);
                    __d = Interlocked.CompareExchange<OnConnectedHandler>(ref connectedHandler, __w, __n);
                } while (__d != __n);
            }
        }

        /// <summary>
        /// Fires the <see cref="Fdmsretail.OnConnected">OnConnected</see> event.
        /// </summary>

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireConnected(Int32 statusCode, String description)      {
            // With no subscribers the method returns at once, so no event-args object is built and
            // the engine is not asked for its charset.
            if (connectedHandler != null) {
                FdmsretailConnectedEventArgs __e = new FdmsretailConnectedEventArgs();
                // Each event carries the engine's current charset, read at fire time, so a charset
                // change between events shows up in later arguments.
                __e.Charset = ((calvirix.rP)obj).Z();
                __e._StatusCode = statusCode;
                __e._Description = description;
                try {
                    // Handlers are marshalled only when a context is set and the caller is not
                    // already running on it. Running on it, they are called directly, which avoids
                    // posting to the caller's own context and then waiting in InvokeEvent for that
                    // post to run.
                    if (invoker != null && !(invoker == SynchronizationContext.Current)) {
                        InvokeEvent(connectedHandler, __e);
                    }
                    else
                        connectedHandler(this, __e);
                }
                catch (Exception __ex)
                {
                    // A handler's exception is wrapped with code -1 and a message naming the
                    // event. The original exception is kept as the inner exception argument.
                    calvirix.ru __cex = new calvirix.ru(__ex, -1, "An unhandled error occurred in the Connected event handler: " + __ex.Message);
                    // The wrapped failure goes first to the OnError subscribers and then to the
                    // engine through Q. If an OnError handler throws inside ReportEventError, that
                    // exception leaves this method and Q is not called.
                    ReportEventError(__cex); ((calvirix.rP)obj).Q(__cex);
                }
            }
        }

        /// <summary>
        /// Fired when receiving a data packet from the transaction server.
        /// </summary>
        /// <remarks>
        /// Fired when receiving a data packet from the transaction server.
        /// </remarks>

        [Description("Fired when receiving a data packet from the transaction server.")]

        public event OnDataPacketInHandler OnDataPacketIn {
            // Same compare-and-swap subscription loop as OnConnected, applied to
            // dataPacketInHandler.
            add { OnDataPacketInHandler __d = dataPacketInHandler;
                OnDataPacketInHandler __n;
                do {
                    __n = __d;
                    OnDataPacketInHandler __w = (OnDataPacketInHandler) Delegate.Combine(__n, value);
                    __d = Interlocked.CompareExchange<OnDataPacketInHandler>(ref dataPacketInHandler, __w, __n);
                } while (__d != __n);
            }
            remove { OnDataPacketInHandler __d = dataPacketInHandler;
                OnDataPacketInHandler __n;
                do {
                    __n = __d;
                    OnDataPacketInHandler __w = (OnDataPacketInHandler) Delegate.Remove(__n, value);
                    __d = Interlocked.CompareExchange<OnDataPacketInHandler>(ref dataPacketInHandler, __w, __n);
                } while (__d != __n);
            }
        }

        /// <summary>
        /// Fires the <see cref="Fdmsretail.OnDataPacketIn">OnDataPacketIn</see> event.
        /// </summary>

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDataPacketIn(Byte[] dataPacket)      {
            // The packet array is handed to the event args as given, with no copy in this method.
            if (dataPacketInHandler != null) {
                FdmsretailDataPacketInEventArgs __e = new FdmsretailDataPacketInEventArgs();
                __e.Charset = ((calvirix.rP)obj).Z();
                __e._DataPacketB = dataPacket;
                try {
                    if (invoker != null && !(invoker == SynchronizationContext.Current)) {
                        // The same marshalling rule and error path as FireConnected apply to
                        // incoming packets.
                        InvokeEvent(dataPacketInHandler, __e);
                    }
                    else
                        dataPacketInHandler(this, __e);
                }
                catch (Exception __ex)
                {
                    calvirix.ru __cex = new calvirix.ru(__ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + __ex.Message);
                    ReportEventError(__cex); ((calvirix.rP)obj).Q(__cex);
                }
            }
        }

        /// <summary>
        /// Fired when sending a data packet to the transaction server.
        /// </summary>
        /// <remarks>
        /// Fired when sending a data packet to the transaction server.
        /// </remarks>

        [Description("Fired when sending a data packet to the transaction server.")]

        public event OnDataPacketOutHandler OnDataPacketOut {
            // Same compare-and-swap subscription loop as OnConnected, applied to
            // dataPacketOutHandler.
            add { OnDataPacketOutHandler __d = dataPacketOutHandler;
                OnDataPacketOutHandler __n;
                do {
                    __n = __d;
                    OnDataPacketOutHandler __w = (OnDataPacketOutHandler) Delegate.Combine(__n, value);
                    __d = Interlocked.CompareExchange<OnDataPacketOutHandler>(ref dataPacketOutHandler, __w, __n);
                } while (__d != __n);
            }
            remove { OnDataPacketOutHandler __d = dataPacketOutHandler;
                OnDataPacketOutHandler __n;
                do {
                    __n = __d;
                    OnDataPacketOutHandler __w = (OnDataPacketOutHandler) Delegate.Remove(__n, value);
                    __d = Interlocked.CompareExchange<OnDataPacketOutHandler>(ref dataPacketOutHandler, __w, __n);
                } while (__d != __n);
            }
        }

        /// <summary>
        /// Fires the <see cref="Fdmsretail.OnDataPacketOut">OnDataPacketOut</see> event.
        /// </summary>

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDataPacketOut(Byte[] dataPacket)      {
            // Mirrors FireDataPacketIn for outgoing packets: the same charset stamping,
            // marshalling and error reporting.
            if (dataPacketOutHandler != null) {
                FdmsretailDataPacketOutEventArgs __e = new FdmsretailDataPacketOutEventArgs();
                __e.Charset = ((calvirix.rP)obj).Z();
                __e._DataPacketB = dataPacket;
                try {
                    if (invoker != null && !(invoker == SynchronizationContext.Current)) {
                        InvokeEvent(dataPacketOutHandler, __e);
                    }
                    else
                        dataPacketOutHandler(this, __e);
                }
                catch (Exception __ex)
                {
                    calvirix.ru __cex = new calvirix.ru(__ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + __ex.Message);
                    ReportEventError(__cex); ((calvirix.rP)obj).Q(__cex);
                }
            }
        }

        /// <summary>
        /// Fired when a connection is closed.
        /// </summary>
        /// <remarks>
        /// This event is fired when a connection is closed.
        /// </remarks>

        [Description("This event is fired when a connection is closed.")]

        public event OnDisconnectedHandler OnDisconnected {
            // Same compare-and-swap subscription loop as OnConnected, applied to
            // disconnectedHandler.
            add { OnDisconnectedHandler __d = disconnectedHandler;
                OnDisconnectedHandler __n;
                do {
                    __n = __d;
                    OnDisconnectedHandler __w = (OnDisconnectedHandler) Delegate.Combine(__n, value);
                    __d = Interlocked.CompareExchange<OnDisconnectedHandler>(ref disconnectedHandler, __w, __n);
                } while (__d != __n);
            }
            remove { OnDisconnectedHandler __d = disconnectedHandler;
                OnDisconnectedHandler __n;
                do {
                    __n = __d;
                    OnDisconnectedHandler __w = (OnDisconnectedHandler) Delegate.Remove(__n, value);
                    __d = Interlocked.CompareExchange<OnDisconnectedHandler>(ref disconnectedHandler, __w, __n);
                } while (__d != __n);
            }
        }

        /// <summary>
        /// Fires the <see cref="Fdmsretail.OnDisconnected">OnDisconnected</see> event.
        /// </summary>

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDisconnected(Int32 statusCode, String description)      {
            // Builds the same status-code and description pair as FireConnected, but for the close
            // of a connection.
            if (disconnectedHandler != null) {
                FdmsretailDisconnectedEventArgs __e = new FdmsretailDisconnectedEventArgs();
                __e.Charset = ((calvirix.rP)obj).Z();
                __e._StatusCode = statusCode;
                __e._Description = description;
                try {
                    if (invoker != null && !(invoker == SynchronizationContext.Current)) {
                        InvokeEvent(disconnectedHandler, __e);
                    }
                    else
                        disconnectedHandler(this, __e);
                }
                catch (Exception __ex)
                {
                    calvirix.ru __cex = new calvirix.ru(__ex, -1, "An unhandled error occurred in the Disconnected event handler: " + __ex.Message);
                    ReportEventError(__cex); ((calvirix.rP)obj).Q(__cex);
                }
            }
        }

        /// <summary>
        /// Information about errors during data delivery.
        /// </summary>
        /// <remarks>
        /// Information about errors during data delivery.
        /// </remarks>

        [Description("Information about errors during data delivery.")]

        public event OnErrorHandler OnError {
            // Same compare-and-swap subscription loop as OnConnected, applied to errorHandler,
            // which ReportEventError also reads.
            add { OnErrorHandler __d = errorHandler;
                OnErrorHandler __n;
                do {
                    __n = __d;
                    OnErrorHandler __w = (OnErrorHandler) Delegate.Combine(__n, value);
                    __d = Interlocked.CompareExchange<OnErrorHandler>(ref errorHandler, __w, __n);
                } while (__d != __n);
            }
            remove { OnErrorHandler __d = errorHandler;
                OnErrorHandler __n;
                do {
                    __n = __d;
                    OnErrorHandler __w = (OnErrorHandler) Delegate.Remove(__n, value);
                    __d = Interlocked.CompareExchange<OnErrorHandler>(ref errorHandler, __w, __n);
                } while (__d != __n);
            }
        }

        /// <summary>
        /// Fires the <see cref="Fdmsretail.OnError">OnError</see> event.
        /// </summary>

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(Int32 errorCode, String description)      {
            // Fires the event through which the other Fire methods report handler failures.
            if (errorHandler != null) {
                FdmsretailErrorEventArgs __e = new FdmsretailErrorEventArgs();
                __e.Charset = ((calvirix.rP)obj).Z();
                __e._ErrorCode = errorCode;
                __e._Description = description;
                try {
                    if (invoker != null && !(invoker == SynchronizationContext.Current)) {
                        InvokeEvent(errorHandler, __e);
                    }
                    else
                        errorHandler(this, __e);
                }
                catch (Exception __ex)
                {
                    // Unlike the other Fire methods, a failure here is not passed to
                    // ReportEventError, so an OnError handler that throws is not invoked again for
                    // its own exception. The wrapped error goes only to the engine's Q.
                    calvirix.ru __cex = new calvirix.ru(__ex, -1, "An unhandled error occurred in the Error event handler: " + __ex.Message);
                    ((calvirix.rP)obj).Q(__cex);
                }
            }
        }

        /// <summary>
        /// Fired after the server presents its certificate to the client.
        /// </summary>
        /// <remarks>
        /// Fired after the server presents its certificate to the client.
        /// </remarks>

        [Description("Fired after the server presents its certificate to the client.")]

        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
            // Same compare-and-swap subscription loop as OnConnected, applied to
            // sslServerAuthenticationHandler.
            add { OnSSLServerAuthenticationHandler __d = sslServerAuthenticationHandler;
                OnSSLServerAuthenticationHandler __n;
                do {
                    __n = __d;
                    OnSSLServerAuthenticationHandler __w = (OnSSLServerAuthenticationHandler) Delegate.Combine(__n, value);
                    __d = Interlocked.CompareExchange<OnSSLServerAuthenticationHandler>(ref sslServerAuthenticationHandler, __w, __n);
                } while (__d != __n);
            }
            remove { OnSSLServerAuthenticationHandler __d = sslServerAuthenticationHandler;
                OnSSLServerAuthenticationHandler __n;
                do {
                    __n = __d;
                    OnSSLServerAuthenticationHandler __w = (OnSSLServerAuthenticationHandler) Delegate.Remove(__n, value);
                    __d = Interlocked.CompareExchange<OnSSLServerAuthenticationHandler>(ref sslServerAuthenticationHandler, __w, __n);
                } while (__d != __n);
            }
        }

        /// <summary>
        /// Fires the <see cref="Fdmsretail.OnSSLServerAuthentication">OnSSLServerAuthentication</see> event.
        /// </summary>

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLServerAuthentication(Byte[] certEncoded, String certSubject, String certIssuer, String status, Boolean[] accept)      {
            // accept is an in/out parameter with at least one element. Element 0 brings in the
            // current accept decision and receives the handler's decision on return.
            if (sslServerAuthenticationHandler != null) {
                FdmsretailSSLServerAuthenticationEventArgs __e = new FdmsretailSSLServerAuthenticationEventArgs();
                __e.Charset = ((calvirix.rP)obj).Z();
                __e._CertEncodedB = certEncoded;
                __e._CertSubject = certSubject;
                __e._CertIssuer = certIssuer;
                __e._Status = status;
                // Seeding the args with the incoming value means that a handler which leaves the
                // decision alone returns it unchanged.
                __e._Accept = accept[0];
                try {
                    if (invoker != null && !(invoker == SynchronizationContext.Current)) {
                        InvokeEvent(sslServerAuthenticationHandler, __e);
                    }
                    else
                        sslServerAuthenticationHandler(this, __e);
                }
                catch (Exception __ex)
                {
                    calvirix.ru __cex = new calvirix.ru(__ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + __ex.Message);
                    ReportEventError(__cex); ((calvirix.rP)obj).Q(__cex);
                }
                // The decision is copied back after the try block, so it is written even when a
                // handler threw. For example, incoming false, a handler sets true and then throws:
                // accept[0] ends up true.
                accept[0] = __e._Accept;
            }
        }

        /// <summary>
        /// Fires information about the progress of the secure connection.
        /// </summary>
        /// <remarks>
        /// Shows the progress of the secure connection.
        /// </remarks>

        [Description("Shows the progress of the secure connection.")]

        public event OnSSLStatusHandler OnSSLStatus {
            // Same compare-and-swap subscription loop as OnConnected, applied to sslStatusHandler.
            add { OnSSLStatusHandler __d = sslStatusHandler;
                OnSSLStatusHandler __n;
                do {
                    __n = __d;
                    OnSSLStatusHandler __w = (OnSSLStatusHandler) Delegate.Combine(__n, value);
                    __d = Interlocked.CompareExchange<OnSSLStatusHandler>(ref sslStatusHandler, __w, __n);
                } while (__d != __n);
            }
            remove { OnSSLStatusHandler __d = sslStatusHandler;
                OnSSLStatusHandler __n;
                do {
                    __n = __d;
                    OnSSLStatusHandler __w = (OnSSLStatusHandler) Delegate.Remove(__n, value);
                    __d = Interlocked.CompareExchange<OnSSLStatusHandler>(ref sslStatusHandler, __w, __n);
                } while (__d != __n);
            }
        }

        /// <summary>
        /// Fires the <see cref="Fdmsretail.OnSSLStatus">OnSSLStatus</see> event.
        /// </summary>

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLStatus(String message)      {
            // Passes a single progress message for the secure connection, with the usual charset,
            // marshalling and error reporting.
            if (sslStatusHandler != null) {
                FdmsretailSSLStatusEventArgs __e = new FdmsretailSSLStatusEventArgs();
                __e.Charset = ((calvirix.rP)obj).Z();
                __e._Message = message;
                try {
                    if (invoker != null && !(invoker == SynchronizationContext.Current)) {
                        InvokeEvent(sslStatusHandler, __e);
                    }
                    else
                        sslStatusHandler(this, __e);
                }
                catch (Exception __ex)
                {
                    calvirix.ru __cex = new calvirix.ru(__ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + __ex.Message);
                    ReportEventError(__cex); ((calvirix.rP)obj).Q(__cex);
                }
            }
        }

        /// <summary>
        /// Fires information about the progress of the FDMS/Datawire connection.
        /// </summary>
        /// <remarks>
        /// Shows the progress of the FDMS/Datawire connection.
        /// </remarks>

        [Description("Shows the progress of the FDMS/Datawire connection.")]

        public event OnStatusHandler OnStatus {
            // Same compare-and-swap subscription loop as OnConnected, applied to statusHandler,
            // the designer's default event.
            add { OnStatusHandler __d = statusHandler;
                OnStatusHandler __n;
                do {
                    __n = __d;
                    OnStatusHandler __w = (OnStatusHandler) Delegate.Combine(__n, value);
                    __d = Interlocked.CompareExchange<OnStatusHandler>(ref statusHandler, __w, __n);
                } while (__d != __n);
            }
            remove { OnStatusHandler __d = statusHandler;
                OnStatusHandler __n;
                do {
                    __n = __d;
                    OnStatusHandler __w = (OnStatusHandler) Delegate.Remove(__n, value);
                    __d = Interlocked.CompareExchange<OnStatusHandler>(ref statusHandler, __w, __n);
                } while (__d != __n);
            }
        }

        /// <summary>
        /// Fires the <see cref="Fdmsretail.OnStatus">OnStatus</see> event.
        /// </summary>

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireStatus(String message)      {
            // Passes a single progress message for the connection, handled the same way as
            // FireSSLStatus.
            if (statusHandler != null) {
                FdmsretailStatusEventArgs __e = new FdmsretailStatusEventArgs();
                __e.Charset = ((calvirix.rP)obj).Z();
                __e._Message = message;
                try {
                    if (invoker != null && !(invoker == SynchronizationContext.Current)) {
                        InvokeEvent(statusHandler, __e);
                    }
                    else
                        statusHandler(this, __e);
                }
                catch (Exception __ex)
                {
                    calvirix.ru __cex = new calvirix.ru(__ex, -1, "An unhandled error occurred in the Status event handler: " + __ex.Message);
                    ReportEventError(__cex); ((calvirix.rP)obj).Q(__cex);
                }
            }
        }

        /// <summary>
        /// Runs the OnError subscribers directly on the calling thread, even when InvokeThrough is
        /// set, and without stamping a charset on the args.
        /// </summary>
        private void ReportEventError(calvirix.ru ce) {
            if (errorHandler != null) {
                FdmsretailErrorEventArgs __e = new FdmsretailErrorEventArgs();
                __e._ErrorCode = ce.u();
                __e._Description = ce.F();
                errorHandler(this, __e);
            }
        }

        /// <summary>
        /// Null means every handler runs on whichever thread calls the Fire method.
        /// </summary>
        private SynchronizationContext invoker;

        [Browsable(true)]
        [DefaultValue(null)]
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        public SynchronizationContext InvokeThrough {
            get {
                return invoker;
            }
            set {
                invoker = value;
            }
        }

        /// <summary>
        /// Runs a handler on the invoker's context and blocks the calling thread until it finishes.
        /// A handler exception is rethrown here, so the calling Fire method's catch block reports
        /// it like a direct call would.
        /// </summary>
        private void InvokeEvent(Delegate onEventDelegate, Object onEventArgs) {
            // Holding syncObj for the whole dispatch means a second marshalled event from another
            // thread waits until this one has finished.
            lock (syncObj) {
                bool finished = false;
                Exception error = null;
                // Post is asynchronous, so completion and any error are passed back through the
                // captured finished and error locals.
                invoker.Post(new SendOrPostCallback(delegate(object obj) {
                    try {
                        // DynamicInvoke is used because the delegate arrives typed only as
                        // Delegate. The argument order (sender, args) matches every handler
                        // signature declared in this class.
                        onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
                    }
                    catch (Exception ex) {
                        // DynamicInvoke wraps a handler's exception in TargetInvocationException,
                        // so the inner exception is unwrapped to make Fire methods see the
                        // handler's own exception.
                        error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                    }
                    finally {
                        finished = true;
                    }
                }), null);
                while (!finished) calvirix.rL.L(syncObj, 10);
                // Rethrowing with throw error resets the stack trace to this line.
                if (error != null) throw error;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        public object SyncRoot {
            // The rP cast selects that interface's R, which is a different member from the
            // parameterless obj.R() that the Card getter reads.
            get {
                return ((calvirix.rP)obj).R();
            }
            set {
                obj.I(value);
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Browsable(true)]
        [Category("FDMSRetail")]
        [Description("Identifies the merchant application to the Datawire System.")]
        public String ApplicationId {
            get {
                try
                {
                    // The getter reads obj.h(), while the setter writes through Za.F. The
                    // parameterless h() is a different member from the h(string) that the
                    // DatawireId setter uses.
                    return obj.h();
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    ((calvirix.Za)obj).F(value);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Category("FDMSRetail")]
        [Description("Contains the customer's credit card information.")]
        public CCCard Card { 
            get {
                try
                {
                    // Each read wraps the engine value in a new CCCard, so two reads return
                    // different wrapper objects. A null engine value yields null rather than an
                    // empty card.
                    calvirix.Wby __v = obj.R();
                    return __v != null ? new CCCard(__v) : null;
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    // Passing null clears the card in the engine; otherwise the wrapper's Unwrap
                    // result is stored.
                    obj.k(value != null ? value.Unwrap() : null);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeCard()
        {
            // Follows the designer ShouldSerialize convention: the card is written out only when
            // one is set. The call goes through the getter, so it can throw
            // SyneLioFdmsretailException.
            return Card != null;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Browsable(true)]
        [Category("FDMSRetail")]
        [Description("The customer's billing address.")]
        public String CustomerAddress { 
            get {
                try
                {
                    // obj.o() with no argument reads the address, while obj.o(value) in the
                    // TransactionNumber setter is a different overload. The address is written
                    // through p.
                    return obj.o();
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    obj.p(value);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Browsable(true)]
        [Category("FDMSRetail")]
        [Description("Customer's zip code (or postal code if outside of the USA).")]
        public String CustomerZip { 
            get {
                try
                {
                    // The zip is read through A and written through Hr, which the constructor also
                    // calls with "".
                    return obj.A();
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    obj.Hr(value);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Browsable(true)]
        [Category("FDMSRetail")]
        [Description("Identifies the merchant to the Datawire System.")]
        public String DatawireId { 
            get {
                try
                {
                    // The Za cast selects d for reading, and the setter writes through
                    // obj.h(value).
                    return ((calvirix.Za)obj).d();
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    obj.h(value);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Specifies the FDMS platform that the transactions will be processed on.")]
        [DefaultValue(FdmsretailFDMSPlatforms.fpNorth)]
        [Browsable(true)]
        [Category("FDMSRetail")]
        public FdmsretailFDMSPlatforms FDMSPlatform { 
            get {
                try
                {
                    // The cast does no range check, so an engine value with no named member still
                    // comes back as an unnamed enum value.
                    return (FdmsretailFDMSPlatforms)(((calvirix.Za)obj).J());
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    // Any integer cast to the enum, including an undefined one, reaches SX
                    // unchanged. Only the engine can reject it.
                    obj.SX((int)value);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Code which indicates the industry the merchant is engaged in.")]
        [Browsable(true)]
        [Category("FDMSRetail")]
        [DefaultValue(FdmsretailIndustryTypes.fitRetail)]
        public FdmsretailIndustryTypes IndustryType { 
            get {
                try
                {
                    // The industry code is read through SS and written through SU, the same
                    // unchecked enum-to-int round trip as FDMSPlatform.
                    return (FdmsretailIndustryTypes)obj.SS();
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    obj.SU((int)value);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Browsable(true)]
        [Category("FDMSRetail")]
        [Description("A unique number used to identify the merchant within the FDMS and Datawire systems.")]
        public String MerchantNumber { 
            get {
                try
                {
                    // The number is read through Za.w and written through SK.
                    return ((calvirix.Za)obj).w();
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    obj.SK(value);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Browsable(true)]
        [Category("FDMSRetail")]
        [Description("Used to identify a unique terminal within a merchant location.")]
        public String MerchantTerminalNumber { 
            get {
                try
                {
                    // The terminal number is read through s and written through the Za cast's L,
                    // which the constructor seeds with "".
                    return obj.s();
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    ((calvirix.Za)obj).L(value);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("This property includes a set of properties related to proxy access.")]
        [Browsable(true)]
        [Category("FDMSRetail")]
        public Proxy Proxy { 
            get {
                try
                {
                    // Each read builds a new Proxy wrapper around the engine's value, and null
                    // passes through as null.
                    calvirix.tC __v = obj.oJ();
                    return __v != null ? new Proxy(__v) : null;
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    // Assigning null clears the proxy settings in the engine.
                    obj.hm(value != null ? value.Unwrap() : null);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeProxy()
        {
            // The designer writes Proxy's nested settings only when the engine currently holds a
            // proxy object.
            return this.Proxy != null;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Contains the response to an authorization request.")]
        [Browsable(true)]
        [Category("FDMSRetail")]
        [ReadOnly(true)]
        public FDMSResponse Response { 
            get {
                try
                {
                    // There is no setter. The response is filled by the engine, and each read
                    // wraps the current value in a new FDMSResponse.
                    calvirix.WWn __v = obj.E();
                    return __v != null ? new FDMSResponse(__v) : null;
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeResponse()
        {
            // Always false, because the response is output only and would be meaningless to
            // restore from designer-generated code.
            return false;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
        [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Browsable(true)]
        [Category("FDMSRetail")]
        public Certificate SSLAcceptServerCert { 
            get {
                try
                {
                    // Reads the pinned server certificate through Ce and writes it through vB.
                    // null means no certificate is pinned.
                    calvirix.mX __v = obj.Ce();
                    return __v != null ? new Certificate(__v) : null;
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    // A null value clears the pinned certificate in the engine.
                    obj.vB(value != null ? value.Unwrap() : null);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLAcceptServerCert()
        {
            // Serialized only when a certificate is pinned, and read through the getter, which
            // builds a new wrapper.
            return SSLAcceptServerCert != null;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("The certificate to be used during SSL negotiation.")]
        [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Browsable(true)]
        [Category("FDMSRetail")]
        public Certificate SSLCert { 
            get {
                try
                {
                    // The client certificate is read through CI and written through vM, a separate
                    // slot from SSLAcceptServerCert.
                    calvirix.mX __v = obj.CI();
                    return __v != null ? new Certificate(__v) : null;
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    obj.vM(value != null ? value.Unwrap() : null);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLCert()
        {
            // The client certificate is written out only when the engine holds one.
            return SSLCert != null;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("This specifies the SSL/TLS implementation to use.")]
        [DefaultValue(FdmsretailSSLProviders.sslpAutomatic)]
        [Browsable(true)]
        [Category("FDMSRetail")]
        public FdmsretailSSLProviders SSLProvider { 
            get {
                try
                {
                    // Read through CJ and written through vF. The constructor's vF(0) sets the
                    // starting provider.
                    return (FdmsretailSSLProviders)(obj.CJ());
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    obj.vF((int)value);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("The server certificate for the last established connection.")]
        [ReadOnly(true)]
        [Browsable(true)]
        [Category("FDMSRetail")]
        public Certificate SSLServerCert { 
            get {
                try
                {
                    // The certificate from the last connection is read only, and is null until the
                    // engine has stored one.
                    calvirix.mX __v = obj.CU();
                    return __v != null ? new Certificate(__v) : null;
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLServerCert()
        {
            // Always false, because the server certificate comes from a live connection and is not
            // a design-time setting.
            return false;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("A timeout for the component.")]
        [DefaultValue(30)]
        [Browsable(true)]
        [Category("FDMSRetail")]
        public int Timeout { 
            get {
                try
                {
                    // The ty cast selects B for reading. The setter's obj.z(value) is an overload
                    // distinct from the parameterless z() that Reset calls.
                    return ((calvirix.ty)obj).B();
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    // Any int, including zero or a negative value, is passed to the engine, and no
                    // limits are checked in this class.
                    obj.z(value);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Third Party Processor Identifier assigned by FDMS.")]
        [DefaultValue("TPPID_PLACEHOLDER")]
        [Browsable(true)]
        [Category("FDMSRetail")]
        public String TPPID { 
            get {
                try
                {
                    // Read through Rv and written through Hi, which the constructor seeds with the
                    // same text as this property's DefaultValue.
                    return obj.Rv();
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    obj.Hi(value);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Purchase amount to be authorized.")]
        [DefaultValue("")]
        [Browsable(true)]
        [Category("FDMSRetail")]
        public String TransactionAmount { 
            get {
                try
                {
                    // The amount is carried as a string in both directions, so formatting and
                    // validation are left to the engine.
                    return obj.Y();
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    obj.i(value);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Uniquely identifies the transaction.")]
        [DefaultValue("")]
        [Browsable(true)]
        [Category("FDMSRetail")]
        public String TransactionNumber { 
            get {
                try
                {
                    // The ZK cast selects k for reading. The setter's obj.o(value) is the string
                    // overload, unrelated to the parameterless o() that CustomerAddress reads.
                    return ((calvirix.ZK)obj).k();
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    // The transaction number is stored as given, with no uniqueness check in this
                    // class.
                    obj.o(value);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Location of the Datawire server to which transactions are sent.")]
        [DefaultValue("https://staging1.datawire.net/sd/")]
        [Browsable(true)]
        [Category("FDMSRetail")]
        public String URL { 
            get {
                try
                {
                    // Read through ot and written through hO. The constructor seeds the same
                    // address that DefaultValue declares.
                    return obj.ot();
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    // The string is passed on as given, and no URL format is checked in this
                    // class.
                    obj.hO(value);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Additional merchant identification field used when authorizing Visa transactions.")]
        [DefaultValue("")]
        [Browsable(true)]
        [Category("FDMSRetail")]
        public String VisaIdentifier { 
            get {
                try
                {
                    // Read through Rk and written through HB, which the constructor seeds with "".
                    return obj.Rk();
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
            set {
                try
                {
                    obj.HB(value);
                }
                catch(calvirix.ru ex)
                {
                    throw new SyneLioFdmsretailException(ex);
                }
            } 
        }


        /// <summary>
        /// Authorizes a transaction.
        /// </summary>
        /// <remarks>
        /// Once all of the relevant FDMSRetail properties are set, use this method to authorize a transaction.
        /// </remarks>
        public void Authorize() {
            // RTKCheck runs outside the try block, so a failure from calvirix.nt.l reaches the
            // caller as its own exception type rather than as SyneLioFdmsretailException.
            RTKCheck();
            try {
                // The request is built from whatever the properties currently hold, so all
                // settings must be assigned before this call.
                obj.Sv();
            }
            catch(calvirix.ru __ex) {
                throw new SyneLioFdmsretailException(__ex);
            }
        }

        /// <summary>
        /// Verifies address and card security code at the card issuing bank (advanced transactions).
        /// </summary>
        public void AVSAndCVVOnly() {
            // Same pattern as Authorize: the one-time key check first, then Sb, with engine errors
            // rewrapped.
            RTKCheck();
            try {
                obj.Sb();
            }
            catch(calvirix.ru __ex) {
                throw new SyneLioFdmsretailException(__ex);
            }
        }

        /// <summary>
        /// Performs a balance inquiry against a card; this is only available with debit cards (advanced transactions).
        /// </summary>
        public void BalanceInquiry() {
            // Same pattern as Authorize, with the request sent through SW.
            RTKCheck();
            try {
                obj.SW();
            }
            catch(calvirix.ru __ex) {
                throw new SyneLioFdmsretailException(__ex);
            }
        }

        /// <summary>
        /// Sets or retrieves a configuration setting.
        /// </summary>
        /// <param name="configurationString">A string specifying the name of a configuration element or in the form of Name=Value for a nonempty value to be set.</param>
        public string Config(string configurationString) {
            // Four names are answered locally before the key check or the engine. The match is
            // exact and case-sensitive, so "buildinfo" or " BuildInfo" falls through to the engine
            // instead. LicenseInfo passes the current rtk, which may still be null.
            if (configurationString == "NodeID") return calvirix.tW.n(); else if (configurationString == "BuildInfo") return "16.0.8479"; else if (configurationString == "MajorVersion") return "16"; else if (configurationString == "LicenseInfo") return calvirix.nt.F(20, typeof(Fdmsretail), rtk, ""); else {
                // Only an assignment qualifies: the text, after leading whitespace is trimmed,
                // must start with the setting name (case ignored) and contain an '=' after
                // position 0. For example " usefipscompliantapi=true" calls calvirix.nt.U, while a
                // bare read of "UseFIPSCompliantAPI" does not.
                if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
                    calvirix.nt.U(rtk);
                }
                // Every other configuration string goes through the one-time key check before
                // reaching the engine, including reads with no '='.
                RTKCheck();
                try {
                    // This is the string overload j(string). Interrupt calls the parameterless
                    // j(), a different member.
                    return obj.j(configurationString);
                }
                catch (calvirix.ru __ex) {
                    throw new SyneLioFdmsretailException(__ex);
                }
            }
        }

        /// <summary>
        /// Retrieves detailed summary data for each principal card type (MC, Amex, Visa, etc.) used for a given batch (advanced transactions).
        /// </summary>
        public string GetDetailAggregate() {
            // The aggregate comes back as one string from SD, with engine failures rewrapped like
            // the other actions.
            RTKCheck();
            try {
                return obj.SD();
            }
            catch(calvirix.ru __ex) {
                throw new SyneLioFdmsretailException(__ex);
            }
        }

        /// <summary>
        /// Interrupts the current action.
        /// </summary>
        public void Interrupt() {
            // Interrupt also passes through RTKCheck, so the first call can trigger the key check
            // before j() runs.
            RTKCheck();
            try {
                obj.j();
            }
            catch(calvirix.ru __ex) {
                throw new SyneLioFdmsretailException(__ex);
            }
        }

        /// <summary>
        /// Resets the class to its initial state.
        /// </summary>
        public void Reset() {
            RTKCheck();
            try {
                // The parameterless z() is the reset, distinct from the z(int) that the Timeout
                // setter and the constructor use.
                obj.z();
            }
            catch(calvirix.ru __ex) {
                throw new SyneLioFdmsretailException(__ex);
            }
        }

        /// <summary>
        /// Static, so all instances share one lock object. LockContext and UnlockContext must
        /// receive the same object for the unlock in the constructor's finally block to succeed.
        /// </summary>
        private static readonly object licenseManagerLock = new object();
        private static object httpCtx = null;

        /**
		 * Occurs immediately after a connection to the FDMS host has completed.
		 */
        public delegate void OnConnectedHandler(object sender, FdmsretailConnectedEventArgs e);
        /**
		 * Fired when data is received from the FDMS host.
		 */
        public delegate void OnDataPacketInHandler(object sender, FdmsretailDataPacketInEventArgs e);
        /**
		 * Fired when data is sent to the FDMS host.
		 */
        public delegate void OnDataPacketOutHandler(object sender, FdmsretailDataPacketOutEventArgs e);
        /**
		 * Fired after a connection to FDMS has been shut down.
		 */
        public delegate void OnDisconnectedHandler(object sender, FdmsretailDisconnectedEventArgs e);
        /**
		 * Informs the application that a communication error occurred.
		 */
        public delegate void OnErrorHandler(object sender, FdmsretailErrorEventArgs e);
        /**
		 * Fired when the client receives the SSL server's certificate.
		 */
        public delegate void OnSSLServerAuthenticationHandler(object sender, FdmsretailSSLServerAuthenticationEventArgs e);
        /**
		 * Shows the progress of the secure connection.
		 */
        public delegate void OnSSLStatusHandler(object sender, FdmsretailSSLStatusEventArgs e);
        /**
		 * Shows the progress of an FDMS connection during an action.
		 */
        public delegate void OnStatusHandler(object sender, FdmsretailStatusEventArgs e);
    }
}
