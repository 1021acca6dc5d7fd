/*
 * Wraps a single engine object, held in obj, as a designer-friendly Component. The constructor
 * creates the engine, seeds its settings and runs a license check, and every public property and
 * method then forwards to the engine. Any ru exception the engine throws is rethrown as
 * SyneLioFdmsregisterException. The public Fire* methods build event-args objects, stamp them with
 * the engine's charset and raise the matching event, either directly or marshalled through the
 * InvokeThrough context. An exception from a handler is wrapped, reported through OnError and
 * handed back to the engine instead of escaping. Operations call RTKCheck first so the runtime key
 * is submitted before any engine work.
 */
#pragma warning disable 465
using System;
using System.ComponentModel;
using System.Threading;
using calvirix;

namespace IxraRa.SyneLio
{
	
    /// <summary>
    ///   The SyneLio FDMSRegister component is used to register with the FDMS/Datawire servers. 
    /// </summary>
	[DefaultEvent("OnStatus")]
	[LicenseProvider(typeof(FdmsregisterExtraValues))]
	public class Fdmsregister : Component, Wan, vi 
	{
		/// <summary>
		/// Key object passed to LicenseManager.LockContext and UnlockContext; the same object must
		/// be used for both, and being static it is shared by every instance.
		/// </summary>
		private static readonly Object licenseManagerLock = new Object();
		/// <summary>
		/// Read by GetHttpContext; when it is null, GetHttpContextBase supplies the result.
		/// </summary>
		private static Object httpCtx = null;
		/// <summary>
		/// Any exception while resolving the context is swallowed and reported as null, so the
		/// constructor treats a failure the same as having no context.
		/// </summary>
		private static Object GetHttpContext() {
			try {
				return httpCtx ?? GetHttpContextBase();
			} catch {
				return null;
			}
		}
		/// <summary>
		/// Always returns null, so a non-null result from GetHttpContext can only come from
		/// httpCtx.
		/// </summary>
		private static Object GetHttpContextBase() {
			return null;
		}

        /// <summary>
        /// Reports connection completion.
        /// </summary>
        /// <param name="sender">The <see cref="Object"/> that raised the event.</param>
        /// <param name="e">A <see cref="FdmsregisterConnectedEventArgs"/> that contains the event data.</param>
        public delegate void OnConnectedHandler(object sender, FdmsregisterConnectedEventArgs e);

        /// <summary>
        /// Fired when a data block is received.
        /// </summary>
        /// <param name="sender">The <see cref="Object"/> that raised the event.</param>
        /// <param name="e">A <see cref="FdmsregisterDataPacketInEventArgs"/> that contains the event data.</param>
        public delegate void OnDataPacketInHandler(object sender, FdmsregisterDataPacketInEventArgs e);

        /// <summary>
        /// Fired when a data block is sent.
        /// </summary>
        /// <param name="sender">The <see cref="Object"/> that raised the event.</param>
        /// <param name="e">A <see cref="FdmsregisterDataPacketOutEventArgs"/> that contains the event data.</param>
        public delegate void OnDataPacketOutHandler(object sender, FdmsregisterDataPacketOutEventArgs e);

        /// <summary>
        /// Reports disconnection.
        /// </summary>
        /// <param name="sender">The <see cref="Object"/> that raised the event.</param>
        /// <param name="e">A <see cref="FdmsregisterDisconnectedEventArgs"/> that contains the event data.</param>
        public delegate void OnDisconnectedHandler(object sender, FdmsregisterDisconnectedEventArgs e);

        /// <summary>
        /// Information about errors during data delivery.
        /// </summary>
        /// <param name="sender">The <see cref="Object"/> that raised the event.</param>
        /// <param name="e">A <see cref="FdmsregisterErrorEventArgs"/> that contains the event data.</param>
        /// <remarks>
        /// Error information, if any, is reported through this event.
        /// </remarks>
        public delegate void OnErrorHandler(object sender, FdmsregisterErrorEventArgs e);

        /// <summary>
        /// Fired after the server presents its certificate to the client.
        /// </summary>
        /// <param name="sender">The <see cref="Object"/> that raised the event.</param>
        /// <param name="e">A <see cref="FdmsregisterSSLServerAuthenticationEventArgs"/> that contains the event data.</param>
        public delegate void OnSSLServerAuthenticationHandler(object sender, FdmsregisterSSLServerAuthenticationEventArgs e);

        /// <summary>
        /// Reports secure connection progress.
        /// </summary>
        /// <param name="sender">The <see cref="Object"/> that raised the event.</param>
        /// <param name="e">A <see cref="FdmsregisterSSLStatusEventArgs"/> that contains the event data.</param>
        public delegate void OnSSLStatusHandler(object sender, FdmsregisterSSLStatusEventArgs e);

