/*
 * Supplies licenses for Fdmshotel. At runtime it reads the saved key from the license context,
 * wraps it null-terminated in a calvirix.nm and copies it to the instance's RuntimeLicense.
 * Otherwise it asks calvirix.nt.h with code 16 for a key, saves any key it gets into the context,
 * and returns calvirix.nm(null).
 */
using System;
using System.Security;
using System.ComponentModel;
using System.Text;

namespace IxraRa.SyneLio
{
	internal sealed class FdmshotelExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			calvirix.nm toReturn = null;

			if (context == null) return null;
			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				string key = null;
				try
				{
					key = context.GetSavedLicenseKey(type, null);
				}
				catch (SecurityException) {}
				if (key != null)
				{
                    toReturn = new calvirix.nm(Encoding.Default.GetBytes(key + "\x00"));
					Fdmshotel p = (Fdmshotel)instance;
					p.RuntimeLicense = key;
				}
				if (toReturn != null) return toReturn;
			}

			if (toReturn == null)
			{
				string key = null;
				int licInfo = 0;

				try
				{
					key = calvirix.nt.h(16, type, ref licInfo);
				} catch (Exception) {}
				if (key != null) context.SetSavedLicenseKey(type, key);
			}

			return new calvirix.nm(null);
		}
	}
}
