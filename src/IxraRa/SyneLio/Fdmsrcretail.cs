/*
 * A designer-ready .NET component that keeps its retail card-transaction settings, results and
 * operations in one inner WGJ object, created and filled with defaults in the constructor.
 * Property accessors and operation methods forward to that object and rethrow any ru exception
 * wrapped in SyneLioFdmsrcretailException. The public but editor-hidden Fire* methods raise the
 * component's events, calling handlers directly or marshalling them through the
 * SynchronizationContext set in InvokeThrough. License state is set up during construction,
 * checked once by RTKCheck before the first operation, and released in Dispose.
 */
using System;
using System.ComponentModel;
using System.Threading;
using calvirix;

namespace IxraRa.SyneLio {
	/// <summary>
	///   The Fdmsrcretail component processes retail card transactions with FDMS through the Datawire system.
	/// </summary>
	[DefaultEvent("OnStatus")]
	[LicenseProvider(typeof(FdmsrcretailExtraValues))]
	public class Fdmsrcretail : Component, WaW, vi {
		    /// <summary>
		    /// Key passed to LicenseManager.LockContext and UnlockContext, so only this class can
		    /// unlock the context it locked during construction.
		    /// </summary>
		    private static readonly Object licenseManagerLock = new Object();
		  static private object httpCtx = null;
		    /// <summary>
		    /// Returns the cached httpCtx when set, otherwise the GetHttpContextBase result. Any
		    /// exception yields null, so the constructor only needs a null check.
		    /// </summary>
		    static private object GetHttpContext() {
		        try {
		            if (httpCtx != null) return httpCtx;
		            return GetHttpContextBase();
		        } catch { return null; }
		    }
		    static private object GetHttpContextBase() {
		  return null;
		    }
		/// <summary>Occurs immediately after a connection completes (or fails). </summary>
		public delegate void OnConnectedHandler(object sender, FdmsrcretailConnectedEventArgs e);
		/// <summary>Fired when receiving a data packet from the transaction server.</summary>
		public delegate void OnDataPacketInHandler(object sender, FdmsrcretailDataPacketInEventArgs e);
		/// <summary>Fired when sending a data packet to the transaction server.</summary>
		public delegate void OnDataPacketOutHandler(object sender, FdmsrcretailDataPacketOutEventArgs e);
		/// <summary>Happens when a connection is closed. </summary>
		public delegate void OnDisconnectedHandler(object sender, FdmsrcretailDisconnectedEventArgs e);
		/// <summary>Reports information about errors during data delivery.</summary>
		public delegate void OnErrorHandler(object sender, FdmsrcretailErrorEventArgs e);
		/// <summary>Fires after the server presents its certificate to the client.</summary>
		public delegate void OnSSLServerAuthenticationHandler(object sender, FdmsrcretailSSLServerAuthenticationEventArgs e);
		/// <summary>Provides information about the progress of the secure connection.</summary>
		public delegate void OnSSLStatusHandler(object sender, FdmsrcretailSSLStatusEventArgs e);
		/// <summary>Provides information about the progress of the FDMS/Datawire connection.</summary>
		public delegate void OnStatusHandler(object sender, FdmsrcretailStatusEventArgs e);

