using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The host's answer to a TSYS health-care authorization (the authorized amount may be partial).
/// Its fields are those of TSYSResponse (both wrap a WFZ).
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class TSYSHealthCareResponse : TSYSResponse
{
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal TSYSHealthCareResponse(calvirix.WFZ obj) : base(obj)
	{
	}
}
}
