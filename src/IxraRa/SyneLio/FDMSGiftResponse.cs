using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The response to an FDMS (Datawire) gift card transaction.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class FDMSGiftResponse : System.ICloneable, IDisposable, calvirix.rh
{
	private calvirix.Zu obj = null;

	/// <summary>
	/// Instantiates a new instance of the FDMSGiftResponse class.
	/// </summary>
	public FDMSGiftResponse()
	{
		obj = new calvirix.Zu();
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal FDMSGiftResponse(calvirix.Zu obj)
	{
		this.obj = obj;
	}
	internal calvirix.Zu Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The transaction identifier (field 38).
	/// </summary>
	[DefaultValueAttribute("")]
	public string TransactionId
	{
		get
		{
			try
			{
				return obj.n();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The authorization code (field B0).
	/// </summary>
	[DefaultValueAttribute("")]
	public string AuthorizationCode
	{
		get
		{
			try
			{
				return obj.o();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The merchant code returned by the host.
	/// </summary>
	[DefaultValueAttribute("")]
	public string MerchantCode
	{
		get
		{
			try
			{
				return obj.E();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The response code (field 39).
	/// </summary>
	[DefaultValueAttribute("")]
	public string Code
	{
		get
		{
			try
			{
				return obj.A();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The account expiration date.
	/// </summary>
	[DefaultValueAttribute("")]
	public string AccountExpirationDate
	{
		get
		{
			try
			{
				return obj.g();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The next hand-off value returned by the host.
	/// </summary>
	[DefaultValueAttribute("")]
	public string NextHandOff
	{
		get
		{
			try
			{
				return obj.s();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The account balance (field 75).
	/// </summary>
	[DefaultValueAttribute("")]
	public string AccountBalance
	{
		get
		{
			try
			{
				return obj.L();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The bank identification number returned by the host.
	/// </summary>
	[DefaultValueAttribute("")]
	public string BIN
	{
		get
		{
			try
			{
				return obj.T();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The terminal number (field 11).
	/// </summary>
	[DefaultValueAttribute("")]
	public string TerminalNumber
	{
		get
		{
			try
			{
				return obj.k();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The response text.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Text
	{
		get
		{
			try
			{
				return obj.p();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The card expiration date (field 78).
	/// </summary>
	[DefaultValueAttribute("")]
	public string PANExpirationDate
	{
		get
		{
			try
			{
				return obj.w();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Releases all resources used by this FDMSGiftResponse.
	/// </summary>
	public void Dispose()
	{
		obj = null;
	}
	/// <summary>
	/// Creates a new instance of this FDMSGiftResponse with the same value.
	/// </summary>
	public object Clone()
	{
		return new FDMSGiftResponse((calvirix.Zu)obj.Clone());
	}

	/// <summary>
	/// Used by the SyneLio library for diagnostic purposes.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public string[] GetDescriptiveProps()
	{
		object inner = obj;
		if (inner is calvirix.rh)
		{
			return ((calvirix.rh)inner).GetDescriptiveProps();
		}
		else
			return new string[0];
	}

	/// <summary>
	/// Used by the SyneLio library for diagnostic purposes.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public bool GetShouldSerialize()
	{
		object inner = obj;
		if (inner is calvirix.rh)
		{
			return ((calvirix.rh)inner).GetShouldSerialize();
		}
		else
			return false;
	}
}

}
