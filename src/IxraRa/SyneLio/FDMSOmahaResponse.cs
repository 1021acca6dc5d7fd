using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The response to an FDMS Omaha transaction.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class FDMSOmahaResponse : System.ICloneable, IDisposable, calvirix.rh
{
	private calvirix.WGK obj = null;

	/// <summary>
	/// Instantiates a new instance of the FDMSOmahaResponse class.
	/// </summary>
	public FDMSOmahaResponse()
	{
		obj = new calvirix.WGK();
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal FDMSOmahaResponse(calvirix.WGK obj)
	{
		this.obj = obj;
	}
	internal calvirix.WGK Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// Releases all resources used by this FDMSOmahaResponse.
	/// </summary>
	public void Dispose()
	{
		obj = null;
	}
	/// <summary>
	/// Creates a new instance of this FDMSOmahaResponse with the same value.
	/// </summary>
	public object Clone()
	{
		return new FDMSOmahaResponse((calvirix.WGK)obj.Clone());
	}

	/// <summary>
	/// Whether the host approved the transaction.
	/// </summary>
	public bool Approved
	{
		get { return obj.T(); }
	}

	/// <summary>
	/// The three-digit response code of the reply.
	/// </summary>
	public int ResponseCode
	{
		get { return obj.n(); }
	}

	/// <summary>
	/// The reply type digit of the status field.
	/// </summary>
	public int ReplyType
	{
		get { return obj.vY(); }
	}

	/// <summary>
	/// The card level digit of the status field.
	/// </summary>
	public int CardLevel
	{
		get { return obj.q(); }
	}

	/// <summary>
	/// The 16-character reply text.
	/// </summary>
	public string ResponseText
	{
		get { return obj.C(); }
	}

	/// <summary>
	/// The approval code of an approved credit reply (the last six characters of the reply text).
	/// </summary>
	public string ApprovalCode
	{
		get { return obj.Q(); }
	}

	/// <summary>
	/// The address verification result.
	/// </summary>
	public string AVSResult
	{
		get { return obj.V(); }
	}

	/// <summary>
	/// The card security code result.
	/// </summary>
	public string CardCodeResult
	{
		get { return obj.e(); }
	}

	/// <summary>
	/// The authorization characteristics indicator.
	/// </summary>
	public string ACI
	{
		get { return obj.Y(); }
	}

	/// <summary>
	/// The transaction id assigned by the host.
	/// </summary>
	public string TransactionId
	{
		get { return obj.Z(); }
	}

	/// <summary>
	/// The authorized amount, when the host returns one.
	/// </summary>
	public string AuthorizedAmount
	{
		get { return obj.o(); }
	}

	/// <summary>
	/// The available balance, when the host returns one.
	/// </summary>
	public string AvailableBalance
	{
		get { return obj.l(); }
	}

	/// <summary>
	/// The cash back amount, when the host returns one.
	/// </summary>
	public string CashBackAmount
	{
		get { return obj.a(); }
	}

	/// <summary>
	/// The balance indicator digit.
	/// </summary>
	public int BalanceIndicator
	{
		get { return obj.B(); }
	}

	/// <summary>
	/// The debit network code.
	/// </summary>
	public string NetworkCode
	{
		get { return obj.R(); }
	}

	/// <summary>
	/// The debit network name.
	/// </summary>
	public string NetworkName
	{
		get { return obj.M(); }
	}

	/// <summary>
	/// The debit response code.
	/// </summary>
	public string DebitResponseCode
	{
		get { return obj.x(); }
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
