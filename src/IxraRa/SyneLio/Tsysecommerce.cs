/*
 * Presents a designer-friendly Component whose properties, operations and events all go through
 * one calvirix.WnX instance held in obj, and rethrows its calvirix.ru errors as
 * SyneLioTsysecommerceException. The constructor seeds obj with starting values through the same
 * setters the public properties use, then takes one of three licensing paths depending on whether
 * a runtime key was passed and whether an HTTP context is found. Operations call RTKCheck before
 * calling into obj, so the key check runs on first use. The public but hidden Fire methods build
 * event arguments, call subscribers directly or through the InvokeThrough SynchronizationContext,
 * and route handler exceptions to OnError and to obj. Dispose releases the license object and obj.
 */
using System;
using System.ComponentModel;
using System.Threading;

using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Linq;

using calvirix;

namespace IxraRa.SyneLio {
    // The Tsysecommerce class

    /// <summary>
    /// Class provides fast and simple interface to the TSYS Commercial Gateway APIs.
    ///
    /// Class provides fast and simple interface to TSYS Commercial Gateway services, and is so dead simple that almost any payment application may embrace the power of TSYS ECommerce.
    /// </summary>
    [DefaultEvent("OnSSLStatus")]
    [LicenseProvider(typeof(TsysecommerceExtraValues))]
    public class Tsysecommerce : System.ComponentModel.Component , calvirix.WEn, calvirix.vi {
        /// <summary>
        /// Static token for LicenseManager.LockContext and UnlockContext in the constructor.
        /// Because it is static, every instance passes the same object, so the UnlockContext in the
        /// finally always matches the LockContext taken just before it.
        /// </summary>
        private static readonly object licenseManagerLock = new object();

	/// <summary>
	/// Read only by GetHttpContext; a non-null value is returned without calling
	/// GetHttpContextBase.
	/// </summary>
	private static object   httpCtx = null;
        /// <summary>
        /// The one calvirix.WnX instance behind every property, operation and event charset. It is
        /// built with this component and syncObj, and disposed in MyDispose. Several members reach
        /// it through casts to calvirix.Wnm, rP or ty, which select interface members whose names
        /// collide with WnX's own: Timeout reads ((ty)obj).B() while Card reads obj.B(), and the
        /// event charset comes from ((rP)obj).Z() while CustomerZip reads obj.Z().
        /// </summary>
        private calvirix.WnX obj;
        /// <summary>
        /// Created in the constructor and handed to WnX. InvokeEvent locks on it too, so marshaled
        /// event dispatches from this instance run one at a time.
        /// </summary>
        private object syncObj;
        /// <summary>
        /// Runtime key. It is set from the constructor argument or RuntimeLicense, filled in lazily
        /// by the RuntimeLicense getter, passed to calvirix.nt.l by RTKCheck, and passed to nt.F
        /// and nt.U by Config.
        /// </summary>
        private string rtk;

        /// <summary>
        /// License returned by LicenseManager.Validate on the constructor's plain path. It stays
        /// null on the runtime-key and HTTP-context paths. MyDispose disposes it and clears it.
        /// </summary>
        private System.ComponentModel.License lob;

        /// <summary>
        /// Any exception during the lookup becomes null, so the constructor treats a failed lookup
        /// as having no HTTP context and falls through to the plain Validate path.
        /// </summary>
        private static object GetHttpContext() {
            try {
                return httpCtx ?? GetHttpContextBase();
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Returns null as written, so GetHttpContext yields a non-null value only when httpCtx has
        /// been set.
        /// </summary>
        private static object GetHttpContextBase(){
  	  return null;
	}

        /// <summary>
        /// Each of the three short constructors chains to the two-argument one. A null container
        /// skips registration, and a null key selects LicenseManager validation instead of
        /// RTKCheck.
        /// </summary>
        public Tsysecommerce() : this(null, null) {}
        public Tsysecommerce(string rtk) : this(null, rtk) {}
        public Tsysecommerce(System.ComponentModel.IContainer container) : this(container, null) {}
        /// <summary>
        /// Set to true only after calvirix.nt.l returns. If that call throws, the flag stays false
        /// and the next operation repeats the check.
        /// </summary>
        private bool rtk_pass = false;
        /// <summary>
        /// Registration with the container comes first, so it has already happened when the
        /// licensing steps below run, including when they throw out of the constructor.
        /// </summary>
        public Tsysecommerce(System.ComponentModel.IContainer container, string rtk) {
            if (container != null) container.Add(this);
            try {
                // Must be created before WnX, because it is passed to the WnX constructor.
                syncObj = new object();
                obj = new calvirix.WnX(this, syncObj);
                obj.V("SyneLio");
                // 8479 is the same build number that About and Config("BuildInfo") report.
                obj.E("8479");
                // From here on the calls use the property setters: w("") as CustomerAddress, R("")
                // as CustomerZip, bs(0) as GoodsIndicator, vF(0) as SSLProvider, z(30) as Timeout,
                // Y("") as TransactionAmount, Wnm.E(0) as TransactionNumber and n(0) as
                // TransactionType. The 30, the empty strings and TransactionNumber's 0 equal those
                // properties' DefaultValue attributes. A calvirix.ru thrown anywhere in this block
                // is swallowed, and the constructor continues with whatever was already set.
                obj.w("");
                obj.R("");
                obj.bs(0);
                obj.vF(0);
                obj.z(30);
                obj.Y("");
                ((calvirix.Wnm)obj).E(0);
                obj.n(0);
            } catch(calvirix.ru e) {
            }

            // Any non-null key takes this path, even an empty string. The key is stored before
            // RTKCheck because RTKCheck reads the rtk field, not the argument.
            if (rtk != null) {
                this.rtk = rtk;
                RTKCheck();
            } else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
                // Swaps in an nb license context for a single Validate call. The lock on
                // typeof(LicenseManager) and the LockContext call keep other code from changing
                // CurrentContext in the meantime. Any validation exception is swallowed and the
                // returned license is not kept, so lob stays null on this path.
                lock(typeof (System.ComponentModel.LicenseManager)) {
                    System.ComponentModel.LicenseContext prev_ctx = System.ComponentModel.LicenseManager.CurrentContext;
                    try {
                        // Set before LockContext, because LicenseManager refuses to change
                        // CurrentContext while it is locked.
                        System.ComponentModel.LicenseManager.CurrentContext = new nb();
                        System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
                        System.ComponentModel.LicenseManager.Validate(typeof(Tsysecommerce), this);
                    }
                    catch (Exception) {
                    }
                    finally {
                        // Unlocking must come before the restore below, for the same reason: a
                        // locked CurrentContext cannot be reassigned. The finally ensures both
                        // happen even when Validate throws.
                        System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
                        System.ComponentModel.LicenseManager.CurrentContext = prev_ctx;
                    }
                }
            } else {
                // LicenseManager.Validate throws LicenseException when no valid license is
                // granted, and that exception leaves the constructor. Otherwise the returned
                // License is kept until MyDispose.
                lob = System.ComponentModel.LicenseManager.Validate(typeof(Tsysecommerce), this);
            }
        }

