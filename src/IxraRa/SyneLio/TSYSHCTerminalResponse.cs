using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The gateway's answer to a device authentication or deactivation.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public sealed class TSYSHCTerminalResponse
{
	private calvirix.WFm obj;

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal TSYSHCTerminalResponse(calvirix.WFm obj)
	{
		this.obj = obj;
	}

	internal calvirix.WFm Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The GenKey the gateway assigned to the device (A3); later requests send it.
	/// </summary>
	public string GenKey
	{
		get { return obj.u(); }
	}

	/// <summary>
	/// The response code (A83).
	/// </summary>
	public string ResponseCode
	{
		get { return ((calvirix.WFb)obj).u(); }
	}

	/// <summary>
	/// The response text (A85).
	/// </summary>
	public string ResponseText
	{
		get { return obj.J(); }
	}

	/// <summary>
	/// The status of the answer (A80).
	/// </summary>
	public int Status
	{
		get { return ((calvirix.WFb)obj).F(); }
	}
}

}
