using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The details of an earlier transaction, as returned by the gateway.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public sealed class TSYSHCTransactionResult
{
	private calvirix.WFu obj;

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal TSYSHCTransactionResult(calvirix.WFu obj)
	{
		this.obj = obj;
	}

	internal calvirix.WFu Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The authorization characteristics indicator (A94).
	/// </summary>
	public string ACI
	{
		get { return obj.Wy(); }
	}

	/// <summary>
	/// The approval code (A84).
	/// </summary>
	public string ApprovalCode
	{
		get { return obj.n(); }
	}

	/// <summary>
	/// The value of tag A32.
	/// </summary>
	public string FieldA32
	{
		get { return obj.i(); }
	}

	/// <summary>
	/// The value of tag A60.
	/// </summary>
	public string FieldA60
	{
		get { return obj.J(); }
	}

	/// <summary>
	/// The value of tag A64 as a number.
	/// </summary>
	public int FieldA64
	{
		get { return obj.Wt(); }
	}

	/// <summary>
	/// True when tag A65 is "Y".
	/// </summary>
	public bool FieldA65
	{
		get { return obj.Wv(); }
	}

	/// <summary>
	/// The value of tag A88.
	/// </summary>
	public string FieldA88
	{
		get { return obj.s(); }
	}

	/// <summary>
	/// The value of tag A89.
	/// </summary>
	public string FieldA89
	{
		get { return obj.WK(); }
	}

	/// <summary>
	/// The value of tag A91 as a number.
	/// </summary>
	public int FieldA91
	{
		get { return obj.WP(); }
	}

	/// <summary>
	/// The value of tag A92.
	/// </summary>
	public string FieldA92
	{
		get { return obj.C(); }
	}

	/// <summary>
	/// The value of tag A93.
	/// </summary>
	public string FieldA93
	{
		get { return ((calvirix.Wni)obj).o(); }
	}

	/// <summary>
	/// The value of tag A95.
	/// </summary>
	public string FieldA95
	{
		get { return obj.Wn(); }
	}

	/// <summary>
	/// The value of tag A96.
	/// </summary>
	public string FieldA96
	{
		get { return obj.WG(); }
	}

	/// <summary>
	/// The value of tag A97.
	/// </summary>
	public string FieldA97
	{
		get { return obj.F(); }
	}

	/// <summary>
	/// The value of tag A301.
	/// </summary>
	public string FieldA301
	{
		get { return obj.L(); }
	}

	/// <summary>
	/// The value of tag A302.
	/// </summary>
	public string FieldA302
	{
		get { return obj.E(); }
	}

	/// <summary>
	/// The value of tag A303.
	/// </summary>
	public string FieldA303
	{
		get { return obj.u(); }
	}

	/// <summary>
	/// The invoice number (A66).
	/// </summary>
	public string InvoiceNumber
	{
		get { return obj.Z(); }
	}

	/// <summary>
	/// True when the transaction was sent as tax exempt (A62 "2").
	/// </summary>
	public bool IsTaxExempt
	{
		get { return obj.Wm(); }
	}

	/// <summary>
	/// The value of A330/B1 as a number.
	/// </summary>
	public int ItemB1
	{
		get { return ((calvirix.Wni)obj).h(); }
	}

	/// <summary>
	/// The value of A330/B2.
	/// </summary>
	public string ItemB2
	{
		get { return ((calvirix.Wni)obj).E(); }
	}

	/// <summary>
	/// The value of A330/B4.
	/// </summary>
	public string ItemB4
	{
		get { return ((calvirix.Wni)obj).n(); }
	}

	/// <summary>
	/// The value of A330/B6.
	/// </summary>
	public string ItemB6
	{
		get { return ((calvirix.Wni)obj).d(); }
	}

	/// <summary>
	/// The kind of transaction in A330/B5: 1 for "10" (sale), 2 for "13" (credit), 3 for "19" (force), 0 otherwise.
	/// </summary>
	public int ItemTransactionType
	{
		get { return ((calvirix.Wni)obj).g(); }
	}

	/// <summary>
	/// The sales tax amount (A61).
	/// </summary>
	public string LocalSalesTax
	{
		get { return obj.WF(); }
	}

	/// <summary>
	/// The purchase order number (A63).
	/// </summary>
	public string PurchaseOrderNumber
	{
		get { return obj.WW(); }
	}

	/// <summary>
	/// The response code (A83).
	/// </summary>
	public string ResponseCode
	{
		get { return obj.h(); }
	}

	/// <summary>
	/// The settlement amount (A68).
	/// </summary>
	public string SettleAmount
	{
		get { return ((calvirix.Wni)obj).A(); }
	}

	/// <summary>
	/// The status (A80).
	/// </summary>
	public int Status
	{
		get { return obj.Wr(); }
	}

	/// <summary>
	/// The surcharge amount (A69).
	/// </summary>
	public string SurchargeAmount
	{
		get { return obj.WE(); }
	}

	/// <summary>
	/// The transaction date (A81).
	/// </summary>
	public string TransactionDate
	{
		get { return obj.Wa(); }
	}

	/// <summary>
	/// The transaction time (A82).
	/// </summary>
	public string TransactionTime
	{
		get { return obj.Wb(); }
	}
}

}
