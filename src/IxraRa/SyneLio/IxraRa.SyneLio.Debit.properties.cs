/*
 * Builds the component's inner object, gives it its starting values and settles licensing, then
 * frees both on disposal. Each event keeps its handlers in a delegate field that is updated with a
 * compare-exchange loop rather than a lock. The Fire methods build the event arguments, using the
 * inner object's charset, and call the handlers directly or through InvokeThrough. An exception
 * thrown by a handler is wrapped with code -1, reported to OnError (except for OnError itself) and
 * passed back to the inner object.
 */
using System;
using System.ComponentModel;

using calvirix;

namespace IxraRa.SyneLio {
public partial class Ptechdebit : calvirix.Waq, calvirix.vi {
  /* Constructors & Destructors */
  public Ptechdebit() : this(null, null) {
  }
  public Ptechdebit(string rtk) : this(null, rtk) {
  }

  public Ptechdebit(IContainer container) : this(container, null) {
  }

  private bool rtk_pass = false;
  /// <summary>
  /// Every other constructor chains here with null for whatever it leaves out. The component joins
  /// the container first, so it is sited even if later setup fails.
  /// </summary>
  public Ptechdebit(IContainer container, string rtk) {
    if (container != null) container.Add(this);
    // An ru thrown while the inner object is being set up is swallowed, and the component keeps
    // whatever state it had reached.
    try {
      // syncObj must exist before the inner object, because it is passed into it and InvokeEvent
      // locks on it.
      syncObj = new object();
      obj = new calvirix.Wyr(this, syncObj);
              ((calvirix.rP) obj).V("SyneLio");
        ((calvirix.rP) obj).E("8479");
      // Starting values go through the same setters the public properties use. For example, bh(1)
      // is PINCapability's setter, so it starts as ppAcceptsPIN (1), and z(60) gives Timeout its
      // 60.
      obj.o("");
      obj.i("");
      obj.s("");
      obj.J("");
      obj.Q("");
      obj.p(0);
      obj.Sj(0);
      obj.bb("");
      obj.bu("");
      obj.bF("");
      obj.bh(1);
      obj.Sm("");
      obj.bX(0);
      obj.bi("https://netconnect1.chasepaymentech.com/NetConnect/controller");
      obj.vF(0);
      obj.br("");
      obj.z(60);
      obj.bw("");
      obj.bc("");
    } catch (calvirix.ru) {
    }

    // There are three licensing paths. A key passed in is stored and checked at once. An HTTP
    // context in runtime mode is validated under a temporary context. Any other case uses
    // LicenseManager.Validate, which throws LicenseException when validation fails.
    if (rtk != null) {
      this.rtk = rtk;
      RTKCheck();
    }
    else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
        // CurrentContext is process-wide, so the swap is serialized on the LicenseManager type.
        // Exceptions from Validate are swallowed, and on this path no License is kept in lob.
        lock(typeof(LicenseManager)) {
            LicenseContext licenseContext = LicenseManager.CurrentContext;
            try {
              LicenseManager.CurrentContext = new calvirix.nb();
              LicenseManager.LockContext(licenseManagerLock);
              LicenseManager.Validate(typeof(Ptechdebit), this);
            }
            catch (Exception) {
            }
            finally {
              // The context is unlocked before the saved one is put back, because a locked context
              // cannot be replaced. The finally block restores it even when Validate throws.
              LicenseManager.UnlockContext(licenseManagerLock);
              LicenseManager.CurrentContext = licenseContext;
            }
        }
    }
    else {
        // The returned License is kept so MyDispose can release it.
        lob = LicenseManager.Validate(typeof(Ptechdebit), this);
    }
}

  /// <summary>
  /// This single static key is shared by every instance for LockContext and UnlockContext, so the
  /// two calls always match.
  /// </summary>
  private static readonly object licenseManagerLock = new object();
  /// <summary>
  /// Returns the cached httpCtx or the result of GetHttpContextBase. Any exception gives null,
  /// which sends the constructor to the plain Validate path.
  /// </summary>
  private static object GetHttpContext() {
    try {
      return httpCtx ?? GetHttpContextBase();
    } catch {
      return null;
    }
  }

  private static object GetHttpContextBase() {
    return null;
  }

  /* Private methods */
  private static object httpCtx = null;
  private string rtk;
  private License lob;
  /// <summary>
  /// Calls nt.l at most once per instance after it succeeds. If it throws, rtk_pass stays false and
  /// the next public call tries again. Every public method calls this before reaching the inner
  /// object.
  /// </summary>
  private void RTKCheck() {
    if (!rtk_pass) {
      calvirix.nt.l(50, typeof(Ptechdebit), rtk);
      rtk_pass = true;
    }
  }