        // ----- Design-time properties -----

        /// <summary>
        /// Information about the component. Click to visit the product web page.
        /// </summary>
        [Description("Information about the component. Click to visit the product web page.")]
        [ParenthesizePropertyName(true)]
        [DefaultValue("Fabrikam SDK 2016 - www.fabrikam.example")]
        [Editor("IxraRa.SyneLio.AboutTsysecommerceTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public String About {
            // Fixed text; it does not come from obj.
            get { return "Fabrikam SDK 2016 [Build 8479]"; }
            // Ignores the value, so the designer can treat About as writable without anything
            // changing.
            set {}
        }

        /// <summary>
        /// Runtime license key (derived automatically from the development license).
        /// </summary>
        [DefaultValue("")]
        [Category("TSYSECommerce")]
        [Description("Runtime license key (derived automatically from the development license).")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public String RuntimeLicense {
            // Returns the cached key when it is non-empty. Otherwise it asks calvirix.nt.h and
            // stores the result, so the next read can skip the call. Exceptions are swallowed, and
            // a null result is returned as "".
            get {
                if (rtk != null && rtk.Length > 0) return rtk;
                else {
                    try { int eh = 0; rtk = calvirix.nt.h(64, typeof(Tsysecommerce), ref eh); }
                    catch (Exception ex) { }
                    return rtk != null ? rtk : ""; 
                }
            }
            // Null or "" leaves the key unchanged. "-" is non-empty, so it is stored first and
            // then cleared to null by the second test. Assigning "-" therefore forgets the key,
            // and the next get goes back to calvirix.nt.h.
            set {if (value != null && value.Length > 0) { rtk = value; } if (value == "-") rtk = null; }
        }



        /// <summary>
        /// Checks rtk as it stands at the first call. After a successful check, rtk_pass
        /// short-circuits, so a later change to RuntimeLicense is not checked again on this
        /// instance.
        /// </summary>
        private void RTKCheck() {
            if (!rtk_pass) { calvirix.nt.l(64, typeof(Tsysecommerce), rtk); rtk_pass = true; }
        }

        /// <summary>
        /// Clears lob after disposing it, so a repeated call skips it; obj is disposed but the
        /// field keeps its reference.
        /// </summary>
        private void MyDispose() {
            if (lob != null) {
                lob.Dispose();
                lob = null;
            }
            if (obj != null) obj.Dispose();
        }

        /// <summary>
        /// Dispose the component.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // base.Dispose sits in finally, so the Component still removes itself from its site's
            // container and raises Disposed even if releasing lob or obj throws.
            try {
                MyDispose(); 
            } finally { base.Dispose(disposing); }
        }

        /// <summary>
        /// Delegate for Connected events.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An instance of TsysecommerceConnectedEventArgs.</param>
        public delegate void OnConnectedHandler(object sender, TsysecommerceConnectedEventArgs e);

        /// <summary>
        /// Backing delegate for OnConnected. FireConnected reads it, and the custom accessors below
        /// are the only code that writes it.
        /// </summary>
        private OnConnectedHandler aOnConnected;
        /// <summary>
        /// Fired immediately after a connection completes (or fails).
        /// </summary>
        [Description("Fired immediately after a connection completes (or fails).")]
        public event OnConnectedHandler OnConnected {
            // Lock-free subscription: read the current delegate, build the combined copy, and
            // publish it with CompareExchange only if the field still holds what was read. If
            // another thread swapped the field in between, CompareExchange returns that newer
            // value, the comparison fails, and the loop retries from it, so concurrent add and
            // remove calls never lose a subscriber. All the event accessors in this class use the
            // same loop.
            add { OnConnectedHandler aOnConnected_wr;
                  OnConnectedHandler tmp;
                  do {
                    aOnConnected_wr = aOnConnected;
                    OnConnectedHandler new_value = (OnConnectedHandler)System.Delegate.Combine(aOnConnected_wr, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref aOnConnected, new_value, aOnConnected_wr);
                  } while (tmp != aOnConnected_wr);
            }
            // Delegate.Remove returns null once the last handler is removed, and the Fire method's
            // null test then skips building args at all.
            remove { OnConnectedHandler aOnConnected_wr;
                  OnConnectedHandler tmp;
                  do {
                    aOnConnected_wr = aOnConnected;
                    OnConnectedHandler new_value = (OnConnectedHandler)System.Delegate.Remove(aOnConnected_wr, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref aOnConnected, new_value, aOnConnected_wr);
                  } while (tmp != aOnConnected_wr);
            }
        }

        /// <summary>
        /// This event is fired immediately after a connection completes (or fails).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireConnected(int statusCode, string description) {
            // With no subscriber this does nothing. Otherwise the handler runs on the
            // InvokeThrough context when one is set and differs from the current one, and directly
            // on the calling thread otherwise.
            if(aOnConnected != null) {
                TsysecommerceConnectedEventArgs e = new TsysecommerceConnectedEventArgs();
                // The charset comes from the rP interface's Z, which is not the obj.Z() behind
                // CustomerZip.
                e.Charset = ((calvirix.rP)obj).Z();
                e._StatusCode = statusCode;
                e._Description = description;
                try {
                    // Handlers are called directly when invoker is already the current context. On
                    // a single-threaded context such as a UI thread, InvokeEvent would post work
                    // to that thread and then block it while waiting, so the posted work could
                    // never run.
                    if (invoker != null && invoker != SynchronizationContext.Current) {
                        InvokeEvent(aOnConnected, e);
                    }
                    else
                        aOnConnected(this, e);
                } catch (Exception ex) {
                    // A handler exception, whether thrown here or rethrown by InvokeEvent, is
                    // wrapped with code -1 and a message naming the event. It is raised through
                    // OnError and passed to ((rP)obj).Q instead of escaping to the caller of
                    // FireConnected.
                    calvirix.ru ecx = new calvirix.ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
                    ReportEventError(ecx);
                    ((calvirix.rP)obj).Q(ecx);
                }
            }
        }

