namespace IxraRa.SyneLio {
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using System.ComponentModel.Design;
  using System.Collections.Generic;
  using System.Threading;
  using calvirix;

  /// <summary>
  ///   The Fdmshotel component is used to implement Hotel transactions.
  /// </summary>
  /// <remarks>
  ///   The FDMSHotel component encapsulates all of the functionality necessary to accept credit card payments through the Financial Data Management System (FDMS), 
  /// which is owned and operated by First Data Merchant Solutions. The component uses the Internet to open a connection to the FDMS's payment platform with the TPPID provided, and supports Datawire EMV PXML 1.9.18.
  ///   <para> </para><para> EMV Support </para> <para> The FDMSZip component supports EMV transactions. An online connection is required for the component to function.
  ///   </para>
  /// </remarks>
  [System.ComponentModel.LicenseProviderAttribute(typeof(FdmshotelExtraValues))]
  [System.ComponentModel.DefaultEvent("OnStatus")]
  public class Fdmshotel : System.ComponentModel.Component, calvirix.vi, calvirix.WKu {
    private calvirix.Zq obj;
    private object syncObj;
    private string rtk;
    private System.ComponentModel.License lob;

    #region HTTPContext support for License Check
    static readonly object licenseManagerLock = new object();
    static object httpCtx = null;

    static object GetHttpContext() {
      try {
        return httpCtx ?? GetHttpContextBase();
      } catch {
        return null;
      }
    }
    
    static object GetHttpContextBase() {
      return null;
    }
    #endregion HTTPContext support for License Check

    /// <summary>
    ///   Fdmshotel componente creator.
    /// </summary>
    public Fdmshotel() : this((System.ComponentModel.IContainer)null, (string)null) {
    }

    /// <summary>
    ///   Fdmshotel componente creator.
    /// </summary>
    /// <param name="rtk">Runtime license key</param>
    public Fdmshotel(string rtk) : this((System.ComponentModel.IContainer)null, rtk) {
    }

    /// <summary>
    ///   Fdmshotel componente creator.
    /// </summary>
    /// <param name="container">The container to which component will be added.</param>
    public Fdmshotel(System.ComponentModel.IContainer container) : this(container, (string)null) {
    }
    
    //////
    // <summary>
    //   Fdmshotel componente creator.
    // </summary>
    // <param name="container">The container to which component will be added.</param>
    // <param name="rtk">Runtime license key</param>
    //////
    private bool rtk_pass = false;
    public Fdmshotel(System.ComponentModel.IContainer container, string rtk) {
      if (container != null)
        container.Add(this);
      try {
        syncObj = new Object();
        obj = new calvirix.Zq(this, syncObj);
        ((calvirix.rP)obj).V("SyneLio");
        ((calvirix.rP)obj).E("8479");
        ((calvirix.Za)obj).F("");
        obj.o("");
        obj.J("");
        obj.p("");
        obj.Hr("");
        obj.h("");
        obj.F("");
        obj.x("0");
        obj.SX(0);
        obj.g("");
        obj.SK("");
        ((calvirix.Za)obj).L("");
        obj.C(false);
        obj.k(0);
        obj.u(1);
        obj.s("");
        obj.w("");
        obj.eo("");
        obj.ee("");
        obj.vF(0);
        obj.eN(1);
        obj.z(30);
        obj.Hi("YOUR_TPPID");
        obj.i("");
        ((calvirix.ZK)obj).o("");
        obj.hO("https://staging1.datawire.net/sd/");
        obj.HB("");

      } catch (calvirix.ru e) {
      }
      if(rtk != null) {
      	this.rtk = rtk;
      	RTKCheck();
      }
      else if(GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
      	System.ComponentModel.LicenseContext f = LicenseManager.CurrentContext;
      	lock (typeof(System.ComponentModel.LicenseManager)) {
        	calvirix.nb g = new calvirix.nb();
        	try {
          	LicenseManager.CurrentContext = g;        	
          	LicenseManager.LockContext(licenseManagerLock);
          	LicenseManager.Validate(typeof(Fdmshotel), this);
					} catch (Exception x) {
        	} finally {
          	LicenseManager.UnlockContext(licenseManagerLock);
          	LicenseManager.CurrentContext = f;
        	}
      	}
      }
      else {
      		lob = LicenseManager.Validate(typeof(Fdmshotel), this);
      		
      	}
      }

