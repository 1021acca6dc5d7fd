/*
 * Supplies licenses for Fdmslevel2. At runtime a saved key is wrapped null-terminated in
 * calvirix.nm and copied to RuntimeLicense; the instance is cast to Fdmslevel2, so another type
 * throws. Otherwise calvirix.nt.h with code 17 supplies a key, which is saved into the context,
 * and an empty calvirix.nm is returned.
 */
using System;
using System.Text;
using System.Security;
using System.ComponentModel;

namespace IxraRa.SyneLio
{
	internal sealed class Fdmslevel2ExtraValues : LicenseProvider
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
					Fdmslevel2 p = (Fdmslevel2)instance;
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
					key = calvirix.nt.h(17, type, ref licInfo);
				} catch (Exception) {}
				if (key != null) context.SetSavedLicenseKey(type, key);
			}

			return new calvirix.nm(null);
		}
	}
}
