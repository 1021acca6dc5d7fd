using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using calvirix;
namespace IxraRa.SyneLio
{
	/// <summary>
	/// License provider for the Tsyshealthcare component.
	/// </summary>
	internal sealed class TsyshealthcareExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) 
		{
			#region customcode

			nm lic = null; 

			if (context == null) return null;
			// First: try to obtain a license key from a RuntimeLicense attribute (serialized design-time or assigned).
			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				String key = null;
				try
				{
					// A SecurityException here is treated as no saved key, and the lookup falls
					// through to the helper below.
					key = context.GetSavedLicenseKey(type, null);
				}
				catch (System.Security.SecurityException) {/* possibly not given REFLECTIONPERMISSION .. ignore */}
	
				if (key != null) 
				{    
					// The key is appended with a terminating NUL and encoded with the platform
					// default encoding before it is handed to nm. The same key is also pushed into
					// the instance's RuntimeLicense.
					lic = new nm(System.Text.Encoding.Default.GetBytes(key + "\0")); /*nmLicense*/
					((IxraRa.SyneLio.Tsyshealthcare)instance).RuntimeLicense = key;
				}
				if (lic != null) return lic;
			}
	      
			// Second: try to get a license key from the licensing helper.
			if (lic == null) // no RuntimeLicense attribute given at design
			{ 
				String wk = null;
				int wcd = 0;
				try
				{ wk = nt.h(66,type,ref wcd); }// possibly: no write access to registry etc. .. ignore
				catch (Exception) {/* show not-sited watermark in DemoMode instead*/}
				// A key found through the helper is only saved into the context. This call still
				// returns the nm(null) license below rather than one built from that key.
				if (wk != null) context.SetSavedLicenseKey(type, wk);
			}
			// Third/last (DemoMode) - generate a not-sited watermark, instead of a usable object.
			return new nm(null);
			#endregion
		}
	}
	
	/// <summary>
	/// Details of the SyneLioTsyslevel2 Error event.
	/// </summary>
	public class Tsyslevel2ErrorEventArgs : EventArgs
	{ 
		internal String Charset = null;
		internal int _ErrorCode = 0;
		internal String _Description = null;
		/// <summary>
		///  the error code reported
		/// </summary>
		public int ErrorCode { get { return _ErrorCode; } }
		
		/// <summary>
		///  the error description reported
		/// </summary>
		public String Description { get { return _Description; } }
	}
}
namespace IxraRa.SyneLio
{
	/// <summary>The .NET SyneLioTsyslevel2 component.</summary>
	/// <remarks><para>This component allows users to create Level II and Level III addendums for card transactions.</para></remarks>
	[DefaultEvent("OnError")]
	[LicenseProvider(typeof(Tsyslevel2ExtraValues))]
	public class Tsyslevel2 : System.ComponentModel.Component, WEq
	{
		WFC obj ;
		private string rtk;
		private License lob;
		private static readonly Object licenseManagerLock = new Object();
		private static Object httpCtx = null;
		private static Object GetHttpContext() 
		{ try { return httpCtx??GetHttpContextBase(); } catch { return null; }}
		private static Object GetHttpContextBase() {return null;}
		
		/// <summary>The constructor prepares a newly created SyneLioTsyslevel2 instance</summary>
		public Tsyslevel2() 
		: this(null,null){ }
		
		/// <summary>The constructor prepares a newly created SyneLioTsyslevel2 instance</summary>
		public Tsyslevel2(string  rtk)
		: this(null,rtk) { }
		
		/// <summary>The constructor prepares a newly created SyneLioTsyslevel2 instance</summary>
		public Tsyslevel2(System.ComponentModel.IContainer  container) : this(container ,null){ }

