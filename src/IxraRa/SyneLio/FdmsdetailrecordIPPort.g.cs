using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using calvirix;

namespace IxraRa.SyneLio {
  public partial class Fdmsdetailrecord : calvirix.WKr  {
    private Zt obj;
    private object syncObj;
    private String rtk;
    private System.ComponentModel.License lob;
    
    // 'Construct a new Fdmsdetailrecord, tying it into the component container
    // if supplied.
    public Fdmsdetailrecord() : this(null, null) { }
    
    // In the case the user wants to supply an RTK explicitly, we allow them to
    // do so in a new constructor
    public Fdmsdetailrecord(string rtk) : this(null, rtk) { }

    // We also allow the IContainer to be null.
    private bool rtk_pass = false;
    public Fdmsdetailrecord(IContainer container) : this(container, null) { }
    public Fdmsdetailrecord(IContainer container, string rtk) {
      if( container != null ) container.Add( this );
      
      try {
        syncObj = new object();
        obj = new Zt(this, syncObj);
        obj.V("SyneLio");
        ((rP)obj).E("8479");
        // Initialize every single property.
        obj.u("0");
        
        obj.k(0);
        
        obj.YY(1);
        
        obj.YH(2000);
        
        obj.Yo("");
        
        obj.Y("");
        
        obj.YE("");
        
        obj.Yr("");
        
        obj.V(0);
        
        obj.C("");
        
        obj.M("");
        
        obj.J(1);
        
        obj.n(0);
        
        obj.YL(0);
        
        obj.o("");
        
        obj.T("");
        
        obj.p("0");
        
        obj.E("");
        
        obj.YX("");
        
        obj.s("0");
        
        obj.Yk("");
        
        obj.w("010100");
        
        obj.Q("000000000000000");
        
        obj.Yu("000000");
        
        obj.Ya(0);
        
        obj.F("");
        
      }
      catch( calvirix.ru ) { }
	  // In the case where the user supplied a runtime licence key,
	  // we treat it in a special way.
    if( rtk != null ) {
        this.rtk = rtk;
        RTKCheck();
      }
      else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
        lock (typeof (LicenseManager)) {
          LicenseContext currentContext = LicenseManager.CurrentContext;
          try {
            LicenseManager.CurrentContext = new calvirix.nb();
            LicenseManager.LockContext(licenseManagerLock);
            LicenseManager.Validate(typeof (Fdmsdetailrecord), this); 
          }
          catch (System.Exception) {
          }
          finally {
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = currentContext;
          }
        }
      } else {
        // Otherwise validate using the static Validate method.
        lob = LicenseManager.Validate( typeof(Fdmsdetailrecord), this );
      }
    }
    
    [Editor("IxraRa.SyneLio.AboutFdmsdetailrecordTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	[Description("Information about the component. Click to visit the product web page.")]
    [ParenthesizePropertyName(true)]
    [DefaultValue( "Brightledger SDK 2016 - www.brightledger.example" )]
    public string About {
      get { return "Brightledger SDK 2016 [Build 8479]"; }
      set { }
    }
    
  
    
    // The runtime license is special in as far as the build tools don't convert the RTK into 
    // code.  We serialize it because the user may have set themselves.
    [Browsable( false )]
    [DefaultValue( "" )]
    [Category( "FDMSDetailRecord" )]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description( "Runtime license key (derived automatically from the development license)." )]
    public string RuntimeLicense {
      get { 
        if( rtk != null && rtk.Length > 0 ) return rtk;
        else {
          try {
            int i = 0;
            rtk = calvirix.nt.h( 12, typeof(Fdmsdetailrecord), ref i );
          } catch( Exception ) { }
          
          if( rtk == null ) return "";
          else              return rtk;
        }
      }
      set { 
        if( value != null && value.Length > 0 ) {          
          rtk = value;
        }
        if( value == "-" ) rtk = null;
      }
    }
    private void RTKCheck() {
      if( !rtk_pass ) {
        calvirix.nt.l( 12, typeof(Fdmsdetailrecord), rtk );
        rtk_pass = true;
      }
    }
    
    // 'Dispose ourselves.
    private void MyDispose() {
      if( lob != null ) { lob.Dispose(); lob = null; }
      if( obj != null ) obj.Dispose();
    }
    
    protected override void Dispose( bool disposing ) {
      try{ MyDispose(); } finally{ base.Dispose( disposing ); }
    }
    
    // Here we setup the event handlers -- we only have Error.
    public delegate void OnErrorHandler( object sender, FdmsdetailrecordErrorEventArgs e );
    
    private OnErrorHandler aac;
    [Description( "Information about errors during data delivery." )]
    public event OnErrorHandler OnError {
      add {
        OnErrorHandler x = aac;
        OnErrorHandler a;
        do {
          a = x;
          OnErrorHandler c = (OnErrorHandler)Delegate.Combine( a, value );
          x = Interlocked.CompareExchange( ref aac, c, a );
        } while ( (object)x != (object)a );
      }    
      remove {
        OnErrorHandler x = aac;
        OnErrorHandler a;
        do {
          a = x;
          OnErrorHandler c = (OnErrorHandler)Delegate.Remove( a, value );
          x = Interlocked.CompareExchange( ref aac, c, a );
        } while ( (object)x != (object)a ) ;
      }    
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError( int errorCode, string description ) {
      if( aac != null ) { 
        FdmsdetailrecordErrorEventArgs e = new FdmsdetailrecordErrorEventArgs();
        e.Charset = ((rP)obj).Z();
e._ErrorCode = errorCode;
e._Description = description;
        try {

          if ( invoker != null & invoker != SynchronizationContext.Current ) {
            InvokeEvent(aac, e);
          } else aac( this, e );
        } catch ( Exception ex ) {
          calvirix.ru err = new calvirix.ru( ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message );
          ((rP)obj).Q(err);
        }
      }
    }

    private void ReportEventError( calvirix.ru ce ) {
      if( aac != null ) { 
        FdmsdetailrecordErrorEventArgs e = new FdmsdetailrecordErrorEventArgs();
        e._ErrorCode = ce.u();
e._Description = ce.F();
        aac( this, e ); 
      }    
    }
    
  
    
    // This method calls the actual Delegate of a function.  This allows us to marshal
    // events back to the UI thread, which is a common request of applications
    // that spawn multiple worker threads.
    
    
    private SynchronizationContext invoker;
    [Browsable( true ), DefaultValue( null )]
    [Description( "If set to a valid Control, all event calls are synchronized through it." )]
    public SynchronizationContext InvokeThrough {
      get { return invoker; }
      set { invoker = value; }
    }

    private void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
    {
        lock (syncObj) {
            bool finished = false; // keep track of when invoking of a delegate is finished
            Exception error = null;

            invoker.Post(obj =>
                {
                    try {
                        onEventDelegate.DynamicInvoke(this, onEventArgs);
                    } catch(Exception ex) {
                        error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                    } finally {
                        finished = true;
                    }
                }, null);
            while(!finished)
                rL.L(syncObj,10);
            if(error != null) throw error;
        }
    }
    
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot { get { return ((rP)obj).R(); } set { obj.I(value); } }
  }
}
