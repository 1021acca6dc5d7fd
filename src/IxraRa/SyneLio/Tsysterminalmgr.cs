/*
 * Wraps a calvirix.SocketConnection held in obj as a designer-friendly Component. Public
 * properties and operations forward to obj and rethrow each calvirix.ru error as
 * SyneLioTsysterminalmgrException. The constructor first sets the engine's initial values, then
 * validates a license either from a supplied runtime key or through LicenseManager. The public
 * operations call RTKCheck before reaching the engine. The Fire methods raise the events, either
 * directly or marshalled through the InvokeThrough SynchronizationContext, and send any handler
 * exception to OnError and back to the engine.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace IxraRa.SyneLio
{
    /// <summary>
    /// LicenseManager.Validate reads this attribute to find the provider that grants a license for
    /// the type. DefaultEvent picks OnSSLStatus as the event a designer opens on double-click.
    /// </summary>
    [LicenseProvider(typeof(TsysterminalmgrExtraValues))]
    [DefaultEvent("OnSSLStatus")]
    public class Tsysterminalmgr : Component, calvirix.WEs, calvirix.vi
    {
        /// <summary>
        /// Private key passed to LicenseManager.LockContext and UnlockContext. While the lock is
        /// held, only a caller holding this same object can replace LicenseManager.CurrentContext.
        /// </summary>
        private static readonly object licenseManagerLock = new object();
        /// <summary>
        /// Only ever read in this class. GetHttpContext falls back to GetHttpContextBase whenever
        /// it is null.
        /// </summary>
        private static object httpCtx = null;

        /// <summary>
        /// Engine that every property and operation forwards to. It is created in the constructor
        /// with this and syncObj, and disposed in MyDispose.
        /// </summary>
        private calvirix.SocketConnection obj;
        /// <summary>
        /// Lock shared with the engine. InvokeEvent holds it while it waits for a posted handler to
        /// finish.
        /// </summary>
        private object syncObj;
        /// <summary>
        /// Runtime license key. It is set by the constructor or the RuntimeLicense setter, lazily
        /// filled by the RuntimeLicense getter, and passed to the calvirix.nt calls.
        /// </summary>
        private string rtk;
        private License license;
        /// <summary>
        /// Target context for event marshalling. When it is null, handlers run on whichever thread
        /// calls the Fire method.
        /// </summary>
        private SynchronizationContext invoker;
        /// <summary>
        /// Set only after calvirix.nt.l returns. If that call throws, the flag stays false and the
        /// next public operation repeats the check.
        /// </summary>
        private bool rtk_pass = false;

        /// <summary>
        /// One delegate per event. Each takes the sender and its matching Tsysterminalmgr…EventArgs
        /// type.
        /// </summary>
        public delegate void OnConnectedHandler(object sender, TsysterminalmgrConnectedEventArgs e);
        public delegate void OnDataPacketInHandler(object sender, TsysterminalmgrDataPacketInEventArgs e);
        public delegate void OnDataPacketOutHandler(object sender, TsysterminalmgrDataPacketOutEventArgs e);
        public delegate void OnDisconnectedHandler(object sender, TsysterminalmgrDisconnectedEventArgs e);
        public delegate void OnErrorHandler(object sender, TsysterminalmgrErrorEventArgs e);
        public delegate void OnSSLServerAuthenticationHandler(object sender, TsysterminalmgrSSLServerAuthenticationEventArgs e);
        public delegate void OnSSLStatusHandler(object sender, TsysterminalmgrSSLStatusEventArgs e);

        /// <summary>
        /// Returns httpCtx if set, otherwise the result of GetHttpContextBase. Any exception from
        /// that lookup yields null, so the constructor's branch test never throws here.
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
        /// The three convenience constructors all chain into the two-argument constructor, passing
        /// null for whichever argument they omit.
        /// </summary>
        public Tsysterminalmgr() : this((IContainer)null, (string)null)
        {
        }

        public Tsysterminalmgr(string rtk) : this((IContainer)null, rtk)
        {
        }

        public Tsysterminalmgr(IContainer container) : this(container, (string)null)
        {
        }

        /// <summary>
        /// Runs in two phases. First it sets the engine's initial values, then it deals with
        /// licensing. A null container skips registration, and a null rtk selects LicenseManager
        /// validation instead of the key check.
        /// </summary>
        public Tsysterminalmgr(IContainer container, string rtk)
        {
            // Registering with the container lets the container dispose this component along with
            // the others it holds.
            if (container != null) container.Add(this);
            try
            {
                // syncObj must exist before the engine is built, because the engine receives the
                // same object and InvokeEvent later locks on it.
                syncObj = new object();
                obj = new calvirix.SocketConnection(this, syncObj);
                // A calvirix.ru thrown by any of the setup calls below is caught and ignored, so
                // construction goes on with whatever state obj reached.
                obj.V("SyneLio");
                obj.E("8479");
                // These calls go through the same engine setters the properties use:
                // AuthenticationCode "", GenKey "", IndustryType 1, SSLProvider 0, Timeout 30 and
                // TransactionNumber 0. The Timeout value matches its DefaultValue(30).
                obj.os("");
                ((calvirix.Wnm)obj).Y("");
                obj.s(1);
                obj.vF(0);
                obj.z(30);
                ((calvirix.Wnm)obj).E(0);
            }
            catch (calvirix.ru)
            {
            }

            // An explicit key takes priority. It is stored and checked at once, and no License
            // object is created, so license stays null.
            if (rtk != null)
            {
                this.rtk = rtk;
                RTKCheck();
            }
            else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
            {
                // Locks on typeof(LicenseManager) so that no other thread following the same
                // pattern swaps CurrentContext while this one validates.
                lock (typeof(LicenseManager))
                {
                    // Saves the caller's license context so the finally block can put it back even
                    // if validation fails.
                    LicenseContext previousContext = LicenseManager.CurrentContext;
                    try
                    {
                        try
                        {
                            // Switches to a calvirix.nb context, then locks it with
                            // licenseManagerLock so no other code can change it during Validate.
                            LicenseManager.CurrentContext = new calvirix.nb();
                            LicenseManager.LockContext(licenseManagerLock);
                            // Any exception here is swallowed, and the returned License is not
                            // stored, so license stays null on this path.
                            LicenseManager.Validate(typeof(Tsysterminalmgr), this);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    finally
                    {
                        // Unlock must happen before the context is restored. Otherwise setting
                        // CurrentContext while it is still locked would be refused.
                        LicenseManager.UnlockContext(licenseManagerLock);
                        LicenseManager.CurrentContext = previousContext;
                    }
                }
            }
            else
            {
                // LicenseManager.Validate throws LicenseException when no license is granted, so
                // the constructor fails on this path. A granted License is kept until MyDispose
                // releases it.
                license = LicenseManager.Validate(typeof(Tsysterminalmgr), this);
            }
        }

        [Description("Information about the component. Click to visit the product web page.")]
        [DefaultValue("Contoso Card SDK 2016 - www.contoso.example")]
        [Editor("IxraRa.SyneLio.AboutTsysterminalmgrTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [ParenthesizePropertyName(true)]
        public string About
        {
            // Always returns the same fixed string. The setter ignores its value, so assignments
            // never change it.
            get { return "Contoso Card SDK 2016 [Build 8479]"; }
            set { }
        }

        [Description("Runtime license key (derived automatically from the development license).")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue("")]
        [Category("TSYSTerminalMgr")]
        public string RuntimeLicense
        {
            get
            {
                // A non-empty key that is already stored is returned as is, with no further
                // lookup.
                if (rtk != null && rtk.Length > 0)
                {
                    return rtk;
                }

                // Otherwise asks calvirix.nt.h for a key and caches it in rtk. Exceptions are
                // ignored and leave rtk unchanged.
                try
                {
                    int code = 0;
                    rtk = calvirix.nt.h(73, typeof(Tsysterminalmgr), ref code);
                }
                catch (Exception)
                {
                }
                // Never returns null. A key still missing after the lookup reads as "".
                return rtk ?? "";
            }
            set
            {
                // Null or "" leaves the current key untouched. For example, setting "" keeps a
                // previously stored key.
                if (value != null && value.Length > 0)
                {
                    rtk = value;
                }
                // "-" clears the key. The first branch briefly stores "-", then this line replaces
                // it with null, so the next get runs the lookup again.
                if (value == "-") rtk = null;
            }
        }

        private void RTKCheck()
        {
            if (!rtk_pass)
            {
                // Runs at most once per instance, however many public operations call it.
                calvirix.nt.l(73, typeof(Tsysterminalmgr), rtk);
                rtk_pass = true;
            }
        }

        private void MyDispose()
        {
            // Disposes the License from LicenseManager.Validate, if one was granted, and clears
            // the field so a second Dispose does not repeat it.
            if (license != null)
            {
                license.Dispose();
                license = null;
            }
            if (obj != null) obj.Dispose();
        }

        /// <summary>
        /// base.Dispose sits in finally so the Component cleanup, including removal from its
        /// container, still happens if MyDispose throws.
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

        [Description("Fired immediately after a connection completes (or fails).")]
        public event OnConnectedHandler OnConnected;

        /// <summary>
        /// Every Fire method follows the same pattern. It does nothing when no handler is attached,
        /// fills the args with the engine's charset and the given values, and runs the handler
        /// directly or through InvokeEvent.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireConnected(int statusCode, string description)
        {
            if (OnConnected != null)
            {
                TsysterminalmgrConnectedEventArgs args = new TsysterminalmgrConnectedEventArgs();
                args.Charset = ((calvirix.rP)obj).Z();
                args._StatusCode = statusCode;
                args._Description = description;
                try
                {
                    // Marshals only when a context is set and the caller is not already on it.
                    // Otherwise the handler runs inline, which avoids waiting on a post to the
                    // current context.
                    if (invoker != null && invoker != SynchronizationContext.Current)
                    {
                        InvokeEvent(OnConnected, args);
                    }
                    else OnConnected(this, args);
                }
                catch (Exception ex)
                {
                    // A handler exception becomes a calvirix.ru with code -1 and a message naming
                    // the event. It is reported to OnError first, then passed to the engine's Q.
                    calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
                    ReportEventError(error);
                    ((calvirix.rP)obj).Q(error);
                }
            }
        }

        [Description("Fired when receiving a data packet from the transaction server.")]
        public event OnDataPacketInHandler OnDataPacketIn;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDataPacketIn(byte[] dataPacket)
        {
            if (OnDataPacketIn != null)
            {
                TsysterminalmgrDataPacketInEventArgs args = new TsysterminalmgrDataPacketInEventArgs();
                args.Charset = ((calvirix.rP)obj).Z();
                args._DataPacketB = dataPacket;
                try
                {
                    if (invoker != null && invoker != SynchronizationContext.Current)
                    {
                        InvokeEvent(OnDataPacketIn, args);
                    }
                    else OnDataPacketIn(this, args);
                }
                catch (Exception ex)
                {
                    calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
                    ReportEventError(error);
                    ((calvirix.rP)obj).Q(error);
                }
            }
        }

        [Description("Fired when sending a data packet to the transaction server.")]
        public event OnDataPacketOutHandler OnDataPacketOut;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDataPacketOut(byte[] dataPacket)
        {
            if (OnDataPacketOut != null)
            {
                TsysterminalmgrDataPacketOutEventArgs args = new TsysterminalmgrDataPacketOutEventArgs();
                args.Charset = ((calvirix.rP)obj).Z();
                args._DataPacketB = dataPacket;
                try
                {
                    if (invoker != null && invoker != SynchronizationContext.Current)
                    {
                        InvokeEvent(OnDataPacketOut, args);
                    }
                    else OnDataPacketOut(this, args);
                }
                catch (Exception ex)
                {
                    calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
                    ReportEventError(error);
                    ((calvirix.rP)obj).Q(error);
                }
            }
        }

        [Description("Fired when a connection is closed.")]
        public event OnDisconnectedHandler OnDisconnected;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDisconnected(int statusCode, string description)
        {
            if (OnDisconnected != null)
            {
                TsysterminalmgrDisconnectedEventArgs args = new TsysterminalmgrDisconnectedEventArgs();
                args.Charset = ((calvirix.rP)obj).Z();
                args._StatusCode = statusCode;
                args._Description = description;
                try
                {
                    if (invoker != null && invoker != SynchronizationContext.Current)
                    {
                        InvokeEvent(OnDisconnected, args);
                    }
                    else OnDisconnected(this, args);
                }
                catch (Exception ex)
                {
                    calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
                    ReportEventError(error);
                    ((calvirix.rP)obj).Q(error);
                }
            }
        }

        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description)
        {
            // Unlike the other Fire methods, the catch here skips ReportEventError. That call
            // would invoke the same OnError handlers that just threw.
            if (OnError != null)
            {
                TsysterminalmgrErrorEventArgs args = new TsysterminalmgrErrorEventArgs();
                args.Charset = ((calvirix.rP)obj).Z();
                args._ErrorCode = errorCode;
                args._Description = description;
                try
                {
                    if (invoker != null && invoker != SynchronizationContext.Current)
                    {
                        InvokeEvent(OnError, args);
                    }
                    else OnError(this, args);
                }
                catch (Exception ex)
                {
                    // The wrapped error goes only to the engine's Q, so a failing OnError handler
                    // is never re-raised through OnError.
                    calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
                    ((calvirix.rP)obj).Q(error);
                }
            }
        }

        [Description("Fired after the server presents its certificate to the client.")]
        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
        {
            if (OnSSLServerAuthentication != null)
            {
                // accept works as an in/out slot. accept[0] must exist, because it is read before
                // any handler runs and is overwritten with the handler's choice afterwards.
                TsysterminalmgrSSLServerAuthenticationEventArgs args = new TsysterminalmgrSSLServerAuthenticationEventArgs();
                args.Charset = ((calvirix.rP)obj).Z();
                args._CertEncodedB = certEncoded;
                args._CertSubject = certSubject;
                args._CertIssuer = certIssuer;
                args._Status = status;
                args._Accept = accept[0];
                try
                {
                    if (invoker != null && invoker != SynchronizationContext.Current)
                    {
                        InvokeEvent(OnSSLServerAuthentication, args);
                    }
                    else OnSSLServerAuthentication(this, args);
                }
                catch (Exception ex)
                {
                    calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
                    ReportEventError(error);
                    ((calvirix.rP)obj).Q(error);
                }
                // Written back even when the handler threw, so the caller sees whatever _Accept
                // held when the handler stopped. If no handler ran, it sees the original value.
                accept[0] = args._Accept;
            }
        }

        [Description("Shows the progress of the secure connection.")]
        public event OnSSLStatusHandler OnSSLStatus;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLStatus(string message)
        {
            if (OnSSLStatus != null)
            {
                TsysterminalmgrSSLStatusEventArgs args = new TsysterminalmgrSSLStatusEventArgs();
                args.Charset = ((calvirix.rP)obj).Z();
                args._Message = message;
                try
                {
                    if (invoker != null && invoker != SynchronizationContext.Current)
                    {
                        InvokeEvent(OnSSLStatus, args);
                    }
                    else OnSSLStatus(this, args);
                }
                catch (Exception ex)
                {
                    calvirix.ru error = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
                    ReportEventError(error);
                    ((calvirix.rP)obj).Q(error);
                }
            }
        }

        /// <summary>
        /// Raises OnError directly on the current thread, never through invoker. Charset is not set
        /// on these args. An exception from an OnError handler here leaves the calling catch block,
        /// so the Q call after it does not run.
        /// </summary>
        private void ReportEventError(calvirix.ru error)
        {
            if (OnError != null)
            {
                TsysterminalmgrErrorEventArgs args = new TsysterminalmgrErrorEventArgs();
                args._ErrorCode = error.u();
                args._Description = error.F();
                OnError(this, args);
            }
        }

        /// <summary>
        /// Despite its description, this takes any SynchronizationContext. Null restores inline
        /// event calls. The value is read again on every Fire call, so a change applies to the next
        /// event.
        /// </summary>
        [Browsable(true)]
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        [DefaultValue((string)null)]
        public SynchronizationContext InvokeThrough
        {
            get { return invoker; }
            set { invoker = value; }
        }

        /// <summary>
        /// Posts the handler to invoker, then blocks the firing thread until the handler completes.
        /// Its exception is rethrown here so the Fire method's catch handles it like an inline
        /// failure.
        /// </summary>
        private void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
        {
            // Holding syncObj for the whole wait means only one marshalled event runs at a time
            // for each component.
            lock (syncObj)
            {
                bool finished = false;
                Exception error = null;
                invoker.Post(new SendOrPostCallback(state =>
                {
                    try
                    {
                        onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
                    }
                    catch (Exception ex)
                    {
                        // DynamicInvoke wraps handler exceptions in TargetInvocationException. The
                        // inner exception is unwrapped so the Fire method sees and reports the
                        // handler's own error.
                        error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                    }
                    finally
                    {
                        finished = true;
                    }
                }), null);
                // Post returns at once, so this loop calls calvirix.rL.L with syncObj and 10 until
                // the posted callback's finally block sets finished.
                while (!finished)
                {
                    calvirix.rL.L(syncObj, 10);
                }
                if (error != null) throw error;
            }
        }

        /// <summary>
        /// Reads through the engine's R and writes through obj.I. It is hidden from the property
        /// grid and from designer serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        public object SyncRoot
        {
            get { return ((calvirix.rP)obj).R(); }
            set { obj.I(value); }
        }

        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("An alphanumeric code used during the POS device authentication process.")]
        [Browsable(true)]
        [Category("TSYSTerminalMgr")]
        public string AuthenticationCode
        {
            // Every simple property below follows this shape. It forwards to one engine getter or
            // setter and rethrows calvirix.ru as SyneLioTsysterminalmgrException with the original
            // as the inner error.
            get
            {
                try
                {
                    return obj.BI();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
            set
            {
                try
                {
                    obj.os(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
        }

        [DefaultValue("")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("TSYSTerminalMgr")]
        [Description("A random alphanumeric value returned by TSYS.")]
        public string GenKey
        {
            get
            {
                try
                {
                    return obj.bs();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
            set
            {
                try
                {
                    ((calvirix.Wnm)obj).Y(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
        }

        /// <summary>
        /// Stored in the engine as an int and cast back. Any int the engine returns is cast,
        /// including one with no named member.
        /// </summary>
        [DefaultValue(TsysterminalmgrIndustryTypes.sitRetail)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("TSYSTerminalMgr")]
        [Description("Code which indicates the industry the merchant is engaged in.")]
        public TsysterminalmgrIndustryTypes IndustryType
        {
            get
            {
                try
                {
                    return (TsysterminalmgrIndustryTypes)obj.bg();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
            set
            {
                try
                {
                    obj.s((int)value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [Description("Contains the merchant's setup information.")]
        [Category("TSYSTerminalMgr")]
        public TSYSMerchant Merchant
        {
            // Each get builds a new TSYSMerchant around the engine data, so two reads give
            // different wrapper objects. Null data gives null.
            get
            {
                try
                {
                    calvirix.WFi data = ((calvirix.Wnm)obj).u();
                    return data != null ? new TSYSMerchant(data) : null;
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
            // Passes the wrapped engine object from Unwrap to the engine. A null Merchant passes
            // null.
            set
            {
                try
                {
                    obj.V(value != null ? value.Unwrap() : null);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
        }

        /// <summary>
        /// Designer convention: the Merchant property is written to designer code only when this
        /// returns true, meaning when the getter yields a non-null value. An engine error in the
        /// getter surfaces here as SyneLioTsysterminalmgrException.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeMerchant()
        {
            return Merchant != null;
        }

        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [Category("TSYSTerminalMgr")]
        [Description("Contains the response to an authorization request.")]
        public TSYSResponse Response
        {
            // Read-only. It wraps the engine data each time, or returns null when the engine has
            // none.
            get
            {
                try
                {
                    calvirix.WFZ data = obj.getParsingConstants();
                    return data != null ? new TSYSResponse(data) : null;
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
        }

        /// <summary>
        /// Always false, so the response is never written to designer code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeResponse()
        {
            return false;
        }

        [Browsable(true)]
        [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("TSYSTerminalMgr")]
        public Certificate SSLAcceptServerCert
        {
            // Like Merchant, the three Certificate properties wrap engine data on get and Unwrap
            // on set, with null mapped to null both ways.
            get
            {
                try
                {
                    calvirix.mX data = obj.Ce();
                    return data != null ? new Certificate(data) : null;
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
            set
            {
                try
                {
                    obj.vB(value != null ? value.Unwrap() : null);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
        }

        /// <summary>
        /// Serialized only when an accepted server certificate is set. The same rule applies to
        /// SSLCert below.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLAcceptServerCert()
        {
            return SSLAcceptServerCert != null;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [Description("The certificate to be used during SSL negotiation.")]
        [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Category("TSYSTerminalMgr")]
        public Certificate SSLCert
        {
            get
            {
                try
                {
                    calvirix.mX data = obj.CI();
                    return data != null ? new Certificate(data) : null;
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
            set
            {
                try
                {
                    obj.vM(value != null ? value.Unwrap() : null);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLCert()
        {
            return SSLCert != null;
        }

        [DefaultValue(TsysterminalmgrSSLProviders.sslpAutomatic)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("TSYSTerminalMgr")]
        [Description("This specifies the SSL/TLS implementation to use.")]
        public TsysterminalmgrSSLProviders SSLProvider
        {
            get
            {
                try
                {
                    return (TsysterminalmgrSSLProviders)obj.CJ();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
            set
            {
                try
                {
                    obj.vF((int)value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
        }

        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [Category("TSYSTerminalMgr")]
        [Description("The server certificate for the last established connection.")]
        public Certificate SSLServerCert
        {
            get
            {
                try
                {
                    calvirix.mX data = obj.CU();
                    return data != null ? new Certificate(data) : null;
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
        }

        /// <summary>
        /// Always false. SSLServerCert only has a value after a connection, so it is not written to
        /// designer code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLServerCert()
        {
            return false;
        }

        [DefaultValue(30)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("A timeout for the component.")]
        [Category("TSYSTerminalMgr")]
        public int Timeout
        {
            // Read through the engine's ty view and written through obj.z, the same setter the
            // constructor uses to set 30.
            get
            {
                try
                {
                    return ((calvirix.ty)obj).B();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
            set
            {
                try
                {
                    obj.z(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Sequence number of this transaction.")]
        [DefaultValue(0)]
        [Category("TSYSTerminalMgr")]
        public int TransactionNumber
        {
            get
            {
                try
                {
                    return obj.bi();
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
            // Written through the engine's Wnm view, the same call the constructor uses to set 0.
            set
            {
                try
                {
                    ((calvirix.Wnm)obj).E(value);
                }
                catch (calvirix.ru ex)
                {
                    throw new SyneLioTsysterminalmgrException(ex);
                }
            }
        }

        /// <summary>
        /// Each public operation checks the runtime key first. Engine errors then come back wrapped
        /// in SyneLioTsysterminalmgrException so callers handle only the public exception type.
        /// </summary>
        public void AuthenticateDevice()
        {
            RTKCheck();
            try
            {
                obj.Open();
            }
            catch (calvirix.ru ex)
            {
                throw new SyneLioTsysterminalmgrException(ex);
            }
        }

        /// <summary>
        /// Four exact, case-sensitive keys are answered before RTKCheck, so they work even without
        /// a runtime key. Every other string goes to the engine's j after the key check.
        /// </summary>
        public string Config(string configurationString)
        {
            // "NodeID" comes from calvirix.tW.n. The build and version keys return fixed strings.
            // "LicenseInfo" comes from calvirix.nt.F using the current rtk.
            if (configurationString == "NodeID") return calvirix.tW.n();
            else if (configurationString == "BuildInfo") return "16.0.8479";
            else if (configurationString == "MajorVersion") return "16";
            else if (configurationString == "LicenseInfo") return calvirix.nt.F(73, typeof(Tsysterminalmgr), rtk, "");

            // Matches a setting such as "  usefipscompliantapi=true": leading spaces are trimmed,
            // the prefix test ignores case, and '=' must appear after the first character. Bare
            // "UseFIPSCompliantAPI" has no '=' and skips this call.
            if (configurationString != null
                && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase)
                && configurationString.IndexOf('=') > 0)
            {
                // Runs before RTKCheck, so calvirix.nt.U receives rtk ahead of the first key
                // check.
                calvirix.nt.U(rtk);
            }
            // Null passes every test above without matching, reaches this point, and is forwarded
            // to the engine's j.
            RTKCheck();
            try
            {
                return obj.j(configurationString);
            }
            catch (calvirix.ru ex)
            {
                throw new SyneLioTsysterminalmgrException(ex);
            }
        }

        /// <summary>
        /// Calls the engine's Close after the key check. Engine errors come back wrapped the same
        /// way as in AuthenticateDevice.
        /// </summary>
        public void DeactivateDevice()
        {
            RTKCheck();
            try
            {
                obj.Close();
            }
            catch (calvirix.ru ex)
            {
                throw new SyneLioTsysterminalmgrException(ex);
            }
        }

        /// <summary>
        /// Calls the engine's parameterless j, which is a different overload from the one Config
        /// uses.
        /// </summary>
        public void Interrupt()
        {
            RTKCheck();
            try
            {
                obj.j();
            }
            catch (calvirix.ru ex)
            {
                throw new SyneLioTsysterminalmgrException(ex);
            }
        }

        /// <summary>
        /// Calls the engine's parameterless z, not the z(int) overload the Timeout setter uses.
        /// </summary>
        public void Reset()
        {
            RTKCheck();
            try
            {
                obj.z();
            }
            catch (calvirix.ru ex)
            {
                throw new SyneLioTsysterminalmgrException(ex);
            }
        }
    }
}
