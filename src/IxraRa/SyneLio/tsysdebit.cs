/*
 * Wraps a debit-transaction engine object, obj, in a Component that exposes its settings as
 * designer-visible properties, its operations as methods and its callbacks as events. Properties,
 * Config and the methods each forward to a member of obj, and the methods and most Config keys
 * first pass through RTKCheck. The public Fire methods build an event-args object, take its
 * Charset from obj, and run the handler either directly or marshalled through InvokeThrough. In
 * every Fire method but FireError, a handler exception becomes a ru that goes to ReportEventError
 * and then to obj. The constructor loads obj's starting values before it checks the license, and
 * Dispose releases both the license and obj.
 */
namespace IxraRa.SyneLio {
using System;
using System.ComponentModel;
using calvirix;

#region TsysdebitConnectedEventArgs

/// <summary>
/// FireConnected fills StatusCode and Description from its own arguments and sets Charset from obj
/// before any handler runs.
/// </summary>
public class TsysdebitConnectedEventArgs : EventArgs {

  
  public string Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  private string _Charset = null;
  
  public int StatusCode;
  public string Description;
};

#endregion

#region TsysdebitDataPacketInEventArgs

/// <summary>
/// DataPacket reads and writes through copies, so a handler that changes the array it got, or the
/// one it assigned, leaves _DataPacketB untouched; FireDataPacketIn stores the caller's array in
/// _DataPacketB without copying it.
/// </summary>
public class TsysdebitDataPacketInEventArgs : EventArgs {

  public byte[] DataPacket {
    get { return (byte[]) _DataPacketB.Clone(); }
    set { this._DataPacketB = (byte[])value.Clone(); }
  }
  
  public string Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  private string _Charset = null;
  
  /// <summary>
  /// Being internal, this field is set directly by FireDataPacketIn, which skips the copy the
  /// public setter makes.
  /// </summary>
  internal byte[] _DataPacketB;
};

#endregion

#region TsysdebitDataPacketOutEventArgs

/// <summary>
/// Same copy-on-access rule as the DataPacketIn args; FireDataPacketOut stores the outgoing array
/// in _DataPacketB without copying it.
/// </summary>
public class TsysdebitDataPacketOutEventArgs : EventArgs {

  public byte[] DataPacket {
    get { return (byte[]) _DataPacketB.Clone(); }
    set { this._DataPacketB = (byte[])value.Clone(); }
  }
  
  public string Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  private string _Charset = null;
  
  internal byte[] _DataPacketB;
};

#endregion

#region TsysdebitDisconnectedEventArgs

/// <summary>
/// FireDisconnected fills StatusCode and Description from its own arguments.
/// </summary>
public class TsysdebitDisconnectedEventArgs : EventArgs {

  
  public string Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  private string _Charset = null;
  
  public int StatusCode;
  public string Description;
};

#endregion

#region TsysdebitErrorEventArgs

/// <summary>
/// Filled by FireError from its arguments, and also by ReportEventError from a ru, which leaves
/// Charset null.
/// </summary>
public class TsysdebitErrorEventArgs : EventArgs {

  
  public string Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  private string _Charset = null;
  
  public int ErrorCode;
  public string Description;
};

#endregion

#region TsysdebitSSLServerAuthenticationEventArgs

/// <summary>
/// Accept is the only field here whose change by a handler is read back: after the handler returns,
/// FireSSLServerAuthentication copies it into the caller's accept[0].
/// </summary>
public class TsysdebitSSLServerAuthenticationEventArgs : EventArgs {

  public byte[] CertEncoded {
    get { return (byte[]) _CertEncodedB.Clone(); }
    set { this._CertEncodedB = (byte[])value.Clone(); }
  }
  
  public string Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  private string _Charset = null;
  
  internal byte[] _CertEncodedB;
  public string CertSubject;
  public string CertIssuer;
  public string Status;
  public bool Accept;
};

#endregion

#region TsysdebitSSLStatusEventArgs

/// <summary>
/// Carries a single progress message from FireSSLStatus.
/// </summary>
public class TsysdebitSSLStatusEventArgs : EventArgs {

  
  public string Charset {
    get { return _Charset; }
    set { _Charset = value; }
  }
  private string _Charset = null;
  
