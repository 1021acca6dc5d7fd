/*
 * Exposes a designer-ready component whose properties and methods all forward to one core object,
 * obj, which the constructor creates and loads with defaults through the same setters the
 * properties use. Property accessors turn core exceptions into SyneLioPtechhealthcareException.
 * The transaction methods, and Config for keys it does not answer itself, first run a one-time
 * license check through RTKCheck. The public Fire methods build event args and either raise the
 * event directly or marshal it to the InvokeThrough context through InvokeEvent. They send handler
 * exceptions to OnError and on to the core. Dispose releases the license object and the core
 * object.
 */
using calvirix;

using System;

using System.ComponentModel;

namespace IxraRa.SyneLio {
/// <summary>
///   The Ptechhealthcare component used to perform Health Care Auto-Substantiation transactions.
/// </summary>
/// <remarks>
///   Non-Visual Control. The PTechHealthCare component is used to perform Health Care Auto-Substantiation
///   transactions (Healthcare industries only).
/// </remarks>


[LicenseProvider(typeof(PtechhealthcareExtraValues))]
[DefaultEvent("OnSSLStatus")]
public class Ptechhealthcare : System.ComponentModel.Component, calvirix.WaO, calvirix.vi  {
	/// <summary>
	/// The single core object behind every property, method and event Charset in this class. It is
	/// created in the constructor with this component and syncObj, and disposed in MyDispose.
	/// </summary>
	private calvirix.WyC obj;
	/// <summary>
	/// Created before the core object and handed to its constructor. InvokeEvent locks this same
	/// field, so marshaled event calls from different threads are raised one at a time.
	/// </summary>
	private object syncObj;
	/// <summary>
	/// Runtime license key. It is set by the constructor, by the RuntimeLicense setter, or cached
	/// by the RuntimeLicense getter, and it is passed to every license call in this class.
	/// </summary>
	private string rtk;
	private static readonly object licenseManagerLock = new object();
	private static object httpCtx = null;
	private static object GetHttpContext() {
		try { return httpCtx ?? GetHttpContextBase(); } catch { return null; }
	}
	private static object GetHttpContextBase() {
		return null;
	}
	/// <summary>
	/// License returned by LicenseManager.Validate in the constructor's last branch. It is kept
	/// only so MyDispose can dispose it, and stays null when another branch ran.
	/// </summary>
	private System.ComponentModel.License lob;

	/// <summary>
	///   Creates a new instance of the Ptechhealthcare component, using a development license key.
	/// </summary>
	public Ptechhealthcare() : this(null, null) {
		
	}



	/// <summary>
	///   Creates a new instance of the Ptechhealthcare component.
	/// </summary>
	public Ptechhealthcare(string rtk) : this(null, rtk) {
		
	}



	/// <summary>
	/// Designer constructor: a non-null container takes this component into its collection and
	/// disposes it along with itself. No runtime key is supplied.
	/// </summary>
	public Ptechhealthcare(System.ComponentModel.IContainer container) : this(container, null) {
		
	}
	
