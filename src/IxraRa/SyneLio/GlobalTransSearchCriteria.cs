using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The search criteria of a Global Payments transaction search.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class GlobalTransSearchCriteria : System.ICloneable, IDisposable, calvirix.rh
{
	private calvirix.WyG obj = null;

	/// <summary>
	/// Instantiates a new instance of the GlobalTransSearchCriteria class.
	/// </summary>
	public GlobalTransSearchCriteria()
	{
		obj = new calvirix.WyG();
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal GlobalTransSearchCriteria(calvirix.WyG obj)
	{
		this.obj = obj;
	}
	internal calvirix.WyG Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// Approval code to search for.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ApprovalCode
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
		set
		{
			try
			{
				obj.u(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Start of the date range.
	/// </summary>
	[DefaultValueAttribute("")]
	public string BeginDate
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
		set
		{
			try
			{
				obj.Y(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Card number to search for.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CardNumber
	{
		get
		{
			try
			{
				return obj.C();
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
	/// Comma-separated card types to search for (credit searches only).
	/// </summary>
	[DefaultValueAttribute("")]
	public string CardType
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
		set
		{
			try
			{
				obj.g(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Customer id to search for.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CustomerId
	{
		get
		{
			try
			{
				return obj.WW();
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
				obj.h(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// End of the date range.
	/// </summary>
	[DefaultValueAttribute("")]
	public string EndDate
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
				obj.i(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// True leaves out transactions that are not settled.
	/// </summary>
	[DefaultValueAttribute(false)]
	public bool ExcludeNonSettled
	{
		get
		{
			try
			{
				return obj.WG();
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
	/// True leaves out voided transactions.
	/// </summary>
	[DefaultValueAttribute(false)]
	public bool ExcludeVoided
	{
		get
		{
			try
			{
				return obj.Z();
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
				obj.w(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Invoice number to search for.
	/// </summary>
	[DefaultValueAttribute("")]
	public string InvoiceNumber
	{
		get
		{
			try
			{
				return obj.Wa();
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
				obj.va(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Cardholder name to search for.
	/// </summary>
	[DefaultValueAttribute("")]
	public string NameOnCard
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
		set
		{
			try
			{
				obj.Q(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The payment type searched: Credit, Debit or EBT.
	/// </summary>
	[DefaultValueAttribute("Credit")]
	public string PaymentType
	{
		get
		{
			try
			{
				return obj.WE();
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
				obj.ve(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Gateway reference number to search for.
	/// </summary>
	[DefaultValueAttribute("")]
	public string PNRef
	{
		get
		{
			try
			{
				return obj.Wt();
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
				obj.vd(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Register number (summary reports).
	/// </summary>
	[DefaultValueAttribute("")]
	public string RegisterNumber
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
	/// Result code to search for.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ResultCode
	{
		get
		{
			try
			{
				return obj.Wb();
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
				obj.vi(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Comma-separated transaction types to search for.
	/// </summary>
	[DefaultValueAttribute("")]
	public string TransactionType
	{
		get
		{
			try
			{
				return obj.Wr();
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
				obj.vc(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// User that ran the transactions.
	/// </summary>
	[DefaultValueAttribute("")]
	public string UserName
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
		set
		{
			try
			{
				obj.M(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Releases all resources used by this GlobalTransSearchCriteria.
	/// </summary>
	public void Dispose()
	{
		obj = null;
	}
	/// <summary>
	/// Creates a new instance of this GlobalTransSearchCriteria with the same value.
	/// </summary>
	public object Clone()
	{
		return new GlobalTransSearchCriteria((calvirix.WyG)obj.Clone());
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
