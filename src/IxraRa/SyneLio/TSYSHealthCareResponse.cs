using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The host's answer to a TSYS health-care authorization (the authorized amount may be partial).
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class TSYSHealthCareResponse
{
	private calvirix.WFZ obj;

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal TSYSHealthCareResponse(calvirix.WFZ obj)
	{
		this.obj = obj;
	}

	internal calvirix.WFZ Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The approval code returned by the host.
	/// </summary>
	public string ApprovalCode
	{
		get { return obj.d(); }
	}

	/// <summary>
	/// The amount the host authorized, when it returned one.
	/// </summary>
	public string AuthorizedAmount
	{
		get { return obj.w(); }
	}

	/// <summary>
	/// The authorization source code.
	/// </summary>
	public string AuthSource
	{
		get { return obj.p(); }
	}

	/// <summary>
	/// The address verification result.
	/// </summary>
	public string AVSResult
	{
		get { return obj.V(); }
	}

	/// <summary>
	/// The commercial card type from response group 001 (0 none, 1 to 4 for B, D, R and S).
	/// </summary>
	public int CommercialCardType
	{
		get { return obj.J(); }
	}

	/// <summary>
	/// The card verification value result.
	/// </summary>
	public string CVVResult
	{
		get { return obj.n(); }
	}

	/// <summary>
	/// The data of response group 034, when returned.
	/// </summary>
	public string Group034Data
	{
		get { return obj.wd(); }
	}

	/// <summary>
	/// The indicator of response group 061, when returned.
	/// </summary>
	public string Group061Indicator
	{
		get { return obj.Wd(); }
	}

	/// <summary>
	/// The response code ("00" approved).
	/// </summary>
	public string ResponseCode
	{
		get { return obj.o(); }
	}

	/// <summary>
	/// The response text.
	/// </summary>
	public string ResponseText
	{
		get { return obj.h(); }
	}

	/// <summary>
	/// The retrieval reference number.
	/// </summary>
	public string RetrievalNumber
	{
		get { return obj.x(); }
	}

	/// <summary>
	/// The returned authorization characteristics indicator.
	/// </summary>
	public string ReturnedACI
	{
		get { return obj.i(); }
	}

	/// <summary>
	/// The transaction date, MMDDYY.
	/// </summary>
	public string TransactionDate
	{
		get { return obj.s(); }
	}

	/// <summary>
	/// The transaction identifier.
	/// </summary>
	public string TransactionId
	{
		get { return obj.C(); }
	}

	/// <summary>
	/// The transaction (sequence) number echoed by the host.
	/// </summary>
	public string TransactionNumber
	{
		get { return obj.F(); }
	}

	/// <summary>
	/// The transaction time, HHMMSS.
	/// </summary>
	public string TransactionTime
	{
		get { return obj.R(); }
	}

	/// <summary>
	/// The validation code.
	/// </summary>
	public string ValidationCode
	{
		get { return obj.Z(); }
	}
}
}
