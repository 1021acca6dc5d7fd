using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The response to a Global Payments credit card transaction.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class GlobalChargeResponse : System.ICloneable, IDisposable, calvirix.rh
{
	private calvirix.WWq obj = null;

	/// <summary>
	/// Instantiates a new instance of the GlobalChargeResponse class.
	/// </summary>
	public GlobalChargeResponse()
	{
		obj = new calvirix.WWq();
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal GlobalChargeResponse(calvirix.WWq obj)
	{
		this.obj = obj;
	}
	internal calvirix.WWq Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The amount approved (ExtData ApprovedAmount); less than the requested amount on a partial approval.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ApprovedAmount
	{
		get
		{
			try
			{
				return obj.F();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The approval code returned by the gateway.
	/// </summary>
	[DefaultValueAttribute("")]
	public string AuthCode
	{
		get
		{
			try
			{
				return obj.u();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The address verification result code.
	/// </summary>
	[DefaultValueAttribute("")]
	public string AVSResult
	{
		get
		{
			try
			{
				return obj.h();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The address verification result text.
	/// </summary>
	[DefaultValueAttribute("")]
	public string AVSResultText
	{
		get
		{
			try
			{
				return obj.i();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The remaining balance on the card (ExtData BalanceAmount).
	/// </summary>
	[DefaultValueAttribute("")]
	public string BalanceAmount
	{
		get
		{
			try
			{
				return obj.bh();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The amount still due after a partial approval (ExtData BalanceDue).
	/// </summary>
	[DefaultValueAttribute("")]
	public string BalanceDue
	{
		get
		{
			try
			{
				return obj.g();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The number of the batch the transaction was put in (ExtData BatchNum).
	/// </summary>
	[DefaultValueAttribute("")]
	public string BatchNumber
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
	/// The card type reported by the gateway (ExtData CardType).
	/// </summary>
	[DefaultValueAttribute("")]
	public string CardType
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
	/// True when the gateway reports a commercial card.
	/// </summary>
	[DefaultValueAttribute(false)]
	public bool CommercialCard
	{
		get
		{
			try
			{
				return obj.bF();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The card verification value result code.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CVResult
	{
		get
		{
			try
			{
				return obj.Q();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The card verification value result text.
	/// </summary>
	[DefaultValueAttribute("")]
	public string CVResultText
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
	/// The reference code of the processing host.
	/// </summary>
	[DefaultValueAttribute("")]
	public string HostCode
	{
		get
		{
			try
			{
				return obj.V();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The invoice number echoed by the gateway (ExtData InvNum).
	/// </summary>
	[DefaultValueAttribute("")]
	public string InvoiceNumber
	{
		get
		{
			try
			{
				return obj.bg();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The additional message text returned by the gateway.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Message
	{
		get
		{
			try
			{
				return obj.bt();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The merchant id printed on the receipt (ExtData ReceiptData MID).
	/// </summary>
	[DefaultValueAttribute("")]
	public string MerchantId
	{
		get
		{
			try
			{
				return obj.bX();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The gateway reference number of the transaction, used by later Capture, Void or Refund calls.
	/// </summary>
	[DefaultValueAttribute("")]
	public string PNRef
	{
		get
		{
			try
			{
				return obj.bb();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The response message (RespMSG), for example Approved or Declined.
	/// </summary>
	[DefaultValueAttribute("")]
	public string ResponseMessage
	{
		get
		{
			try
			{
				return obj.Z();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The result code; 0 means approved.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Result
	{
		get
		{
			try
			{
				return obj.J();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The transaction id printed on the receipt (ExtData ReceiptData Trans_Id).
	/// </summary>
	[DefaultValueAttribute("")]
	public string TransactionId
	{
		get
		{
			try
			{
				return obj.bu();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// The validation code printed on the receipt (ExtData ReceiptData Val_Code).
	/// </summary>
	[DefaultValueAttribute("")]
	public string ValidationCode
	{
		get
		{
			try
			{
				return obj.bi();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Releases all resources used by this GlobalChargeResponse.
	/// </summary>
	public void Dispose()
	{
		obj = null;
	}
	/// <summary>
	/// Creates a new instance of this GlobalChargeResponse with the same value.
	/// </summary>
	public virtual object Clone()
	{
		return new GlobalChargeResponse((calvirix.WWq)obj.Clone());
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
