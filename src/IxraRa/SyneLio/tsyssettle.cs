namespace IxraRa.SyneLio {
  using System;
  using System.ComponentModel;
  using System.Runtime;
  using System.Security.Cryptography.X509Certificates;
  using System.Threading;

  [System.ComponentModel.DefaultEvent("OnSSLStatus")]
  [System.ComponentModel.LicenseProviderAttribute(typeof(TsyssettleExtraValues))]
  public class Tsyssettle : System.ComponentModel.Component, calvirix.WEO, calvirix.vi {
    private calvirix.WKy obj;
    private static readonly object licenseManagerLock = new object();

    private object syncObj;

    private string rtk;
    private static object httpCtx = null;

    private static object GetHttpContext() {
      try {
        if (httpCtx != null) {
          return httpCtx;
        }

        return GetHttpContextBase();
      } catch (System.Exception) {
        return null;
      }
    }
    
    private static object GetHttpContextBase() {
      return null;
    }
    #region Event Declarations

    private License lob;

    /// <summary>
    ///   Fired immediately after a connection completes (or fails).
    /// </summary>
    [Description("Fired immediately after a connection completes (or fails).")]
    public event OnConnectedHandler OnConnected;
    /// <summary>
    ///   Represents the method that will handle the <see cref="IxraRa.SyneLio.Tsyssettle.OnConnected"/> event of a <see cref="IxraRa.SyneLio.Tsyssettle"/>.
    /// </summary>
    public delegate void OnConnectedHandler(object sender, TsyssettleConnectedEventArgs e);


    /// <summary>
    ///   Fired when receiving a data packet from the transaction server.
    /// </summary>
    [Description("Fired when receiving a data packet from the transaction server.")]
    public event OnDataPacketInHandler OnDataPacketIn;
    /// <summary>
    ///   Represents the method that will handle the <see cref="IxraRa.SyneLio.Tsyssettle.OnDataPacketIn"/> event of a <see cref="IxraRa.SyneLio.Tsyssettle"/>.
    /// </summary>
    public delegate void OnDataPacketInHandler(object sender, TsyssettleDataPacketInEventArgs e);


    /// <summary>
    ///   Fired when sending a data packet to the transaction server.
    /// </summary>
    [Description("Fired when sending a data packet to the transaction server.")]
    public event OnDataPacketOutHandler OnDataPacketOut;
    /// <summary>
    ///   Represents the method that will handle the <see cref="IxraRa.SyneLio.Tsyssettle.OnDataPacketOut"/> event of a <see cref="IxraRa.SyneLio.Tsyssettle"/>.
    /// </summary>
    public delegate void OnDataPacketOutHandler(object sender, TsyssettleDataPacketOutEventArgs e);


    /// <summary>
    ///   Fired when a connection is closed.
    /// </summary>
    [Description("Fired when a connection is closed.")]
    public event OnDisconnectedHandler OnDisconnected;
    /// <summary>
    ///   Represents the method that will handle the <see cref="IxraRa.SyneLio.Tsyssettle.OnDisconnected"/> event of a <see cref="IxraRa.SyneLio.Tsyssettle"/>.
    /// </summary>
    public delegate void OnDisconnectedHandler(object sender, TsyssettleDisconnectedEventArgs e);


    /// <summary>
    ///   Information about errors during data delivery.
    /// </summary>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    /// <summary>
    ///   Represents the method that will handle the <see cref="IxraRa.SyneLio.Tsyssettle.OnError"/> event of a <see cref="IxraRa.SyneLio.Tsyssettle"/>.
    /// </summary>
    public delegate void OnErrorHandler(object sender, TsyssettleErrorEventArgs e);


    /// <summary>
    ///   Fired after the server presents its certificate to the client.
    /// </summary>
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    /// <summary>
    ///   Represents the method that will handle the <see cref="IxraRa.SyneLio.Tsyssettle.OnSSLServerAuthentication"/> event of a <see cref="IxraRa.SyneLio.Tsyssettle"/>.
    /// </summary>
    public delegate void OnSSLServerAuthenticationHandler(object sender, TsyssettleSSLServerAuthenticationEventArgs e);


    /// <summary>
    ///   Shows the progress of the secure connection.
    /// </summary>
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;
    /// <summary>
    ///   Represents the method that will handle the <see cref="IxraRa.SyneLio.Tsyssettle.OnSSLStatus"/> event of a <see cref="IxraRa.SyneLio.Tsyssettle"/>.
    /// </summary>
    public delegate void OnSSLStatusHandler(object sender, TsyssettleSSLStatusEventArgs e);

    #endregion
    #region Runtime License

    /// <summary>
    ///   Initializes a new instance of the <see cref="IxraRa.SyneLio.Tsyssettle"/> class.
    /// </summary>
    public Tsyssettle() {
	    this.Initialize((System.ComponentModel.IContainer) null, (string) null);
	  }

    /// <summary>
    ///   Initializes a new instance of the <see cref="IxraRa.SyneLio.Tsyssettle"/> class with the specified runtime license.
    /// </summary>
    /// <remarks>
    ///   Use this constructor instead of the parameterless constructor if you prefer using a runtime license key.
    /// </remarks>
    public Tsyssettle(string rtk) {
	    this.Initialize((System.ComponentModel.IContainer) null, rtk);
	  }

    /// <summary>
    ///   Initializes a new instance of the <see cref="IxraRa.SyneLio.Tsyssettle"/> class.
    /// </summary>
    /// <param name='container'>
    ///   An <see cref="System.ComponentModel.IContainer"/> that represents the container for the component.
    /// </param>
    public Tsyssettle(IContainer container) {
	    this.Initialize(container, (string) null);
	  }

    private bool rtk_pass = false;
    /// <summary>
    ///   Initializes a new instance of the <see cref="IxraRa.SyneLio.Tsyssettle"/> class with the specified runtime license.
    /// </summary>
    /// <param name='container'>
    ///   An <see cref="System.ComponentModel.IContainer"/> that represents the container for the component.
    /// </param>
    /// <remarks>
    ///   Use this constructor instead of the single-parameter constructor if you prefer using a runtime license key.
    /// </remarks>
    public Tsyssettle(IContainer container, string rtk) {
	    this.Initialize(container, rtk);
	  }

    private void Initialize(IContainer container, string rtk) {
      if (container != null) container.Add(this);
      // Defaults are pushed into the inner engine at construction and match the DefaultValue
      // attributes on the properties: agent bank and chain "000000", batch 0, terminal "00000001",
      // timeout 30. A failure while applying them is ignored, leaving the engine however far it
      // got.
      try {
        syncObj = new object();
        // The same syncObj is shared with the inner engine and with InvokeEvent, so both lock on
        // one monitor.
        obj = new calvirix.WKy(this, syncObj);
        obj.V("SyneLio");
        obj.E("8479");
        obj.agentBankNumber("000000");
        obj.agentChainNumber("000000");
        obj.batchNumber(0);
        obj.s(1);
        obj.merchantLocalPhone("");
        obj.vF(0);
        obj.terminalId("00000001");
        obj.z(30);
      } catch (calvirix.ru) {}
      // An explicit runtime key takes priority and is checked at once; the LicenseManager paths
      // below run only when no key was supplied.
      if (rtk != null) {
        this.rtk = rtk;
        RTKCheck();
      }
      else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
        // take the lock to avoid dead-locks involving multiple license providers
        lock (typeof(LicenseManager)) {
          // License Manager is using strange hacks to locate licenses in ASP.NET
          // applications; remove the hacks to handle it like every other license provider
          LicenseContext oldContext = LicenseManager.CurrentContext;
          // The previous context is restored in finally, so the process-wide LicenseManager state
          // is put back even when validation throws. Validation failures in this branch are
          // swallowed and lob stays null.
          try {
            LicenseManager.CurrentContext = new calvirix.nb();
            // LockContext keeps other code from swapping CurrentContext while the substituted
            // context is active; it must be paired with the UnlockContext call in finally using
            // the same key object.
            LicenseManager.LockContext(licenseManagerLock);
            LicenseManager.Validate(typeof(Tsyssettle), this);
          } catch (System.Exception) {
          } finally {
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = oldContext;
          }
        }
      }
      else {
        // Outside the special branch, validation failures propagate out of the constructor. The
        // returned License is kept so that Dispose can release it.
        lob = LicenseManager.Validate(typeof(Tsyssettle), this);
      }
    }

    /// <summary>
    ///   Information about the component.  Click to visit the product web page.
    /// </summary>
    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue("Northwind Toolkit 2016 - www.northwind-toolkit.example")]
    [ParenthesizePropertyName(true)]
    [Editor("IxraRa.SyneLio.AboutTsyssettleTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public string About {
      // About is fixed text, and its empty setter only lets the designer round-trip the property.
      get { return "Northwind Toolkit 2016 [Build 8479]"; }
      set { }
    }

    /// <summary>
    ///   Runtime license key (derived automatically from the development license).
    /// </summary>
    [Description("Runtime license key (derived automatically from the development license).")]
    [Browsable(false)]
    [DefaultValue("")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public string RuntimeLicense {
      get {
        // The getter computes a key only when none is stored, and caches it in rtk. If the
        // computation throws, rtk stays null and callers see an empty string instead.
        if (rtk != null && rtk.Length > 0) return rtk; else {
          try {
            int rntcr = 0;
            rtk = calvirix.nt.h(72, typeof(Tsyssettle), ref rntcr);
          } catch (System.Exception) {
          }
          return rtk ?? "";
        }
      }
      set {
        // Null or empty assignments are ignored so that designer serialization of the "" default
        // cannot erase a key. Only the literal "-" clears the stored key.
        if (value != null && value.Length > 0) {
          rtk = value;
        }
        if (value == "-") rtk = null;
      }
    }

    /// <summary>
    /// The check runs at most once per instance; rtk_pass is set only after the check returns, so a
    /// check that throws is retried on the next call.
    /// </summary>
    private void RTKCheck() {
      if (!rtk_pass) {
        calvirix.nt.l(72, typeof(Tsyssettle), rtk);
        rtk_pass = true;
      }
    }

    #endregion


    /// <summary>
    /// The license is nulled after disposal so that a repeated Dispose does not release it twice.
    /// obj is left assigned.
    /// </summary>
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      if (obj != null) obj.Dispose();
    }
    /// <summary>
    /// finally guarantees the base Component disposal, including removal from its container, even
    /// if releasing the license or engine throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      }
      finally {
        base.Dispose(disposing);
      }
    }

    #region Simulated Events (Event Firers)

    /// <summary>
    ///   Fires the <see cref="E:OnConnected"/> event.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireConnected(int statusCode, string description) {
      if (OnConnected != null) {
        TsyssettleConnectedEventArgs e = new TsyssettleConnectedEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._StatusCode = statusCode;
        e._Description = description;

        try {
          // Events are marshalled only when InvokeThrough is set and differs from the current
          // context; otherwise the handler runs inline on the raising thread.
          if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
            InvokeEvent(OnConnected, e);
          }
          else OnConnected(this, e);
        } catch (System.Exception ex) {
          // An exception was thrown by the user's code in the event handler.
          calvirix.ru ce = new calvirix.ru((System.Exception) ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
          ReportEventError(ce);
          ((calvirix.rP)obj).Q((System.Exception) ce);
        }
      }
    }


    /// <summary>
    ///   Fires the <see cref="E:OnDataPacketIn"/> event.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketIn(byte[] dataPacket) {
      if (OnDataPacketIn != null) {
        TsyssettleDataPacketInEventArgs e = new TsyssettleDataPacketInEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._DataPacketB = dataPacket;

        try {
          if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
            InvokeEvent(OnDataPacketIn, e);
          }
          else OnDataPacketIn(this, e);
        } catch (System.Exception ex) {
          // An exception was thrown by the user's code in the event handler.
          calvirix.ru ce = new calvirix.ru((System.Exception) ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
          ReportEventError(ce);
          ((calvirix.rP)obj).Q((System.Exception) ce);
        }
      }
    }


    /// <summary>
    ///   Fires the <see cref="E:OnDataPacketOut"/> event.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketOut(byte[] dataPacket) {
      if (OnDataPacketOut != null) {
        TsyssettleDataPacketOutEventArgs e = new TsyssettleDataPacketOutEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._DataPacketB = dataPacket;

        try {
          if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
            InvokeEvent(OnDataPacketOut, e);
          }
          else OnDataPacketOut(this, e);
        } catch (System.Exception ex) {
          // An exception was thrown by the user's code in the event handler.
          calvirix.ru ce = new calvirix.ru((System.Exception) ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
          ReportEventError(ce);
          ((calvirix.rP)obj).Q((System.Exception) ce);
        }
      }
    }


    /// <summary>
    ///   Fires the <see cref="E:OnDisconnected"/> event.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDisconnected(int statusCode, string description) {
      if (OnDisconnected != null) {
        TsyssettleDisconnectedEventArgs e = new TsyssettleDisconnectedEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._StatusCode = statusCode;
        e._Description = description;

        try {
          if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
            InvokeEvent(OnDisconnected, e);
          }
          else OnDisconnected(this, e);
        } catch (System.Exception ex) {
          // An exception was thrown by the user's code in the event handler.
          calvirix.ru ce = new calvirix.ru((System.Exception) ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
          ReportEventError(ce);
          ((calvirix.rP)obj).Q((System.Exception) ce);
        }
      }
    }


    /// <summary>
    ///   Fires the <see cref="E:OnError"/> event.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (OnError != null) {
        TsyssettleErrorEventArgs e = new TsyssettleErrorEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._ErrorCode = errorCode;
        e._Description = description;

        try {
          if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
            InvokeEvent(OnError, e);
          }
          else OnError(this, e);
        } catch (System.Exception ex) {
          // An exception was thrown by the user's code in the event handler.
          calvirix.ru ce = new calvirix.ru((System.Exception) ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
          ((calvirix.rP)obj).Q((System.Exception) ce);
        }
      }
    }


    /// <summary>
    ///   Fires the <see cref="E:OnSSLServerAuthentication"/> event.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (OnSSLServerAuthentication != null) {
        TsyssettleSSLServerAuthenticationEventArgs e = new TsyssettleSSLServerAuthenticationEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._CertEncodedB = certEncoded;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        // The handler starts from the accept value the caller passed in, so leaving Accept
        // untouched keeps that decision.
        e._Accept = accept[0];

        try {
          if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
            InvokeEvent(OnSSLServerAuthentication, e);
          }
          else OnSSLServerAuthentication(this, e);
        } catch (System.Exception ex) {
          // An exception was thrown by the user's code in the event handler.
          calvirix.ru ce = new calvirix.ru((System.Exception) ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
          ReportEventError(ce);
          ((calvirix.rP)obj).Q((System.Exception) ce);
        }
        // The accept flag travels back through a one-element array, so the handler's decision
        // reaches the caller even when it ran on another context. The copy happens after the
        // catch, so a handler that throws still returns whatever Accept held at that moment.
        // accept must be non-null with at least one element or the earlier read fails.
        accept[0] = e._Accept;
      }
    }


    /// <summary>
    ///   Fires the <see cref="E:OnSSLStatus"/> event.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (OnSSLStatus != null) {
        TsyssettleSSLStatusEventArgs e = new TsyssettleSSLStatusEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._Message = message;

        try {
          if ((invoker != null) && (invoker != SynchronizationContext.Current)) {
            InvokeEvent(OnSSLStatus, e);
          }
          else OnSSLStatus(this, e);
        } catch (System.Exception ex) {
          // An exception was thrown by the user's code in the event handler.
          calvirix.ru ce = new calvirix.ru((System.Exception) ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
          ReportEventError(ce);
          ((calvirix.rP)obj).Q((System.Exception) ce);
        }
      }
    }
    #endregion

    ///<summary>Reports an error in an SSL event.</summary>
    private void ReportEventError(calvirix.ru ce) {
      // OnError is invoked directly here, without InvokeThrough marshalling, and any exception
      // from it propagates to the caller of the firing method.
      if (OnError != null) {
        TsyssettleErrorEventArgs errparms = new TsyssettleErrorEventArgs();
        errparms._ErrorCode = ce.u();
        errparms._Description = ce.F();
        OnError(this, errparms);
      }
    }

    #region Invoke methods

    private SynchronizationContext invoker;
    

    /// <summary>
    ///   If set to a valid Control, all event calls are synchronized through it.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(null)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    public SynchronizationContext InvokeThrough {
      get { return invoker; }

      // Assigning null turns marshalling off, and handlers then run on whichever thread raises the
      // event.
      set { invoker = value; } 
    }
    
    private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
      // The lock on syncObj serializes marshalled events, so at most one posted handler is
      // outstanding at a time; syncObj is the same object handed to the inner engine at
      // construction.
      lock (syncObj) {
        bool finished = false;
        Exception error = null;
        // Post only queues the handler on the target context, so this thread spins until the
        // handler's finally sets the flag, which makes every event synchronous with the caller
        // whatever context it is raised on. If the posting thread is the context's own thread, the
        // handler cannot run while this loop waits; the Fire methods avoid that by calling
        // handlers directly when InvokeThrough is the current context.
        invoker.Post((obj) => {
          try {
            onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
          } catch (Exception ex) {
            error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
          } finally {
            finished = true;
          }
        }, null);
        // The flag is a captured local written on another thread, and the loop polls it every 10
        // units through the wait helper on syncObj rather than blocking on a signal.
        while (!finished) {
          calvirix.rL.L(syncObj, 10);
        }
        if (error != null) throw error;
      }
    }

    #endregion

    /// <summary>
    /// Gets or sets an object that can be used to synchronize access to this component.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot { get { return ((calvirix.rP)obj).R(); } set { obj.I(value); } }

