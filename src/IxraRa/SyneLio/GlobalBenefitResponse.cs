using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The response to a Global Payments EBT (benefit) transaction. Its fields are those of
/// GlobalChargeResponse (the inner WWm derives from WWq).
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class GlobalBenefitResponse : GlobalChargeResponse
{
	/// <summary>
	/// Instantiates a new instance of the GlobalBenefitResponse class.
	/// </summary>
	public GlobalBenefitResponse() : base(new calvirix.WWm())
	{
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal GlobalBenefitResponse(calvirix.WWm obj) : base(obj)
	{
	}
	internal new calvirix.WWm Unwrap()
	{
		return (calvirix.WWm)base.Unwrap();
	}

	/// <summary>
	/// Creates a new instance of this GlobalBenefitResponse with the same value.
	/// </summary>
	public override object Clone()
	{
		return new GlobalBenefitResponse((calvirix.WWm)base.Unwrap().Clone());
	}
}

}
