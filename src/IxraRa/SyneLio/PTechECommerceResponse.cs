using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The response to a Paymentech e-commerce authorization (same layout as PTechChargeResponse).
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class PTechECommerceResponse : PTechChargeResponse
{
	public PTechECommerceResponse() : base(new calvirix.Wyu())
	{
	}

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal PTechECommerceResponse(calvirix.Wyu obj) : base(obj)
	{
	}

	internal new calvirix.Wyu Unwrap()
	{
		return (calvirix.Wyu)base.Unwrap();
	}

	/// <summary>
	/// Creates a new instance of this PTechECommerceResponse with the same value.
	/// </summary>
	public override object Clone()
	{
		return new PTechECommerceResponse((calvirix.Wyu)Unwrap().Clone());
	}
}

}
