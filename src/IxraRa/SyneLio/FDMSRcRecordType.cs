using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// A detail record of an FDMS Rapid Connect batch.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class FDMSRcRecordType : System.ICloneable, IDisposable, calvirix.rh
{
	private calvirix.WGs obj = null;

	/// <summary>
	/// Instantiates a new instance of the FDMSRcRecordType class.
	/// </summary>
	public FDMSRcRecordType()
	{
		obj = new calvirix.WGs();
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal FDMSRcRecordType(calvirix.WGs obj)
	{
		this.obj = obj;
	}
	internal calvirix.WGs Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The detail record of a Rapid Connect batch, as built by Fdmsrcdetailrecord.
	/// </summary>
	[DefaultValueAttribute("")]
	public string DetailAggregate
	{
		get
		{
			try
			{
				return obj.L();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
		set
		{
			try
			{
				obj.o(value);
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	/// <summary>
	/// Releases all resources used by this FDMSRcRecordType.
	/// </summary>
	public void Dispose()
	{
		obj = null;
	}
	/// <summary>
	/// Creates a new instance of this FDMSRcRecordType with the same value.
	/// </summary>
	public object Clone()
	{
		return new FDMSRcRecordType((calvirix.WGs)obj.Clone());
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
