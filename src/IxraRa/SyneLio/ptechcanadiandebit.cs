/*
 * Wraps one inner calvirix.Wya object as a designer-friendly component. Most properties and
 * methods forward to that object and rethrow any calvirix.ru it raises as
 * SyneLioPtechcanadiandebitException. The constructor creates the inner object with a shared lock
 * object, seeds its settings, and then validates a license, either from a supplied runtime key or
 * through LicenseManager. The public Fire* methods, hidden from code editors, build event-args
 * objects and deliver them to subscribers. Delivery is direct, or posted to the InvokeThrough
 * context with a wait for completion, and handler failures are reported through OnError and to the
 * inner object. Handler lists change through lock-free compare-and-swap loops, and working methods
 * call RTKCheck before touching the inner object.
 */
namespace IxraRa.SyneLio {
using System;
using System.ComponentModel;

using System.Threading;
/**
 * The PTechCanadianDebit component provides credit and debit card payment processing services to Canadian merchants.
 *
 * Using the PTechCanadianDebit component, merchants can communicate Interac debit card and credit card transactions
 * to Paymentech's payment processing network through Paymentech's NetConnect gateway.
 */
[System.ComponentModel.LicenseProvider(typeof(IxraRa.SyneLio.PtechcanadiandebitExtraValues))]
[DefaultEvent("OnSSLStatus")]
public class Ptechcanadiandebit : Component, calvirix.Wau, calvirix.vi {
	
	/**
	 * The SynchronizationContext instance of another thread through which the events of this class are redirected.
	 */
	private System.Threading.SynchronizationContext invoker;
	
	/**
	 * Get or set the thread through which the events of this class are redirected.
	 */
	[DefaultValue((string)null)]
	[Browsable(true)]
	[Description("If set to a valid Control, all event calls are synchronized through it.")]
	public System.Threading.SynchronizationContext InvokeThrough {
		get {
			return invoker;
		}
		set {
			// With null, or with a context equal to the raising thread's current one, every Fire
			// method invokes handlers inline on the raising thread instead of posting.
			invoker = value;
		}
	}
	
	
	/// <summary>
	/// Inner object that holds the settings and does the work; it is built in the constructor with
	/// this component and syncObj, and disposed by MyDispose.
	/// </summary>
	private calvirix.Wya obj;			
	/// <summary>
	/// Lock object handed to the inner object at construction; InvokeEvent also locks it while
	/// waiting for a posted handler.
	/// </summary>
	private Object     syncObj;
	
	[Browsable(false)]
	[Description("Gets or sets an object that can be used to synchronize access to this component.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Object SyncRoot {
		get {
			// SyncRoot is read from and written to the inner object rather than the syncObj field,
			// so setting it does not change the object InvokeEvent locks.
			return ((calvirix.rP)obj).R();
		}
		set {
			obj.I(value);
		}
	}
	

	
/**
 * Instantiates a new component. 
 */
public Ptechcanadiandebit() : this(null, null) {
}

/// <summary>
/// Passing a runtime key routes construction through the RTKCheck path instead of LicenseManager
/// validation.
/// </summary>
public Ptechcanadiandebit(String rtk) : this(null, rtk) {
}
public Ptechcanadiandebit(IContainer container) : this(container, null) {
}
/// <summary>
/// Becomes true after the first RTKCheck that completes, so later calls skip the key check.
/// </summary>
bool rtk_pass = false;
public Ptechcanadiandebit(IContainer container, String rtk) {
		
	// Adding itself to the container lets the container dispose this component when the container
	// is disposed.
	if (container != null) container.Add(this);
	// A calvirix.ru thrown while seeding defaults is swallowed, leaving the component usable with
	// whatever settings were applied before the failure.
	try {
		syncObj = new Object();
		obj = new calvirix.Wya(this, syncObj);

		((calvirix.rP)obj).V(/**AsmId*/"SyneLio");
		((calvirix.rP)obj).E(/**AsmBld*/"8479");
	    // Each call seeds one default, and the values match the DefaultValue attributes below (for
	    // example Timeout 60 and the default Server). The unmarked B(0) is the same call the
	    // AccountType setter makes, and A(27) is the call the InteracTransactionType setter makes.
	    obj.B(0);
		obj.w(/**(CardTrack2Data*/"");
		obj.i(/**(ClientNumber*/"");
		obj.s(/**(DebitCashBack*/"");
		obj.n(/**(DebitSurcharge*/"");
		obj.o(/**(EncryptedKeyIndex*/0);
		obj.k(/**(EncryptedPIN*/"");
		obj.A(/**(InteracTransactionType*/27);
		obj.E(/**(LastRetrievalNumber*/"");
		obj.C(/**(MACValue*/"");
		obj.bu(/**(MerchantNumber*/"");
		obj.bF(/**(Password*/"");
		obj.p(/**(PinPadSerialNumber*/"");
		obj.R(/**(RetrievalNumberToVoid*/"");
		obj.bX(/**(SequenceNumber*/0);
		obj.bi(/**(Server*/"https://netconnect1.chasepaymentech.com/NetConnect/controller");
		obj.vF(/**(SSLProvider*/0);
		obj.br(/**(TerminalNumber*/"");
		obj.z(/**(Timeout*/60);
		obj.bw(/**(TransactionAmount*/"");
		obj.bc(/**(UserId*/"");
		
	} catch (calvirix.ru) {
	}
		        

	// Three licensing paths exist. An explicit key is checked at once. A non-null GetHttpContext
	// in Runtime mode validates under a temporary context. Otherwise the standard LicenseManager
	// check runs and its License is kept.
	if (rtk != null) {
	  this.rtk = rtk;
	  RTKCheck();
	} else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
          // Locking on the LicenseManager type serialises changes to the process-wide
          // CurrentContext between instances that take this path.
          lock (typeof(LicenseManager)) {

    	    // The caller's context is saved so the finally block can restore it whatever Validate
    	    // does.
    	    LicenseContext old_context = LicenseManager.CurrentContext;

    	    try {
    	      // CurrentContext can only be replaced while no lock is held, so the swap must come
    	      // before LockContext.
    	      LicenseManager.CurrentContext = new calvirix.nb();

              // LockContext stops other code from replacing the temporary context while Validate
              // runs; the same static key must be given to UnlockContext.
              LicenseManager.LockContext(licenseManagerLock);

              // The returned License is discarded and any failure is ignored, so on this path lob
              // stays null and MyDispose has no license to release.
              LicenseManager.Validate(typeof(Ptechcanadiandebit), this);

    	    } catch (Exception) {
    	      // just ignore (no license)
            } finally {
              // Unlocking must come before restoring old_context, because LicenseManager refuses
              // to set CurrentContext while a lock is held.
              LicenseManager.UnlockContext(licenseManagerLock);
    	      LicenseManager.CurrentContext = old_context;
    	    }        
          }
	} else {
		// LicenseManager.Validate throws LicenseException when no valid license is found, so
		// construction fails on this path; otherwise the License is stored for disposal.
		this.lob = LicenseManager.Validate(typeof(Ptechcanadiandebit), this);
	}
	

	
	
	}
/// <summary>
/// Releases the license first, then the inner object. Nulling lob means a repeated call skips the
/// license.
/// </summary>
private void MyDispose() {
	if (lob != null) {
		lob.Dispose();
		lob = null;
	}

	if (obj != null) obj.Dispose();

}

/// <summary>
/// The finally block lets Component's own disposal, such as container removal and the Disposed
/// event, run even if releasing the inner object throws.
/// </summary>
protected override void Dispose(bool disposing) {
	try {
		MyDispose();
	} finally {
		base.Dispose(disposing);
	}
}