		/// <summary>
		/// Inner object that stores nearly every property value and performs every operation. It
		/// gets this component and syncObj at construction, so it must not be used before the
		/// constructor's try block runs.
		/// </summary>
		WGJ obj;
		/// <summary>
		/// Shared by obj and InvokeEvent. Holding it while a marshalled event runs keeps marshalled
		/// event calls from overlapping.
		/// </summary>
		object syncObj;
		/// <summary>
		/// Runtime license key. Null means none is known yet; it is filled from a constructor
		/// argument, the RuntimeLicense setter, or lazily by the RuntimeLicense getter.
		/// </summary>
		string rtk;
		/// <summary>
		/// Set only after RTKCheck's license call returns, so the key is checked at most once per
		/// instance after it succeeds.
		/// </summary>
		private bool rtk_pass = false;
	    /// <summary>
	    /// License returned by LicenseManager.Validate on the default construction path. MyDispose
	    /// disposes it and clears it.
	    /// </summary>
	    License lob;
		/// <summary>
		///   This event is fired immediately after a connection completes (or fails).
		/// </summary>
		[Description("This event is fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;

		/// <summary>
		///   Fired when receiving a data packet from the transaction server.
		/// </summary>
		[Description("Fired when receiving a data packet from the transaction server.")]
		public event OnDataPacketInHandler OnDataPacketIn;

		/// <summary>
		///   Fired when sending a data packet to the transaction server.
		/// </summary>
		[Description("Fired when sending a data packet to the transaction server.")]
		public event OnDataPacketOutHandler OnDataPacketOut;

		/// <summary>
		///   This event is fired when a connection is closed.
		/// </summary>
		[Description("This event is fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected;

		/// <summary>
		///   Information about errors during data delivery.
		/// </summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;

		/// <summary>
		///   Fired after the server presents its certificate to the client.
		/// </summary>
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

		/// <summary>
		///   Shows the progress of the secure connection.
		/// </summary>
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;

		/// <summary>
		///   Shows the progress of the FDMS/Datawire connection.
		/// </summary>
		[Description("Shows the progress of the FDMS/Datawire connection.")]
		public event OnStatusHandler OnStatus;


		/// <summary>
		/// Passes no container and no key, so licensing goes through the LicenseManager branch of
		/// the main constructor.
		/// </summary>
		public Fdmsrcretail()
		  :
			this(null, null) {
		}

	/// <summary>
	/// With a key, the main constructor stores it and calls RTKCheck at once instead of using
	/// LicenseManager.
	/// </summary>
	public Fdmsrcretail(string rtk) : this(null, rtk) {}
	/// <summary>
	/// Container-aware overload used by the designer; the key stays null.
	/// </summary>
	public Fdmsrcretail(IContainer container) : this (container, null) {}
	/// <summary>
	/// Order matters: the component is added to the container, then syncObj and obj are built and
	/// given defaults, and only then is the license resolved. A license failure therefore throws
	/// after obj already exists.
	/// </summary>
	public Fdmsrcretail(IContainer container, string rtk) {
	// Once in a container, disposing the container reaches this component's Dispose(bool) and thus
	// MyDispose.
	if (container != null) container.Add(this);
			// An ru exception thrown while applying defaults is swallowed, so construction still
			// reaches the licensing step, though later defaults in the block are skipped.
			try {
				// Must exist before WGJ is built, because WGJ takes it as its lock object.
				syncObj = new object();
				obj = new WGJ(this, syncObj);
				((rP) obj).V((string)"SyneLio");
				((rP) obj).E((string)"8479");
				((Za) obj).F((string) "");
				// Each call here is the same one a property setter below makes, for example Qs for
				// CashBack, C for CustomerAddress and Qj for CustomerZip. These lines give the
				// string properties their empty starting values.
				obj.Qs((string) "");
				obj.C((string) "");
				obj.Qj((string) "");
				((Za) obj).h((string) "");
				((WGt) obj).n((string) "");
				((Za) obj).T((string) "");
				// SU, w, d, V and vF back IndustryType, ReversalTransactionType, ReversalType,
				// SettlementMode and SSLProvider, so each of those enums starts as the member
				// whose value is 0.
				obj.SU((int) (0));
				obj.M((string) "");
				obj.L((string) "");
				obj.Z((string) "");
				obj.Y((string) "");
				obj.w((int) (0));
				obj.d((int) (0));
				obj.V((int) (0));
				obj.vF((int) (0));
				obj.QV((string) "");
				// z is what the Timeout setter calls, so Timeout starts at 30, matching its
				// DefaultValue(30) attribute.
				obj.z((int) (30));
				obj.Qp((string) "");
				obj.Qd((string) "");
				obj.o((string) "");
				// hO is what the URL setter calls. The starting value equals URL's DefaultValue
				// attribute, so the designer sees an untouched URL as default and does not
				// serialize it.
				obj.hO((string) "https://staging1.datawire.net/sd/");
				obj.Qu((string) "");
			} catch (ru e) {
			}
	// Three licensing paths are tried in order: an explicit key, then a temporary license context
	// when GetHttpContext gives a value at runtime, and otherwise plain LicenseManager.Validate.
	if (rtk != null) {
	  this.rtk = rtk;
	  RTKCheck();
	} else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
            // LicenseManager.CurrentContext is process-wide. Locking on the LicenseManager type
            // serializes this swap with other code that locks the same way.
            lock (typeof(LicenseManager)) {
                // Saved so the finally block can put the caller's context back whatever happens
                // during validation.
                LicenseContext old = System.ComponentModel.LicenseManager.CurrentContext;
                try {
                    // The nb instance becomes the license context only for the Validate call
                    // below.
                    LicenseManager.CurrentContext = new calvirix.nb();
                    // Prevents other code from replacing CurrentContext until UnlockContext is
                    // called with the same key object.
                    LicenseManager.LockContext(licenseManagerLock);
                    // Exceptions from this call are caught, so construction continues, and the
                    // returned License is not stored in lob on this path.
                    LicenseManager.Validate(typeof(Fdmsrcretail), this);
                } catch (Exception ex) {
                } finally {
                    // Unlock happens before the old context is restored, because CurrentContext
                    // cannot be set while the context is locked.
                    LicenseManager.UnlockContext(licenseManagerLock);
                    LicenseManager.CurrentContext = old;
                }
            }
	} else {
	    // LicenseManager.Validate throws LicenseException when no valid license is granted, which
	    // makes the constructor fail. On success the License is kept so Dispose can release it.
	    lob = LicenseManager.Validate(typeof(Fdmsrcretail), this);
	}
	}
	/// <summary>
	///   Information about the component. Click to visit the product web page.
	/// </summary>
	[Description("Information about the component. Click to visit the product web page.")]
	[ParenthesizePropertyName(true)]
	[DefaultValue("Vendor SDK 2016 - www.vendor.example")]
	[Editor("IxraRa.SyneLio.AboutFdmsrcretailTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public string About {
		// Always returns the same text; the build number in it matches Config("BuildInfo").
		get {
			return "Vendor SDK 2016 [Build 8479]";
		}
		// Assigned values are discarded. The property stays settable for the designer's editor but
		// stores nothing.
		set {
		}
	}

	/// <summary>
	///   Runtime license key (derived automatically from the development license).
	/// </summary>
	[Description("Runtime license key (derived automatically from the development license).")]
	[Category("FDMSRcRetail")]		
	[DefaultValue("")]
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public string RuntimeLicense {
		// Returns the stored key if non-empty. Otherwise it asks nt.h and caches the result in
		// rtk, so later reads and RTKCheck use the same value.
		get {
			if (rtk != null && rtk.Length > 0) return rtk;
			try {
				Type ctlType = typeof(Fdmsrcretail);
				int v = 0;
				// Any exception is swallowed, leaving rtk unchanged.
				rtk = nt.h(33, ctlType, ref v); 
			} catch (Exception ex) {
			}
			// Null is reported as an empty string, so callers never get null from this getter.
			return (rtk == null)? "" : rtk;
		}
		// Null or empty input is ignored, so assigning "" does not clear a key.
		set {
			if ((value != null) && (value.Length > 0)) {
			  rtk = value;
			}
			// "-" passes the length check above and is stored for a moment, then replaced here by
			// null. For example, setting "-" after "ABC" leaves rtk null, and the next get tries
			// nt.h again.
			if (value == "-") rtk = null;
		}
	}

	/// <summary>
	/// Called by the key constructor, Config and every operation method. It passes rtk to nt.l only
	/// until that call first returns.
	/// </summary>
	private void RTKCheck() {
	  if (!rtk_pass) {
		Type ctlType = typeof(Fdmsrcretail);
		nt.l(33, ctlType, rtk);
		// Set after nt.l, so if nt.l throws the flag stays false and the next operation tries
		// again.
		rtk_pass = true;
	  }
	}

	/// <summary>
	/// lob is cleared after disposal so a second Dispose does not dispose the same License twice.
	/// obj is disposed but keeps its reference.
	/// </summary>
	private void MyDispose() {
	  if (lob != null) { lob.Dispose(); lob = null; }
	  if (obj != null) obj.Dispose();
	}

	/// <summary>
	/// The finally block makes sure base.Dispose runs, including removal from any container, even
	/// if MyDispose throws.
	/// </summary>
	protected override void Dispose(bool disposing) {
	  try {
		MyDispose();
	  } finally {
		base.Dispose(disposing);
	  }
	}

		/// <summary>
		///   Fires immediately after a connection completes (or fails).
		/// </summary>
		/// <param name="statusCode">Error code.</param>
		/// <param name="description">Description of the error.</param>
	[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description) {
			// With no subscribers the method does nothing, so no event-args object is built and no
			// charset is read.
			if (OnConnected != null) {
				FdmsrcretailConnectedEventArgs cea_ = new FdmsrcretailConnectedEventArgs();
				// Charset is read from the inner object each time an event fires, so it reflects
				// the setting at that moment.
				cea_.Charset = ((rP) obj).Z();
				cea_._StatusCode = statusCode;
				cea_._Description = description;
			    try {
			        // Handlers are marshalled only when InvokeThrough is set and the current
			        // thread is not already on that context. InvokeEvent blocks until the posted
			        // call has run, so posting from the target context itself would wait forever.
			        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
			            InvokeEvent(OnConnected, cea_);
			        }else OnConnected(this, cea_);
			    }catch(Exception ex) {
			        // A handler exception is wrapped with code -1 and a message naming the event.
			        // It is sent to OnError and handed to the inner object instead of propagating
			        // to the caller.
			        ru cx_ = new ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
			        ReportEventError(cx_);
			        ((rP) obj).Q(cx_);
			    }
			}
		}

		/// <summary>
		///   Fired when receiving a data packet from the transaction server.
		/// </summary>
		/// <param name="dataPacket">The data packet that was sent or received.</param>
	[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketIn(byte[] dataPacket) {
			// Same pattern as FireConnected. The byte array goes into the args as given, without a
			// copy, so a handler that changes it changes the caller's buffer.
			if (OnDataPacketIn != null) {
				FdmsrcretailDataPacketInEventArgs cea_ = new FdmsrcretailDataPacketInEventArgs();
				cea_.Charset = ((rP) obj).Z();
				cea_._DataPacketB = dataPacket;
			    try {
			        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
			            InvokeEvent(OnDataPacketIn, cea_);
			        }else OnDataPacketIn(this, cea_);
			    }catch(Exception ex) {
			        ru cx_ = new ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
			        ReportEventError(cx_);
			        ((rP) obj).Q(cx_);
			    }
			}
		}

		/// <summary>
		///   Fired when sending a data packet to the transaction server.
		/// </summary>
		/// <param name="dataPacket">The data packet that was sent or received.</param>
	[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketOut(byte[] dataPacket) {
			// Same dispatch and error handling as FireDataPacketIn, for outgoing packets.
			if (OnDataPacketOut != null) {
				FdmsrcretailDataPacketOutEventArgs cea_ = new FdmsrcretailDataPacketOutEventArgs();
				cea_.Charset = ((rP) obj).Z();
				cea_._DataPacketB = dataPacket;
			    try {
			        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
			            InvokeEvent(OnDataPacketOut, cea_);
			        }else OnDataPacketOut(this, cea_);
			    }catch(Exception ex) {
			        ru cx_ = new ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
			        ReportEventError(cx_);
			        ((rP) obj).Q(cx_);
			    }
			}
		}

		/// <summary>
		///   Fires when a connection is closed.
		/// </summary>
		/// <param name="statusCode">Error code.</param>
		/// <param name="description">Description of the error.</param>
	[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description) {
			// Same dispatch and error handling as FireConnected, for a closed connection.
			if (OnDisconnected != null) {
				FdmsrcretailDisconnectedEventArgs cea_ = new FdmsrcretailDisconnectedEventArgs();
				cea_.Charset = ((rP) obj).Z();
				cea_._StatusCode = statusCode;
				cea_._Description = description;
			    try {
			        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
			            InvokeEvent(OnDisconnected, cea_);
			        }else OnDisconnected(this, cea_);
			    }catch(Exception ex) {
			        ru cx_ = new ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
			        ReportEventError(cx_);
			        ((rP) obj).Q(cx_);
			    }
			}
		}

		/// <summary>
		///   Reports information about errors during data delivery.
		/// </summary>
		/// <param name="errorCode">Error code.</param>
		/// <param name="description">Description of the error.</param>
	[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			// Builds the args from the given code and description and raises OnError directly or
			// marshalled.
			if (OnError != null) {
				FdmsrcretailErrorEventArgs cea_ = new FdmsrcretailErrorEventArgs();
				cea_.Charset = ((rP) obj).Z();
				cea_._ErrorCode = errorCode;
				cea_._Description = description;
			    try {
			        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
			            InvokeEvent(OnError, cea_);
			        }else OnError(this, cea_);
			    }catch(Exception ex) {
			        // Unlike the other Fire methods, this does not call ReportEventError, which
			        // would raise OnError again for a failure inside OnError's own handler.
			        ru cx_ = new ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
			        ((rP) obj).Q(cx_);
			    }
			}
		}

		/// <summary>
		///   Fires after the server presents its certificate to the client.
		/// </summary>
		/// <param name="certEncoded">The server certificate in binary format.</param>
		/// <param name="certSubject">The server certificate subject.</param>
		/// <param name="certIssuer">The server certificate issuer.</param>
		/// <param name="status">The status of the certificate validation.</param>
		/// <param name="accept">Whether or not the server certificate should be accepted.</param>
	[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			// accept works as an in/out parameter. Only element 0 is read and written, so the
			// caller must pass an array of at least one element.
			if (OnSSLServerAuthentication != null) {
				FdmsrcretailSSLServerAuthenticationEventArgs cea_ = new FdmsrcretailSSLServerAuthenticationEventArgs();
				cea_.Charset = ((rP) obj).Z();
				cea_._CertEncodedB = certEncoded;
				cea_._CertSubject = certSubject;
				cea_._CertIssuer = certIssuer;
				cea_._Status = status;
				// The handler starts from the caller's current decision. For example, accept[0] =
				// false with the status set lets the handler choose to accept anyway.
				cea_._Accept = accept[0];
			    try {
			        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
			            InvokeEvent(OnSSLServerAuthentication, cea_);
			        }else OnSSLServerAuthentication(this, cea_);
			    }catch(Exception ex) {
			        ru cx_ = new ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
			        ReportEventError(cx_);
			        ((rP) obj).Q(cx_);
			    }
				// Runs after the catch, so the handler's choice is written back even when the
				// handler threw. If a handler sets Accept to true, accept[0] becomes true.
				accept[0] = cea_._Accept;
			}
		}