        /// <summary>
        /// Reports connection progress.
        /// </summary>
        /// <param name="sender">The <see cref="Object"/> that raised the event.</param>
        /// <param name="e">A <see cref="FdmsregisterStatusEventArgs"/> that contains the event data.</param>
        /// <remarks>
        /// This event returns information about the progress of a connection.
        /// </remarks>
        public delegate void OnStatusHandler(object sender, FdmsregisterStatusEventArgs e);

		/// <summary>
		/// Holds every setting and performs all operations. It is built in the constructor with a
		/// reference to this component and to syncObj. The casts to rP or Za pick members that
		/// differ from same-named ones on obj itself: ((Za)obj).F sets ApplicationId, while obj.F
		/// runs ServiceDiscovery.
		/// </summary>
		private WWy obj;
		/// <summary>
		/// Lock object shared with the engine; InvokeEvent holds it for the whole time a marshalled
		/// handler runs.
		/// </summary>
		private Object syncObj;
		/// <summary>
		/// Runtime license key. It stays null until it is passed to the constructor, assigned
		/// through RuntimeLicense or filled in by that property's getter.
		/// </summary>
		private string rtk;
		/// <summary>
		/// License returned by LicenseManager.Validate on the constructor's last branch only;
		/// MyDispose releases it.
		/// </summary>
		private System.ComponentModel.License lob;
		/// <summary>
		/// Optional context used to marshal events; null means handlers run on whatever thread
		/// calls the Fire method.
		/// </summary>
		private SynchronizationContext invoker;

		////////////////////////////////////////////////////////////////////
		// The Fdmsregister class
		////////////////////////////////////////////////////////////////////

		
		/// <summary>
		///   Creates a new Fdmsregister object.
		/// </summary>
		public Fdmsregister() : this(null, null)  {
		}
		
		/// <summary>
		///   Creates a new Fdmsregister object.
		/// </summary>
		public Fdmsregister(string rtk) : this(null, rtk)  {
		}
		
		/// <summary>
		///   Creates a new Fdmsregister object.
		/// </summary>
		public Fdmsregister(IContainer container) : this(container, null)  {
		}
		
