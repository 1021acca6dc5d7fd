using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Threading;


namespace IxraRa.SyneLio {
/// <summary>
/// The main class of the Tsysretail component.
/// </summary>
[LicenseProvider(typeof(TsysretailExtraValues))]
[DefaultEvent("OnSSLStatus")]
public class Tsysretail : System.ComponentModel.Component, calvirix.WEX, calvirix.vi {

  /// <summary>
  /// Shared with calvirix.WKG and used as the lock and wait object in InvokeEvent, so events posted to
  /// another context are waited for on the same monitor the module holds.
  /// </summary>
  private object syncObj; 
  private calvirix.WKG obj;

  private string rtk;

  private License lob;

  private SynchronizationContext invoker;



	private static readonly object licenseManagerLock = new object();
	private static object httpCtx = null;

	/// <summary>
	/// Any failure while looking up the context counts as "no context", so the constructor falls
	/// through to the plain license validation branch instead of throwing.
	/// </summary>
	private static object GetHttpContext() {
		try {
			return httpCtx != null ? httpCtx : GetHttpContextBase();
		} catch {
			return null;
		}
	}

	private static object GetHttpContextBase() {
		return null;
	}


  /// <summary>
  /// Every public constructor funnels into the (container, rtk) overload, so licensing runs exactly
  /// once per instance.
  /// </summary>
  public Tsysretail()
  : this((IContainer)null, (string)null) { }


  public Tsysretail(string rtk)
  : this((IContainer)null, rtk) { }


  public Tsysretail(IContainer container)
  : this(container, (string)null) { }


	private bool rtk_pass = false;
	public Tsysretail(IContainer container, string rtk) {
		if (container != null) container.Add(this);

		// The module is configured before any license check, so properties are readable even if
		// validation later throws. Keep these initial values matching the DefaultValue attributes,
		// or the designer will treat them as changed and serialize them.
		try {
			syncObj = new object();
			obj = new calvirix.WKG(this, syncObj);
			obj.V("SyneLio");
			obj.E("8479");
			obj.n(true);
			obj.w("");
			obj.R("");
			obj.F(1);
			obj.E(0);
			obj.o(1);
			obj.vF(0);
			obj.z(30);
			obj.Y("");
			((calvirix.Wnm)obj).E(0);
		} catch (calvirix.ru e) {
			
		}

		// There are three licensing paths. An explicit runtime key is checked directly; a runtime
		// use with an HTTP context validates under a temporary license context; everything else
		// uses the standard LicenseManager validation and keeps the returned license for disposal.
		if (rtk != null) {
			this.rtk = rtk;
			RTKCheck();

		} else if (GetHttpContext() != null 
				&& System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
			// LicenseManager.CurrentContext is process-wide state. The lock on its type serializes
			// the swap, and the finally block always unlocks and restores the saved context, even
			// when Validate throws, so other components see the original context afterwards.
			lock (typeof(System.ComponentModel.LicenseManager)) {
				LicenseContext savedContext = System.ComponentModel.LicenseManager.CurrentContext;
				try {
					System.ComponentModel.LicenseManager.CurrentContext = new calvirix.nb();
					// While locked with licenseManagerLock, other code cannot replace
					// CurrentContext until UnlockContext is called with the same object.
					System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
					System.ComponentModel.LicenseManager.Validate(typeof(Tsysretail), this);
				} catch (Exception ex) {
				} finally {
					System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
					System.ComponentModel.LicenseManager.CurrentContext = savedContext;
				}
			}
		} else {
			// The license returned here is stored in lob and released in MyDispose. On the other
			// two paths lob stays null.
			lob = System.ComponentModel.LicenseManager.Validate(typeof(Tsysretail), this);
		}
	}
	