		/// <summary>
		///   Shows the progress of the secure connection.
		/// </summary>
		/// <param name="message">The SSL conversation between the client and the server.</param>
	[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			// Same dispatch and error handling as FireStatus, for messages about the secure
			// connection.
			if (OnSSLStatus != null) {
				FdmsrcretailSSLStatusEventArgs cea_ = new FdmsrcretailSSLStatusEventArgs();
				cea_.Charset = ((rP) obj).Z();
				cea_._Message = message;
			    try {
			        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
			            InvokeEvent(OnSSLStatus, cea_);
			        }else OnSSLStatus(this, cea_);
			    }catch(Exception ex) {
			        ru cx_ = new ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
			        ReportEventError(cx_);
			        ((rP) obj).Q(cx_);
			    }
			}
		}

		/// <summary>
		///   Shows the progress of the FDMS/Datawire connection.
		/// </summary>
		/// <param name="message">Information about the current state of the connection.</param>
	[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStatus(string message) {
			// Same dispatch and error handling as FireConnected, carrying a single message string.
			if (OnStatus != null) {
				FdmsrcretailStatusEventArgs cea_ = new FdmsrcretailStatusEventArgs();
				cea_.Charset = ((rP) obj).Z();
				cea_._Message = message;
			    try {
			        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
			            InvokeEvent(OnStatus, cea_);
			        }else OnStatus(this, cea_);
			    }catch(Exception ex) {
			        ru cx_ = new ru(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message);
			        ReportEventError(cx_);
			        ((rP) obj).Q(cx_);
			    }
			}
		}