#pragma warning disable 1591

    #region Properties

    /// <summary>
    ///   Identifies a specific agent entity of the member bank or processor.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("000000")]
    [Description("Identifies a specific agent entity of the member bank or processor.")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string AgentBankNumber {
      get {
        try {
          return obj.agentBankNumber();
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
      set {
        try {
          obj.agentBankNumber(value);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }


    /// <summary>
    ///   Identifies a specific chain of an agent organization.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("000000")]
    [Description("Identifies a specific chain of an agent organization.")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string AgentChainNumber {
      get {
        try {
          return obj.agentChainNumber();
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
      set {
        try {
          obj.agentChainNumber(value);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }


    /// <summary>
    ///   Contains information about the batch settlement, as computed by the component.
    /// </summary>
    [Browsable(true)]
    [ReadOnly(true)]
    [Description("Contains information about the batch settlement, as computed by the component.")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TSYSBatchInfo Batch {
      get {
        try {
          calvirix.WnE val = obj.getBatchTotals();
          // The wrapper is rebuilt on each read, and null means the engine currently holds no
          // batch information.
          return val == null ? null : new TSYSBatchInfo(val);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }

    /// <summary>
    /// Computed or result values such as Batch, Error, Response and SSLServerCert are never written
    /// by the designer.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeBatch() {return false;}



    /// <summary>
    ///   Sequence number of this batch transaction.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(0)]
    [Description("Sequence number of this batch transaction.")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int BatchNumber {
      get {
        try {
          return obj.batchNumber();
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
      set {
        try {
          obj.batchNumber(value);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }


    /// <summary>
    ///   Collection of detail records to send in the settlement.
    /// </summary>
    [Browsable(true)]
    [Description("Collection of detail records to send in the settlement.")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TSYSRecordTypeList DetailRecords {
      get {
        try {
          // A new wrapper is built on each read, so cache the returned list rather than reading
          // the property repeatedly in a loop.
          return new TSYSRecordTypeList(obj.getSettlementRecords(), false);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }


    /// <summary>
    ///   Contains information about settlement errors.
    /// </summary>
    [Browsable(true)]
    [ReadOnly(true)]
    [Description("Contains information about settlement errors.")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TSYSBatchErrorInfo Error {
      get {
        try {
          calvirix.Wna val = obj.getSettlementError();
          return val == null ? null : new TSYSBatchErrorInfo(val);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeError() {return false;}



    /// <summary>
    ///   Code which indicates the industry the merchant is engaged in.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(TsyssettleIndustryTypes.sitRetail)]
    [Description("Code which indicates the industry the merchant is engaged in.")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public TsyssettleIndustryTypes IndustryType {
      get {
        try {
          return (TsyssettleIndustryTypes) obj.bg();
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
      set {
        try {
          obj.s((int) value);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }


    /// <summary>
    ///   Contains the merchant's setup information.
    /// </summary>
    [Browsable(true)]
    [Description("Contains the merchant's setup information.")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TSYSMerchant Merchant {
      get {
        try {
          calvirix.WFi val = obj.u();
          return val == null ? null : new TSYSMerchant(val);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
      set {
        try {
          // Assigning null clears the merchant in the engine instead of throwing.
          obj.V(value == null ? null : value.Unwrap());
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }

    /// <summary>
    /// Merchant and the configured certificates are serialized only when set, since they carry no
    /// DefaultValue to compare against.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeMerchant() {return Merchant != null;}



    /// <summary>
    ///   Merchant's local phone number.  Used in settlement only.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("Merchant's local phone number. Used in settlement only.")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string MerchantLocalPhone {
      get {
        try {
          return obj.merchantLocalPhone();
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
      set {
        try {
          obj.merchantLocalPhone(value);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }


    /// <summary>
    ///   Contains the response to a batch settlement.
    /// </summary>
    [Browsable(true)]
    [ReadOnly(true)]
    [Description("Contains the response to a batch settlement.")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public TSYSSettleResponse Response {
      get {
        try {
          calvirix.WKn val = obj.getSettlementResponse();
          return val == null ? null : new TSYSSettleResponse(val);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeResponse() {return false;}



    /// <summary>
    ///   Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
    /// </summary>
    [Browsable(true)]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public Certificate SSLAcceptServerCert {
      get {
        try {
          calvirix.mX val = obj.Ce();
          return val == null ? null : new Certificate(val);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
      set {
        try {
          // Null clears the accepted server certificate.
          obj.vB(value == null ? null : value.Unwrap());
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {return SSLAcceptServerCert != null;}



    /// <summary>
    ///   The certificate to be used during SSL negotiation.
    /// </summary>
    [Browsable(true)]
    [Description("The certificate to be used during SSL negotiation.")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public Certificate SSLCert {
      get {
        try {
          calvirix.mX val = obj.CI();
          return val == null ? null : new Certificate(val);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
      set {
        try {
          obj.vM(value == null ? null : value.Unwrap());
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {return SSLCert != null;}



    /// <summary>
    ///   This specifies the SSL/TLS implementation to use.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(TsyssettleSSLProviders.sslpAutomatic)]
    [Description("This specifies the SSL/TLS implementation to use.")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public TsyssettleSSLProviders SSLProvider {
      get {
        try {
          return (TsyssettleSSLProviders) obj.CJ();
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
      set {
        try {
          obj.vF((int) value);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }


    /// <summary>
    ///   The server certificate for the last established connection.
    /// </summary>
    [Browsable(true)]
    [ReadOnly(true)]
    [Description("The server certificate for the last established connection.")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLServerCert {
      get {
        try {
          calvirix.mX val = obj.CU();
          return val == null ? null : new Certificate(val);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {return false;}



    /// <summary>
    ///   Contains number to accommodate a POS device tracking number.
    /// </summary>
    [Browsable(true)]
    [DefaultValue("00000001")]
    [Description("Contains number to accommodate a POS device tracking number.")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TerminalId {
      get {
        try {
          return obj.terminalId();
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
      set {
        try {
          obj.terminalId(value);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }


    /// <summary>
    ///   A timeout for the component.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(30)]
    [Description("A timeout for the component.")]
    [System.ComponentModel.Category("TSYSSettle")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int Timeout {
      get {
        try {
          return obj.B();
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
      set {
        try {
          obj.z(value);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }


    #endregion
#pragma warning restore 1591

    #region Component Interface Methods
    /// <summary>
    ///    Sets or retrieves a configuration setting.
    /// </summary>
    public string Config(string configurationString) {
      // These keys are answered locally and do not trigger the runtime key check; every other
      // setting goes through RTKCheck first.
      if (configurationString == "NodeID") return calvirix.tW.n();
      else if (configurationString == "BuildInfo") return "16.0.8479";
      else if (configurationString == "MajorVersion") return "16";
      else if (configurationString == "LicenseInfo") return calvirix.nt.F(72, typeof(Tsyssettle), rtk, "");
      else {
        // A setting that starts with UseFIPSCompliantAPI and contains "=" after its first
        // character also passes the runtime key to the licence helper before it is forwarded.
        // Leading whitespace is ignored and case does not matter.
        if (configurationString != null && configurationString.TrimStart((char[])null).StartsWith("UseFIPSCompliantAPI", System.StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
          calvirix.nt.U(rtk);
        }
        RTKCheck();
        try {
          return obj.j(configurationString);
        } catch (calvirix.ru __ex) {
          throw new SyneLioTsyssettleException(__ex);
        }
      }
    }


    /// <summary>
    ///   Interrupts the current action.
    /// </summary>
    public void Interrupt() {
      RTKCheck();
      try {
        obj.j();
      } catch (calvirix.ru __ex) {
        throw new SyneLioTsyssettleException(__ex);
      }
    }


    /// <summary>
    ///   Resets the component.
    /// </summary>
    public void Reset() {
      RTKCheck();
      try {
        obj.z();
      } catch (calvirix.ru __ex) {
        throw new SyneLioTsyssettleException(__ex);
      }
    }


    /// <summary>
    ///   Sends the settlement.
    /// </summary>
    public void SendSettlement() {
      // Engine failures surface as SyneLioTsyssettleException, the same wrapping every member
      // here uses.
      RTKCheck();
      try {
        obj.settle();
      } catch (calvirix.ru __ex) {
        throw new SyneLioTsyssettleException(__ex);
      }
    }

    #endregion


  }
}
