using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Security;
using System.Threading;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using calvirix;

namespace IxraRa.SyneLio {
/// <summary>
///   The melsaLin SDK Fdmsrcecommerce Component.
/// </summary>
/// <remarks>
///   The Fdmsrcecommerce component provides FDMS/Datawire ECommerce support.
/// </remarks>
[DefaultEvent("OnStatus")]
[LicenseProvider(typeof(FdmsrcecommerceExtraValues))]
public class Fdmsrcecommerce : Component, calvirix.WKZ, calvirix.vi
{
	  private static object httpCtx = null;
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

    private static readonly object licenseManagerLock = new object();
  private calvirix.WGu obj;
  private object syncObj;
  private string rtk;
  private License license;
  #region Event declarations

  /// <summary>
  /// This event is fired immediately after a connection completes (or fails).
  /// </summary>
  [Description("This event is fired immediately after a connection completes (or fails).")]
  public event OnConnectedHandler OnConnected {
    add {
      OnConnectedHandler eventDelegate = this.onConnected;
      OnConnectedHandler prevDelegate;


      do {
        prevDelegate = eventDelegate;
        OnConnectedHandler newDelegate = (OnConnectedHandler)Delegate.Combine(eventDelegate, value);
        eventDelegate = Interlocked.CompareExchange<OnConnectedHandler>(ref this.onConnected, newDelegate, prevDelegate);
      } while ((object)eventDelegate != (object)prevDelegate);

    }
    remove {
      OnConnectedHandler eventDelegate = this.onConnected;
      OnConnectedHandler prevDelegate;


      do {
        prevDelegate = eventDelegate;
        OnConnectedHandler newDelegate = (OnConnectedHandler)Delegate.Remove(eventDelegate, value);
        eventDelegate = Interlocked.CompareExchange<OnConnectedHandler>(ref this.onConnected, newDelegate, prevDelegate);
      } while ((object)eventDelegate != (object)prevDelegate);

    }
  }
  private OnConnectedHandler onConnected;

  /// <summary>
  /// Fired when receiving a data packet from the transaction server.
  /// </summary>
  [Description("Fired when receiving a data packet from the transaction server.")]
  public event OnDataPacketInHandler OnDataPacketIn {
    add {
      OnDataPacketInHandler eventDelegate = this.onDataPacketIn;
      OnDataPacketInHandler prevDelegate;


      do {
        prevDelegate = eventDelegate;
        OnDataPacketInHandler newDelegate = (OnDataPacketInHandler)Delegate.Combine(eventDelegate, value);
        eventDelegate = Interlocked.CompareExchange<OnDataPacketInHandler>(ref this.onDataPacketIn, newDelegate, prevDelegate);
      } while ((object)eventDelegate != (object)prevDelegate);

    }
    remove {
      OnDataPacketInHandler eventDelegate = this.onDataPacketIn;
      OnDataPacketInHandler prevDelegate;


      do {
        prevDelegate = eventDelegate;
        OnDataPacketInHandler newDelegate = (OnDataPacketInHandler)Delegate.Remove(eventDelegate, value);
        eventDelegate = Interlocked.CompareExchange<OnDataPacketInHandler>(ref this.onDataPacketIn, newDelegate, prevDelegate);
      } while ((object)eventDelegate != (object)prevDelegate);

    }
  }
  private OnDataPacketInHandler onDataPacketIn;

  /// <summary>
  /// Fired when sending a data packet to the transaction server.
  /// </summary>
  [Description("Fired when sending a data packet to the transaction server.")]
  public event OnDataPacketOutHandler OnDataPacketOut {
    add {
      OnDataPacketOutHandler eventDelegate = this.onDataPacketOut;
      OnDataPacketOutHandler prevDelegate;


      do {
        prevDelegate = eventDelegate;
        OnDataPacketOutHandler newDelegate = (OnDataPacketOutHandler)Delegate.Combine(eventDelegate, value);
        eventDelegate = Interlocked.CompareExchange<OnDataPacketOutHandler>(ref this.onDataPacketOut, newDelegate, prevDelegate);
      } while ((object)eventDelegate != (object)prevDelegate);

    }
    remove {
      OnDataPacketOutHandler eventDelegate = this.onDataPacketOut;
      OnDataPacketOutHandler prevDelegate;


      do {
        prevDelegate = eventDelegate;
        OnDataPacketOutHandler newDelegate = (OnDataPacketOutHandler)Delegate.Remove(eventDelegate, value);
        eventDelegate = Interlocked.CompareExchange<OnDataPacketOutHandler>(ref this.onDataPacketOut, newDelegate, prevDelegate);
      } while ((object)eventDelegate != (object)prevDelegate);

    }
  }
  private OnDataPacketOutHandler onDataPacketOut;