	/// <summary>
	/// Becomes true only after RTKCheck's license call returns normally, so later calls skip that
	/// call. If the call throws, the flag stays false and the next operation tries again.
	/// </summary>
	private bool rtk_pass = false;
	/// <summary>
	///   Creates a new instance of the Ptechhealthcare component.
	/// </summary>
   public Ptechhealthcare(System.ComponentModel.IContainer container, string rtk) {
		
		// The component joins the container before the core object exists, so the container
		// already holds it if a later step of the constructor throws.
		if (container != null)
			container.Add(this);
		
		try {
			syncObj = new object();
			// If the core constructor or any setter below throws calvirix.ru, the catch swallows
			// it, the remaining defaults are skipped, and licensing still runs afterward.
			obj = new calvirix.WyC(this, syncObj);
			((calvirix.rP)obj).V("SyneLio");
			((calvirix.rP)obj).E("8479");
			// From here on, each call is the setter of a property with that property's
			// DefaultValue. For example, obj.T(false) is AllowPartialAuths, obj.bi with the URL is
			// Server, and obj.z(60) is Timeout. If you change a default here, change the matching
			// DefaultValue attribute too, or the designer will see the property as modified and
			// serialize it.
			obj.T(false);
			obj.i("");
			obj.C("");
			obj.g("");
			obj.w("");
			obj.A("");
			obj.p(0);
			((calvirix.WyZ)obj).V("7");
			obj.Z(0);
			obj.Sj(0);
			obj.bb("");
			obj.bu("");
			obj.bF("");
			obj.bh(0);
			obj.Sm("");
			obj.E("");
			obj.bX(0);
			obj.bi("https://netconnect1.chasepaymentech.com/NetConnect/controller");
			obj.vF(0);
			obj.br("");
			obj.z(60);
			obj.J("");
			obj.bw("");
			obj.bc("");
			obj.V("");
		} catch (calvirix.ru) {}
		
		// A key passed to the constructor is stored and checked during construction instead of at
		// the first operation. A key assigned later through RuntimeLicense is only stored and is
		// not rechecked once rtk_pass is true.
		if (rtk != null) {
			this.rtk = rtk;
			RTKCheck();
		} else if (GetHttpContext()!=null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
			lock (typeof(System.ComponentModel.LicenseManager)) {
				System.ComponentModel.LicenseContext ctx = System.ComponentModel.LicenseManager.CurrentContext;
				try {
					System.ComponentModel.LicenseManager.CurrentContext = new calvirix.nb();
					System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
					System.ComponentModel.LicenseManager.Validate(typeof(Ptechhealthcare), this);
				} catch (System.Exception) {
				} finally {
					System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
					System.ComponentModel.LicenseManager.CurrentContext = ctx;
				}
			}
		} else {
			// Without a key, the standard LicenseManager.Validate runs in the current license
			// context and throws LicenseException if no valid license is found. The returned
			// License is kept in lob for disposal.
			lob = System.ComponentModel.LicenseManager.Validate(typeof(Ptechhealthcare), this);
		}
   }

