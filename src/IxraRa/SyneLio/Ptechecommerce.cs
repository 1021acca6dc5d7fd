/*
 * Exposes a payment-authorization component as a System.ComponentModel.Component whose state lives
 * in one inner calvirix.Wyv instance held in obj. Nearly every property getter and setter forwards
 * to a method on obj and rewraps calvirix.ru failures as SyneLioPtechecommerceException. The
 * action methods, and Config for keys it does not answer itself, call RTKCheck first, so a license
 * check runs before the first real call on each instance. The public Fire* methods build event
 * args, raise the matching event either inline or through the InvokeThrough
 * SynchronizationContext, and send handler failures to obj.Q. The constructor seeds obj with
 * starting values and then validates the license along one of three paths.
 */
using calvirix;
using System;
using System.ComponentModel;
using System.Threading;
using System.Security;

namespace IxraRa.SyneLio {
  /// <summary>
  /// Thin wrapper: every property and method forwards to the inner Wyv instance and rethrows its ru
  /// exceptions as SyneLioPtechecommerceException, so callers only ever see the public exception
  /// type.
  /// </summary>
  [DefaultEvent("OnSSLStatus")]
  [System.ComponentModel.LicenseProvider(typeof(PtechecommerceExtraValues))]
  public class Ptechecommerce : System.ComponentModel.Component, calvirix.WaX, calvirix.vi  {
    // Private variable declarations.
    private calvirix.Wyv obj;
    /// <summary>
    /// Lock object created in the constructor before obj and passed into it. InvokeEvent holds it
    /// for the whole time it waits on a posted handler.
    /// </summary>
    private object syncObj;
    /// <summary>
    /// License key string. It is set from the constructor argument or the RuntimeLicense setter,
    /// filled lazily by the RuntimeLicense getter, and passed to calvirix.nt.l in RTKCheck, to
    /// calvirix.nt.F for the LicenseInfo key and to calvirix.nt.U in Config.
    /// </summary>
    private string rtk;
    /// <summary>
    /// License returned by LicenseManager.Validate on the constructor's last path only; the other
    /// two paths leave it null. MyDispose releases it.
    /// </summary>
    private License lob;
    
    #region OnDataPacketIn event.
#region OnDataPacketIn EventArgs
    public delegate void OnDataPacketInHandler(object sender, PtechecommerceDataPacketInEventArgs e);
    #endregion
    
    [Description("Fired when receiving a data packet from the transaction server.")]
    public event OnDataPacketInHandler OnDataPacketIn;
    /// <summary>
    /// Raises OnDataPacketIn with the raw packet bytes, and sets Charset from obj.Z(). If
    /// InvokeThrough is set and is not the current thread's SynchronizationContext, the handler
    /// runs on that context through InvokeEvent and this thread waits for it; otherwise it runs
    /// inline. A handler exception is wrapped as calvirix.ru with code -1 and a message naming the
    /// event. It is then reported to OnError and passed to obj.Q.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketIn(byte[] dataPacket) {
        // With no subscribers, nothing is built or called, so an unobserved packet costs only this
        // null test.
        if (OnDataPacketIn != null) {
          PtechecommerceDataPacketInEventArgs e = new PtechecommerceDataPacketInEventArgs();
          e.Charset = ((calvirix.rP)obj).Z();
          e._DataPacketB = dataPacket;
          try {
            // The second test keeps a call that is already on the target context from posting to
            // itself and then waiting; the handler just runs inline.
            if(invoker != null && invoker != SynchronizationContext.Current) {
              InvokeEvent(OnDataPacketIn, e);
            }
            else
              OnDataPacketIn(this, e);
          } catch (Exception ex) {
            // ex.Message is copied into the text, so the OnError description shows the handler's
            // own message after the fixed prefix.
            calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
            ReportEventError(ce);
            ((calvirix.rP)obj).Q(ce);
          }
        }
      }
    #endregion

    #region OnDataPacketOut event.
#region OnDataPacketOut EventArgs
    public delegate void OnDataPacketOutHandler(object sender, PtechecommerceDataPacketOutEventArgs e);
    #endregion
    
