/*
 * Wraps a single inner ZD object in a designer-friendly Component. The constructor builds that
 * object, gives it its starting settings and runs a license check. After that, every public
 * property and method forwards to the inner object, and its ru errors are rethrown as
 * SyneLioFdmsomahabatchmgrException. The Fire methods raise the events: each one builds an args
 * object, calls the subscribers either directly or through the InvokeThrough context, and routes
 * handler failures to the error handlers. Subscriber lists live in private delegate fields that
 * are updated with compare-and-swap loops.
 */
using System;
using System.ComponentModel;
using calvirix;
namespace IxraRa.SyneLio
{
	/// <summary>
	/// LicenseProvider names the provider type that LicenseManager.Validate consults for this
	/// class. DefaultEvent makes OnStatus the event a designer wires up by default.
	/// </summary>
	[LicenseProvider(typeof(FdmsomahabatchmgrExtraValues)), DefaultEvent("OnStatus")]
	public class Fdmsomahabatchmgr : Component, WKC, vi
	{
		/// <summary>
		/// Static, so one value is shared by every instance; only GetHttpContext reads it.
		/// </summary>
		private static object httpCtx = null;
		
		/// <summary>
		/// Returns the cached httpCtx when set and otherwise the result of GetHttpContextBase. Any
		/// exception becomes a null result. The constructor treats a non-null result as the signal
		/// to validate under a temporary license context.
		/// </summary>
		private static object GetHttpContext()
		{
			try {
				return httpCtx ?? GetHttpContextBase();
			}
			catch {}
			return null;
		}
		
		private static object GetHttpContextBase()
		{
			return null;
		}
		
		/// <summary>
		/// LockContext and UnlockContext must receive the same key object. Because the field is
		/// static readonly, every instance uses the same key.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		
		/// <summary>
		/// Chains to the two-argument constructor with no container and no runtime key, so the
		/// LicenseManager path decides licensing.
		/// </summary>
		public Fdmsomahabatchmgr()
			: this(null, null)
		{
		}
		
		/// <summary>
		/// Passing a runtime key sends the constructor down the RTKCheck path instead of
		/// LicenseManager validation.
		/// </summary>
		public Fdmsomahabatchmgr(string rtk)
			: this(null, rtk)
		{
		}
		
		public Fdmsomahabatchmgr(System.ComponentModel.IContainer container)
			: this(container, null)
		{
		}
		
		/// <summary>
		/// Per-instance flag that lets RTKCheck do its work at most once after it has succeeded.
		/// </summary>
		private bool rtk_pass = false;
		
		/// <summary>
		/// Runtime key. It is set by the constructor, by the RuntimeLicense setter, or lazily by
		/// the RuntimeLicense getter.
		/// </summary>
		private string rtk;
		
		/// <summary>
		/// All the other constructors end here. The steps run in this order: register with the
		/// container, build and configure the inner object, then choose one of three license paths.
		/// </summary>
		public Fdmsomahabatchmgr(System.ComponentModel.IContainer container, string rtk)
		{
			// Registration comes first, so the container already holds the component if a later
			// step throws.
			if (container != null)
				container.Add(this);
			try {
				// syncObj must exist before ZD is built because it is handed to it. InvokeEvent
				// also locks this same object.
				syncObj = new object();
				obj = new ZD(this, syncObj);
				((rP)obj).V("SyneLio");
				((rP)obj).E("8479");
				((Za)obj).F("");
				// Each of these calls is the setter that a public property uses, with the value
				// from that property's DefaultValue attribute. For example, z(30) matches
				// Timeout's 30 and vN(0) matches RemotePort's 0. A freshly created component
				// therefore reads as unchanged in the designer.
				obj.R(0);
				obj.Sc("");
				((Za)obj).h("");
				obj.R("");
				obj.vH(0);
				obj.SK("");
				((WGG)obj).E("");
				obj.ve("");
				obj.vN(0);
				obj.vF(0);
				obj.z(30);
				obj.E(0);
				// Same value as the URL property's DefaultValue. If the two differed, the designer
				// would serialize a URL for every new component.
				obj.hO("https://staging1.datawire.net/sd/");
			}
			catch (ru) {}
			// A ru thrown anywhere in the setup block above was discarded, so licensing still
			// runs. An explicit key is stored and checked at once; otherwise LicenseManager
			// decides.
			if (rtk != null)
			{
				this.rtk = rtk;
				RTKCheck();
			}
			else if ((GetHttpContext() != null) && (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime))
			{
				// Locking on the LicenseManager type makes the swap-validate-restore sequence
				// below run one thread at a time within the process.
				lock (typeof(LicenseManager)) {
					LicenseContext previousContext = LicenseManager.CurrentContext;
					try {
						// Installs an nb instance as the context that the following Validate call
						// consults.
						LicenseManager.CurrentContext = new nb();
						// While the context is locked with this key, other code cannot replace
						// CurrentContext in the middle of the validation.
						LicenseManager.LockContext(licenseManagerLock);
						// Any exception from validation is swallowed by the empty catch, and the
						// returned license is not kept, so lob stays null on this path.
						LicenseManager.Validate(typeof(Fdmsomahabatchmgr), this);
					} catch (System.Exception) {
					} finally {
						// Unlocking must come before the restore, because assigning CurrentContext
						// while the context is locked throws InvalidOperationException.
						LicenseManager.UnlockContext(licenseManagerLock);
						// Restores the caller's context, so the temporary nb context never leaks
						// beyond this constructor.
						LicenseManager.CurrentContext = previousContext;
					}
				}
			}
			else
			{
				// Validate throws LicenseException when no valid license is found, which aborts
				// construction. On success the returned license is kept in lob so MyDispose can
				// release it.
				lob = LicenseManager.Validate(typeof(Fdmsomahabatchmgr), this);
			}
		}
		
