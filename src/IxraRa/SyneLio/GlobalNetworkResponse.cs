using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The response to a network id request of the Global Payments card validator.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class GlobalNetworkResponse : System.ICloneable, IDisposable, calvirix.rh
{
	private calvirix.WWO obj = null;

	/// <summary>
	/// Instantiates a new instance of the GlobalNetworkResponse class.
	/// </summary>
	public GlobalNetworkResponse()
	{
		obj = new calvirix.WWO();
	}
	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal GlobalNetworkResponse(calvirix.WWO obj)
	{
		this.obj = obj;
	}
	internal calvirix.WWO Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The authorization code returned with the network id request.
	/// </summary>
	[DefaultValueAttribute("")]
	public string AuthCode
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
	/// The host code (network id) returned by the gateway.
	/// </summary>
	[DefaultValueAttribute("")]
	public string HostCode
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
	/// True when the card network supports offline transactions (Message2 OfflineSupported).
	/// </summary>
	[DefaultValueAttribute(false)]
	public bool OfflineSupported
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

	/// <summary>
	/// The response message (RespMSG).
	/// </summary>
	[DefaultValueAttribute("")]
	public string ResponseMessage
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
	/// The result code; 0 means success.
	/// </summary>
	[DefaultValueAttribute("")]
	public string Result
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
	/// Releases all resources used by this GlobalNetworkResponse.
	/// </summary>
	public void Dispose()
	{
		obj = null;
	}
	/// <summary>
	/// Creates a new instance of this GlobalNetworkResponse with the same value.
	/// </summary>
	public object Clone()
	{
		return new GlobalNetworkResponse((calvirix.WWO)obj.Clone());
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
