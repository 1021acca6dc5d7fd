namespace IxraRa.SyneLio
{
	internal sealed class FdmsgiftcardExtraValues : System.ComponentModel.LicenseProvider
	{
		public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions)
		{
			calvirix.nm license = null;
			if (context == null)
			{
				return null;
			}
			// At runtime only the key saved in the context is used. A SecurityException while
			// reading it counts as no key.
			if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
			{
				string text = null;
				try
				{
					text = context.GetSavedLicenseKey(type, null);
				}
				catch (System.Security.SecurityException)
				{
				}
				if (text != null)
				{
					string text2 = text;
					// The key gets a trailing NUL before encoding. The instance is cast to
					// Fdmsgiftcard, so it must be one.
					license = new calvirix.nm(System.Text.Encoding.Default.GetBytes(text2 + '\0'));
					System.ComponentModel.Component component = (System.ComponentModel.Component)instance;
					((Fdmsgiftcard)component).RuntimeLicense = text;
				}
				if (license != null)
				{
					return license;
				}
			}
			if (license == null)
			{
				string text = null;
				int version = 0;
				try
				{
					text = calvirix.nt.h(14, type, ref version);
				}
				catch (System.Exception)
				{
				}
				if (text != null)
				{
					// Saving the found key lets a later runtime call read it from the context.
					context.SetSavedLicenseKey(type, text);
					return new calvirix.nm(null);
				}
			}
			// Null is returned only when context is null.
			return new calvirix.nm(null);
		}
	}
}