  public string Message;
};

#endregion

/// <summary>
/// DefaultEvent makes OnSSLStatus the event a designer opens by default; LicenseProvider names
/// TsysdebitExtraValues as the provider LicenseManager.Validate uses for this type in the
/// constructor.
/// </summary>
[DefaultEvent("OnSSLStatus")]
[LicenseProvider(typeof(TsysdebitExtraValues))]

public class Tsysdebit : Component, calvirix.WEW , calvirix.vi {
  /// <summary>
  /// Key passed to both LicenseManager.LockContext and UnlockContext in the constructor;
  /// UnlockContext needs the same object, and being static it is shared by every instance.
  /// </summary>
  private static readonly object licenseManagerLock = new object();
  private static object httpCtx = null;
  /// <summary>
  /// Returns httpCtx when it is set and otherwise GetHttpContextBase(), turning any exception into
  /// null. The constructor takes its context-swap license branch only when this result is non-null.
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

  
    /// <summary>
    /// Every property, method and Config call forwards to this object. The constructor creates it
    /// with this component and syncObj, and MyDispose disposes it.
    /// </summary>
    private Wnv obj;
    /// <summary>
    /// Handed to obj at construction and locked by InvokeEvent around each marshalled event.
    /// </summary>
    private object syncObj;
    /// <summary>
    /// Runtime license key. It is set by the constructor or the RuntimeLicense setter, or filled
    /// and cached by the RuntimeLicense getter, and it is passed on by RTKCheck, by Config's
    /// LicenseInfo key and by the UseFIPSCompliantAPI handling.
    /// </summary>
    private string rtk;
    /// <summary>
    /// Holds the license returned by LicenseManager.Validate in the constructor's last branch. It
    /// stays null in the other branches and is released in MyDispose.
    /// </summary>
    private System.ComponentModel.License lob;


/// <summary>
/// Hidden from the designer and not serialized. Reads and writes go to obj through rP.R and I, not
/// to the syncObj field.
/// </summary>
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
[Description("Gets or sets an object that can be used to synchronize access to this component.")]
public object SyncRoot{
    get{
        return ((rP)obj).R();
      }
    set{
        obj.I(value);
    }
  }
  #region Event Handling for Connected

  [Description("Fired immediately after a connection completes (or fails).")]
  public event OnConnectedHandler OnConnected;
  public delegate void OnConnectedHandler(object sender, 
          TsysdebitConnectedEventArgs e); 

  /// <summary>
  /// Does nothing when no handler is attached. When InvokeThrough holds a context other than the
  /// current thread's, the handler runs through InvokeEvent; otherwise it runs here on the calling
  /// thread. A handler exception is never rethrown to the caller: its message is wrapped in a ru,
  /// reported to OnError, and then passed to obj.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireConnected(int statusCode, string description) {
    if(OnConnected != null) {
      TsysdebitConnectedEventArgs e = new TsysdebitConnectedEventArgs();
      e.Charset = ((rP)obj).Z();
      
      e.StatusCode = statusCode;
      e.Description = description;
      try {
        if((invoker != null) && (invoker != System.Threading.SynchronizationContext.Current)) {
          InvokeEvent(OnConnected, e);
        } else OnConnected(this, e);
      } catch (Exception ex) {
        ru rce = new ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
        ReportEventError(rce);
        ((rP)obj).Q(rce);
      }
    }
  }
  #endregion
  

  #region Event Handling for DataPacketIn

  [Description("Fired when receiving a data packet from the transaction server.")]
  public event OnDataPacketInHandler OnDataPacketIn;
  public delegate void OnDataPacketInHandler(object sender, 
          TsysdebitDataPacketInEventArgs e); 

