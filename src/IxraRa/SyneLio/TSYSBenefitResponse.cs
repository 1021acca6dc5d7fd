using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The host's answer to a TSYS EBT benefit transaction.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class TSYSBenefitResponse
{
	private calvirix.WnP obj;

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal TSYSBenefitResponse(calvirix.WnP obj)
	{
		this.obj = obj;
	}

	internal calvirix.WnP Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The approval code returned by the host.
	/// </summary>
	public string ApprovalCode
	{
		get { return ((calvirix.WFZ)obj).d(); }
	}

	/// <summary>
	/// The amount the host authorized, when it returned one.
	/// </summary>
	public string AuthorizedAmount
	{
		get { return ((calvirix.WFZ)obj).w(); }
	}

	/// <summary>
	/// The authorization source code.
	/// </summary>
	public string AuthSource
	{
		get { return ((calvirix.WFZ)obj).p(); }
	}

	/// <summary>
	/// The address verification result.
	/// </summary>
	public string AVSResult
	{
		get { return ((calvirix.WFZ)obj).V(); }
	}

	/// <summary>
	/// The commercial card type from response group 001 (0 none, 1 to 4 for B, D, R and S).
	/// </summary>
	public int CommercialCardType
	{
		get { return ((calvirix.WFZ)obj).J(); }
	}

	/// <summary>
	/// The card verification value result.
	/// </summary>
	public string CVVResult
	{
		get { return ((calvirix.WFZ)obj).n(); }
	}

	/// <summary>
	/// The data of response group 034, when returned.
	/// </summary>
	public string Group034Data
	{
		get { return ((calvirix.WFZ)obj).wd(); }
	}

	/// <summary>
	/// The indicator of response group 061, when returned.
	/// </summary>
	public string Group061Indicator
	{
		get { return ((calvirix.WFZ)obj).Wd(); }
	}

	/// <summary>
	/// The response code ("00" approved).
	/// </summary>
	public string ResponseCode
	{
		get { return ((calvirix.WFZ)obj).o(); }
	}

	/// <summary>
	/// The response text.
	/// </summary>
	public string ResponseText
	{
		get { return ((calvirix.WFZ)obj).h(); }
	}

	/// <summary>
	/// The retrieval reference number.
	/// </summary>
	public string RetrievalNumber
	{
		get { return ((calvirix.WFZ)obj).x(); }
	}

	/// <summary>
	/// The returned authorization characteristics indicator.
	/// </summary>
	public string ReturnedACI
	{
		get { return ((calvirix.WFZ)obj).i(); }
	}

	/// <summary>
	/// The transaction date, MMDDYY.
	/// </summary>
	public string TransactionDate
	{
		get { return ((calvirix.WFZ)obj).s(); }
	}

	/// <summary>
	/// The transaction identifier.
	/// </summary>
	public string TransactionId
	{
		get { return ((calvirix.WFZ)obj).C(); }
	}

	/// <summary>
	/// The transaction (sequence) number echoed by the host.
	/// </summary>
	public string TransactionNumber
	{
		get { return ((calvirix.WFZ)obj).F(); }
	}

	/// <summary>
	/// The transaction time, HHMMSS.
	/// </summary>
	public string TransactionTime
	{
		get { return ((calvirix.WFZ)obj).R(); }
	}

	/// <summary>
	/// The validation code.
	/// </summary>
	public string ValidationCode
	{
		get { return ((calvirix.WFZ)obj).Z(); }
	}

	/// <summary>
	/// The available balance returned by the host.
	/// </summary>
	public string Balance
	{
		get { return ((calvirix.WnL)obj).M(); }
	}

	/// <summary>
	/// The debit reference number (trace/reference block).
	/// </summary>
	public string DebitReference
	{
		get { return ((calvirix.WnL)obj).i(); }
	}

	/// <summary>
	/// The debit response indicator.
	/// </summary>
	public string DebitIndicator
	{
		get { return ((calvirix.WnL)obj).d(); }
	}

	/// <summary>
	/// The debit network that handled the transaction.
	/// </summary>
	public string DebitNetwork
	{
		get { return ((calvirix.WnL)obj).g(); }
	}

	/// <summary>
	/// The debit approval data.
	/// </summary>
	public string DebitApproval
	{
		get { return ((calvirix.WnL)obj).L(); }
	}

	/// <summary>
	/// The first balance of account type 96.
	/// </summary>
	public string CashBenefitBalance
	{
		get { return ((calvirix.WnP)obj).F(); }
	}

	/// <summary>
	/// The second balance of account type 96.
	/// </summary>
	public string CashBenefitLedgerBalance
	{
		get { return ((calvirix.WnP)obj).C(); }
	}

	/// <summary>
	/// The first balance of account type 98.
	/// </summary>
	public string FoodStampBalance
	{
		get { return ((calvirix.WnP)obj).h(); }
	}

	/// <summary>
	/// The second balance of account type 98.
	/// </summary>
	public string FoodStampLedgerBalance
	{
		get { return ((calvirix.WnP)obj).L(); }
	}
}
}
