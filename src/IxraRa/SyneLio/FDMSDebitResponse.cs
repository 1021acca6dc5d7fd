using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The response to an FDMS (Datawire) debit transaction: the fields of FDMSResponse (the inner ZP
/// derives from WWn) plus the stored value.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class FDMSDebitResponse : FDMSResponse
{
	/// <summary>
	/// Instantiates a new instance of the FDMSDebitResponse class.
	/// </summary>
	public FDMSDebitResponse() : base(new calvirix.ZP())
	{
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal FDMSDebitResponse(calvirix.ZP obj) : base(obj)
	{
	}
	internal new calvirix.ZP Unwrap()
	{
		return (calvirix.ZP)base.Unwrap();
	}

	/// <summary>
	/// The stored value returned with a debit response.
	/// </summary>
	[DefaultValueAttribute("")]
	public string StoredValue
	{
		get
		{
			try
			{
				return Unwrap().L();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Creates a new instance of this FDMSDebitResponse with the same value.
	/// </summary>
	public override object Clone()
	{
		return new FDMSDebitResponse((calvirix.ZP)Unwrap().Clone());
	}
}

}
