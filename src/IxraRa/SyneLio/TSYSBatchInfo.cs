using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// Totals of the last settled batch, as computed while it was built.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class TSYSBatchInfo
{
	private calvirix.WnE obj;

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal TSYSBatchInfo(calvirix.WnE obj)
	{
		this.obj = obj;
	}

	internal calvirix.WnE Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The total of the cash back amounts of the batch.
	/// </summary>
	public string CashBackTotal
	{
		get { return obj.F(); }
	}

	/// <summary>
	/// The hashing total (sum of all transaction amounts).
	/// </summary>
	public string HashingTotal
	{
		get { return obj.C(); }
	}

	/// <summary>
	/// The net deposit (amounts payable to the merchant less credits).
	/// </summary>
	public string NetDeposit
	{
		get { return obj.h(); }
	}

	/// <summary>
	/// The number of records sent in the batch.
	/// </summary>
	public int RecordCount
	{
		get { return obj.L(); }
	}
}
}
