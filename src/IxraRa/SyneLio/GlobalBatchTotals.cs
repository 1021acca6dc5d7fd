using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The transaction totals of one payment type in a Global Payments batch.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class GlobalBatchTotals : System.ICloneable, IDisposable, calvirix.rh
{
	private calvirix.WWr obj = null;

	/// <summary>
	/// Instantiates a new instance of the GlobalBatchTotals class.
	/// </summary>
	public GlobalBatchTotals()
	{
		obj = new calvirix.WWr();
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal GlobalBatchTotals(calvirix.WWr obj)
	{
		this.obj = obj;
	}
	internal calvirix.WWr Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The total amount of the returns in the batch.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ReturnAmount
	{
		get
		{
			try
			{
				return obj.h();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The number of returns in the batch.
	/// </summary>
	[DefaultValueAttribute(0)]
	public int ReturnCount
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
	/// The total amount of the sales in the batch.
	/// </summary>
	[DefaultValueAttribute("")]
	public string SaleAmount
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
	}

	/// <summary>
	/// The number of sales in the batch.
	/// </summary>
	[DefaultValueAttribute(0)]
	public int SaleCount
	{
		get
		{
			try
			{
				return obj.u();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Releases all resources used by this GlobalBatchTotals.
	/// </summary>
	public void Dispose()
	{
		obj = null;
	}
	/// <summary>
	/// Creates a new instance of this GlobalBatchTotals with the same value.
	/// </summary>
	public object Clone()
	{
		return new GlobalBatchTotals((calvirix.WWr)obj.Clone());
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
