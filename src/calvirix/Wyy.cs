using System;
/// <exclude/>
namespace calvirix
{
//
// A class that contains AVS data
//
//
internal sealed class Wyy: ICloneable
{
	internal string sAVSCode;
	internal string sCVVResponse;
	internal string sBatchID;
	internal string sSequenceNumber;
	/// <summary>
	/// A total of 0 can mean either that the host sent zero or that the text could not be parsed.
	/// </summary>
	internal int iAuthorizationTotal = 0;

	public Wyy()
	{
	}
	public Wyy(string AuthorizationTotal, string AVSCode, string CVVResponse, string BatchID, string SequenceNumber)
	{
		// The total is parsed last, so a value that is not a number only leaves the total at 0; the
		// four string fields are kept.
		try
		{
			sAVSCode = AVSCode;
			sCVVResponse = CVVResponse;
			sBatchID = BatchID;
			sSequenceNumber = SequenceNumber;
			iAuthorizationTotal = int.Parse(AuthorizationTotal);
		}
		catch(Exception ) {}
	}

	// Clone a copy of this object
	public object Clone()
	{
		// Shallow copy
		return this.MemberwiseClone();
	}

	public int n()
	{
		return iAuthorizationTotal;
	}

	public string o()
	{
		return sAVSCode;
	}

	public string E()
	{
		return sCVVResponse;
	}

	public string A()
	{
		return sBatchID;
	}

	public string d()
	{
		return sSequenceNumber;
	}
}
}
