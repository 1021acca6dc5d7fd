using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The host's answer to a TSYS EBT benefit transaction: the fields of TSYSDebitResponse (the inner
/// WnP derives from WnL) plus the EBT balances.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class TSYSBenefitResponse : TSYSDebitResponse
{
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal TSYSBenefitResponse(calvirix.WnP obj) : base(obj)
	{
	}

	internal new calvirix.WnP Unwrap()
	{
		return (calvirix.WnP)base.Unwrap();
	}

	/// <summary>
	/// The first balance of account type 96.
	/// </summary>
	public string CashBenefitBalance
	{
		get { return Unwrap().F(); }
	}

	/// <summary>
	/// The second balance of account type 96.
	/// </summary>
	public string CashBenefitLedgerBalance
	{
		get { return Unwrap().C(); }
	}

	/// <summary>
	/// The first balance of account type 98.
	/// </summary>
	public string FoodStampBalance
	{
		get { return Unwrap().h(); }
	}

	/// <summary>
	/// The second balance of account type 98.
	/// </summary>
	public string FoodStampLedgerBalance
	{
		get { return Unwrap().L(); }
	}
}
}