		private	bool rtk_pass = false;
		/// <summary>The constructor prepares a newly created SyneLioTsyslevel2 instance</summary>
		public Tsyslevel2(System.ComponentModel.IContainer  container,String  rtk) 
		{
			if (container!=null) container.Add(this);
			
			// The defaults are written in this order after the inner object is created. A ru
			// thrown during setup is swallowed, so the constructor still continues on to license
			// validation.
			try{
				// syncObj must exist before WFC is constructed, because the same object is handed
				// to WFC and is later locked in InvokeEvent.
				syncObj = new Object();
				obj =  new WFC(this,syncObj);
				obj.V("SyneLio"); //product name			
				obj.E("8479"); //build
				obj.J(""); //coChargeDescriptor
				obj.L(""); //chargeDescriptor
				obj.i(""); //salesTax
				obj.p(""); //shippedToZip
				obj.Y(""); //supplierNumber
				obj.E(0); //ctTSYSLevel2Visa
				obj.A(false); //taxExempt
				obj.T(""); //localSalesTax
				obj.B(""); //purchaseOrderNumber
				
			} 
			catch(ru){
			}

			// An explicit key takes priority over any context-based license lookup. RTKCheck runs
			// immediately, and rtk_pass ensures it runs only once per instance.
			if (rtk != null) 
			{ //first, use explict key
				this.rtk=rtk; 
				RTKCheck(); // ev. ex/ information for applet runtimekey usage
			}
			else
				if ((GetHttpContext()!=null) && (LicenseManager.CurrentContext.UsageMode ==LicenseUsageMode.Runtime)) 
				{ //second: try to create a direct runtime instance for asp.net
					// The lock on the LicenseManager type, together with LockContext, stops other
					// threads from changing CurrentContext while it is temporarily replaced by an
					// nb context for this validation.
					lock(typeof(LicenseManager))
					{ //protect against multithreading
						LicenseContext oldContext = LicenseManager.CurrentContext;
						try
						{													
							LicenseManager.CurrentContext=new nb();
							LicenseManager.LockContext(licenseManagerLock);
							// Exceptions are swallowed on this path, and lob is not assigned here,
							// so MyDispose has no license to dispose for instances created this
							// way.
							LicenseManager.Validate(typeof(Tsyslevel2),this);
						}
						catch (Exception){}
						finally
						{
							// The lock is released and the previous context is restored in
							// finally, so later Validate calls, including those on other threads,
							// see the original context even if validation throws.
							LicenseManager.UnlockContext(licenseManagerLock);
							LicenseManager.CurrentContext=oldContext;
						}
					}
				} 
				else
				{ //third: use usual validate, which consults explicit licenses, if they exist.
					// With no explicit key and no web context, this is the standard LicenseManager
					// path. The returned license is kept in lob so that it is disposed along with
					// the component.
					lob = LicenseManager.Validate(typeof(Tsyslevel2),this);
				} ;
		} 

