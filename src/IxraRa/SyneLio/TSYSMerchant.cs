using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The merchant identification and location data sent with each TSYS request.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class TSYSMerchant : System.ICloneable
{
	private calvirix.WFi obj;

	/// <summary>
	/// Instantiates a new instance of the %s class.
	/// </summary>
	public TSYSMerchant()
	{
		obj = new calvirix.WFi();
	}

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal TSYSMerchant(calvirix.WFi obj)
	{
		this.obj = obj;
	}

	internal calvirix.WFi Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The merchant's bank identification number (BIN), 6 digits.
	/// </summary>
	[DefaultValueAttribute("")]
	public string BankId
	{
		get { return obj.n(); }
		set
		{
			try
			{
				obj.n(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The merchant category code, 4 digits.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CategoryCode
	{
		get { return obj.F(); }
		set
		{
			try
			{
				obj.F(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The merchant's city (13 characters at most).
	/// </summary>
	[DefaultValueAttribute("")]
	public string City
	{
		get { return obj.E(); }
		set
		{
			try
			{
				obj.E(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The merchant's country code, 3 digits.
	/// </summary>
	[DefaultValueAttribute("840")]
	public string CountryCode
	{
		get { return obj.u(); }
		set
		{
			try
			{
				obj.u(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The currency code, 3 digits.
	/// </summary>
	[DefaultValueAttribute("840")]
	public string CurrencyCode
	{
		get { return obj.L(); }
		set
		{
			try
			{
				obj.L(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The merchant's language indicator, 2 digits.
	/// </summary>
	[DefaultValueAttribute("00")]
	public string Language
	{
		get { return obj.C(); }
		set
		{
			try
			{
				obj.C(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The merchant's name (25 characters at most).
	/// </summary>
	[DefaultValueAttribute("")]
	public string Name
	{
		get { return obj.h(); }
		set
		{
			try
			{
				obj.h(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The merchant number, 12 digits.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Number
	{
		get { return obj.s(); }
		set
		{
			try
			{
				obj.s(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The merchant's customer service phone (13 characters at most).
	/// </summary>
	[DefaultValueAttribute("")]
	public string ServicePhone
	{
		get { return obj.i(); }
		set
		{
			try
			{
				obj.i(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The merchant's state, 2 characters.
	/// </summary>
	[DefaultValueAttribute("")]
	public string State
	{
		get { return obj.J(); }
		set
		{
			try
			{
				obj.J(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The merchant's store number, 4 digits.
	/// </summary>
	[DefaultValueAttribute("")]
	public string StoreNumber
	{
		get { return obj.Z(); }
		set
		{
			try
			{
				obj.Z(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The merchant's terminal number, 4 digits.
	/// </summary>
	[DefaultValueAttribute("")]
	public string TerminalNumber
	{
		get { return obj.WG(); }
		set
		{
			try
			{
				obj.WG(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The merchant's time zone code, 3 digits.
	/// </summary>
	[DefaultValueAttribute("705")]
	public string TimeZone
	{
		get { return obj.WW(); }
		set
		{
			try
			{
				obj.WW(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The merchant's zip code (9 characters at most).
	/// </summary>
	[DefaultValueAttribute("")]
	public string Zip
	{
		get { return obj.Wy(); }
		set
		{
			try
			{
				obj.Wy(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Creates a new instance of this TSYSMerchant with the same value.
	/// </summary>
	public object Clone()
	{
		return new TSYSMerchant((calvirix.WFi)obj.Clone());
	}
}
}
