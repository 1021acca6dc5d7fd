/*
 * Wraps one WWK instance in a designer-friendly Component that exposes its settings as properties,
 * its actions as methods and its callbacks as events. The constructor creates the WWK with a
 * private lock object and sets an initial value for each setting through the same calls the
 * property setters use. It then runs licensing, either from an explicit runtime key or through
 * LicenseManager. Property accessors forward to WWK and rethrow any ru as
 * SyneLioFdmsreversalException, and Config, Interrupt, Reset and Reverse first run RTKCheck. The
 * Fire methods build event args and call subscribers directly or through the InvokeThrough
 * context, turning handler exceptions into ru errors instead of letting them propagate.
 */
using System;
using System.ComponentModel;
using calvirix;

namespace IxraRa.SyneLio {
    /// <summary>
    /// LicenseProvider ties the LicenseManager.Validate calls in the constructor to
    /// FdmsreversalExtraValues, and DefaultEvent makes OnStatus the event a designer wires up by
    /// default.
    /// </summary>
    [LicenseProvider(typeof(FdmsreversalExtraValues))]
    [DefaultEvent("OnStatus")]
    public class Fdmsreversal: Component, WaK, vi {

        /// <summary>
        /// Every property, public method and Fire method goes through this instance; it is created
        /// once in the constructor and disposed in MyDispose.
        /// </summary>
        private WWK obj;
        /// <summary>
        /// Handed to WWK at construction and locked by InvokeEvent for the whole time a posted
        /// handler runs, so cross-context dispatches from one component happen one at a time.
        /// </summary>
        private object syncObj;

        /// <summary>
        /// Runtime license key: null until given to the constructor, assigned through
        /// RuntimeLicense, or filled lazily by the RuntimeLicense getter.
        /// </summary>
        private string rtk;
        /// <summary>
        /// Holds the License returned by LicenseManager.Validate on the plain constructor path, so
        /// MyDispose can release it.
        /// </summary>
        private License lob;
        /// <summary>
        /// Key for LockContext and UnlockContext; unlocking needs the same key, and because it is
        /// static every instance shares it.
        /// </summary>
        private static readonly object licenseManagerLock = new object();
        /// <summary>
        /// Becomes true only after nt.l has returned without throwing, which makes RTKCheck a
        /// one-time step per instance.
        /// </summary>
        private bool rtk_pass = false;

        /// <summary>
        /// When non-null, GetHttpContext returns it without calling GetHttpContextBase.
        /// </summary>
        private static object httpCtx = null;

        /// <summary>
        /// Any exception during the lookup yields null, which sends the constructor to the plain
        /// LicenseManager.Validate branch.
        /// </summary>
        private static object GetHttpContext() {
            try {
              return httpCtx ?? GetHttpContextBase(); 
            } catch {
              return null;
            }
        }

        /// <summary>
        /// Returns null, so the result of GetHttpContext depends on httpCtx alone.
        /// </summary>
        private static object GetHttpContextBase() {
            return null;
        }

        // constructor
        public Fdmsreversal(): this(null, null) { }

        public Fdmsreversal(string rtk): this(null, rtk) { }

        public Fdmsreversal(IContainer container): this(container, null) { }

