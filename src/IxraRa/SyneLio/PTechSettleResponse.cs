using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The response to a Paymentech batch settlement.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class PTechSettleResponse : System.ICloneable
{
	private calvirix.WnK obj = null;

	public PTechSettleResponse()
	{
		obj = new calvirix.WnK();
	}

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal PTechSettleResponse(calvirix.WnK obj)
	{
		this.obj = obj;
	}

	internal calvirix.WnK Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// Action code at offset 1 of the response header.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ActionCode
	{
		get
		{
			try
			{
				return ((calvirix.WyP)obj).E();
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
				return ((calvirix.WyP)obj).o();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Eight characters at offset 15 of the response header.
	/// </summary>
	[DefaultValueAttribute("")]
	public string RetrievalNumber
	{
		get
		{
			try
			{
				return ((calvirix.WyP)obj).d();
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
				return ((calvirix.WyP)obj).h();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// The 32-character response text.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Text
	{
		get
		{
			try
			{
				return ((calvirix.WyP)obj).A();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Batch open value from the batch field.
	/// </summary>
	[DefaultValueAttribute("")]
	public string BatchOpen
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
	/// Batch close value from the batch field.
	/// </summary>
	[DefaultValueAttribute("")]
	public string BatchClose
	{
		get
		{
			try
			{
				return obj.B();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Net amount of the batch.
	/// </summary>
	[DefaultValueAttribute("")]
	public string NetAmount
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
	/// Number of transactions in the batch.
	/// </summary>
	[DefaultValueAttribute(0)]
	public int TransactionCount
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
	/// The number at offset 15 of the response header.
	/// </summary>
	[DefaultValueAttribute(0)]
	public int BatchNumber
	{
		get
		{
			try
			{
				return obj.F();
			}
			catch (calvirix.ru ex)
			{
				throw new SyneLioException(ex);
			}
		}
	}

	/// <summary>
	/// Creates a new instance of this PTechSettleResponse with the same value.
	/// </summary>
	public object Clone()
	{
		return new PTechSettleResponse((calvirix.WnK)obj.Clone());
	}
}

}
