/*
 * Provides a designer-visible component for a card transaction reversal request: it holds
 * merchant, card, original-transaction, server and SSL settings and exposes Config, Interrupt,
 * Reset and Reverse. Every property value lives in the inner Wnn object (obj), which the
 * constructor seeds with defaults before it runs one of three license paths. Properties read and
 * write obj and rethrow its ru errors as SyneLioPtechreversalException, and each public method
 * runs RTKCheck before it calls obj. The Fire methods build event args, then run subscribers
 * either directly or through InvokeEvent on the InvokeThrough context, and send handler failures
 * to OnError and to obj. syncObj is given to obj when it is built and is also locked by
 * InvokeEvent.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

using calvirix;

namespace IxraRa.SyneLio
{
  /// <summary>
  /// The PTechReversal component reverses an existing sale or auth-only transaction.
  ///
  ///Syntax
  ///
  ///public class Ptechreversal : IxraRa::SyneLio::Component;
  /// </summary>

  [LicenseProvider(typeof(PtechreversalExtraValues))]
  [DefaultEvent("OnSSLStatus")]
  public class Ptechreversal : Component, WaZ, vi
  {
    #region Private Declarations
    /// <summary>
    /// Built once in the constructor and used by every property, event raiser and public method;
    /// this class keeps no separate copy of the property values.
    /// </summary>
    private Wnn obj;
    /// <summary>
    /// Passed to obj's constructor and locked by InvokeEvent for the whole time a handler is being
    /// marshaled to another context.
    /// </summary>
    private object syncObj;
    /// <summary>
    /// Runtime key: set by the key-taking constructor or the RuntimeLicense setter, or fetched and
    /// cached by the RuntimeLicense getter; it can stay null.
    /// </summary>
    private string rtk;
    private static readonly object licenseManagerLock = new object();
    /// <summary>
    /// Holds the license returned by LicenseManager.Validate on the default constructor path; it
    /// stays null on the other two paths and is released in MyDispose.
    /// </summary>
    private License lob;

    private static object httpCtx = null;
    /// <summary>
    /// Returns httpCtx when it is set, otherwise GetHttpContextBase's result; any exception gives
    /// null, and the constructor then treats that as no context.
    /// </summary>
    private static object GetHttpContext()
    {
      try
      {
        return httpCtx ?? GetHttpContextBase();
      }
      catch
      {
        return null;
      }
    }
    private static object GetHttpContextBase()
    {
      return null;
    }
    #endregion

    #region Event Handlers declarations
    
    public delegate void OnDataPacketInHandler(object sender, PtechreversalDataPacketInEventArgs e);
    
    public delegate void OnDataPacketOutHandler(object sender, PtechreversalDataPacketOutEventArgs e);
    
    public delegate void OnErrorHandler(object sender, PtechreversalErrorEventArgs e);
    
    public delegate void OnSSLServerAuthenticationHandler(object sender, PtechreversalSSLServerAuthenticationEventArgs e);
    
    public delegate void OnSSLStatusHandler(object sender, PtechreversalSSLStatusEventArgs e);

    #endregion

    #region Constructors
    /// <summary>
    /// Creates an instance (Ptechreversal).
    /// </summary>
    public Ptechreversal() : this(null, null)
    {
    }//Default Constructor
    public Ptechreversal(string rtk) : this((IContainer)null, rtk)
    {
    }
    /// <summary>
    /// Creates an instance of Ptechreversal with the given container.
    /// </summary>
    public Ptechreversal(IContainer container) : this(container, null)
    {
    }
    /// <summary>
    /// Set only after nt.l returns in RTKCheck, so the runtime key is checked at most once per
    /// instance unless that call throws.
    /// </summary>
    private bool rtk_pass = false;
    /// <summary>
    /// Every other constructor chains here, so default seeding and license handling run exactly
    /// once per instance.
    /// </summary>
    public Ptechreversal(IContainer container, string rtk)
    {
      // Adding the component to a container lets the container dispose it along with the
      // container's other components.
      if (container != null)
        container.Add(this);
      // Any ru thrown while defaults are seeded is swallowed, so the instance is still built and
      // license handling still runs; the seeding calls after the one that failed are skipped.
      try
      {
        // syncObj has to exist before obj, because obj is constructed with it.
        syncObj = new object();
        obj = new Wnn(this, syncObj);
        ((rP)obj).V("SyneLio");
        ((rP)obj).E("8479");
        // Each seeding call matches the call the related property setter makes, so obj starts with
        // the DefaultValue each attribute advertises: M(1) as in CardExpMonth, then Q CardExpYear,
        // T CardNumber, i ClientNumber, Sj IndustryType, bu MerchantNumber, u
        // OriginalTransactionAmount, w OriginalTransactionType, bF Password, bh PINCapability, Sm
        // POSRetrievalNumber, d ReversalReason and bX SequenceNumber.
        obj.M(1);
        obj.Q(0);
        obj.T("");
        obj.i("");
        obj.Sj(0);
        obj.bu("");
        obj.u("");
        obj.w(0);
        obj.bF("");
        obj.bh(0);
        obj.Sm("");
        obj.d(0);
        obj.bX(0);
        // Same call the Server setter makes; the string is identical to Server's DefaultValue.
        obj.bi("https://netconnect1.chasepaymentech.com/NetConnect/controller");
        // The remaining calls match the SSLProvider, TerminalNumber, Timeout (60) and UserId
        // setters.
        obj.vF(0);
        obj.br("");
        obj.z(60);
        obj.bc("");
      }
      catch (ru)
      {
      }
      //runtimeLicense handling ...
      if (rtk != null)
      {
        // A supplied key skips LicenseManager entirely: the key is stored and checked at once
        // through RTKCheck, and lob stays null.
        this.rtk = rtk;
        RTKCheck();
      }
      else if ((GetHttpContext() != null) && (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime))
      {
        // Locking the LicenseManager type object serializes this context swap with any other code
        // that locks the same object, including other instances of this class.
        lock (typeof(LicenseManager))
        {
          // The caller's context is saved so that the finally block can restore it even when
          // Validate throws.
          LicenseContext saveContext = LicenseManager.CurrentContext;
          try
          {
            // Validation runs under an nb context, and LockContext stops other code from replacing
            // CurrentContext until UnlockContext is called with the same lock object.
            LicenseManager.CurrentContext = new nb();
            LicenseManager.LockContext(licenseManagerLock);
            // The returned license is not kept and any exception is swallowed, so a failed
            // validation on this path does not stop construction.
            LicenseManager.Validate(typeof(Ptechreversal), this);
          }
          catch (Exception)
          {
          }
          finally
          {
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = saveContext;
          }
        }
      }
      else
      {
        // Default path: LicenseManager.Validate throws LicenseException when no valid license is
        // found, so construction fails; a successful result is kept in lob so it can be disposed
        // later.
        lob = LicenseManager.Validate(typeof(Ptechreversal), this);
      }

    }
    /// <summary>
    /// Information about the component.
    /// </summary>
    [Description("Information about the component. Click to visit the product web page.")]
    [ParenthesizePropertyName(true)]
    [Editor("IxraRa.SyneLio.AboutPtechreversalTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DefaultValue("Contoso SDK 2016 - www.contoso.example")]
    public string About
    {
      // Fixed text; the empty setter lets designer-serialized assignments load without changing
      // anything.
      get { return "Contoso SDK 2016 [Build 8479]"; }
      set { }
    }
    /// <summary>
    /// Get/set runtime license key for this class.
    /// </summary>
    [Category("PTechReversal")]
    [Description("Runtime license key (derived automatically from the development license).")]
    [DefaultValue("")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public string RuntimeLicense
    {
      get
      {
        // A non-empty stored key is returned as it is; otherwise a key is fetched from nt.h and
        // cached in rtk, so later reads skip that call.
        if ((rtk != null) && (rtk.Length > 0))
          return rtk;
        try
        {
          int c = 0;
          rtk = nt.h(59, typeof(Ptechreversal), ref c);
        }
        catch (Exception)
        {
        }
        // When nt.h throws or yields null, the caller gets an empty string and rtk stays null, so
        // the next read tries again.
        return rtk ?? "";
      }
      set
      {
        // Null and empty values are ignored. "-" has length 1, so it is first stored and then
        // cleared below, which makes the next get fetch a fresh key.
        if ((value != null) && (value.Length > 0))
          rtk = value;
        if (value == "-")
          rtk = null;
      }
    }
    /// <summary>
    /// Runs at the start of Config, Interrupt, Reset and Reverse and from the key-taking
    /// constructor; rtk can still be null here when no key was given.
    /// </summary>
    private void RTKCheck()
    {
      if (!rtk_pass)
      {
        nt.l(59, typeof(Ptechreversal), rtk);
        // The flag is set only after nt.l returns, so an exception leaves it false and the check
        // is repeated on the next call.
        rtk_pass = true;
      }
    }

    /// <summary>
    /// lob is disposed and then set to null, so a second Dispose skips it; obj keeps its reference
    /// and is disposed on every call.
    /// </summary>
    private void MyDispose()
    {
      if (lob != null)
      {
        lob.Dispose();
        lob = null;
      }

      if (obj != null)
        obj.Dispose();
    }//MyDispose
    /// <summary>
    /// Clean up resources
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // The finally block makes sure base.Dispose runs, which removes the component from its
      // container and raises Disposed, even when MyDispose throws.
      try
      {
        MyDispose();
      }
      finally
      {
        base.Dispose(disposing);
      }
    }
    #endregion

    #region Events
    /// <summary>
    /// Fired when receiving a data packet from the transaction server.
    /// </summary>
    [Description("Fired when receiving a data packet from the transaction server.")]
    public event OnDataPacketInHandler OnDataPacketIn;
    /// <summary>
    /// This event is fired when receiving a data packet from the transaction server.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketIn(byte[] dataPacket)
    {
      // No args object is built when there are no subscribers, so raising an unhandled event costs
      // only this null check.
      if (OnDataPacketIn != null)
      {
        PtechreversalDataPacketInEventArgs e = new PtechreversalDataPacketInEventArgs();
        {
          // Charset is read from obj at raise time, so each event's args reflect obj's setting at
          // that moment.
          e.Charset = ((rP)obj).Z();
          e._DataPacketB = dataPacket;
        };
        try
        {
          // Handlers are marshaled only when InvokeThrough is set and differs from the raising
          // thread's context; otherwise they run synchronously on the raising thread, so
          // InvokeEvent never posts to the context it is already running on and then waits for it.
          if (invoker != null & invoker != SynchronizationContext.Current)
          {
            InvokeEvent(OnDataPacketIn, e);
          }
          else
            OnDataPacketIn(this, e);
        }
        catch (Exception e2)
        {
          // Covers handler exceptions thrown directly and those rethrown by InvokeEvent from the
          // posted callback; each is wrapped with code -1 and the handler's message, reported
          // through OnError and then passed to obj.
          ru handlerError = new ru(e2, -1, "An unhandled error occurred in the DataPacketIn event handler: " + e2.Message);
          ReportEventError(handlerError);
          ((rP)obj).Q(handlerError);
        }
      }
    }//FireDataPacketIn
    /// <summary>
    /// Fired when sending a data packet to the transaction server.
    /// </summary>
    [Description("Fired when sending a data packet to the transaction server.")]
    public event OnDataPacketOutHandler OnDataPacketOut;
    /// <summary>
    /// This event is fired when sending a data packet to the transaction server.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireDataPacketOut(byte[] dataPacket)
    {
      if (OnDataPacketOut != null)
      {
        PtechreversalDataPacketOutEventArgs e = new PtechreversalDataPacketOutEventArgs();
        {
          e.Charset = ((rP)obj).Z();
          e._DataPacketB = dataPacket;
        };
        try
        {
          if (invoker != null & invoker != SynchronizationContext.Current)
          {
            InvokeEvent(OnDataPacketOut, e);
          }
          else
            OnDataPacketOut(this, e);
        }
        catch (Exception e2)
        {
          ru handlerError = new ru(e2, -1, "An unhandled error occurred in the DataPacketOut event handler: " + e2.Message);
          ReportEventError(handlerError);
          ((rP)obj).Q(handlerError);
        }
      }
    }//FireDataPacketOut
    /// <summary>
    /// Information about errors during data delivery.
    /// </summary>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    /// <summary>
    /// This event provides information about errors during data delivery.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description)
    {
      if (OnError != null)
      {
        PtechreversalErrorEventArgs e = new PtechreversalErrorEventArgs();
        {
          e.Charset = ((rP)obj).Z();
          e._ErrorCode = errorCode;
          e._Description = description;
        };
        try
        {
          if (invoker != null & invoker != SynchronizationContext.Current)
          {
            InvokeEvent(OnError, e);
          }
          else
            OnError(this, e);
        }
        catch (Exception e2)
        {
          // A failing Error handler is not sent through ReportEventError, which would call the
          // same OnError handlers again; the wrapped error only goes to obj.
          ru handlerError = new ru(e2, -1, "An unhandled error occurred in the Error event handler: " + e2.Message);
          ((rP)obj).Q(handlerError);
        }
      }
    }//FireError
    /// <summary>
    /// Fired after the server presents its certificate to the client.
    /// </summary>
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    /// <summary>
    /// This event is fired after the server presents its certificate to the client.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
    {
      if (OnSSLServerAuthentication != null)
      {
        PtechreversalSSLServerAuthenticationEventArgs e = new PtechreversalSSLServerAuthenticationEventArgs();
        {
          e.Charset = ((rP)obj).Z();
          e._CertEncodedB = certEncoded;
          e._CertSubject = certSubject;
          e._CertIssuer = certIssuer;
          e._Status = status;
          // accept must be non-null and hold at least one element: slot 0 carries the current
          // decision in, and handlers change it through e.Accept.
          e._Accept = accept[0];
        };
        try
        {
          if (invoker != null & invoker != SynchronizationContext.Current)
          {
            InvokeEvent(OnSSLServerAuthentication, e);
          }
          else
            OnSSLServerAuthentication(this, e);
        }
        catch (Exception e2)
        {
          ru handlerError = new ru(e2, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + e2.Message);
          ReportEventError(handlerError);
          ((rP)obj).Q(handlerError);
        }
        // The value is copied back even when a handler threw, so accept[0] holds what the handler
        // last set; for example, false in and set to true by the handler gives true out.
        accept[0] = e._Accept;
      }
    }//FireSSLServerAuthentication
    /// <summary>
    /// Shows the progress of the secure connection.
    /// </summary>
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;
    /// <summary>
    /// This event is fired to indicate changes in the state of the secure connection.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message)
    {
      if (OnSSLStatus != null)
      {
        PtechreversalSSLStatusEventArgs e = new PtechreversalSSLStatusEventArgs();
        {
          e.Charset = ((rP)obj).Z();
          e._Message = message;
        };
        try
        {
          if (invoker != null & invoker != SynchronizationContext.Current)
          {
            InvokeEvent(OnSSLStatus, e);
          }
          else
            OnSSLStatus(this, e);
        }
        catch (Exception e2)
        {
          ru handlerError = new ru(e2, -1, "An unhandled error occurred in the SSLStatus event handler: " + e2.Message);
          ReportEventError(handlerError);
          ((rP)obj).Q(handlerError);
        }
      }
    }//FireSSLStatus
    /// <summary>
    /// Report an error in an event handler by firing the Error event.
    /// </summary>
    private void ReportEventError(ru ce)
    {
      // Raises OnError directly on the current thread, taking the code and description from the
      // wrapped error; Charset is not set and InvokeThrough is not used.
      if (OnError != null)
      {
        PtechreversalErrorEventArgs e = new PtechreversalErrorEventArgs();
        e._ErrorCode = ce.u();
        e._Description = ce.F();
        OnError(this, e);
      }
    }

    /// <summary>
    /// When null, every event handler runs on whichever thread raises the event.
    /// </summary>
    [DefaultValue(null)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    [Browsable(true)]
    public SynchronizationContext InvokeThrough
    {
      get { return invoker; }
      set { invoker = value; }
    }

    private SynchronizationContext invoker;
    private void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
    {
      // Holding syncObj for the whole round trip means this instance marshals only one event at a
      // time.
      lock (syncObj)
      {
        bool complete = false;
        Exception error = null;
        // Post is asynchronous, so the loop below waits for the callback to finish; this way the
        // raiser sees any changes handlers made to the args, such as SSLServerAuthentication's
        // Accept, before it continues.
        invoker.Post(state =>
        {
          try
          {
            onEventDelegate.DynamicInvoke(this, onEventArgs);
          }
          catch (Exception ex)
          {
            // DynamicInvoke wraps handler exceptions in TargetInvocationException; the inner
            // exception is kept so the Fire method's error text shows the handler's own message.
            error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
          }
          finally
          {
            complete = true;
          }
        }, null);

        // Calls rL.L with syncObj and 10 on each pass until the callback sets complete; if the
        // context never runs the posted callback, this loop keeps waiting.
        while (!complete)
        {
          rL.L(syncObj, 10);
        }
        // The handler's exception is rethrown on the raising thread, where the calling Fire
        // method's catch wraps and reports it.
        if (error != null) throw error;
      }
    }

    #endregion

    #region Public Properties

    [Browsable(false)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object SyncRoot
    {
      // Both accessors go straight to obj, so the value lives only in the inner object.
      get { return ((rP)obj).R(); }
      set { obj.I(value); }
    }
    
    /// <summary>
    /// Expiration month of the credit card specified by CardNumber .
    /// </summary>
    [Category("PTechReversal")]
    [Description("Expiration month of the credit card specified by CardNumber .")]
    [Browsable(true)]
    [DefaultValue(1)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int CardExpMonth
    {
      // Each property getter and setter turns the inner object's ru error into
      // SyneLioPtechreversalException, so callers only see the public exception type.
      get
      {
        try
        {
          // The getter calls E, while the setter calls M(int); the parameterless M() backs
          // CardExpYear instead, so watch these overloads when editing.
          return obj.E();
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          obj.M(value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//CardExpMonth

    /// <summary>
    /// Expiration year of the credit card specified by CardNumber .
    /// </summary>
    [Category("PTechReversal")]
    [Description("Expiration year of the credit card specified by CardNumber .")]
    [Browsable(true)]
    [DefaultValue(0)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int CardExpYear
    {
      get
      {
        try
        {
          // This is the parameterless M; the one-argument M is what the CardExpMonth setter calls.
          return obj.M();
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          obj.Q(value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//CardExpYear

    /// <summary>
    /// Credit card used in the transaction that is now being reversed.
    /// </summary>
    [Category("PTechReversal")]
    [Description("Credit card used in the transaction that is now being reversed.")]
    [Browsable(true)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string CardNumber
    {
      get
      {
        try
        {
          return obj.g();
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          obj.T(value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//CardNumber

    /// <summary>
    /// Merchant configuration property, assigned by Paymentech.
    /// </summary>
    [Category("PTechReversal")]
    [Description("Merchant configuration property, assigned by Paymentech.")]
    [Browsable(true)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string ClientNumber
    {
      get
      {
        try
        {
          return obj.k();
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          obj.i(value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//ClientNumber

    /// <summary>
    /// Determines the merchant's industry type.
    /// </summary>
    [Category("PTechReversal")]
    [Description("Determines the merchant's industry type.")]
    [Browsable(true)]
    [DefaultValue(PtechreversalIndustryTypes.pitRetail)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public PtechreversalIndustryTypes IndustryType
    {
      get
      {
        try
        {
          // The int from obj is cast without a range check, so a value outside the enum comes back
          // as an unnamed enum value rather than an error.
          return (PtechreversalIndustryTypes)(obj.u());
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          // (int)value passes any enum value, named or not, to obj; this layer does not check it.
          obj.Sj((int)value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//IndustryType

    /// <summary>
    /// A unique number used to identify the merchant, assigned by Paymentech.
    /// </summary>
    [Category("PTechReversal")]
    [Description("A unique number used to identify the merchant, assigned by Paymentech.")]
    [Browsable(true)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string MerchantNumber
    {
      get
      {
        try
        {
          return obj.V();
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          obj.bu(value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//MerchantNumber

    /// <summary>
    /// Transaction amount sent in the original sale or auth-only transaction.
    /// </summary>
    [Category("PTechReversal")]
    [Description("Transaction amount sent in the original sale or auth-only transaction.")]
    [Browsable(true)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string OriginalTransactionAmount
    {
      get
      {
        try
        {
          return obj.n();
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          obj.u(value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//OriginalTransactionAmount

    /// <summary>
    /// Indicates whether the original transaction was an auth-only or a sale.
    /// </summary>
    [Category("PTechReversal")]
    [Description("Indicates whether the original transaction was an auth-only or a sale.")]
    [Browsable(true)]
    [DefaultValue(PtechreversalOriginalTransactionTypes.ottSale)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public PtechreversalOriginalTransactionTypes OriginalTransactionType
    {
      get
      {
        try
        {
          return (PtechreversalOriginalTransactionTypes)(obj.C());
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          obj.w((int)value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//OriginalTransactionType

    /// <summary>
    /// Password for authentication with the NetConnect Server .
    /// </summary>
    [Category("PTechReversal")]
    [Description("Password for authentication with the NetConnect Server .")]
    [Browsable(true)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Password
    {
      get
      {
        try
        {
          // Read through obj cast to WyZ, while the setter calls bF on obj directly.
          return ((WyZ)obj).g();
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          obj.bF(value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//Password

    /// <summary>
    /// Indicates if the terminal device supports a PIN pad.
    /// </summary>
    [Category("PTechReversal")]
    [Description("Indicates if the terminal device supports a PIN pad.")]
    [Browsable(true)]
    [DefaultValue(PtechreversalPINCapabilities.ppUnknown)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public PtechreversalPINCapabilities PINCapability
    {
      get
      {
        try
        {
          // Read through the WyZ cast like Password and cast to the enum without a range check.
          return (PtechreversalPINCapabilities)(((WyZ)obj).h());
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          obj.bh((int)value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//PINCapability

    /// <summary>
    /// Merchant-generated reference number from the original transaction.
    /// </summary>
    [Category("PTechReversal")]
    [Description("Merchant-generated reference number from the original transaction.")]
    [Browsable(true)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string POSRetrievalNumber
    {
      get
      {
        try
        {
          return obj.Sq();
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          obj.Sm(value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//POSRetrievalNumber
    
    /// <summary>
    /// This property includes a set of properties related to proxy access.
    /// </summary>
    [Category("PTechReversal")]
    [Description("This property includes a set of properties related to proxy access.")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Proxy Proxy
    {
      get
      {
        try
        {
          tC val = obj.oJ();
          // A new Proxy wrapper is created on every read, so two reads return distinct objects;
          // null is returned when obj returns none.
          return (val != null) ? new Proxy(val) : null;
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          // A null value is passed to obj as null; otherwise the wrapper's unwrapped inner object
          // is passed.
          obj.hm(value != null ? value.Unwrap() : null);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }
    /// <summary>
    /// Follows the designer ShouldSerialize convention, so Proxy is written only when it is
    /// non-null; the check reads the property and therefore calls obj.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy()
    {
      return (this.Proxy != null);
    }
    

    /// <summary>
    /// Contains the response to an authorization.
    /// </summary>
    [Category("PTechReversal")]
    [Description("Contains the response to an authorization.")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [ReadOnly(true)]
    public PTechChargeResponse Response
    {
      get
      {
        try
        {
          WyP val = obj.h();
          // Each read wraps obj's current response afresh; null when obj returns none.
          return (val != null) ? new PTechChargeResponse(val) : null;
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }
    /// <summary>
    /// Response is output only, so the designer never serializes it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeResponse()
    {
      return false;
    }
    

    /// <summary>
    /// Reason the transaction is being reversed.
    /// </summary>
    [Category("PTechReversal")]
    [Description("Reason the transaction is being reversed.")]
    [Browsable(true)]
    [DefaultValue(PtechreversalReversalReasons.rrNotSet)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public PtechreversalReversalReasons ReversalReason
    {
      get
      {
        try
        {
          // Getter R and setter d are a pair; the constructor seeds 0 through d.
          return (PtechreversalReversalReasons)(obj.R());
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          obj.d((int)value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//ReversalReason

    /// <summary>
    /// Sequence number of the transaction.
    /// </summary>
    [Category("PTechReversal")]
    [Description("Sequence number of the transaction.")]
    [Browsable(true)]
    [DefaultValue(0)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int SequenceNumber
    {
      get
      {
        try
        {
          return obj.Z();
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          obj.bX(value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//SequenceNumber

    /// <summary>
    /// The URL for the PaymenTech NetConnect server.
    /// </summary>
    [Category("PTechReversal")]
    [Description("The URL for the PaymenTech NetConnect server.")]
    [Browsable(true)]
    [DefaultValue("https://netconnect1.chasepaymentech.com/NetConnect/controller")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Server
    {
      get
      {
        try
        {
          return obj.Wk();
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          // The constructor seeds the same string that the DefaultValue attribute shows.
          obj.bi(value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//Server

    /// <summary>
    /// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
    /// </summary>
    [Category("PTechReversal")]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    [Browsable(true)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLAcceptServerCert
    {
      get
      {
        try
        {
          mX val = obj.Ce();
          // Wrapped on each read like Proxy; null when obj returns none.
          return (val != null) ? new Certificate(val) : null;
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          // Null is passed through as null; otherwise the unwrapped certificate object goes to
          // obj.
          obj.vB(value != null ? value.Unwrap() : null);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//SSLAcceptServerCert
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert()
    {
      // Serialized only when a certificate is set, so the designer writes nothing when it is null.
      return (SSLAcceptServerCert != null);
    }
    

    /// <summary>
    /// The certificate to be used during SSL negotiation.
    /// </summary>
    [Category("PTechReversal")]
    [Description("The certificate to be used during SSL negotiation.")]
    [Browsable(true)]
    [Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public Certificate SSLCert
    {
      get
      {
        try
        {
          mX val = obj.CI();
          return (val != null) ? new Certificate(val) : null;
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          obj.vM(value != null ? value.Unwrap() : null);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//SSLCert
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert()
    {
      // Serialized only when a client certificate is set.
      return (SSLCert != null);
    }
    

    /// <summary>
    /// This specifies the SSL/TLS implementation to use.
    /// </summary>
    [Category("PTechReversal")]
    [Description("This specifies the SSL/TLS implementation to use.")]
    [Browsable(true)]
    [DefaultValue(PtechreversalSSLProviders.sslpAutomatic)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public PtechreversalSSLProviders SSLProvider
    {
      get
      {
        try
        {
          return (PtechreversalSSLProviders)(obj.CJ());
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          obj.vF((int)value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//SSLProvider

    /// <summary>
    /// The server certificate for the last established connection.
    /// </summary>
    [Category("PTechReversal")]
    [Description("The server certificate for the last established connection.")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [ReadOnly(true)]
    public Certificate SSLServerCert
    {
      get
      {
        try
        {
          mX val = obj.CU();
          // Read-only result of the last connection; a fresh wrapper on each read, or null when
          // obj returns none.
          return (val != null) ? new Certificate(val) : null;
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert()
    {
      // This certificate is per-connection output, so it is never serialized.
      return false;
    }
    

    /// <summary>
    /// Terminal number assigned by Paymentech.
    /// </summary>
    [Category("PTechReversal")]
    [Description("Terminal number assigned by Paymentech.")]
    [Browsable(true)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TerminalNumber
    {
      get
      {
        try
        {
          return obj.WR();
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          obj.br(value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//TerminalNumber

    /// <summary>
    /// A timeout for the component.
    /// </summary>
    [Category("PTechReversal")]
    [Description("A timeout for the component.")]
    [Browsable(true)]
    [DefaultValue(60)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int Timeout
    {
      get
      {
        try
        {
          // The getter calls B and the setter calls z(int); the parameterless z() is what Reset
          // calls, so keep these overloads apart.
          return obj.B();
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          // The constructor seeds 60 through this same call.
          obj.z(value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//Timeout

    /// <summary>
    /// UserId for authentication with the NetConnect Server .
    /// </summary>
    [Category("PTechReversal")]
    [Description("UserId for authentication with the NetConnect Server .")]
    [Browsable(true)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string UserId
    {
      get
      {
        try
        {
          return obj.WX();
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
      set
      {
        try
        {
          obj.bc(value);
        }
        catch (ru i)
        {
          throw new SyneLioPtechreversalException(i);
        }
      }
    }//UserId

    
    #endregion Public Properties

    #region Public Methods
    
    public string Config(string configurationString)
    {
      // These four keys are answered locally, by exact case-sensitive match, before RTKCheck and
      // without calling obj; for example, "BuildInfo" returns the build string, while "buildinfo"
      // falls through to obj.j.
      if (configurationString == "NodeID") return tW.n(); else if (configurationString == "BuildInfo") return "16.0.8479"; else if (configurationString == "MajorVersion") return "16"; else if (configurationString == "LicenseInfo") return nt.F(59, typeof(Ptechreversal), rtk, "");
      // A UseFIPSCompliantAPI setting (matched case-insensitively after leading whitespace, with
      // an '=' past the first character) calls nt.U with rtk and is then passed to obj as well; "
      // usefipscompliantapi=true" matches, but "UseFIPSCompliantAPI" with no '=' does not.
      if ((configurationString != null) && (configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && (configurationString.IndexOf('=') > 0)))
      {
        nt.U(rtk);
      }
      // Every other key, including null, goes through the runtime key check and then to obj.j.
      RTKCheck();
      try
      {
        return obj.j(configurationString);
      }
      catch (ru i)
      {
        throw new SyneLioPtechreversalException(i);
      }
    }//Config Method
    
    public void Interrupt()
    {
      RTKCheck();
      try
      {
        // This is the parameterless j; Config calls the one-argument j.
        obj.j();
      }
      catch (ru i)
      {
        throw new SyneLioPtechreversalException(i);
      }
    }//Interrupt Method
    
    public void Reset()
    {
      RTKCheck();
      try
      {
        // This is the parameterless z; the one-argument z is the Timeout setter.
        obj.z();
      }
      catch (ru i)
      {
        throw new SyneLioPtechreversalException(i);
      }
    }//Reset Method
    
    /// <summary>
    /// Sends the reversal using the current property values. Results are read from Response
    /// afterwards. Errors come out as SyneLioPtechreversalException.
    /// </summary>
    public void Reverse()
    {
      RTKCheck();
      try
      {
        // No property is checked in this method before obj.Y runs, so every value the request
        // needs has to be set beforehand.
        obj.Y();
      }
      catch (ru i)
      {
        throw new SyneLioPtechreversalException(i);
      }
    }//Reverse Method
    
    #endregion Public Methods

  }//Ptechreversal
  
}//IxraRa.SyneLio namespace