        /// <summary>
        /// All public constructors chain here: a null container leaves the component unsited, and a
        /// null rtk selects the LicenseManager path instead of the explicit key check.
        /// </summary>
        public Fdmsreversal(IContainer container, string rtk) {
          // The component joins the container before any other step, so it is already registered
          // there if licensing later throws out of the constructor.
          if (container != null) container.Add(this);

          // An ru thrown while creating or initialising WWK is swallowed by the empty catch, so
          // construction still reaches licensing; other exception types propagate to the caller.
          try {
            syncObj = new object();
            obj = new WWK(this, syncObj);

            ((rP)obj).V("SyneLio");
            ((rP)obj).E("8479");

            ((Za)obj).F("NSOFTDIRECTPXML");
            // ApplicationId was just set through ((Za)obj).F. These calls match the setters of
            // ApprovalCode, AuthorizedAmount, DatawireId, DirectMarketingType, FDMSPlatform,
            // HealthCare, IndustryType, MerchantNumber, MerchantTerminalNumber, ReturnedACI,
            // SettlementAmount, SSLProvider, Timeout, TransactionId, TransactionNumber, URL and
            // ValidationCode, in that order. The designer compares values against the DefaultValue
            // attributes, so keep both in step when changing a default.
            obj.o("");
            obj.J("");
            obj.h("");
            obj.k(0);
            obj.SX(0);
            obj.u(false);
            obj.SU(1);
            obj.SK("");
            obj.L("");
            obj.F("");
            obj.x("");
            obj.vF(0);
            // Timeout starts at 30, the same number as its DefaultValue attribute.
            obj.z(30);
            obj.g("");
            ((ZK)obj).o("");
            // The initial URL equals the URL property's DefaultValue, so the designer omits it
            // until it is changed.
            obj.hO("https://staging1.datawire.net/sd/");
            obj.C("");
          } catch (ru) { }
          // An explicit key takes precedence and is checked at once. Otherwise LicenseManager
          // decides, and on the plain branch at the end a failed Validate throws LicenseException
          // out of the constructor.
          if (rtk != null) {
            this.rtk = rtk;
            RTKCheck();
          } else
          if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
            // LicenseManager.CurrentContext is process-wide, so the temporary swap runs under a
            // lock on the LicenseManager type and the saved context is restored in finally for
            // every other caller.
            lock (typeof(LicenseManager)) {
              LicenseContext saveContext2 = LicenseManager.CurrentContext;
              try {
                // nb stands in as the license context only for the single Validate call below.
                LicenseManager.CurrentContext = new nb();
                // While locked with this key, no other code can replace CurrentContext until
                // UnlockContext is called with the same key.
                LicenseManager.LockContext(licenseManagerLock);
                // On this branch a validation failure is caught and ignored, and the returned
                // License is not stored, so lob stays null and MyDispose has nothing to release.
                LicenseManager.Validate(typeof(Fdmsreversal), this);
              } catch (Exception) {
              } finally {
                // The unlock must come before the restore, because assigning CurrentContext while
                // the context is locked throws.
                LicenseManager.UnlockContext(licenseManagerLock);
                LicenseManager.CurrentContext = saveContext2;
              }
            }
          } else lob = LicenseManager.Validate(typeof(Fdmsreversal), this);
        }

