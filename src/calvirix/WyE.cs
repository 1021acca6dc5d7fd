/// <exclude/>
namespace calvirix
{
/// <summary>
/// This holds a snapshot of a current key request: the keys, the host MAC value and date/time, the
/// changed flag, and the reference that jm supplies.
/// </summary>
internal sealed class WyE : WyP
{
	// This class contains members specific to current key requests  
	private bool mbKeysChanged;

	/// <summary>
	/// These fields are set only by Wya.jQ; until then they are null.
	/// </summary>
	private string sMACKey;
	private string sMACValue;
	private string sPINKey;
	private string sDateTime;
	private string sReference;

	///<exclude/>
	public WyE()
	{
	}

	public override object Clone()
	{
	    // Shallow copy
	    return this.MemberwiseClone();
	}

	/// <summary>
	/// A method to get the value of a member variable
	/// </summary>
	public bool L() { return mbKeysChanged; }
	public string i() { return sMACKey; }
	public string k() { return sMACValue; }
	public string J() { return sPINKey; }
	public string M() { return sDateTime; }
	public string u() { return sReference; }

	/// <exclude/>
	protected internal void g( bool a )
 	{
		// The flag is true only when the CK token's changed-keys character was '1'.
		mbKeysChanged = a;
	}

	/// <exclude/>
	protected internal void T( string a )
 	{
		sMACKey = a;
	}

	/// <exclude/>
	protected internal void Y( string a )
 	{
		sMACValue = a;
	}

	/// <exclude/>
	protected internal void J( string a )
 	{
		sPINKey = a;
	}

	/// <exclude/>
	protected internal void A( string a )
 	{
		sDateTime = a;
	}

	/// <exclude/>
	protected internal void h( string a )
 	{
		sReference = a;
	}
}
}