	[Description("Information about the component. Click to visit the product web page.")]
	[DefaultValue("4D Payments SDK 2016 - www.4ixrara.com")]
	[ParenthesizePropertyName(true)]
	[Editor("IxraRa.SyneLio.AboutPtechhealthcareTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public string About {
		// The getter returns a constant and the setter discards whatever is assigned. The designer
		// can therefore show the entry and open its editor while the value never changes.
		get { return "4D Payments SDK 2016 [Build 8479]"; }
		set {  }
	}

	[DefaultValue("")]
	[Category("PTechHealthCare")]
	[Description("Runtime license key (derived automatically from the development license).")]
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public string RuntimeLicense {
		// A non-empty cached key wins. Otherwise the key is fetched once and cached in rtk, so
		// later reads and license checks reuse it. If fetching throws, rtk keeps its old value,
		// and a null key reads back as an empty string, never as null.
		get {
			if (rtk != null && rtk.Length > 0) return rtk;
			try {
				int c = 0;
				rtk = calvirix.nt.h(54, typeof(IxraRa.SyneLio.Ptechhealthcare), ref c);
			} catch (Exception) {}
			return rtk != null ? rtk : "";
		}
		// Null and empty assignments are ignored. "-" is first stored like any key and then
		// cleared to null by the next line. Assigning "-" therefore drops the key, and the getter
		// fetches a fresh one on its next read.
		set {
			if (value != null && value.Length > 0) rtk = value;
			if (value == "-") rtk = null;
		}
	}

	/// <summary>
	/// Called by the constructor when a key is given, by each public method below, and by Config
	/// for keys it does not answer itself. It runs the license call with the current rtk only until
	/// that call first returns normally.
	/// </summary>
	private void RTKCheck() {
		if (!rtk_pass) {
			calvirix.nt.l(54, typeof(IxraRa.SyneLio.Ptechhealthcare), rtk);
			rtk_pass = true;
		}
	}

    /// <summary>
    /// lob is set to null after disposal, so a repeated Dispose does not dispose it twice.
    /// </summary>
    private void MyDispose() {
		if (lob != null) { 
			lob.Dispose(); lob = null; 
		}
		if (obj != null) obj.Dispose();
	}

    
	
	/// <summary>
	/// MyDispose runs first and base.Dispose runs in finally. The component is therefore still
	/// removed from its container and still raises Disposed even if releasing the core throws.
	/// MyDispose runs for both values of disposing.
	/// </summary>
	protected override void Dispose(bool disposing) {
		try {
			MyDispose();
		} finally {
			base.Dispose(disposing);
		}
	}
	

#region OnDataPacketIn event.
	/// <summary>The OnDataPacketIn event delegate.</summary>
	public delegate void OnDataPacketInHandler(object sender, PtechhealthcareDataPacketInEventArgs e);
	
	[Description("Fired when receiving a data packet from the transaction server.")]
	public event OnDataPacketInHandler OnDataPacketIn;
	
	[EditorBrowsable (EditorBrowsableState.Never)] 
    public void FireDataPacketIn(byte[] dataPacket) {
    		// When no handler is attached, no args are built and nothing is marshaled, so an
    		// unhandled packet costs only this null check.
    		if (OnDataPacketIn != null) {
		    	PtechhealthcareDataPacketInEventArgs e = new PtechhealthcareDataPacketInEventArgs();
			// Charset is read from the core on every raise rather than cached, so the args always
			// carry the core's current setting.
			e.Charset = ((calvirix.rP)obj).Z();
			e._DataPacketB = dataPacket;
			
			try {
				// The call is marshaled only when InvokeThrough is set and differs from the
				// raising thread's SynchronizationContext. Example: raised on a worker thread
				// whose Current is null, with InvokeThrough set to a UI context, Equals is false,
				// so InvokeEvent posts the call and waits. When InvokeThrough is null, or the
				// thread is already on that context, the handler runs directly.
				if (invoker != null && !invoker.Equals(System.Threading.SynchronizationContext.Current)) 
					InvokeEvent(OnDataPacketIn, e); else
					OnDataPacketIn(this, e);
			}
			catch (Exception ex) {
				// A handler's exception does not leave this method as thrown. It is wrapped with
				// code -1 and the handler's message. For example, a handler throwing "bad" yields
				// "An unhandled error occurred in the DataPacketIn event handler: bad".
				calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
				
				// OnError is told first, then the error goes to the core through Q.
				// ReportEventError raises OnError directly on this thread and does not go through
				// InvokeThrough.
				ReportEventError(err);
				((calvirix.rP)obj).Q(err);
			}
			return;
   
		}
	}
#endregion
#region OnDataPacketOut event.
	/// <summary>The OnDataPacketOut event delegate.</summary>
	public delegate void OnDataPacketOutHandler(object sender, PtechhealthcareDataPacketOutEventArgs e);
	
	[Description("Fired when sending a data packet to the transaction server.")]
	public event OnDataPacketOutHandler OnDataPacketOut;
	
	[EditorBrowsable (EditorBrowsableState.Never)] 
    public void FireDataPacketOut(byte[] dataPacket) {
    		// Same shape as FireDataPacketIn, applied to outgoing bytes. Handler exceptions become
    		// code -1 errors whose message names DataPacketOut.
    		if (OnDataPacketOut != null) {
		    	PtechhealthcareDataPacketOutEventArgs e = new PtechhealthcareDataPacketOutEventArgs();
			e.Charset = ((calvirix.rP)obj).Z();
			e._DataPacketB = dataPacket;
			
			try {
				if (invoker != null && !invoker.Equals(System.Threading.SynchronizationContext.Current)) 
					InvokeEvent(OnDataPacketOut, e); else
					OnDataPacketOut(this, e);
			}
			catch (Exception ex) {
				calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
				
				ReportEventError(err);
				((calvirix.rP)obj).Q(err);
			}
			return;
   
		}
	}
#endregion
#region OnError event.
	/// <summary>The OnError event delegate.</summary>
	public delegate void OnErrorHandler(object sender, PtechhealthcareErrorEventArgs e);
	
	[Description("Information about errors during data delivery.")]
	public event OnErrorHandler OnError;
	
	[EditorBrowsable (EditorBrowsableState.Never)] 
    public void FireError(int errorCode, string description) {
    		// Unlike the other Fire methods, this one does not pass a throwing OnError handler's
    		// failure to ReportEventError, which would raise OnError again for its own failure.
    		// The wrapped error goes only to the core through Q.
    		if (OnError != null) {
		    	PtechhealthcareErrorEventArgs e = new PtechhealthcareErrorEventArgs();
			e.Charset = ((calvirix.rP)obj).Z();
			e._ErrorCode = errorCode;
			e._Description = description;
			
			try {
				if (invoker != null && !invoker.Equals(System.Threading.SynchronizationContext.Current)) 
					InvokeEvent(OnError, e); else
					OnError(this, e);
			}
			catch (Exception ex) {
				calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
				
				((calvirix.rP)obj).Q(err);
			}
			return;
   
		}
	}
#endregion
#region OnSSLServerAuthentication event.
	/// <summary>The OnSSLServerAuthentication event delegate.</summary>
	public delegate void OnSSLServerAuthenticationHandler(object sender, PtechhealthcareSSLServerAuthenticationEventArgs e);
	
	[Description("Fired after the server presents its certificate to the client.")]
	public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
	
	[EditorBrowsable (EditorBrowsableState.Never)] 
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
    		// accept is a one-element in/out array. When no handler is attached, this block is
    		// skipped and accept[0] keeps the caller's value.
    		if (OnSSLServerAuthentication != null) {
		    	PtechhealthcareSSLServerAuthenticationEventArgs e = new PtechhealthcareSSLServerAuthenticationEventArgs();
			e.Charset = ((calvirix.rP)obj).Z();
			e._CertEncodedB = certEncoded;
			e._CertSubject = certSubject;
			e._CertIssuer = certIssuer;
			e._Status = status;
			// accept[0] seeds the args, so a handler sees the acceptance value computed before the
			// event was raised.
			e._Accept = accept[0];
			
			try {
				if (invoker != null && !invoker.Equals(System.Threading.SynchronizationContext.Current)) 
					InvokeEvent(OnSSLServerAuthentication, e); else
					OnSSLServerAuthentication(this, e);
			}
			catch (Exception ex) {
				calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
				
				ReportEventError(err);
				((calvirix.rP)obj).Q(err);
			}
			// e._Accept is copied back after the try/catch, so whatever it holds is returned even
			// when the handler threw.
			accept[0] = e._Accept;
		}
	}
#endregion
#region OnSSLStatus event.
	/// <summary>The OnSSLStatus event delegate.</summary>
	public delegate void OnSSLStatusHandler(object sender, PtechhealthcareSSLStatusEventArgs e);
	