        /// <summary>
        /// Delegate for DataPacketIn events.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An instance of TsysecommerceDataPacketInEventArgs.</param>
        public delegate void OnDataPacketInHandler(object sender, TsysecommerceDataPacketInEventArgs e);

        /// <summary>
        /// Backing delegate for OnDataPacketIn, updated only by the CompareExchange accessors
        /// below.
        /// </summary>
        private OnDataPacketInHandler aOnDataPacketIn;
        /// <summary>
        /// Fired when receiving a data packet from the transaction server.
        /// </summary>
        [Description("Fired when receiving a data packet from the transaction server.")]
        public event OnDataPacketInHandler OnDataPacketIn {
            add { OnDataPacketInHandler aOnDataPacketIn_wr;
                  OnDataPacketInHandler tmp;
                  do {
                    aOnDataPacketIn_wr = aOnDataPacketIn;
                    OnDataPacketInHandler new_value = (OnDataPacketInHandler)System.Delegate.Combine(aOnDataPacketIn_wr, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref aOnDataPacketIn, new_value, aOnDataPacketIn_wr);
                  } while (tmp != aOnDataPacketIn_wr);
            }
            remove { OnDataPacketInHandler aOnDataPacketIn_wr;
                  OnDataPacketInHandler tmp;
                  do {
                    aOnDataPacketIn_wr = aOnDataPacketIn;
                    OnDataPacketInHandler new_value = (OnDataPacketInHandler)System.Delegate.Remove(aOnDataPacketIn_wr, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref aOnDataPacketIn, new_value, aOnDataPacketIn_wr);
                  } while (tmp != aOnDataPacketIn_wr);
            }
        }

        /// <summary>
        /// This event is fired when receiving a data packet from the transaction server.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDataPacketIn(byte[] dataPacket) {
            // Same flow as FireConnected. The byte array is handed to the args as received, and
            // the args are built only when a subscriber exists.
            if(aOnDataPacketIn != null) {
                TsysecommerceDataPacketInEventArgs e = new TsysecommerceDataPacketInEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                e._DataPacketB = dataPacket;
                try {
                    if (invoker != null && invoker != SynchronizationContext.Current) {
                        InvokeEvent(aOnDataPacketIn, e);
                    }
                    else
                        aOnDataPacketIn(this, e);
                } catch (Exception ex) {
                    // Code -1 marks the failure as coming from a handler rather than from obj.
                    // ReportEventError carries that code and the message into OnError's arguments.
                    calvirix.ru ecx = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
                    ReportEventError(ecx);
                    ((calvirix.rP)obj).Q(ecx);
                }
            }
        }

        /// <summary>
        /// Delegate for DataPacketOut events.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An instance of TsysecommerceDataPacketOutEventArgs.</param>
        public delegate void OnDataPacketOutHandler(object sender, TsysecommerceDataPacketOutEventArgs e);

        /// <summary>
        /// Backing delegate for OnDataPacketOut; FireDataPacketOut reads it, and only the accessors
        /// below write it.
        /// </summary>
        private OnDataPacketOutHandler aOnDataPacketOut;
        /// <summary>
        /// Fired when sending a data packet to the transaction server.
        /// </summary>
        [Description("Fired when sending a data packet to the transaction server.")]
        public event OnDataPacketOutHandler OnDataPacketOut {
            add { OnDataPacketOutHandler aOnDataPacketOut_wr;
                  OnDataPacketOutHandler tmp;
                  do {
                    aOnDataPacketOut_wr = aOnDataPacketOut;
                    OnDataPacketOutHandler new_value = (OnDataPacketOutHandler)System.Delegate.Combine(aOnDataPacketOut_wr, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref aOnDataPacketOut, new_value, aOnDataPacketOut_wr);
                  } while (tmp != aOnDataPacketOut_wr);
            }
            remove { OnDataPacketOutHandler aOnDataPacketOut_wr;
                  OnDataPacketOutHandler tmp;
                  do {
                    aOnDataPacketOut_wr = aOnDataPacketOut;
                    OnDataPacketOutHandler new_value = (OnDataPacketOutHandler)System.Delegate.Remove(aOnDataPacketOut_wr, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref aOnDataPacketOut, new_value, aOnDataPacketOut_wr);
                  } while (tmp != aOnDataPacketOut_wr);
            }
        }