	    /// <summary>
	    /// The getter returns a fixed build string and the setter discards whatever is assigned;
	    /// the property exists for the designer's about editor named below.
	    /// </summary>
	    [DefaultValue("Gateway SDK 2016 - www.sdkvendor.example")]
        [ParenthesizePropertyName(true)]
        [DescriptionAttribute("Information about the component. Click to visit the product web page.")]
        [Editor("IxraRa.SyneLio.AboutFdmsreversalTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string About {
            get { return "Gateway SDK 2016 [Build 8479]"; }
            set { }
        }

        /// <summary>
        /// Browsable(false) keeps the key out of the property grid, while Content serialization
        /// still lets the designer persist it.
        /// </summary>
        [Browsable(false), Category("FDMSReversal"), Description("Runtime license key (derived automatically from the development license)."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), DefaultValue("")]
        public string RuntimeLicense {
          get { 
            // A non-empty cached key is returned as is; otherwise nt.h is asked for one and its
            // result is cached in rtk for later reads.
            if (rtk != null && rtk.Length > 0) return rtk; else {
              try {
                // ik is passed by reference to nt.h, and its value afterwards is not read here.
                int ik = 0;
                rtk = nt.h(21, typeof(Fdmsreversal), ref ik);
              } catch (Exception) {}
              // If nt.h throws or yields null, the caller gets an empty string, and because rtk
              // stays null the next read asks nt.h again.
              return rtk != null ? rtk : "";
            }
          }
          // Null or empty values are ignored, and any other value replaces the key. The single
          // character "-" clears it: it first passes the non-empty test and is stored, then the
          // second check sets rtk to null.
          set {
            if (value != null && value.Length > 0) {
              rtk = value;
            }
            if (value == "-") rtk = null;
          }
        }

        /// <summary>
        /// Runs nt.l with the current key, which may be null, at most once per successful call; if
        /// nt.l throws, rtk_pass stays false and the next public method call repeats the check.
        /// </summary>
        private void RTKCheck() {
          if (rtk_pass) return;
          nt.l(21, typeof(Fdmsreversal), rtk);
          rtk_pass = true;
        }

        /// <summary>
        /// lob is set to null after disposal so a second Dispose call skips it.
        /// </summary>
        private void MyDispose() {
            if (lob != null) {
                lob.Dispose();
                lob = null;
            }
            if (obj != null) obj.Dispose();
        }

        /// <summary>
        /// base.Dispose runs in finally even if releasing the license or WWK throws, so the
        /// component is still removed from its container and Disposed is still raised.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                MyDispose();
            } finally {
                base.Dispose(disposing);
            }
        }

        public delegate void OnConnectedHandler(object sender, FdmsreversalConnectedEventArgs e);
        
        [Description("This event is fired immediately after a connection completes (or fails).")]
        public event OnConnectedHandler OnConnected;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireConnected(int statusCode, string description) {
            if (this.OnConnected != null) {
                FdmsreversalConnectedEventArgs e = new FdmsreversalConnectedEventArgs();
                e.Charset = ((rP)obj).Z();
                e._StatusCode = statusCode;
                e._Description = description;
                try {
                    // Dispatch goes through InvokeEvent only when InvokeThrough holds a context
                    // other than the calling thread's. When it is the current context, the handler
                    // runs directly, because posting to it and then waiting would block the very
                    // thread that has to run the callback.
                    if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
                        InvokeEvent(this.OnConnected, e);
                    } else this.OnConnected(this, e);
                } catch (Exception ex) {
                    // The handler's own message is embedded in the text, and the original
                    // exception is passed to ru together with code -1.
                    ru lce = new ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
                    // ReportEventError lets OnError subscribers see that a Connected handler
                    // failed.
                    ReportEventError(lce);
                    ((rP)obj).Q(lce);
                }

            }
        }

        public delegate void OnDataPacketInHandler(object sender, FdmsreversalDataPacketInEventArgs e);
        
        [Description("Fired when receiving a data packet from the transaction server.")]
        public event OnDataPacketInHandler OnDataPacketIn;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDataPacketIn(byte[] dataPacket) {
            if (this.OnDataPacketIn != null) {
                FdmsreversalDataPacketInEventArgs e = new FdmsreversalDataPacketInEventArgs();
                e.Charset = ((rP)obj).Z();
                e._DataPacketB = dataPacket;
                try {
                    if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
                        InvokeEvent(this.OnDataPacketIn, e);
                    } else this.OnDataPacketIn(this, e);
                } catch (Exception ex) {
                    ru lce = new ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
                    ReportEventError(lce);
                    ((rP)obj).Q(lce);
                }

            }
        }

        public delegate void OnDataPacketOutHandler(object sender, FdmsreversalDataPacketOutEventArgs e);
        
        [Description("Fired when sending a data packet to the transaction server.")]
        public event OnDataPacketOutHandler OnDataPacketOut;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDataPacketOut(byte[] dataPacket) {
            if (this.OnDataPacketOut != null) {
                FdmsreversalDataPacketOutEventArgs e = new FdmsreversalDataPacketOutEventArgs();
                e.Charset = ((rP)obj).Z();
                e._DataPacketB = dataPacket;
                try {
                    if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
                        InvokeEvent(this.OnDataPacketOut, e);
                    } else this.OnDataPacketOut(this, e);
                } catch (Exception ex) {
                    ru lce = new ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
                    ReportEventError(lce);
                    ((rP)obj).Q(lce);
                }

            }
        }

        public delegate void OnDisconnectedHandler(object sender, FdmsreversalDisconnectedEventArgs e);
        
        [Description("This event is fired when a connection is closed.")]
        public event OnDisconnectedHandler OnDisconnected;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireDisconnected(int statusCode, string description) {
            if (this.OnDisconnected != null) {
                FdmsreversalDisconnectedEventArgs e = new FdmsreversalDisconnectedEventArgs();
                e.Charset = ((rP)obj).Z();
                e._StatusCode = statusCode;
                e._Description = description;
                try {
                    if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
                        InvokeEvent(this.OnDisconnected, e);
                    } else this.OnDisconnected(this, e);
                } catch (Exception ex) {
                    ru lce = new ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
                    ReportEventError(lce);
                    ((rP)obj).Q(lce);
                }

            }
        }

        public delegate void OnErrorHandler(object sender, FdmsreversalErrorEventArgs e);
        
        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description) {
            if (this.OnError != null) {
                FdmsreversalErrorEventArgs e = new FdmsreversalErrorEventArgs();
                e.Charset = ((rP)obj).Z();
                e._ErrorCode = errorCode;
                e._Description = description;
                try {
                    if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
                        InvokeEvent(this.OnError, e);
                    } else this.OnError(this, e);
                } catch (Exception ex) {
                    // Unlike the other Fire methods, this failure does not go to ReportEventError,
                    // which would call the same OnError handlers that just threw; it is handed
                    // only to ((rP)obj).Q.
                    ru lce = new ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
                    ((rP)obj).Q(lce);
                }

            }
        }

        public delegate void OnSSLServerAuthenticationHandler(object sender, FdmsreversalSSLServerAuthenticationEventArgs e);
        
        [Description("Fired after the server presents its certificate to the client.")]
        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
            if (this.OnSSLServerAuthentication != null) {
                FdmsreversalSSLServerAuthenticationEventArgs e = new FdmsreversalSSLServerAuthenticationEventArgs();
                e.Charset = ((rP)obj).Z();
                e._CertEncodedB = certEncoded;
                e._CertSubject = certSubject;
                e._CertIssuer = certIssuer;
                e._Status = status;
                e._Accept = accept[0];
                try {
                    if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
                        InvokeEvent(this.OnSSLServerAuthentication, e);
                    } else this.OnSSLServerAuthentication(this, e);
                } catch (Exception ex) {
                    ru lce = new ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
                    ReportEventError(lce);
                    ((rP)obj).Q(lce);
                }
				// This runs after the catch, so any value a handler set before throwing is still
				// returned to the caller.
				accept[0] = e._Accept;

            }
        }

        public delegate void OnSSLStatusHandler(object sender, FdmsreversalSSLStatusEventArgs e);
        
        [Description("Shows the progress of the secure connection.")]
        public event OnSSLStatusHandler OnSSLStatus;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLStatus(string message) {
            if (this.OnSSLStatus != null) {
                FdmsreversalSSLStatusEventArgs e = new FdmsreversalSSLStatusEventArgs();
                e.Charset = ((rP)obj).Z();
                e._Message = message;
                try {
                    if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
                        InvokeEvent(this.OnSSLStatus, e);
                    } else this.OnSSLStatus(this, e);
                } catch (Exception ex) {
                    ru lce = new ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
                    ReportEventError(lce);
                    ((rP)obj).Q(lce);
                }

            }
        }

        public delegate void OnStatusHandler(object sender, FdmsreversalStatusEventArgs e);
        
        [Description("Shows the progress of the FDMS/Datawire connection.")]
        public event OnStatusHandler OnStatus;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireStatus(string message) {
            if (this.OnStatus != null) {
                FdmsreversalStatusEventArgs e = new FdmsreversalStatusEventArgs();
                e.Charset = ((rP)obj).Z();
                e._Message = message;
                try {
                    if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
                        InvokeEvent(this.OnStatus, e);
                    } else this.OnStatus(this, e);
                } catch (Exception ex) {
                    ru lce = new ru(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message);
                    ReportEventError(lce);
                    ((rP)obj).Q(lce);
                }

            }
        }

        /// <summary>
        /// Calls OnError directly on the current thread rather than through InvokeThrough.
        /// ErrorCode comes from ce.u() and Description from ce.F(), and Charset is left unset.
        /// </summary>
        private void ReportEventError(ru ce) {
            if (this.OnError != null) {
                FdmsreversalErrorEventArgs e = new FdmsreversalErrorEventArgs();
                e._ErrorCode = ce.u();
                e._Description = ce.F();
                this.OnError(this, e);
            }
        }
        #region Invoker

	    /// <summary>
	    /// Null by default, in which case every event runs on the thread that fires it.
	    /// </summary>
	    private System.Threading.SynchronizationContext invoker;

	    [System.ComponentModel.Description("If set to a valid Control, all event calls are synchronized through it.")]
	    [System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(null)]
	    public System.Threading.SynchronizationContext InvokeThrough {
		    get { return invoker; }
		    set { invoker = value; }
	    }

	    /// <summary>
	    /// Turns the asynchronous SynchronizationContext.Post into a blocking call, so the Fire
	    /// methods can treat a marshalled handler like a direct one, including any exception it
	    /// throws.
	    /// </summary>
	    private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
		    // The lock stays held for the whole wait, so a second cross-context dispatch from this
		    // component waits until the first handler has finished.
		    lock (this.syncObj) {
                bool finished = false;
                Exception error = null;
                // finished is set in finally, so the wait ends whether or not the handler throws.
                // DynamicInvoke wraps handler exceptions in TargetInvocationException, and
                // unwrapping the inner exception gives the caller the handler's own exception.
                invoker.Post(
                    delegate(object obj) { try { onEventDelegate.DynamicInvoke(new object[] {this, onEventArgs}); } catch(Exception ex) { error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally { finished = true; } }
                    , null);
                // Polls finished, calling rL.L with syncObj and 10 between checks; invoker must
                // actually run posted callbacks for this loop to end.
                while(!finished) {
                    rL.L(syncObj, 10);
                }
                // Rethrowing on the firing thread lets the Fire method's catch wrap and report the
                // failure exactly as it would for a direct call.
                if(error != null) throw error;
		    }
	    }

	    #endregion
        
        /// <summary>
        /// Reads go to ((rP)obj).R() and writes to obj.I; neither touches the syncObj field
        /// directly.
        /// </summary>
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public object SyncRoot {
            get { return ((rP)obj).R(); }
            set { obj.I(value); }
        }

        /// <summary>
        /// Like every property below, any ru from WWK is rethrown as SyneLioFdmsreversalException,
        /// so callers need to catch only the public type. The setter uses ((Za)obj).F, the same
        /// call the constructor uses for the initial value.
        /// </summary>
        [Browsable(true), Category("FDMSReversal"), Description("Identifies the merchant application to the Datawire System."), DefaultValue("NSOFTDIRECTPXML")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public string ApplicationId {
    	    get {
                try {
                    return obj.h();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    ((Za)obj).F(value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        [Browsable(true), Category("FDMSReversal"), Description("Approval code of the transaction to be reversed."), DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public string ApprovalCode {
    	    get {
                try {
                    return obj.i();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.o(value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        [Browsable(true), Category("FDMSReversal"), Description("Authorized Amount from the original response."), DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public string AuthorizedAmount {
    	    get {
                try {
                    return obj.k();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.J(value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        /// <summary>
        /// Each read builds a new CCCard around the object from obj.E, so two reads give different
        /// wrapper objects; assigning null passes null to obj.g, and otherwise the unwrapped object
        /// is passed.
        /// </summary>
        [Browsable(false), Category("FDMSReversal"), Description("Contains the customer's credit card information."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    	public CCCard Card {
    	    get {
                try {
                    Wby retVal = obj.E();
                    return (retVal == null) ? null : new CCCard(retVal);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.g(value == null ? null : value.Unwrap());
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

	    /// <summary>
	    /// Found by the designer through its name. It persists Card only when one is set, and
	    /// because it calls the getter, an ru raised there surfaces during serialization as
	    /// SyneLioFdmsreversalException.
	    /// </summary>
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    private bool ShouldSerializeCard() {
		    return Card != null;
	    }

        [Browsable(true), Category("FDMSReversal"), Description("Identifies the merchant to the Datawire System."), DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public string DatawireId {
    	    get {
                try {
                    return obj.d();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.h(value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        /// <summary>
        /// The int from obj.n is cast without any range check, so any stored number comes back as
        /// an enum value, whether or not it is defined.
        /// </summary>
        [Browsable(true), Category("FDMSReversal"), Description("Specifies the type of direct marketing transaction to reverse."), DefaultValue(FdmsreversalDirectMarketingTypes.dmECommerce)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public FdmsreversalDirectMarketingTypes DirectMarketingType {
    	    get {
                try {
                    return (FdmsreversalDirectMarketingTypes) obj.n();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.k((int) value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        /// <summary>
        /// Read through ((Za)obj).J but written through obj.SX, the call the constructor uses for
        /// its initial 0.
        /// </summary>
        [Browsable(true), Category("FDMSReversal"), Description("Specifies the FDMS platform that the transactions will be processed on."), DefaultValue(FdmsreversalFDMSPlatforms.fpNorth)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public FdmsreversalFDMSPlatforms FDMSPlatform {
    	    get {
                try {
                    return (FdmsreversalFDMSPlatforms) ((Za)obj).J();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.SX((int) value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        [Browsable(true), Category("FDMSReversal"), Description("Indicates whether this is a healthcare auto-substantiation reversal."), DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public bool HealthCare {
    	    get {
                try {
                    return obj.x();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.u(value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        /// <summary>
        /// Stored as an int through obj.SU; the constructor's initial value is 1.
        /// </summary>
        [Browsable(true), Category("FDMSReversal"), Description("Code which indicates the industry the merchant is engaged in."), DefaultValue(FdmsreversalIndustryTypes.fitRetail)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public FdmsreversalIndustryTypes IndustryType {
    	    get {
                try {
                    return (FdmsreversalIndustryTypes) obj.SS();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.SU((int) value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        [Browsable(true), Category("FDMSReversal"), Description("A unique number used to identify the merchant within the FDMS and Datawire systems."), DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public string MerchantNumber {
    	    get {
                try {
                    return obj.w();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.SK(value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        [Browsable(true), Category("FDMSReversal"), Description("Used to identify a unique terminal within a merchant location."), DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public string MerchantTerminalNumber {
    	    get {
                try {
                    return obj.s();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.L(value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        /// <summary>
        /// Serialized as Content, so the designer writes the wrapper's own properties, and
        /// ShouldSerializeProxy limits that to a non-null value. Each read builds a new Proxy
        /// wrapper.
        /// </summary>
        [Browsable(true), Category("FDMSReversal"), Description("This property includes a set of properties related to proxy access."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    	public Proxy Proxy {
    	    get {
                try {
                    tC retVal = obj.oJ();
                    return (retVal == null) ? null : new Proxy(retVal);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.hm(value == null ? null : value.Unwrap());
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			return this.Proxy != null;
		}

        /// <summary>
        /// Read-only; each read wraps the current object from obj.L in a new FDMSResponse, or
        /// returns null when there is none.
        /// </summary>
        [Browsable(true), Category("FDMSReversal"), Description("Contains the response to an authorization request."), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FDMSResponse Response {
    	    get {
                try {
                    WWn retVal = obj.L();
                    return (retVal == null) ? null : new FDMSResponse(retVal);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
        }

		/// <summary>
		/// Always false, so a response is never written into designer-generated code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeResponse() {
			return false;
		}

        [Browsable(true), Category("FDMSReversal"), Description("Returned ACI from the original response."), DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public string ReturnedACI {
    	    get {
                try {
                    return obj.J();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.F(value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        [Browsable(true), Category("FDMSReversal"), Description("New settlement amount after the reversal."), DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public string SettlementAmount {
    	    get {
                try {
                    return obj.M();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.x(value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        /// <summary>
        /// Set and read as a wrapped object: assignment passes the unwrapped value or null to
        /// obj.vB, and each read builds a new Certificate from obj.Ce.
        /// </summary>
        [Browsable(true), Category("FDMSReversal"), Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    	public Certificate SSLAcceptServerCert {
    	    get {
                try {
                    mX retVal = obj.Ce();
                    return (retVal == null) ? null : new Certificate(retVal);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.vB(value == null ? null : value.Unwrap());
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

		/// <summary>
		/// Persists the accepted certificate only when one is set; the getter it calls can throw
		/// SyneLioFdmsreversalException.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			return SSLAcceptServerCert != null;
		}

        /// <summary>
        /// Same wrapping as SSLAcceptServerCert, but through obj.CI for reads and obj.vM for
        /// writes.
        /// </summary>
        [Browsable(true), Category("FDMSReversal"), Description("The certificate to be used during SSL negotiation."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    	public Certificate SSLCert {
    	    get {
                try {
                    mX retVal = obj.CI();
                    return (retVal == null) ? null : new Certificate(retVal);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.vM(value == null ? null : value.Unwrap());
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			return SSLCert != null;
		}

        /// <summary>
        /// Stored as an int through obj.vF, with 0 as the constructor's initial value; reads cast
        /// back without a range check.
        /// </summary>
        [Browsable(true), Category("FDMSReversal"), Description("This specifies the SSL/TLS implementation to use."), DefaultValue(FdmsreversalSSLProviders.sslpAutomatic)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public FdmsreversalSSLProviders SSLProvider {
    	    get {
                try {
                    return (FdmsreversalSSLProviders) obj.CJ();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.vF((int) value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        /// <summary>
        /// Read-only; each read wraps the object from obj.CU in a new Certificate, and
        /// ShouldSerializeSSLServerCert keeps it out of designer code.
        /// </summary>
        [Browsable(true), Category("FDMSReversal"), Description("The server certificate for the last established connection."), ReadOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Certificate SSLServerCert {
            get {
                try {
                    mX retVal = obj.CU();
                    return (retVal == null) ? null : new Certificate(retVal);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
            }
        }

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			return false;
		}

        /// <summary>
        /// No range check happens in this class; the value goes to obj.z as given, including zero
        /// or negative numbers.
        /// </summary>
        [Browsable(true), Category("FDMSReversal"), Description("A timeout for the component."), DefaultValue(30)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public int Timeout {
    	    get {
                try {
                    return obj.B();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.z(value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        [Browsable(true), Category("FDMSReversal"), Description("Transaction Id from the original response."), DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public string TransactionId {
    	    get {
                try {
                    return obj.u();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.g(value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        /// <summary>
        /// Both get and set go through the ZK view of obj, unlike TransactionId, which uses WWK's
        /// own u and g.
        /// </summary>
        [Browsable(true), Category("FDMSReversal"), Description("Uniquely identifies the transaction."), DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public string TransactionNumber {
    	    get {
                try {
                    return ((ZK)obj).k();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    ((ZK)obj).o(value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        /// <summary>
        /// Read through obj.ot and written through obj.hO, the call that sets the initial value in
        /// the constructor.
        /// </summary>
        [Browsable(true), Category("FDMSReversal"), Description("Location of the Datawire server to which transactions are sent."), DefaultValue("https://staging1.datawire.net/sd/")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public string URL {
    	    get {
                try {
                    return obj.ot();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.hO(value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}

        [Browsable(true), Category("FDMSReversal"), Description("Validation Code from the original response."), DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    	public string ValidationCode {
    	    get {
                try {
                    return obj.A();
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	    set {
    	        try {
                    obj.C(value);
                } catch (ru ex) {
                    throw new SyneLioFdmsreversalException(ex);
                }
    	    }
    	}
    
        
        /// <summary>
        /// Four exact, case-sensitive keys are answered here without RTKCheck or WWK: NodeID from
        /// tW.n, two fixed build strings, and LicenseInfo from nt.F with the current key. Every
        /// other string, including null, runs RTKCheck and goes to obj.j.
        /// </summary>
        public string Config(string configurationString) {
          if (configurationString == "NodeID") return tW.n(); else
          if (configurationString == "BuildInfo") return "16.0.8479"; else
          if (configurationString == "MajorVersion") return "16"; else
          if (configurationString == "LicenseInfo") return nt.F(21, typeof(Fdmsreversal), rtk, ""); else
          if (configurationString != null && configurationString.TrimStart(new char[] {}).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
            nt.U(rtk);
          }
          // Runs the license check before WWK handles any configuration that is not answered
          // above.
          RTKCheck();
          try {
            return obj.j(configurationString);
          } catch (ru ex) {
            throw new SyneLioFdmsreversalException(ex);
          }
        
        }
        
        
        /// <summary>
        /// Checks the key, then calls the parameterless obj.j, the overload separate from the
        /// obj.j(string) that Config uses.
        /// </summary>
        public void Interrupt() {
          RTKCheck();
          try {
            obj.j();
          } catch (ru ex) {
            throw new SyneLioFdmsreversalException(ex);
          }
        
        }

        
        /// <summary>
        /// Checks the key, then calls the parameterless obj.z, separate from the obj.z(int) that
        /// the Timeout setter uses.
        /// </summary>
        public void Reset() {
          RTKCheck();
          try {
            obj.z();
          } catch (ru ex) {
            throw new SyneLioFdmsreversalException(ex);
          }
        
        }

        
        /// <summary>
        /// Like the other public methods, runs RTKCheck before forwarding to obj.Li, so nt.l runs
        /// on first use even when the constructor took the LicenseManager path.
        /// </summary>
        public void Reverse() {
          RTKCheck();
          try {
            obj.Li();
          } catch (ru ex) {
            throw new SyneLioFdmsreversalException(ex);
          }
        
        }

    }
}
