using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The response to an FDMS (Datawire) EBT benefit transaction.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class FDMSBenefitResponse : System.ICloneable, IDisposable, calvirix.rh
{
	private calvirix.Zn obj = null;

	/// <summary>
	/// Instantiates a new instance of the FDMSBenefitResponse class.
	/// </summary>
	public FDMSBenefitResponse()
	{
		obj = new calvirix.Zn();
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal FDMSBenefitResponse(calvirix.Zn obj)
	{
		this.obj = obj;
	}
	internal calvirix.Zn Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The authorization characteristics indicator returned by the host (A014 field).
	/// </summary>
	[DefaultValueAttribute("")]
	public string ReturnedACI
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
	/// The response code returned by the host.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Code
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
	/// The approval code returned by the host.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ApprovalCode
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
	/// True when the host approved (captured) the transaction (first response field is 1).
	/// </summary>
	[DefaultValueAttribute(false)]
	public bool Approved
	{
		get
		{
			try
			{
				return ((calvirix.WWn)obj).n();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The commercial card indicator returned in the A048 field.
	/// </summary>
	[DefaultValueAttribute(0)]
	public int CommercialCardResponse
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
	}

	/// <summary>
	/// The card verification result returned by the host.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CVVResult
	{
		get
		{
			try
			{
				return obj.R();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The response text returned by the host.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Text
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
	/// The transaction identifier returned in the A014 field.
	/// </summary>
	[DefaultValueAttribute("")]
	public string TransactionId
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
	/// The validation code returned in the A014 field.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ValidationCode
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
	/// The approved amount returned in the A053 field (partial approvals).
	/// </summary>
	[DefaultValueAttribute("")]
	public string ApprovedAmount
	{
		get
		{
			try
			{
				return obj.yo();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The balance amount returned by the host.
	/// </summary>
	[DefaultValueAttribute("")]
	public string BalanceAmount
	{
		get
		{
			try
			{
				return obj.ys();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The currency of the balance amount.
	/// </summary>
	[DefaultValueAttribute("")]
	public string BalanceCurrency
	{
		get
		{
			try
			{
				return obj.yy();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Food stamp balance, amount type 01.
	/// </summary>
	[DefaultValueAttribute("")]
	public string FoodStampLedgerBalance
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
	/// Food stamp balance, amount type 02.
	/// </summary>
	[DefaultValueAttribute("")]
	public string FoodStampAvailableBalance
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
	/// Food stamp balance, amount type 18.
	/// </summary>
	[DefaultValueAttribute("")]
	public string FoodStampBeginningBalance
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
	/// Cash benefit balance, amount type 01.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CashLedgerBalance
	{
		get
		{
			try
			{
				return obj.d();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Cash benefit balance, amount type 02.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CashAvailableBalance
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
	/// Cash benefit balance, amount type 18.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CashBeginningBalance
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
	/// Releases all resources used by this FDMSBenefitResponse.
	/// </summary>
	public void Dispose()
	{
		obj = null;
	}
	/// <summary>
	/// Creates a new instance of this FDMSBenefitResponse with the same value.
	/// </summary>
	public object Clone()
	{
		return new FDMSBenefitResponse((calvirix.Zn)obj.Clone());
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