        /// <summary>
        /// This event is fired when sending a data packet to the transaction server.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDataPacketOut(byte[] dataPacket) {
            // Mirrors FireDataPacketIn for the outgoing direction, using a
            // TsysecommerceDataPacketOutEventArgs.
            if(aOnDataPacketOut != null) {
                TsysecommerceDataPacketOutEventArgs e = new TsysecommerceDataPacketOutEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                e._DataPacketB = dataPacket;
                try {
                    if (invoker != null && invoker != SynchronizationContext.Current) {
                        InvokeEvent(aOnDataPacketOut, e);
                    }
                    else
                        aOnDataPacketOut(this, e);
                } catch (Exception ex) {
                    calvirix.ru ecx = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
                    ReportEventError(ecx);
                    ((calvirix.rP)obj).Q(ecx);
                }
            }
        }

        /// <summary>
        /// Delegate for Disconnected events.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An instance of TsysecommerceDisconnectedEventArgs.</param>
        public delegate void OnDisconnectedHandler(object sender, TsysecommerceDisconnectedEventArgs e);

        /// <summary>
        /// Backing delegate for OnDisconnected.
        /// </summary>
        private OnDisconnectedHandler aOnDisconnected;
        /// <summary>
        /// Fired when a connection is closed.
        /// </summary>
        [Description("Fired when a connection is closed.")]
        public event OnDisconnectedHandler OnDisconnected {
            add { OnDisconnectedHandler aOnDisconnected_wr;
                  OnDisconnectedHandler tmp;
                  do {
                    aOnDisconnected_wr = aOnDisconnected;
                    OnDisconnectedHandler new_value = (OnDisconnectedHandler)System.Delegate.Combine(aOnDisconnected_wr, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref aOnDisconnected, new_value, aOnDisconnected_wr);
                  } while (tmp != aOnDisconnected_wr);
            }
            remove { OnDisconnectedHandler aOnDisconnected_wr;
                  OnDisconnectedHandler tmp;
                  do {
                    aOnDisconnected_wr = aOnDisconnected;
                    OnDisconnectedHandler new_value = (OnDisconnectedHandler)System.Delegate.Remove(aOnDisconnected_wr, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref aOnDisconnected, new_value, aOnDisconnected_wr);
                  } while (tmp != aOnDisconnected_wr);
            }
        }

