using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// Level 2 (purchasing card) data of an FDMS Rapid Connect transaction.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class FDMSRcLevel2 : System.ICloneable, IDisposable, calvirix.rh
{
	private calvirix.WGX obj = null;

	/// <summary>
	/// Instantiates a new instance of the FDMSRcLevel2 class.
	/// </summary>
	public FDMSRcLevel2()
	{
		obj = new calvirix.WGX();
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal FDMSRcLevel2(calvirix.WGX obj)
	{
		this.obj = obj;
	}
	internal calvirix.WGX Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The card type of the level 2 data: 1, 2 or 3.
	/// </summary>
	[DefaultValueAttribute(0)]
	public int CardType
	{
		get
		{
			try
			{
				return obj.qU();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.RR(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The destination zip code.
	/// </summary>
	[DefaultValueAttribute("")]
	public string DestinationZip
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
		set
		{
			try
			{
				obj.k(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The merchant tax id.
	/// </summary>
	[DefaultValueAttribute("")]
	public string MerchantTaxId
	{
		get
		{
			try
			{
				return obj.x();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.E(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The order number.
	/// </summary>
	[DefaultValueAttribute("")]
	public string OrderNumber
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
		set
		{
			try
			{
				obj.B(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The product description.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ProductDescription
	{
		get
		{
			try
			{
				return obj.i();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.d(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The purchase identifier.
	/// </summary>
	[DefaultValueAttribute("")]
	public string PurchaseIdentifier
	{
		get
		{
			try
			{
				return obj.F();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.T(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The tax amount.
	/// </summary>
	[DefaultValueAttribute("")]
	public string TaxAmount
	{
		get
		{
			try
			{
				return obj.qp();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.V(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The tax indicator.
	/// </summary>
	[DefaultValueAttribute(0)]
	public int TaxIndicator
	{
		get
		{
			try
			{
				return obj.qq();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.RB(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Releases all resources used by this FDMSRcLevel2.
	/// </summary>
	public void Dispose()
	{
		obj = null;
	}
	/// <summary>
	/// Creates a new instance of this FDMSRcLevel2 with the same value.
	/// </summary>
	public object Clone()
	{
		return new FDMSRcLevel2((calvirix.WGX)obj.Clone());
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
