using System;
using System.Text;
using System.ComponentModel;

namespace IxraRa.SyneLio
{
	[LicenseProvider(typeof(IxraRa.SyneLio.FdmsdetailrecordExtraValues))]
	[DefaultEvent("OnError")]
	public partial class Fdmsdetailrecord : System.ComponentModel.Component, calvirix.WKr{
		/// <summary>
		/// Shared by every instance; passed to LockContext and UnlockContext so only this class can
		/// release the license context it locks.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		private static object httpCtx = null;
		/// <summary>
		/// Any exception while resolving the context yields null, so a failure here sends
		/// construction down the plain Validate path instead of aborting it.
		/// </summary>
		private static object GetHttpContext() {
    	  try {
    	    return httpCtx ?? GetHttpContextBase();
    	  } catch {
    	    return null;
    	  }
    	}
    /// <summary>
    /// Always returns null here, so GetHttpContext is non-null only when httpCtx has been set.
    /// </summary>
    private static object GetHttpContextBase() {
    	  return null;
    	}	
    }
    /// <summary>
    /// License provider named in the class attribute; LicenseManager.Validate calls GetLicense on
    /// it for each Fdmsdetailrecord being validated.
    /// </summary>
    sealed class FdmsdetailrecordExtraValues : LicenseProvider {
        
        /// <summary>
        /// This method is called by the .NET framework when the component needs to be initialized.
        /// </summary>
        /// <param name="context">Provides information about the licence, such as whether we are at design-time or runtime.</param>
        /// <param name="type">The type of the component we need a licence for.</param>
        /// <param name="instance">The component instance, we can use this to get hold of the RTK in the case of a deployment license.  This will be null in design-time however.</param>
        /// <param name="allowExceptions">If true we throw a specific licence exception instead of just returning null.</param>
        /// <returns>A context specific licence.</returns>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
          calvirix.nm licence = null;
          if ( context == null ) return null;
          
          if (context.UsageMode == LicenseUsageMode.Runtime ) {
            // First attempt to get the saved key from the context.  This is only possible if a design time component previously
            // called SetSavedLicenseKey, storing the runtime licence.
            string key = null;
            try {
              // A SecurityException in a partial-trust host is swallowed and treated as no saved
              // key.
              key = context.GetSavedLicenseKey(type, null);
            } catch (System.Security.SecurityException ) { }
    
            if ( key != null ) {
              // Now we set the RTK on the instance.
              string rk = key + "\0";
              // The key is null-terminated before being encoded with the system default code page.
              licence = new calvirix.nm( Encoding.Default.GetBytes(rk) );
              // The cast assumes instance is a Fdmsdetailrecord; a null instance throws here when
              // a saved key exists.
              Fdmsdetailrecord t = (Fdmsdetailrecord) instance;
              t.RuntimeLicense = key;

            }
            
            if (licence != null) return licence;
          }

          if (licence == null) {
            // Attempt to set the context for future use in design-time situations.  We only do this if we didn't get
            // a licence, as if the previous if block passes we have licence.
            string rk = null;
            int mk = 0;
            try {
              
              // Any exception leaves rk null, and then nothing is saved to the context.
              rk = calvirix.nt.h(12, type, ref mk);

            } catch (Exception) { }
            if( rk != null ) context.SetSavedLicenseKey(type, rk);
          }
          
          // Reached whenever no saved key was found, including in design mode; it returns a
          // licence built from null rather than null itself.
          return new calvirix.nm(null);
        }
      }
}