  /// <summary>
  /// Displays the Tsysretail about dialog box.
  /// </summary>
  [EditorAttribute("IxraRa.SyneLio.AboutTsysretailTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), ParenthesizePropertyName(true), DefaultValueAttribute("Card SDK 2016 - www.cardsdk.example"), DescriptionAttribute("Information about the component. Click to visit the product web page.")]
  public string About {
    get {
    	// This is a fixed string, and the setter discards writes. The setter exists only so the
    	// property grid can show the editor.
    	return "Card SDK 2016 [Build 8479]";
    }
    set {
    }
  }
  
  /// <summary>
  /// The key is checked only on the first call per instance. After a successful check, rtk_pass
  /// skips the check for the rest of the object's life. If CheckRuntimeKey throws, rtk_pass stays
  /// false and the next call checks again.
  /// </summary>
  private void RTKCheck() {
	  if (!rtk_pass) {
		  calvirix.nt.l(69, typeof (Tsysretail), rtk);
		  rtk_pass = true;
	  }

  }
  
  [Browsable(false), 
  DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
  DefaultValue(""),
  Description("Runtime license key (derived automatically from the development license)."),
  Category("TSYSRetail")]
  public string RuntimeLicense {
  	get {
  		// A non-empty key is returned as is. Otherwise one is derived and cached in rtk, so later
  		// reads don't derive it again.
  		if (rtk != null && rtk.Length > 0) return rtk;
  		try {
	  	  int c = 0;
	  	  rtk = calvirix.nt.h(69, typeof(Tsysretail), ref c);
  		} catch (Exception e1) {
  			
  		}
	  	// Callers never get null. If derivation failed, they get an empty string.
	  	return rtk != null? rtk : "";
  	}
  	set {
	  	// Null and empty writes are ignored so designer serialization of an empty default cannot
	  	// wipe a key. Only the literal "-" clears the cached key.
	  	if (value != null && value.Length > 0) {
	  	  rtk = value;
	  	}
	  	if (value == "-") rtk = null;
  	}
  }
  
  /// <summary>
  /// The license is released before the module. obj is disposed but not nulled, so a later Fire*
  /// call would still reach it.
  /// </summary>
  private void MyDispose() {
    if (lob != null) {
      lob.Dispose();
      lob = null;
    }


    if (obj != null)
      obj.Dispose();
  } 
  
  /// <summary>
  /// The finally block ensures base.Dispose runs, removing the component from its container, even
  /// if releasing the license or module throws.
  /// </summary>
  protected override void Dispose(bool disposing) {
    try {
      MyDispose();
    } finally {
      base.Dispose(disposing); 
    }
  }
  
  
  public delegate void OnConnectedHandler(object sender, TsysretailConnectedEventArgs e);
  /// <summary>
  /// Fired immediately after a connection completes (or fails).
  /// </summary>
  [Description("Fired immediately after a connection completes (or fails).")]
  public event OnConnectedHandler OnConnected;
  
  /// <summary>
  /// This event is fired immediately after a connection completes (or fails).
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireConnected(int statusCode, string description) {
  	 
    if (OnConnected != null) {
      TsysretailConnectedEventArgs e = new TsysretailConnectedEventArgs();
      e.Charset = ((calvirix.rP)obj).Z();
      e._StatusCode = statusCode;
      e._Description = description;
      try { 
        // Marshalling happens only when a context is set and differs from the current one. Raising
        // on the target context itself calls the handler directly, because InvokeEvent would
        // otherwise wait for a post it is blocking.
        if (invoker != null && invoker != SynchronizationContext.Current) {
          InvokeEvent(OnConnected, e); 
        } else OnConnected(this, e);
      } catch (calvirix.ru ex) {
        // A handler exception never propagates into the caller's code. It is reported through
        // OnError and then passed to the module's error handling.
        calvirix.ru ex1 = new calvirix.ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
        ReportEventError(ex1);
		((calvirix.rP)obj).Q(ex1); 
		
      } catch (Exception ex) {
        calvirix.ru ex1 = new calvirix.ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
        ReportEventError(ex1);
        ((calvirix.rP)obj).Q(ex1);
      }
      
    }
  
  }
    

  public delegate void OnDataPacketInHandler(object sender, TsysretailDataPacketInEventArgs e);
  /// <summary>
  /// Fired when receiving a data packet from the transaction server.
  /// </summary>
  [Description("Fired when receiving a data packet from the transaction server.")]
  public event OnDataPacketInHandler OnDataPacketIn;
  
  /// <summary>
  /// Show low-level communication between local and remote server.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDataPacketIn(byte[] dataPacket) {
  	 
    if (OnDataPacketIn != null) {
      TsysretailDataPacketInEventArgs e = new TsysretailDataPacketInEventArgs();
      e.Charset = ((calvirix.rP)obj).Z();
      e._DataPacketB = dataPacket;
      try { 
        if (invoker != null && invoker != SynchronizationContext.Current) {
          InvokeEvent(OnDataPacketIn, e); 
        } else OnDataPacketIn(this, e);
      } catch (calvirix.ru ex) {
        calvirix.ru ex1 = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
        ReportEventError(ex1);
		((calvirix.rP)obj).Q(ex1); 
		
      } catch (Exception ex) {
        calvirix.ru ex1 = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
        ReportEventError(ex1);
        ((calvirix.rP)obj).Q(ex1);
      }
      
    }
  
  }
    

  public delegate void OnDataPacketOutHandler(object sender, TsysretailDataPacketOutEventArgs e);
  /// <summary>
  /// Fired when sending a data packet to the transaction server.
  /// </summary>
  [Description("Fired when sending a data packet to the transaction server.")]
  public event OnDataPacketOutHandler OnDataPacketOut;
  
  /// <summary>
  /// Show low-level communication between local and remote server.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDataPacketOut(byte[] dataPacket) {
  	 
    if (OnDataPacketOut != null) {
      TsysretailDataPacketOutEventArgs e = new TsysretailDataPacketOutEventArgs();
      e.Charset = ((calvirix.rP)obj).Z();
      e._DataPacketB = dataPacket;
      try { 
        if (invoker != null && invoker != SynchronizationContext.Current) {
          InvokeEvent(OnDataPacketOut, e); 
        } else OnDataPacketOut(this, e);
      } catch (calvirix.ru ex) {
        calvirix.ru ex1 = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
        ReportEventError(ex1);
		((calvirix.rP)obj).Q(ex1); 
		
      } catch (Exception ex) {
        calvirix.ru ex1 = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
        ReportEventError(ex1);
        ((calvirix.rP)obj).Q(ex1);
      }
      
    }
  
  }
    