    [Description("Fired when sending a data packet to the transaction server.")]
    public event OnDataPacketOutHandler OnDataPacketOut;
    /// <summary>
    /// Same dispatch and error path as FireDataPacketIn, applied to outgoing packets and the
    /// OnDataPacketOut event.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketOut(byte[] dataPacket) {
        if (OnDataPacketOut != null) {
          PtechecommerceDataPacketOutEventArgs e = new PtechecommerceDataPacketOutEventArgs();
          e.Charset = ((calvirix.rP)obj).Z();
          e._DataPacketB = dataPacket;
          try {
            if(invoker != null && invoker != SynchronizationContext.Current) {
              InvokeEvent(OnDataPacketOut, e);
            }
            else
              OnDataPacketOut(this, e);
          } catch (Exception ex) {
            calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
            ReportEventError(ce);
            ((calvirix.rP)obj).Q(ce);
          }
        }
      }
    #endregion

    #region OnError event.
#region OnError EventArgs
    public delegate void OnErrorHandler(object sender, PtechecommerceErrorEventArgs e);
    #endregion
    
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    /// <summary>
    /// Raises OnError with the given code and description. Unlike the other Fire methods, a handler
    /// failure here goes only to obj.Q and not to ReportEventError. ReportEventError would call
    /// OnError again, from inside the failure of OnError itself.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
        if (OnError != null) {
          PtechecommerceErrorEventArgs e = new PtechecommerceErrorEventArgs();
          e.Charset = ((calvirix.rP)obj).Z();
          e._ErrorCode = errorCode;
          e._Description = description;
          try {
            if(invoker != null && invoker != SynchronizationContext.Current) {
              InvokeEvent(OnError, e);
            }
            else
              OnError(this, e);
          } catch (Exception ex) {
            calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
            ((calvirix.rP)obj).Q(ce);
          }
        }
      }
    #endregion

    #region OnSSLServerAuthentication event.
#region OnSSLServerAuthentication EventArgs
    public delegate void OnSSLServerAuthenticationHandler(object sender, PtechecommerceSSLServerAuthenticationEventArgs e);
    #endregion
    
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    /// <summary>
    /// accept is a one-element array used as an in/out flag. Its first element seeds e._Accept, and
    /// after the handler runs the final value is written back, so the caller reads the decision
    /// from accept[0]. With no subscribers the array is left untouched. An empty array makes
    /// accept[0] throw IndexOutOfRangeException outside the try, before any handler runs.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
        if (OnSSLServerAuthentication != null) {
          PtechecommerceSSLServerAuthenticationEventArgs e = new PtechecommerceSSLServerAuthenticationEventArgs();
          e.Charset = ((calvirix.rP)obj).Z();
          e._CertEncodedB = certEncoded;
          e._CertSubject = certSubject;
          e._CertIssuer = certIssuer;
          e._Status = status;
          // Seeding from the caller means a handler that never touches Accept leaves the caller's
          // original choice in place.
          e._Accept = accept[0];
          try {
            if(invoker != null && invoker != SynchronizationContext.Current) {
              InvokeEvent(OnSSLServerAuthentication, e);
            }
            else
              OnSSLServerAuthentication(this, e);
          } catch (Exception ex) {
            calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
            ReportEventError(ce);
            ((calvirix.rP)obj).Q(ce);
          }
          // This runs after the catch, so it also runs when the handler threw, and it returns
          // whatever Accept held at that moment. On the InvokeThrough path InvokeEvent has already
          // waited for the handler, so this read sees its final value.
          accept[0] = e._Accept;
        }
      }
    #endregion

    #region OnSSLStatus event.
