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
