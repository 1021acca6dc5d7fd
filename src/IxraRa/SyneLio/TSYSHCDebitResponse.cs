using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The gateway's answer to a TSYS HC debit transaction.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public sealed class TSYSHCDebitResponse : TSYSHCResponse
{
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal TSYSHCDebitResponse(calvirix.WFF obj) : base(obj)
	{
	}
}

}
