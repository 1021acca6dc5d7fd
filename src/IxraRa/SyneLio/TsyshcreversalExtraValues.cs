/*
 * Supplies licenses for Tsyshcreversal to LicenseManager. At runtime a saved key becomes both the
 * license and the instance's RuntimeLicense. Otherwise a key from nt.h is saved into the context,
 * and a keyless nm is returned.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security;
using calvirix;
namespace IxraRa.SyneLio {
	#pragma warning disable 1591
    internal sealed class TsyshcreversalExtraValues : LicenseProvider
    {
        public override System.ComponentModel.License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions)
        {
            nm lic = null;
            if (context == null) {
                // A null result makes LicenseManager.Validate throw LicenseException.
                return null;
            }
        	if (context.UsageMode == LicenseUsageMode.Runtime) {
                string savedKey = null;
                try {
                    savedKey = context.GetSavedLicenseKey(type, null);
                }catch (SecurityException _ex){}
                if (savedKey != null) {
                    // The key is encoded with Encoding.Default plus a trailing NUL. The cast
                    // requires instance to be a Tsyshcreversal.
                    lic = new nm(Encoding.Default.GetBytes(savedKey+"\0"));
    				Tsyshcreversal pu = (Tsyshcreversal)instance;
                    pu.RuntimeLicense = savedKey;

                }
                if (lic != null)
                    return lic;
            }
            if (lic == null) {
                string objText = null;
                int z = 0;
                try {
                    objText = nt.h(83, type, ref z);
                }catch(Exception _ex) {}

                if (objText != null)
                    context.SetSavedLicenseKey(type, objText);
            }

            return new nm(null);
        }
    }
	#pragma warning restore 1591
}
