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