	/**
	 * Information about the component. Click to visit the product web page.
	 */
	[ParenthesizePropertyName(true)] 
	[Editor("IxraRa.SyneLio.AboutPtechcanadiandebitTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] 
	[DefaultValue("Nimbus SDK 2016 - www.nimbus.example")] 
	[Description("Information about the component. Click to visit the product web page.")] 
	public String About {
		// The getter returns a fixed build string and the setter discards input, so assigning
		// About never changes state.
		get { return "Nimbus SDK 2016 [Build 8479]"; }
		set { }
	}

	/// <summary>
	/// Runtime key. Null or empty means the RuntimeLicense getter will try to obtain one on its
	/// next read.
	/// </summary>
	private String rtk;
	/**
	 * Runtime license key (derived automatically from the development license).
	 */
	[Category("PTechCanadianDebit")] 
	[Browsable(false)] 
	[DefaultValue("")] 
	[Description("Runtime license key (derived automatically from the development license).")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
	public String RuntimeLicense {
	  get { 
	    // A cached non-empty key is returned unchanged. Otherwise a key is fetched from
	    // calvirix.nt.h and cached. Any failure leaves rtk null and the getter returns an empty
	    // string.
	    if (this.rtk != null && this.rtk.Length != 0) return this.rtk;
	    try {
	      int c = 0;
	      this.rtk = calvirix.nt.h(48, typeof(Ptechcanadiandebit), 
	          ref c);
	    } catch (Exception) {
	    }
	    return (this.rtk == null) ? "" : this.rtk;	      
	  }
	  set {
	   // Null or empty input is ignored rather than clearing the key, and "-" is the only way to
	   // clear it. For example, setting "-" first stores "-", then the next line resets rtk to
	   // null.
	   if (value != null && value.Length != 0) {
	     this.rtk = value;
	   }
           if (value == "-") this.rtk = null;
	  }
	}

	 /// <summary>
	 /// If calvirix.nt.l throws, rtk_pass stays false and the exception reaches the caller of the
	 /// public method unwrapped, so the check is repeated on the next call.
	 /// </summary>
	 private void RTKCheck() {
		 if (!rtk_pass) {
			 calvirix.nt.l(48,
			     typeof(Ptechcanadiandebit), rtk);
		     rtk_pass = true;
		 }

	 }


   /// <summary>
   /// License returned by LicenseManager.Validate on the default constructor path; null on the
   /// other paths and after disposal.
   /// </summary>
   private License lob;
   /// <summary>
   /// Static so that every instance passes the same key to LockContext and UnlockContext.
   /// </summary>
   private static readonly Object licenseManagerLock = new Object();
   /// <summary>
   /// When non-null, this is returned by GetHttpContext in place of GetHttpContextBase.
   /// </summary>
   private static Object httpCtx = null;

   /// <summary>
   /// Any exception is mapped to null, so choosing a licensing branch in the constructor cannot
   /// throw from here.
   /// </summary>
   private static Object GetHttpContext() {
     try {
       return httpCtx != null ? httpCtx : GetHttpContextBase();
     } catch (Exception) {
       return null; // don't want exceptions on license check to bleed out.
     }
   }


   /// <summary>
   /// Returns null, so GetHttpContext's result depends only on httpCtx.
   /// </summary>
   private static Object GetHttpContextBase() {
     return null;
   }

	  /**
	 * OnDataPacketIn event is fired when receiving a data packet from the transaction server. 
	 */
 	  public delegate void OnDataPacketInHandler(object sender, PtechcanadiandebitDataPacketInEventArgs e);
 	  
 	  /// <summary>
 	  /// Backing delegate for OnDataPacketIn; it is null while no handler is attached, which
 	  /// FireDataPacketIn tests before building event args.
 	  /// </summary>
 	  OnDataPacketInHandler dataPacketInHandlers;
 

	[Description("Fired when receiving a data packet from the transaction server.")] 
	public event OnDataPacketInHandler OnDataPacketIn {
		// Combines the new handler onto a snapshot and publishes it with CompareExchange. If
		// another thread changed the field meanwhile, the loop retries with the fresh value, so
		// concurrent subscriptions are never lost.
		add {
		  OnDataPacketInHandler current = this.dataPacketInHandlers;
		  OnDataPacketInHandler previous;
		  do {
		    previous = current;
		    OnDataPacketInHandler combined = (OnDataPacketInHandler)(Delegate.Combine(previous, value));
		    current = Interlocked.CompareExchange(ref dataPacketInHandlers, combined, previous);
		  }
		  while ((object)current != (object)previous);
		}
		// Same retry loop for removal. Removing a handler that is not attached leaves the list as
		// it was, and removing the last one stores null.
		remove {
		  OnDataPacketInHandler current = this.dataPacketInHandlers;
		  OnDataPacketInHandler previous;
		  do {
		    previous = current;
		    OnDataPacketInHandler combined = (OnDataPacketInHandler)(Delegate.Remove(previous, value));
		    current = Interlocked.CompareExchange(ref dataPacketInHandlers, combined, previous);
		  }
		  while ((object)current != (object)previous);
		}
 } 
 
 	

 	  [EditorBrowsable(EditorBrowsableState.Never)]  
	  public void FireDataPacketIn(byte[] dataPacket) {
	    // With no subscribers, no event args are built and the inner object is not queried for
	    // Charset.
	    if (dataPacketInHandlers != null) {
	      PtechcanadiandebitDataPacketInEventArgs _e  = new PtechcanadiandebitDataPacketInEventArgs();
	      // Charset is read from the inner object each time the event fires, so the args reflect
	      // the current setting.
	      _e.Charset = ((calvirix.rP)obj).Z();
	      
	      // The array reference is stored, not a copy, so a handler that edits the packet changes
	      // the caller's buffer.
	      _e._DataPacketB = dataPacket;
	      try {
	        // Posting is skipped when already on the target context, because InvokeEvent waits for
	        // the posted call and a post to the same context could only run after that wait ends.
	        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
	          InvokeEvent(dataPacketInHandlers, _e);
	        }
	        else dataPacketInHandlers.Invoke(this, _e);
	      } catch(Exception _ex) { 
	        // Handler exceptions do not reach the caller. They are wrapped with code -1, raised
	        // through OnError, then passed to the inner object through rP.Q.
	        calvirix.ru _ie = new calvirix.ru(_ex, -1, "An unhandled error occurred in the "
	            + "DataPacketIn event handler: " + _ex.Message);
	        ReportEventError(_ie);
	        ((calvirix.rP)obj).Q(_ie);
	      }
	    }
	    

	  }	  
	  /**
	 * OnDataPacketOut event is fired when sending a data packet to the transaction server. 
	 */
 	  public delegate void OnDataPacketOutHandler(object sender, PtechcanadiandebitDataPacketOutEventArgs e);
 	  
 	  /// <summary>
 	  /// Backing delegate for OnDataPacketOut; null while nothing is subscribed.
 	  /// </summary>
 	  OnDataPacketOutHandler dataPacketOutHandlers;
 

	[Description("Fired when sending a data packet to the transaction server.")] 
	public event OnDataPacketOutHandler OnDataPacketOut {
		// Same compare-and-swap subscription loop as OnDataPacketIn, retrying until the field
		// still holds the snapshot it combined onto.
		add {
		  OnDataPacketOutHandler current = this.dataPacketOutHandlers;
		  OnDataPacketOutHandler previous;
		  do {
		    previous = current;
		    OnDataPacketOutHandler combined = (OnDataPacketOutHandler)(Delegate.Combine(previous, value));
		    current = Interlocked.CompareExchange(ref dataPacketOutHandlers, combined, previous);
		  }
		  while ((object)current != (object)previous);
		}
		// Removal uses the same retry loop; a removed last handler leaves the field null.
		remove {
		  OnDataPacketOutHandler current = this.dataPacketOutHandlers;
		  OnDataPacketOutHandler previous;
		  do {
		    previous = current;
		    OnDataPacketOutHandler combined = (OnDataPacketOutHandler)(Delegate.Remove(previous, value));
		    current = Interlocked.CompareExchange(ref dataPacketOutHandlers, combined, previous);
		  }
		  while ((object)current != (object)previous);
		}
 } 
 
 	

 	  [EditorBrowsable(EditorBrowsableState.Never)]  
	  public void FireDataPacketOut(byte[] dataPacket) {
	    if (dataPacketOutHandlers != null) {
	      PtechcanadiandebitDataPacketOutEventArgs _e  = new PtechcanadiandebitDataPacketOutEventArgs();
	      _e.Charset = ((calvirix.rP)obj).Z();
	      
	      // Outgoing packet bytes are handed over by reference, as in FireDataPacketIn.
	      _e._DataPacketB = dataPacket;
	      try {
	        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
	          InvokeEvent(dataPacketOutHandlers, _e);
	        }
	        else dataPacketOutHandlers.Invoke(this, _e);
	      } catch(Exception _ex) { 
	        // Failures in an outgoing-packet handler are reported with code -1 through OnError and
	        // then to the inner object.
	        calvirix.ru _ie = new calvirix.ru(_ex, -1, "An unhandled error occurred in the "
	            + "DataPacketOut event handler: " + _ex.Message);
	        ReportEventError(_ie);
	        ((calvirix.rP)obj).Q(_ie);
	      }
	    }
	    

	  }	  
	  /**
	 * Information about error during data delivery. 
	 */
 	  public delegate void OnErrorHandler(object sender, PtechcanadiandebitErrorEventArgs e);
 	  
 	  /// <summary>
 	  /// Backing delegate for OnError. ReportEventError also reads it, so OnError subscribers
 	  /// receive handler failures from the other events too.
 	  /// </summary>
 	  OnErrorHandler errorHandlers;
 

	[Description("Information about errors during data delivery.")] 
	public event OnErrorHandler OnError {
		// Same compare-and-swap subscription loop as the other events.
		add {
		  OnErrorHandler current = this.errorHandlers;
		  OnErrorHandler previous;
		  do {
		    previous = current;
		    OnErrorHandler combined = (OnErrorHandler)(Delegate.Combine(previous, value));
		    current = Interlocked.CompareExchange(ref errorHandlers, combined, previous);
		  }
		  while ((object)current != (object)previous);
		}
		// Same compare-and-swap removal loop as the other events.
		remove {
		  OnErrorHandler current = this.errorHandlers;
		  OnErrorHandler previous;
		  do {
		    previous = current;
		    OnErrorHandler combined = (OnErrorHandler)(Delegate.Remove(previous, value));
		    current = Interlocked.CompareExchange(ref errorHandlers, combined, previous);
		  }
		  while ((object)current != (object)previous);
		}
 } 
 
 	

 	  [EditorBrowsable(EditorBrowsableState.Never)]  
	  public void FireError(int errorCode, String description) {
	    if (errorHandlers != null) {
	      PtechcanadiandebitErrorEventArgs _e  = new PtechcanadiandebitErrorEventArgs();
	      _e.Charset = ((calvirix.rP)obj).Z();
	      
	      // The error code and description are copied as given; the inner object's Charset is
	      // attached as for the other events.
	      _e._ErrorCode = errorCode;
	      _e._Description = description;
	      try {
	        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
	          InvokeEvent(errorHandlers, _e);
	        }
	        else errorHandlers.Invoke(this, _e);
	      } catch(Exception _ex) { 
	        // Unlike the other Fire methods, this one does not call ReportEventError, so an
	        // OnError handler that throws cannot raise OnError again; the failure goes only to the
	        // inner object.
	        calvirix.ru _ie = new calvirix.ru(_ex, -1, "An unhandled error occurred in the "
	            + "Error event handler: " + _ex.Message);
	        ((calvirix.rP)obj).Q(_ie);
	      }
	    }
	    

	  }	  
	  /**
	 * OnSSLServerAuthentication event is fired after the server presents its certificate to the client. 
	 */
 	  public delegate void OnSSLServerAuthenticationHandler(object sender, PtechcanadiandebitSSLServerAuthenticationEventArgs e);
 	  