#region OnSSLStatus EventArgs
    public delegate void OnSSLStatusHandler(object sender, PtechecommerceSSLStatusEventArgs e);
    #endregion
    
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;
    /// <summary>
    /// Same dispatch and error path as FireDataPacketIn, carrying a single progress message.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
        if (OnSSLStatus != null) {
          PtechecommerceSSLStatusEventArgs e = new PtechecommerceSSLStatusEventArgs();
          e.Charset = ((calvirix.rP)obj).Z();
          e._Message = message;
          try {
            if(invoker != null && invoker != SynchronizationContext.Current) {
              InvokeEvent(OnSSLStatus, e);
            }
            else
              OnSSLStatus(this, e);
          } catch (Exception ex) {
            calvirix.ru ce = new calvirix.ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
            ReportEventError(ce);
            ((calvirix.rP)obj).Q(ce);
          }
        }
      }
    #endregion


    /// <summary>
    /// Turns a wrapped handler failure into an OnError call, using the code from ce.u() and the
    /// text from ce.F(). OnError is called directly on the current thread, even when InvokeThrough
    /// is set. Charset is left unset, unlike FireError. An exception from this OnError call leaves
    /// the calling Fire method's catch block, so obj.Q is then not reached.
    /// </summary>
    private void ReportEventError(calvirix.ru ce) {
	    if (OnError != null) {
    		PtechecommerceErrorEventArgs ee = new PtechecommerceErrorEventArgs();
				ee._ErrorCode = ce.u();
				ee._Description = ce.F();
				OnError(this, ee);
	    }
    }

    /// <summary>
    /// Null by default, which makes every event run on whatever thread calls the Fire method. When
    /// it is set, handlers run on this context and the firing thread blocks until each one returns.
    /// </summary>
    [DefaultValue(null)]
    [Browsable(true)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    public SynchronizationContext InvokeThrough {
      get {
        return invoker;
      }
      set {
        invoker = value;
      }
    }

    SynchronizationContext invoker;
    /// <summary>
    /// Makes the asynchronous Post act like a synchronous call: it posts the handler to invoker,
    /// then keeps calling rL.L(syncObj, 10) until the callback sets finished. The whole wait sits
    /// inside lock(syncObj). A handler exception is captured on the invoker thread and rethrown
    /// here, so the calling Fire method's catch handles it as if the handler had run inline.
    /// </summary>
    void InvokeEvent(Delegate onEventDelegate, object onEventArgs) {
      lock(syncObj) {
        bool finished = false;
        Exception error = null;

        invoker.Post(obj => {
          try {
            onEventDelegate.DynamicInvoke(new object[] { this, onEventArgs });
          }
          catch(Exception ex) {
            // DynamicInvoke wraps handler exceptions in TargetInvocationException. Unwrapping it
            // means the report built by the Fire method carries the handler's real message, not
            // the reflection wrapper's.
            error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
          }
          finally {
            // Set in finally, so the wait loop ends whether the handler returned or threw.
            finished = true;
          }
        }, null);
        
        while(!finished) {
          rL.L(syncObj, 10);
        }
        if(error != null) throw error;
      }
    }
    #region SyncRoot
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot {
      get {
        return ((calvirix.rP)obj).R();
      }
      set {
        obj.I(value);
      }
    }
    #endregion
    #region PropertyMethods
    #region Card Property
    /// <summary>
    /// Designer ShouldSerialize hook: Card is written only while it is non-null. Each check goes
    /// through the Card getter, so it builds a wrapper just to test it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeCard() {
      return (Card != null);
    }
    #region AccessMethods
    [Description("Contains the customer's credit card information.")]
    [Browsable(false)]
    [Category("PTechECommerce")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CCCard Card {
      get {
        try {
          
          // Each read wraps the inner value in a new CCCard, so two reads give two distinct
          // wrapper objects. A null from obj stays null.
          calvirix.Wby val = obj.ob();
          return val == null ? null : new CCCard(val);
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          // A non-null card is handed to obj through Unwrap; null is passed through as null to
          // clear it.
          obj.SH(value == null ? null : value.Unwrap());
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region CAVV Property
    #region AccessMethods
    [Description("AuthenticationCAVV data from a ThreeDSecure authentication.")]
    [DefaultValue("")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string CAVV {
      get {
        try {
          // Plain forwarding, like most string properties below: the value goes to or from obj
          // unchanged, and only calvirix.ru is rewrapped.
          return obj.WT();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.bs(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region ClientNumber Property
    #region AccessMethods
    [Description("Merchant configuration property, assigned by Paymentech.")]
    [DefaultValue("")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string ClientNumber {
      get {
        try {
          // The getter obj.k() takes no arguments. It is a different overload from the
          // obj.k(string, string) used by VoidTransaction.
          return obj.k();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.i(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region CustomerAddress Property
    #region AccessMethods
    [Description("The customer's billing address.")]
    [DefaultValue("")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string CustomerAddress {
      get {
        try {
          // Read through obj cast to calvirix.WyZ, while the setter calls obj.g directly. ECI uses
          // the same split.
          return ((calvirix.WyZ)obj).o();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.g(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region CustomerZip Property
    #region AccessMethods
    [Description("Customer's zip code (or postal code if outside of the USA).")]
    [DefaultValue("")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string CustomerZip {
      get {
        try {
          return obj.R();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.w(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region DuplicateChecking Property
    #region AccessMethods
    [Description("Indicates whether duplicate checking is enabled.")]
    [DefaultValue(PtechecommerceDuplicateCheckings.duDoNotSendIndicator)]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public PtechecommerceDuplicateCheckings DuplicateChecking {
      get {
        try {
          // The int from obj is cast with no range check, so an unlisted code comes back as an
          // unnamed enum value rather than an error.
          return (PtechecommerceDuplicateCheckings) obj.C();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          // The enum's underlying int is sent; the constructor seeds this setting with obj.p(0).
          obj.p((int) value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region ECI Property
    #region AccessMethods
    [Description("Electronic Commerce Indicator.")]
    [DefaultValue("7")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string ECI {
      get {
        try {
          // The constructor seeds this with "7" through obj.V, matching the DefaultValue attribute
          // above.
          return ((calvirix.WyZ)obj).E();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.V(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region GoodsIndicator Property
    #region AccessMethods
    [Description("Indicates the type of goods being sold by an e-Commerce merchant.")]
    [DefaultValue(PtechecommerceGoodsIndicators.pgiPhysicalGoods)]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public PtechecommerceGoodsIndicators GoodsIndicator {
      get {
        try {
          // Same unchecked int-to-enum cast as DuplicateChecking. The constructor seeds the
          // underlying value with obj.Z(0).
          return (PtechecommerceGoodsIndicators) obj.p();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.Z((int) value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region IndustryType Property
    #region AccessMethods
    [Description("Determines the merchant's industry type.")]
    [DefaultValue(PtechecommerceIndustryTypes.pitECommerce)]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public PtechecommerceIndustryTypes IndustryType {
      get {
        try {
          // Unchecked cast again; the constructor seeds the underlying value through obj.Sj.
          return (PtechecommerceIndustryTypes) obj.u();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.Sj((int) value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region InvoiceNumber Property
    #region AccessMethods
    [Description("Merchant-generated invoice number.")]
    [DefaultValue("")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string InvoiceNumber {
      get {
        try {
          return obj.M();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.bb(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region Level2Data Property
    #region AccessMethods
    [Description("Supplies extra information for Commercial or Purchasing cards.")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public PTechLevel2 Level2Data {
      get {
        try {
          
          // Same wrap-on-read pattern as Card: a fresh PTechLevel2 on every read, and null when
          // obj holds none.
          calvirix.Wyi val = obj.o();
          return val == null ? null : new PTechLevel2(val);
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.o(value == null ? null : value.Unwrap());
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    /// <summary>
    /// The designer writes Level2Data only when a value exists; its Content visibility serializes
    /// the inner properties, not the object reference.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeLevel2Data() {
      return (Level2Data != null);
    }
    #endregion

    #region MerchantNumber Property
    #region AccessMethods
    [Description("A unique number used to identify the merchant, assigned by Paymentech.")]
    [DefaultValue("")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string MerchantNumber {
      get {
        try {
          return obj.V();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.bu(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region Password Property
    #region AccessMethods
    [Description("Password for authentication with the NetConnect Server .")]
    [DefaultValue("")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Password {
      get {
        try {
          return obj.g();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.bF(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region PinlessDebit Property
    #region AccessMethods
    [Description("Indicates whether the transaction will be a Pinless Debit transaction.")]
    [DefaultValue(false)]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool PinlessDebit {
      get {
        try {
          // obj.n is overloaded: with no argument it reads the flag, and with a bool it sets it,
          // as in the setter and in the constructor's obj.n(false).
          return obj.n();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.n(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region POSRetrievalNumber Property
    #region AccessMethods
    [Description("Merchant-generated reference number, used for reversals.")]
    [DefaultValue("")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string POSRetrievalNumber {
      get {
        try {
          return obj.Sq();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.Sm(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region Proxy Property
    #region AccessMethods
    [Description("This property includes a set of properties related to proxy access.")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Proxy Proxy {
      get {
        try {
          
          // Wrap-on-read like Card; setting null passes null to obj.hm.
          calvirix.tC val = obj.oJ();
          return val == null ? null : new Proxy(val);
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.hm(value == null ? null : value.Unwrap());
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() {
      return (this.Proxy != null);
    }
    #endregion

    #region Response Property
    #region AccessMethods
    /// <summary>
    /// Read-only: there is no setter, and ShouldSerializeResponse returns false, so the designer
    /// never writes it. Each read returns a new wrapper over obj.E().
    /// </summary>
    [Description("Contains the response to an authorization.")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public PTechECommerceResponse Response {
      get {
        try {
          
          calvirix.Wyu val = obj.E();
          return val == null ? null : new PTechECommerceResponse(val);
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeResponse() {
      return false;
    }
    #endregion

    #region SequenceNumber Property
    #region AccessMethods
    [Description("Sequence number of the transaction.")]
    [DefaultValue(0)]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int SequenceNumber {
      get {
        try {
          // obj.Z() with no arguments reads this number. obj.Z(int) is the GoodsIndicator setter.
          return obj.Z();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.bX(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region Server Property
    #region AccessMethods
    [Description("The URL for the PaymenTech NetConnect server.")]
    [DefaultValue("https://netconnect1.chasepaymentech.com/NetConnect/controller")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Server {
      get {
        try {
          // The constructor seeds the same address as the DefaultValue attribute through obj.bi,
          // so a new instance reports it before any assignment.
          return obj.Wk();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.bi(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region SSLAcceptServerCert Property
    #region AccessMethods
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLAcceptServerCert {
      get {
        try {
          
          // Wrap-on-read: a new Certificate over obj.Ce() on each read. A null setter argument
          // reaches obj.vB as null.
          calvirix.mX val = obj.Ce();
          return val == null ? null : new Certificate(val);
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.vB(value == null ? null : value.Unwrap());
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
      return (SSLAcceptServerCert != null);
    }
    #endregion

    #region SSLCert Property
    #region AccessMethods
    [Description("The certificate to be used during SSL negotiation.")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLCert {
      get {
        try {
          
          // Same pattern as SSLAcceptServerCert, through obj.CI and obj.vM.
          calvirix.mX val = obj.CI();
          return val == null ? null : new Certificate(val);
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.vM(value == null ? null : value.Unwrap());
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {
      return (SSLCert != null);
    }
    #endregion

    #region SSLProvider Property
    #region AccessMethods
    [Description("This specifies the SSL/TLS implementation to use.")]
    [DefaultValue(PtechecommerceSSLProviders.sslpAutomatic)]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public PtechecommerceSSLProviders SSLProvider {
      get {
        try {
          // Unchecked cast again. The constructor seeds the underlying value with obj.vF(0).
          return (PtechecommerceSSLProviders) obj.CJ();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.vF((int) value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region SSLServerCert Property
    #region AccessMethods
    [Description("The server certificate for the last established connection.")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLServerCert {
      get {
        try {
          
          // Read-only wrapper over obj.CU(). ShouldSerializeSSLServerCert returns false, so the
          // designer never persists it.
          calvirix.mX val = obj.CU();
          return val == null ? null : new Certificate(val);
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
      return false;
    }
    #endregion

    #region TAVV Property
    #region AccessMethods
    [Description("Visa/ChaseNet Token Authentication Verification Value to support 3-D Secure (3DS) validation.")]
    [DefaultValue("")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TAVV {
      get {
        try {
          return obj.Wj();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.by(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region TerminalNumber Property
    #region AccessMethods
    [Description("Terminal number assigned by Paymentech.")]
    [DefaultValue("")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TerminalNumber {
      get {
        try {
          return obj.WR();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.br(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region Timeout Property
    #region AccessMethods
    [Description("A timeout for the component.")]
    [DefaultValue(60)]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int Timeout {
      get {
        try {
          // The constructor seeds 60 through obj.z(60). obj.z() with no arguments is called by
          // Reset, a different overload.
          return obj.B();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.z(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region TransactionAmount Property
    #region AccessMethods
    [Description("Purchase amount for an authorization.")]
    [DefaultValue("")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TransactionAmount {
      get {
        try {
          // The amount is kept as a string and passed through unchanged; this class does no
          // parsing or formatting.
          return obj.WQ();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.bw(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region UserId Property
    #region AccessMethods
    [Description("UserId for authentication with the NetConnect Server .")]
    [DefaultValue("")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string UserId {
      get {
        try {
          return obj.WX();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.bc(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region XID Property
    #region AccessMethods
    [Description("TransactionId from a 3D Secure authentication.")]
    [DefaultValue("")]
    [Category("PTechECommerce")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string XID {
      get {
        try {
          return obj.WL();
        } catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
      set {
        try {
          obj.ba(value);
        }	catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }
    #endregion
    #endregion

    #region Other methods
    /// <summary>
    /// RTKCheck runs outside the try. Any exception it raises therefore reaches the caller as is,
    /// not rewrapped as SyneLioPtechecommerceException. The same holds for every action method
    /// below.
    /// </summary>
    public void AuthOnly() {
      this.RTKCheck();
      try {
        obj.Rh();
      } catch (calvirix.ru ex) {
        throw new SyneLioPtechecommerceException(ex);
      }
    }

    /// <summary>
    /// approvalCode is passed unchanged to obj.um after the license check.
    /// </summary>
    public void Capture(string approvalCode) {
      this.RTKCheck();
      try {
        obj.um(approvalCode);
      } catch (calvirix.ru ex) {
        throw new SyneLioPtechecommerceException(ex);
      }
    }

    /// <summary>
    /// Four exact, case-sensitive keys are answered locally, without obj or the license check:
    /// NodeID, BuildInfo, MajorVersion and LicenseInfo. So "nodeid" falls through to obj. Every
    /// other string passes RTKCheck and then goes to obj.j, whose result is returned. A null string
    /// skips the special test below and is passed on to obj.j.
    /// </summary>
    public string Config(string configurationString) {
      if (configurationString == "NodeID")
        return calvirix.tW.n();
      else if (configurationString == "BuildInfo")
        return "16.0.8479";
      else if (configurationString == "MajorVersion")
        return "16";
      else if (configurationString == "LicenseInfo")
        return calvirix.nt.F(52, typeof(Ptechecommerce), this.rtk, "");
      else {
        // The test ignores leading whitespace and case, but needs an '=' after position 0 of the
        // untrimmed string. Example: "  usefipscompliantapi=true" is trimmed to start with the
        // key, IndexOf('=') returns 22, and calvirix.nt.U(rtk) runs before RTKCheck.
        // "UseFIPSCompliantAPI" without '=' skips that call.
        if (configurationString != null && configurationString.TrimStart(Array.Empty<char>()).StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0)
          calvirix.nt.U(this.rtk);
        this.RTKCheck();
        try {
          return obj.j(configurationString);
        }
        catch (calvirix.ru ex) {
          throw new SyneLioPtechecommerceException(ex);
        }
      }
    }

    /// <summary>
    /// Forwards to obj.RZ after the license check.
    /// </summary>
    public void Credit() {
      this.RTKCheck();
      try {
        obj.RZ();
      } catch (calvirix.ru ex) {
        throw new SyneLioPtechecommerceException(ex);
      }
    }

    /// <summary>
    /// Returns obj.QW()'s string unchanged.
    /// </summary>
    public string GetDetailAggregate() {
      this.RTKCheck();
      try {
        return obj.QW();
      } catch (calvirix.ru ex) {
        throw new SyneLioPtechecommerceException(ex);
      }
    }

    /// <summary>
    /// Interrupt also goes through RTKCheck. Once the first check has passed, this is only a flag
    /// test.
    /// </summary>
    public void Interrupt() {
      this.RTKCheck();
      try {
        obj.j();
      } catch (calvirix.ru ex) {
        throw new SyneLioPtechecommerceException(ex);
      }
    }

    /// <summary>
    /// Calls the no-argument obj.z() overload. The properties seeded in the constructor are not
    /// re-applied here.
    /// </summary>
    public void Reset() {
      this.RTKCheck();
      try {
        obj.z();
      } catch (calvirix.ru ex) {
        throw new SyneLioPtechecommerceException(ex);
      }
    }

    public void Sale() {
      this.RTKCheck();
      try {
        obj.Rb();
      } catch (calvirix.ru ex) {
        throw new SyneLioPtechecommerceException(ex);
      }
    }

    /// <summary>
    /// Both retrieval numbers go unchanged to obj.k(string, string).
    /// </summary>
    public void VoidTransaction(string retrievalNumberToVoid, string lastRetrievalNumber) {
      this.RTKCheck();
      try {
        obj.k(retrievalNumberToVoid, lastRetrievalNumber);
      } catch (calvirix.ru ex) {
        throw new SyneLioPtechecommerceException(ex);
      }
    }
    #endregion
    #endregion
    #region Default Constructor
    /// <summary>
    /// Static key for LicenseManager.LockContext and UnlockContext, shared by all instances. Unlock
    /// therefore always uses the same object that Lock used.
    /// </summary>
    private static readonly object licenseManagerLock = new object();
    private static object httpCtx = null;

    /// <summary>
    /// The three shorter constructors all chain to the (IContainer, string) constructor below,
    /// passing null for whatever they omit.
    /// </summary>
    public Ptechecommerce() : this((IContainer) null, null) {
    }

    public Ptechecommerce(string rtk) : this((IContainer) null, rtk) {
    }

    public Ptechecommerce(IContainer container) : this(container, null) {
    }

    /// <summary>
    /// Becomes true only after calvirix.nt.l returns in RTKCheck. Later calls skip the check, even
    /// if RuntimeLicense is changed afterwards.
    /// </summary>
    private bool rtk_pass = false;

    /// <summary>
    /// Adds this to the container, if one is given, then creates syncObj and obj and seeds obj. A
    /// calvirix.ru thrown during seeding is swallowed, so construction carries on. Licensing then
    /// takes one of three paths. An explicit rtk is stored and checked at once. A non-null
    /// GetHttpContext() at runtime runs validation under a temporary context and ignores its
    /// failure. Otherwise LicenseManager.Validate runs and its License is kept in lob.
    /// </summary>
    public Ptechecommerce(IContainer container, string rtk) {
      if (container != null)
        container.Add((IComponent) this);
      try {
        // syncObj must exist before obj, because it is passed into the Wyv constructor.
        syncObj = new object();
        obj = new calvirix.Wyv(this, syncObj);
        ((rP)obj).V("SyneLio");
        ((rP)obj).E("8479");
        // Each call uses the setter behind one public property (bs for CAVV, i for ClientNumber, g
        // for CustomerAddress and so on). Every such property therefore has a known value before
        // the caller first reads it.
        obj.bs("");
        obj.i("");
        obj.g("");
        obj.w("");
        obj.p(0);
        obj.V("7");
        obj.Z(0);
        obj.Sj(2);
        obj.bb("");
        obj.bu("");
        obj.bF("");
        obj.n(false);
        obj.Sm("");
        obj.bX(0);
        obj.bi("https://netconnect1.chasepaymentech.com/NetConnect/controller");
        obj.vF(0);
        obj.by("");
        obj.br("");
        obj.z(60);
        obj.bw("");
        obj.bc("");
        obj.ba("");
      }
      catch(calvirix.ru e) {
      }
      // Any non-null key, even an empty one, takes this path. The check runs immediately, so an
      // exception from it surfaces from the constructor.
      if (rtk != null) {
        this.rtk = rtk;
        RTKCheck();
      }
      else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
        // Locking on typeof(LicenseManager) keeps two instances built at the same time from
        // interleaving their swaps of the shared CurrentContext.
        lock (typeof(LicenseManager)) {
          LicenseContext licenseContext = LicenseManager.CurrentContext;
          try {
            // The replacement context applies only to this Validate call. LockContext stops other
            // code from changing CurrentContext until it is unlocked.
            LicenseManager.CurrentContext = new calvirix.nb();
            LicenseManager.LockContext(licenseManagerLock);
            LicenseManager.Validate(typeof(Ptechecommerce), this);
          }
          catch (Exception e) {
          }
          finally {
            // Unlocking must come before restoring, because assigning
            // LicenseManager.CurrentContext while it is locked throws InvalidOperationException.
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = licenseContext;
          }
        }
      }
      else {
        // LicenseManager.Validate throws LicenseException when no valid license is found, so on
        // that path the constructor fails and lob stays unset.
        lob = LicenseManager.Validate(typeof(Ptechecommerce), this);
      }
    }

    /// <summary>
    /// Returns httpCtx when it is non-null, otherwise GetHttpContextBase(). Any exception becomes
    /// null, which sends the constructor to its last path.
    /// </summary>
    private static object GetHttpContext() {
      try {
        return httpCtx ?? GetHttpContextBase();
      } catch { return null; }
    }

    private static object GetHttpContextBase() {
      return null;
    }

    #endregion
    #region 'About' methods

    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue(@"Nimbus Commerce SDK 2016 - www.nimbus-sdk.example")]
    [ParenthesizePropertyName(true)]
    [Editor("IxraRa.SyneLio.AboutPtechecommerceTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public string About {
      // The getter always returns the same fixed text. The setter discards whatever it is given.
      get { return "Nimbus Commerce SDK 2016 [Build 8479]"; }
      set { }
    }

    #endregion
    #region RTK
    [Description("Runtime license key (derived automatically from the development license).")]
    [Category("PTechECommerce")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public string RuntimeLicense {
      // A non-empty stored rtk is returned as is. Otherwise calvirix.nt.h is asked for one and the
      // result is cached in rtk. j is a required ref argument whose output is not used. If that
      // call throws or yields null, the getter returns "".
      get {
        if (rtk != null && rtk.Length > 0)
          return rtk;
        try {
          int j = 0;
          rtk = calvirix.nt.h(52, typeof(Ptechecommerce), ref j);
        }
        catch(Exception e) {
        }
        return rtk == null ? "" : rtk;
      }
      // Null and empty values are ignored, so they never clear a stored key. Only "-" clears it.
      // Example: after "-", the first test stores "-", the second sets rtk to null, and the next
      // get derives a key again.
      set {
        if (value != null && value.Length > 0) {
          rtk = value;
        }
        if (value == "-") rtk = null;
      }
    }

    /// <summary>
    /// Runs calvirix.nt.l at most once per instance on success. rtk_pass is set only after that
    /// call returns, so a throwing check is tried again on the next call.
    /// </summary>
    private void RTKCheck() {
      if (!rtk_pass) {
        calvirix.nt.l(52, typeof(Ptechecommerce), rtk);
        rtk_pass = true;
      }
    }
    #endregion

    #region Dispose method
    /// <summary>
    /// Releases the License kept by the constructor's last path and sets lob to null, so a repeated
    /// call skips it. Then it disposes the inner object.
    /// </summary>
    void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      if (obj != null)
        obj.Dispose();
    }

    /// <summary>
    /// The finally block makes base.Dispose run even when MyDispose throws, so the Component still
    /// completes its own disposal.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      }
      finally {
        base.Dispose(disposing);
      }
    }
    #endregion
  }
}