  public delegate void OnDisconnectedHandler(object sender, TsysretailDisconnectedEventArgs e);
  /// <summary>
  /// Fired when a connection is closed.
  /// </summary>
  [Description("Fired when a connection is closed.")]
  public event OnDisconnectedHandler OnDisconnected;
  
  /// <summary>
  /// This event is fired when a connection is closed.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDisconnected(int statusCode, string description) {
  	 
    if (OnDisconnected != null) {
      TsysretailDisconnectedEventArgs e = new TsysretailDisconnectedEventArgs();
      e.Charset = ((calvirix.rP)obj).Z();
      e._StatusCode = statusCode;
      e._Description = description;
      try { 
        if (invoker != null && invoker != SynchronizationContext.Current) {
          InvokeEvent(OnDisconnected, e); 
        } else OnDisconnected(this, e);
      } catch (calvirix.ru ex) {
        calvirix.ru ex1 = new calvirix.ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
        ReportEventError(ex1);
		((calvirix.rP)obj).Q(ex1); 
		
      } catch (Exception ex) {
        calvirix.ru ex1 = new calvirix.ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
        ReportEventError(ex1);
        ((calvirix.rP)obj).Q(ex1);
      }
      
    }
  
  }
    

  public delegate void OnErrorHandler(object sender, TsysretailErrorEventArgs e);
  /// <summary>
  /// Information about errors during data delivery.
  /// </summary>
  [Description("Information about errors during data delivery.")]
  public event OnErrorHandler OnError;
  
  /// <summary>
  /// This event is fired in case of exceptional conditions during message processing.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireError(int errorCode, string description) {
  	 
