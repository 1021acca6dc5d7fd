/*
 * Builds and tears down the Tsysreversal component: the constructor creates the engine around a
 * shared lock object, seeds it with the defaults the property attributes declare, and then
 * validates the license, either against a supplied runtime key or through LicenseManager. Public
 * Fire methods, hidden from editors, build event arguments, raise each event directly or
 * marshalled through the SynchronizationContext set in InvokeThrough, and hand handler failures to
 * the Error event and to the engine. Dispose releases the license and then the engine before the
 * base Component cleanup.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

using IxraRa.SyneLio;

namespace IxraRa.SyneLio
{
    /// <summary>
    ///   <para>The TSYSReversal component is a component used to reverse a previously transmitted transaction to TSYS.</para>
    /// </summary>
    /// <remarks>
    ///   <para>The TSYSReversal component is a component used to reverse a previously transmitted transaction to TSYS.</para>
    /// </remarks>
    [LicenseProviderAttribute(typeof(TsysreversalExtraValues))]
    [DefaultEvent("OnSSLStatus")]
    public partial class Tsysreversal : System.ComponentModel.Component, calvirix.WEh, calvirix.vi
    {

        #region Unsupported Properties and methods
        /// <summary>
        /// Static key handed to LicenseManager.LockContext and UnlockContext in the constructor;
        /// both calls must receive the same object, which a single static instance guarantees.
        /// </summary>
        private static readonly object licenseManagerLock = new object();
        private static object httpCtx = null;

        /// <summary>
        /// Prefers httpCtx when it is non-null and otherwise asks GetHttpContextBase; any exception
        /// becomes null, which the constructor treats as having no HTTP context.
        /// </summary>
        private static object GetHttpContext()
        {
            try
            {
                return (httpCtx != null) ? httpCtx : GetHttpContextBase();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null, so GetHttpContext yields a value only when httpCtx holds one.
        /// </summary>
        private static object GetHttpContextBase()
        {
            return null;
        }
        #endregion

        #region Processing Enhancements
        /// <summary>
        /// The engine that every property, method and Fire helper goes through; created once in the
        /// constructor and disposed in MyDispose.
        /// </summary>
        private calvirix.WKW obj;
        /// <summary>
        /// The same instance is passed into the engine and locked by InvokeEvent while it waits for
        /// a marshalled handler.
        /// </summary>
        private object syncObj;
        /// <summary>
        /// The runtime key, set from the constructor argument or RuntimeLicense; RTKCheck passes it
        /// to nt.l and Config's FIPS branch to nt.U.
        /// </summary>
        private string rtk;
        /// <summary>
        /// The License returned by LicenseManager.Validate in the constructor's last branch; the
        /// other branches leave it null, and MyDispose disposes it.
        /// </summary>
        private System.ComponentModel.License lob;
        /// <summary>
        /// Backing field for InvokeThrough; null means handlers run on whichever thread raises the
        /// event.
        /// </summary>
        private System.Threading.SynchronizationContext invoker;
        #endregion

        #region Construction/Destruction
        /// <summary>
        /// Every public constructor chains into the (container, rtk) one, passing null for what it
        /// omits.
        /// </summary>
        public Tsysreversal() : this((IContainer)null, (string)null) { }

        public Tsysreversal(string rtk) : this((IContainer)null, rtk) { }

        public Tsysreversal(IContainer container) : this(container, (string)null) { }

        /// <summary>
        /// Set after the first RTKCheck that returns normally; it is per instance and never
        /// cleared, so a key changed later is not rechecked.
        /// </summary>
        private bool rtk_pass = false;
        public Tsysreversal(IContainer container, string rtk)
        {
            // Adding the component to a container means that container's Dispose also disposes
            // this component.
            if (container != null) container.Add(this);

            // Engine failures during setup are swallowed so the object is still constructed. Later
            // property access reports any problem through SyneLioTsysreversalException.
            try
            {
                // syncObj must exist before the engine, because the engine constructor receives
                // it.
                syncObj = new object();

                obj = new calvirix.WKW(this, syncObj);

                ((calvirix.rP)obj).V("SyneLio");
                ((calvirix.rP)obj).E("8479");

                // These calls seed the engine with the values the properties declare in
                // DefaultValue, for example xh(1) for BatchNumber, bh("@") for CardholderId and
                // z(30) for Timeout; Card, Merchant and the certificates get no seed and start as
                // whatever the engine holds.
                obj.xG("");
                obj.xn("");
                obj.k("");
                obj.xh(1);
                obj.bh("@");
                obj.xV("");
                obj.s(1);
                obj.xB("");
                obj.xm("");
                obj.xR("");
                obj.xU(0);
                obj.V("");
                obj.R("");
                obj.xx(0);
                obj.xc(0);
                obj.n("");
                obj.xS("");
                obj.vF(0);
                obj.z(30);
                obj.h("");
                obj.xP("");
                obj.E("");
                obj.F("");
                ((calvirix.Wnm)obj).E(0);
                obj.Y("");

            }
            catch (calvirix.ru)
            {
            }

            // Any non-null key, including "", takes this branch: it is stored and checked at once,
            // so if RTKCheck throws, the exception leaves the constructor.
            if (rtk != null)
            {
                this.rtk = rtk;
                RTKCheck();
            }
            else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
            {
                // Locking on the LicenseManager type keeps two components on different threads
                // from swapping the process-wide CurrentContext at the same time.
                lock (typeof(LicenseManager))
                {
                    LicenseContext savedLicenseContext = LicenseManager.CurrentContext;
                    try
                    {
                        // Validation runs under a calvirix.nb context instead of the current one;
                        // exceptions are swallowed, so here a failed validation doesn't stop
                        // construction and lob stays null.
                        LicenseManager.CurrentContext = new calvirix.nb();
                        LicenseManager.LockContext(licenseManagerLock);
                        LicenseManager.Validate(typeof(Tsysreversal), this);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // The finally block unlocks and restores the saved context even when
                        // Validate throws, leaving LicenseManager as it was found.
                        LicenseManager.UnlockContext(licenseManagerLock);
                        LicenseManager.CurrentContext = savedLicenseContext;
                    }
                }
            }
            else
            {
                // LicenseManager.Validate throws LicenseException when no valid license is
                // granted, so construction fails in that case; the License it returns is kept for
                // MyDispose.
                lob = LicenseManager.Validate(typeof(Tsysreversal), this);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        ///   Information about the component. Click to visit the product web page.
        /// </summary>
        [EditorAttribute("IxraRa.SyneLio.AboutTsysreversalTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [ParenthesizePropertyNameAttribute(true)]
        [DescriptionAttribute("Information about the component. Click to visit the product web page.")]
        [DefaultValueAttribute("Vendor SDK 2016 - www.vendor.example")]
        public string About
        {
            get
            {
                return "Vendor SDK 2016 [Build 8479]";
            }
            // Assigned values are discarded, so a designer-generated assignment leaves the fixed
            // text in place.
            set
            {
            }

        }

        /// <summary>
        ///   Runtime license key (derived automatically from the development license).
        /// </summary>
        [DefaultValueAttribute("")]
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [CategoryAttribute("TSYSReversal")]
        [DescriptionAttribute("Runtime license key (derived automatically from the development license).")]
        public string RuntimeLicense
        {
            get
            {
                // A non-empty key is returned as is. Otherwise nt.h is tried and its result stored
                // in rtk, so merely reading this property can change rtk; if nt.h throws, rtk
                // keeps its old value and "" is returned when that is null.
                if (rtk != null && rtk.Length > 0) return rtk;
                else
                {
                    try
                    {
                        // pos__ is passed by ref and not read afterwards.
                        int pos__ = 0;
                        rtk = calvirix.nt.h(70, typeof(Tsysreversal), ref pos__);
                    }
                    catch (Exception)
                    {
                    }

                    if (rtk != null) return rtk;
                    else return "";
                }
            }
            set
            {
                // null and "" leave rtk unchanged; "-" first passes this test and is stored, then
                // the next check replaces it with null, clearing the key.
                if (value != null && value.Length > 0)
                {
                    rtk = value;
                }

                if (value == "-") rtk = null;
            }

        }

        private void RTKCheck()
        {
            // If nt.l throws, rtk_pass stays false and the next public method checks again; after
            // a normal return the check is never repeated for this instance.
            if (!rtk_pass)
            {
                calvirix.nt.l(70, typeof(Tsysreversal), rtk);
                rtk_pass = true;
            }
        }
        #endregion

        #region Dispose Method

        /// <summary>
        /// MyDispose runs for both values of disposing, and base.Dispose sits in finally so the
        /// Component cleanup still happens when releasing the license or engine throws.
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
        #endregion

        #region Events
        /// <summary>
        /// Every Fire method follows the same pattern: return at once without subscribers, fill the
        /// args, invoke directly or through InvokeEvent, and divert a handler exception.
        /// </summary>
        public delegate void OnConnectedHandler(object sender, TsysreversalConnectedEventArgs e);

        ///   <summary>
        ///   Fired immediately after a connection completes (or fails).
        ///   </summary>
        ///   <remarks>
        ///   This event is fired when the client finishes the procedure of connecting to the server.
        ///     <para>The StatusCode and Description parameters indicate the success or failure of the connection.</para>
        ///   </remarks>
        [DescriptionAttribute("Fired immediately after a connection completes (or fails).")]
        public event OnConnectedHandler OnConnected;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireConnected(int statusCode, string description)
        {
            // With no subscriber nothing is built, so the Charset read through calvirix.rP Z()
            // happens only when someone listens.
            if (OnConnected != null)
            {
                TsysreversalConnectedEventArgs e = new TsysreversalConnectedEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                e._StatusCode = statusCode;
                e._Description = description;
                try
                {
                    // InvokeEvent is used only when a context is set and differs from the current
                    // one; calling it from the context's own thread would post work to the thread
                    // that is about to wait for it.
                    if ((this.invoker != null) && (this.invoker != SynchronizationContext.Current))
                    {
                       this.InvokeEvent(OnConnected, e);
                    }
                    else OnConnected(this, e); 
                }
                catch (Exception ex1)
                {
                    // A failing handler is wrapped with code -1 and a message naming the event,
                    // raised to OnError listeners, then passed to the engine through Q; the
                    // exception is not rethrown from here.
                    calvirix.ru ex = new calvirix.ru(ex1, -1, "An unhandled error occurred in the Connected event handler: " + ex1.Message);
                    ReportEventError(ex);
                    ((calvirix.rP)obj).Q(ex);
                }
            }
        }
        public delegate void OnDataPacketInHandler(object sender, TsysreversalDataPacketInEventArgs e);

        ///   <summary>
        ///   Fired when receiving a data packet from the transaction server.
        ///   </summary>
        ///   <remarks>
        ///   This event is fired every time a data packet is received from TSYS.
        ///   <para> </para>
        ///   <para>The DataPacket parameter holds the actual content of the message body received from TSYS.</para>
        ///   </remarks>
        [DescriptionAttribute("Fired when receiving a data packet from the transaction server.")]
        public event OnDataPacketInHandler OnDataPacketIn;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDataPacketIn(byte[] dataPacket)
        {
            if (OnDataPacketIn != null)
            {
                TsysreversalDataPacketInEventArgs e = new TsysreversalDataPacketInEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                // The args keep the same array reference the caller passed, not a copy made here.
                e._DataPacketB = dataPacket;
                try
                {
                    if ((this.invoker != null) && (this.invoker != SynchronizationContext.Current))
                    {
                       this.InvokeEvent(OnDataPacketIn, e);
                    }
                    else OnDataPacketIn(this, e); 
                }
                catch (Exception ex1)
                {
                    calvirix.ru ex = new calvirix.ru(ex1, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex1.Message);
                    ReportEventError(ex);
                    ((calvirix.rP)obj).Q(ex);
                }
            }
        }
        public delegate void OnDataPacketOutHandler(object sender, TsysreversalDataPacketOutEventArgs e);

        ///   <summary>
        ///   Fired when sending a data packet to the transaction server.
        ///   </summary>
        ///   <remarks>
        ///   This event is fired every time a data packet is sent to the transaction server.
        ///   <para> </para>
        ///   <para>The DataPacket parameter holds the actual content of the message body sent to the server.</para>
        ///   </remarks>
        [DescriptionAttribute("Fired when sending a data packet to the transaction server.")]
        public event OnDataPacketOutHandler OnDataPacketOut;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDataPacketOut(byte[] dataPacket)
        {
            if (OnDataPacketOut != null)
            {
                TsysreversalDataPacketOutEventArgs e = new TsysreversalDataPacketOutEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                // Same handling as FireDataPacketIn: the outgoing buffer reference goes into the
                // args unchanged.
                e._DataPacketB = dataPacket;
                try
                {
                    if ((this.invoker != null) && (this.invoker != SynchronizationContext.Current))
                    {
                       this.InvokeEvent(OnDataPacketOut, e);
                    }
                    else OnDataPacketOut(this, e); 
                }
                catch (Exception ex1)
                {
                    calvirix.ru ex = new calvirix.ru(ex1, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex1.Message);
                    ReportEventError(ex);
                    ((calvirix.rP)obj).Q(ex);
                }
            }
        }
        public delegate void OnDisconnectedHandler(object sender, TsysreversalDisconnectedEventArgs e);

        ///   <summary>
        ///   Fired when a connection is closed.
        ///   </summary>
        ///   <remarks>
        /// 	 Reports that the client has closed the connection.
        ///   <para> </para>
        ///    The Description parameter will hold the reason for disconnection, 
        /// if available.  The StatusCode parameter will indicate whether the close was 
        /// successful or not.
        ///   </remarks>
        [DescriptionAttribute("Fired when a connection is closed.")]
        public event OnDisconnectedHandler OnDisconnected;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDisconnected(int statusCode, string description)
        {
            if (OnDisconnected != null)
            {
                TsysreversalDisconnectedEventArgs e = new TsysreversalDisconnectedEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                // StatusCode and Description are copied verbatim from the caller; no
                // interpretation happens here.
                e._StatusCode = statusCode;
                e._Description = description;
                try
                {
                    if ((this.invoker != null) && (this.invoker != SynchronizationContext.Current))
                    {
                       this.InvokeEvent(OnDisconnected, e);
                    }
                    else OnDisconnected(this, e); 
                }
                catch (Exception ex1)
                {
                    calvirix.ru ex = new calvirix.ru(ex1, -1, "An unhandled error occurred in the Disconnected event handler: " + ex1.Message);
                    ReportEventError(ex);
                    ((calvirix.rP)obj).Q(ex);
                }
            }
        }
        public delegate void OnErrorHandler(object sender, TsysreversalErrorEventArgs e);

        ///   <summary>
        ///   Information about errors during data delivery.
        ///   </summary>
        [DescriptionAttribute("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description)
        {
            if (OnError != null)
            {
                TsysreversalErrorEventArgs e = new TsysreversalErrorEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                e._ErrorCode = errorCode;
                e._Description = description;
                try
                {
                    if ((this.invoker != null) && (this.invoker != SynchronizationContext.Current))
                    {
                       this.InvokeEvent(OnError, e);
                    }
                    else OnError(this, e); 
                }
                catch (Exception ex1)
                {
                    // Unlike the other Fire methods, a failing Error handler is not sent through
                    // ReportEventError, which would call the same OnError handlers again; it only
                    // reaches Q.
                    calvirix.ru ex = new calvirix.ru(ex1, -1, "An unhandled error occurred in the Error event handler: " + ex1.Message);
                    ((calvirix.rP)obj).Q(ex);
                }
            }
        }
        public delegate void OnSSLServerAuthenticationHandler(object sender, TsysreversalSSLServerAuthenticationEventArgs e);

        ///   <summary>
        ///   Fired after the server presents its certificate to the client.
        ///   </summary>
        [DescriptionAttribute("Fired after the server presents its certificate to the client.")]
        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
        {
            if (OnSSLServerAuthentication != null)
            {
                TsysreversalSSLServerAuthenticationEventArgs e = new TsysreversalSSLServerAuthenticationEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                e._CertEncodedB = certEncoded;
                e._CertSubject = certSubject;
                e._CertIssuer = certIssuer;
                e._Status = status;
                // accept is a one-element array used as an in/out slot; it is read before the try,
                // so a null or empty array throws before any handler runs.
                e._Accept = accept[0];
                try
                {
                    if ((this.invoker != null) && (this.invoker != SynchronizationContext.Current))
                    {
                       this.InvokeEvent(OnSSLServerAuthentication, e);
                    }
                    else OnSSLServerAuthentication(this, e); 
                }
                catch (System.Exception ex1)
                {
                    calvirix.ru ex = new calvirix.ru(ex1, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex1.Message);
                    ReportEventError(ex);
                    ((calvirix.rP)obj).Q(ex);
                }
                // The write-back sits after the try/catch, so whatever e._Accept holds is copied
                // to accept[0] even when the handler threw; with no subscriber, accept[0] is left
                // as passed in.
                accept[0] = e._Accept;
            }
        }
        public delegate void OnSSLStatusHandler(object sender, TsysreversalSSLStatusEventArgs e);

        ///   <summary>
        ///   Shows the progress of the secure connection.
        ///   </summary>
        ///   <remarks>
        ///   A description of the progression of the secure session is returned through the SSLStatus event.
        ///   </remarks>
        [DescriptionAttribute("Shows the progress of the secure connection.")]
        public event OnSSLStatusHandler OnSSLStatus;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLStatus(string message)
        {
            if (OnSSLStatus != null)
            {
                TsysreversalSSLStatusEventArgs e = new TsysreversalSSLStatusEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                // The message string goes into the args unchanged.
                e._Message = message;
                try
                {
                    if ((this.invoker != null) && (this.invoker != SynchronizationContext.Current))
                    {
                       this.InvokeEvent(OnSSLStatus, e);
                    }
                    else OnSSLStatus(this, e); 
                }
                catch (Exception ex1)
                {
                    calvirix.ru ex = new calvirix.ru(ex1, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex1.Message);
                    ReportEventError(ex);
                    ((calvirix.rP)obj).Q(ex);
                }
            }
        }

        private void ReportEventError(calvirix.ru ce)
        {
            // ReportEventError calls OnError directly on the current thread, bypassing
            // InvokeThrough, and sets no Charset; if an Error handler throws here, that exception
            // leaves the Fire method's catch block before Q is reached.
            if (OnError != null)
            {
                TsysreversalErrorEventArgs e = new TsysreversalErrorEventArgs();
                e._ErrorCode = ce.u();
                e._Description = ce.F();

                OnError(this, e);
            }

        }
        #endregion

        #region Processing Enhancements
        [DefaultValue(null)]
        [DescriptionAttribute("If set to a valid Control, all event calls are synchronized through it.")]
        [BrowsableAttribute(true)]
        public System.Threading.SynchronizationContext InvokeThrough
        {
            get
            {
                return invoker;
            }
            // Setting null makes every event fire on the raising thread; a context takes effect
            // for the next event raised.
            set
            {
                invoker = value;
            }
        }

        private void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
        {
			// syncObj stays locked for the whole round trip, so two threads raising events at once
			// are handled one after another.
			lock (syncObj)
            {
                bool finished = false;
                Exception error = null;
                // DynamicInvoke wraps a handler exception in TargetInvocationException on the
                // invoker's thread. The handler's exception is rethrown on the calling thread, so
                // the caller's catch block sees it.
                invoker.Post((object obj) => {
			        // finished and error are captured locals shared between the posting thread and
			        // the context's thread; finally guarantees finished is set even when the
			        // handler throws.
			        try { onEventDelegate.DynamicInvoke(new object[]{this, onEventArgs}); }
			        catch (Exception ex) {error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;}
			        finally {finished = true;}
                }, null);

                // The loop exits only when finished turns true, calling rL.L(syncObj, 10) between
                // checks; there is no timeout, so if the context never runs the posted callback
                // the caller remains here.
                while (!finished)
                {
                    calvirix.rL.L(syncObj, 10);
                }
                if (error != null) throw error;
            }
        }

        ///   <summary>
        ///   Gets or sets an object that can be used to synchronize access to this component.
        ///   </summary>
        ///   <remarks>
        ///   Gets or sets an object that is used as a synchronizing object.
        /// </remarks>
        [BrowsableAttribute(false)]
        [DescriptionAttribute("Gets or sets an object that can be used to synchronize access to this component.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SyncRoot
        {
            // Neither accessor has a try/catch, so anything thrown here reaches the caller
            // unwrapped, unlike the other properties.
            get
            {
                return ((calvirix.rP)obj).R();
            }
            set
            {
                obj.I(value);
            }
        }
        #endregion

         /// <summary>
         /// The license is disposed and cleared before the engine is disposed.
         /// </summary>
         private void MyDispose() {
                      if (lob != null) {lob.Dispose(); lob = null;}
                      if (obj != null) obj.Dispose();
               }
     }
}