        /// <summary>
        /// Makes RTKCheck submit the key only once per instance. It is never reset, so a key
        /// assigned to RuntimeLicense after the first check is not submitted again.
        /// </summary>
        private bool rtk_pass = false;
		/// <summary>
		/// The other three constructors forward here with nulls. The component joins the container
		/// first, then the engine is created and configured, then exactly one of three license
		/// branches runs.
		/// </summary>
		public Fdmsregister(IContainer container, string rtk) {
			// Registering with the container lets the container dispose this component through the
			// Dispose override.
			if (container != null) container.Add(this);
			
							// An ru thrown while building or seeding the engine is swallowed, so
							// construction always goes on to the license step.
							try {
								syncObj = new Object();
// The engine must exist before any setter below, since each one goes through obj.
obj = new WWy(this, syncObj);
								((rP)obj).V("SyneLio");
								((rP)obj).E("8479");
								((Za)obj).F("");
								// These calls match the property setters: h is DatawireId, SX is
								// FDMSPlatform, SK is MerchantNumber, vF is SSLProvider, z is
								// Timeout, n is TransactionNumber and hO is URL.
								obj.h("");
								obj.SX(0);
								obj.SK("");
								((Za)obj).L("");
								obj.vF(0);
								// The value 30 and the URL seeded below equal the DefaultValue
								// attributes on Timeout and URL. The designer therefore writes no
								// code for them while they are unchanged.
								obj.z(30);
								obj.n("");
								// Sets the initial value of the URL property.
								obj.hO("https://support.datawire.net/production_expresso/SRS.do");								
							} catch(ru) {
							}
							
							// With an explicit key, that key is stored and submitted at once and
							// the LicenseManager is never consulted.
							if (rtk != null) {
								this.rtk = rtk;
								RTKCheck();
							} else
							if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
								// Locking the LicenseManager type keeps two threads from swapping
								// CurrentContext at the same time. The finally block restores the
								// previous context even when Validate throws, so other components
								// in the process never keep seeing the replacement context.
								lock (typeof(System.ComponentModel.LicenseManager)) {
									System.ComponentModel.LicenseContext licenseContext = System.ComponentModel.LicenseManager.CurrentContext;
									try {
										// CurrentContext has to be replaced before LockContext,
										// because assigning it while locked throws.
										System.ComponentModel.LicenseManager.CurrentContext = new nb();
										// Locking stops other code from changing the context while
										// Validate runs under the replacement.
										System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
										// On this branch a failed validation is swallowed and the
										// returned License is not kept.
										System.ComponentModel.LicenseManager.Validate(typeof(Fdmsregister), this);
									} catch {
									} finally {
										// Unlocking has to come before the restore below, for the
										// same reason the swap came before the lock.
										System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
										System.ComponentModel.LicenseManager.CurrentContext = licenseContext;
									}
								}						
							} else { 
							// Here a failed validation propagates as an exception out of the
							// constructor, and a successful one is kept in lob so MyDispose can
							// release it.
							lob = System.ComponentModel.LicenseManager.Validate(typeof(Fdmsregister), this); 
							}
		} 	

	
        /// <summary>
        /// Information about the component.
        /// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio[@name="sub_About"]/*' />
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio[@name="about_About"]/*' />
		[Description("Information about the component. Click to visit the product web page.")]
		[DefaultValue("Contoso SDK 2016 - www.contoso.example")]
		[ParenthesizePropertyName(true)]
		[Editor("IxraRa.SyneLio.AboutFdmsregisterTypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public string About {
			// Returns a constant regardless of anything assigned through the setter.
			get {
				return "Contoso SDK 2016 [Build 8479]";
			}
			set { } // enables assignment in the designer; value is not used
		}
		
		/// <summary>
		///   Runtime license key (derived automatically from the development license).
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio[@name="prop_RuntimeLicense"]/*' />
		[Browsable(false)]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Content)]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DefaultValue("")]
		[Category("FDMSRegister")]
		public string RuntimeLicense {
			// The getter has a side effect: when no key is cached, the result of nt.h is stored
			// into rtk and reused by later calls.
			get {
				// A non-empty cached key wins, so nt.h is only called while rtk is null or empty.
				if (rtk != null && rtk.Length > 0) return rtk;
				try {
					int info = 0;
					// Any exception here is swallowed, leaving rtk as it was.
					rtk = nt.h((int)19, typeof(Fdmsregister), ref info);
					} catch {
				}
				// Never returns null; if nothing produced a key the caller gets an empty string.
				return rtk ?? ""; 
			}
			// Null or empty values are ignored and keep the current key. For example, assigning ""
			// after "ABC" leaves "ABC" in place.
			set {if (value != null  && value.Length > 0) {
				rtk = value;
			}
			// Clears the key. Tracing "-": the first check stores "-" because it is non-empty,
			// then this line replaces it with null, so the next getter call falls through to nt.h.
			if (value == "-") rtk = null;
			}
		} // RuntimeLicense

		/// <summary>
		/// Every public operation calls this before touching the engine.
		/// </summary>
		private void RTKCheck() {
			if (!rtk_pass) {
				// The flag is set only after this call returns, so if nt.l throws the next
				// operation tries again. The key passed may still be null when none was supplied.
				nt.l((int)19, typeof(Fdmsregister), rtk);
				rtk_pass = true;
			}
		}

		/// <summary>
		/// Releases the license and the engine; it runs from Dispose.
		/// </summary>
		private void MyDispose() {

			// lob is nulled after disposal, so a second Dispose call skips it.
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			// obj is not cleared, so each Dispose call reaches obj.Dispose again.
			if (obj != null) obj.Dispose();
		}
		
		/// <summary>
		/// The finally block guarantees base.Dispose runs even if releasing the engine throws, so
		/// the component is still removed from its container and Disposed is still raised.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}
		
		/// <summary>
		/// This event is fired immediately after a connection completes (or fails).
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/Connected[@name="field_OnConnected"]/*' />
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/Connected[@name="evnt_OnConnected"]/*' />
		[Description("This event is fired immediately after a connection completes (or fails).")] 
		public event OnConnectedHandler OnConnected;
		
		/// <summary>
		/// Fires the <see cref= "IxraRa.SyneLio.Fdmsregister.OnConnected "/> event.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/Connected[@name="case_OnConnected"]/*' />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description) {
			// With no subscriber the method returns at once, and neither args nor the charset are
			// built.
			if (OnConnected != null) {
				FdmsregisterConnectedEventArgs e = new FdmsregisterConnectedEventArgs();
							// Each Fire method copies the engine's current charset into its event
							// args before raising the event.
							e.Charset = ((rP)obj).Z();
				e._StatusCode = statusCode;
				e._Description = description;
				try {
	                    // Marshals only when a context is set and the caller is not already on it,
	                    // judged with Equals. In every other case the handler runs synchronously
	                    // on the calling thread.
	                    if (invoker != null && !invoker.Equals(SynchronizationContext.Current))
	                    {
	                        // InvokeEvent blocks until the posted handler finishes and rethrows
	                        // its exception here, so the catch below handles both paths alike.
	                        InvokeEvent(OnConnected, e);
	                    }
	                    else
	                        OnConnected(this, e);
							} catch (Exception ex) {
					// Code -1 and a prefixed message wrap the handler's exception; a handler
					// throwing "boom" yields "An unhandled error occurred in the Connected event
					// handler: boom". The error is raised through OnError and then given to the
					// engine via Q.
					ru qe = new ru(ex, -1, "An unhandled error occurred in the Connected event handler: " + ex.Message);
					ReportEventError(qe);
					((rP)obj).Q(qe);
					// Returning here keeps the handler's exception from reaching the engine's call
					// stack.
					return;
				}

			}
		}

		/// <summary>
		/// Fired when receiving a data packet from the transaction server.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/DataPacketIn[@name="field_OnDataPacketIn"]/*' />
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/DataPacketIn[@name="evnt_OnDataPacketIn"]/*' />
		[Description("Fired when receiving a data packet from the transaction server.")] 
		public event OnDataPacketInHandler OnDataPacketIn;
		
		/// <summary>
		/// Fires the <see cref= "IxraRa.SyneLio.Fdmsregister.OnDataPacketIn "/> event.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/DataPacketIn[@name="case_OnDataPacketIn"]/*' />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketIn(byte[] dataPacket) {
			// Same dispatch pattern as FireConnected; the received packet array is put into the
			// args as it was passed.
			if (OnDataPacketIn != null) {
				FdmsregisterDataPacketInEventArgs e = new FdmsregisterDataPacketInEventArgs();
							e.Charset = ((rP)obj).Z();
				e._DataPacketB = dataPacket;
				try {
	                    if (invoker != null && !invoker.Equals(SynchronizationContext.Current))
	                    {
	                        InvokeEvent(OnDataPacketIn, e);
	                    }
	                    else
	                        OnDataPacketIn(this, e);
							} catch (Exception ex) {
					// Handler failures are reported the same way as in FireConnected, naming
					// DataPacketIn in the message.
					ru qe = new ru(ex, -1, "An unhandled error occurred in the DataPacketIn event handler: " + ex.Message);
					ReportEventError(qe);
					((rP)obj).Q(qe);
					return;
				}

			}
		}

		/// <summary>
		/// Fired when sending a data packet to the transaction server.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/DataPacketOut[@name="field_OnDataPacketOut"]/*' />
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/DataPacketOut[@name="evnt_OnDataPacketOut"]/*' />
		[Description("Fired when sending a data packet to the transaction server.")] 
		public event OnDataPacketOutHandler OnDataPacketOut;
		
		/// <summary>
		/// Fires the <see cref= "IxraRa.SyneLio.Fdmsregister.OnDataPacketOut "/> event.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/DataPacketOut[@name="case_OnDataPacketOut"]/*' />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDataPacketOut(byte[] dataPacket) {
			// Same dispatch pattern for outgoing packets; nothing happens without a subscriber.
			if (OnDataPacketOut != null) {
				FdmsregisterDataPacketOutEventArgs e = new FdmsregisterDataPacketOutEventArgs();
							e.Charset = ((rP)obj).Z();
				e._DataPacketB = dataPacket;
				try {
	                    if (invoker != null && !invoker.Equals(SynchronizationContext.Current))
	                    {
	                        InvokeEvent(OnDataPacketOut, e);
	                    }
	                    else
	                        OnDataPacketOut(this, e);
							} catch (Exception ex) {
					ru qe = new ru(ex, -1, "An unhandled error occurred in the DataPacketOut event handler: " + ex.Message);
					ReportEventError(qe);
					((rP)obj).Q(qe);
					return;
				}

			}
		}

		/// <summary>
		/// This event is fired when a connection is closed.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/Disconnected[@name="field_OnDisconnected"]/*' />
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/Disconnected[@name="evnt_OnDisconnected"]/*' />
		[Description("This event is fired when a connection is closed.")] 
		public event OnDisconnectedHandler OnDisconnected;
		
		/// <summary>
		/// Fires the <see cref= "IxraRa.SyneLio.Fdmsregister.OnDisconnected "/> event.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/Disconnected[@name="case_OnDisconnected"]/*' />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description) {
			// Same dispatch pattern as FireConnected, carrying the status code and description of
			// the closed connection.
			if (OnDisconnected != null) {
				FdmsregisterDisconnectedEventArgs e = new FdmsregisterDisconnectedEventArgs();
							e.Charset = ((rP)obj).Z();
				e._StatusCode = statusCode;
				e._Description = description;
				try {
	                    if (invoker != null && !invoker.Equals(SynchronizationContext.Current))
	                    {
	                        InvokeEvent(OnDisconnected, e);
	                    }
	                    else
	                        OnDisconnected(this, e);
							} catch (Exception ex) {
					// Handler failures are reported the same way, naming Disconnected in the
					// message.
					ru qe = new ru(ex, -1, "An unhandled error occurred in the Disconnected event handler: " + ex.Message);
					ReportEventError(qe);
					((rP)obj).Q(qe);
					return;
				}

			}
		}

		/// <summary>
		/// Information about errors during data delivery.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/Error[@name="field_OnError"]/*' />
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/Error[@name="evnt_OnError"]/*' />
		[Description("Information about errors during data delivery.")] 
		public event OnErrorHandler OnError;
		
		/// <summary>
		/// Fires the <see cref= "IxraRa.SyneLio.Fdmsregister.OnError "/> event.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/Error[@name="case_OnError"]/*' />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			// Raises OnError for errors the engine reports; ReportEventError raises the same event
			// for handler failures.
			if (OnError != null) {
				FdmsregisterErrorEventArgs e = new FdmsregisterErrorEventArgs();
							e.Charset = ((rP)obj).Z();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
	                    if (invoker != null && !invoker.Equals(SynchronizationContext.Current))
	                    {
	                        InvokeEvent(OnError, e);
	                    }
	                    else
	                        OnError(this, e);
							} catch (Exception ex) {
					// Unlike the other Fire methods, this one skips ReportEventError: that method
					// would call OnError again, which is the handler that just threw. The wrapped
					// error is only handed to the engine.
					ru qe = new ru(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((rP)obj).Q(qe);
					return;
				}

			}
		}

		/// <summary>
		/// Fired after the server presents its certificate to the client.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/SSLServerAuthentication[@name="field_OnSSLServerAuthentication"]/*' />
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/SSLServerAuthentication[@name="evnt_OnSSLServerAuthentication"]/*' />
		[Description("Fired after the server presents its certificate to the client.")] 
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
		
		/// <summary>
		/// Fires the <see cref= "IxraRa.SyneLio.Fdmsregister.OnSSLServerAuthentication "/> event.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/SSLServerAuthentication[@name="case_OnSSLServerAuthentication"]/*' />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			// accept is an in/out array whose first element is read into the args and written back
			// afterwards, so it must hold at least one element. With no subscriber it is left
			// unchanged.
			if (OnSSLServerAuthentication != null) {
				FdmsregisterSSLServerAuthenticationEventArgs e = new FdmsregisterSSLServerAuthenticationEventArgs();
							e.Charset = ((rP)obj).Z();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				// The handler sees the engine's current decision and may change it through the
				// args.
				e._Accept = accept[0];
				try {
	                    if (invoker != null && !invoker.Equals(SynchronizationContext.Current))
	                    {
	                        InvokeEvent(OnSSLServerAuthentication, e);
	                    }
	                    else
	                        OnSSLServerAuthentication(this, e);
							} catch (Exception ex) {
					ru qe = new ru(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					ReportEventError(qe);
					((rP)obj).Q(qe);
				}

				// There is no return in this catch, so the write-back happens even when the
				// handler threw and gives the engine whatever value the handler set before
				// failing.
				accept[0] = e._Accept;
				}
		}

		/// <summary>
		/// Shows the progress of the secure connection.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/SSLStatus[@name="field_OnSSLStatus"]/*' />
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/SSLStatus[@name="evnt_OnSSLStatus"]/*' />
		[Description("Shows the progress of the secure connection.")] 
		public event OnSSLStatusHandler OnSSLStatus;
		
		/// <summary>
		/// Fires the <see cref= "IxraRa.SyneLio.Fdmsregister.OnSSLStatus "/> event.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/SSLStatus[@name="case_OnSSLStatus"]/*' />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			// Same dispatch pattern as FireConnected, carrying a single secure-connection progress
			// message.
			if (OnSSLStatus != null) {
				FdmsregisterSSLStatusEventArgs e = new FdmsregisterSSLStatusEventArgs();
							e.Charset = ((rP)obj).Z();
				e._Message = message;
				try {
	                    if (invoker != null && !invoker.Equals(SynchronizationContext.Current))
	                    {
	                        InvokeEvent(OnSSLStatus, e);
	                    }
	                    else
	                        OnSSLStatus(this, e);
							} catch (Exception ex) {
					ru qe = new ru(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(qe);
					((rP)obj).Q(qe);
					return;
				}

			}
		}

		/// <summary>
		/// Shows the progress of the FDMS/Datawire connection.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/Status[@name="field_OnStatus"]/*' />
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/Status[@name="evnt_OnStatus"]/*' />
		[Description("Shows the progress of the FDMS/Datawire connection.")] 
		public event OnStatusHandler OnStatus;
		
		/// <summary>
		/// Fires the <see cref= "IxraRa.SyneLio.Fdmsregister.OnStatus "/> event.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/FdmsregisterEvents/Status[@name="case_OnStatus"]/*' />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStatus(string message) {
			// Same dispatch pattern, carrying a connection progress message; OnStatus is the
			// designer's default event for this class.
			if (OnStatus != null) {
				FdmsregisterStatusEventArgs e = new FdmsregisterStatusEventArgs();
							e.Charset = ((rP)obj).Z();
				e._Message = message;
				try {
	                    if (invoker != null && !invoker.Equals(SynchronizationContext.Current))
	                    {
	                        InvokeEvent(OnStatus, e);
	                    }
	                    else
	                        OnStatus(this, e);
							} catch (Exception ex) {
					ru qe = new ru(ex, -1, "An unhandled error occurred in the Status event handler: " + ex.Message);
					ReportEventError(qe);
					((rP)obj).Q(qe);
					return;
				}

			}
		}

		/// <summary>
		/// Runs inside the Fire methods' catch blocks. It raises OnError synchronously on the
		/// current thread, with no marshalling through InvokeThrough and with no Charset set on the
		/// args.
		/// </summary>
		private void ReportEventError(ru ce) {
			if (OnError != null) {
				FdmsregisterErrorEventArgs e = new FdmsregisterErrorEventArgs();
				// The error code and description come from the ru built in the calling catch
				// block.
				e._ErrorCode = ce.u();
				e._Description = ce.F();
				// An exception thrown by this handler is not caught here, so it escapes from the
				// Fire method that called it.
				OnError(this, e);
			}
		}


        /// <summary>
        /// If set to a valid Control, all event calls are synchronized through it.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("If set to a valid Control, all event calls are synchronized through it.")]
        public SynchronizationContext InvokeThrough
        {
            // Null turns marshalling off and handlers run on the calling thread.
            get { return invoker; }
            // The value is not checked; it takes effect from the next Fire call.
            set { invoker = value; }
        }
        /// <summary>
        /// Makes an asynchronous Post behave like a blocking call: it posts the handler, waits
        /// until the callback marks itself finished, then rethrows any error on the calling thread.
        /// </summary>
        private void InvokeEvent(Delegate onEventDelegate, Object onEventArgs)
        {
            // syncObj stays locked for the whole post-and-wait, so only one marshalled event is in
            // flight per instance at a time.
            lock (syncObj)
            {
            bool finished = false;
            Exception error = null;
            // The finished and error locals are captured by the callback and shared between the
            // posting thread and the context's thread.
            invoker.Post(delegate
            {
                try
                {
                    // DynamicInvoke calls every handler attached to the event, passing this
                    // component and the args.
                    onEventDelegate.DynamicInvoke(this, onEventArgs);
                }
                catch (Exception ex)
                {
                    // DynamicInvoke wraps a handler's exception in TargetInvocationException;
                    // unwrapping it lets the Fire method report the handler's own message.
                    error = (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                }
                finally
                {
                    // Set in finally so the waiting loop ends whether the handler succeeded or
                    // threw.
                    finished = true;
                }
            }, null);

            // Keeps polling with rL.L on syncObj and a value of 10 until the posted callback has
            // run.
            while (!finished)
            {
                rL.L(syncObj, 10);
            }
            // Rethrowing hands the failure to the Fire method's catch, just as a direct call
            // would.
            if (error != null) throw error;
            }
        }
		
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio[@name="sub_SyncRoot"]/*' />
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio[@name="prop_SyncRoot"]/*' />
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot
		{
			// Both accessors forward to the engine: the getter through the rP cast, the setter
			// directly.
			get { 
				return ((rP)obj).R();
			}
			set {
				// The value is passed to the engine unchecked.
				obj.I(value);
			}
		}

		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_ApplicationId"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		[Category("FDMSRegister")]
		[Description("Identifies the merchant application to the Datawire System.")]
		public string ApplicationId {
			// Every property in this class follows this pattern: forward to the engine, and
			// translate ru into SyneLioFdmsregisterException so callers see only the public
			// exception type.
			get {
				try {
					// The getter reads through the Za cast; the setter below writes through
					// ((Za)obj).F, which the constructor also uses to seed an empty value.
					return ((Za)obj).h();
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
			// Any value, including null, is passed to the engine unchecked; the engine decides
			// whether to reject it.
			set {
				try {
					((Za)obj).F(value);
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_DatawireId"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		[Category("FDMSRegister")]
		[Description("Identifies the merchant to the Datawire System.")]
		public string DatawireId {
			get {
				try {
					// Read through the Za cast but written through obj.h below; the constructor
					// seeds it through the same obj.h call.
					return ((Za)obj).d();
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
			set {
				try {
					// The same member the constructor uses for its initial empty DatawireId.
					obj.h(value);
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_DatawireReturnCode"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Category("FDMSRegister")]
		[Description("Contains an error code providing more details about the DatawireStatus received.")]
		[ReadOnly(true)]
		public string DatawireReturnCode {
			get {
				try {
					// Read-only; the value comes from the engine, and nothing in this class sets
					// it.
					return obj.M();
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_DatawireStatus"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Category("FDMSRegister")]
		[Description("Status of the communication with Datawire.")]
		[ReadOnly(true)]
		public string DatawireStatus {
			get {
				try {
					return obj.p();
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_FDMSPlatform"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(FdmsregisterFDMSPlatforms.fpNorth)]
		[Category("FDMSRegister")]
		[Description("Specifies the FDMS platform that the transactions will be processed on.")]
		public FdmsregisterFDMSPlatforms FDMSPlatform {
			get {
				try {
					// The engine's integer is cast straight to the enum, so an unnamed value comes
					// back as an undefined enum member instead of an error.
					return (FdmsregisterFDMSPlatforms) ((Za)obj).J();
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
			set {
				try {
					// Any enum value, defined or not, reaches the engine as its integer.
					obj.SX((int) value);
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_MerchantNumber"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		[Category("FDMSRegister")]
		[Description("A unique number used to identify the merchant within the FDMS and Datawire systems.")]
		public string MerchantNumber {
			get {
				try {
					// Read through the Za cast; written through obj.SK, which the constructor also
					// seeds with an empty string.
					return ((Za)obj).w();
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
			set {
				try {
					// Same member the constructor seeds; the value is not checked here.
					obj.SK(value);
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_MerchantTerminalNumber"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		[Category("FDMSRegister")]
		[Description("Used to identify a unique terminal within a merchant location.")]
		public string MerchantTerminalNumber {
			get {
				try {
					// Read and written through the Za cast, on members distinct from those of obj.
					return ((Za)obj).s();
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
			set {
				try {
					((Za)obj).L(value);
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_PingResponseTime"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(0)]
		[Category("FDMSRegister")]
		[Description("Returned after calling the Ping method.")]
		[ReadOnly(true)]
		public int PingResponseTime {
			get {
				try {
					// Read-only integer taken from the engine; this class never writes it.
					return obj.d();
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_PrimaryDiscoveryURL"]/*' />
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Category("FDMSRegister")]
		[Description("URL to use with the ServiceDiscovery method to retrieve a list of service provider URLs.")]
		[ReadOnly(true)]
		public string PrimaryDiscoveryURL {
			get {
				try {
					// Read-only. obj.h here takes no argument, so it is a different member from
					// the DatawireId setter obj.h(value).
					return obj.h();
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_Proxy"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("This property includes a set of properties related to proxy access.")]
		[Category("FDMSRegister")]
		public Proxy Proxy {
			get {
				try {
					// A null from the engine is passed on as a null Proxy.
					tC aux__ = obj.oJ();
					// Each read wraps the engine's value in a new Proxy, so two reads never return
					// the same reference.
					return aux__ == null ? null : new Proxy(aux__);
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
			set {
				try {
					// Null clears the setting; otherwise the wrapper's inner object is handed to
					// the engine.
					obj.hm(value == null ? null : value.Unwrap());
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <summary>
		/// Uses the designer's ShouldSerialize naming convention: the proxy is written into
		/// designer code whenever the engine reports one.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
		  return (this.Proxy != null);
		}
		

		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_SecondaryDiscoveryURL"]/*' />
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
		[Category("FDMSRegister")]
		[Description("URL to use with the ServiceDiscovery method to retrieve a list of service provider URLs.")]
		[ReadOnly(true)]
		public string SecondaryDiscoveryURL {
			get {
				try {
					return obj.R();
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}


		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_ServiceProviders"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(null)]
		[Category("FDMSRegister")]
		[Description("Array containing a list of URLs which may be used to send credit card transactions to.")]
		[ReadOnly(true)]
		public string[] ServiceProviders {
			get {
				try {
					// Read-only array handed straight from the engine.
					return obj.k();
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_SSLAcceptServerCert"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Category("FDMSRegister")]
		[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					// Like Proxy, each read builds a new Certificate wrapper, and null passes
					// through as null.
					mX aux__ = obj.Ce();
					return aux__ == null ? null : new Certificate(aux__);
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
			set {
				try {
					// Null clears the accepted certificate; otherwise the wrapper's inner object
					// goes to the engine.
					obj.vB(value == null ? null : value.Unwrap());
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <summary>
		/// Serialized by the designer only while a certificate is set; SSLCert follows the same
		/// rule below.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
		  return (SSLAcceptServerCert != null);
		}
		
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_SSLCert"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The certificate to be used during SSL negotiation.")]
		[Category("FDMSRegister")]
		[Editor("IxraRa.SyneLio.CertificateUITypeEditor, IxraRa.SyneLio.Design, Version=16.0.0.0, Culture=neutral, PublicKeyToken=cdc168f89cffe9cf", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public Certificate SSLCert {
			get {
				try {
					mX aux__ = obj.CI();
					return aux__ == null ? null : new Certificate(aux__);
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
			set {
				try {
					obj.vM(value == null ? null : value.Unwrap());
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <summary>
		/// Serialized by the designer only while a client certificate is set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
		  return (SSLCert != null);
		}
		
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_SSLProvider"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("This specifies the SSL/TLS implementation to use.")]
		[DefaultValue(FdmsregisterSSLProviders.sslpAutomatic)]
		[Category("FDMSRegister")]
		public FdmsregisterSSLProviders SSLProvider {
			get {
				try {
					// Like FDMSPlatform, the engine's integer is cast to the enum unchecked, and
					// the setter below passes it back the same way.
					return (FdmsregisterSSLProviders) obj.CJ();
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
			set {
				try {
					obj.vF((int) value);
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_SSLServerCert"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The server certificate for the last established connection.")]
		[ReadOnly(true)]
		[Category("FDMSRegister")]
		public Certificate SSLServerCert {
			get {
				try {
					mX aux__ = obj.CU();
					return aux__ == null ? null : new Certificate(aux__);
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <summary>
		/// Always false: the server certificate is read-only, so the designer must never write an
		/// assignment for it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
		  return false;
		}
		
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_Timeout"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Description("A timeout for the component.")]
		[DefaultValue(30)]
		[Category("FDMSRegister")]
		public int Timeout {
			get {
				try {
					return obj.B();
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
			set {
				try {
					// obj.z here takes the timeout value, while Reset calls the argument-free
					// obj.z.
					obj.z(value);
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_TransactionNumber"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("")]
		[Category("FDMSRegister")]
		[Description("Uniquely identifies the transaction.")]
		public string TransactionNumber {
			get {
				try {
					return obj.J();
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
			set {
				try {
					// The value is passed to the engine unchecked.
					obj.n(value);
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio/FDMSRegister[@name="prop_URL"]/*' />
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue("https://support.datawire.net/production_expresso/SRS.do")]
		[Category("FDMSRegister")]
		[Description("Location of the Datawire server to which transactions are sent.")]
		public string URL {
			get {
				try {
					return obj.ot();
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
			set {
				try {
					// Replaces the default the constructor set; the value is not checked here.
					obj.hO(value);
				} catch(ru e) {
					throw new SyneLioFdmsregisterException(e);
				}
			}
		}

		/// <summary>
		/// This is the main initialization method.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio[@name="sub_Activate"]/*' />
		public void Activate() {
			// RTKCheck sits outside the try, so its exceptions reach the caller unwrapped; every
			// operation below does the same.
			RTKCheck();
			try {
				// Starts the engine's initialization; an engine failure reaches the caller as
				// SyneLioFdmsregisterException.
				obj.s();
			} catch(ru e) {
				throw new SyneLioFdmsregisterException(e);
			}
		}
		
		/// <summary>
		/// Returns SyneLio's configuration data.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio[@name="sub_Config"]/*' />
		public string Config(string configurationString) {
			// Four exact, case-sensitive keys are answered here without RTKCheck or the engine.
			// Any other string, including null, goes on to the engine.
			if (configurationString == "NodeID") return tW.n();
			else if (configurationString == "BuildInfo") return "16.0.8479";
			else if (configurationString == "MajorVersion") return "16";
			else if (configurationString == "LicenseInfo") return nt.F(19, typeof(Fdmsregister), rtk, "");
			// A setting such as " usefipscompliantapi=true" matches: leading spaces are trimmed,
			// case is ignored, and the '=' sits after position 0. nt.U then receives the key
			// before the string is forwarded to the engine as usual.
			if (configurationString != null && configurationString.TrimStart().StartsWith("UseFIPSCompliantAPI", StringComparison.CurrentCultureIgnoreCase) && configurationString.IndexOf('=') > 0) {
				nt.U(rtk);
			}
			// Runs only for strings the engine has to answer; the four local keys return before
			// this.
			RTKCheck();
			try {
				return obj.j(configurationString);
			} catch(ru e) {
				throw new SyneLioFdmsregisterException(e);
			}
		}
		
		/// <summary>
		/// Cancels the currently pending credit card transaction.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio[@name="sub_Interrupt"]/*' />
		public void Interrupt() {
			RTKCheck();
			try {
				// The argument-free obj.j is a different member from the obj.j(string) that Config
				// calls.
				obj.j();
			} catch(ru e) {
				throw new SyneLioFdmsregisterException(e);
			}
		}
		
		/// <summary>
		/// Sends a ping to the specified transaction server.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio[@name="sub_Ping"]/*' />
		public void Ping(string url) {
			RTKCheck();
			try {
				// The url goes to the engine unchecked.
				obj.E(url);
			} catch(ru e) {
				throw new SyneLioFdmsregisterException(e);
			}
		}
		
		/// <summary>
		/// Registers the merchant with the FDMS service.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio[@name="sub_Register"]/*' />
		public void Register() {
			RTKCheck();
			try {
				// Runs the engine's registration using the identifiers set through the properties;
				// engine failures come back as SyneLioFdmsregisterException.
				obj.w();
			} catch(ru e) {
				throw new SyneLioFdmsregisterException(e);
			}
		}
		
		/// <summary>
		/// Resets the SyneLio/REGISTER class.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio[@name="sub_Reset"]/*' />
		public void Reset() {
			RTKCheck();
			try {
				// The argument-free obj.z is distinct from obj.z(int), which the Timeout setter
				// uses.
				obj.z();
			} catch(ru e) {
				throw new SyneLioFdmsregisterException(e);
			}
		}
		
		/// <summary>
		/// Queries the specified service provider for a list of other available service providers.
		/// </summary>
		/// <include file="IxraRa.SyneLio_dr.xml" path='IxraRa/SyneLio[@name="sub_ServiceDiscovery"]/*' />
		public void ServiceDiscovery(string url) {
			RTKCheck();
			try {
				// obj.F is called directly here, while the ApplicationId setter reaches
				// ((Za)obj).F through the cast; the two are distinct members.
				obj.F(url);
			} catch(ru e) {
				throw new SyneLioFdmsregisterException(e);
			}
		}
		
    }
}