    if (OnError != null) {
      TsysretailErrorEventArgs e = new TsysretailErrorEventArgs();
      e.Charset = ((calvirix.rP)obj).Z();
      e._ErrorCode = errorCode;
      e._Description = description;
      try { 
        if (invoker != null && invoker != SynchronizationContext.Current) {
          InvokeEvent(OnError, e); 
        } else OnError(this, e);
      } catch (calvirix.ru ex) {
        // Unlike the other events, a failure in the Error handler is not routed through
        // ReportEventError. That would call OnError again and could recurse.
        calvirix.ru ex1 = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
		((calvirix.rP)obj).Q(ex1); 
		
      } catch (Exception ex) {
        calvirix.ru ex1 = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
        ((calvirix.rP)obj).Q(ex1);
      }
      
    }
  
  }
    

  public delegate void OnResponseHandler(object sender, TsysretailResponseEventArgs e);
  /// <summary>
  /// Used with Interleaved Transaction Mode.
  /// </summary>
  [Description("Used with Interleaved Transaction Mode.")]
  public event OnResponseHandler OnResponse;
  
  /// <summary>
  /// This event is fired when a response to an interleaved authorization request is received.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireResponse(string transactionId, string responseCode, string responseText, string responseApprovalCode) {
  	 
    if (OnResponse != null) {
      TsysretailResponseEventArgs e = new TsysretailResponseEventArgs();
      e.Charset = ((calvirix.rP)obj).Z();
      e._TransactionId = transactionId;
      e._ResponseCode = responseCode;
      e._ResponseText = responseText;
      e._ResponseApprovalCode = responseApprovalCode;
      try { 
        if (invoker != null && invoker != SynchronizationContext.Current) {
          InvokeEvent(OnResponse, e); 
        } else OnResponse(this, e);
      } catch (calvirix.ru ex) {
        calvirix.ru ex1 = new calvirix.ru(ex, -1, "An unhandled error occurred in the Response event handler: " + ex.Message);
        ReportEventError(ex1);
        ((calvirix.rP)obj).Q(ex1);
      } catch (Exception ex) {
        calvirix.ru ex1 = new calvirix.ru(ex, -1, "An unhandled error occurred in the Response event handler: " + ex.Message);
        ReportEventError(ex1);
        ((calvirix.rP)obj).Q(ex1);
      }
      
    }
  
  }

  
  public delegate void OnSSLServerAuthenticationHandler(object sender, TsysretailSSLServerAuthenticationEventArgs e);
  /// <summary>
  /// Fired after the server presents its certificate to the client.
  /// </summary>
  [Description("Fired after the server presents its certificate to the client.")]
  public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
  
  /// <summary>
  /// Information about the server certificate is made available through this event before the secure connection is established.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
  	 
    if (OnSSLServerAuthentication != null) {
      TsysretailSSLServerAuthenticationEventArgs e = new TsysretailSSLServerAuthenticationEventArgs();
      e.Charset = ((calvirix.rP)obj).Z();
      e._CertEncodedB = certEncoded;
      e._CertSubject = certSubject;
      e._CertIssuer = certIssuer;
      e._Status = status;
      // accept is a one-element in/out array. The handler sees the module's current decision and
      // may change e.Accept.
      e._Accept = accept[0];
      try { 
        if (invoker != null && invoker != SynchronizationContext.Current) {
          InvokeEvent(OnSSLServerAuthentication, e); 
        } else OnSSLServerAuthentication(this, e);
      } catch (calvirix.ru ex) {
        calvirix.ru ex1 = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
        ReportEventError(ex1);
        ((calvirix.rP)obj).Q(ex1);
      } catch (Exception ex) {
        calvirix.ru ex1 = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
        ReportEventError(ex1);
        ((calvirix.rP)obj).Q(ex1);
      }
      // The handler's decision is copied back after the try block, so it is kept even when the
      // handler threw partway.
      accept[0] = e._Accept;
    }
  
  }
    

  public delegate void OnSSLStatusHandler(object sender, TsysretailSSLStatusEventArgs e);
  /// <summary>
  /// Shows the progress of the secure connection.
  /// </summary>
  [Description("Shows the progress of the secure connection.")]
  public event OnSSLStatusHandler OnSSLStatus;
  
  /// <summary>
  /// Important info about the SSL protocol as it passes.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSSLStatus(string message) {
  	 
    if (OnSSLStatus != null) {
      TsysretailSSLStatusEventArgs e = new TsysretailSSLStatusEventArgs();
      e.Charset = ((calvirix.rP)obj).Z();
      e._Message = message;
      try { 
        if (invoker != null && invoker != SynchronizationContext.Current) {
          InvokeEvent(OnSSLStatus, e); 
        } else OnSSLStatus(this, e);
      } catch (calvirix.ru ex) {
        calvirix.ru ex1 = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
        ReportEventError(ex1);
        ((calvirix.rP)obj).Q(ex1);
      } catch (Exception ex) {
        calvirix.ru ex1 = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
        ReportEventError(ex1);
        ((calvirix.rP)obj).Q(ex1);
      }
      
    }
  
  }

  /// <summary>
  /// This calls OnError directly on the current thread without going through InvokeThrough, and
  /// leaves Charset unset on the args. Exceptions from that handler are not caught here.
  /// </summary>
  private void ReportEventError(calvirix.ru ce) {
    if (OnError != null) {
      TsysretailErrorEventArgs ea = new TsysretailErrorEventArgs();
      ea._ErrorCode = ce.u();
      ea._Description = ce.Message;
      OnError(this, ea);
    }
  }
  /// <summary>
  /// This is used in invoking events.
  /// </summary>
  [Browsable(true), DefaultValue(null), Description("If set to a valid Control, all event calls are synchronized through it.")]
  public SynchronizationContext InvokeThrough { 
    get { return invoker; }
    set { invoker = value; }
    }

  /// <summary>
  /// This makes a posted event synchronous. The callback is queued on the target context and the
  /// raising thread waits until it has run, so handlers can safely read e and write results such as
  /// Accept back before the Fire* method continues.
  /// </summary>
  private void InvokeEvent(Delegate OnEventDelegate, object OnEventArgs) {
    lock(syncObj) {
    	
  		bool finished = false;
  		Exception error = null;
  		// finished is set in finally, so a handler that throws still releases the wait. The
  		// handler's exception is rethrown on the calling thread and reaches the Fire* catch
  		// blocks.
  		invoker.Post((newobj) => {
  			try {
  				OnEventDelegate.DynamicInvoke(this, OnEventArgs);
  			} catch (Exception ex) {
  				error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
  			} finally {
				finished = true;
			}
  		}, null);
  
  		// The loop polls the flag, waiting on syncObj with a timeout between checks. If the target
  		// context never runs posted work, this loop never ends while syncObj is held.
  		while (!finished) {
  			calvirix.rL.L(syncObj, 10);
		}
  		if (error != null) throw error;
	}	
  	
  }
  /// <summary>
  /// This is the synchronization object. Use it when you need to synchronize access to the component.
  /// </summary>
  [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Gets or sets an object that can be used to synchronize access to this component.")]
  public Object SyncRoot {
    get { 
      // The root lives in the module, so locking on it coordinates with the module's own
      // synchronization.
      return ((calvirix.rP)obj).R(); 
    }
    set { obj.I(value); }
  }
  
	

	/// <summary>
	/// Contains the customer's credit card information.
	/// </summary>
	[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
	Category("TSYSRetail"), 
	Description("Contains the customer's credit card information.")]
	public CCCard Card {
		get {
			try {
				var co = obj.B();
				// Each read builds a new wrapper around the module's object. Compare values rather
				// than references, and a null from the module maps to null.
				return co != null ? new CCCard(co) : null;
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
		
		set {
			try {
				// The wrapper is unwrapped so the module stores its own object, and null clears
				// the card.
				obj.n(value != null ? value.Unwrap() : null);
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
	}

	/// <summary>
	/// This shouldn't be used directly, it is to support design-time serialization.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeCard() {
		// The card is serialized by the designer only when one is set.
		return Card != null;
	}
	/// <summary>
	/// Indicates whether the current transaction is a card present transaction.
	/// </summary>
	[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue((bool)true), 
	Category("TSYSRetail"), 
	Description("Indicates whether the current transaction is a card present transaction.")]
	public bool CardPresent {
		get {
			try {
				return obj.F();
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
		
		set {
			try {
				obj.n(value);
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
	}
	
	/// <summary>
	/// The customer's billing address.
	/// </summary>
	[Category("TSYSRetail"), 
	DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
	Browsable(true), DefaultValue(""), 
	Description("The customer's billing address.")]
	public string CustomerAddress {
		get {
			try {
				return obj.J();
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
		
		set {
			try {
				obj.w(value);
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
	}

	/// <summary>
	/// Customer's zip code (or postal code if outside of the USA).
	/// </summary>
	[Category("TSYSRetail"), 
	DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
	Browsable(true), DefaultValue(""), 
	Description("Customer's zip code (or postal code if outside of the USA).")]
	public string CustomerZip {
		get {
			try {
				return obj.Z();
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
		
		set {
			try {
				obj.R(value);
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
	}

	/// <summary>
	/// Code which indicates the industry the merchant is engaged in.
	/// </summary>
	[Category("TSYSRetail"), 
	DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
	Browsable(true), DefaultValue(TsysretailIndustryTypes.sitRetail), 
	Description("Code which indicates the industry the merchant is engaged in.")]
	public TsysretailIndustryTypes IndustryType {
		get {
			try {
				// The module stores an int, and the cast does not check it against the enum, so
				// undefined values pass through unchanged.
				return (TsysretailIndustryTypes)obj.bg();
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
		
		set {
			try {
				obj.F((int)value);
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
	}
	
	/// <summary>
	/// Contains the merchant's setup information.
	/// </summary>
	[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
	Category("TSYSRetail"), 
	Description("Contains the merchant's setup information.")]
	public TSYSMerchant Merchant {
		get {
			try {
				var co = ((calvirix.Wnm)obj).u();
				return co != null ? new TSYSMerchant(co) : null;
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
		
		set {
			try {
				obj.V(value != null ? value.Unwrap() : null);
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
	}

	/// <summary>
	/// This shouldn't be used directly, it is to support design-time serialization.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeMerchant() {
		return Merchant != null;
	}
	/// <summary>
	/// Prestigious Lodging Program indicator for the Hotel Industry Type.
	/// </summary>
	[Category("TSYSRetail"), 
	DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
	Browsable(true), DefaultValue(TsysretailPrestigiousIndicators.piNotParticipating), 
	Description("Prestigious Lodging Program indicator for the Hotel Industry Type.")]
	public TsysretailPrestigiousIndicators PrestigiousIndicator {
		get {
			try {
				return (TsysretailPrestigiousIndicators)obj.M();
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
		
		set {
			try {
				obj.E((int)value);
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
	}
	
	/// <summary>
	/// Duration of an auto rental or hotel stay.
	/// </summary>
	[Category("TSYSRetail"), 
	DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
	Browsable(true), DefaultValue(1), 
	Description("Duration of an auto rental or hotel stay.")]
	public int RentalDuration {
		get {
			try {
				return obj.o();
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
		
		set {
			try {
				obj.o(value);
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
	}
	
	/// <summary>
	/// Contains the response to an authorization request.
	/// </summary>
	[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
	ReadOnly(true), 
	Category("TSYSRetail"), 
	Description("Contains the response to an authorization request.")]
	public TSYSResponse Response {
		get {
			try {
				var co = obj.u();
				return co != null ? new TSYSResponse(co) : null;
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
	}

	/// <summary>
	/// This shouldn't be used directly, it is to support design-time serialization.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeResponse() {
		// Response is read-only output, so it is never written into designer code.
		return false;
	}
	/// <summary>
	/// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
	/// </summary>
	[
	Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
	Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), 
	Category("TSYSRetail"), 
	Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
	public Certificate SSLAcceptServerCert {
		get {
			try {
				var co = obj.Ce();
				return co != null ? new Certificate(co) : null;
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
		
		set {
			try {
				obj.vB(value != null ? value.Unwrap() : null);
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
	}

	/// <summary>
	/// This shouldn't be used directly, it is to support design-time serialization.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLAcceptServerCert() {
		return SSLAcceptServerCert != null;
	}
	/// <summary>
	/// The certificate to be used during SSL negotiation.
	/// </summary>
	[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
	Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), 
	Category("TSYSRetail"), 
	Description("The certificate to be used during SSL negotiation.")]
	public Certificate SSLCert {
		get {
			try {
				var co = obj.CI();
				return co != null ? new Certificate(co) : null;
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
		
		set {
			try {
				obj.vM(value != null ? value.Unwrap() : null);
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
	}

	/// <summary>
	/// This shouldn't be used directly, it is to support design-time serialization.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLCert() {
		return SSLCert != null;
	}
	/// <summary>
	/// This specifies the SSL/TLS implementation to use.
	/// </summary>
	[Category("TSYSRetail"), 
	DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
	Browsable(true), DefaultValue(TsysretailSSLProviders.sslpAutomatic), 
	Description("This specifies the SSL/TLS implementation to use.")]
	public TsysretailSSLProviders SSLProvider {
		get {
			try {
				return (TsysretailSSLProviders)obj.CJ();
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
		
		set {
			try {
				obj.vF((int)value);
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
	}
	
	/// <summary>
	/// The server certificate for the last established connection.
	/// </summary>
	[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
	ReadOnly(true), 
	Category("TSYSRetail"), 
	Description("The server certificate for the last established connection.")]
	public Certificate SSLServerCert {
		get {
			try {
				var co = obj.CU();
				return co != null ? new Certificate(co) : null;
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
	}

	/// <summary>
	/// This shouldn't be used directly, it is to support design-time serialization.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLServerCert() {
		// The server certificate is only known after a connection, so it is never serialized.
		return false;
	}
	/// <summary>
	/// A timeout for the component.
	/// </summary>
	[Category("TSYSRetail"), 
	DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
	Browsable(true), DefaultValue(30), 
	Description("A timeout for the component.")]
	public int Timeout {
		get {
			try {
				return ((calvirix.ty)obj).B();
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
		
		set {
			try {
				obj.z(value);
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
	}
	
	/// <summary>
	/// Purchase amount to be authorized.
	/// </summary>
	[Category("TSYSRetail"), 
	DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
	Browsable(true), DefaultValue(""), 
	Description("Purchase amount to be authorized.")]
	public string TransactionAmount {
		get {
			try {
				return obj.vF();
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
		
		set {
			try {
				obj.Y(value);
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
	}

	/// <summary>
	/// Sequence number of this transaction.
	/// </summary>
	[Category("TSYSRetail"), 
	DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), 
	Browsable(true), DefaultValue(0), 
	Description("Sequence number of this transaction.")]
	public int TransactionNumber {
		get {
			try {
				return obj.bi();
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
		
		set {
			try {
				((calvirix.Wnm)obj).E(value);
			} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
			}		
		}
	}
	

	/// <summary>
	/// Authenticates the card.
	/// </summary>
	public void AuthenticateCard() {
    // Every operation rechecks the runtime key first, which costs nothing after the first success.
    RTKCheck();
	  
		try {
			obj.i();
		} catch (calvirix.ru e) {
  			throw new SyneLioTsysretailException(e);
		}		
	}


	/// <summary>
	/// Sends a credit authorization to TSYS. The result is available through the Response property.
	/// </summary>
	public void Authorize() {
	  RTKCheck();
		try {
			obj.cv();
		} catch (calvirix.ru e) {
      			throw new SyneLioTsysretailException(e);
		}		
	}

	/// <summary>
	/// Sets or queries a configuration parameter of the Tsysretail component.
	/// </summary>
	public string Config(string configurationString) {
    // These reserved keys are answered locally before the license check, so version, build and
    // license information stay readable without a valid runtime key.
    if (configurationString == "NodeID") return calvirix.tW.n();
    if (configurationString == "BuildInfo") return "16.0.8479";
    if (configurationString == "MajorVersion") return "16";
    if (configurationString == "LicenseInfo")
    	return calvirix.nt.F(69, typeof(Tsysretail), rtk, "");

    // The FIPS license is checked only when the setting is being assigned: the name, ignoring case
    // and leading spaces, followed by an '=' after position 0. A plain query such as
    // "UseFIPSCompliantAPI" skips it.
    if (configurationString != null
        && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase)
        && configurationString.IndexOf('=') > 0) {
      calvirix.nt.U(rtk);
    }
		
	  RTKCheck();
	  
		try {
			// All other strings go to the module, which handles both "name" queries and
			// "name=value" assignments and returns the resulting text.
			return obj.j(configurationString);
		} catch (calvirix.ru e) {
   			throw new SyneLioTsysretailException(e);
		}		
	}
	

	/// <summary>
	/// Gets the detail values from a multi line config array.
	/// </summary>
	public string GetDetailAggregate() {
	  RTKCheck();
	  
		try {
			return obj.ct();
		} catch (calvirix.ru e) {
  			throw new SyneLioTsysretailException(e);
		}		
	}

	/// <summary>
	/// Interrupt the current method.
	/// </summary>
	public void Interrupt() {
	  RTKCheck();
	  
		try {
			obj.j();
		} catch (calvirix.ru e) {
  			throw new SyneLioTsysretailException(e);
		}		
	}

	/// <summary>
	/// Resets all outputs and properties.
	/// </summary>
	public void Reset() {
	  RTKCheck();
	  
		try {
			obj.z();
		} catch (calvirix.ru e) {
  			throw new SyneLioTsysretailException(e);
		}		
	}
	

}


}
