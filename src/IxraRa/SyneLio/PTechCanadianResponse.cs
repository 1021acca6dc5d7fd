using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The response to a Paymentech Interac (Canadian debit) transaction: the authorization response
/// plus the key and MAC values of a current key request.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class PTechCanadianResponse : PTechChargeResponse
{
	public PTechCanadianResponse() : base(new calvirix.WyE())
	{
	}

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal PTechCanadianResponse(calvirix.WyE obj) : base(obj)
	{
	}

	internal new calvirix.WyE Unwrap()
	{
		return (calvirix.WyE)base.Unwrap();
	}

	/// <summary>
	/// True when the host reported changed keys.
	/// </summary>
	[DefaultValueAttribute(false)]
	public bool KeysChanged
	{
		get
		{
			try
			{
				return Unwrap().L();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The MAC key returned by the host.
	/// </summary>
	[DefaultValueAttribute("")]
	public string MACKey
	{
		get
		{
			try
			{
				return Unwrap().i();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The MAC value returned by the host.
	/// </summary>
	[DefaultValueAttribute("")]
	public string MACValue
	{
		get
		{
			try
			{
				return Unwrap().k();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The PIN key returned by the host.
	/// </summary>
	[DefaultValueAttribute("")]
	public string PINKey
	{
		get
		{
			try
			{
				return Unwrap().J();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The host's date and time.
	/// </summary>
	[DefaultValueAttribute("")]
	public string HostDateTime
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
	/// The reference of the response.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Reference
	{
		get
		{
			try
			{
				return Unwrap().u();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Creates a new instance of this PTechCanadianResponse with the same value.
	/// </summary>
	public override object Clone()
	{
		return new PTechCanadianResponse((calvirix.WyE)Unwrap().Clone());
	}
}

}
