using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// Exposes methods and properties for operations related to
/// GlobalBatchResponse.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class GlobalBatchResponse : System.ICloneable, IDisposable, calvirix.rh
{
	/// <summary>
	/// The wrapped batch response; becomes null after Dispose, after which any access throws
	/// NullReferenceException.
	/// </summary>
	private calvirix.WWP obj = null;

	// Constructors.
	/// <summary>
	/// Instantiates a new instance of the GlobalBatchResponse class.
	/// </summary>
	public GlobalBatchResponse()
	{
		obj = new calvirix.WWP();
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal GlobalBatchResponse(calvirix.WWP obj)
	{
		this.obj = obj;
	}
	internal calvirix.WWP Unwrap()
	{
		return obj;
	}

	[DefaultValueAttribute("")]
	public string ApprovalCode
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

	[DefaultValueAttribute("")]
	public string BatchNumber
	{
		get
		{
			try
			{
				return obj.d();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	[DefaultValueAttribute("")]
	public string Code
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

	[DefaultValueAttribute("")]
	public string Message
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

	[DefaultValueAttribute("")]
	public string MessageDetail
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
	}

	[DefaultValueAttribute("")]
	public string NetTransAmount
	{
		get
		{
			try
			{
				// The amount comes back as a string, unparsed; the count below is already an int.
				return obj.p();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	[DefaultValueAttribute(0)]
	public int NetTransCount
	{
		get
		{
			try
			{
				// Inner exceptions of type calvirix.ru are rethrown as SyneLioException, as for
				// every getter here.
				return obj.C();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}

	[DefaultValueAttribute("")]
	public string SettleDate
	{
		get
		{
			try
			{
				return obj.Y();
			}
			catch (calvirix.ru efpee)
			{
				throw new SyneLioException(efpee);
			}
		}
	}


	/// <summary>
	/// Releases all resources used by this GlobalBatchResponse.
	/// </summary>
	public void Dispose()
	{
		// Only disposes when the inner type supports it; a second Dispose does nothing.
		if (obj != null && obj is IDisposable)
		{
		((IDisposable)obj).Dispose();
		}
		obj = null;
	}
	/// <summary>
	/// Creates a new instance of this GlobalBatchResponse with the same value.
	/// </summary>
	public object Clone()
	{
		// Deep copy: the new wrapper owns a clone of the inner object.
		return new GlobalBatchResponse((calvirix.WWP)obj.Clone());
	}

	/// <summary>
	/// Used by the SyneLio library for diagnostic purposes.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public string[] GetDescriptiveProps()
	{
		if (obj is calvirix.rh)
		{
			return ((calvirix.rh)obj).GetDescriptiveProps();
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
		if (obj is calvirix.rh)
		{
			return ((calvirix.rh)obj).GetShouldSerialize();
		}
		else
			return false;
	}
}
}
