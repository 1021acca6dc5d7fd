using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The host's reply to a settlement batch.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class TSYSSettleResponse
{
	private calvirix.WKn obj;

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal TSYSSettleResponse(calvirix.WKn obj)
	{
		this.obj = obj;
	}

	internal calvirix.WKn Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The batch response code (GB good batch, RB rejected batch, QD duplicate).
	/// </summary>
	public string Code
	{
		get { return obj.Account(); }
	}

	/// <summary>
	/// The net deposit the host computed.
	/// </summary>
	public string NetDeposit
	{
		get { return obj.Expiry(); }
	}

	/// <summary>
	/// The batch number echoed by the host.
	/// </summary>
	public int BatchNumber
	{
		get { return obj.BinNo(); }
	}

	/// <summary>
	/// The response text.
	/// </summary>
	public string Text
	{
		get { return obj.CAID(); }
	}

	/// <summary>
	/// The original date of a duplicate batch.
	/// </summary>
	public string OriginalDate
	{
		get { return obj.OrigDate(); }
	}

	/// <summary>
	/// The record count the host received.
	/// </summary>
	public int RecordCount
	{
		get { return obj.NumTxns(); }
	}
}
}
