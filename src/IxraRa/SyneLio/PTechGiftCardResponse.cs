using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The response to a Paymentech gift card transaction: the authorization response plus the
/// values of the B1, B3, B4 and B5 tokens.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class PTechGiftCardResponse : PTechChargeResponse
{
	public PTechGiftCardResponse() : base(new calvirix.Wyq())
	{
	}

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal PTechGiftCardResponse(calvirix.Wyq obj) : base(obj)
	{
	}

	internal new calvirix.Wyq Unwrap()
	{
		return (calvirix.Wyq)base.Unwrap();
	}

	/// <summary>
	/// Value of the B1 token.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ResponseB1
	{
		get
		{
			try
			{
				return Unwrap().F();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Value of the B3 token.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ResponseB3
	{
		get
		{
			try
			{
				return Unwrap().o();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Value of the B4 token.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ResponseB4
	{
		get
		{
			try
			{
				return Unwrap().B();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Value of the B5 token.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ResponseB5
	{
		get
		{
			try
			{
				return Unwrap().M();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Creates a new instance of this PTechGiftCardResponse with the same value.
	/// </summary>
	public override object Clone()
	{
		return new PTechGiftCardResponse((calvirix.Wyq)Unwrap().Clone());
	}
}

}
