using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// Level 2 data (purchase id, sales tax, ship-to zip) sent with a Paymentech authorization.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class PTechLevel2 : System.ICloneable
{
	private calvirix.Wyi obj = null;

	public PTechLevel2()
	{
		obj = new calvirix.Wyi();
	}

	public PTechLevel2(string purchaseId, string salesTax, string shipToZip)
	{
		obj = new calvirix.Wyi(purchaseId, salesTax, shipToZip);
	}

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal PTechLevel2(calvirix.Wyi obj)
	{
		this.obj = obj;
	}

	internal calvirix.Wyi Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// Purchase identifier (up to 17 characters).
	/// </summary>
	[DefaultValueAttribute("")]
	public string PurchaseId
	{
		get
		{
			try
			{
				return obj.g();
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
				obj.h(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Sales tax amount, "EXEMPT", or empty (up to 9 characters).
	/// </summary>
	[DefaultValueAttribute("")]
	public string SalesTax
	{
		get
		{
			try
			{
				return obj.T();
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
				obj.R(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Ship-to zip code (up to 9 characters).
	/// </summary>
	[DefaultValueAttribute("")]
	public string ShipToZip
	{
		get
		{
			try
			{
				return obj.Y();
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
				obj.d(value);
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Creates a new instance of this PTechLevel2 with the same value.
	/// </summary>
	public object Clone()
	{
		return new PTechLevel2((calvirix.Wyi)obj.Clone());
	}
}

}