        /// <summary>
        /// This event is fired when a connection is closed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDisconnected(int statusCode, string description) {
            // Takes the same status-code and description pair as FireConnected, but fills a
            // TsysecommerceDisconnectedEventArgs.
            if(aOnDisconnected != null) {
                TsysecommerceDisconnectedEventArgs e = new TsysecommerceDisconnectedEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                e._StatusCode = statusCode;
                e._Description = description;
                try {
                    if (invoker != null && invoker != SynchronizationContext.Current) {
                        InvokeEvent(aOnDisconnected, e);
                    }
                    else
                        aOnDisconnected(this, e);
                } catch (Exception ex) {
                    calvirix.ru ecx = new calvirix.ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
                    ReportEventError(ecx);
                    ((calvirix.rP)obj).Q(ecx);
                }
            }
        }

        /// <summary>
        /// Delegate for Error events.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An instance of TsysecommerceErrorEventArgs.</param>
        public delegate void OnErrorHandler(object sender, TsysecommerceErrorEventArgs e);

        /// <summary>
        /// Backing delegate for OnError. Besides FireError, ReportEventError calls it directly when
        /// any other event's handler throws.
        /// </summary>
        private OnErrorHandler aOnError;
        /// <summary>
        /// Information about errors during data delivery.
        /// </summary>
        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError {
            add { OnErrorHandler aOnError_wr;
                  OnErrorHandler tmp;
                  do {
                    aOnError_wr = aOnError;
                    OnErrorHandler new_value = (OnErrorHandler)System.Delegate.Combine(aOnError_wr, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref aOnError, new_value, aOnError_wr);
                  } while (tmp != aOnError_wr);
            }
            remove { OnErrorHandler aOnError_wr;
                  OnErrorHandler tmp;
                  do {
                    aOnError_wr = aOnError;
                    OnErrorHandler new_value = (OnErrorHandler)System.Delegate.Remove(aOnError_wr, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref aOnError, new_value, aOnError_wr);
                  } while (tmp != aOnError_wr);
            }
        }

        /// <summary>
        /// This event is fired when information about errors during data delivery are available.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description) {
            // Carries an error code rather than a status code. Otherwise it follows the same
            // dispatch path as the other Fire methods.
            if(aOnError != null) {
                TsysecommerceErrorEventArgs e = new TsysecommerceErrorEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                e._ErrorCode = errorCode;
                e._Description = description;
                try {
                    if (invoker != null && invoker != SynchronizationContext.Current) {
                        InvokeEvent(aOnError, e);
                    }
                    else
                        aOnError(this, e);
                } catch (Exception ex) {
                    // Unlike the other Fire methods, this catch does not call ReportEventError,
                    // which would call the same OnError handlers that just threw; the wrapped
                    // error goes only to rP.Q.
                    calvirix.ru ecx = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
                    ((calvirix.rP)obj).Q(ecx);
                }
            }
        }

        /// <summary>
        /// Delegate for Response events.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An instance of TsysecommerceResponseEventArgs.</param>
        public delegate void OnResponseHandler(object sender, TsysecommerceResponseEventArgs e);

        /// <summary>
        /// Backing delegate for OnResponse.
        /// </summary>
        private OnResponseHandler aOnResponse;
        /// <summary>
        /// Used with Interleaved Transaction Mode.
        /// </summary>
        [Description("Used with Interleaved Transaction Mode.")]
        public event OnResponseHandler OnResponse {
            add { OnResponseHandler aOnResponse_wr;
                  OnResponseHandler tmp;
                  do {
                    aOnResponse_wr = aOnResponse;
                    OnResponseHandler new_value = (OnResponseHandler)System.Delegate.Combine(aOnResponse_wr, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref aOnResponse, new_value, aOnResponse_wr);
                  } while (tmp != aOnResponse_wr);
            }
            remove { OnResponseHandler aOnResponse_wr;
                  OnResponseHandler tmp;
                  do {
                    aOnResponse_wr = aOnResponse;
                    OnResponseHandler new_value = (OnResponseHandler)System.Delegate.Remove(aOnResponse_wr, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref aOnResponse, new_value, aOnResponse_wr);
                  } while (tmp != aOnResponse_wr);
            }
        }

        /// <summary>
        /// Used for Interleaved Transaction Mode only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireResponse(string transactionId, string responseCode, string responseText, string responseApprovalCode) {
            // Forwards four strings (transaction id, response code, text and approval code) to the
            // args; a null string passes through as it is.
            if(aOnResponse != null) {
                TsysecommerceResponseEventArgs e = new TsysecommerceResponseEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                e._TransactionId = transactionId;
                e._ResponseCode = responseCode;
                e._ResponseText = responseText;
                e._ResponseApprovalCode = responseApprovalCode;
                try {
                    if (invoker != null && invoker != SynchronizationContext.Current) {
                        InvokeEvent(aOnResponse, e);
                    }
                    else
                        aOnResponse(this, e);
                } catch (Exception ex) {
                    calvirix.ru ecx = new calvirix.ru(ex, -1, "An unhandled error occurred in the Response event handler: " + ex.Message);
                    ReportEventError(ecx);
                    ((calvirix.rP)obj).Q(ecx);
                }
            }
        }

        /// <summary>
        /// Delegate for SSLServerAuthentication events.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An instance of TsysecommerceSSLServerAuthenticationEventArgs.</param>
        public delegate void OnSSLServerAuthenticationHandler(object sender, TsysecommerceSSLServerAuthenticationEventArgs e);

        /// <summary>
        /// Backing delegate for OnSSLServerAuthentication.
        /// </summary>
        private OnSSLServerAuthenticationHandler aOnSSLServerAuthentication;
        /// <summary>
        /// Fired after the server presents its certificate to the client.
        /// </summary>
        [Description("Fired after the server presents its certificate to the client.")]
        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
            add { OnSSLServerAuthenticationHandler aOnSSLServerAuthentication_wr;
                  OnSSLServerAuthenticationHandler tmp;
                  do {
                    aOnSSLServerAuthentication_wr = aOnSSLServerAuthentication;
                    OnSSLServerAuthenticationHandler new_value = (OnSSLServerAuthenticationHandler)System.Delegate.Combine(aOnSSLServerAuthentication_wr, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref aOnSSLServerAuthentication, new_value, aOnSSLServerAuthentication_wr);
                  } while (tmp != aOnSSLServerAuthentication_wr);
            }
            remove { OnSSLServerAuthenticationHandler aOnSSLServerAuthentication_wr;
                  OnSSLServerAuthenticationHandler tmp;
                  do {
                    aOnSSLServerAuthentication_wr = aOnSSLServerAuthentication;
                    OnSSLServerAuthenticationHandler new_value = (OnSSLServerAuthenticationHandler)System.Delegate.Remove(aOnSSLServerAuthentication_wr, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref aOnSSLServerAuthentication, new_value, aOnSSLServerAuthentication_wr);
                  } while (tmp != aOnSSLServerAuthentication_wr);
            }
        }

        /// <summary>
        /// This event is fired after the server presents its certificate to the client.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
            // accept is an in/out flag carried in a one-element array, so it must hold at least
            // one element whenever a handler is subscribed. With no subscriber, accept[0] is
            // neither read nor written.
            if(aOnSSLServerAuthentication != null) {
                TsysecommerceSSLServerAuthenticationEventArgs e = new TsysecommerceSSLServerAuthenticationEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                e._CertEncodedB = certEncoded;
                e._CertSubject = certSubject;
                e._CertIssuer = certIssuer;
                e._Status = status;
                // The handler starts from the caller's current decision. For example, if accept[0]
                // is false and the handler sets Accept to true, the caller sees true once this
                // method returns.
                e._Accept = accept[0];
                try {
                    if (invoker != null && invoker != SynchronizationContext.Current) {
                        InvokeEvent(aOnSSLServerAuthentication, e);
                    }
                    else
                        aOnSSLServerAuthentication(this, e);
                } catch (Exception ex) {
                    calvirix.ru ecx = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
                    ReportEventError(ecx);
                    ((calvirix.rP)obj).Q(ecx);
                }
                // Written back after the try, so any change the handler made to Accept before it
                // threw still reaches the caller.
                accept[0] = e._Accept;
            }
        }

        /// <summary>
        /// Delegate for SSLStatus events.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An instance of TsysecommerceSSLStatusEventArgs.</param>
        public delegate void OnSSLStatusHandler(object sender, TsysecommerceSSLStatusEventArgs e);

        /// <summary>
        /// Backing delegate for OnSSLStatus, the event named in the class's DefaultEvent attribute.
        /// </summary>
        private OnSSLStatusHandler aOnSSLStatus;
        /// <summary>
        /// Shows the progress of the secure connection.
        /// </summary>
        [Description("Shows the progress of the secure connection.")]
        public event OnSSLStatusHandler OnSSLStatus {
            add { OnSSLStatusHandler aOnSSLStatus_wr;
                  OnSSLStatusHandler tmp;
                  do {
                    aOnSSLStatus_wr = aOnSSLStatus;
                    OnSSLStatusHandler new_value = (OnSSLStatusHandler)System.Delegate.Combine(aOnSSLStatus_wr, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref aOnSSLStatus, new_value, aOnSSLStatus_wr);
                  } while (tmp != aOnSSLStatus_wr);
            }
            remove { OnSSLStatusHandler aOnSSLStatus_wr;
                  OnSSLStatusHandler tmp;
                  do {
                    aOnSSLStatus_wr = aOnSSLStatus;
                    OnSSLStatusHandler new_value = (OnSSLStatusHandler)System.Delegate.Remove(aOnSSLStatus_wr, value);
                    tmp = System.Threading.Interlocked.CompareExchange(ref aOnSSLStatus, new_value, aOnSSLStatus_wr);
                  } while (tmp != aOnSSLStatus_wr);
            }
        }

        /// <summary>
        /// This event shows the progress of the secure connection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLStatus(string message) {
            // Carries a single message string; dispatch and error handling follow FireConnected.
            if(aOnSSLStatus != null) {
                TsysecommerceSSLStatusEventArgs e = new TsysecommerceSSLStatusEventArgs();
                e.Charset = ((calvirix.rP)obj).Z();
                e._Message = message;
                try {
                    if (invoker != null && invoker != SynchronizationContext.Current) {
                        InvokeEvent(aOnSSLStatus, e);
                    }
                    else
                        aOnSSLStatus(this, e);
                } catch (Exception ex) {
                    calvirix.ru ecx = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
                    ReportEventError(ecx);
                    ((calvirix.rP)obj).Q(ecx);
                }
            }
        }

        /// <summary>
        /// Calls OnError handlers synchronously on the current thread, not through InvokeThrough.
        /// The args take the code from ce.u() and the text from ce.F(), so handlers see -1 and the
        /// wrapping message built by the Fire method. With no OnError subscriber, nothing happens.
        /// </summary>
        private void ReportEventError(calvirix.ru ce) {
            if (aOnError != null) {
                TsysecommerceErrorEventArgs e = new TsysecommerceErrorEventArgs();
                e._ErrorCode = ce.u();
                e._Description = ce.F();
                aOnError(this, e);
            }
        }


        /// <summary>
        /// Null by default, which makes every Fire method call its handlers directly.
        /// </summary>
        private SynchronizationContext invoker = null;
        /// <summary>
        /// Post is asynchronous, so this method turns it into a blocking call. The posted delegate
        /// records any exception and sets finished in its finally block, and the calling thread
        /// waits for that. Holding syncObj for the whole call keeps a second marshaled dispatch
        /// from this instance from starting until the first one completes.
        /// </summary>
        private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
            lock (syncObj) {
                bool finished = false;
                Exception error = null;
                invoker.Post(delegate {
                    try {
                        // DynamicInvoke wraps any exception from the handler. That exception is
                        // rethrown on the thread that called
                        // InvokeEvent.
                        onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
                    }
                    catch (Exception ex) {
                        // Unwraps the TargetInvocationException that DynamicInvoke adds, so the
                        // Fire methods' catch blocks build their message from the handler's own
                        // exception.
                        error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                    }
                    finally {
                        finished = true;
                    }
                }, null);
                // The loop ends only after the posted delegate's finally sets finished, so the
                // wait lasts as long as the context takes to run it.
                while (!finished) {
                    rL.L(syncObj, 10);
                }
                // throw error raises the captured exception on this thread; its stack trace
                // restarts at this line.
                if (error != null) throw error;
            }
        }

        /// <summary>
        /// If set to a valid Control, all event calls are synchronized through it.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(true)]
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        public SynchronizationContext InvokeThrough {
            // Accepts any SynchronizationContext; setting null returns all Fire methods to direct
            // calls on the calling thread.
            get { return invoker; }
            set { invoker = value;}
        }

        /// <summary>
        /// Gets or sets an object that can be used to synchronize access to this component.
        /// </summary>
        [Browsable(false)]
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SyncRoot { 
            // Read through the rP interface's R; written through obj.I. This R is not the
            // obj.R(string) behind the CustomerZip setter.
            get { return ((calvirix.rP)obj).R(); } 
            set { obj.I(value); }
        }
        /// <summary>
        /// Contains the customer's credit card information.
        /// </summary>
        [Category("TSYSECommerce")]
        [Description("Contains the customer's credit card information.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CCCard Card {
            // Builds a new CCCard wrapper on each read, so two reads give different objects even
            // when nothing changed; returns null when obj.B() returns null.
            get {
                try {
                    calvirix.Wby val = obj.B();
                    return val != null ? new CCCard(val) : null;
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
            set {
                try {
                    // Null is passed through to obj.n as null. Otherwise Unwrap supplies the
                    // object that obj.n takes; this is the n overload taking a card, not the
                    // n(int) behind TransactionType.
                    obj.n(value != null ? value.Unwrap() : null);
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeCard() {
            // Designer serialization hook: Card is written only when non-null. It calls the
            // getter, so a getter exception surfaces here.
            return Card != null;
        }
        /// <summary>
        /// The customer's billing address.
        /// </summary>
        [DefaultValue("")]
        [Category("TSYSECommerce")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("The customer's billing address.")]
        [Browsable(true)]
        public string CustomerAddress {
            get {
                try {
                    // Read through obj.J() and written through obj.w(string), the same setter the
                    // constructor seeds with "".
                    return obj.J();
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
            set {
                try {
                    obj.w(value);
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
        }
        /// <summary>
        /// Customer's zip code (or postal code if outside of the USA).
        /// </summary>
        [DefaultValue("")]
        [Category("TSYSECommerce")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Customer's zip code (or postal code if outside of the USA).")]
        [Browsable(true)]
        public string CustomerZip {
            get {
                try {
                    // obj.Z() here is the plain WnX member, unlike the cast ((rP)obj).Z() that the
                    // Fire methods use for Charset.
                    return obj.Z();
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
            set {
                try {
                    obj.R(value);
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
        }
        /// <summary>
        /// Used to identify the type of goods purchased over the Internet.
        /// </summary>
        [DefaultValue(TsysecommerceGoodsIndicators.tgiNotUsed)]
        [Category("TSYSECommerce")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Used to identify the type of goods purchased over the Internet.")]
        [Browsable(true)]
        public TsysecommerceGoodsIndicators GoodsIndicator {
            get {
                try {
                    // The int from obj.vT() is cast to the enum without a range check; a number
                    // outside the defined members still yields an enum value.
                    return (TsysecommerceGoodsIndicators) obj.vT();
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
            set {
                try {
                    // The enum is cast to int and passed straight to obj.bs, so an undefined enum
                    // value is not rejected here.
                    obj.bs((int) value);
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
        }
        /// <summary>
        /// Contains the merchant's setup information.
        /// </summary>
        [Category("TSYSECommerce")]
        [Description("Contains the merchant's setup information.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true)]
        public TSYSMerchant Merchant {
            get {
                try {
                    // Read through the Wnm interface's u and written through obj.V, the same name
                    // the constructor calls with "SyneLio" but a different overload.
                    calvirix.WFi val = ((calvirix.Wnm)obj).u();
                    return val != null ? new TSYSMerchant(val) : null;
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
            set {
                try {
                    // Null clears the merchant in obj; otherwise Unwrap supplies the object passed
                    // in.
                    obj.V(value != null ? value.Unwrap() : null);
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeMerchant() {
            // Lets the designer serialize Merchant's contents only when the getter returns a
            // non-null value.
            return Merchant != null;
        }
        /// <summary>
        /// Contains the response to an authorization request.
        /// </summary>
        [Category("TSYSECommerce")]
        [Description("Contains the response to an authorization request.")]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true)]
        public TSYSResponse Response {
            get {
                try {
                    // Read-only property: no setter, and each read wraps obj.d() in a new
                    // TSYSResponse, or returns null.
                    calvirix.WFZ val = obj.d();
                    return val != null ? new TSYSResponse(val) : null;
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeResponse() {
            // Always false, so the designer never writes Response, which is read-only.
            return false;
        }
        /// <summary>
        /// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
        /// </summary>
        [Category("TSYSECommerce")]
        [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true)]
        [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public Certificate SSLAcceptServerCert {
            get {
                try {
                    // Read through obj.Ce() and written through obj.vB; null clears the accepted
                    // certificate.
                    calvirix.mX val = obj.Ce();
                    return val != null ? new Certificate(val) : null;
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
            set {
                try {
                    obj.vB(value != null ? value.Unwrap() : null);
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLAcceptServerCert() {
            // Designer hook: serialized only when a certificate is set.
            return SSLAcceptServerCert != null;
        }
        /// <summary>
        /// The certificate to be used during SSL negotiation.
        /// </summary>
        [Category("TSYSECommerce")]
        [Description("The certificate to be used during SSL negotiation.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true)]
        [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public Certificate SSLCert {
            get {
                try {
                    // Read through obj.CI() and written through obj.vM; each non-null read wraps
                    // the value in a new Certificate.
                    calvirix.mX val = obj.CI();
                    return val != null ? new Certificate(val) : null;
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
            set {
                try {
                    obj.vM(value != null ? value.Unwrap() : null);
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLCert() {
            // Designer hook: serialized only when SSLCert is non-null.
            return SSLCert != null;
        }
        /// <summary>
        /// This specifies the SSL/TLS implementation to use.
        /// </summary>
        [DefaultValue(TsysecommerceSSLProviders.sslpAutomatic)]
        [Category("TSYSECommerce")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("This specifies the SSL/TLS implementation to use.")]
        [Browsable(true)]
        public TsysecommerceSSLProviders SSLProvider {
            get {
                try {
                    // Converts between the enum and int the same way GoodsIndicator does, with no
                    // range check. The setter's vF(int) is a different overload from the vF() that
                    // TransactionAmount reads.
                    return (TsysecommerceSSLProviders) obj.CJ();
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
            set {
                try {
                    obj.vF((int) value);
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
        }
        /// <summary>
        /// The server certificate for the last established connection.
        /// </summary>
        [Category("TSYSECommerce")]
        [Description("The server certificate for the last established connection.")]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true)]
        public Certificate SSLServerCert {
            get {
                try {
                    // Read-only; wraps obj.CU() in a new Certificate on each read.
                    calvirix.mX val = obj.CU();
                    return val != null ? new Certificate(val) : null;
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLServerCert() {
            // Always false, so the designer never writes the server certificate.
            return false;
        }
        /// <summary>
        /// A timeout for the component.
        /// </summary>
        [DefaultValue(30)]
        [Category("TSYSECommerce")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("A timeout for the component.")]
        [Browsable(true)]
        public int Timeout {
            get {
                try {
                    // The cast to calvirix.ty selects that interface's B, not the card-returning
                    // obj.B(). The setter uses obj.z(int), the same call that sets the 30 seeded
                    // in the constructor.
                    return ((calvirix.ty) obj).B();
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
            set {
                try {
                    obj.z(value);
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
        }
        /// <summary>
        /// Purchase amount to be authorized.
        /// </summary>
        [DefaultValue("")]
        [Category("TSYSECommerce")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Purchase amount to be authorized.")]
        [Browsable(true)]
        public string TransactionAmount {
            get {
                try {
                    // A string, not a number; read through the parameterless obj.vF() and written
                    // through obj.Y, which the constructor seeds with "".
                    return obj.vF();
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
            set {
                try {
                    obj.Y(value);
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
        }
        /// <summary>
        /// Sequence number of this transaction.
        /// </summary>
        [DefaultValue(0)]
        [Category("TSYSECommerce")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Sequence number of this transaction.")]
        [Browsable(true)]
        public int TransactionNumber {
            get {
                try {
                    // Read through obj.bi(). The setter goes through the Wnm interface's E(int),
                    // not the obj.E(string) the constructor calls with "8479".
                    return obj.bi();
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
            set {
                try {
                    ((calvirix.Wnm)obj).E(value);
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
        }

        /// <summary>
        /// Specifies the type of transaction to process.
        /// </summary>
        [DefaultValue(TsysecommerceTransactionTypes.dmtECommerce)]
        [Category("TSYSECommerce")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Specifies the type of transaction to process.")]
        [Browsable(true)]
        public TsysecommerceTransactionTypes TransactionType  {
            get {
                try {
                    // The parameterless obj.w() is read here, while the w(string) overload is the
                    // CustomerAddress setter; the int result is cast to the enum without checking.
                    return (TsysecommerceTransactionTypes) obj.w();
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
            set {
                try {
                    // Writes through the n(int) overload, the same call as the constructor's n(0).
                    obj.n((int) value);
                }
                catch(calvirix.ru e)
                {
                    throw new SyneLioTsysecommerceException(e);
                }
            }
        }

        /// <summary>
        /// Authenticates the card information provided in the Card class.
        /// </summary>
        public void AuthenticateCard() {
            // Every public operation checks the license first, and that check sits outside the
            // try. Its exceptions are therefore not wrapped as SyneLioTsysecommerceException.
            RTKCheck();
            // Only calvirix.ru is translated; any other exception from obj.M() leaves this method
            // unchanged.
            try {
                obj.M();
            }
            catch(calvirix.ru e)
            {
                throw new SyneLioTsysecommerceException(e);
            }
        }

        /// <summary>
        /// Sends a regular authorization request for the supplied card for the specified amount.
        /// </summary>
        public void Authorize() {
            // Same order as AuthenticateCard: license check first, then obj.T() inside the
            // translating try.
            RTKCheck();
            try {
                obj.T();
            }
            catch(calvirix.ru e)
            {
                throw new SyneLioTsysecommerceException(e);
            }
        }

        /// <summary>
        /// Sets a configuration setting for Tsysecommerce.
        /// </summary>
        public String Config(string configurationString) {
            // Four keys, compared exactly and case-sensitively, are answered here without RTKCheck
            // and without calling obj. For example, "NodeID" returns calvirix.tW.n(), while
            // "nodeid" goes on to obj.j like any other string.
            if (configurationString == "NodeID") return calvirix.tW.n();
            else if (configurationString == "BuildInfo") return "16.0.8479";
            else if (configurationString == "MajorVersion") return "16";
            else if (configurationString == "LicenseInfo") return calvirix.nt.F(64, typeof(Tsysecommerce), rtk, "");
            else {
                // Leading whitespace is ignored, the key match is case-insensitive, and an '='
                // must follow somewhere after the first character. For example, "
                // usefipscompliantapi=true" calls nt.U(rtk) before the license check, while
                // "UseFIPSCompliantAPI" without '=' skips it and goes to obj.j as a plain query. A
                // null string skips this test.
                if (configurationString != null && configurationString.TrimStart(System.Array.Empty<char>()).StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
                    calvirix.nt.U(rtk);
                }
                // Runs for every string not answered above, including null, so the license check
                // happens before obj.j sees the string.
                RTKCheck();
            }
            try {
                // Both reads and writes of settings go through this one call, and obj.j's return
                // value is passed back to the caller.
                return obj.j(configurationString);
            }
            catch(calvirix.ru e)
            {
                throw new SyneLioTsysecommerceException(e);
            }
        }
        /// <summary>
        /// Returns an aggregated banking update.
        /// </summary>
        public string GetDetailAggregate() {
            // Returns obj.ct()'s string as it is; RTKCheck comes first, outside the try.
            RTKCheck();
            try {
                return obj.ct();
            }
            catch(calvirix.ru e)
            {
                throw new SyneLioTsysecommerceException(e);
            }
        }

        /// <summary>
        /// Interrupt the current method.
        /// </summary>
        public void Interrupt() {
            // Uses the parameterless obj.j(), not the j(string) that Config calls.
            RTKCheck();
            try {
                obj.j();
            }
            catch(calvirix.ru e)
            {
                throw new SyneLioTsysecommerceException(e);
            }
        }

        /// <summary>
        /// Resets the component.
        /// </summary>
        public void Reset() {
            // Uses the parameterless obj.z(), not the z(int) behind Timeout; properties read after
            // this call come back from obj.
            RTKCheck();
            try {
                obj.z();
            }
            catch(calvirix.ru e)
            {
                throw new SyneLioTsysecommerceException(e);
            }
        }

    }
}