	[Description("Shows the progress of the secure connection.")]
	public event OnSSLStatusHandler OnSSLStatus;
	
	[EditorBrowsable (EditorBrowsableState.Never)] 
    public void FireSSLStatus(string message) {
    		// OnSSLStatus is the class's DefaultEvent, so a designer wires this event first.
    		// Dispatch and error handling match FireDataPacketIn, with message passed through
    		// unchanged.
    		if (OnSSLStatus != null) {
		    	PtechhealthcareSSLStatusEventArgs e = new PtechhealthcareSSLStatusEventArgs();
			e.Charset = ((calvirix.rP)obj).Z();
			e._Message = message;
			
			try {
				if (invoker != null && !invoker.Equals(System.Threading.SynchronizationContext.Current)) 
					InvokeEvent(OnSSLStatus, e); else
					OnSSLStatus(this, e);
			}
			catch (Exception ex) {
				calvirix.ru err = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
				
				ReportEventError(err);
				((calvirix.rP)obj).Q(err);
			}
			return;
   
		}
	}
#endregion

	/// <summary>
	/// Raises OnError synchronously on the current thread, with ce.u() and ce.F() as the error code
	/// and description. Unlike the Fire methods, it sets no Charset and ignores InvokeThrough.
	/// Nothing happens when no OnError handler is attached.
	/// </summary>
	private void ReportEventError(calvirix.ru ce) {
		if (OnError != null) {
			PtechhealthcareErrorEventArgs err = new PtechhealthcareErrorEventArgs();
			
			err._ErrorCode = ce.u();
			err._Description = ce.F();
			
			OnError(this, err);
		}
	}
    
	/// <summary>
    ///   If set to a valid Control, all event calls are synchronized through it.
    /// </summary>
	[Browsable(true)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    [DefaultValue(null)]
    public System.Threading.SynchronizationContext InvokeThrough {
		// Each Fire method reads this at raise time, so a change applies to the next event. Null
		// turns marshaling off.
		get { return invoker; }
		set { invoker = value; }
    }

	private System.Threading.SynchronizationContext invoker;

	/// <summary>
	/// Runs a handler on the InvokeThrough context and blocks the raising thread until it has
	/// finished, so handler changes to the event args are in place before the raising code reads
	/// them back. finished is set in a finally block, so a handler that throws still ends the wait
	/// instead of leaving this thread polling forever. Such an exception is rethrown on the calling
	/// thread, so the catch blocks in the Fire methods see it.
	/// </summary>
	private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
		// Holding the lock keeps a second marshaled event from starting until this one's handler
		// has finished, so handlers run in raising order. Post returns at once, and the loop below
		// supplies the wait.
		lock(syncObj) {
			// finished and error are locals captured by the posted lambda. That is how the
			// handler's outcome gets back to this thread.
			bool finished = false;
			Exception error = null;
			invoker.Post((object obj) => {
				try {
					// DynamicInvoke calls each handler in the multicast delegate with this
					// component as sender. It wraps a handler's exception in
					// TargetInvocationException.
					onEventDelegate.DynamicInvoke(new object[] {this, onEventArgs});
				} catch (Exception ex) {
					// The wrapper is removed so the Fire method's catch sees the handler's own
					// exception and message. For example, an ArgumentException thrown by a handler
					// arrives as that ArgumentException, not as TargetInvocationException.
					error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
				} finally {
					finished = true;
				}
			}, null);
			while (!finished) calvirix.rL.L(syncObj, 10);
			if (error != null) throw error;
		}
	}

