/*
 * Issues licenses for Tsysdebit via the .NET LicenseProvider mechanism: at runtime a saved key is
 * wrapped in an nm license and copied to the instance; otherwise a key from calvirix.nt.h is saved
 * into the context.
 */
using System.Runtime.Versioning;
using System.ComponentModel;
using calvirix;

namespace IxraRa.SyneLio {
  internal sealed class TsysdebitExtraValues : LicenseProvider {

    public override License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions) {
      nm aLicense = null;
      if (context == null) return null;
      if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
        string s = null;
        try {
          // A SecurityException is swallowed, leaving s null so the fallback branch runs.
          s = context.GetSavedLicenseKey(type, null);
        }
        catch (System.Security.SecurityException) {
        }
        if (s != null) {
          // The key gets a trailing NUL before being encoded with the system default code page.
          aLicense = new calvirix.nm(System.Text.Encoding.Default.GetBytes(s + "\x00"));
          ((IxraRa.SyneLio.Tsysdebit)instance).RuntimeLicense = s;
        }
        if (aLicense != null) return aLicense;
      }
      if (aLicense == null) {
        string s = null;
        int j = 0;
        try {
          s = calvirix.nt.h(62, type, ref j);
        }
        catch (System.Exception) {
        }
        if (s != null) context.SetSavedLicenseKey(type, s);
      }
      return new calvirix.nm(null);
    }
  }
}