 	  /// <summary>
 	  /// Backing delegate for OnSSLServerAuthentication; null while nothing is subscribed.
 	  /// </summary>
 	  OnSSLServerAuthenticationHandler sslServerAuthenticationHandlers;
 

	[Description("Fired after the server presents its certificate to the client.")] 
	public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
		// Same compare-and-swap subscription loop as the other events.
		add {
		  OnSSLServerAuthenticationHandler current = this.sslServerAuthenticationHandlers;
		  OnSSLServerAuthenticationHandler previous;
		  do {
		    previous = current;
		    OnSSLServerAuthenticationHandler combined = (OnSSLServerAuthenticationHandler)(Delegate.Combine(previous, value));
		    current = Interlocked.CompareExchange(ref sslServerAuthenticationHandlers, combined, previous);
		  }
		  while ((object)current != (object)previous);
		}
		// Same compare-and-swap removal loop as the other events.
		remove {
		  OnSSLServerAuthenticationHandler current = this.sslServerAuthenticationHandlers;
		  OnSSLServerAuthenticationHandler previous;
		  do {
		    previous = current;
		    OnSSLServerAuthenticationHandler combined = (OnSSLServerAuthenticationHandler)(Delegate.Remove(previous, value));
		    current = Interlocked.CompareExchange(ref sslServerAuthenticationHandlers, combined, previous);
		  }
		  while ((object)current != (object)previous);
		}
 } 
 
 	