    /// <summary>
    /// Gets or sets an object that can be used to synchronize access to this component.
    /// </summary>
	[Browsable(false)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object SyncRoot {
		// Reads and writes go to the core. InvokeEvent locks the syncObj field directly, and
		// assigning this property does not change that field.
		get { return ((calvirix.rP)obj).R(); }
		set { obj.I(value); }
    }

  
    /// <summary>
        /// 	Indicates whether partial authorizations are to be supported for Health Care Auto-Substantiation 
        /// 	transactions.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Indicates whether partial authorizations are to be supported for Health Care Auto-Substantiation transactions.")]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowPartialAuths {
            get {
                // Every property wraps a CoreException from the core in
                // SyneLioPtechhealthcareException, so callers catch only one exception type.
                try {
                    return obj.E();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    // Goes to obj.T, the same call the constructor uses to apply the false
                    // default.
                    obj.T(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Contains the customer's credit card information.
        /// </summary>
		[Browsable(false)]
        [Category("PTechHealthCare")]
        [Description("Contains the customer's credit card information.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CCCard Card {
            get {
                try {
                    // Each read wraps the core's current card in a new CCCard, so two reads return
                    // two different wrapper objects. A null card from the core reads as null.
                    calvirix.Wby retval = obj.ob();
                    return (retval == null) ? null : new CCCard(retval);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    // Null is passed to the core as null. Otherwise the core receives
                    // value.Unwrap().
                    obj.SH(value == null ? null : value.Unwrap());
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
		[EditorBrowsable (EditorBrowsableState.Never)] 
		private bool ShouldSerializeCard() { 
							// Designer serialization convention: Card is written only when this
							// returns true. Each call reads the getter and so reaches the core.
							return Card != null;
		}

  
    /// <summary>
        /// 	Merchant configuration property, assigned by Paymentech.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Merchant configuration property, assigned by Paymentech.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ClientNumber {
            get {
                try {
                    // Read through the WyZ view of the core but written through obj.i, the setter
                    // the constructor uses for the empty default.
                    return ((calvirix.WyZ)obj).k();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.i(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Total amount of Clinic or Other qualified medical items for Healthcare auto-substantiation.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Total amount of Clinic or Other qualified medical items for Healthcare auto-substantiation.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ClinicAmount {
            get {
                try {
                    // Amounts are plain strings. This class does no parsing or format check before
                    // handing them to the core.
                    return obj.k();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.C(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	The customer's billing address.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("The customer's billing address.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string CustomerAddress {
            get {
                try {
                    // Like ClientNumber, this property reads through the WyZ cast and writes
                    // through a direct call on obj.
                    return ((calvirix.WyZ)obj).o();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.g(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Customer's zip code (or postal code if outside of the USA).
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Customer's zip code (or postal code if outside of the USA).")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string CustomerZip {
            get {
                try {
                    return ((calvirix.WyZ)obj).R();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.w(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Total amount of Dental items for Healthcare auto-substantiation.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Total amount of Dental items for Healthcare auto-substantiation.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DentalAmount {
            get {
                try {
                    return obj.R();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.A(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Indicates whether duplicate checking is enabled.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Indicates whether duplicate checking is enabled.")]
        [DefaultValue(PtechhealthcareDuplicateCheckings.duDoNotSendIndicator)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public PtechhealthcareDuplicateCheckings DuplicateChecking {
            get {
                try {
                    // The core's int is cast to the enum without a range check. A number with no
                    // named member in PtechhealthcareDuplicateCheckings comes back as that raw
                    // value instead of throwing. The setter sends the enum's underlying int.
                    return (PtechhealthcareDuplicateCheckings)(((calvirix.WyZ)obj).C());
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.p((int)value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Electronic Commerce Indicator.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Electronic Commerce Indicator.")]
        [DefaultValue("7")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ECI {
            get {
                try {
                    // Kept as a string. The constructor applies "7" through this same WyZ setter,
                    // which matches DefaultValue("7").
                    return ((calvirix.WyZ)obj).E();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    ((calvirix.WyZ)obj).V(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Indicates the type of goods being sold by an e-Commerce merchant.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Indicates the type of goods being sold by an e-Commerce merchant.")]
        [DefaultValue(PtechhealthcareGoodsIndicators.giPhysicalGoods)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public PtechhealthcareGoodsIndicators GoodsIndicator {
            get {
                try {
                    // Same unchecked enum cast as DuplicateChecking. The constructor applies 0
                    // through obj.Z.
                    return (PtechhealthcareGoodsIndicators)(((calvirix.WyZ)obj).p());
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.Z((int)value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Determines the merchant's industry type.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Determines the merchant's industry type.")]
        [DefaultValue(PtechhealthcareIndustryTypes.pitRetail)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public PtechhealthcareIndustryTypes IndustryType {
            get {
                try {
                    // Same unchecked enum cast. The constructor applies 0 through obj.Sj.
                    return (PtechhealthcareIndustryTypes)(obj.u());
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.Sj((int)value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Merchant-generated invoice number.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Merchant-generated invoice number.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string InvoiceNumber {
            get {
                try {
                    return obj.M();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.bb(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	A unique number used to identify the merchant, assigned by Paymentech.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("A unique number used to identify the merchant, assigned by Paymentech.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string MerchantNumber {
            get {
                try {
                    return obj.V();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.bu(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Password for authentication with the NetConnect Server .
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Password for authentication with the NetConnect Server .")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Password {
            get {
                try {
                    // The getter returns whatever the core holds. Nothing in this class masks or
                    // clears the value.
                    return obj.g();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.bF(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Indicates if the terminal device supports a PIN pad.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Indicates if the terminal device supports a PIN pad.")]
        [DefaultValue(PtechhealthcarePINCapabilities.ppUnknown)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public PtechhealthcarePINCapabilities PINCapability {
            get {
                try {
                    // Same unchecked enum cast. The constructor applies 0 through obj.bh.
                    return (PtechhealthcarePINCapabilities)(obj.h());
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.bh((int)value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Merchant-generated reference number, used for reversals.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Merchant-generated reference number, used for reversals.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string POSRetrievalNumber {
            get {
                try {
                    return obj.Sq();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.Sm(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Total amount of Prescription/Rx items for Healthcare auto-substantiation.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Total amount of Prescription/Rx items for Healthcare auto-substantiation.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string PrescriptionAmount {
            get {
                try {
                    return obj.w();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.E(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	This property includes a set of properties related to proxy access.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("This property includes a set of properties related to proxy access.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Proxy Proxy {
            get {
                try {
                    // Like Card, each read wraps the core's proxy settings in a new Proxy. With
                    // Content visibility, the designer writes the wrapper's own properties rather
                    // than the object itself.
                    calvirix.tC retval = obj.oJ();
                    return (retval == null) ? null : new Proxy(retval);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.hm(value == null ? null : value.Unwrap());
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
		[EditorBrowsable (EditorBrowsableState.Never)] 
		private bool ShouldSerializeProxy() { 
							// The this. qualifier makes clear that the Proxy property is read, not
							// the Proxy type of the same name.
							return this.Proxy != null;
		}

  
    /// <summary>
        /// 	Contains the response to an authorization.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Contains the response to an authorization.")]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PTechHealthCareResponse Response {
            get {
                try {
                    // Read-only, since no setter exists. Each read wraps the core's current value
                    // in a new PTechHealthCareResponse, or returns null.
                    calvirix.WyX retval = obj.o();
                    return (retval == null) ? null : new PTechHealthCareResponse(retval);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

        }
		[EditorBrowsable (EditorBrowsableState.Never)] 
		private bool ShouldSerializeResponse() { 
							// Always false, so the designer never writes Response even though its
							// visibility is Content.
							return false;
		}

  
    /// <summary>
        /// 	Sequence number of the transaction.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Sequence number of the transaction.")]
        [DefaultValue(0)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int SequenceNumber {
            get {
                try {
                    // Passed to and from the core with no range check here. The constructor starts
                    // it at 0 through obj.bX.
                    return obj.Z();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.bX(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	The URL for the PaymenTech NetConnect server.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("The URL for the PaymenTech NetConnect server.")]
        [DefaultValue("https://netconnect1.chasepaymentech.com/NetConnect/controller")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Server {
            get {
                try {
                    // The default URL is the one the constructor applies through obj.bi and
                    // matches the DefaultValue attribute. Any string is accepted here.
                    return obj.Wk();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.bi(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
        /// </summary>
		[Browsable(true)]
        [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Category("PTechHealthCare")]
        [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Certificate SSLAcceptServerCert {
            get {
                try {
                    // Each read returns a new Certificate wrapper around the core's value, or
                    // null.
                    calvirix.mX retval = obj.Ce();
                    return (retval == null) ? null : new Certificate(retval);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.vB(value == null ? null : value.Unwrap());
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
		[EditorBrowsable (EditorBrowsableState.Never)] 
		private bool ShouldSerializeSSLAcceptServerCert() { 
							// The certificate is serialized only when one is set. The designer
							// calls this, and it reads through the getter to the core.
							return SSLAcceptServerCert != null;
		}

  
    /// <summary>
        /// 	The certificate to be used during SSL negotiation.
        /// </summary>
		[Browsable(true)]
        [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Category("PTechHealthCare")]
        [Description("The certificate to be used during SSL negotiation.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Certificate SSLCert {
            get {
                try {
                    calvirix.mX retval = obj.CI();
                    return (retval == null) ? null : new Certificate(retval);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.vM(value == null ? null : value.Unwrap());
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
		[EditorBrowsable (EditorBrowsableState.Never)] 
		private bool ShouldSerializeSSLCert() { 
							return SSLCert != null;
		}

  
    /// <summary>
        /// 	This specifies the SSL/TLS implementation to use.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("This specifies the SSL/TLS implementation to use.")]
        [DefaultValue(PtechhealthcareSSLProviders.sslpAutomatic)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public PtechhealthcareSSLProviders SSLProvider {
            get {
                try {
                    // Same unchecked enum cast. The constructor applies 0 through obj.vF.
                    return (PtechhealthcareSSLProviders)(obj.CJ());
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.vF((int)value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	The server certificate for the last established connection.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("The server certificate for the last established connection.")]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Certificate SSLServerCert {
            get {
                try {
                    // Read-only. Each read wraps the core's current server certificate in a new
                    // Certificate, or returns null.
                    calvirix.mX retval = obj.CU();
                    return (retval == null) ? null : new Certificate(retval);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

        }
		[EditorBrowsable (EditorBrowsableState.Never)] 
		private bool ShouldSerializeSSLServerCert() { 
							// Always false, so the designer never writes SSLServerCert.
							return false;
		}

  
    /// <summary>
        /// 	Terminal number assigned by Paymentech.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Terminal number assigned by Paymentech.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string TerminalNumber {
            get {
                try {
                    return obj.WR();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.br(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	A timeout for the component.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("A timeout for the component.")]
        [DefaultValue(60)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int Timeout {
            get {
                try {
                    // Read through WyZ and written through obj.z. The constructor applies 60,
                    // matching DefaultValue(60). No range check is done here, so 0 or a negative
                    // number reaches the core unchanged.
                    return ((calvirix.WyZ)obj).B();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.z(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Sum total of all medical item amounts.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Sum total of all medical item amounts.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string TotalMedicalAmount {
            get {
                try {
                    // Not computed here from ClinicAmount, DentalAmount, PrescriptionAmount and
                    // VisionAmount. The caller supplies it as a separate string.
                    return obj.n();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.J(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Purchase amount for an authorization.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Purchase amount for an authorization.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string TransactionAmount {
            get {
                try {
                    // A string handed to the core without parsing, like the medical amounts.
                    return obj.WQ();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.bw(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	UserId for authentication with the NetConnect Server .
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("UserId for authentication with the NetConnect Server .")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string UserId {
            get {
                try {
                    return obj.WX();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.bc(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }
  
    /// <summary>
        /// 	Total amount of Vision or Optical items for Healthcare auto-substantiation.
        /// </summary>
		[Browsable(true)]
        [Category("PTechHealthCare")]
        [Description("Total amount of Vision or Optical items for Healthcare auto-substantiation.")]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string VisionAmount {
            get {
                try {
                    // Written through obj.V, the last default the constructor applies. The V
                    // reached through the WyZ cast is a different member, the ECI setter.
                    return obj.p();
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }

            set {
                try {
                    obj.V(value);
                } catch (calvirix.ru ex_) { 
                	throw new SyneLioPtechhealthcareException(ex_);
                }
            }
        }


    /// <summary>
    ///   Sends an authorization-only transaction.
    /// </summary>
    public void AuthOnly() {
		// Each operation checks the license before calling the core. A failed check throws the
		// licensing exception itself, not SyneLioPtechhealthcareException.
		RTKCheck();
		try {
			// Takes no arguments, so the transaction uses whatever the properties hold at call
			// time. Core failures come back as SyneLioPtechhealthcareException.
			obj.Rh();
		} catch (calvirix.ru ex_) { 
			throw new SyneLioPtechhealthcareException(ex_);
		}
   }

    /// <summary>
    ///   Sends a capture transaction to Paymentech's NetConnect server.
    /// </summary>
    public void Capture(string approvalCode) {
		RTKCheck();
		try {
			// approvalCode is the only input passed directly. Everything else comes from the
			// properties as they stand.
			obj.um(approvalCode);
		} catch (calvirix.ru ex_) { 
			throw new SyneLioPtechhealthcareException(ex_);
		}
   }

    /// <summary>
    ///   Sets or retrieves a configuration setting of the PTechHealthCare component.
    /// </summary>
    public string Config(string configurationString) {
		// These four keys are answered without a license check or a core call. The comparisons are
		// exact and case-sensitive, so "nodeid" falls through to the core.
		if (configurationString == "NodeID") return calvirix.tW.n();
		else if (configurationString == "BuildInfo") return "16.0.8479";
		else if (configurationString == "MajorVersion") return "16";
		else if (configurationString == "LicenseInfo") return calvirix.nt.F(54, typeof(IxraRa.SyneLio.Ptechhealthcare), rtk, "");
		else {
			// TrimStart with an empty array trims leading white space. The key prefix matches
			// case-insensitively, and an '=' after the first character marks an assignment. For
			// example, " usefipscompliantapi=true" runs nt.U(rtk) first, while a bare
			// "UseFIPSCompliantAPI" query does not. A null string skips this test.
			if (configurationString != null && configurationString.TrimStart(new char[]{}).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) 
				calvirix.nt.U(rtk);
			// Every other key, including null, goes through the license check before reaching the
			// core.
			RTKCheck();
			try {
				// The core's answer is returned unchanged, and core failures are wrapped like the
				// property errors.
				return obj.j(configurationString);
			} catch (calvirix.ru ex_) { 
				throw new SyneLioPtechhealthcareException(ex_);
			}
		}
   }

    /// <summary>
    ///   Performs a credit to the customer account.
    /// </summary>
    public void Credit() {
		RTKCheck();
		try {
			// Like AuthOnly, takes no arguments and sends whatever the properties hold at call
			// time.
			obj.RZ();
		} catch (calvirix.ru ex_) { 
			throw new SyneLioPtechhealthcareException(ex_);
		}
   }

    /// <summary>
    ///   This method returns the detail aggregator data for the authorization.
    /// </summary>
    public string GetDetailAggregate() {
		RTKCheck();
		try {
			// Returns the core's string unchanged. Core failures are wrapped like the property
			// errors.
			return obj.QW();
		} catch (calvirix.ru ex_) { 
			throw new SyneLioPtechhealthcareException(ex_);
		}
   }

    /// <summary>
    ///   This method interrupts any current operation and disconnects the component.
    /// </summary>
    public void Interrupt() {
		RTKCheck();
		try {
			// Also gated by RTKCheck, so Interrupt can throw a licensing exception before it
			// reaches the core.
			obj.j();
		} catch (calvirix.ru ex_) { 
			throw new SyneLioPtechhealthcareException(ex_);
		}
   }

    /// <summary>
    ///   This method resets the PTechHealthCare object to its default settings.
    /// </summary>
    public void Reset() {
		RTKCheck();
		try {
			// Only the core is reset. InvokeThrough, the runtime key and rtk_pass on this
			// component keep their values.
			obj.z();
		} catch (calvirix.ru ex_) { 
			throw new SyneLioPtechhealthcareException(ex_);
		}
   }

    /// <summary>
    ///   This method sends a sale to the NetConnect Server.
    /// </summary>
    public void Sale() {
		RTKCheck();
		try {
			// Same pattern as AuthOnly: a license check first, then a core call that reads the
			// current property values.
			obj.Rb();
		} catch (calvirix.ru ex_) { 
			throw new SyneLioPtechhealthcareException(ex_);
		}
   }
			
    }
}
