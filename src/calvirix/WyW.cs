using System;
/// <exclude/>
namespace calvirix
{
//
// A class that holds key and device data
//
//
internal sealed class WyW: ICloneable
{
	#region RegistryVariables
	/// <summary>
	/// Encryption is off by default, and k() puts it back to off.
	/// </summary>
	private bool fEncryption;
	private BitPad sPhase2KSN = new BitPad( );
	private BitPad sDeviceID = new BitPad( );
	private BitPad sSessionKSN = new BitPad( );
	private BitPad sPublicKey = new BitPad( );
	private BitPad sReturnAuthHostIndicator = new BitPad( );
	private BitPad sReserved = new BitPad( );
	#endregion

	public WyW()
	{
		// The constructor calls k() so that every field has a known value before it is read.
		k();
	}

	// Method to set the variables to their defaults
	public void k()
	{
		// Any new field must also be reset here, or it will keep its value after k() is called.
		sPhase2KSN.N();
		sDeviceID.N();
		sPublicKey.N();
		sReturnAuthHostIndicator.N();
		sSessionKSN.N();
		sReserved.N();
		fEncryption = false;
	}

	// Methods to get/set properties
	public string Q() { return sPhase2KSN.o(); }
	public void E(string sValue) { sPhase2KSN.k(sValue); }
	public string C() { return sDeviceID.o(); }
	public void R(string sValue) { sDeviceID.k(sValue); }

	public string p() { return sReserved.o(); }
	public void k(string sValue) { sReserved.k(sValue); }

	public string i()
	{
		return sPublicKey.o();
	}

	public void w(string sValue)
	{
		sPublicKey.k(sValue);
	}

	public bool B()
	{
		return fEncryption;
	}

	public void n(bool bValue)
	{
		fEncryption = bValue;
	}

	// Methods to get properties
	public string L() { return sSessionKSN.o(); }

	// Methods to set properties
	public void p(string sValue) { sSessionKSN.k(sValue); }

	public string d()
	{
		return sReturnAuthHostIndicator.o();
	}

	public void C(string sValue)
	{
		sReturnAuthHostIndicator.k(sValue);
	}

	// Clone a copy of this object
	public object Clone()
	{
		// Each BitPad field gets a buffer of its own
		return BitPad.OwnFields(this, MemberwiseClone());
	}
}
}