    /// <summary>
    ///   About component.
    /// </summary>
    [Description("Information about the component. Click to visit the product web page.")]
    [Editor("IxraRa.SyneLio.AboutFdmshotelTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DefaultValue("Northwind Cards SDK 2016 - www.northwind-sdk.example")]
        [ParenthesizePropertyName(true)]
    public string About {
      get { return "Northwind Cards SDK 2016 [Build 8479]"; }
      set { }
    }

    /// <summary>
    ///   Runtime license key (derived automatically from the development license).
    /// </summary>
    /// <remarks>
    ///   This property can be used to specify a runtime license key to be used by the component.
    ///   Normally, to redistribute components you must do nothing more than include the Runtime
    ///   version of the .lic file. The licensing system handles all aspects of locating the 
    ///   correct runtime license file based on a number of rules encoded in the system. However,
    ///   there are times where it is preferrable to explicitly specify the runtime license rather
    ///   than handing off the work to the standard licensing system.
    /// </remarks>
    [Category("FDMSHotel")]
    [Description("Runtime license key (derived automatically from the development license).")]
    [DefaultValue("")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public string RuntimeLicense {
    	get {
    		if(rtk != null && rtk.Length > 0)
    			return rtk;
    		else {
    			try{
          	int t = 0;
          	rtk = calvirix.nt.h(16, typeof(Fdmshotel), ref t); 
          	}catch(Exception e) {}
        	return rtk != null ? rtk : "";
        	}
      }
    	set {
    		if(value != null && value.Length > 0) {
    			rtk = value;
    			}
    		if(value == "-")
    			rtk = null;
    		}
        }

    /// <summary>
    ///   Validates runtime license key.
    /// </summary>
    /// <remarks>
    ///   Validate runtime license key.
    /// </remarks>
    private void RTKCheck() {
      if (!rtk_pass) {
        calvirix.nt.l(16, typeof(Fdmshotel), rtk);
        rtk_pass = true;
      }
    }
    
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      if (obj != null) obj.Dispose();
    }

    /// <summary>
    ///   Disposes this FDMSHotel.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      } finally {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    ///   This event is fired immediately after a connection completes (or fails).
    /// </summary>
    /// <remarks>
    ///   This event is fired after attempting to connect to the host and the authentication procedure is complete.
    /// The parameter StatusCode will contain 0 if the connection is successful or a nonzero error code if the connection failed.
    /// In the latter case, the Description parameter will contain a description of the error. (The connection will be
    /// dropped by the component immediately after the event returns.)
    /// </remarks>
    [Description("This event is fired immediately after a connection completes (or fails).")]
    public event OnConnectedHandler OnConnected;
    public delegate void OnConnectedHandler(object sender, FdmshotelConnectedEventArgs e);
    /// <summary>Fires the Connected event.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireConnected(int statusCode, string description) {
      if (OnConnected != null) {
        FdmshotelConnectedEventArgs e = new FdmshotelConnectedEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._StatusCode = statusCode;
        e._Description = description;
        try {
          if (invoker != null & invoker != SynchronizationContext.Current){
            InvokeEvent(OnConnected, e);
          }else OnConnected(this, e);
        } catch (Exception ex) {
          calvirix.ru args = new calvirix.ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
          ReportEventError(args);
          ((calvirix.rP)obj).Q(args);
        }
      }
    }

    /// <summary>
    ///   Fired when receiving a data packet from the transaction server.
    /// </summary>
    /// <remarks>
    ///   This event is fired when a complete Datawire packet is received by the component from the server.
    /// </remarks>
    [Description("Fired when receiving a data packet from the transaction server.")]
    public event OnDataPacketInHandler OnDataPacketIn;
    public delegate void OnDataPacketInHandler(object sender, FdmshotelDataPacketInEventArgs e);
    /// <summary>Fires the DataPacketIn event.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketIn(byte[] dataPacket) {
      if (OnDataPacketIn != null) {
        FdmshotelDataPacketInEventArgs e = new FdmshotelDataPacketInEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._DataPacketB = dataPacket;
        try {
          if (invoker != null & invoker != SynchronizationContext.Current){
            InvokeEvent(OnDataPacketIn, e);
          }else OnDataPacketIn(this, e);
        } catch (Exception ex) {
          calvirix.ru args = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
          ReportEventError(args);
          ((calvirix.rP)obj).Q(args);
        }
      }
    }

    /// <summary>
    ///   Fired when sending a data packet to the transaction server.
    /// </summary>
    /// <remarks>
    ///   This event is fired when a complete Datawire packet is sent to the server by the component.
    /// </remarks>
    [Description("Fired when sending a data packet to the transaction server.")]
    public event OnDataPacketOutHandler OnDataPacketOut;
    public delegate void OnDataPacketOutHandler(object sender, FdmshotelDataPacketOutEventArgs e);
    /// <summary>Fires the DataPacketOut event.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketOut(byte[] dataPacket) {
      if (OnDataPacketOut != null) {
        FdmshotelDataPacketOutEventArgs e = new FdmshotelDataPacketOutEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._DataPacketB = dataPacket;
        try {
          if (invoker != null & invoker != SynchronizationContext.Current){
            InvokeEvent(OnDataPacketOut, e);
          }else OnDataPacketOut(this, e);
        } catch (Exception ex) {
          calvirix.ru args = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
          ReportEventError(args);
          ((calvirix.rP)obj).Q(args);
        }
      }
    }

