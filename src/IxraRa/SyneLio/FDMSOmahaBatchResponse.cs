using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The response to an FDMS Omaha batch request.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class FDMSOmahaBatchResponse : System.ICloneable, IDisposable, calvirix.rh
{
	private calvirix.ZJ obj = null;

	/// <summary>
	/// Instantiates a new instance of the FDMSOmahaBatchResponse class.
	/// </summary>
	public FDMSOmahaBatchResponse()
	{
		obj = new calvirix.ZJ();
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal FDMSOmahaBatchResponse(calvirix.ZJ obj)
	{
		this.obj = obj;
	}
	internal calvirix.ZJ Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// Releases all resources used by this FDMSOmahaBatchResponse.
	/// </summary>
	public void Dispose()
	{
		obj = null;
	}
	/// <summary>
	/// Creates a new instance of this FDMSOmahaBatchResponse with the same value.
	/// </summary>
	public object Clone()
	{
		return new FDMSOmahaBatchResponse((calvirix.ZJ)obj.k());
	}

	/// <summary>
	/// Whether the host accepted the batch request.
	/// </summary>
	public bool Approved
	{
		get { return obj.C(); }
	}

	/// <summary>
	/// The display device status digit.
	/// </summary>
	public int DeviceStatus
	{
		get { return obj.V(); }
	}

	/// <summary>
	/// The index of the support string revision.
	/// </summary>
	public int RevisionIndex
	{
		get { return obj.n(); }
	}

	/// <summary>
	/// The 16-character reply text ("CLOSE" or "DEP" and the amount).
	/// </summary>
	public string ResponseText
	{
		get { return obj.Q(); }
	}

	/// <summary>
	/// The signed batch amount taken from the reply text.
	/// </summary>
	public string BatchAmount
	{
		get { return obj.B(); }
	}

	/// <summary>
	/// The 18-character field following the reply text.
	/// </summary>
	public string ResponseData
	{
		get { return obj.p(); }
	}

	/// <summary>
	/// The 16-character debit text of the reply.
	/// </summary>
	public string DebitText
	{
		get { return obj.Y(); }
	}

	/// <summary>
	/// The signed debit amount taken from the debit text.
	/// </summary>
	public string DebitAmount
	{
		get { return obj.E(); }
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