		/// <summary>Information about the component.</summary>
		[Editor("IxraRa.SyneLio.AboutTsyslevel2TypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("Sample Vendor SDK 2016 - www.sample-vendor.example")]
		[ParenthesizePropertyName(true)]
		public string About
		{
			get{ return "Sample Vendor SDK 2016 [Build 8479]";}
			set{}
		}
		
		/// <summary>Runtime license key (derived automatically from the development license).</summary>
		[Browsable(false)]
        [Category("TSYSLevel2")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string RuntimeLicense
		{
			// A non-empty explicit key is returned unchanged. Otherwise a lookup through nt.h is
			// attempted, its result is cached in rtk, and an empty string is returned when the
			// lookup fails or returns null.
			get { if ((rtk != null) && (rtk.Length>0)) return rtk; 
				    else
				{ try { int wcd=0; rtk=nt.h(67,typeof(Tsyslevel2),ref wcd);} catch (Exception) {} //possibly not given designtime assembly sited license, but maybe licensed by explicit IDE license ..
					return rtk??"";}}
				// A null or empty value leaves the current key in place. The value "-" clears it,
				// so the next get performs a fresh lookup.
				set{ if ((value != null) && (value.Length>0)) rtk=value;  if (value == "-") rtk=null;}
		}
		/// <summary>
		/// Runs nt.l with the current key once per instance. Config, GetAddendum and Reset each
		/// call it before touching the inner object.
		/// </summary>
		private void RTKCheck() 
		{ if (!rtk_pass){nt.l(67,typeof(Tsyslevel2),rtk); rtk_pass=true;}}

		/// <summary>Performs defined application-defined tasks associated with freeing, releasing, or resetting unmanaged resource.</summary>
		private void MyDispose()
		{
			// The license is disposed and cleared, so a second call skips it. obj is disposed but
			// not cleared.
			if (lob != null) {lob.Dispose(); lob = null;}
			if (obj!=null) obj.Dispose();
		}

		/// <summary>Performs defined application-defined tasks associated with freeing, releasing, or resetting unmanaged resources, including all children.</summary>
		protected override void Dispose(bool disposing)
		{
			try{
				// The finally block guarantees that base.Dispose runs even when disposing the
				// inner object or the license throws.
				MyDispose();
			} finally{			
				base.Dispose( disposing );
			}
		}
		

		///<summary>Handler for the Error event.</summary>
		public delegate void OnErrorHandler(object sender, Tsyslevel2ErrorEventArgs e);

		/// <summary>Information about errors during data delivery.</summary>
		///<remarks>
		/// Notifies the application of an error condition.
		///</remarks>
        [Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;

		/// <summary>Raises the Error event.</summary>
		///<remarks>
		/// Notifies the application of an error condition.
		///</remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description)
		{
            if (OnError!=null)
            { Tsyslevel2ErrorEventArgs e = new Tsyslevel2ErrorEventArgs();
                // Charset is copied from the inner object each time the event fires, so every
                // event carries the charset that is current when it is raised.
                e.Charset = ((rP)obj).Z();
			
					e._ErrorCode = errorCode;
					e._Description = description;
	            	
				try{
					// The handler is marshalled only when an InvokeThrough context is set and
					// differs from the calling thread's context. Otherwise it is called directly,
					// which avoids posting to the current context and then waiting on that same
					// context.
					if((invoker != null) & (invoker != System.Threading.SynchronizationContext.Current)){
						//Make Invoketrough-call
						InvokeEvent(OnError, e);
					}
					else
						OnError( this, e );
				}
				catch(Exception ee){
					// Any exception from the application's handler is wrapped with code -1 and
					// passed to obj.Q rather than thrown back to the code that raised the error.
					ru cex = new ru(ee,-1,"An unhandled error occurred in the Error event handler: "+ee.Message);
                    ((rP)obj).Q(cex);
				}
				
				}
		}
		private void ReportEventError(ru ce)
		{
			 if (OnError!=null)
            { Tsyslevel2ErrorEventArgs e = new Tsyslevel2ErrorEventArgs(); 
			
					e._ErrorCode = ce.u();
					e._Description = ce.F();
	            	
				// Unlike FireError, this calls the handler directly on the current thread, ignores
				// InvokeThrough, and does not catch exceptions thrown by the handler.
				OnError( this, e ); } 
			
		}

		private System.Threading.SynchronizationContext invoker;
		/// <summary>This property provides access to the SynchronizationContext object through which all events are called.</summary>
		[DefaultValue(null)]
		[Browsable(true)]
		[Description("If set to a valid Control, all event calls are synchronized through it.")]
		public System.Threading.SynchronizationContext InvokeThrough
		{
			get {return invoker; }
			set {invoker=value;}
		}

		private Object syncObj = null;
		private void InvokeEvent(Delegate onEventDelegate, Object onEventArgs){
			lock(syncObj){
				bool finished = false;
				Exception error = null;
				// Post is asynchronous, so the handler runs later on the invoker's context. The
				// finished flag is the only signal back to this thread, and it is set in a finally
				// block so an exception thrown by the handler still ends the wait.
				invoker.Post(delegate
				{
					try{
						onEventDelegate.DynamicInvoke(this, onEventArgs);
					}
					catch(Exception ex) {
						error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
					}
					finally{
						finished = true;
					}
				}, null);

				// Blocks the posting thread until the posted delegate has run, waiting on syncObj
				// in 10 ms steps. The lock on syncObj is held for the whole wait, so a second
				// event raised on another thread queues behind this one instead of posting
				// concurrently.
				while(!finished){
					rL.L(syncObj,10);
				}
				if(error != null) throw error;
			}
		}
		
		/// <summary>
        /// Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
        public Object SyncRoot {
			get { return ((rP)obj).R(); }
			// The getter reads through the rP interface, while the setter writes on WFC directly.
			set { obj.I(value); }
		}
		
		/// <summary>Reference number supplied by the card holder. The default value is  empty string.</summary>
		///<remarks>
		///<p>The AmexCardholderReference property sets the Reference Number field in the TSYSLevel2 header record.<br/>
		///The supplied string will be included in the Cardholder Reference element.<br/>
		///This element is used to create the Header Record in the American Express Level II addendum.</p>
		///</remarks>
		[Category("TSYSLevel2")]
		[Description("Reference number supplied by the card holder.")]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string AmexCardholderReference
		{ 
			// The getter and setter use different member names on obj (R and J). Every failure
			// from obj surfaces as SyneLioTsyslevel2Exception wrapping the ru.
			get { try { return obj.R(); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
			set { try { obj.J(value); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
		}
		
		/// <summary>Description of this transaction. The default value is  empty string.</summary>
		/// <remarks>
		/// <p>The AmexChargeDescriptor property sets the Charge Description field in the TSYSLevel2 header record.<br/>
		/// The supplied string will be included in the Charge Descriptor element This element is used to create the Header Record in the American Express Level II addendum.</p>
		/// </remarks>
		[Category("TSYSLevel2")]
		[Description("Description of this transaction.")]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string AmexChargeDescriptor
		{ 
			get { try { return obj.h(); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
			set { try { obj.L(value); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
		}
		
		/// <summary>Portion of the transaction amount which is sales tax. The default value is empty string.</summary>
		/// <remarks>
		/// <p>The AmexSalesTax property sets the Sales Tax field in the TSYSLevel2 header record.<br/>
		/// The supplied string will be included in the Sales Tax Amount element, and is expected to have two implied decimal places (i.e. a value of 529 would represent a sales tax amount of 5.29. This element is used to create the Header Record in the American Express Level II addendum.</p>
		/// </remarks>
		[Category("TSYSLevel2")]
		[Description("Portion of the transaction amount which is sales tax.")]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string AmexSalesTax
		{ 
			// The sales tax is kept as a string with two implied decimals, so "529" represents
			// 5.29.
			get { try { return obj.d(); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
			set { try { obj.i(value); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
		}
		
		/// <summary>The zip code to which the commodity was shipped. The default value is   empty string.</summary>
		/// <remarks>
		/// <p>The AmexShippedToZip property sets the Shipped To Zip field in the TSYSLevel2 header record.<br/>
		///The supplied string will be included in the Destination Zip Code element This element is used to create the Header Record in the American Express Level II addendum.</p>
		/// </remarks>
		[Category("TSYSLevel2")]
		[Description("The zip code to which the commodity was shipped.")]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string AmexShippedToZip
		{ 
			get { try { return obj.k(); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
			set { try { obj.p(value); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
		}
		
		/// <summary>Supplier Reference Number contained in the American Express Level 2 addendum. The default value is empty string </summary>
		/// <remarks>
		/// <p>The AmexSupplierNumber property sets the Supplier Reference Number field in the TSYSLevel2 header record.<br/>
		/// The supplied string will be included in the Supplier Reference Number element This element is used to create the Header Record in the American Express Level II addendum.</p>
		/// </remarks>
		[Category("TSYSLevel2")]
		[Description("Supplier Reference Number contained in the American Express Level 2 addendum.")]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string AmexSupplierNumber
		{ 
			get { try { return obj.J(); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
			set { try { obj.Y(value); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
		}
		
		/// <summary>The card type for which a Level2 or Level3 addendum will be created.</summary>
		/// <remarks>
		/// This property sets the card type for which to build a Level II or Level III addendum.<br />
		/// This property defaults to Visa.
		/// </remarks>
		[Category("TSYSLevel2")]
		[Description("The card type for which a Level2 or Level3 addendum will be created.")]
		[DefaultValue(Tsyslevel2CardTypes.tctVisa)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Tsyslevel2CardTypes CardType
		{ 
			// The stored value is cast back to the enum without a range check. The constructor
			// stores 0 as the initial card type.
			get { try { return (Tsyslevel2CardTypes) obj.w(); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
			set { try { obj.E((int) value); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
		}

		/// <summary>Indicates whether this purchasing card qualifies for tax-exempt status. </summary>
		/// <remarks>
		/// This property indicates whether this purchasing card qualifies for tax-exempt status .<br />
		/// TRUE - The purchase is tax-exempt.<br />
		/// FALSE - The purchase is not tax-exempt.
		/// </remarks>
		[Category("TSYSLevel2")]
		[Description("Indicates whether this purchasing card qualifies for tax-exempt status.")]
		[DefaultValue(false)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool IsTaxExempt
		{ 
			get { try { return obj.s(); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
			set { try { obj.A(value); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
		}
		
		/// <summary>Sales tax charged in addition to the original TransactionAmount . The default value is empty string. </summary>
		/// <remarks>
		/// This property sets sales tax charged in addition to the original TransactionAmount (e.g. Local Government tax not calculated into Tax Amount).
		///</remarks>
		[Category("TSYSLevel2")]
		[Description("Sales tax charged in addition to the original TransactionAmount .")]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string LocalSalesTax
		{ 
			get { try { return obj.V(); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
			set { try { obj.T(value); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
		}
		
		/// <summary>Optional customer-specified purchase order number.</summary>
		/// <remarks>
		///This property sets the optional customer-specified purchase order number which will be used by TSYSLevel2 to create a Level II addendum.<br />
		///Note: By default, PurchaseOrderNumber is set to an empty string.
		/// </remarks>
		[Category("TSYSLevel2")]
		[Description("Optional customer-specified purchase order number.")]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string PurchaseOrderNumber
		{ 
			get { try { return obj.i(); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
			set { try { obj.B(value); } catch (ru ex){ throw new SyneLioTsyslevel2Exception(ex);} 
			}
		}
		
		/// <summary>Sets or retrieves a configuration setting.</summary>
		public string Config(string configurationString)
		{
			if (configurationString == "NodeID") return tW.n();
			if (configurationString == "BuildInfo") return "16.0.8479";
			if (configurationString == "MajorVersion") return "16";
			// These four keys are answered locally and return before RTKCheck. Every other string
			// is passed to obj.j only after RTKCheck has run.
			if (configurationString == "LicenseInfo") return nt.F(67,typeof(Tsyslevel2),rtk,"");
			// A UseFIPSCompliantAPI assignment is matched case-insensitively after trimming
			// leading whitespace. It needs an '=' after the first character and also calls nt.U
			// before being forwarded to obj.j.
			if ((configurationString!=null) && configurationString.TrimStart(null).StartsWith("UseFIPSCompliantAPI",StringComparison.CurrentCultureIgnoreCase) && (configurationString.IndexOf('=')>0))
			{ nt.U(rtk); };
			RTKCheck(); try{return obj.j(configurationString); }catch (ru cex){throw new SyneLioTsyslevel2Exception(cex); } 
		}
		
		/// <summary>This method returns a valid TSYS Level 2 or Level 3 addendum, based upon the card type specified by CardType.</summary>
		/// <remarks>
		/// Other properties must be set before calling this method.
		/// </remarks>
		public string GetAddendum()
		{ RTKCheck(); try{return obj.M();} catch(ru cex){throw new SyneLioTsyslevel2Exception(cex);} 
		}
		
		/// <summary>This method re-initializes the object that generates the addendum.</summary>
		public void Reset()
		{ RTKCheck(); try{obj.E();} catch(ru cex){throw new SyneLioTsyslevel2Exception(cex);} 
		}
	}
}
namespace IxraRa.SyneLio
{
	/// <summary>
	/// License provider for the Tsyslevel2 component.
	/// </summary>
	internal sealed class Tsyslevel2ExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) 
		{
			#region customcode

			nm lic = null; 

			// A null context produces no license at all, which differs from the nm(null) result
			// returned at the end.
			if (context == null) return null;
			// First: try to obtain a license key from a RuntimeLicense attribute (serialized design-time or assigned).
			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				String key = null;
				try
				{
					key = context.GetSavedLicenseKey(type, null);
				}
				catch (System.Security.SecurityException) {/* possibly not given REFLECTIONPERMISSION .. ignore */}
	
				if (key != null) 
				{    
					// The key is appended with a terminating NUL and encoded with the platform
					// default encoding. It is also pushed into the Tsyslevel2 instance, so the
					// cast requires that instance to be a Tsyslevel2.
					lic = new nm(System.Text.Encoding.Default.GetBytes(key + "\0")); /*nmLicense*/
					((IxraRa.SyneLio.Tsyslevel2)instance).RuntimeLicense = key;
				}
				if (lic != null) return lic;
			}
	      
			// Second: try to get a license key from the licensing helper.
			if (lic == null) // no RuntimeLicense attribute given at design
			{ 
				String wk = null;
				int wcd = 0;
				try
				{ wk = nt.h(67,type,ref wcd); }// possibly: no write access to registry etc. .. ignore
				catch (Exception) {/* show not-sited watermark in DemoMode instead*/}
				// A key found through the helper is only saved into the context. This call still
				// returns the nm(null) license below.
				if (wk != null) context.SetSavedLicenseKey(type, wk);
			}
			// Third/last (DemoMode) - generate a not-sited watermark, instead of a usable object.
			return new nm(null);
			#endregion
		}
	}
}
namespace IxraRa.SyneLio
{
	/// <summary>
	/// Details of the SyneLioTsyslevel3 Error event.
	/// </summary>
	public class Tsyslevel3ErrorEventArgs : EventArgs
	{ 
		internal String Charset = null;
		internal int _ErrorCode = 0;
		internal String _Description = null;
		/// <summary>
		///  the error code reported
		/// </summary>
		public int ErrorCode { get { return _ErrorCode; } }
		
		/// <summary>
		///  the error description reported
		/// </summary>
		public String Description { get { return _Description; } }
	}
}
