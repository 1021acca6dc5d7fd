using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The gateway's answer to a TSYS HC authorization.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class TSYSHCResponse
{
	private calvirix.WFb obj;

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal TSYSHCResponse(calvirix.WFb obj)
	{
		this.obj = obj;
	}

	internal calvirix.WFb Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The amount found in the additional-amounts list (A43) under code "40" and subcode "01", with a leading "-" for a debit (B4 "D"); empty when there is none.
	/// </summary>
	public string AdditionalAmount
	{
		get { return obj.WF(); }
	}

	/// <summary>
	/// The amount of the answer (A15).
	/// </summary>
	public string Amount
	{
		get { return obj.n(); }
	}

	/// <summary>
	/// The approval code (A84).
	/// </summary>
	public string ApprovalCode
	{
		get { return obj.L(); }
	}

	/// <summary>
	/// The commercial card type (A87): 1 to 4 for B, D, R and S, 0 for none.
	/// </summary>
	public int CommercialCardType
	{
		get { return obj.WW(); }
	}

	/// <summary>
	/// The value of tag A88 of the answer.
	/// </summary>
	public string FieldA88
	{
		get { return obj.h(); }
	}

	/// <summary>
	/// The value of tag A91 of the answer as a number (21 is reported as 4).
	/// </summary>
	public int FieldA91
	{
		get { return obj.Wy(); }
	}

	/// <summary>
	/// The value of tag A93 of the answer.
	/// </summary>
	public string FieldA93
	{
		get { return obj.E(); }
	}

	/// <summary>
	/// The value of tag A95 of the answer.
	/// </summary>
	public string FieldA95
	{
		get { return obj.i(); }
	}

	/// <summary>
	/// The value of tag A96 of the answer.
	/// </summary>
	public string FieldA96
	{
		get { return obj.WK(); }
	}

	/// <summary>
	/// The value of tag A97 of the answer.
	/// </summary>
	public string FieldA97
	{
		get { return obj.C(); }
	}

	/// <summary>
	/// The response code (A83); "200" is the gateway's success code.
	/// </summary>
	public string ResponseCode
	{
		get { return obj.u(); }
	}

	/// <summary>
	/// The response text (A85).
	/// </summary>
	public string ResponseText
	{
		get { return obj.J(); }
	}

	/// <summary>
	/// The retrieval number that identifies the transaction at the gateway (A86).
	/// </summary>
	public string RetrievalNumber
	{
		get { return obj.s(); }
	}

	/// <summary>
	/// The status of the answer (A80).
	/// </summary>
	public int Status
	{
		get { return obj.F(); }
	}

	/// <summary>
	/// The transaction date (A81).
	/// </summary>
	public string TransactionDate
	{
		get { return obj.Z(); }
	}

	/// <summary>
	/// The transaction number echoed by the gateway (A17).
	/// </summary>
	public string TransactionNumber
	{
		get { return obj.Wn(); }
	}

	/// <summary>
	/// The transaction time (A82).
	/// </summary>
	public string TransactionTime
	{
		get { return obj.WG(); }
	}
}

}
