using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The gateway's answer to a TSYS HC adjustment, reversal or level 3 request.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public sealed class TSYSHCAdjustmentResponse : TSYSHCResponse
{
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal TSYSHCAdjustmentResponse(calvirix.Wns obj) : base(obj)
	{
	}
}

}
