using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The response to an FDMS Rapid Connect transaction.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class FDMSRcResponse : System.ICloneable, IDisposable, calvirix.rh
{
	private calvirix.WGi obj = null;

	/// <summary>
	/// Instantiates a new instance of the FDMSRcResponse class.
	/// </summary>
	public FDMSRcResponse()
	{
		obj = new calvirix.WGi();
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal FDMSRcResponse(calvirix.WGi obj)
	{
		this.obj = obj;
	}
	internal calvirix.WGi Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The additional amount returned (AddtlAmtGrp AddAmt), for example the available balance.
	/// </summary>
	[DefaultValueAttribute("")]
	public string AdditionalAmount
	{
		get
		{
			try
			{
				return obj.ys();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The currency code of the additional amount.
	/// </summary>
	[DefaultValueAttribute("")]
	public string AdditionalAmountCurrency
	{
		get
		{
			try
			{
				return obj.yy();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The authorization id returned by the host (RespGrp AuthID).
	/// </summary>
	[DefaultValueAttribute("")]
	public string ApprovalCode
	{
		get
		{
			try
			{
				return obj.s();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The amount authorized by the host (CommonGrp TxnAmt).
	/// </summary>
	[DefaultValueAttribute("")]
	public string AuthorizedAmount
	{
		get
		{
			try
			{
				return obj.yo();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The id of the authorizing network (RespGrp AthNtwkID).
	/// </summary>
	[DefaultValueAttribute("")]
	public string AuthorizingNetworkId
	{
		get
		{
			try
			{
				return obj.B();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The name of the authorizing network (RespGrp AthNtwkNm).
	/// </summary>
	[DefaultValueAttribute("")]
	public string AuthorizingNetworkName
	{
		get
		{
			try
			{
				return obj.o();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The Visa card level result.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CardLevelResult
	{
		get
		{
			try
			{
				return obj.yT();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The response code (RespGrp RespCode); 000 and 002 mean approved.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Code
	{
		get
		{
			try
			{
				return obj.p();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The commercial card indicator returned by the host.
	/// </summary>
	[DefaultValueAttribute(0)]
	public int CommercialCard
	{
		get
		{
			try
			{
				return ((calvirix.WWn)obj).C();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The return code of the Datawire envelope.
	/// </summary>
	[DefaultValueAttribute("")]
	public string DatawireReturnCode
	{
		get
		{
			try
			{
				return ((calvirix.WWn)obj).J();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The status code of the Datawire envelope.
	/// </summary>
	[DefaultValueAttribute("")]
	public string DatawireStatus
	{
		get
		{
			try
			{
				return obj.M();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The EMV data returned by the host.
	/// </summary>
	[DefaultValueAttribute("")]
	public string EMVData
	{
		get
		{
			try
			{
				return obj.w();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The card brand POS data returned by the host.
	/// </summary>
	[DefaultValueAttribute("")]
	public string POSData
	{
		get
		{
			try
			{
				return obj.n();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The routing indicator (RespGrp RtInd).
	/// </summary>
	[DefaultValueAttribute("")]
	public string RoutingIndicator
	{
		get
		{
			try
			{
				return obj.A();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The settlement date (RespGrp SttlmDate).
	/// </summary>
	[DefaultValueAttribute("")]
	public string SettlementDate
	{
		get
		{
			try
			{
				return obj.C();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The additional response text (RespGrp AddtlRespData).
	/// </summary>
	[DefaultValueAttribute("")]
	public string Text
	{
		get
		{
			try
			{
				return obj.E();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Releases all resources used by this FDMSRcResponse.
	/// </summary>
	public void Dispose()
	{
		obj = null;
	}
	/// <summary>
	/// Creates a new instance of this FDMSRcResponse with the same value.
	/// </summary>
	public object Clone()
	{
		return new FDMSRcResponse((calvirix.WGi)obj.Clone());
	}

	/// <summary>
	/// Used by the SyneLio library for diagnostic purposes.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public string[] GetDescriptiveProps()
	{
		object inner = obj;
		if (inner is calvirix.rh)
		{
			return ((calvirix.rh)inner).GetDescriptiveProps();
		}
		else
			return new string[0];
	}

	/// <summary>
	/// Used by the SyneLio library for diagnostic purposes.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public bool GetShouldSerialize()
	{
		object inner = obj;
		if (inner is calvirix.rh)
		{
			return ((calvirix.rh)inner).GetShouldSerialize();
		}
		else
			return false;
	}
}

}
