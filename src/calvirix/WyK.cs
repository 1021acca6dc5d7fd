using System;
/// <exclude/>
namespace calvirix
{
/// <summary>
/// A WyK Object
/// </summary>
internal sealed class WyK : WyP
{
	// This class contains members specific to EBT transactions  

	private string sClerkID;
	private string sForwardingInstitutionID;
	private string sPartialAuthIndicator;
	private string sPINPadSerial;
	private string sReversal;
	private string sDeviceID;

	/// <summary>
	/// EBTReturnData (class constructor)
	/// </summary>
	public WyK()
	{
	}

	/// <summary>
	/// The copy shares the same string references, which is fine because strings cannot be changed.
	/// </summary>
	public override object Clone()
	{
	// Shallow copy
	return this.MemberwiseClone();
	}

	/// <summary>
	/// A method to get the value of a member variable
	/// </summary>
	public string p() { return sClerkID; }
	public string w() { return sForwardingInstitutionID; }
	public string o() { return sPartialAuthIndicator; }
	public string n() { return sPINPadSerial; }
	public string k() { return this.sReversal; }
	public string s() { return sDeviceID; }
	/// <summary>
	/// x() reads the base class value directly, so it can differ from n(), which returns the PIN
	/// pad serial stored in this class.
	/// </summary>
	public string x() { return base.p(); }

	protected internal void B( string a ) 
 	{ 
		sClerkID = a; 
	}

	protected internal void F( string a ) 
 	{ 
		sForwardingInstitutionID = a; 
	}

	protected internal void M( string a ) 
 	{ 
		sPartialAuthIndicator = a; 
	}

	protected internal void o( string a ) 
 	{ 
		sPINPadSerial = a; 
	}

	protected internal void x( string a ) 
 	{ 
		this.sReversal = a; 
	}

	protected internal void p( string a ) 
 	{ 
		sDeviceID = a; 
	}
}
}
