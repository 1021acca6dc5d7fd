using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// Hotel/lodging data sent with a Paymentech authorization or detail record.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class PTechHotelInfo
{
	private calvirix.Wys obj = null;

	public PTechHotelInfo()
	{
		obj = new calvirix.Wys();
	}

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal PTechHotelInfo(calvirix.Wys obj)
	{
		this.obj = obj;
	}

	internal calvirix.Wys Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// Sale code, 0 to 7.
	/// </summary>
	[DefaultValueAttribute(1)]
	public int SaleCode
	{
		get
		{
			try
			{
				return obj.F();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
		set
		{
			try
			{
				obj.B(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Charge descriptor, 0 to 7.
	/// </summary>
	[DefaultValueAttribute(1)]
	public int ChargeDescriptor
	{
		get
		{
			try
			{
				return obj.E();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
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
	/// Length of stay, 1 to 99 days.
	/// </summary>
	[DefaultValueAttribute(1)]
	public int Duration
	{
		get
		{
			try
			{
				return obj.i();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
		set
		{
			try
			{
				obj.M(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Whether the guest is a preferred customer.
	/// </summary>
	[DefaultValueAttribute(false)]
	public bool PreferredCustomer
	{
		get
		{
			try
			{
				return obj.s();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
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
	/// Arrival date (6 digits).
	/// </summary>
	[DefaultValueAttribute("")]
	public string ArrivalDate
	{
		get
		{
			try
			{
				return obj.C();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
		set
		{
			try
			{
				obj.p(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Departure date (6 digits).
	/// </summary>
	[DefaultValueAttribute("")]
	public string DepartureDate
	{
		get
		{
			try
			{
				return obj.h();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
		set
		{
			try
			{
				obj.g(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Amount of extra charges.
	/// </summary>
	[DefaultValueAttribute("0.00")]
	public string ExtraChargeAmount
	{
		get
		{
			try
			{
				return obj.u();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
		set
		{
			try
			{
				obj.o(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Extra charges code (6 digits).
	/// </summary>
	[DefaultValueAttribute("000000")]
	public string ExtraChargesCode
	{
		get
		{
			try
			{
				return obj.L();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
		set
		{
			try
			{
				obj.x(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

}

}