		/// <summary>
		/// Turns a handler failure into an OnError event. The error code and description come from
		/// ce, and no Charset is set on these args.
		/// </summary>
		private void ReportEventError(ru ce) {
			if (OnError != null) {
				FdmsrcretailErrorEventArgs cea_ = new FdmsrcretailErrorEventArgs();
				cea_._ErrorCode = ce.u();
				cea_._Description = ce.F();
				// Called directly on the current thread, even when InvokeThrough is set. An
				// exception thrown by this handler escapes to the Fire method's caller.
				OnError(this, cea_);
			}
		}
 		#region SynchronizationContext
		/// <summary>
 		/// If set to a valid SynchronizationContext, all event calls are synchronized through it.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(null)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Threading.SynchronizationContext InvokeThrough {
		  // Null means handlers run on whatever thread raises the event.
		  get { return invoker; }
		  set { invoker = value; }
		}
		private System.Threading.SynchronizationContext invoker;

		/// <summary>
		/// Runs a handler on the invoker's context and makes the raising thread wait for it, so the
		/// Fire methods behave as if the handler were called synchronously.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
		// Holding syncObj for the whole wait means only one marshalled event is in flight at a
		// time for this component.
		lock (syncObj) {
		  bool finished = false;
		  Exception error = null;
		  // DynamicInvoke wraps handler exceptions in TargetInvocationException. The inner
		  // exception is kept, so the Fire method's message shows the handler's own error text.
		  invoker.Post(delegate { try {
			onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
		  } catch (Exception ex) { error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally { finished = true; } } , null);

		  // Keeps waiting until the posted delegate's finally block sets finished, checking in
		  // steps through rL.L(syncObj, 10).
		  while (!finished) {
			rL.L(syncObj, 10);
		  }
		  // Rethrows on the raising thread so the calling Fire method's catch handles it as if the
		  // handler had run inline.
		  if (error != null) throw error;
		}
		}
		#endregion
		#region SyncRoot
		/// <summary>
		///   Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
		  // Reads go through the rP view of obj and writes go to obj.I; the component keeps no
		  // copy of its own.
		  get { return ((rP) obj).R(); }
		  set { obj.I(value); }
		}
		#endregion

	[Browsable(true)]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[DefaultValue("")]
	[Description("Identifies the merchant application to the Datawire System.")]
		public string ApplicationId {
			// This accessor shows the pattern used by the data properties below: forward to obj,
			// and rethrow an ru exception as SyneLioFdmsrcretailException so callers only need to
			// catch that one type.
			get {
				try {
					return obj.h();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			// Za.F is also used by the constructor to set the empty default.
			set {
				try {
					((Za) obj).F(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	[Description("Contains the customer's credit card information.")]
		public CCCard Card {
			// Each read builds a new CCCard around the inner Wby, so two reads give different
			// wrapper objects around the same data; null stays null.
			get {
				try {
			Wby  value = obj.C();
			return (value != null) ? new CCCard(value) : null;
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					// Unwrap passes the inner Wby to obj, and null clears the card.
					obj.x((calvirix.Wby) (value != null ? value.Unwrap() : null));
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeCard(){
			 return Card != null;
		}
	[Browsable(true)]
	[DefaultValue("")]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("Optional cash back amount to return to the customer.")]
		public string CashBack {
			get {
				try {
					// obj.Z() without an argument is a different overload from Z(string), which
					// the OrderNumber setter uses.
					return obj.Z();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					// Qs is the same setter the constructor calls to start CashBack empty.
					obj.Qs(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[DefaultValue("")]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("The customer's billing address.")]
		public string CustomerAddress {
			get {
				try {
					// Reads through obj.o(), while the setter writes through obj.C(value). Each
					// direction uses its own method.
					return obj.o();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.C(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[DefaultValue("")]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("Customer's zip code (or postal code if outside of the USA).")]
		public string CustomerZip {
			get {
				try {
					// Read through A() and written through Qj.
					return obj.A();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.Qj(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[DefaultValue("")]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("Identifies the merchant to the Datawire System.")]
		public string DatawireId {
			get {
				try {
					// Both accessors go through the Za view of obj, like ApplicationId and
					// GroupId.
					return ((Za) obj).d();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					((Za) obj).h(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[DefaultValue("")]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("The EMV Data returned from a Pin Pad after reading an EMV card.")]
		public string EMVData {
			get {
				try {
					// Read through RA(); written through the WGt view's n.
					return obj.RA();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					((WGt) obj).n(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[DefaultValue("")]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("The Id assigned by FDMS to identify the merchant or group of merchants.")]
		public string GroupId {
			get {
				try {
					// Read through Za.i and written through Za.T.
					return ((Za) obj).i();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					((Za) obj).T(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[DefaultValue(FdmsrcretailIndustryTypes.fritRetail)]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("The merchant's industry type.")]
		public FdmsrcretailIndustryTypes IndustryType {
			get {
				try {
					// The stored int is cast to the enum. A C# enum cast does no range check, so
					// an int with no matching member comes back as an undefined enum value.
					return (FdmsrcretailIndustryTypes) obj.SS();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					// The enum is stored as its int value, the form SU was given as 0 in the
					// constructor.
					obj.SU((int) value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Description("Specifies Level 2 (purchasing card information).")]
		public FDMSRcLevel2 Level2 {
			get {
				try {
					// Same wrapping as Card: a new FDMSRcLevel2 per read, or null when none is
					// set.
					WGX value = obj.RR();
					return (value != null) ? new FDMSRcLevel2(value) : null;
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					// Setting null clears the level 2 data.
					obj.Q((WGX) (value != null ? value.Unwrap() : null));
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}

		/// <summary>
		/// The designer writes Level2 into code only when it is not null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeLevel2(){
			 return Level2 != null;
		}
	[Browsable(true)]
	[DefaultValue("")]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("A unique Id used to identify the merchant within the FDMS and Datawire systems.")]
		public string MerchantId {
			get {
				try {
					// Read through RX; the setter uses M, which the constructor also calls to
					// start MerchantId empty.
					return obj.RX();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.M(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[DefaultValue("")]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("Used to identify a unique terminal within a merchant location.")]
		public string MerchantTerminalNumber {
			get {
				try {
					return obj.s();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.L(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[DefaultValue("")]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("A merchant assigned order number to uniquely reference the transaction.")]
		public string OrderNumber {
			get {
				try {
					return obj.Rv();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.Z(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Browsable(true)]
	[Description("This property includes a set of properties related to proxy access.")]
		public Proxy Proxy {
			get {
				try {
					// Wraps the inner tC in a new Proxy on each read.
					tC value = obj.oJ();
					return (value != null) ? new Proxy(value) : null;
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.hm((tC) (value != null ? value.Unwrap() : null));
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}

		/// <summary>
		/// `this.` makes clear the check uses the property, since the property has the same name as
		/// the Proxy type.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy(){
			 return this.Proxy != null;
		}
	[Browsable(true)]
	[DefaultValue("")]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("A value assigned by the merchant to uniquely reference a transaction and any subsequent related transactions.")]
		public string ReferenceNumber {
			get {
				try {
					return obj.RB();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.Y(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Browsable(true)]
	[ReadOnly(true)]
	[Description("Contains the response to an authorization request.")]
		public FDMSRcResponse Response {
			get {
				try {
					// Read-only: the value comes only from the inner object, and the getter wraps
					// it in a new FDMSRcResponse, or returns null.
					WGi value = obj.M();
					return (value != null) ? new FDMSRcResponse(value) : null;
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}

		/// <summary>
		/// Always false, so the designer never writes this read-only result into generated code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeResponse(){
			return false;
		}
	[Browsable(true)]
	[DefaultValue(FdmsrcretailReversalTransactionTypes.frttAuthOnly)]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("The type of transaction to reverse.")]
		public FdmsrcretailReversalTransactionTypes ReversalTransactionType {
			get {
				try {
					// Read through the WGt view's p and written through w, the call that set 0 in
					// the constructor.
					return (FdmsrcretailReversalTransactionTypes) ((WGt) obj).p();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.w((int) value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[DefaultValue(FdmsrcretailReversalTypes.frtFullReversal)]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("The type of reversal.")]
		public FdmsrcretailReversalTypes ReversalType {
			get {
				try {
					// Read through n and written through d. d was set to 0 in the constructor.
					return (FdmsrcretailReversalTypes) obj.n();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.d((int) value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[DefaultValue(FdmsrcretailSettlementModes.smiHostCapture)]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("Indicates whether the component uses Host Capture (0) or Terminal Capture (1) system.")]
		public FdmsrcretailSettlementModes SettlementMode {
			get {
				try {
					// Read through w() and written through V(int).
					return (FdmsrcretailSettlementModes) obj.w();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.V((int) value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					// Wraps the mX from Ce in a new Certificate. The setter hands the unwrapped
					// value to vB.
					mX value = obj.Ce();
					return (value != null) ? new Certificate(value) : null;
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.vB((mX) (value != null ? value.Unwrap() : null));
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert(){
			 return SSLAcceptServerCert != null;
		}
	[Browsable(true)]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[Description("The certificate to be used during SSL negotiation.")]
		public Certificate SSLCert {
			get {
				try {
					// Same wrapping as SSLAcceptServerCert, backed by CI and vM.
					mX value = obj.CI();
					return (value != null) ? new Certificate(value) : null;
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.vM((mX) (value != null ? value.Unwrap() : null));
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert(){
			 return SSLCert != null;
		}
	[Browsable(true)]
	[DefaultValue(FdmsrcretailSSLProviders.sslpAutomatic)]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("This specifies the SSL/TLS implementation to use.")]
		public FdmsrcretailSSLProviders SSLProvider {
			get {
				try {
					// Cast like IndustryType; the constructor's vF(0) sets the starting value.
					return (FdmsrcretailSSLProviders) obj.CJ();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.vF((int) value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[ReadOnly(true)]
	[Description("The server certificate for the last established connection.")]
		public Certificate SSLServerCert {
			get {
				try {
					// Read-only certificate from CU. It can be null when obj has none.
					mX value = obj.CU();
					return (value != null) ? new Certificate(value) : null;
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}

		/// <summary>
		/// Always false, so the server certificate is never serialized by the designer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert(){
			return false;
		}
	[Browsable(true)]
	[DefaultValue("")]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("The merchant assigned System Trace Audit Number(STAN).")]
		public string STAN {
			get {
				try {
					return obj.B();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.QV(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[DefaultValue(30)]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("A timeout for the component.")]
		public int Timeout {
			get {
				try {
					// Read through the ty view of obj. The setter's z is the call that set 30 in
					// the constructor.
					return ((ty) obj).B();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					// Any value is passed on as given. Range checks, if any, are left to obj and
					// would surface as SyneLioFdmsrcretailException.
					obj.z(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[DefaultValue("")]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("Third Party Processor Identifier assigned by FDMS.")]
		public string TPPID {
			get {
				try {
					return obj.RY();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.Qp(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[DefaultValue("")]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("The transaction amount to be authorized.")]
		public string TransactionAmount {
			get {
				try {
					return ((WGt) obj).Y();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.Qd(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[DefaultValue("")]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("Uniquely identifies the transaction.")]
		public string TransactionNumber {
			get {
				try {
					return ((ZK) obj).k();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.o(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[DefaultValue("https://staging1.datawire.net/sd/")]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("Location of the Datawire server to which transactions are sent.")]
		public string URL {
			get {
				try {
					// Read through ot and written through hO. hO also set the default in the
					// constructor.
					return obj.ot();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.hO(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
	[Browsable(true)]
	[DefaultValue("")]
	[Category("FDMSRcRetail")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description("Additional merchant identification field used when authorizing Visa transactions.")]
		public string VisaIdentifier {
			get {
				try {
					return obj.RJ();
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
			set {
				try {
					obj.Qu(value);
				}
				catch(ru e) {
					throw new SyneLioFdmsrcretailException(e);
				}
			}
		}
		/// <summary>
		///   Processes an Authorization transaction.
		/// </summary>
		public void AuthOnly() {
		// RTKCheck runs outside the try, so a license failure reaches the caller as its own
		// exception, not wrapped in SyneLioFdmsrcretailException. Each operation method below
		// follows this order.
		RTKCheck();
			try {
				obj.vw();
			}
			catch(ru e) {
				throw new SyneLioFdmsrcretailException(e);
			}		}

		/// <summary>
		///   Sends an Inquiry Balance message to the active host system.
		/// </summary>
		public void BalanceInquiry() {
		// Same pattern: license check, then obj.vS.
		RTKCheck();
			try {
				obj.vS();
			}
			catch(ru e) {
				throw new SyneLioFdmsrcretailException(e);
			}		}

		/// <summary>
		///   Captures a previously authorized transaction.
		/// </summary>
		public void Capture() {
		// Same pattern: license check, then obj.vX.
		RTKCheck();
			try {
				obj.vX();
			}
			catch(ru e) {
				throw new SyneLioFdmsrcretailException(e);
			}		}

		/// <summary>
		///   Set or retrieve a config setting.
		/// </summary>
	    public string Config(string configurationString) {
		  // Four exact, case-sensitive keys are answered here without RTKCheck or the inner
		  // object. BuildInfo matches the build shown by About, and LicenseInfo comes from nt.F
		  // with the current rtk.
		  if (configurationString == "NodeID") return tW.n();
		  else if (configurationString == "BuildInfo") return "16.0.8479";
		  else if (configurationString == "MajorVersion") return "16";
		  else if (configurationString == "LicenseInfo") return nt.F(33, typeof(Fdmsrcretail), rtk, "");
		  else if ((configurationString != null) && (configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI",System.StringComparison.CurrentCultureIgnoreCase)) && (configurationString.IndexOf('=') > 0)) {
		    // Reached for input such as " usefipscompliantapi=true": leading spaces are trimmed,
		    // case is ignored, and an '=' after the first character is required. The call passes
		    // rtk to nt.U, then execution falls through to the normal path below.
		    nt.U(rtk);
		  }

		// Every key not returned above needs the license check, including the UseFIPSCompliantAPI
		// case.
		RTKCheck();
			try {
				// obj.j(string) is a different overload from the obj.j() that Interrupt calls.
				return obj.j(configurationString);
			}
			catch(ru e) {
				throw new SyneLioFdmsrcretailException(e);
			}		}

		/// <summary>
		///   Processes a Stand Alone Refund transaction.
		/// </summary>
		public void Credit() {
		// Same pattern: license check, then obj.vn.
		RTKCheck();
			try {
				obj.vn();
			}
			catch(ru e) {
				throw new SyneLioFdmsrcretailException(e);
			}		}

		/// <summary>
		///   Accumulated information of transactions already completed.
		/// </summary>
		public string GetDetailAggregate() {
		RTKCheck();
			try {
				// Returns the inner object's string; SetDetailAggregate is the method that takes
				// an aggregate string in.
				return obj.vo();
			}
			catch(ru e) {
				throw new SyneLioFdmsrcretailException(e);
			}		}

		/// <summary>
		///   Performs end of day functions for Host Capture System.
		/// </summary>
		public void HostTotals() {
		RTKCheck();
			try {
				// Same pattern: license check, then obj.vB, a different method from the vB(mX)
				// setter used by SSLAcceptServerCert.
				obj.vB();
			}
			catch(ru e) {
				throw new SyneLioFdmsrcretailException(e);
			}		}

		/// <summary>
		///   Interrupt the current method.
		/// </summary>
		public void Interrupt() {
		RTKCheck();
			try {
				// Interrupt also needs the license check, so it can throw before reaching obj if
				// the license is rejected.
				obj.j();
			}
			catch(ru e) {
				throw new SyneLioFdmsrcretailException(e);
			}		}

		/// <summary>
		///   Clears all data/properties which are not needed for the next transaction and closes the connection to the FDMS Datawire system/host.
		/// </summary>
		public void Reset() {
		RTKCheck();
			try {
				// obj.z() takes no argument, unlike z(int) used by the Timeout setter.
				obj.z();
			}
			catch(ru e) {
				throw new SyneLioFdmsrcretailException(e);
			}		}

		/// <summary>
		///   Processes a void/reverse transaction for the current transaction.
		/// </summary>
		public void Reverse() {
		RTKCheck();
			try {
				obj.vp();
			}
			catch(ru e) {
				throw new SyneLioFdmsrcretailException(e);
			}		}

		/// <summary>
		///   Processes a Sales transaction.
		/// </summary>
		public void Sale() {
		RTKCheck();
			try {
				obj.vf();
			}
			catch(ru e) {
				throw new SyneLioFdmsrcretailException(e);
			}		}

		/// <summary>
		///   Total detail information of transactions already completed.
		/// </summary>
		/// <param name="aggregate">String containing previously captured Aggregate information.</param>
		public void SetDetailAggregate(string aggregate) {
		RTKCheck();
			try {
				// The aggregate string goes to obj.St unchanged, after the license check.
				obj.St(aggregate);
			}
			catch(ru e) {
				throw new SyneLioFdmsrcretailException(e);
			}		}

		/// <summary>
		///   Verifies card data without charging the card's balance.
		/// </summary>
		public void VerifyCard() {
		RTKCheck();
			try {
				// Same pattern: license check, then obj.vI.
				obj.vI();
			}
			catch(ru e) {
				throw new SyneLioFdmsrcretailException(e);
			}		}

	}
}