		/// <summary>
		/// The getter always returns a fixed string. The empty setter accepts and discards
		/// assignments, so designer-generated code that sets About does not fail.
		/// </summary>
		[DefaultValue("Vendor SDK 2016 - www.vendor.example"), Description("Information about the component. Click to visit the product web page."), ParenthesizePropertyName(true), Editor("IxraRa.SyneLio.AboutFdmsomahabatchmgrTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public string About {
			get
			{
				return "Vendor SDK 2016 [Build 8479]";
			}
			
			set
			{
			}
		}
		
		/// <summary>
		/// The one inner object behind every property, method and Charset read. Some of its members
		/// are reached through casts to rP, Za and WGG.
		/// </summary>
		private ZD obj;
		
		/// <summary>
		/// Not browsable in the property grid, but serialized as content, so a key in use at design
		/// time can be written into generated code.
		/// </summary>
		[DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("Runtime license key (derived automatically from the development license)."), Browsable(false), Category("FDMSOmahaBatchMgr")]
		public string RuntimeLicense {
			get
			{
				// A non-empty stored key is returned without further work. Otherwise the getter
				// tries to obtain one and caches it in rtk.
				if ((rtk != null) && (rtk.Length > 0))
					return rtk;
				try {
					// c is passed by reference only to satisfy the call's signature; its value is
					// never read afterwards.
					int c = 0;
					rtk = nt.h(24, typeof(Fdmsomahabatchmgr), ref c);
				}
				catch (System.Exception) {}
				// Never returns null. If the lookup failed or produced nothing, the result is the
				// empty string.
				return rtk ?? "";
			}
			
			set
			{
				// Null and empty values leave the key unchanged. A value of "-" first passes the
				// length test and is stored, then the next test clears rtk to null, so "-" works
				// as a reset.
				if ((value != null) && (value.Length > 0))
					rtk = value;
				if (value == "-")
					rtk = null;
			}
		}
		
		/// <summary>
		/// Holds the license returned by LicenseManager.Validate. Only the final constructor branch
		/// assigns it, so it can be null.
		/// </summary>
		private System.ComponentModel.License lob;
		
		/// <summary>
		/// Every operation method calls this before it forwards to the inner object.
		/// </summary>
		private void RTKCheck()
		{
			if (!rtk_pass)
			{
				// If this call throws, rtk_pass stays false, so the next operation runs the check
				// again. The exception reaches the caller unwrapped.
				nt.l(24, typeof(Fdmsomahabatchmgr), rtk);
				rtk_pass = true;
			}
		}
		
		/// <summary>
		/// Releases the license and then the inner object. lob is set to null afterwards, so a
		/// repeated call does not dispose the license twice.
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
		}
		