  /// <summary>
  /// This event is fired when a connection is closed.
  /// </summary>
  [Description("This event is fired when a connection is closed.")]
  public event OnDisconnectedHandler OnDisconnected {
    add {
      OnDisconnectedHandler eventDelegate = this.onDisconnected;
      OnDisconnectedHandler prevDelegate;


      do {
        prevDelegate = eventDelegate;
        OnDisconnectedHandler newDelegate = (OnDisconnectedHandler)Delegate.Combine(eventDelegate, value);
        eventDelegate = Interlocked.CompareExchange<OnDisconnectedHandler>(ref this.onDisconnected, newDelegate, prevDelegate);
      } while ((object)eventDelegate != (object)prevDelegate);

    }
    remove {
      OnDisconnectedHandler eventDelegate = this.onDisconnected;
      OnDisconnectedHandler prevDelegate;


      do {
        prevDelegate = eventDelegate;
        OnDisconnectedHandler newDelegate = (OnDisconnectedHandler)Delegate.Remove(eventDelegate, value);
        eventDelegate = Interlocked.CompareExchange<OnDisconnectedHandler>(ref this.onDisconnected, newDelegate, prevDelegate);
      } while ((object)eventDelegate != (object)prevDelegate);

    }
  }
  private OnDisconnectedHandler onDisconnected;

  /// <summary>
  /// Information about errors during data delivery.
  /// </summary>
  [Description("Information about errors during data delivery.")]
  public event OnErrorHandler OnError {
    add {
      OnErrorHandler eventDelegate = this.onError;
      OnErrorHandler prevDelegate;


      do {
        prevDelegate = eventDelegate;
        OnErrorHandler newDelegate = (OnErrorHandler)Delegate.Combine(eventDelegate, value);
        eventDelegate = Interlocked.CompareExchange<OnErrorHandler>(ref this.onError, newDelegate, prevDelegate);
      } while ((object)eventDelegate != (object)prevDelegate);

    }
    remove {
      OnErrorHandler eventDelegate = this.onError;
      OnErrorHandler prevDelegate;


      do {
        prevDelegate = eventDelegate;
        OnErrorHandler newDelegate = (OnErrorHandler)Delegate.Remove(eventDelegate, value);
        eventDelegate = Interlocked.CompareExchange<OnErrorHandler>(ref this.onError, newDelegate, prevDelegate);
      } while ((object)eventDelegate != (object)prevDelegate);

    }
  }
  private OnErrorHandler onError;

  /// <summary>
  /// Fired after the server presents its certificate to the client.
  /// </summary>
  [Description("Fired after the server presents its certificate to the client.")]
  public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
    add {
      OnSSLServerAuthenticationHandler eventDelegate = this.onSSLServerAuthentication;
      OnSSLServerAuthenticationHandler prevDelegate;


      do {
        prevDelegate = eventDelegate;
        OnSSLServerAuthenticationHandler newDelegate = (OnSSLServerAuthenticationHandler)Delegate.Combine(eventDelegate, value);
        eventDelegate = Interlocked.CompareExchange<OnSSLServerAuthenticationHandler>(ref this.onSSLServerAuthentication, newDelegate, prevDelegate);
      } while ((object)eventDelegate != (object)prevDelegate);

    }
    remove {
      OnSSLServerAuthenticationHandler eventDelegate = this.onSSLServerAuthentication;
      OnSSLServerAuthenticationHandler prevDelegate;


      do {
        prevDelegate = eventDelegate;
        OnSSLServerAuthenticationHandler newDelegate = (OnSSLServerAuthenticationHandler)Delegate.Remove(eventDelegate, value);
        eventDelegate = Interlocked.CompareExchange<OnSSLServerAuthenticationHandler>(ref this.onSSLServerAuthentication, newDelegate, prevDelegate);
      } while ((object)eventDelegate != (object)prevDelegate);

    }
  }
  private OnSSLServerAuthenticationHandler onSSLServerAuthentication;

  /// <summary>
  /// Shows the progress of the secure connection.
  /// </summary>
  [Description("Shows the progress of the secure connection.")]
  public event OnSSLStatusHandler OnSSLStatus {
    add {
      OnSSLStatusHandler eventDelegate = this.onSSLStatus;
      OnSSLStatusHandler prevDelegate;


      do {
        prevDelegate = eventDelegate;
        OnSSLStatusHandler newDelegate = (OnSSLStatusHandler)Delegate.Combine(eventDelegate, value);
        eventDelegate = Interlocked.CompareExchange<OnSSLStatusHandler>(ref this.onSSLStatus, newDelegate, prevDelegate);
      } while ((object)eventDelegate != (object)prevDelegate);

    }
    remove {
      OnSSLStatusHandler eventDelegate = this.onSSLStatus;
      OnSSLStatusHandler prevDelegate;


      do {
        prevDelegate = eventDelegate;
        OnSSLStatusHandler newDelegate = (OnSSLStatusHandler)Delegate.Remove(eventDelegate, value);
        eventDelegate = Interlocked.CompareExchange<OnSSLStatusHandler>(ref this.onSSLStatus, newDelegate, prevDelegate);
      } while ((object)eventDelegate != (object)prevDelegate);

    }
  }
  private OnSSLStatusHandler onSSLStatus;