    /// <summary>
    ///   This event is fired when a connection is closed.
    /// </summary>
    /// <remarks>
    ///   This event reports the closing of the connection for whatever reason.  StatusCode indicates the reason for the closing of the connection if it is due to an error.
    ///   Description contains a human-readable description of the status code. 
    /// </remarks>
    [Description("This event is fired when a connection is closed.")]
    public event OnDisconnectedHandler OnDisconnected;
    public delegate void OnDisconnectedHandler(object sender, FdmshotelDisconnectedEventArgs e);
    /// <summary>Fires the Disconnected event.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDisconnected(int statusCode, string description) {
      if (OnDisconnected != null) {
        FdmshotelDisconnectedEventArgs e = new FdmshotelDisconnectedEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._StatusCode = statusCode;
        e._Description = description;
        try {
          if (invoker != null & invoker != SynchronizationContext.Current){
            InvokeEvent(OnDisconnected, e);
          }else OnDisconnected(this, e);
        } catch (Exception ex) {
          calvirix.ru args = new calvirix.ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
          ReportEventError(args);
          ((calvirix.rP)obj).Q(args);
        }
      }
    }

    /// <summary>
    ///   Information about errors during data delivery.
    /// </summary>
    /// <remarks>
    ///   The event is fired in case of an exception while the component is delivering data to the caller.
    /// <para>&nbsp;</para>  Depending on the circumstances, the following action should be taken:
    /// <para>&nbsp;</para>  If the component is connected, the exception is not fatal and the component will remain connected.
    /// <para>&nbsp;</para>  If the component is not connected, the exception is fatal and the disconnection has occurred.
    /// </remarks>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    public delegate void OnErrorHandler(object sender, FdmshotelErrorEventArgs e);
    /// <summary>Fires the Error event.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (OnError != null) {
        FdmshotelErrorEventArgs e = new FdmshotelErrorEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._ErrorCode = errorCode;
        e._Description = description;
        try {
          if (invoker != null & invoker != SynchronizationContext.Current){
            InvokeEvent(OnError, e);
          }else OnError(this, e);
        } catch (Exception ex) {
          calvirix.ru args = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
          ((calvirix.rP)obj).Q(args);
        }
      }
    }

    /// <summary>
    ///   Fired after the server presents its certificate to the client.
    /// </summary>
    /// <remarks>
    ///   This event is fired when the server presents its certificate to the client. If Accept is set to true, the component
    /// will accept the server certificate and continue processing; otherwise it will terminate the connection.
    /// </remarks>
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    public delegate void OnSSLServerAuthenticationHandler(object sender, FdmshotelSSLServerAuthenticationEventArgs e);
    /// <summary>Fires the SSLServerAuthentication event.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, String certSubject, String certIssuer, String status, bool[] accept) {
      if (OnSSLServerAuthentication != null) {
        FdmshotelSSLServerAuthenticationEventArgs e = new FdmshotelSSLServerAuthenticationEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._CertEncodedB = certEncoded;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        e._Accept = accept[0];
        try {
          if (invoker != null & invoker != SynchronizationContext.Current){
            InvokeEvent(OnSSLServerAuthentication, e);
          }else OnSSLServerAuthentication(this, e);
        } catch (Exception ex) {
          calvirix.ru args = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
          ReportEventError(args);
          ((calvirix.rP)obj).Q(args);
        }
        accept[0] = e._Accept;
      }
    }

    /// <summary>
    ///   Shows the progress of the secure connection.
    /// </summary>
    /// <remarks>
    ///   This event is fired for informational and logging purposes only, when doing an SSL/TLS handshake.
    /// </remarks>
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;
    public delegate void OnSSLStatusHandler(object sender, FdmshotelSSLStatusEventArgs e);
    /// <summary>Fires the SSLStatus event.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (OnSSLStatus != null) {
        FdmshotelSSLStatusEventArgs e = new FdmshotelSSLStatusEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._Message = message;
        try {
          if (invoker != null & invoker != SynchronizationContext.Current){
            InvokeEvent(OnSSLStatus, e);
          }else OnSSLStatus(this, e);
        } catch (Exception ex) {
          calvirix.ru args = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
          ReportEventError(args);
          ((calvirix.rP)obj).Q(args);
        }
      }
    }

    /// <summary>
    ///   Shows the progress of the FDMS/Datawire connection.
    /// </summary>
    /// <remarks>
    ///   Status events are fired by the component throughout the transaction process for informational purposes only.
    /// </remarks>
    [Description("Shows the progress of the FDMS/Datawire connection.")]
    public event OnStatusHandler OnStatus;
    public delegate void OnStatusHandler(object sender, FdmshotelStatusEventArgs e);
    /// <summary>Fires the Status event.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStatus(string message) {
      if (OnStatus != null) {
        FdmshotelStatusEventArgs e = new FdmshotelStatusEventArgs();
        e.Charset = ((calvirix.rP)obj).Z();
        e._Message = message;
        try {
          if (invoker != null & invoker != SynchronizationContext.Current){
            InvokeEvent(OnStatus, e);
          }else OnStatus(this, e);
        } catch (Exception ex) {
          calvirix.ru args = new calvirix.ru(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message);
          ReportEventError(args);
          ((calvirix.rP)obj).Q(args);
        }
      }
    }

    private void ReportEventError(calvirix.ru ce) {
      if (OnError != null) {
        FdmshotelErrorEventArgs err = new FdmshotelErrorEventArgs();
        err._ErrorCode = ce.u();
        err._Description = ce.F();
        OnError(this, err);
      }
    }

    SynchronizationContext invoker;
    /// <summary>
    ///   If set to a valid Control, all event calls are synchronized through it.
    /// </summary>
    /// <remarks>
    ///   If InvokeThrough is set to a valid Control, each time the component calls one of its events it will do so
    /// indirectly through the Invoke method of that Control.
    /// </remarks>
  [System.ComponentModel.Browsable(true)]
  [System.ComponentModel.DefaultValue(null)]
  [System.ComponentModel.Description("If set to a valid Control, all event calls are synchronized through it.")]
    public SynchronizationContext InvokeThrough {
      get { return invoker; }
      set { invoker = value; }
    }

    //////
    // <summary>
    //   Allows event handlers to return values.
    // </summary>
    // <param name="onEventDelegate">Event</param>
    // <param name="onEventArgs">Event details</param>
    //////
    private void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
    {
      lock (syncObj){
        bool finished = false;
        Exception error = null;
        invoker.Post(
         delegate(object obj) 
         {
          try
          {
            onEventDelegate.DynamicInvoke(new object[] {this, onEventArgs}); 
          }
          catch (Exception ex)
          {
            error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
          }
          finally
          {
            finished = true;
          }
         }, 
         null);            
         while (!finished) {
           calvirix.rL.L(syncObj, 10);
         }
         if (error != null) throw error;
      }
    }

    /// <summary>
    ///   Gets or sets an object that can be used to synchronize access to this component.
    /// </summary>
    /// <remarks>
    ///   Gets or sets an object that can be used to synchronize access to this component.
    /// </remarks>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot {
      get { return ((calvirix.rP)obj).R(); }
      set { obj.I(value); }
    }

    /// <summary>
    ///   Identifies the merchant application to the Datawire System.
    /// </summary>
    /// <remarks>
    ///   This property identifies the merchant application sending the transaction to the Datawire System. The value for this property 
    ///   must be provided by FDMS. FDMS assigns this value to the merchant when they are TPPID approved.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("Identifies the merchant application to the Datawire System.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string ApplicationId {
      get {
        try {
          return ((calvirix.Za) obj).h();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          ((calvirix.Za) obj).F(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   The arrival date of the guest.
    /// </summary>
    /// <remarks>
    ///   The arrival date is a required field for the HotelData request aggregate. It must be in the format YYMMDD, indicates the scheduled date of arrival for the guest.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("The arrival date of the guest.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string ArrivalDate {
      get {
        try {
          return obj.u();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.o(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   Contains the customer's credit card information.
    /// </summary>
    /// <remarks>
    ///   This configuration property contains all information related to the customer's credit card.
    /// </remarks>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Contains the customer's credit card information.")]
    [Category("FDMSHotel")]
    public CCCard Card {
      get {
        try {
          calvirix.Wby ret = obj.R();
          return ret == null ? null : new IxraRa.SyneLio.CCCard(ret);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.k(value == null ? null : value.Unwrap());
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeCard()
        {
            return Card != null;
        }

    /// <summary>
    ///   The name of the Cardholder.
    /// </summary>
    /// <remarks>
    ///   The cardholder's name that exists on the card.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("The name of the Cardholder.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string CardholderName {
      get {
        try {
          return obj.F();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.J(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   The customer's billing address.
    /// </summary>
    /// <remarks>
    ///   The customer's billing address. Only used if the card is not being read from a card reader (FDMSZip).
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("The customer's billing address.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string CustomerAddress {
      get {
        try {
          return obj.o();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.p(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   Customer's zip code (or postal code if outside of the USA).
    /// </summary>
    /// <remarks>
    ///   The 9-digit customer ZIP Code for U.S. addresses or the postal code for non-U.S. addresses. Only used for addresses verification.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("Customer's zip code (or postal code if outside of the USA).")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string CustomerZip {
      get {
        try {
          return obj.A();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.Hr(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   Identifies the merchant to the Datawire System.
    /// </summary>
    /// <remarks>
    ///   The value for this property is assigned to the merchant by RCM, it identifies the merchant within the Datawire System.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("Identifies the merchant to the Datawire System.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string DatawireId {
      get {
        try {
          return ((calvirix.Za) obj).d();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.h(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   The departure date of the guest.
    /// </summary>
    /// <remarks>
    ///   The departure date is a required field for the HotelData request aggregate. It must be in the format YYMMDD, indicates the departure date of the guest.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("The departure date of the guest.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string DepartureDate {
      get {
        try {
          return obj.h();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.F(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   List of extra charges for Hotel transactions.
    /// </summary>
    /// <remarks>
    ///   The ExtraCharges property should be converted to a 12 digit number with the last two digits as decimal. 
    /// <para>&nbsp;</para>  '000000030000' = $300.00
    /// <para>&nbsp;</para>  Each charge should be concatenated together before the value is sent. 
    /// <para>&nbsp;</para>  '000000010000000000000000000000003000000000200000000000000000000700000000000000000000000500000000000000000000001' - Restaurant, Gift Shop, Telephone
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("0")]
    [Description("List of extra charges for Hotel transactions.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string ExtraCharges {
      get {
        try {
          return obj.i();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.x(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   Specifies the FDMS platform that the transactions will be processed on.
    /// </summary>
    /// <remarks>
    ///   This property Specifies the FDMS platform that the transactions will be processed on. 
    /// <para>&nbsp;</para>  The valid values are:  
    /// <para>&nbsp;</para>  fpNorth 
    /// <para>&nbsp;</para>  fpNashville 
    /// <para>&nbsp;</para>  fpOmaha 
    /// <para>&nbsp;</para>  fpCardnet
    /// </remarks>
    [Browsable(true)]
    [DefaultValue(FdmshotelFDMSPlatforms.fpNorth)]
    [Description("Specifies the FDMS platform that the transactions will be processed on.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public FdmshotelFDMSPlatforms FDMSPlatform {
      get {
        try {
          return (FdmshotelFDMSPlatforms) ((calvirix.Za) obj).J();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.SX((int) value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   The Folio or Room Agreement number assigned by the hotel.
    /// </summary>
    /// <remarks>
    ///   The Folio or Room Agreement number assigned to the guest during the hotel stay. It must be six characters and no special characters are allowed.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("The Folio or Room Agreement number assigned by the hotel.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string InvoiceNumber {
      get {
        try {
          return obj.g();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.g(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   A unique number used to identify the merchant within the FDMS and Datawire systems.
    /// </summary>
    /// <remarks>
    ///   This field is used to identify the merchant within the FDMS and Datawire systems. The value provided must match the value assigned to the specified TPPID by FDMS. 
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("A unique number used to identify the merchant within the FDMS and Datawire systems.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string MerchantNumber {
      get {
        try {
          return ((calvirix.Za) obj).w();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.SK(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   Used to identify a unique terminal within a merchant location.
    /// </summary>
    /// <remarks>
    ///   This property is used to identify a unique terminal within a merchant location.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("Used to identify a unique terminal within a merchant location.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string MerchantTerminalNumber {
      get {
        try {
          return ((calvirix.Za) obj).s();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          ((calvirix.Za) obj).L(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   Indicates whether the guest did not show.
    /// </summary>
    /// <remarks>
    ///   Indicates whether the guest did not show when NoShow is True.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue(false)]
    [Description("Indicates whether the guest did not show.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool NoShow {
      get {
        try {
          return obj.w();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.C(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   Prestigious Lodging Program indicator for the Hotel Industry Type.
    /// </summary>
    /// <remarks>
    ///   This field identifies whether the merchant is participating in the Prestigious Lodging Program of Visa. 
    /// <para>&nbsp;</para>  If the flag is 1, the merchant participates in the program. 
    /// <para>&nbsp;</para>  If the flag is 2, the merchant does not participate in the program. 
    /// <para>&nbsp;</para>  The valid values are: 
    /// <para>&nbsp;</para>  piNotParticipating 
    /// <para>&nbsp;</para>  piParticipating
    /// </remarks>
    [Browsable(true)]
    [DefaultValue(FdmshotelPrestigiousIndicators.piNotParticipating)]
    [Description("Prestigious Lodging Program indicator for the Hotel Industry Type.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public FdmshotelPrestigiousIndicators PrestigiousIndicator {
      get {
        try {
          return (FdmshotelPrestigiousIndicators) obj.s();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.k((int) value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   Special Program Indicator.
    /// </summary>
    /// <remarks>
    ///   This is a status flag for Special Programs. Leave this value set to 1.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue(1)]
    [Description("Special Program Indicator.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int ProgramIndicator {
      get {
        try {
          return obj.J();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.u(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   This property includes a set of properties related to proxy access.
    /// </summary>
    /// <remarks>
    ///   This property includes a set of properties related to proxy access.
    /// </remarks>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("This property includes a set of properties related to proxy access.")]
    [Category("FDMSHotel")]
    public Proxy Proxy {
      get {
        try {
          calvirix.tC ret = obj.oJ();
          return ret == null ? null : new IxraRa.SyneLio.Proxy(ret);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.hm(value == null ? null : value.Unwrap());
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy()
        {
            return Proxy != null;
        }

    /// <summary>
    ///   A reference number assigned by the hotel.
    /// </summary>
    /// <remarks>
    ///   The reference number assigned by the hotel.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("A reference number assigned by the hotel.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string ReferenceNumber {
      get {
        try {
          return obj.Q();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.s(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   Contains the response to an authorization request.
    /// </summary>
    /// <remarks>
    ///   This property contains the response to an authorization request.
    /// </remarks>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("Contains the response to an authorization request.")]
    [ReadOnly(true)]
    [Category("FDMSHotel")]
    public FDMSResponse Response {
      get {
        try {
          calvirix.WWn ret = obj.E();
          return ret == null ? null : new IxraRa.SyneLio.FDMSResponse(ret);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeResponse()
        {
            return false;
        }

    /// <summary>
    ///   The Room Number assigned by the hotel.
    /// </summary>
    /// <remarks>
    ///   The room number assigned by the hotel.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("The Room Number assigned by the hotel.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string RoomNumber {
      get {
        try {
          return obj.p();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.w(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   The daily room rate.
    /// </summary>
    /// <remarks>
    ///   The RoomRate property should be converted to a 12 digit number with the last two digits as decimal. 
    /// <para>&nbsp;</para>  '000000030000' = $300.00
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("The daily room rate.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string RoomRate {
      get {
        try {
          return obj.V();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.eo(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   The daily room tax amount.
    /// </summary>
    /// <remarks>
    ///   The RoomTax property should be converted to a 12 digit number with the last two digits as decimal. 
    /// <para>&nbsp;</para>  '000000030000' = $300.00
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("The daily room tax amount.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string RoomTax {
      get {
        try {
          return obj.Z();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.ee(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
    /// </summary>
    /// <remarks>
    ///   If this property is set to a valid certificate, the component will automatically accept all server certificates matching the
    /// supplied certificate. All other certificates will be rejected.
    /// <para>Use this property to establish trust with your own servers without the call to OnSSLServerAuthentication. Unless you have a
    /// specific reason to override the component's default validation methods, we recommend that you leave this property alone and use the OnSSLServerAuthentication
    /// event to accept server certificates.</para>
    /// </remarks>
    [Browsable(true)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    public Certificate SSLAcceptServerCert {
      get {
        try {
          calvirix.mX ret = obj.Ce();
          return ret == null ? null : new IxraRa.SyneLio.Certificate(ret);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.vB(value == null ? null : value.Unwrap());
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert()
        {
            return SSLAcceptServerCert != null;
        }

    /// <summary>
    ///   The certificate to be used during SSL negotiation.
    /// </summary>
    /// <remarks>
    ///   The certificate to be used during SSL negotiation.
    /// </remarks>
    [Browsable(true)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("The certificate to be used during SSL negotiation.")]
    public Certificate SSLCert {
      get {
        try {
          calvirix.mX ret = obj.CI();
          return ret == null ? null : new IxraRa.SyneLio.Certificate(ret);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.vM(value == null ? null : value.Unwrap());
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert()
        {
            return SSLCert != null;
        }

    /// <summary>
    ///   This specifies the SSL/TLS implementation to use.
    /// </summary>
    /// <remarks>
    ///   This option specifies the SSL/TLS implementation to use. <i>calvirix</i> supports three implementations, and the valid values set are:
    /// <ul>
    /// <li> sslpAutomatic - 0 (default)
    /// <li> sslpPlatform - 1
    /// <li> sslpCustom - 3
    /// </ul>
    /// <para>&nbsp;</para> When set to 0 (Automatic), the component will select the best available on the system, which is usually sslpPlatform. The available custom implementation included 
    /// with the component is supported only on Windows.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue(FdmshotelSSLProviders.sslpAutomatic)]
    [Description("This specifies the SSL/TLS implementation to use.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public FdmshotelSSLProviders SSLProvider {
      get {
        try {
          return (FdmshotelSSLProviders) obj.CJ();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.vF((int) value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   The server certificate for the last established connection.
    /// </summary>
    /// <remarks>
    ///   The server certificate for the last established connection.
    /// </remarks>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("The server certificate for the last established connection.")]
    [ReadOnly(true)]
    [Category("FDMSHotel")]
    public Certificate SSLServerCert {
      get {
        try {
          calvirix.mX ret = obj.CU();
          return ret == null ? null : new IxraRa.SyneLio.Certificate(ret);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert()
        {
            return false;
        }

    /// <summary>
    ///   Length of hotel stay in days.
    /// </summary>
    /// <remarks>
    ///   The value must be an integer between 1 and 99, and consists of the total number of stays.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue(1)]
    [Description("Length of hotel stay in days.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int StayDuration {
      get {
        try {
          return obj.bt();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.eN(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   A timeout for the component.
    /// </summary>
    /// <remarks>
    ///   If Timeout is set to a positive value, the component will wait for the operation to complete before returning control.
    /// <para>&nbsp;</para>  
    /// <para>&nbsp;</para>  The component will not timeout if Timeout is set to 0, and in this case it is the caller's responsibility
    /// to handle all potential deadlock situations.    
    /// </remarks>
    [Browsable(true)]
    [DefaultValue(30)]
    [Description("A timeout for the component.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int Timeout {
      get {
        try {
          return ((calvirix.ty) obj).B();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.z(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   Third Party Processor Identifier assigned by FDMS.
    /// </summary>
    /// <remarks>
    ///   This property is a code assigned by FDMS to the merchant and is passed with every Datawire transaction.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("YOUR_TPPID")]
    [Description("Third Party Processor Identifier assigned by FDMS.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TPPID {
      get {
        try {
          return obj.Rv();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.Hi(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   Purchase amount to be authorized.
    /// </summary>
    /// <remarks>
    ///   Limit for the Card. FDMS and Datawire allow for a maximum authorization amount of 999,999,999.99. This parameter would not generally be used by Direct merchants since they are doing Card Not Present (MOTO, Internet-Web, Internet-EDI), so they always want to use Authorization transactions, not Card Present (EBT, POS) transactions.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("Purchase amount to be authorized.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TransactionAmount {
      get {
        try {
          return obj.Y();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.i(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   Uniquely identifies the transaction.
    /// </summary>
    /// <remarks>
    ///   This field is used to uniquely identify the transaction.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("Uniquely identifies the transaction.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TransactionNumber {
      get {
        try {
          return ((calvirix.ZK) obj).k();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          ((calvirix.ZK) obj).o(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   Location of the Datawire server to which transactions are sent.
    /// </summary>
    /// <remarks>
    ///   The RCM will assign merchants a value to this property when they are setup to process transactions.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("https://staging1.datawire.net/sd/")]
    [Description("Location of the Datawire server to which transactions are sent.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string URL {
      get {
        try {
          return obj.ot();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.hO(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
        }

    /// <summary>
    ///   Additional merchant identification field used when authorizing Visa transactions.
    /// </summary>
    /// <remarks>
    ///   This property is a required field if the merchant is passing the VISA CPS request aggregate. The value for this field will be provided by FDMS directly to the merchant.
    /// </remarks>
    [Browsable(true)]
    [DefaultValue("")]
    [Description("Additional merchant identification field used when authorizing Visa transactions.")]
    [Category("FDMSHotel")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string VisaIdentifier {
      get {
        try {
          return obj.Rk();
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      set {
        try {
          obj.HB(value);
        }
        catch(calvirix.ru ex) {
          throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
                }
            }
      }

    /// <summary>
    ///   Executes an Authorization transaction for a Hotel Industry Type transaction.
    /// </summary>
    /// <remarks>
    ///   This method executes an Authorization for an FDMS Hotel transaction.  This method will contact the 
    /// Datawire data network, submit the transaction, check the response and then return the response to the caller.
    /// <para>&nbsp;</para>
    /// <para>&nbsp;</para>  The following are required:
    /// <para>&nbsp;</para>  ArrivalDate
    /// <para>&nbsp;</para>  Card
    /// <para>&nbsp;</para>  DepartureDate
    /// <para>&nbsp;</para>  MerchantNumber
    /// <para>&nbsp;</para>  RoomRate
    /// <para>&nbsp;</para>  RoomTax
    /// <para>&nbsp;</para>  StayDuration
    /// <para>&nbsp;</para>  TransactionAmount
    /// <para>&nbsp;</para>  TransactionNumber
    /// <para>&nbsp;</para>  Based on the card type, the following are recommended:
    /// <para>&nbsp;</para>  Visa
    /// <para>&nbsp;</para>  VisaIdentifier
    /// <para>&nbsp;</para>  AMEX
    /// <para>&nbsp;</para>  CustomerAddress
    /// <para>&nbsp;</para>  CustomerZip
    /// <para>&nbsp;</para>  InvoiceNumber
    /// <para>&nbsp;</para>  ProgramIndicator
    /// </remarks>
    public void Authorize() {
      RTKCheck();
      try {
        obj.Sv();
      }
      catch(calvirix.ru ex) {
        throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
      }
    }

    /// <summary>
    ///   Executes an AVSAndCVVOnly transaction for a Hotel Industry Type transaction.
    /// </summary>
    /// <remarks>
    ///   This method executes an AVSAndCVVOnly based on the values that have been passed in the Datawire properties. 
    /// This method will contact the Datawire data network, submit the transaction, check the response and then return 
    /// the response to the caller.
    /// <para></para>
    /// <para>&nbsp;</para>  The following are required:
    /// <para>&nbsp;</para>  Card
    /// <para>&nbsp;</para>  MerchantNumber
    /// <para>&nbsp;</para>  Based on the card type, the following are recommended:
    /// <para>&nbsp;</para>  Visa
    /// <para>&nbsp;</para>  VisaIdentifier
    /// <para>&nbsp;</para>  AMEX
    /// <para>&nbsp;</para>  CustomerAddress
    /// <para>&nbsp;</para>  CustomerZip
    /// <para>&nbsp;</para>  RoomTax
    /// </remarks>
    public void AVSAndCVVOnly() {
      RTKCheck();
      try {
        obj.Sb();
      }
      catch(calvirix.ru ex) {
        throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
      }
    }

    /// <summary>
    ///   Executes a BalanceInquiry transaction for a Hotel Industry Type transaction.
    /// </summary>
    /// <remarks>
    ///   This method executes a BalanceInquiry transaction for a Hotel transaction. This method will contact the Datawire data network,
    /// submit the transaction, check the response and then return the response to the caller.
    /// <para>&nbsp;</para>
    /// <para>&nbsp;</para>  The following are required:
    /// <para>&nbsp;</para>  TransactionAmount
    /// <para>&nbsp;</para>  MerchantNumber
    /// <para>&nbsp;</para>  Card
    /// <para>&nbsp;</para>  Based on the card type, the following are recommended:
    /// <para>&nbsp;</para>  Visa
    /// <para>&nbsp;</para>  VisaIdentifier
    /// <para>&nbsp;</para>  AMEX
    /// <para>&nbsp;</para>  CustomerAddress
    /// <para>&nbsp;</para>  CustomerZip
    /// </remarks>
    public void BalanceInquiry() {
      RTKCheck();
      try {
        obj.SW();
      }
      catch(calvirix.ru ex) {
        throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
      }
    }

    /// <summary>
    ///   Sets or retrieves a configuration setting.
    /// </summary>
    /// <remarks>
    ///   This method can be used to set or retrieve the value of one or more configuration settings 
    /// that do not have corresponding properties. The method is meant only for accessing fields that
    /// are not accessible through regular means. Any configuration setting that can be set via this
    /// method can also be set by simply sending the corresponding property, however using this method
    /// is <b>not recommended</b> as we only intend to support the existing method of setting/getting
    /// configuration settings in future versions.
    /// <para>
    ///   <b>Note:</b> Any configuration setting that is set directly will not survive the closing of
    /// the Fdmshotel. The only configuration settings that survive the destruction
    /// of a Fdmshotel are the fields that have corresponding public
    /// properties.
    /// </para>
    /// </remarks>
    public string Config(string configurationString) {
      if (configurationString == "NodeID")
        return calvirix.tW.n();
      else if (configurationString == "BuildInfo")
        return "16.0.8479";
      else if (configurationString == "MajorVersion")
        return "16";
      else if (configurationString == "LicenseInfo")
        return calvirix.nt.F(16, typeof(Fdmshotel), rtk, "");
      else if (configurationString != null && configurationString.TrimStart(new char[0]).ToLower().StartsWith("usefipscompliantapi") && configurationString.IndexOf('=') > 0) {
        calvirix.nt.U(rtk);
      }
      RTKCheck();
      try {
        return obj.j(configurationString);
      }
      catch(calvirix.ru ex) {
        throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
      }
    }

    /// <summary>
    ///   Builds the necessary XML for the Detail Aggregate.
    /// </summary>
    /// <remarks>
    ///   This method builds the necessary XML for the Detail request aggregate. It can be used for 
    /// configuration purposes as the resulting string can be passed to the Config method using the
    /// "SetDetailAggregate=" tag.
    /// <para>&nbsp;</para>
    /// <para>&nbsp;</para>  The following are required:
    /// <para>&nbsp;</para>  TransactionAmount
    /// </remarks>
    public string GetDetailAggregate() {
      RTKCheck();
      try {
        return obj.SD();
      }
      catch(calvirix.ru ex) {
        throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
      }
    }

    /// <summary>
    ///   Builds the necessary XML for the HotelData Aggregate.
    /// </summary>
    /// <remarks>
    ///   This method builds the necessary XML for the HotelData request aggregate. It can be used for 
    /// configuration purposes as the resulting string can be passed to the Config method using the
    /// "SetHotelDataAggregate=" tag.
    /// <para>&nbsp;</para>
    /// <para>&nbsp;</para>  The following are required:
    /// <para>&nbsp;</para>  ArrivalDate
    /// <para>&nbsp;</para>  DepartureDate
    /// <para>&nbsp;</para>  RoomRate
    /// <para>&nbsp;</para>  RoomTax
    /// <para>&nbsp;</para>  StayDuration
    /// </remarks>
    public string GetHotelDataAggregate() {
      RTKCheck();
      try {
        return obj.bb();
      }
      catch(calvirix.ru ex) {
        throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
      }
    }

    /// <summary>
    ///   Executes an IncrementalAuth transaction for a Hotel Industry Type transaction.
    /// </summary>
    /// <remarks>
    ///   Set the following properties to use this method.
    /// <para>&nbsp;</para>  MerchantNumber 
    /// <para>&nbsp;</para>  URL 
    /// <para>&nbsp;</para>  TPPID 
    /// <para>&nbsp;</para>  TransactionNumber 
    /// <para>&nbsp;</para>  TransactionAmount 
    /// <para>&nbsp;</para>  Card 
    /// <para>&nbsp;</para>  ArrivalDate 
    /// <para>&nbsp;</para>  DepartureDate 
    /// <para>&nbsp;</para>  RoomRate 
    /// <para>&nbsp;</para>  RoomTax 
    /// <para>&nbsp;</para>  StayDuration 
    /// <para>&nbsp;</para>  Based on the card type, it's recommended to set: 
    /// <para>&nbsp;</para>  VisaIdentifier 
    /// <para>&nbsp;</para>  CustomerAddress 
    /// <para>&nbsp;</para>  CustomerZip 
    /// <para>&nbsp;</para>  TotalAmountAuthorized 
    /// <para>&nbsp;</para>  AuthorizationNumber 
    /// <para>&nbsp;</para>  ProgramIndicator
    /// </remarks>
    public void IncrementalAuth(string transactionId, string validationCode) {
      RTKCheck();
      try {
        obj.h(transactionId, validationCode);
      }
      catch(calvirix.ru ex) {
        throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
      }
    }

    /// <summary>
    ///   Interrupt the current method.
    /// </summary>
    /// <remarks>
    ///   This methods interrupts the component, causing any blocking method to return. If no
    /// method is blocking, the function returns immediately.
    /// </remarks>
    public void Interrupt() {
      RTKCheck();
      try {
        obj.j();
      }
      catch(calvirix.ru ex) {
        throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
      }
    }

    /// <summary>
    ///   Resets all the properties to their default values.
    /// </summary>
    /// <remarks>
    ///   This method will reset all the properties back to their default values so that they can be easily
    /// reused for the next transaction.
    /// </remarks>
    public void Reset() {
      RTKCheck();
      try {
        obj.z();
      }
      catch(calvirix.ru ex) {
        throw new IxraRa.SyneLio.SyneLioFdmshotelException(ex);
      }
    }

  }
}