		/// <summary>
		/// Ignores the disposing flag: the license and the inner object are released on every call.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try {
				MyDispose();
			}
			finally {
				// In a finally block, so the base Component cleanup (including leaving its
				// container) runs even when MyDispose throws.
				base.Dispose(disposing);
			}
		}
		
		/// <summary>
		/// Backing delegate for OnConnected; null means there are no subscribers. Every event below
		/// follows the same field-plus-accessor layout.
		/// </summary>
		private Fdmsomahabatchmgr.OnConnectedHandler connectedHandler;
		
		public delegate void OnConnectedHandler(object sender, FdmsomahabatchmgrConnectedEventArgs e);
		
		[Description("This event is fired immediately after a connection completes (or fails).")]
		public event Fdmsomahabatchmgr.OnConnectedHandler OnConnected
		{
			// Lock-free add. Read the current list, build a combined delegate (delegates are
			// immutable, so this creates a new one), and publish it only if the field still holds
			// what was read. If another thread changed the field in between, CompareExchange
			// returns that thread's value and the loop retries with it.
			add
			{
			    Fdmsomahabatchmgr.OnConnectedHandler previous;
			    Fdmsomahabatchmgr.OnConnectedHandler current;
			    do {
			        previous = connectedHandler;
			        Fdmsomahabatchmgr.OnConnectedHandler combined = (Fdmsomahabatchmgr.OnConnectedHandler)Delegate.Combine(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref connectedHandler, combined, previous);
			    } while ((object)current != (object)previous);
			}
			
			// Mirror of add. If value is not in the list, Delegate.Remove returns the list
			// unchanged, the exchange succeeds, and nothing happens.
			remove
			{
			    Fdmsomahabatchmgr.OnConnectedHandler previous;
			    Fdmsomahabatchmgr.OnConnectedHandler current;
			    do {
			        previous = connectedHandler;
			        Fdmsomahabatchmgr.OnConnectedHandler remaining = (Fdmsomahabatchmgr.OnConnectedHandler)Delegate.Remove(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref connectedHandler, remaining, previous);
			    } while ((object)current != (object)previous);
			}
		}
		
		/// <summary>
		/// Hidden from editor browsing. The null check comes first, so no args object is built when
		/// nobody is subscribed.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description)
		{
			if (connectedHandler != null)
			{
				FdmsomahabatchmgrConnectedEventArgs _Args = new FdmsomahabatchmgrConnectedEventArgs();
				// Charset is read from the inner object when the event fires, so handlers see the
				// setting as it is at that moment.
				_Args.Charset = ((rP)obj).Z();
				_Args._StatusCode = statusCode;
				_Args._Description = description;
				try {
					// Marshals through InvokeEvent only when an InvokeThrough context is set and
					// it differs from the calling thread's context. Otherwise the handlers run
					// synchronously on the current thread.
					if ((invoker != null) & invoker != System.Threading.SynchronizationContext.Current)
					{
						InvokeEvent(connectedHandler, _Args);
					}
					else
						connectedHandler(this, _Args);
				}
				catch (System.Exception ex) {
					// A handler's exception does not escape. It is wrapped with code -1 and a
					// message naming the event, handed to ReportEventError, and then passed to the
					// inner object's Q.
					ru rte = new ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
					ReportEventError(rte);
					((rP)obj).Q(rte);
				}
			}
		}
		
		/// <summary>
		/// Backing field for OnDataPacketIn, updated with the same compare-and-swap loop as
		/// OnConnected.
		/// </summary>
		private Fdmsomahabatchmgr.OnDataPacketInHandler dataPacketInHandler;
		
		public delegate void OnDataPacketInHandler(object sender, FdmsomahabatchmgrDataPacketInEventArgs e);
		
		[Description("Fired when receiving a data packet from the transaction server.")]
		public event Fdmsomahabatchmgr.OnDataPacketInHandler OnDataPacketIn
		{
			add
			{
			    Fdmsomahabatchmgr.OnDataPacketInHandler previous;
			    Fdmsomahabatchmgr.OnDataPacketInHandler current;
			    do {
			        previous = dataPacketInHandler;
			        Fdmsomahabatchmgr.OnDataPacketInHandler combined = (Fdmsomahabatchmgr.OnDataPacketInHandler)Delegate.Combine(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref dataPacketInHandler, combined, previous);
			    } while ((object)current != (object)previous);
			}
			
			remove
			{
			    Fdmsomahabatchmgr.OnDataPacketInHandler previous;
			    Fdmsomahabatchmgr.OnDataPacketInHandler current;
			    do {
			        previous = dataPacketInHandler;
			        Fdmsomahabatchmgr.OnDataPacketInHandler remaining = (Fdmsomahabatchmgr.OnDataPacketInHandler)Delegate.Remove(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref dataPacketInHandler, remaining, previous);
			    } while ((object)current != (object)previous);
			}
		}
		
		/// <summary>
		/// The args field is given the caller's array reference itself; no copy is made at this
		/// step.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketIn(byte[] dataPacket)
		{
			if (dataPacketInHandler != null)
			{
				FdmsomahabatchmgrDataPacketInEventArgs _Args = new FdmsomahabatchmgrDataPacketInEventArgs();
				_Args.Charset = ((rP)obj).Z();
				_Args._DataPacketB = dataPacket;
				try {
					if ((invoker != null) & invoker != System.Threading.SynchronizationContext.Current)
					{
						InvokeEvent(dataPacketInHandler, _Args);
					}
					else
						dataPacketInHandler(this, _Args);
				}
				catch (System.Exception ex) {
					ru rte = new ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
					ReportEventError(rte);
					((rP)obj).Q(rte);
				}
			}
		}
		
		/// <summary>
		/// Backing field for OnDataPacketOut, using the same subscription pattern.
		/// </summary>
		private Fdmsomahabatchmgr.OnDataPacketOutHandler dataPacketOutHandler;
		
		public delegate void OnDataPacketOutHandler(object sender, FdmsomahabatchmgrDataPacketOutEventArgs e);
		
		[Description("Fired when sending a data packet to the transaction server.")]
		public event Fdmsomahabatchmgr.OnDataPacketOutHandler OnDataPacketOut
		{
			add
			{
			    Fdmsomahabatchmgr.OnDataPacketOutHandler previous;
			    Fdmsomahabatchmgr.OnDataPacketOutHandler current;
			    do {
			        previous = dataPacketOutHandler;
			        Fdmsomahabatchmgr.OnDataPacketOutHandler combined = (Fdmsomahabatchmgr.OnDataPacketOutHandler)Delegate.Combine(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref dataPacketOutHandler, combined, previous);
			    } while ((object)current != (object)previous);
			}
			
			remove
			{
			    Fdmsomahabatchmgr.OnDataPacketOutHandler previous;
			    Fdmsomahabatchmgr.OnDataPacketOutHandler current;
			    do {
			        previous = dataPacketOutHandler;
			        Fdmsomahabatchmgr.OnDataPacketOutHandler remaining = (Fdmsomahabatchmgr.OnDataPacketOutHandler)Delegate.Remove(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref dataPacketOutHandler, remaining, previous);
			    } while ((object)current != (object)previous);
			}
		}
		
		/// <summary>
		/// Same flow as FireDataPacketIn, for outgoing packets.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketOut(byte[] dataPacket)
		{
			if (dataPacketOutHandler != null)
			{
				FdmsomahabatchmgrDataPacketOutEventArgs _Args = new FdmsomahabatchmgrDataPacketOutEventArgs();
				_Args.Charset = ((rP)obj).Z();
				_Args._DataPacketB = dataPacket;
				try {
					if ((invoker != null) & invoker != System.Threading.SynchronizationContext.Current)
					{
						InvokeEvent(dataPacketOutHandler, _Args);
					}
					else
						dataPacketOutHandler(this, _Args);
				}
				catch (System.Exception ex) {
					ru rte = new ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
					ReportEventError(rte);
					((rP)obj).Q(rte);
				}
			}
		}
		
		/// <summary>
		/// Backing field for OnDisconnected.
		/// </summary>
		private Fdmsomahabatchmgr.OnDisconnectedHandler disconnectedHandler;
		
		public delegate void OnDisconnectedHandler(object sender, FdmsomahabatchmgrDisconnectedEventArgs e);
		
		[Description("This event is fired when a connection is closed.")]
		public event Fdmsomahabatchmgr.OnDisconnectedHandler OnDisconnected
		{
			add
			{
			    Fdmsomahabatchmgr.OnDisconnectedHandler previous;
			    Fdmsomahabatchmgr.OnDisconnectedHandler current;
			    do {
			        previous = disconnectedHandler;
			        Fdmsomahabatchmgr.OnDisconnectedHandler combined = (Fdmsomahabatchmgr.OnDisconnectedHandler)Delegate.Combine(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref disconnectedHandler, combined, previous);
			    } while ((object)current != (object)previous);
			}
			
			remove
			{
			    Fdmsomahabatchmgr.OnDisconnectedHandler previous;
			    Fdmsomahabatchmgr.OnDisconnectedHandler current;
			    do {
			        previous = disconnectedHandler;
			        Fdmsomahabatchmgr.OnDisconnectedHandler remaining = (Fdmsomahabatchmgr.OnDisconnectedHandler)Delegate.Remove(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref disconnectedHandler, remaining, previous);
			    } while ((object)current != (object)previous);
			}
		}
		
		/// <summary>
		/// Same dispatch and error routing as FireConnected, with the close status and description.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description)
		{
			if (disconnectedHandler != null)
			{
				FdmsomahabatchmgrDisconnectedEventArgs _Args = new FdmsomahabatchmgrDisconnectedEventArgs();
				_Args.Charset = ((rP)obj).Z();
				_Args._StatusCode = statusCode;
				_Args._Description = description;
				try {
					if ((invoker != null) & invoker != System.Threading.SynchronizationContext.Current)
					{
						InvokeEvent(disconnectedHandler, _Args);
					}
					else
						disconnectedHandler(this, _Args);
				}
				catch (System.Exception ex) {
					ru rte = new ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
					ReportEventError(rte);
					((rP)obj).Q(rte);
				}
			}
		}
		
		/// <summary>
		/// Backing field for OnError. ReportEventError also reads it to surface failures from other
		/// events' handlers.
		/// </summary>
		private Fdmsomahabatchmgr.OnErrorHandler errorHandler;
		
		public delegate void OnErrorHandler(object sender, FdmsomahabatchmgrErrorEventArgs e);
		
		[Description("Information about errors during data delivery.")]
		public event Fdmsomahabatchmgr.OnErrorHandler OnError
		{
			add
			{
			    Fdmsomahabatchmgr.OnErrorHandler previous;
			    Fdmsomahabatchmgr.OnErrorHandler current;
			    do {
			        previous = errorHandler;
			        Fdmsomahabatchmgr.OnErrorHandler combined = (Fdmsomahabatchmgr.OnErrorHandler)Delegate.Combine(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref errorHandler, combined, previous);
			    } while ((object)current != (object)previous);
			}
			
			remove
			{
			    Fdmsomahabatchmgr.OnErrorHandler previous;
			    Fdmsomahabatchmgr.OnErrorHandler current;
			    do {
			        previous = errorHandler;
			        Fdmsomahabatchmgr.OnErrorHandler remaining = (Fdmsomahabatchmgr.OnErrorHandler)Delegate.Remove(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref errorHandler, remaining, previous);
			    } while ((object)current != (object)previous);
			}
		}
		
		/// <summary>
		/// Raises OnError with the given code and description, using the same dispatch rule as the
		/// other events.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description)
		{
			if (errorHandler != null)
			{
				FdmsomahabatchmgrErrorEventArgs _Args = new FdmsomahabatchmgrErrorEventArgs();
				_Args.Charset = ((rP)obj).Z();
				_Args._ErrorCode = errorCode;
				_Args._Description = description;
				try {
					if ((invoker != null) & invoker != System.Threading.SynchronizationContext.Current)
					{
						InvokeEvent(errorHandler, _Args);
					}
					else
						errorHandler(this, _Args);
				}
				catch (System.Exception ex) {
					// Unlike the other Fire methods, this one does not call ReportEventError. A
					// failing error handler is therefore not re-entered; its exception goes only
					// to Q.
					ru rte = new ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((rP)obj).Q(rte);
				}
			}
		}
		
		private Fdmsomahabatchmgr.OnRevisionInquiryHandler revisionInquiryHandler;
		
		public delegate void OnRevisionInquiryHandler(object sender, FdmsomahabatchmgrRevisionInquiryEventArgs e);
		
		[Description("Fired when a revision inquiry request is received from the host.")]
		public event Fdmsomahabatchmgr.OnRevisionInquiryHandler OnRevisionInquiry
		{
			add
			{
			    Fdmsomahabatchmgr.OnRevisionInquiryHandler previous;
			    Fdmsomahabatchmgr.OnRevisionInquiryHandler current;
			    do {
			        previous = revisionInquiryHandler;
			        Fdmsomahabatchmgr.OnRevisionInquiryHandler combined = (Fdmsomahabatchmgr.OnRevisionInquiryHandler)Delegate.Combine(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref revisionInquiryHandler, combined, previous);
			    } while ((object)current != (object)previous);
			}
			
			remove
			{
			    Fdmsomahabatchmgr.OnRevisionInquiryHandler previous;
			    Fdmsomahabatchmgr.OnRevisionInquiryHandler current;
			    do {
			        previous = revisionInquiryHandler;
			        Fdmsomahabatchmgr.OnRevisionInquiryHandler remaining = (Fdmsomahabatchmgr.OnRevisionInquiryHandler)Delegate.Remove(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref revisionInquiryHandler, remaining, previous);
			    } while ((object)current != (object)previous);
			}
		}
		
		/// <summary>
		/// revisionNumbers works as an in/out slot. Element 0 seeds the args and receives the
		/// handler's value afterwards. With a subscriber, an empty array throws
		/// IndexOutOfRangeException before any handler runs. With no subscriber, the array is not
		/// touched.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireRevisionInquiry(int startTransactionNumber, string[] revisionNumbers)
		{
			if (revisionInquiryHandler != null)
			{
				FdmsomahabatchmgrRevisionInquiryEventArgs _Args = new FdmsomahabatchmgrRevisionInquiryEventArgs();
				_Args.Charset = ((rP)obj).Z();
				_Args._StartTransactionNumber = startTransactionNumber;
				_Args._RevisionNumbers = revisionNumbers[0];
				try {
					if ((invoker != null) & invoker != System.Threading.SynchronizationContext.Current)
					{
						InvokeEvent(revisionInquiryHandler, _Args);
					}
					else
						revisionInquiryHandler(this, _Args);
				}
				catch (System.Exception ex) {
					ru rte = new ru(ex, -1, "An unhandled error occurred in the RevisionInquiry event handler: " + ex.Message);
					ReportEventError(rte);
					((rP)obj).Q(rte);
				}
				// The write-back sits after the try/catch. The caller reads whatever the handler
				// left in _RevisionNumbers, or the original value if the handler never changed it.
				revisionNumbers[0] = _Args._RevisionNumbers;
			}
		}
		
		private Fdmsomahabatchmgr.OnSpecificPollHandler specificPollHandler;
		
		public delegate void OnSpecificPollHandler(object sender, FdmsomahabatchmgrSpecificPollEventArgs e);
		
		[Description("Fired when a specific poll request is received from the host.")]
		public event Fdmsomahabatchmgr.OnSpecificPollHandler OnSpecificPoll
		{
			add
			{
			    Fdmsomahabatchmgr.OnSpecificPollHandler previous;
			    Fdmsomahabatchmgr.OnSpecificPollHandler current;
			    do {
			        previous = specificPollHandler;
			        Fdmsomahabatchmgr.OnSpecificPollHandler combined = (Fdmsomahabatchmgr.OnSpecificPollHandler)Delegate.Combine(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref specificPollHandler, combined, previous);
			    } while ((object)current != (object)previous);
			}
			
			remove
			{
			    Fdmsomahabatchmgr.OnSpecificPollHandler previous;
			    Fdmsomahabatchmgr.OnSpecificPollHandler current;
			    do {
			        previous = specificPollHandler;
			        Fdmsomahabatchmgr.OnSpecificPollHandler remaining = (Fdmsomahabatchmgr.OnSpecificPollHandler)Delegate.Remove(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref specificPollHandler, remaining, previous);
			    } while ((object)current != (object)previous);
			}
		}
		
		/// <summary>
		/// Same in/out contract as FireRevisionInquiry, using aggregate[0].
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSpecificPoll(int transactionNumber, string[] aggregate)
		{
			if (specificPollHandler != null)
			{
				FdmsomahabatchmgrSpecificPollEventArgs _Args = new FdmsomahabatchmgrSpecificPollEventArgs();
				_Args.Charset = ((rP)obj).Z();
				_Args._TransactionNumber = transactionNumber;
				_Args._Aggregate = aggregate[0];
				try {
					if ((invoker != null) & invoker != System.Threading.SynchronizationContext.Current)
					{
						InvokeEvent(specificPollHandler, _Args);
					}
					else
						specificPollHandler(this, _Args);
				}
				catch (System.Exception ex) {
					ru rte = new ru(ex, -1, "An unhandled error occurred in the SpecificPoll event handler: " + ex.Message);
					ReportEventError(rte);
					((rP)obj).Q(rte);
				}
				// Copies the handler's aggregate back into the caller's slot.
				aggregate[0] = _Args._Aggregate;
			}
		}
		
		/// <summary>
		/// Backing field for OnSSLServerAuthentication.
		/// </summary>
		private Fdmsomahabatchmgr.OnSSLServerAuthenticationHandler sslServerAuthenticationHandler;
		
		public delegate void OnSSLServerAuthenticationHandler(object sender, FdmsomahabatchmgrSSLServerAuthenticationEventArgs e);
		
		[Description("Fired after the server presents its certificate to the client.")]
		public event Fdmsomahabatchmgr.OnSSLServerAuthenticationHandler OnSSLServerAuthentication
		{
			add
			{
			    Fdmsomahabatchmgr.OnSSLServerAuthenticationHandler previous;
			    Fdmsomahabatchmgr.OnSSLServerAuthenticationHandler current;
			    do {
			        previous = sslServerAuthenticationHandler;
			        Fdmsomahabatchmgr.OnSSLServerAuthenticationHandler combined = (Fdmsomahabatchmgr.OnSSLServerAuthenticationHandler)Delegate.Combine(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref sslServerAuthenticationHandler, combined, previous);
			    } while ((object)current != (object)previous);
			}
			
			remove
			{
			    Fdmsomahabatchmgr.OnSSLServerAuthenticationHandler previous;
			    Fdmsomahabatchmgr.OnSSLServerAuthenticationHandler current;
			    do {
			        previous = sslServerAuthenticationHandler;
			        Fdmsomahabatchmgr.OnSSLServerAuthenticationHandler remaining = (Fdmsomahabatchmgr.OnSSLServerAuthenticationHandler)Delegate.Remove(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref sslServerAuthenticationHandler, remaining, previous);
			    } while ((object)current != (object)previous);
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
		{
			if (sslServerAuthenticationHandler != null)
			{
				FdmsomahabatchmgrSSLServerAuthenticationEventArgs _Args = new FdmsomahabatchmgrSSLServerAuthenticationEventArgs();
				_Args.Charset = ((rP)obj).Z();
				_Args._CertEncodedB = certEncoded;
				_Args._CertSubject = certSubject;
				_Args._CertIssuer = certIssuer;
				_Args._Status = status;
				// A subscriber requires an array of at least one element; an empty array throws
				// here.
				_Args._Accept = accept[0];
				try {
					if ((invoker != null) & invoker != System.Threading.SynchronizationContext.Current)
					{
						InvokeEvent(sslServerAuthenticationHandler, _Args);
					}
					else
						sslServerAuthenticationHandler(this, _Args);
				}
				catch (System.Exception ex) {
					ru rte = new ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					ReportEventError(rte);
					((rP)obj).Q(rte);
				}
				// Runs after the handler, so a handler that sets Accept overrides the value the
				// caller passed in.
				accept[0] = _Args._Accept;
			}
		}
		
		private Fdmsomahabatchmgr.OnSSLStatusHandler sslStatusHandler;
		
		public delegate void OnSSLStatusHandler(object sender, FdmsomahabatchmgrSSLStatusEventArgs e);
		
		[Description("Shows the progress of the secure connection.")]
		public event Fdmsomahabatchmgr.OnSSLStatusHandler OnSSLStatus
		{
			add
			{
			    Fdmsomahabatchmgr.OnSSLStatusHandler previous;
			    Fdmsomahabatchmgr.OnSSLStatusHandler current;
			    do {
			        previous = sslStatusHandler;
			        Fdmsomahabatchmgr.OnSSLStatusHandler combined = (Fdmsomahabatchmgr.OnSSLStatusHandler)Delegate.Combine(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref sslStatusHandler, combined, previous);
			    } while ((object)current != (object)previous);
			}
			
			remove
			{
			    Fdmsomahabatchmgr.OnSSLStatusHandler previous;
			    Fdmsomahabatchmgr.OnSSLStatusHandler current;
			    do {
			        previous = sslStatusHandler;
			        Fdmsomahabatchmgr.OnSSLStatusHandler remaining = (Fdmsomahabatchmgr.OnSSLStatusHandler)Delegate.Remove(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref sslStatusHandler, remaining, previous);
			    } while ((object)current != (object)previous);
			}
		}
		
		/// <summary>
		/// Forwards progress text for the secure connection to the OnSSLStatus subscribers.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message)
		{
			if (sslStatusHandler != null)
			{
				FdmsomahabatchmgrSSLStatusEventArgs _Args = new FdmsomahabatchmgrSSLStatusEventArgs();
				_Args.Charset = ((rP)obj).Z();
				_Args._Message = message;
				try {
					if ((invoker != null) & invoker != System.Threading.SynchronizationContext.Current)
					{
						InvokeEvent(sslStatusHandler, _Args);
					}
					else
						sslStatusHandler(this, _Args);
				}
				catch (System.Exception ex) {
					ru rte = new ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(rte);
					((rP)obj).Q(rte);
				}
			}
		}
		
		private Fdmsomahabatchmgr.OnStatusHandler statusHandler;
		
		public delegate void OnStatusHandler(object sender, FdmsomahabatchmgrStatusEventArgs e);
		
		[Description("Shows the progress of the FDMS/Datawire connection.")]
		public event Fdmsomahabatchmgr.OnStatusHandler OnStatus
		{
			add
			{
			    Fdmsomahabatchmgr.OnStatusHandler previous;
			    Fdmsomahabatchmgr.OnStatusHandler current;
			    do {
			        previous = statusHandler;
			        Fdmsomahabatchmgr.OnStatusHandler combined = (Fdmsomahabatchmgr.OnStatusHandler)Delegate.Combine(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref statusHandler, combined, previous);
			    } while ((object)current != (object)previous);
			}
			
			remove
			{
			    Fdmsomahabatchmgr.OnStatusHandler previous;
			    Fdmsomahabatchmgr.OnStatusHandler current;
			    do {
			        previous = statusHandler;
			        Fdmsomahabatchmgr.OnStatusHandler remaining = (Fdmsomahabatchmgr.OnStatusHandler)Delegate.Remove(previous, value);
			        current = System.Threading.Interlocked.CompareExchange(ref statusHandler, remaining, previous);
			    } while ((object)current != (object)previous);
			}
		}
		
		/// <summary>
		/// Raises OnStatus, the class's default event, with a progress message.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStatus(string message)
		{
			if (statusHandler != null)
			{
				FdmsomahabatchmgrStatusEventArgs _Args = new FdmsomahabatchmgrStatusEventArgs();
				_Args.Charset = ((rP)obj).Z();
				_Args._Message = message;
				try {
					if ((invoker != null) & invoker != System.Threading.SynchronizationContext.Current)
					{
						InvokeEvent(statusHandler, _Args);
					}
					else
						statusHandler(this, _Args);
				}
				catch (System.Exception ex) {
					ru rte = new ru(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message);
					ReportEventError(rte);
					((rP)obj).Q(rte);
				}
			}
		}
		
		/// <summary>
		/// Sends a wrapped handler failure to the error subscribers, using the code and description
		/// taken from ce. It calls them directly on the current thread, without the InvokeThrough
		/// marshaling, and leaves Charset unset.
		/// </summary>
		private void ReportEventError(ru ce)
		{
			if (errorHandler != null)
			{
				FdmsomahabatchmgrErrorEventArgs _Args = new FdmsomahabatchmgrErrorEventArgs();
				_Args._ErrorCode = ce.u();
				_Args._Description = ce.F();
				errorHandler(this, _Args);
			}
		}
		
		/// <summary>
		/// Null by default. While it stays null, every event runs on the thread that raises it.
		/// </summary>
		private System.Threading.SynchronizationContext invoker;
		
		/// <summary>
		/// Setting a SynchronizationContext makes the Fire methods post handler calls to it
		/// whenever they are raised from a different context.
		/// </summary>
		[Description("If set to a valid Control, all event calls are synchronized through it."), DefaultValue(null), Browsable(true)]
		public System.Threading.SynchronizationContext InvokeThrough {
			get
			{
				return invoker;
			}
			
			set
			{
				invoker = value;
			}
		}
		
		/// <summary>
		/// Runs a handler on the invoker's context but blocks the raising thread until it finishes.
		/// This lets the in/out Fire methods read the handler's changes right after the call
		/// returns.
		/// </summary>
		private void InvokeEvent(Delegate onEventDelegate, object onEventArgs)
		{
			// Holding syncObj means only one marshaled event is in flight at a time per component;
			// other raising threads wait here.
			lock (syncObj)
			{
				bool finished = false;
				Exception error = null;
				// Post is asynchronous, so completion and any failure are signalled back through
				// the captured locals finished and error.
				invoker.Post(new System.Threading.SendOrPostCallback((object state) => {
					try {
						onEventDelegate.DynamicInvoke(new object[2] {this, onEventArgs});
					}
					catch (Exception ex) {
						// DynamicInvoke wraps a handler's exception in TargetInvocationException,
						// so the inner exception is kept whenever there is one. The raising thread
						// then sees the handler's own exception.
						error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
					}
					finally {
						// Set in finally, so the wait below ends whether the handler succeeded or
						// threw.
						finished = true;
					}
				}), null);
				// Keeps calling rL.L with syncObj and 10 until the posted callback has set
				// finished.
				while (!finished)
					rL.L(syncObj, 10);
				// Rethrows on the raising thread, where the calling Fire method's catch wraps and
				// reports it.
				if (error != null) throw error;
			}
		}
		
		/// <summary>
		/// Created in the constructor and never reassigned. The SyncRoot setter below does not
		/// change it.
		/// </summary>
		private object syncObj;
		
		/// <summary>
		/// Reads and writes go to the inner object. Assigning SyncRoot does not change the syncObj
		/// that InvokeEvent locks.
		/// </summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component."), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SyncRoot {
			get
			{
				return ((rP)obj).R();
			}
			
			set
			{
				obj.I(value);
			}
		}
		
		/// <summary>
		/// Every property below follows this shape: forward to the inner object and turn a ru into
		/// SyneLioFdmsomahabatchmgrException that wraps it. Exceptions of other types pass through
		/// unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Description("Identifies the merchant application to the Datawire System."), Category("FDMSOmahaBatchMgr"), DefaultValue("")]
		public string ApplicationId {
			get
			{
				try {
					return ((Za)obj).h();
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					((Za)obj).F(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		/// <summary>
		/// Uses the int overload of R; the DeviceId setter uses the string overload of the same
		/// name.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("FDMSOmahaBatchMgr"), DefaultValue(0), Description("Number identifying the batch (assigned by the POS device).")]
		public int BatchNumber {
			get
			{
				try {
					return obj.R();
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					obj.R(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		[DefaultValue(""), Category("FDMSOmahaBatchMgr"), Description("Uniquely identifies the transaction within the Datawire system."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
		public string ClientRef {
			get
			{
				try {
					return obj.Sc();
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					obj.Sc(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		/// <summary>
		/// Read through Za.d but written through Za.h, the same call the constructor makes with "".
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Description("Identifies the merchant to the Datawire System."), Category("FDMSOmahaBatchMgr"), DefaultValue("")]
		public string DatawireId {
			get
			{
				try {
					return ((Za)obj).d();
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					((Za)obj).h(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		/// <summary>
		/// Has no setter. Each read builds a new FDMSOmahaRecordTypeList over obj.w(), so callers
		/// change the records through the returned list.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true), Category("FDMSOmahaBatchMgr"), Description("Collection of detail records to send in the close batch transaction.")]
		public FDMSOmahaRecordTypeList DetailRecords {
			get
			{
				try {
					return new FDMSOmahaRecordTypeList(obj.w(), false);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		[DefaultValue(""), Description("POS Device Identification."), Browsable(true), Category("FDMSOmahaBatchMgr"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string DeviceId {
			get
			{
				try {
					return ((WGG)obj).F();
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			// Calls obj.R with a string, the same call the constructor makes with "".
			set
			{
				try {
					obj.R(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		/// <summary>
		/// Browsable but marked Hidden for serialization, so designer-generated code never sets
		/// LocalHost.
		/// </summary>
		[DefaultValue(""), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted."), Category("FDMSOmahaBatchMgr")]
		public string LocalHost {
			get
			{
				try {
					return obj.mF();
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					obj.vI(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		[DefaultValue(0), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("The TCP port in the local host where the component binds."), Category("FDMSOmahaBatchMgr")]
		public int LocalPort {
			get
			{
				try {
					return obj.mC();
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					obj.vH(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		/// <summary>
		/// Read through Za.w but written through SK, the setter the constructor primes with "".
		/// </summary>
		[DefaultValue(""), Description("A unique number used to identify the merchant within the FDMS systems."), Category("FDMSOmahaBatchMgr"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string MerchantNumber {
			get
			{
				try {
					return ((Za)obj).w();
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					obj.SK(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		[DefaultValue(""), Description("Used to identify a unique terminal within a merchant location."), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("FDMSOmahaBatchMgr")]
		public string MerchantTerminalID {
			get
			{
				try {
					return ((WGG)obj).u();
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					((WGG)obj).E(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		/// <summary>
		/// Null from the inner object gives a null Proxy; otherwise each read wraps the returned tC
		/// in a new Proxy. Assigning null passes null through rather than unwrapping.
		/// </summary>
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("This property includes a set of properties related to proxy access."), Category("FDMSOmahaBatchMgr")]
		public Proxy Proxy {
			get
			{
				try {
					tC ret = obj.oJ();
					return ret != null ? new Proxy(ret) : null;
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					obj.hm((value != null) ? value.Unwrap() : null);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		/// <summary>
		/// The designer looks for a method named ShouldSerialize plus the property name. It
		/// persists Proxy only when the getter returns non-null. The getter may throw the wrapped
		/// exception.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy()
		{
			return this.Proxy != null;
		}
		
		[DefaultValue(""), Description("This property includes the address of the remote host. Domain names are resolved to IP addresses."), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("FDMSOmahaBatchMgr")]
		public string RemoteHost {
			get
			{
				try {
					return obj.mm();
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					obj.ve(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		[Description("This property includes the Transmission Control Protocol (TCP) port in the remote host."), DefaultValue(0), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("FDMSOmahaBatchMgr")]
		public int RemotePort {
			get
			{
				try {
					return obj.mr();
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					obj.vN(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		/// <summary>
		/// A result read after an operation. Each read wraps the inner ZJ in a new
		/// FDMSOmahaBatchResponse, or returns null when there is none.
		/// </summary>
		[Description("Contains the response to an authorization request."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), ReadOnly(true), Category("FDMSOmahaBatchMgr"), Browsable(true)]
		public FDMSOmahaBatchResponse Response {
			get
			{
				try {
					ZJ ret = obj.s();
					return ret != null ? new FDMSOmahaBatchResponse(ret) : null;
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		/// <summary>
		/// Returning false keeps the designer from ever writing Response into generated code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeResponse()
		{
			return false;
		}
		
		/// <summary>
		/// Same null handling as Proxy. The designer persists it through
		/// ShouldSerializeSSLAcceptServerCert only when a certificate is set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate."), Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), Browsable(true), Category("FDMSOmahaBatchMgr")]
		public Certificate SSLAcceptServerCert {
			get
			{
				try {
					mX ret = obj.Ce();
					return ret != null ? new Certificate(ret) : null;
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					obj.vB((value != null) ? value.Unwrap() : null);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert()
		{
			return SSLAcceptServerCert != null;
		}
		
		/// <summary>
		/// Local certificate for negotiation; null in, null out, and new Certificate wrappers on
		/// each read.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true), Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), Category("FDMSOmahaBatchMgr"), Description("The certificate to be used during SSL negotiation.")]
		public Certificate SSLCert {
			get
			{
				try {
					mX ret = obj.CI();
					return ret != null ? new Certificate(ret) : null;
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					obj.vM((value != null) ? value.Unwrap() : null);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert()
		{
			return SSLCert != null;
		}
		
		/// <summary>
		/// The stored int is cast to the enum without a range check, so an int with no named member
		/// is returned as is.
		/// </summary>
		[DefaultValue(FdmsomahabatchmgrSSLProviders.sslpAutomatic), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("FDMSOmahaBatchMgr"), Description("This specifies the SSL/TLS implementation to use.")]
		public FdmsomahabatchmgrSSLProviders SSLProvider {
			get
			{
				try {
					return (FdmsomahabatchmgrSSLProviders) obj.CJ();
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					obj.vF((int) value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		/// <summary>
		/// Read-only. ShouldSerializeSSLServerCert returns false, so it is never persisted.
		/// </summary>
		[Description("The server certificate for the last established connection."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), ReadOnly(true), Category("FDMSOmahaBatchMgr"), Browsable(true)]
		public Certificate SSLServerCert {
			get
			{
				try {
					mX ret = obj.CU();
					return ret != null ? new Certificate(ret) : null;
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert()
		{
			return false;
		}
		
		/// <summary>
		/// The constructor primes this with z(30), matching the DefaultValue of 30.
		/// </summary>
		[DefaultValue(30), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("A timeout for the component."), Category("FDMSOmahaBatchMgr")]
		public int Timeout {
			get
			{
				try {
					return obj.B();
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					obj.z(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		/// <summary>
		/// Getter h and setter E pair up; the constructor primes E(0) to match the default of 0.
		/// </summary>
		[DefaultValue(0), Browsable(true), Category("FDMSOmahaBatchMgr"), Description("The transaction number for the current transaction."), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int TransactionNumber {
			get
			{
				try {
					return obj.h();
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					obj.E(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		/// <summary>
		/// hO is the setter the constructor uses, and ot reads the current value back.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), DefaultValue("https://staging1.datawire.net/sd/"), Category("FDMSOmahaBatchMgr"), Description("Location of the Datawire server to which transactions are sent.")]
		public string URL {
			get
			{
				try {
					return obj.ot();
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
			
			set
			{
				try {
					obj.hO(value);
				}
				catch (ru e) {
					throw new SyneLioFdmsomahabatchmgrException(e);
				}
			}
		}
		
		/// <summary>
		/// The RTKCheck call sits outside the try, so a failure there is not wrapped in
		/// SyneLioFdmsomahabatchmgrException.
		/// </summary>
		public void CloseBatch()
		{
			RTKCheck();
			try {
				obj.V();
			}
			catch (ru e) {
				throw new SyneLioFdmsomahabatchmgrException(e);
			}
		}
		
		/// <summary>
		/// Four exact, case-sensitive keys are answered locally, before RTKCheck and without
		/// touching the inner object. Every other string, including null, goes to obj.j.
		/// </summary>
		public string Config(string configurationString)
		{
			if (configurationString == "NodeID")
				return tW.n();
			else if (configurationString == "BuildInfo")
				return "16.0.8479";
			else if (configurationString == "MajorVersion")
				return "16";
			else if (configurationString == "LicenseInfo")
				return nt.F(24, typeof(Fdmsomahabatchmgr), rtk, "");
			// Matches a setting of the form "UseFIPSCompliantAPI=..." with leading spaces allowed
			// and any letter case. For example, " usefipscompliantapi=true" triggers nt.U, while a
			// bare "UseFIPSCompliantAPI" with no '=' does not. The string is still forwarded to
			// obj.j afterwards.
			if ((configurationString != null) && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && (configurationString.IndexOf('=') > 0))
			{
				nt.U(rtk);
			}
			// Unlike the four local keys, anything forwarded to the inner object passes the
			// runtime key check first.
			RTKCheck();
			try {
				return obj.j(configurationString);
			}
			catch (ru e) {
				throw new SyneLioFdmsomahabatchmgrException(e);
			}
		}
		
		/// <summary>
		/// Runs the key check, then forwards to the inner object's i and wraps any ru.
		/// </summary>
		public void DepositInquiry()
		{
			RTKCheck();
			try {
				obj.i();
			}
			catch (ru e) {
				throw new SyneLioFdmsomahabatchmgrException(e);
			}
		}
		
		/// <summary>
		/// Runs the key check before calling obj.j with no arguments. Its failures reach the caller
		/// unwrapped, just as in CloseBatch.
		/// </summary>
		public void Interrupt()
		{
			RTKCheck();
			try {
				obj.j();
			}
			catch (ru e) {
				throw new SyneLioFdmsomahabatchmgrException(e);
			}
		}
		
		/// <summary>
		/// Runs the key check, then forwards to obj.z() and wraps any ru in the component's
		/// exception type.
		/// </summary>
		public void Reset()
		{
			RTKCheck();
			try {
				obj.z();
			}
			catch (ru e) {
				throw new SyneLioFdmsomahabatchmgrException(e);
			}
		}
	}
}