  /// <summary>
  /// Shows the progress of the FDMS/Datawire connection.
  /// </summary>
  [Description("Shows the progress of the FDMS/Datawire connection.")]
  public event OnStatusHandler OnStatus {
    add {
      OnStatusHandler eventDelegate = this.onStatus;
      OnStatusHandler prevDelegate;


      do {
        prevDelegate = eventDelegate;
        OnStatusHandler newDelegate = (OnStatusHandler)Delegate.Combine(eventDelegate, value);
        eventDelegate = Interlocked.CompareExchange<OnStatusHandler>(ref this.onStatus, newDelegate, prevDelegate);
      } while ((object)eventDelegate != (object)prevDelegate);

    }
    remove {
      OnStatusHandler eventDelegate = this.onStatus;
      OnStatusHandler prevDelegate;


      do {
        prevDelegate = eventDelegate;
        OnStatusHandler newDelegate = (OnStatusHandler)Delegate.Remove(eventDelegate, value);
        eventDelegate = Interlocked.CompareExchange<OnStatusHandler>(ref this.onStatus, newDelegate, prevDelegate);
      } while ((object)eventDelegate != (object)prevDelegate);

    }
  }
  private OnStatusHandler onStatus;

  // Delegates //

  /// <summary>
  /// This event is fired immediately after a connection completes (or fails).
  /// </summary>
  /// <param name="sender">This parameter is not used.</param>
  /// <param name="e">A FdmsrcecommerceConnectedEventArgs object which includes the event parameters.</param>
  public delegate void OnConnectedHandler(object sender, FdmsrcecommerceConnectedEventArgs e);
  /// <summary>
  /// Fired when receiving a data packet from the transaction server.
  /// </summary>
  /// <remarks>
  ///   The DataPacketIn event is fired when the FDMS ECommerce component receives a packet from the transaction server.  This event is useful for debugging purposes.  For example, a developer may log data packets to identify problems.
  /// </remarks>
  /// <param name="sender">This parameter is not used.</param>
  /// <param name="e">A FdmsrcecommerceDataPacketInEventArgs object which includes the event parameters.</param>
  public delegate void OnDataPacketInHandler(object sender, FdmsrcecommerceDataPacketInEventArgs e);
  /// <summary>
  /// Fired when sending a data packet to the transaction server.
  /// </summary>
  /// <remarks>
  ///   The DataPacketOut event is fired when the FDMS ECommerce component sends a packet to the transaction server.  This event is useful for debugging purposes.  For example, a developer may log data packets to identify problems.
  /// </remarks>
  /// <param name="sender">This parameter is not used.</param>
  /// <param name="e">A FdmsrcecommerceDataPacketOutEventArgs object which includes the event parameters.</param>
  public delegate void OnDataPacketOutHandler(object sender, FdmsrcecommerceDataPacketOutEventArgs e);
  /// <summary>
  /// This event is fired when a connection is closed.
  /// </summary>
  /// <param name="sender">This parameter is not used.</param>
  /// <param name="e">A FdmsrcecommerceDisconnectedEventArgs object which includes the event parameters.</param>
  public delegate void OnDisconnectedHandler(object sender, FdmsrcecommerceDisconnectedEventArgs e);
  /// <summary>
  /// Information about errors during data delivery.
  /// </summary>
  /// <param name="sender">This parameter is not used.</param>
  /// <param name="e">A FdmsrcecommerceErrorEventArgs object which includes the event parameters.</param>
  public delegate void OnErrorHandler(object sender, FdmsrcecommerceErrorEventArgs e);
  /// <summary>
  /// Fired after the server presents its certificate to the client.
  /// </summary>
  /// <param name="sender">This parameter is not used.</param>
  /// <param name="e">A FdmsrcecommerceSSLServerAuthenticationEventArgs object which includes the event parameters.</param>
  public delegate void OnSSLServerAuthenticationHandler(object sender, FdmsrcecommerceSSLServerAuthenticationEventArgs e);
  /// <summary>
  /// Shows the progress of the secure connection.
  /// </summary>
  /// <param name="sender">This parameter is not used.</param>
  /// <param name="e">A FdmsrcecommerceSSLStatusEventArgs object which includes the event parameters.</param>
  public delegate void OnSSLStatusHandler(object sender, FdmsrcecommerceSSLStatusEventArgs e);
  /// <summary>
  /// Shows the progress of the FDMS/Datawire connection.
  /// </summary>
  /// <remarks>
  ///   The Status event displays information about the connection between the FDMS ECommerce component and DataWire Direct.
  /// </remarks>
  /// <param name="sender">This parameter is not used.</param>
  /// <param name="e">A FdmsrcecommerceStatusEventArgs object which includes the event parameters.</param>
  public delegate void OnStatusHandler(object sender, FdmsrcecommerceStatusEventArgs e);
  #endregion
  /// <summary>
  ///   Default constructor.
  /// </summary>
  public Fdmsrcecommerce() : this (null, null){}
  /// <summary>
  ///   Constructor for component when using VB, C#, ASP .NET.
  /// </summary>
  /// <param name="rtk"> The runtime license key.
  /// </param>
  public Fdmsrcecommerce(string rtk) : this(null, rtk) {}
  /// <summary>
  ///   Constructor for component when using VB, C#, ASP .NET.
  /// </summary>
  /// <param name="container"> This parameter is part of the component stub generated by the designer.
  /// </param>
  public Fdmsrcecommerce(IContainer container) : this(container, null) {}

