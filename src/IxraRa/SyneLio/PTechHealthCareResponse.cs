using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The response to a Paymentech healthcare authorization.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class PTechHealthCareResponse : PTechChargeResponse
{
	public PTechHealthCareResponse() : base(new calvirix.WyX())
	{
	}

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal PTechHealthCareResponse(calvirix.WyX obj) : base(obj)
	{
	}

	internal new calvirix.WyX Unwrap()
	{
		return (calvirix.WyX)base.Unwrap();
	}

	/// <summary>
	/// Authorized amount in cents from a partial authorization (Q8 token).
	/// </summary>
	[DefaultValueAttribute("")]
	public override string AuthorizedAmount
	{
		get
		{
			try
			{
				return Unwrap().g();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Value of the B6 token after its three-character code.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ResponseB6
	{
		get
		{
			try
			{
				return Unwrap().T();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Creates a new instance of this PTechHealthCareResponse with the same value.
	/// </summary>
	public override object Clone()
	{
		return new PTechHealthCareResponse((calvirix.WyX)Unwrap().Clone());
	}
}

}
