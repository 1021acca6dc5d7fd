/*
 * Acts as a .NET license provider: at runtime it reads a saved key from the context, wraps it in
 * an nm and copies it to the Fdmsrcdebit instance; otherwise it asks nt.h for a key and saves it
 * into the context.
 */
using System;
using System.ComponentModel;
using calvirix;
namespace IxraRa.SyneLio
{
	internal sealed class FdmsrcdebitExtraValues: LicenseProvider
	{
		public override License GetLicense(LicenseContext context,Type type, Object instance, bool allowExceptions)
		{
			nm license = null;
			if (context == null) return null;
			if(context.UsageMode == LicenseUsageMode.Runtime)
			{
				string key = null;
				try
				{
					key = context.GetSavedLicenseKey(type,null);
				}
				catch(System.Security.SecurityException) {}
				if(key != null)
				{
					// The key text gets a trailing NUL and is encoded with the system default code
					// page.
					license = new nm(System.Text.Encoding.Default.GetBytes(key+"\0"));
					Fdmsrcdebit p = (Fdmsrcdebit)instance;
					p.RuntimeLicense = key;
				}
				if (license != null) return license;
			}
			if (license == null)
			{
				string key = null;
				int outlen = 0;
				try
				{
					key = nt.h(31, type, ref outlen);
				}
				catch(System.Exception ) {}
				if (key != null)
					context.SetSavedLicenseKey(type,key);
			}
			// Reached at design time or when no saved key exists.
			return new nm(null);
		}
	}
}
