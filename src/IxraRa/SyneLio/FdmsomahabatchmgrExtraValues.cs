#if !LITE
using System;
using System.ComponentModel;
using System.IO.Compression;
using System.Text;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Security.Permissions;
using calvirix;
using IxraRa.SyneLio;

namespace IxraRa.SyneLio
{
	sealed class FdmsomahabatchmgrExtraValues : System.ComponentModel.LicenseProvider
	{
        public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions)
        {
            nm license = null;
            if (context == null)
                return null;

            if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
            {
                string key = null;

                try
                {
                    key = context.GetSavedLicenseKey(type, null);
                }
                catch (System.Security.SecurityException)
                {
                }

                if (key != null)
                {
                    license = new nm(System.Text.Encoding.Default.GetBytes(key + "\0"));
                    Fdmsomahabatchmgr c = (Fdmsomahabatchmgr)instance;
                    c.RuntimeLicense = key;
                }

                if (license != null)
                    return license;
            }

            if (license == null)
            {
                string key = null;
                int lic = 0;
                {
                    try
                    {
                        key = nt.h(24, type, ref lic);
                    }
                    catch (System.Exception)
                    {
                    }

                    if (key != null)
                        context.SetSavedLicenseKey(type, key);
                }
            }

            return new nm(null);
        }
	}

}
#endif
