using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The response to an FDMS (Datawire) EBT benefit transaction: the fields of FDMSResponse (the inner
/// Zn derives from ZP and WWn) plus the food stamp and cash balances.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class FDMSBenefitResponse : FDMSResponse
{
	/// <summary>
	/// Instantiates a new instance of the FDMSBenefitResponse class.
	/// </summary>
	public FDMSBenefitResponse() : base(new calvirix.Zn())
	{
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal FDMSBenefitResponse(calvirix.Zn obj) : base(obj)
	{
	}
	internal new calvirix.Zn Unwrap()
	{
		return (calvirix.Zn)base.Unwrap();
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
				return Unwrap().h();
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
				return Unwrap().n();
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
				return Unwrap().o();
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
				return Unwrap().d();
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
				return Unwrap().E();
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
				return Unwrap().A();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Creates a new instance of this FDMSBenefitResponse with the same value.
	/// </summary>
	public override object Clone()
	{
		return new FDMSBenefitResponse((calvirix.Zn)Unwrap().Clone());
	}
}

}
