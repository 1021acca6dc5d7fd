using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The response to a Paymentech authorization. Each value is read from the host's answer:
/// the fixed-offset header, then the FS-separated fields and tagged tokens.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class PTechChargeResponse : System.ICloneable
{
	private calvirix.WyP obj = null;

	public PTechChargeResponse()
	{
		obj = new calvirix.WyP();
	}

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal PTechChargeResponse(calvirix.WyP obj)
	{
		this.obj = obj;
	}

	internal calvirix.WyP Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// Action code at offset 1 of the response header ("A" accepted, "E" error).
	/// </summary>
	[DefaultValueAttribute("")]
	public string ActionCode
	{
		get
		{
			try
			{
				return obj.E();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The one character at offset 2 of the response header.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ResponseIndicator
	{
		get
		{
			try
			{
				return obj.s();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Six characters at offset 3 of the response header; the detail aggregate stores it as ApprovalCode.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ApprovalCode
	{
		get
		{
			try
			{
				return obj.n();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Six characters at offset 9 of the response header.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ResponseCode
	{
		get
		{
			try
			{
				return obj.o();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Eight characters at offset 15 of the response header; sent again by VoidTransaction when no other value is given.
	/// </summary>
	[DefaultValueAttribute("")]
	public string RetrievalNumber
	{
		get
		{
			try
			{
				return obj.d();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Six characters at offset 23 of the response header.
	/// </summary>
	[DefaultValueAttribute("")]
	public string TraceNumber
	{
		get
		{
			try
			{
				return obj.h();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The 32-character response text at offset 29.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Text
	{
		get
		{
			try
			{
				return obj.A();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Two characters at offset 61 of the response header; stored as CardType in the detail aggregate.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CardType
	{
		get
		{
			try
			{
				return obj.Z();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Third character of the second response field.
	/// </summary>
	[DefaultValueAttribute("")]
	public string AuthSource
	{
		get
		{
			try
			{
				return obj.g();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// First two characters of the second response field.
	/// </summary>
	[DefaultValueAttribute("")]
	public string NetworkId
	{
		get
		{
			try
			{
				return obj.w();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Up to nine characters after the authorization source in the second response field.
	/// </summary>
	[DefaultValueAttribute("")]
	public string NetworkReference
	{
		get
		{
			try
			{
				return obj.k();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The whole first response field (card-type specific data).
	/// </summary>
	[DefaultValueAttribute("")]
	public string CardTypeData
	{
		get
		{
			try
			{
				return obj.p();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The network transaction identifier from the first response field or the AT/MU token.
	/// </summary>
	[DefaultValueAttribute("")]
	public string TransactionId
	{
		get
		{
			try
			{
				return obj.T();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Card verification result (CVVR or AC token).
	/// </summary>
	[DefaultValueAttribute("")]
	public string CVVResult
	{
		get
		{
			try
			{
				return obj.L();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// CAVV response code (VB token).
	/// </summary>
	[DefaultValueAttribute("")]
	public string CAVVResult
	{
		get
		{
			try
			{
				return obj.R();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Card level result (VC token).
	/// </summary>
	[DefaultValueAttribute("")]
	public string CardLevelResult
	{
		get
		{
			try
			{
				return obj.Y();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Authorized amount in cents from a partial authorization (Q8 token).
	/// </summary>
	[DefaultValueAttribute("")]
	public virtual string AuthorizedAmount
	{
		get
		{
			try
			{
				return obj.bn();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Creates a new instance of this PTechChargeResponse with the same value.
	/// </summary>
	public virtual object Clone()
	{
		return new PTechChargeResponse((calvirix.WyP)obj.Clone());
	}
}

}