    private bool rtk_pass = false;
  /// <summary>
  ///   Constructor for component when using VB, C#, ASP .NET.
  /// </summary>
  /// <param name="container"> This parameter is part of the component stub generated by the designer.
  /// </param>
  /// <param name="rtk"> The runtime license key.
  /// </param>
  public Fdmsrcecommerce(IContainer container, string rtk)
  {
    if (container != null)
        container.Add(this);
    try  {

      syncObj = new object();
      this.obj = new calvirix.WGu(this, syncObj);
      ((calvirix.rP)this.obj).V("SyneLio");
      ((calvirix.rP)this.obj).E(@"8479");
      ((calvirix.Za)this.obj).F("NSOFTDIRECTPXML");
      this.obj.C("");
      this.obj.Qj("");
      this.obj.h("");
      ((calvirix.Za)this.obj).T("");
      this.obj.SU(0);
      this.obj.M("");
      this.obj.J("");
      ((calvirix.Za)this.obj).L("");
      this.obj.L("");
      this.obj.Z("");
      this.obj.Y("");
      this.obj.w(0);
      this.obj.d(0);
      this.obj.V(0);
      this.obj.vF(0);
      this.obj.QV("");
      this.obj.z(30);
      this.obj.Qp("");
      this.obj.Qd("");
      this.obj.o("");
      this.obj.hO("https://staging1.datawire.net/sd/");
      this.obj.Qu("");
    } catch (calvirix.ru ce) { }
      if (rtk != null) {
          this.rtk = rtk;
          RTKCheck();
      } else if (GetHttpContext() != null &&
                  LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
      {
          lock (typeof(LicenseManager))
          {
              LicenseContext oldContext = LicenseManager.CurrentContext;


              try
              {

                  LicenseManager.CurrentContext = new nb();


                  LicenseManager.LockContext(licenseManagerLock);


                  LicenseManager.Validate(typeof(Fdmsrcecommerce), this);
              }
              catch (Exception e)
              {

              }
              finally
              {

                  LicenseManager.UnlockContext(licenseManagerLock);


                  LicenseManager.CurrentContext = oldContext;
              }
          }
      }
      else
      {

          license = LicenseManager.Validate(typeof(Fdmsrcecommerce), this);
      }
  }

	/// <summary>
	///   Information about the component.
	/// </summary>
	[DefaultValue("melsaLin SDK 2016 - www.melsalin.com")]
	[EditorAttribute("IxraRa.SyneLio.AboutFdmsrcecommerceTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[Description("Information about the component. Click to visit the product web page.")]
	[ParenthesizePropertyName(true)]
	public string About
	{
		get { return "melsaLin SDK 2016 [Build 8479]"; }
		set {}
	}

	/// <summary>
	///   Runtime license key (derived automatically from the development license).
	/// </summary>
	[Browsable(false)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("")]
	[Description("Runtime license key (derived automatically from the development license).")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public string RuntimeLicense {
		get {
			if (rtk != null && rtk.Length > 0) return rtk;
			try {
				int rtkAttr = 0;
        rtk = calvirix.nt.h(32, typeof(Fdmsrcecommerce), ref rtkAttr);
			}
			catch (Exception e) {}
			return( rtk != null ? rtk : "" );
		}
		set {
			if (value != null && value.Length > 0) { rtk = value; }
			if (value == "-") rtk = null;
		}
	}

	private void RTKCheck() {
	    if (!rtk_pass) {
	      calvirix.nt.l(32, typeof(Fdmsrcecommerce), rtk);
	      rtk_pass = true;
	  }
  }

  private void MyDispose()
  {

	if (license != null) {
		license.Dispose();
		license = null;
	}
	if (obj != null) obj.Dispose();
  }

  protected override void Dispose(bool disposing)
  {
    try {
      MyDispose();
    }
    finally {
    base.Dispose(disposing);
    }
  }

  /// <summary>
  ///   Fires the OnConnected event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireConnected(int statusCode, string description)
  {
    if (onConnected!= null) {
      FdmsrcecommerceConnectedEventArgs e = new FdmsrcecommerceConnectedEventArgs();
      e.Charset = ((calvirix.rP)this.obj).Z();
      e._StatusCode = statusCode;e._Description = description;
      try  {
        if (invoker != null & !(invoker == SynchronizationContext.Current)) {
          InvokeEvent(onConnected, e);
        }
        else 
          onConnected(this,e);
      } catch (Exception ex) {
        calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
        ReportEventError(ce);
        this.obj.Q(ce);
      }}
  }

  /// <summary>
  ///   Fires the OnDataPacketIn event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDataPacketIn(byte[] dataPacket)
  {
    if (onDataPacketIn!= null) {
      FdmsrcecommerceDataPacketInEventArgs e = new FdmsrcecommerceDataPacketInEventArgs();
      e.Charset = ((calvirix.rP)this.obj).Z();
      e._DataPacketB = dataPacket;
      try  {
        if (invoker != null & !(invoker == SynchronizationContext.Current)) {
          InvokeEvent(onDataPacketIn, e);
        }
        else 
          onDataPacketIn(this,e);
      } catch (Exception ex) {
        calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
        ReportEventError(ce);
        this.obj.Q(ce);
      }}
  }

  /// <summary>
  ///   Fires the OnDataPacketOut event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDataPacketOut(byte[] dataPacket)
  {
    if (onDataPacketOut!= null) {
      FdmsrcecommerceDataPacketOutEventArgs e = new FdmsrcecommerceDataPacketOutEventArgs();
      e.Charset = ((calvirix.rP)this.obj).Z();
      e._DataPacketB = dataPacket;
      try  {
        if (invoker != null & !(invoker == SynchronizationContext.Current)) {
          InvokeEvent(onDataPacketOut, e);
        }
        else 
          onDataPacketOut(this,e);
      } catch (Exception ex) {
        calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
        ReportEventError(ce);
        this.obj.Q(ce);
      }}
  }

  /// <summary>
  ///   Fires the OnDisconnected event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireDisconnected(int statusCode, string description)
  {
    if (onDisconnected!= null) {
      FdmsrcecommerceDisconnectedEventArgs e = new FdmsrcecommerceDisconnectedEventArgs();
      e.Charset = ((calvirix.rP)this.obj).Z();
      e._StatusCode = statusCode;e._Description = description;
      try  {
        if (invoker != null & !(invoker == SynchronizationContext.Current)) {
          InvokeEvent(onDisconnected, e);
        }
        else 
          onDisconnected(this,e);
      } catch (Exception ex) {
        calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
        ReportEventError(ce);
        this.obj.Q(ce);
      }}
  }

  /// <summary>
  ///   Fires the OnError event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireError(int errorCode, string description)
  {
    if (onError!= null) {
      FdmsrcecommerceErrorEventArgs e = new FdmsrcecommerceErrorEventArgs();
      e.Charset = ((calvirix.rP)this.obj).Z();
      e._ErrorCode = errorCode;e._Description = description;
      try  {
        if (invoker != null & !(invoker == SynchronizationContext.Current)) {
          InvokeEvent(onError, e);
        }
        else 
          onError(this,e);
      } catch (Exception ex) {
        calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
        this.obj.Q(ce);
      }}
  }

  /// <summary>
  ///   Fires the OnSSLServerAuthentication event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
  {
    if (onSSLServerAuthentication!= null) {
      FdmsrcecommerceSSLServerAuthenticationEventArgs e = new FdmsrcecommerceSSLServerAuthenticationEventArgs();
      e.Charset = ((calvirix.rP)this.obj).Z();
      e._CertEncodedB = certEncoded;e._CertSubject = certSubject;e._CertIssuer = certIssuer;e._Status = status;e._Accept = accept[0];
      try  {
        if (invoker != null & !(invoker == SynchronizationContext.Current)) {
          InvokeEvent(onSSLServerAuthentication, e);
        }
        else 
          onSSLServerAuthentication(this,e);
      } catch (Exception ex) {
        calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
        ReportEventError(ce);
        this.obj.Q(ce);
      }
      accept[0] = e._Accept;}
  }

  /// <summary>
  ///   Fires the OnSSLStatus event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSSLStatus(string message)
  {
    if (onSSLStatus!= null) {
      FdmsrcecommerceSSLStatusEventArgs e = new FdmsrcecommerceSSLStatusEventArgs();
      e.Charset = ((calvirix.rP)this.obj).Z();
      e._Message = message;
      try  {
        if (invoker != null & !(invoker == SynchronizationContext.Current)) {
          InvokeEvent(onSSLStatus, e);
        }
        else 
          onSSLStatus(this,e);
      } catch (Exception ex) {
        calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
        ReportEventError(ce);
        this.obj.Q(ce);
      }}
  }

  /// <summary>
  ///   Fires the OnStatus event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireStatus(string message)
  {
    if (onStatus!= null) {
      FdmsrcecommerceStatusEventArgs e = new FdmsrcecommerceStatusEventArgs();
      e.Charset = ((calvirix.rP)this.obj).Z();
      e._Message = message;
      try  {
        if (invoker != null & !(invoker == SynchronizationContext.Current)) {
          InvokeEvent(onStatus, e);
        }
        else 
          onStatus(this,e);
      } catch (Exception ex) {
        calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message);
        ReportEventError(ce);
        this.obj.Q(ce);
      }}
  }

  private void ReportEventError(calvirix.ru ce) {
    if (onError != null) {
      FdmsrcecommerceErrorEventArgs e = new FdmsrcecommerceErrorEventArgs();
      e._ErrorCode = ce.u(); e._Description = ce.F();
      this.onError(this, e);
    }
  }

  SynchronizationContext invoker;
  /// <summary>
  ///   If set to a valid Control, all event calls are synchronized through it.
  /// </summary>
  [Browsable(true)]
  [DefaultValue(null)]
  [Description("If set to a valid Control, all event calls are synchronized through it.")]
  public SynchronizationContext InvokeThrough
  {
    get { return invoker; }
    set { invoker = value; }
  }

  private void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
    lock (syncObj) {
      bool finished = false;
      Exception error = null;
      invoker.Post(delegate {
        try {
          onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
        } catch (Exception ex) {
          error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
        } finally {
          finished = true;
        }
      }, null);

      while (!finished) {
        calvirix.rL.L(syncObj, 10);
      }
      if (error != null) throw error;
    }
  }

  /// <summary>
  ///   Gets or sets an object that can be used to synchronize access to this component.
  /// </summary>
  [Browsable(false)]
  [Description("Gets or sets an object that can be used to synchronize access to this component.")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public object SyncRoot
  {
    get { return ((calvirix.rP)obj).R(); }
    set { obj.I(value); }
  }

	/// <summary>
	///   Identifies the merchant application to the Datawire System.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("NSOFTDIRECTPXML")]
	[Description("Identifies the merchant application to the Datawire System.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string ApplicationId {
		get {  try { return this.obj.h(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { ((calvirix.Za)this.obj).F(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   Contains the customer's credit card information.
	/// </summary>
	[Browsable(false)]
	[Category("FDMSRcECommerce")]
	[Description("Contains the customer's credit card information.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public CCCard Card
	{
		get { try { calvirix.Wby val = this.obj.C(); return((val != null) ? new CCCard(val) : null); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set { try { this.obj.x((value != null) ? value.Unwrap() : null); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeCard() { return (this.Card != null); }

	/// <summary>
	///   The customer's billing address.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("")]
	[Description("The customer's billing address.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string CustomerAddress {
		get {  try { return ((calvirix.WGt)this.obj).o(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.C(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   Customer's zip code (or postal code if outside of the USA).
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("")]
	[Description("Customer's zip code (or postal code if outside of the USA).")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string CustomerZip {
		get {  try { return this.obj.A(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.Qj(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   Identifies the merchant to the Datawire System.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("")]
	[Description("Identifies the merchant to the Datawire System.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string DatawireId {
		get {  try { return ((calvirix.Za)this.obj).d(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.h(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   The Id assigned by FDMS to identify the merchant or group of merchants.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("")]
	[Description("The Id assigned by FDMS to identify the merchant or group of merchants.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string GroupId {
		get {  try { return this.obj.i(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { ((calvirix.Za)this.obj).T(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   The merchant's industry type.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue(FdmsrcecommerceIndustryTypes.feitEcommerce)]
	[Description("The merchant's industry type.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public FdmsrcecommerceIndustryTypes IndustryType {
		get {  try { return (FdmsrcecommerceIndustryTypes)this.obj.SS(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.SU((int)value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   Specifies Level 2 (purchasing card information).
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[Description("Specifies Level 2 (purchasing card information).")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public FDMSRcLevel2 Level2
	{
		get { try { calvirix.WGX val = this.obj.RR(); return((val != null) ? new FDMSRcLevel2(val) : null); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set { try { this.obj.Q((value != null) ? value.Unwrap() : null); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeLevel2() { return (this.Level2 != null); }

	/// <summary>
	///   A unique Id used to identify the merchant within the FDMS and Datawire systems.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("")]
	[Description("A unique Id used to identify the merchant within the FDMS and Datawire systems.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string MerchantId {
		get {  try { return this.obj.RX(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.M(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   The merchant's phone number, used to assist cardholders.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("")]
	[Description("The merchant's phone number, used to assist cardholders.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string MerchantServicePhone {
		get {  try { return this.obj.k(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.J(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   Used to identify a unique terminal within a merchant location.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("")]
	[Description("Used to identify a unique terminal within a merchant location.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string MerchantTerminalNumber {
		get {  try { return this.obj.s(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { ((calvirix.Za)this.obj).L(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   The URL of the site performing the ECommerce transaction.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("")]
	[Description("The URL of the site performing the ECommerce transaction.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string MerchantURL {
		get {  try { return this.obj.L(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.L(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   A merchant assigned order number to uniquely reference the transaction.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("")]
	[Description("A merchant assigned order number to uniquely reference the transaction.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string OrderNumber {
		get {  try { return this.obj.Rv(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.Z(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   This property includes a set of properties related to proxy access.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[Description("This property includes a set of properties related to proxy access.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public Proxy Proxy
	{
		get { try { calvirix.tC val = this.obj.oJ(); return((val != null) ? new Proxy(val) : null); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set { try { this.obj.hm((value != null) ? value.Unwrap() : null); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeProxy() { return (this.Proxy != null); }

	/// <summary>
	///   A value assigned by the merchant to uniquely reference a transaction and any subsequent related transactions.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("")]
	[Description("A value assigned by the merchant to uniquely reference a transaction and any subsequent related transactions.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string ReferenceNumber {
		get {  try { return this.obj.RB(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.Y(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   Contains the response to an authorization request.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[Description("Contains the response to an authorization request.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[ReadOnly(true)]
	public FDMSRcResponse Response
	{
		get { try { calvirix.WGi val = this.obj.o(); return((val != null) ? new FDMSRcResponse(val) : null); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeResponse() { return false; }

	/// <summary>
	///   The type of transaction to reverse.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue(FdmsrcecommerceReversalTransactionTypes.frttAuthOnly)]
	[Description("The type of transaction to reverse.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public FdmsrcecommerceReversalTransactionTypes ReversalTransactionType {
		get {  try { return (FdmsrcecommerceReversalTransactionTypes)((calvirix.WGt)this.obj).p(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.w((int)value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   The type of reversal.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue(FdmsrcecommerceReversalTypes.fertFullReversal)]
	[Description("The type of reversal.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public FdmsrcecommerceReversalTypes ReversalType {
		get {  try { return (FdmsrcecommerceReversalTypes)this.obj.n(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.d((int)value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   Indicates whether the component uses Host Capture (0) or Terminal Capture (1) system.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue(FdmsrcecommerceSettlementModes.smiHostCapture)]
	[Description("Indicates whether the component uses Host Capture (0) or Terminal Capture (1) system.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public FdmsrcecommerceSettlementModes SettlementMode {
		get {  try { return (FdmsrcecommerceSettlementModes)this.obj.w(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.V((int)value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public Certificate SSLAcceptServerCert
	{
		get { try { calvirix.mX val = this.obj.Ce(); return((val != null) ? new Certificate(val) : null); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set { try { this.obj.vB((value != null) ? value.Unwrap() : null); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLAcceptServerCert() { return (this.SSLAcceptServerCert != null); }

	/// <summary>
	///   The certificate to be used during SSL negotiation.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[Description("The certificate to be used during SSL negotiation.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public Certificate SSLCert
	{
		get { try { calvirix.mX val = this.obj.CI(); return((val != null) ? new Certificate(val) : null); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set { try { this.obj.vM((value != null) ? value.Unwrap() : null); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLCert() { return (this.SSLCert != null); }

	/// <summary>
	///   This specifies the SSL/TLS implementation to use.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue(FdmsrcecommerceSSLProviders.sslpAutomatic)]
	[Description("This specifies the SSL/TLS implementation to use.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public FdmsrcecommerceSSLProviders SSLProvider {
		get {  try { return (FdmsrcecommerceSSLProviders)this.obj.CJ(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.vF((int)value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   The server certificate for the last established connection.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[Description("The server certificate for the last established connection.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[ReadOnly(true)]
	public Certificate SSLServerCert
	{
		get { try { calvirix.mX val = this.obj.CU(); return((val != null) ? new Certificate(val) : null); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	private bool ShouldSerializeSSLServerCert() { return false; }

	/// <summary>
	///   The merchant assigned System Trace Audit Number(STAN).
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("")]
	[Description("The merchant assigned System Trace Audit Number(STAN).")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string STAN {
		get {  try { return this.obj.B(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.QV(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   A timeout for the component.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue(30)]
	[Description("A timeout for the component.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public int Timeout {
		get {  try { return ((calvirix.ty)this.obj).B(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.z(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   Third Party Processor Identifier assigned by FDMS.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("")]
	[Description("Third Party Processor Identifier assigned by FDMS.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string TPPID {
		get {  try { return this.obj.RY(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.Qp(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   The transaction amount to be authorized.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("")]
	[Description("The transaction amount to be authorized.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string TransactionAmount {
		get {  try { return ((calvirix.WGt)this.obj).Y(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.Qd(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   Uniquely identifies the transaction.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("")]
	[Description("Uniquely identifies the transaction.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string TransactionNumber {
		get {  try { return ((calvirix.ZK)this.obj).k(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.o(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   Location of the Datawire server to which transactions are sent.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("https://staging1.datawire.net/sd/")]
	[Description("Location of the Datawire server to which transactions are sent.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string URL {
		get {  try { return this.obj.ot(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.hO(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   Additional merchant identification field used when authorizing Visa transactions.
	/// </summary>
	[Browsable(true)]
	[Category("FDMSRcECommerce")]
	[DefaultValue("")]
	[Description("Additional merchant identification field used when authorizing Visa transactions.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string VisaIdentifier {
		get {  try { return this.obj.RJ(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
		set {  try { this.obj.Qu(value); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }
	}

	/// <summary>
	///   Performs an authorization request.
	/// </summary>
	public void AuthOnly()
	{  RTKCheck();
    try { this.obj.vw(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }

	/// <summary>
	///   Performs an capture request.
	/// </summary>
	public void Capture()
	{  RTKCheck();
    try { this.obj.vX(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }

	/// <summary>
	///   Allows you to perform component specific configurations during development.
	/// </summary>
	public string Config(string configurationString)
	{  if (configurationString == "NodeID") return calvirix.tW.n(); else if (configurationString == "BuildInfo") return "16.0.8479"; else if (configurationString == "MajorVersion") return "16"; else if (configurationString == "LicenseInfo") return calvirix.nt.F(32, typeof(Fdmsrcecommerce), rtk, "");
	if (configurationString != null && configurationString.TrimStart(new char[] {}).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
		calvirix.nt.U(rtk);
	  RTKCheck();
    try { return this.obj.j(configurationString); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }

	/// <summary>
	///   Performs credit request.
	/// </summary>
	public void Credit()
	{  RTKCheck();
    try { this.obj.vn(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }

	/// <summary>
	///   Returns the Detail Aggregate to analyze.
	/// </summary>
	public string GetDetailAggregate()
	{  RTKCheck();
    try { return this.obj.vo(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }

	/// <summary>
	///   Returns totals for a FDMS Host Batch.
	/// </summary>
	public void HostTotals()
	{  RTKCheck();
    try { this.obj.vB(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }

	/// <summary>
	///   Interrupts the currently running method even if it is in the middle of a blocking operation.
	/// </summary>
	public void Interrupt()
	{  RTKCheck();
    try { this.obj.j(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }

	/// <summary>
	///   Resets the sequence number returned with the last response.
	/// </summary>
	public void Reset()
	{  RTKCheck();
    try { this.obj.z(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }

	/// <summary>
	///   Applies a reversal to a transaction.
	/// </summary>
	public void Reverse()
	{  RTKCheck();
    try { this.obj.vp(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }

	/// <summary>
	///   Performs a Sale request.
	/// </summary>
	public void Sale()
	{  RTKCheck();
    try { this.obj.vf(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }

	/// <summary>
	///   Sets details about the record and application as a string.
	/// </summary>
	public void SetDetailAggregate(string aggregate)
	{  RTKCheck();
    try { this.obj.St(aggregate); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }

	/// <summary>
	///   Verifies information with the (FDMS) Host.
	/// </summary>
	public void VerifyCard()
	{  RTKCheck();
    try { this.obj.vI(); } catch (calvirix.ru ex) { throw new SyneLioFdmsrcecommerceException(ex); } }

}
}