  /// <summary>
  /// lob is cleared after disposal so a repeated Dispose does not dispose it twice.
  /// </summary>
  private void MyDispose() {
    if(lob != null) {
      lob.Dispose();
      lob = null;
    }
    if (obj != null) obj.Dispose();
  }

  /// <summary>
  /// The finally block makes sure base.Dispose still runs, which removes the component from its
  /// container, even if MyDispose throws.
  /// </summary>
  protected override void Dispose(bool disposing) {
    try {
      MyDispose();
    }
    finally {
      base.Dispose(disposing);
    }
  }

/* Events */
  /// <summary>
  ///   Fired when receiving a data packet from the transaction server.
  /// </summary>
  [Description("Fired when receiving a data packet from the transaction server.")]
  public event Ptechdebit.OnDataPacketInHandler OnDataPacketIn {
    // Takes a snapshot, combines it with value, and publishes the result only if the field still
    // holds the snapshot. For example, if threads adding A and B race, the loser's CompareExchange
    // returns the winner's list, so it loops, combines B with that list and both handlers stay.
    add {
      Ptechdebit.OnDataPacketInHandler oldDeleg, deleg = dataPacketInHandler;
      do {
        oldDeleg = deleg;
        Ptechdebit.OnDataPacketInHandler newDeleg = (Ptechdebit.OnDataPacketInHandler)Delegate.Combine(oldDeleg, value);
        deleg = System.Threading.Interlocked.CompareExchange(ref dataPacketInHandler, newDeleg, oldDeleg);
      } while (deleg != oldDeleg);
    }
    // Works like add. Removing a handler that is not present leaves the list as it was, and
    // removing the last one sets the field to null.
    remove {
      Ptechdebit.OnDataPacketInHandler oldDeleg, deleg = dataPacketInHandler;
      do {
        oldDeleg = deleg;
        Ptechdebit.OnDataPacketInHandler newDeleg = (Ptechdebit.OnDataPacketInHandler)Delegate.Remove(oldDeleg, value);
        deleg = System.Threading.Interlocked.CompareExchange(ref dataPacketInHandler, newDeleg, oldDeleg);
      } while (deleg != oldDeleg);
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDataPacketIn(byte[] dataPacket) {
    // With no subscribers, no event arguments are built and nothing is called.
    if (dataPacketInHandler != null) {
      PtechdebitDataPacketInEventArgs e1 = new PtechdebitDataPacketInEventArgs();
      // The inner object's charset decides how the DataPacket text is decoded. A null charset
      // means Encoding.Default.
      e1.Charset = ((calvirix.rP) obj).Z();
      e1._DataPacketB = dataPacket;
      
      try {
        // When InvokeThrough is set and the caller is not already on that context, the call is
        // marshalled there. Otherwise the handlers run on the calling thread.
        if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
          InvokeEvent(dataPacketInHandler, e1);
        }
        else dataPacketInHandler(this, e1);
      } catch (Exception e) {
        // The handler's exception goes to OnError first and then to the inner object's Q, so the
        // failure is reported and not lost.
        calvirix.ru ce = new calvirix.ru(e, -1, "An unhandled error occurred in the DataPacketIn event handler: " + e.Message);
        ReportEventError(ce);
        ((calvirix.rP) obj).Q(ce);
      }
    }
  }

  /// <summary>
  ///   Fired when sending a data packet to the transaction server.
  /// </summary>
  [Description("Fired when sending a data packet to the transaction server.")]
  public event Ptechdebit.OnDataPacketOutHandler OnDataPacketOut {
    add {
      Ptechdebit.OnDataPacketOutHandler oldDeleg, deleg = dataPacketOutHandler;
      do {
        oldDeleg = deleg;
        Ptechdebit.OnDataPacketOutHandler newDeleg = (Ptechdebit.OnDataPacketOutHandler)Delegate.Combine(oldDeleg, value);
        deleg = System.Threading.Interlocked.CompareExchange(ref dataPacketOutHandler, newDeleg, oldDeleg);
      } while (deleg != oldDeleg);
    }
    remove {
      Ptechdebit.OnDataPacketOutHandler oldDeleg, deleg = dataPacketOutHandler;
      do {
        oldDeleg = deleg;
        Ptechdebit.OnDataPacketOutHandler newDeleg = (Ptechdebit.OnDataPacketOutHandler)Delegate.Remove(oldDeleg, value);
        deleg = System.Threading.Interlocked.CompareExchange(ref dataPacketOutHandler, newDeleg, oldDeleg);
      } while (deleg != oldDeleg);
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDataPacketOut(byte[] dataPacket) {
    // Same dispatch and error handling as FireDataPacketIn, for outgoing packets.
    if (dataPacketOutHandler != null) {
      PtechdebitDataPacketOutEventArgs e1 = new PtechdebitDataPacketOutEventArgs();
      e1.Charset = ((calvirix.rP) obj).Z();
      e1._DataPacketB = dataPacket;
      
      try {
        if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
          InvokeEvent(dataPacketOutHandler, e1);
        }
        else dataPacketOutHandler(this, e1);
      } catch (Exception e) {
        calvirix.ru ce = new calvirix.ru(e, -1, "An unhandled error occurred in the DataPacketOut event handler: " + e.Message);
        ReportEventError(ce);
        ((calvirix.rP) obj).Q(ce);
      }
    }
  }

  /// <summary>
  ///   Information about errors during data delivery.
  /// </summary>
  [Description("Information about errors during data delivery.")]
  public event Ptechdebit.OnErrorHandler OnError {
    add {
      Ptechdebit.OnErrorHandler oldDeleg, deleg = errorHandler;
      do {
        oldDeleg = deleg;
        Ptechdebit.OnErrorHandler newDeleg = (Ptechdebit.OnErrorHandler)Delegate.Combine(oldDeleg, value);
        deleg = System.Threading.Interlocked.CompareExchange(ref errorHandler, newDeleg, oldDeleg);
      } while (deleg != oldDeleg);
    }
    remove {
      Ptechdebit.OnErrorHandler oldDeleg, deleg = errorHandler;
      do {
        oldDeleg = deleg;
        Ptechdebit.OnErrorHandler newDeleg = (Ptechdebit.OnErrorHandler)Delegate.Remove(oldDeleg, value);
        deleg = System.Threading.Interlocked.CompareExchange(ref errorHandler, newDeleg, oldDeleg);
      } while (deleg != oldDeleg);
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireError(int errorCode, string description) {
    if (errorHandler != null) {
      PtechdebitErrorEventArgs e1 = new PtechdebitErrorEventArgs();
      e1.Charset = ((calvirix.rP) obj).Z();
      e1._ErrorCode = errorCode; e1._Description = description;
      
      try {
        if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
          InvokeEvent(errorHandler, e1);
        }
        else errorHandler(this, e1);
      } catch (Exception e) {
        // ReportEventError is left out here, so a failing OnError handler is not called again for
        // its own exception.
        calvirix.ru ce = new calvirix.ru(e, -1, "An unhandled error occurred in the Error event handler: " + e.Message);
        ((calvirix.rP) obj).Q(ce);
      }
    }
  }

  /// <summary>
  ///   Fired after the server presents its certificate to the client.
  /// </summary>
  [Description("Fired after the server presents its certificate to the client.")]
  public event Ptechdebit.OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
    add {
      Ptechdebit.OnSSLServerAuthenticationHandler oldDeleg, deleg = sslServerAuthenticationHandler;
      do {
        oldDeleg = deleg;
        Ptechdebit.OnSSLServerAuthenticationHandler newDeleg = (Ptechdebit.OnSSLServerAuthenticationHandler)Delegate.Combine(oldDeleg, value);
        deleg = System.Threading.Interlocked.CompareExchange(ref sslServerAuthenticationHandler, newDeleg, oldDeleg);
      } while (deleg != oldDeleg);
    }
    remove {
      Ptechdebit.OnSSLServerAuthenticationHandler oldDeleg, deleg = sslServerAuthenticationHandler;
      do {
        oldDeleg = deleg;
        Ptechdebit.OnSSLServerAuthenticationHandler newDeleg = (Ptechdebit.OnSSLServerAuthenticationHandler)Delegate.Remove(oldDeleg, value);
        deleg = System.Threading.Interlocked.CompareExchange(ref sslServerAuthenticationHandler, newDeleg, oldDeleg);
      } while (deleg != oldDeleg);
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
    if (sslServerAuthenticationHandler != null) {
      PtechdebitSSLServerAuthenticationEventArgs e1 = new PtechdebitSSLServerAuthenticationEventArgs();
      e1.Charset = ((calvirix.rP) obj).Z();
      // accept carries a value in and out through its first element. Its incoming value seeds
      // Accept, and the handler may change it.
      e1._CertEncodedB = certEncoded; e1._CertSubject = certSubject; e1._CertIssuer = certIssuer; e1._Status = status; e1._Accept = accept[0];
      
      try {
        if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
          InvokeEvent(sslServerAuthenticationHandler, e1);
        }
        else sslServerAuthenticationHandler(this, e1);
      } catch (Exception e) {
        calvirix.ru ce = new calvirix.ru(e, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + e.Message);
        ReportEventError(ce);
        ((calvirix.rP) obj).Q(ce);
      }
      // The write-back runs even if the handler threw, so any Accept value set before the throw
      // still reaches the caller.
      accept[0] = e1._Accept;
    }
  }

  /// <summary>
  ///   Shows the progress of the secure connection.
  /// </summary>
  [Description("Shows the progress of the secure connection.")]
  public event Ptechdebit.OnSSLStatusHandler OnSSLStatus {
    add {
      Ptechdebit.OnSSLStatusHandler oldDeleg, deleg = sslStatusHandler;
      do {
        oldDeleg = deleg;
        Ptechdebit.OnSSLStatusHandler newDeleg = (Ptechdebit.OnSSLStatusHandler)Delegate.Combine(oldDeleg, value);
        deleg = System.Threading.Interlocked.CompareExchange(ref sslStatusHandler, newDeleg, oldDeleg);
      } while (deleg != oldDeleg);
    }
    remove {
      Ptechdebit.OnSSLStatusHandler oldDeleg, deleg = sslStatusHandler;
      do {
        oldDeleg = deleg;
        Ptechdebit.OnSSLStatusHandler newDeleg = (Ptechdebit.OnSSLStatusHandler)Delegate.Remove(oldDeleg, value);
        deleg = System.Threading.Interlocked.CompareExchange(ref sslStatusHandler, newDeleg, oldDeleg);
      } while (deleg != oldDeleg);
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSSLStatus(string message) {
    // Same dispatch and error handling as FireDataPacketIn, for secure-connection status text.
    if (sslStatusHandler != null) {
      PtechdebitSSLStatusEventArgs e1 = new PtechdebitSSLStatusEventArgs();
      e1.Charset = ((calvirix.rP) obj).Z();
      e1._Message = message;
      
      try {
        if (invoker != null && !(invoker == System.Threading.SynchronizationContext.Current)) {
          InvokeEvent(sslStatusHandler, e1);
        }
        else sslStatusHandler(this, e1);
      } catch (Exception e) {
        calvirix.ru ce = new calvirix.ru(e, -1, "An unhandled error occurred in the SSLStatus event handler: " + e.Message);
        ReportEventError(ce);
        ((calvirix.rP) obj).Q(ce);
      }
    }
  }

  /// <summary>
  /// This calls the OnError handlers directly on the current thread, not through InvokeThrough, and
  /// leaves Charset unset. The code comes from ce.u() and the text from ce.F().
  /// </summary>
  private void ReportEventError(calvirix.ru ce) {
    if (errorHandler != null) {
      PtechdebitErrorEventArgs eventArgs = new PtechdebitErrorEventArgs();
      eventArgs._ErrorCode = ce.u();
      eventArgs._Description = ce.F();
      errorHandler(this, eventArgs);
    }
  }

  /// <summary>
  /// Leaving this null makes every Fire method call its handlers directly.
  /// </summary>
  [Browsable(true), DefaultValue(null), Description("If set to a valid Control, all event calls are synchronized through it.")]
  public System.Threading.SynchronizationContext InvokeThrough {
    get {
      return invoker;
    }
    set {
      invoker = value;
    }
  }

  System.Threading.SynchronizationContext invoker;
  /// <summary>
  /// Posts the call to the context while holding syncObj, then polls in 10-unit steps until the
  /// callback sets finished, so the firing thread waits for the handler.
  /// </summary>
  private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
    lock (syncObj) {
      bool finished = false;
      Exception error = null;
      invoker.Post(new System.Threading.SendOrPostCallback(delegate(object obj) {
        try {
          onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
        } catch (Exception ex) {
          // DynamicInvoke wraps a handler's exception in TargetInvocationException. Unwrapping it
          // lets the Fire method's catch see, and report, the handler's own exception.
          error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
        } finally {
          finished = true;
        }
      }), null);
      while(!finished) {
        calvirix.rL.L(syncObj, 10);
      }
      // The captured exception is rethrown on the firing thread, where the calling Fire method
      // wraps and reports it.
      if (error != null) throw error;
    }
  }
  /* Properties */
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  [Description("Gets or sets an object that can be used to synchronize access to this component.")]
  public object SyncRoot {
    // Reads and writes of SyncRoot both go straight to the inner object. This component keeps no
    // copy of it.
    get { return
               ((calvirix.rP) obj).R()
      ; }
    set { obj.I(value); }
  }

}
}