 	  [EditorBrowsable(EditorBrowsableState.Never)]  
	  public void FireSSLServerAuthentication(byte[] certEncoded, String certSubject, String certIssuer, String status, bool[] accept) {
	    if (sslServerAuthenticationHandlers != null) {
	      PtechcanadiandebitSSLServerAuthenticationEventArgs _e  = new PtechcanadiandebitSSLServerAuthenticationEventArgs();
	      _e.Charset = ((calvirix.rP)obj).Z();
	      
	      _e._CertEncodedB = certEncoded;
	      _e._CertSubject = certSubject;
	      _e._CertIssuer = certIssuer;
	      _e._Status = status;
	      // accept is a one-element in/out flag. Element 0 seeds the args' Accept and later
	      // receives the handlers' decision, so the array must be non-null and hold at least one
	      // element.
	      _e._Accept = accept[0];
	      try {
	        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
	          InvokeEvent(sslServerAuthenticationHandlers, _e);
	        }
	        else sslServerAuthenticationHandlers.Invoke(this, _e);
	      } catch(Exception _ex) { 
	        calvirix.ru _ie = new calvirix.ru(_ex, -1, "An unhandled error occurred in the "
	            + "SSLServerAuthentication event handler: " + _ex.Message);
	        ReportEventError(_ie);
	        ((calvirix.rP)obj).Q(_ie);
	      }
	      // The flag is copied back after the try, so a decision made before a handler threw still
	      // stands. For example, a handler that sets Accept to true and then throws leaves
	      // accept[0] true.
	      accept[0] = _e._Accept;

	    }
	    

	  }	  
	  /**
	 * OnSSLStatus event is fired to show the progress of the secure connection. 
	 */
 	  public delegate void OnSSLStatusHandler(object sender, PtechcanadiandebitSSLStatusEventArgs e);
 	  
 	  /// <summary>
 	  /// Backing delegate for OnSSLStatus, the component's default event.
 	  /// </summary>
 	  OnSSLStatusHandler sslStatusHandlers;
 

	[Description("Shows the progress of the secure connection.")] 
	public event OnSSLStatusHandler OnSSLStatus {
		// Same compare-and-swap subscription loop as the other events.
		add {
		  OnSSLStatusHandler current = this.sslStatusHandlers;
		  OnSSLStatusHandler previous;
		  do {
		    previous = current;
		    OnSSLStatusHandler combined = (OnSSLStatusHandler)(Delegate.Combine(previous, value));
		    current = Interlocked.CompareExchange(ref sslStatusHandlers, combined, previous);
		  }
		  while ((object)current != (object)previous);
		}
		// Same compare-and-swap removal loop as the other events.
		remove {
		  OnSSLStatusHandler current = this.sslStatusHandlers;
		  OnSSLStatusHandler previous;
		  do {
		    previous = current;
		    OnSSLStatusHandler combined = (OnSSLStatusHandler)(Delegate.Remove(previous, value));
		    current = Interlocked.CompareExchange(ref sslStatusHandlers, combined, previous);
		  }
		  while ((object)current != (object)previous);
		}
 } 
 
 	

 	  [EditorBrowsable(EditorBrowsableState.Never)]  
	  public void FireSSLStatus(String message) {
	    if (sslStatusHandlers != null) {
	      PtechcanadiandebitSSLStatusEventArgs _e  = new PtechcanadiandebitSSLStatusEventArgs();
	      _e.Charset = ((calvirix.rP)obj).Z();
	      
	      // The status message is passed through unchanged.
	      _e._Message = message;
	      try {
	        if (invoker != null && invoker != System.Threading.SynchronizationContext.Current) {
	          InvokeEvent(sslStatusHandlers, _e);
	        }
	        else sslStatusHandlers.Invoke(this, _e);
	      } catch(Exception _ex) { 
	        // Status handler failures follow the same code -1 route: OnError first, then the inner
	        // object.
	        calvirix.ru _ie = new calvirix.ru(_ex, -1, "An unhandled error occurred in the "
	            + "SSLStatus event handler: " + _ex.Message);
	        ReportEventError(_ie);
	        ((calvirix.rP)obj).Q(_ie);
	      }
	    }
	    

	  }	  	
 	  
  /// <summary>
  /// Raises OnError inline on the current thread, bypassing InvokeThrough, using the code and text
  /// read from the wrapped exception. Because it runs inside a Fire method's catch block, an
  /// exception from an OnError handler leaves that block before rP.Q is called.
  /// </summary>
  private void ReportEventError(calvirix.ru ce) {
	if (errorHandlers != null) {
      PtechcanadiandebitErrorEventArgs _err  = new PtechcanadiandebitErrorEventArgs();
      _err._ErrorCode = ce.u();
      _err._Description = ce.F();
      errorHandlers.Invoke(this, _err);  
	}
  }

	/// <summary>
	/// Turns SynchronizationContext.Post into a blocking call. The handler runs on the invoker's
	/// context while the calling thread waits for it.
	/// </summary>
	private void InvokeEvent(Delegate onEventDelegate, Object onEventArgs) {
		lock(syncObj) {
			// finished and error are captured by the lambda, so the posted callback and the
			// waiting thread share them.
			bool finished = false;
			Exception error = null;
			invoker.Post(new SendOrPostCallback((Object state) => {
				try {
					// DynamicInvoke wraps handler exceptions in TargetInvocationException, so the
					// inner exception is unwrapped to give the caller the handler's own exception.
					onEventDelegate.DynamicInvoke(new Object[]{this, onEventArgs});
				} catch (Exception ex) {
					error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
				} finally {
					// Set in finally so the wait loop also ends when a handler throws. The
					// exception itself is rethrown on the calling thread and seen by the caller.
					finished = true;
				}
			}), null);
			// Loops, calling calvirix.rL.L with syncObj and 10, until the posted callback sets
			// finished.
			while (!finished) {
				calvirix.rL.L(syncObj, 10);
			}
			// The rethrown exception lands in the Fire method's catch, which wraps it with code -1
			// exactly as for an inline handler failure.
			if (error != null) throw error;
		}
	}

	/**
	 * Type of account selected by the cardholder.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue(PtechcanadiandebitAccountTypes.acctNotSet)] 
	[Browsable(true)] 
	[Description("Account type selected by the cardholder.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public PtechcanadiandebitAccountTypes AccountType {
	 get { 
	  try {
	    // The integer is cast to the enum without a range check, so a value with no matching
	    // member comes back as an undefined enum value.
	    return (PtechcanadiandebitAccountTypes)obj.i();
	  } catch (calvirix.ru e) {
	    // Each wrapper rethrows calvirix.ru as SyneLioPtechcanadiandebitException built from the
	    // original; other exception types pass through unwrapped.
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.B((int) value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * Authorises a payment transaction.
	 */
	
	  public void Authorize () {
	    // RTKCheck runs outside the try, so a failure in the key check is not converted to
	    // SyneLioPtechcanadiandebitException.
	    RTKCheck();
	    try {
	       obj.Sj();
	 return ;
    } catch (calvirix.ru exception) {
    throw new SyneLioPtechcanadiandebitException(exception);
    }

	  }
	/**
	 * The credit card number parsed from the CardTrack2Data.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue("")] 
	[Browsable(true)] 
	[ReadOnly(true)]
	[Description("The credit card number parsed from the CardTrack2Data .")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
	public String CardNumber {
	 get { 
	  try {
	    // Read-only: there is no setter, and the value always comes from the inner object.
	    return obj.g();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	}

	/**
	 * The Track2 portion of the debit card's magnetic stripe.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue("")] 
	[Browsable(true)] 
	[Description("The Track2 portion of the debit card's magnetic stripe.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public String CardTrack2Data {
	 get { 
	  try {
	    return obj.h();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    // The track data goes to the inner object as given; no format check happens here.
	    obj.w(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * Merchant configuration property, assigned by Paymentech.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue("")] 
	[Browsable(true)] 
	[Description("Merchant configuration property, assigned by Paymentech.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public String ClientNumber {
	 get { 
	  try {
	    return obj.k();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.i(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * Optional cash back amount for debit transactions.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue("")] 
	[Browsable(true)] 
	[Description("Optional cash back amount for debit transactions.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public String DebitCashBack {
	 get { 
	  try {
	    // Read through a cast to calvirix.WyZ while the setter calls obj.s directly; both act on
	    // the same inner object.
	    return ((calvirix.WyZ)this.obj).Q();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.s(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * Extra amount the merchant charges the customer for using a debit card.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue("")] 
	[Browsable(true)] 
	[Description("Extra amount the merchant charges the customer for using a debit card.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public String DebitSurcharge {
	 get { 
	  try {
	    // Surcharge is kept as a string and forwarded unchanged in both directions.
	    return obj.C();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.n(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * Specifies the current keys that are in use in the PIN pad and by Paymentech.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue(0)] 
	[Browsable(true)] 
	[Description("Specifies the current keys that are in use in the PIN pad and by Paymentech.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public int EncryptedKeyIndex {
	 get { 
	  try {
	    // Integer forwarded without range checks here; the constructor seeds 0.
	    return obj.L();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.o(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * Customer's PIN, encrypted by a PIN pad under the current PINKey.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue("")] 
	[Browsable(true)] 
	[Description("Customer's PIN, encrypted by a PIN pad under the current PINKey .")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public String EncryptedPIN {
	 get { 
	  try {
	    // The encrypted PIN string is passed through unchanged; this wrapper neither encrypts nor
	    // checks it.
	    return obj.o();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.k(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * Type of transaction to authorize.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue(PtechcanadiandebitInteracTransactionTypes.ittSale)] 
	[Browsable(true)] 
	[Description("Indicates the type of transaction to authorize.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public PtechcanadiandebitInteracTransactionTypes InteracTransactionType {
	 get { 
	  try {
	    // Same unchecked integer-to-enum cast as AccountType.
	    return (PtechcanadiandebitInteracTransactionTypes)obj.Q();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.A((int) value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * The last RetrievalNumber received from the host. Used for Void transactions.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue("")] 
	[Browsable(true)] 
	[Description("The last RetrievalNumber received from the host. Used for Void transactions.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public String LastRetrievalNumber {
	 get { 
	  try {
	    // Forwarded as a string in both directions; the constructor seeds it empty.
	    return obj.p();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.E(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * Hash of transaction data used to verify message was not tampered with.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue("")] 
	[Browsable(true)] 
	[Description("Hash of transaction data used to verify message was not tampered with.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public String MACValue {
	 get { 
	  try {
	    // The MAC string is stored and returned unchanged; computing it is not done by this
	    // property.
	    return obj.w();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.C(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * A unique number used to identify the merchant, assigned by Paymentech.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue("")] 
	[Browsable(true)] 
	[Description("A unique number used to identify the merchant, assigned by Paymentech.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public String MerchantNumber {
	 get { 
	  try {
	    // Merchant number read from the inner object; its setter forwards to obj.bu.
	    return obj.V();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.bu(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * Password for authentication with the NetConnect Server.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue("")] 
	[Browsable(true)] 
	[Description("Password for authentication with the NetConnect Server .")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public String Password {
	 get { 
	  try {
	    // Read through the calvirix.WyZ cast like DebitCashBack; the setter uses obj.bF directly.
	    return ((calvirix.WyZ)obj).g();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.bF(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * The serial number retrieved from the PIN pad.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue("")] 
	[Browsable(true)] 
	[Description("The serial number retrieved from the PIN pad.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public String PinPadSerialNumber {
	 get { 
	  try {
	    // Forwarded as a string; the constructor seeds it empty.
	    return obj.R();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.p(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * This property includes a set of properties related to proxy access.
	 */
	[Category("PTechCanadianDebit")] 
	[Browsable(true)] 
	[Description("This property includes a set of properties related to proxy access.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
	public Proxy Proxy {
	 get { 
	  try {
      // Each read builds a new Proxy wrapper, so two reads never return the same reference; a null
      // inner value gives null.
      calvirix.tC proxyA1A = this.obj.oJ();
      return (proxyA1A != null) ? new Proxy(proxyA1A) : null;
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    // Unwrap passes the wrapped inner object down, and assigning null forwards null.
	    obj.hm(value != null ? value.Unwrap() : null);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	[EditorBrowsable(EditorBrowsableState.Never)] 
	private bool ShouldSerializeProxy() {
	  // The designer persists Proxy only when the getter returns a non-null wrapper.
	  return this.Proxy != null;
	}

	/**
	 * Contains the response to the authorization.
	 */
	[Category("PTechCanadianDebit")] 
	[Browsable(true)] 
	[ReadOnly(true)]
	[Description("Contains the response to the authorization.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
	public PTechCanadianResponse Response {
	 get { 
	  try {
      // Each read wraps the current inner response in a new PTechCanadianResponse; null is passed
      // through.
      calvirix.WyE responseA1A = this.obj.jh();
      return (responseA1A != null) ? new PTechCanadianResponse(responseA1A) : null;
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	}

	[EditorBrowsable(EditorBrowsableState.Never)] 
	private bool ShouldSerializeResponse() {
	  // Response is output only, so the designer never persists it.
	  return false;
	}

	/**
	 * Retrieval Number (RN) indicating the transaction to void.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue("")] 
	[Browsable(true)] 
	[Description("Indicates the transaction to void.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public String RetrievalNumberToVoid {
	 get { 
	  try {
	    // Retrieval number read from the inner object; its setter forwards to obj.R.
	    return obj.u();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.R(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * Sequence number of the transaction.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue(0)] 
	[Browsable(true)] 
	[Description("Sequence number of the transaction.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public int SequenceNumber {
	 get { 
	  try {
	    // Integer forwarded without checks; the constructor seeds 0.
	    return obj.Z();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.bX(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * The URL for the PaymenTech NetConnect server.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue("https://netconnect1.chasepaymentech.com/NetConnect/controller")] 
	[Browsable(true)] 
	[Description("The URL for the PaymenTech NetConnect server.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public String Server {
	 get { 
	  try {
	    // The getter reads from the inner object, so the value reflects the constructor's seeded
	    // default until the setter changes it.
	    return obj.Wk();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.bi(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
	 */
	[Category("PTechCanadianDebit")] 
	[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] 
	[Browsable(true)] 
	[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
	public Certificate SSLAcceptServerCert {
	 get { 
	  try {
      // Same wrapping as Proxy: each read returns a new Certificate, or null.
      calvirix.mX sSLAcceptServerCertA1A = this.obj.Ce();
      return (sSLAcceptServerCertA1A != null) ? new Certificate(sSLAcceptServerCertA1A) : null;
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.vB(value != null ? value.Unwrap() : null);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	[EditorBrowsable(EditorBrowsableState.Never)] 
	private bool ShouldSerializeSSLAcceptServerCert() {
	  // Persisted by the designer only when a certificate is set.
	  return SSLAcceptServerCert != null;
	}

	/**
	 * The certificate to be used during SSL negotiation.
	 */
	[Category("PTechCanadianDebit")] 
	[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] 
	[Browsable(true)] 
	[Description("The certificate to be used during SSL negotiation.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
	public Certificate SSLCert {
	 get { 
	  try {
      // The client certificate is wrapped the same way; Unwrap in the setter hands down the inner
      // object.
      calvirix.mX sSLCertA1A = this.obj.CI();
      return (sSLCertA1A != null) ? new Certificate(sSLCertA1A) : null;
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.vM(value != null ? value.Unwrap() : null);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	[EditorBrowsable(EditorBrowsableState.Never)] 
	private bool ShouldSerializeSSLCert() {
	  // Persisted by the designer only when a client certificate is set.
	  return SSLCert != null;
	}

	/**
	 * This specifies the SSL/TLS implementation to use.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue(PtechcanadiandebitSSLProviders.sslpAutomatic)] 
	[Browsable(true)] 
	[Description("This specifies the SSL/TLS implementation to use.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public PtechcanadiandebitSSLProviders SSLProvider {
	 get { 
	  try {
	    // Same unchecked integer-to-enum cast as AccountType; the constructor seeds 0.
	    return (PtechcanadiandebitSSLProviders)obj.CJ();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.vF((int) value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * The server certificate for the last established connection.
	 */
	[Category("PTechCanadianDebit")] 
	[Browsable(true)] 
	[ReadOnly(true)]
	[Description("The server certificate for the last established connection.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] 
	public Certificate SSLServerCert {
	 get { 
	  try {
      // Read-only view of the inner server certificate, wrapped anew on each read.
      calvirix.mX sSLServerCertA1A = this.obj.CU();
      return (sSLServerCertA1A != null) ? new Certificate(sSLServerCertA1A) : null;
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	}

	[EditorBrowsable(EditorBrowsableState.Never)] 
	private bool ShouldSerializeSSLServerCert() {
	  // Server certificate is output, so the designer never persists it.
	  return false;
	}

	/**
	 * Terminal number assigned by Paymentech.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue("")] 
	[Browsable(true)] 
	[Description("Terminal number assigned by Paymentech.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public String TerminalNumber {
	 get { 
	  try {
	    // Terminal number read from the inner object; its setter forwards to obj.br.
	    return obj.WR();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.br(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * A timeout for the component.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue(60)] 
	[Browsable(true)] 
	[Description("A timeout for the component.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public int Timeout {
	 get { 
	  try {
	    // Forwarded without validation here, so zero or negative values are judged by the inner
	    // object; the constructor seeds 60.
	    return obj.B();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.z(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * Purchase amount for an authorization.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue("")] 
	[Browsable(true)] 
	[Description("Purchase amount for an authorization.")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public String TransactionAmount {
	 get { 
	  try {
	    // The amount is kept as a string and passed through unchanged, with no numeric parsing
	    // here.
	    return obj.WQ();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.bw(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}
	/**
	 * UserId for authentication with the NetConnect Server.
	 */
	[Category("PTechCanadianDebit")] 
	[DefaultValue("")] 
	[Browsable(true)] 
	[Description("UserId for authentication with the NetConnect Server .")] 
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)] 
	public String UserId {
	 get { 
	  try {
	    // User id read from the inner object; its setter forwards to obj.bc.
	    return obj.WX();
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 } 
	 set {
	  try {
	    obj.bc(value);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }
	 }
	}

	public String Config(String configurationString) {
	// Four keys are answered locally, before RTKCheck, by exact case-sensitive comparison. For
	// example, "BuildInfo" returns a constant, while "buildinfo" falls through to the inner
	// object.
	if (configurationString == "NodeID") return calvirix.tW.n();
	else if (configurationString == "BuildInfo") return "16.0.8479";
	else if (configurationString == "MajorVersion") return "16";
	else if (configurationString == "LicenseInfo") return 
	calvirix.nt.F(48, typeof(Ptechcanadiandebit),
	 rtk, "");

         // A UseFIPSCompliantAPI assignment also passes the runtime key to calvirix.nt.U before
         // forwarding. The name match ignores case and leading spaces, and it needs an '=' after
         // the first character. For example, " usefipscompliantapi=true" qualifies, but
         // "UseFIPSCompliantAPI" alone does not.
         if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase)
            && (configurationString.IndexOf('=') > 0)) {
              calvirix.nt.U(rtk);
         }
 // Every key not answered above, including null, goes through RTKCheck and then to the inner
 // object.
 RTKCheck();
	  try {
	    return obj.j(configurationString);
	  } catch (calvirix.ru e) {
	    throw new SyneLioPtechcanadiandebitException(e);
	  }

	 }
	/**
	 * Reads back data used to compute the HMAC value for the request.
	 */
	
	  public String GetRequestDataToMAC () {
	    RTKCheck();
	    try {
	     // Returns the inner object's string for the request MAC input; calvirix.ru failures are
	     // rewrapped.
	     return obj.je();
	    } catch (calvirix.ru e) {
	  throw new SyneLioPtechcanadiandebitException(e);
	  }

	  }
	/**
	 * Reads back data used to compute the HMAC value for the response.
	 */
	
	  public String GetResponseDataToMAC () {
	    RTKCheck();
	    try {
	     // Returns the inner object's string for the response MAC input, after the key check.
	     return obj.jR();
	    } catch (calvirix.ru e) {
	  throw new SyneLioPtechcanadiandebitException(e);
	  }

	  }
	/**
	 * Cancels the current network operation.
	 */
	
	  public void Interrupt () {
	    RTKCheck();
	    try {
	     // Delegates to the inner object, so whether an operation in progress stops is decided
	     // there.
	     obj.j();
	 return ;
    } catch (calvirix.ru exception) {
    throw new SyneLioPtechcanadiandebitException(exception);
    }

	  }
	/**
	 * Calculates the MAC Value field for the Request message.
	 */
	
	  public void MACReversal () {
	    RTKCheck();
	    try {
	      // Delegates to the inner object's jX after the key check; calvirix.ru failures are
	      // rewrapped.
	      obj.jX();
	 return ;
    } catch (calvirix.ru exception) {
    throw new SyneLioPtechcanadiandebitException(exception);
    }

	  }
	/**
	 * Requests current keys from Paymentech.
	 */
	
	  public void RequestCurrentKeys () {
	    RTKCheck();
	    try {
	      // Delegates to the inner object's jL after the key check, with the same exception
	      // wrapping as the other methods.
	      obj.jL();
	 return ;
    } catch (calvirix.ru exception) {
    throw new SyneLioPtechcanadiandebitException(exception);
    }

	  }

	/**
	 * Resets the component's properties to their default values.
	 */
	
	  public void Reset () {
	    RTKCheck();
	    try {
	     // Only the inner object is reset. This wrapper's InvokeThrough, runtime key, license and
	     // event subscriptions are left as they are.
	     obj.z();
	 return ;
    } catch (calvirix.ru exception) {
    throw new SyneLioPtechcanadiandebitException(exception);
    }

	  }
	/**
	 * Advises of a reversal of a previous transaction.
	 */
	
	  public void ReversalAdvice (int originalTransactionType, int reasonCode) {
	    RTKCheck();
	    try {
	      // Both codes are forwarded as raw integers, without checks here, to the two-argument B
	      // overload.
	      obj.B(originalTransactionType, reasonCode);
	 return ;
    } catch (calvirix.ru exception) {
    throw new SyneLioPtechcanadiandebitException(exception);
    }

	  }
}
}