  /// <summary>
  /// Uses the same dispatch as FireConnected. dataPacket is stored without copying, and each read
  /// of e.DataPacket inside a handler returns a fresh copy of it.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDataPacketIn(byte[] dataPacket) {
    if(OnDataPacketIn != null) {
      TsysdebitDataPacketInEventArgs e = new TsysdebitDataPacketInEventArgs();
      e.Charset = ((rP)obj).Z();
      
      e._DataPacketB = dataPacket;
      try {
        if((invoker != null) && (invoker != System.Threading.SynchronizationContext.Current)) {
          InvokeEvent(OnDataPacketIn, e);
        } else OnDataPacketIn(this, e);
      } catch (Exception ex) {
        ru rce = new ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
        ReportEventError(rce);
        ((rP)obj).Q(rce);
      }
    }
  }
  #endregion
  

  #region Event Handling for DataPacketOut

  [Description("Fired when sending a data packet to the transaction server.")]
  public event OnDataPacketOutHandler OnDataPacketOut;
  public delegate void OnDataPacketOutHandler(object sender, 
          TsysdebitDataPacketOutEventArgs e); 

  /// <summary>
  /// Uses the same dispatch as FireConnected; the outgoing array is stored without copying.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDataPacketOut(byte[] dataPacket) {
    if(OnDataPacketOut != null) {
      TsysdebitDataPacketOutEventArgs e = new TsysdebitDataPacketOutEventArgs();
      e.Charset = ((rP)obj).Z();
      
      e._DataPacketB = dataPacket;
      try {
        if((invoker != null) && (invoker != System.Threading.SynchronizationContext.Current)) {
          InvokeEvent(OnDataPacketOut, e);
        } else OnDataPacketOut(this, e);
      } catch (Exception ex) {
        ru rce = new ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
        ReportEventError(rce);
        ((rP)obj).Q(rce);
      }
    }
  }
  #endregion
  

  #region Event Handling for Disconnected

  [Description("Fired when a connection is closed.")]
  public event OnDisconnectedHandler OnDisconnected;
  public delegate void OnDisconnectedHandler(object sender, 
          TsysdebitDisconnectedEventArgs e); 

  /// <summary>
  /// Uses the same dispatch and error handling as FireConnected.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDisconnected(int statusCode, string description) {
    if(OnDisconnected != null) {
      TsysdebitDisconnectedEventArgs e = new TsysdebitDisconnectedEventArgs();
      e.Charset = ((rP)obj).Z();
      
      e.StatusCode = statusCode;
      e.Description = description;
      try {
        if((invoker != null) && (invoker != System.Threading.SynchronizationContext.Current)) {
          InvokeEvent(OnDisconnected, e);
        } else OnDisconnected(this, e);
      } catch (Exception ex) {
        ru rce = new ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
        ReportEventError(rce);
        ((rP)obj).Q(rce);
      }
    }
  }
  #endregion
  

  #region Event Handling for Error

  [Description("Information about errors during data delivery.")]
  public event OnErrorHandler OnError;
  public delegate void OnErrorHandler(object sender, 
          TsysdebitErrorEventArgs e); 

  /// <summary>
  /// Unlike the other Fire methods, the catch here skips ReportEventError, which would call OnError
  /// again with the handler that just threw, so the ru goes only to obj.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireError(int errorCode, string description) {
    if(OnError != null) {
      TsysdebitErrorEventArgs e = new TsysdebitErrorEventArgs();
      e.Charset = ((rP)obj).Z();
      
      e.ErrorCode = errorCode;
      e.Description = description;
      try {
        if((invoker != null) && (invoker != System.Threading.SynchronizationContext.Current)) {
          InvokeEvent(OnError, e);
        } else OnError(this, e);
      } catch (Exception ex) {
        ru rce = new ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
        ((rP)obj).Q(rce);
      }
    }
  }
  #endregion
  

  #region Event Handling for SSLServerAuthentication

  [Description("Fired after the server presents its certificate to the client.")]
  public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
  public delegate void OnSSLServerAuthenticationHandler(object sender, 
          TsysdebitSSLServerAuthenticationEventArgs e); 

  /// <summary>
  /// accept is a one-element array used as an in-out flag: e.Accept starts from accept[0], and
  /// whatever the handler leaves in e.Accept is written back. Example: if accept[0] is false and
  /// the handler sets e.Accept = true, the caller then sees true. With a handler attached, an empty
  /// accept array throws IndexOutOfRangeException before the handler runs.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
    if(OnSSLServerAuthentication != null) {
      TsysdebitSSLServerAuthenticationEventArgs e = new TsysdebitSSLServerAuthenticationEventArgs();
      e.Charset = ((rP)obj).Z();
      
      e._CertEncodedB = certEncoded;
      e.CertSubject = certSubject;
      e.CertIssuer = certIssuer;
      e.Status = status;
      e.Accept = accept[0];
      try {
        if((invoker != null) && (invoker != System.Threading.SynchronizationContext.Current)) {
          InvokeEvent(OnSSLServerAuthentication, e);
        } else OnSSLServerAuthentication(this, e);
      } catch (Exception ex) {
        ru rce = new ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
        ReportEventError(rce);
        ((rP)obj).Q(rce);
      }
      // This runs after the try/catch, so a value the handler set before throwing is still
      // returned. With no handler attached, accept[0] is left unchanged.
      accept[0] = e.Accept;
    }
  }
  #endregion
  

  #region Event Handling for SSLStatus

  [Description("Shows the progress of the secure connection.")]
  public event OnSSLStatusHandler OnSSLStatus;
  public delegate void OnSSLStatusHandler(object sender, 
          TsysdebitSSLStatusEventArgs e); 

  /// <summary>
  /// Uses the same dispatch as FireConnected and carries only the message.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSSLStatus(string message) {
    if(OnSSLStatus != null) {
      TsysdebitSSLStatusEventArgs e = new TsysdebitSSLStatusEventArgs();
      e.Charset = ((rP)obj).Z();
      
      e.Message = message;
      try {
        if((invoker != null) && (invoker != System.Threading.SynchronizationContext.Current)) {
          InvokeEvent(OnSSLStatus, e);
        } else OnSSLStatus(this, e);
      } catch (Exception ex) {
        ru rce = new ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
        ReportEventError(rce);
        ((rP)obj).Q(rce);
      }
    }
  }
  #endregion
  
  
  
  /// <summary>
  /// Calls OnError directly on the current thread, without going through InvokeThrough, and puts
  /// the ru's u() and F() into ErrorCode and Description. Charset is not set here, and nothing
  /// happens when no OnError handler is attached.
  /// </summary>
  private void ReportEventError(ru ce) {
    if(this.OnError != null) {
      TsysdebitErrorEventArgs eea = new TsysdebitErrorEventArgs();
      eea.ErrorCode = ce.u();
      eea.Description = ce.F();
      this.OnError(this, eea);
    }
  }
  
  /// <summary>
  /// Backing field for InvokeThrough. When it is null, every event runs on the thread that calls
  /// the Fire method.
  /// </summary>
  private System.Threading.SynchronizationContext invoker;
  
  /// <summary>
  /// Only the reference is stored. The Fire methods compare it with SynchronizationContext.Current
  /// on each call, so a context equal to the firing thread's own makes handlers run directly.
  /// </summary>
  [Browsable(true)]
  [DefaultValue((string)null)]
  [Description("If set to a valid Control, all event calls are synchronized through it.")]
  public System.Threading.SynchronizationContext InvokeThrough {
    get {
     return invoker;
    }
    set {
     invoker = value;
    }
  }
  
  /// <summary>
  /// Posts the handler call to invoker and keeps this thread in the loop below, holding syncObj the
  /// whole time. DynamicInvoke wraps a handler's exception in TargetInvocationException; the inner
  /// exception is unwrapped, so the Fire method's catch sees the handler's own exception.
  /// </summary>
  private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
    lock(syncObj) {
      bool finished = false;
      Exception error = null;
      // finished is set in a finally block so the wait loop below ends even when the handler
      // throws on the target context. An exception thrown there is rethrown on the
      // thread waiting here.
      invoker.Post(delegate(object obj) {
        try {
        onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
        } catch (Exception ex) { error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex; } finally { finished = true; }
      },null);
      // Repeats rL.L(syncObj, 10) and ends only after the posted delegate's finally block has set
      // finished.
      while (!finished) {
        rL.L(syncObj,10);
      }
      if (error != null) throw error;
    }
  }
  
    
    /// <summary>
    /// Chains to the two-argument constructor, as do the other public constructors.
    /// </summary>
    public Tsysdebit()
             : this(null, null) {
    }

    public Tsysdebit(IContainer container)
             : this(container, null) {
    }
    public Tsysdebit(string rtk)
             : this(null, rtk) {
    }

    private bool rtk_pass = false;
    /// <summary>
    /// The component joins container before any setup, so it stays in the container even if a later
    /// step throws. A ru raised during obj setup is swallowed, and the license check below still
    /// runs.
    /// </summary>
    public Tsysdebit(IContainer container, string rtk) {
      if(container != null) container.Add(this);
      try {
        // syncObj has to exist before obj, which receives it.
        syncObj = new object();
        obj = new calvirix.Wnv(this,syncObj);
        obj.V("SyneLio");
        obj.E("8479");
        // The calls that match property setters load the same values as those properties'
        // DefaultValue attributes: for example F and x with "000000" for the agent numbers, eg(1)
        // for BatchNumber, z(30) for Timeout, and the Wnm.E(0) call for TransactionNumber.
        obj.F("000000");
        obj.x("000000");
        obj.eg(1);
        obj.o("");
        obj.k("");
        obj.g("");
        obj.C("");
        obj.s(1);
        obj.eo("");
        obj.eN("");
        obj.eJ("");
        obj.ev(0);
        obj.ex(""); 
        obj.vF(0);
        obj.z(30);
        obj.Y("");

        ((calvirix.Wnm)obj).E(0);
  
      }
      catch(calvirix.ru)
      {
      }
      // There are three license paths. An explicit key is stored and checked at once through
      // RTKCheck. A non-null GetHttpContext at runtime validates under a temporary nb context and
      // ignores any failure. Otherwise LicenseManager.Validate runs under the current context, a
      // LicenseException propagates out of the constructor, and the license is kept in lob.
      if(rtk != null) {
        this.rtk = rtk;
        RTKCheck();
      }
      else if(!object.ReferenceEquals(GetHttpContext(),null)
            && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
        // Locking typeof(LicenseManager) and calling LockContext keep other code from changing
        // LicenseManager.CurrentContext while the nb context is in place. The finally block
        // unlocks and restores the old context even when Validate throws.
        lock(typeof(LicenseManager)) {
          LicenseContext oldContext = LicenseManager.CurrentContext;
          try {
            LicenseManager.CurrentContext = new nb();
            LicenseManager.LockContext(licenseManagerLock);
            LicenseManager.Validate(typeof(Tsysdebit),this);
          }
          catch (Exception) {
          }
          finally {
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = oldContext;
          }
        }
      }
      else {
        this.lob = LicenseManager.Validate(typeof(Tsysdebit), this);
      }
    
    }

    #region Component Methods
    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue("Vendor SDK 2016 - www.vendor.example")]
    [Editor("IxraRa.SyneLio.AboutTsysdebitTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [ParenthesizePropertyName(true)]
    public string About
    {
      // Fixed text, and the setter discards any value, so a designer edit has no effect.
      get { return "Vendor SDK 2016 [Build 8479]"; }
      set {  }
    }

    [Description("Runtime license key (derived automatically from the development license).")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Browsable(false)]
    [Category("TSYSDebit")]
    public string RuntimeLicense {
      // Returns rtk when it is non-empty. Otherwise it asks nt.h for a key and caches the result
      // in rtk, so later reads skip that call. If nt.h throws, rtk stays unchanged; a throw or a
      // null key both make this return "".
      get { 
        if(rtk != null && rtk.Length > 0) return rtk;

        try {
          int t=0;
          rtk = calvirix.nt.h(62,typeof(Tsysdebit),ref t);
        }
        catch(Exception) {
        }
        return (rtk != null) ? rtk : "";
      }
      // A null or empty value leaves rtk as it is. "-" clears the key: being non-empty it is
      // stored first, then the next line sets rtk to null, so the following get computes a fresh
      // key.
      set { 
        if(value != null && value.Length > 0) {rtk = value;}
        if (value == "-") rtk = null;
      }
    }

    private void RTKCheck() {
      // nt.l runs only until one call succeeds, because rtk_pass is set only after nt.l returns; a
      // throwing check is therefore repeated on the next call. Once rtk_pass is true, later
      // changes to rtk through RuntimeLicense are not checked again.
      if(!rtk_pass) { calvirix.nt.l(62,typeof(Tsysdebit),rtk); rtk_pass = true;}
    }

    /// <summary>
    /// lob is set to null after disposal, so a second call skips it.
    /// </summary>
    private void MyDispose() {
      if (this.lob != null) {
        lob.Dispose();
        lob = null;
      }
      if(obj != null) obj.Dispose();
    }

    /// <summary>
    /// base.Dispose runs in finally, so the Component is still disposed and removed from its
    /// container even when releasing lob or obj throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      } finally {
        base.Dispose(disposing);
      }
    }
    #endregion
    
    #region Properties

    
    
    
    [Browsable(true)]
    [Description("Identifies a specific agent entity of the member bank or processor.")]
    [DefaultValue("000000")]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string AgentBankNumber
    {
      // Like every property below, a ru from obj is rewrapped as SyneLioTsysdebitException, so
      // callers only need to catch the public type.
      get
      {
          try
          {
            return ((calvirix.Wnu)obj).F();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.F((string)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    
    
    /// <summary>
    /// The getter reads obj.E() and the setter writes obj.x; the constructor's x("000000") call
    /// supplies the default.
    /// </summary>
    [Browsable(true)]
    [Description("Identifies a specific chain of an agent organization.")]
    [DefaultValue("000000")]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string AgentChainNumber
    {
      get
      {
          try
          {
            return obj.E();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.x((string)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    
    
    /// <summary>
    /// Backed by obj.cB for reads and obj.eg for writes; the constructor's eg(1) call gives the
    /// default of 1.
    /// </summary>
    [Browsable(true)]
    [Description("The batch number that this transaction will be included in.")]
    [DefaultValue(1)]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int BatchNumber
    {
      get
      {
          try
          {
            return obj.cB();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.eg((int)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    
    
    /// <summary>
    /// The track text is passed to obj unchanged; this wrapper does no format checks of its own.
    /// </summary>
    [Browsable(true)]
    [Description("Track 2 data for a debit transaction.")]
    [DefaultValue("")]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string CardTrack2Data
    {
      get
      {
          try
          {
            return obj.B();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.o((string)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    
    
    /// <summary>
    /// Held as text rather than a number, and this wrapper passes it through without parsing, as it
    /// does TransactionAmount.
    /// </summary>
    [Browsable(true)]
    [Description("Amount returned to the customer in cash.")]
    [DefaultValue("")]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string CashBackAmount
    {
      get
      {
          try
          {
            return obj.M();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.k((string)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    
    
    /// <summary>
    /// Passed through unchanged, like DebitPIN and the other string settings.
    /// </summary>
    [Browsable(true)]
    [Description("Clear-text Key Sequence Number, used for Debit and EBT transactions.")]
    [DefaultValue("")]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string DebitKSN
    {
      get
      {
          try
          {
            return obj.A();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.g((string)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    
    
    [Browsable(true)]
    [Description("DUKPT DES encrypted PIN block, used for Debit and EBT transactions.")]
    [DefaultValue("")]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string DebitPIN
    {
      get
      {
          try
          {
            return obj.s();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.C((string)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    
    
    /// <summary>
    /// The enum is cast to and from obj's int with no range check, so an int outside
    /// TsysdebitIndustryTypes comes back as that raw value.
    /// </summary>
    [Browsable(true)]
    [Description("Code which indicates the industry the merchant is engaged in.")]
    [DefaultValue(TsysdebitIndustryTypes.sitRetail)]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public TsysdebitIndustryTypes IndustryType
    {
      get
      {
          try
          {
            return (TsysdebitIndustryTypes)obj.bg();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.s((int)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    
    
    /// <summary>
    /// Each read wraps obj's WFi in a new TSYSMerchant, so two reads return different wrapper
    /// objects; null stays null in both directions. The setter passes obj the object that Unwrap
    /// returns.
    /// </summary>
    [Browsable(true)]
    [Description("Contains the merchant's setup information.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Category("TSYSDebit")]
    public TSYSMerchant Merchant
    {
      get
      {
          try
          {
             calvirix.WFi val = ((calvirix.Wnm)obj).u();
             return val != null ? new TSYSMerchant(val) : null;
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.V((value != null)?((TSYSMerchant)value).Unwrap() : null);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }
    /// <summary>
    /// Found by the designer through the ShouldSerialize naming convention, so the merchant is
    /// written out only when non-null. Because it reads the Merchant property, it can throw
    /// SyneLioTsysdebitException.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeMerchant() { return this.Merchant != null; }

    
    
    [Browsable(true)]
    [Description("Merchant's routing number.")]
    [DefaultValue("")]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string MerchantABANumber
    {
      get
      {
          try
          {
            return (string)obj.o();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.eo((string)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    
    
    [Browsable(true)]
    [Description("Merchant's settling agent.")]
    [DefaultValue("")]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string MerchantSettlementAgent
    {
      get
      {
          try
          {
            return obj.i();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.eN((string)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    
    
    [Browsable(true)]
    [Description("Date and time of original purchase, used for returns.")]
    [DefaultValue("")]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string OriginalPurchaseDate
    {
      get
      {
          try
          {
            return obj.x();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.eJ((string)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    
    
    /// <summary>
    /// Cast to and from obj's int like IndustryType; the constructor's ev(0) call sets the starting
    /// value.
    /// </summary>
    [Browsable(true)]
    [Description("Indicates the type of fee applicable to this transaction.")]
    [DefaultValue(TsysdebitReimbursementAttributes.raStandardRetail)]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public TsysdebitReimbursementAttributes ReimbursementAttribute
    {
      get
      {
          try
          {
            return (TsysdebitReimbursementAttributes)obj.cE();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.ev((int)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    
    
    /// <summary>
    /// Read-only. Each read wraps obj.F() in a new TSYSDebitResponse, or returns null when obj has
    /// none.
    /// </summary>
    [Browsable(true)]
    [Description("Contains the response to a debit authorization request.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [ReadOnly(true)]
    [Category("TSYSDebit")]
    public TSYSDebitResponse Response
    {
      get
      {
          try
          {
             calvirix.WnL val = obj.F();
             return val != null ? new TSYSDebitResponse(val) : null;
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }
    /// <summary>
    /// Returning false keeps the designer from ever writing this run-time result into code.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeResponse() { return false; }

    
    
    [Browsable(true)]
    [Description("List of Debit and EBT networks that the merchant supports.")]
    [DefaultValue("")]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string SharingGroup
    {
      get
      {
          try
          {
            return obj.cV();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.ex((string)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    
    
    /// <summary>
    /// Each read wraps obj.Ce() in a new Certificate; assigning null passes null to obj.vB.
    /// </summary>
    [Browsable(true)]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [Category("TSYSDebit")]
    public Certificate SSLAcceptServerCert
    {
      get
      {
          try
          {
             calvirix.mX val = obj.Ce();
             return val != null ? new Certificate(val) : null;
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.vB((value != null)?((Certificate)value).Unwrap() : null);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }
    /// <summary>
    /// Writes the certificate out only when one is set, and reads it through the wrapping getter to
    /// decide.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() { return this.SSLAcceptServerCert != null; }

    
    
    /// <summary>
    /// Handled the same way as SSLAcceptServerCert, but through obj.CI and vM.
    /// </summary>
    [Browsable(true)]
    [Description("The certificate to be used during SSL negotiation.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [Category("TSYSDebit")]
    public Certificate SSLCert
    {
      get
      {
          try
          {
             calvirix.mX val = obj.CI();
             return val != null ? new Certificate(val) : null;
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.vM((value != null)?((Certificate)value).Unwrap() : null);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() { return this.SSLCert != null; }

    
    
    /// <summary>
    /// Written to obj as an int through vF, which the constructor also calls with 0.
    /// </summary>
    [Browsable(true)]
    [Description("This specifies the SSL/TLS implementation to use.")]
    [DefaultValue(TsysdebitSSLProviders.sslpAutomatic)]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public TsysdebitSSLProviders SSLProvider
    {
      get
      {
          try
          {
            return (TsysdebitSSLProviders)obj.CJ();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.vF((int)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    
    
    /// <summary>
    /// Read-only and never serialized; each access reads obj.CU and wraps the result in a new
    /// Certificate.
    /// </summary>
    [Browsable(true)]
    [Description("The server certificate for the last established connection.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [ReadOnly(true)]
    [Category("TSYSDebit")]
    public Certificate SSLServerCert
    {
      get
      {
          try
          {
             calvirix.mX val = obj.CU();
             return val != null ? new Certificate(val) : null;
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() { return false; }

    
    
    /// <summary>
    /// Read through the ty interface and written through obj.z; the constructor's z(30) call gives
    /// the default of 30.
    /// </summary>
    [Browsable(true)]
    [Description("A timeout for the component.")]
    [DefaultValue(30)]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int Timeout
    {
      get
      {
          try
          {
            return ((calvirix.ty)obj).B();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.z((int)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    
    
    [Browsable(true)]
    [Description("Purchase amount to be authorized.")]
    [DefaultValue("")]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TransactionAmount
    {
      get
      {
          try
          {
            return obj.vF();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            obj.Y((string)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    
    
    /// <summary>
    /// The setter goes through the Wnm cast, the same call the constructor makes with 0, while the
    /// getter uses obj.bi.
    /// </summary>
    [Browsable(true)]
    [Description("Sequence number of this transaction.")]
    [DefaultValue(0)]
    [Category("TSYSDebit")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int TransactionNumber
    {
      get
      {
          try
          {
            return obj.bi();
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
      set
      {
          try
          {
            ((calvirix.Wnm)obj).E((int)value);
          }
          catch(calvirix.ru e)
          {
            throw new SyneLioTsysdebitException(e);
          }
      }
    }

    #endregion
   
    
    
    #region Config Settings
    /// <summary>
    /// Four exact, case-sensitive keys are answered here without RTKCheck or obj: NodeID,
    /// BuildInfo, MajorVersion, and LicenseInfo, which reports on rtk. Every other string, null
    /// included, reaches obj.j only after RTKCheck.
    /// </summary>
    public string Config(string configurationString)
    {
      if (configurationString == "NodeID") return calvirix.tW.n();
      else if (configurationString == "BuildInfo") return "16.0.8479";
      else if (configurationString == "MajorVersion") return "16";
      else if (configurationString == "LicenseInfo") return calvirix.nt.F(62,typeof(Tsysdebit),rtk,"");
      // A UseFIPSCompliantAPI setting also calls nt.U with rtk first. It matches
      // case-insensitively after leading spaces, but only with an '=' past the first character,
      // and it still goes on to obj.j. Example: " usefipscompliantapi=true" matches, while
      // "UseFIPSCompliantAPI" alone does not.
      if (configurationString != null && 
        configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
      {  
          calvirix.nt.U(rtk);
      }


      // Every key not handled above is passed to obj.j, so unknown keys are reported by its ru,
      // wrapped as SyneLioTsysdebitException.
      RTKCheck();
      try {
        return obj.j(configurationString);
      }
      catch(calvirix.ru e)
      {
        throw new SyneLioTsysdebitException(e);
      }
    }
    #endregion
    
    
    
    #region Methods
          /// <summary>
          /// Like every method below, this calls RTKCheck before obj and rewraps a ru as
          /// SyneLioTsysdebitException.
          /// </summary>
          public void BalanceInquiry()
      {
          RTKCheck();
        try
        {
            obj.L();
        }
        catch(calvirix.ru e)
        {
          throw new SyneLioTsysdebitException(e);
        }
      }
    
          public void Credit()
      {
          RTKCheck();
        try
        {
            obj.h();
        }
        catch(calvirix.ru e)
        {
          throw new SyneLioTsysdebitException(e);
        }
      }
    
          /// <summary>
          /// The only method here that returns a value: the string from obj.ct, passed back
          /// unchanged.
          /// </summary>
          public string GetDetailAggregate()
      {
          RTKCheck();
        try
        {
           return obj.ct();
        }
        catch(calvirix.ru e)
        {
          throw new SyneLioTsysdebitException(e);
        }
      }
    
          /// <summary>
          /// Goes through RTKCheck like the rest, so on an instance whose check has not yet passed,
          /// nt.l runs before obj.j.
          /// </summary>
          public void Interrupt()
      {
          RTKCheck();
        try
        {
            obj.j();
        }
        catch(calvirix.ru e)
        {
          throw new SyneLioTsysdebitException(e);
        }
      }
    
          /// <summary>
          /// Calls obj.z with no arguments, a different overload from the z(int) call behind the
          /// Timeout setter.
          /// </summary>
          public void Reset()
      {
          RTKCheck();
        try
        {
            obj.z();
        }
        catch(calvirix.ru e)
        {
          throw new SyneLioTsysdebitException(e);
        }
      }
    
          /// <summary>
          /// Runs obj.C(); the settings it uses are the ones loaded earlier through the properties
          /// above.
          /// </summary>
          public void Sale()
      {
          RTKCheck();
        try
        {
            obj.C();
        }
        catch(calvirix.ru e)
        {
          throw new SyneLioTsysdebitException(e);
        }
      }
    
    #endregion
  }
}
