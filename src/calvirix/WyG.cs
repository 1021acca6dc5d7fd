using System;
/// <exclude/>
namespace calvirix
{
//
//
// A class that defines payment parameters
//
//
internal sealed class WyG: ICloneable
{
	#region RegistryVariables
	/// <summary>
	/// The two bool fields are plain values, while every other setting is held in a BitPad wrapper.
	/// </summary>
	private bool hasBalance;
	private bool isManualPIN;
	private BitPad sStl = new BitPad( );
	private BitPad sReversal = new BitPad( );
	private BitPad sProcessingCode = new BitPad( );
	private BitPad sPINPadSerial = new BitPad( );
	private BitPad sCardKSN = new BitPad( );
	private BitPad sCardPAN = new BitPad( );
	private BitPad sAcquirerID = new BitPad( );
	private BitPad sTransactionQualifier = new BitPad( );
	private BitPad sCardTrack2Data = new BitPad( );
	private BitPad sPartialAuthIndicator = new BitPad( );
	private BitPad sPaymentType = new BitPad( );
	private BitPad sVoucherNumber = new BitPad( );
	private BitPad sForwardingInstitutionID = new BitPad( );
	private BitPad sMAC = new BitPad( );
	private BitPad sPostalCode = new BitPad( );
	private BitPad sRefundNumber = new BitPad( );
	private BitPad sDepartmentCode = new BitPad( );
	private BitPad sTaxExemptionAmount = new BitPad( );
	private BitPad sTransactionAmount = new BitPad( );
	private BitPad sTransactionDate = new BitPad( );
	private BitPad sTransactionTime = new BitPad( );
	#endregion

	// public methods for getting/putting properties
	public WyG()
	{
		// The constructor calls the Init method, so that all variables have known values
		Wm();
	}

	// Methods to get properties
	public string n() { return sStl.o(); }
	public string F() { return sPINPadSerial.o(); }
	public string E() { return sReversal.o(); }
	public string u() { return sPartialAuthIndicator.o(); }
	public string L() { return sCardKSN.o(); }
	public string C() { return sProcessingCode.o(); }
	public string h() { return sMAC.o(); }
	public string s() { return sTransactionQualifier.o(); }
	public string i() { return sCardTrack2Data.o(); }
	public string J() { return sCardPAN.o(); }
	public bool Z() { return hasBalance; }
	public bool WG() { return isManualPIN; }
	public string WW() { return sRefundNumber.o(); }
	public string Wy() { return sAcquirerID.o(); }
	public string Wn() { return sPostalCode.o(); }
	public string WF() { return sVoucherNumber.o(); }
	public string WK() { return sDepartmentCode.o(); }
	public string Wa() { return sForwardingInstitutionID.o(); }
	public string WE() { return sPaymentType.o(); } // Defaults to "Credit".
	public string Wb() { return sTaxExemptionAmount.o(); }
	public string WP() { return sTransactionAmount.o(); }
	public string Wr() { return sTransactionDate.o(); }
	public string Wt() { return sTransactionTime.o(); }

	/// <summary>
	/// Each string setter hands its return code straight back from BitPad.k.
	/// </summary>
	public int Y(string sValue) { return sStl.k(sValue); } // set
	public int i(string sValue) { return sPINPadSerial.k(sValue); } // set
	public int u(string sValue) { return sReversal.k(sValue); } // set
	public int d(string sValue) { return sPartialAuthIndicator.k(sValue); } // set
	public int Q(string sValue) { return sCardKSN.k(sValue); } // set
	public int B(string sValue) { return sProcessingCode.k(sValue); } // set
	public int g(string sValue) { return sMAC.k(sValue); } // set
	public int M(string sValue) { return sTransactionQualifier.k(sValue); } // set
	public int R(string sValue) { return sCardTrack2Data.k(sValue); } // set
	public int x(string sValue) { return sCardPAN.k(sValue); } // set
	/// <summary>
	/// The bool setters cannot fail and always return 0.
	/// </summary>
	public int w(bool bValue) { hasBalance = bValue; return 0; }
	public int k(bool bValue) { isManualPIN = bValue; return 0; }
	public int h(string sValue) { return sRefundNumber.k(sValue); } // set
	public int J(string sValue) { return sAcquirerID.k(sValue); } // set
	public int vt(string sValue) { return sPostalCode.k(sValue); } // set
	public int vv(string sValue) { return sVoucherNumber.k(sValue); } // set
	public int vY(string sValue) { return sDepartmentCode.k(sValue); } // set
	public int va(string sValue) { return sForwardingInstitutionID.k(sValue); } // set
	/// <summary>
	/// Only Credit, Debit and EBT are accepted; the value is stored first so the check can compare
	/// it, and any other value is put back to Credit before the error is thrown.
	/// </summary>
	public int ve(string sValue)
	{
		// Don't allow anything except Credit, Debit or EBT.
		sPaymentType.k(sValue);
		// The comparisons go through BitPad.i, so whatever matching rule BitPad.i applies decides which
		// spellings pass.
		if(sPaymentType.i("Credit") == false &&
			sPaymentType.i("Debit") == false &&
			sPaymentType.i("EBT") == false)
		{
			// If invalid, set to default value of Credit and error out.
			sPaymentType.k("Credit");
			throw new ru(593, "Invalid PaymentType value specified. Applicable values are Credit, Debit, and EBT.");
		}
		return 0;
	} // set
	public int vi(string sValue) { return sTaxExemptionAmount.k(sValue); } // set
	public int vu(string sValue) { return sTransactionAmount.k(sValue); } // set
	public int vc(string sValue) { return sTransactionDate.k(sValue); } // set
	public int vd(string sValue) { return sTransactionTime.k(sValue); } // set

	// Method to reset variables to their default values
	public int Wm()
	{
		// Every field is reset here, so any new field must also be added to this list or it will
		// keep its old value across resets.
		sStl.N();
		sPINPadSerial.N();
		sReversal.N();
		sPartialAuthIndicator.N();
		sCardKSN.N();
		sProcessingCode.N();
		sMAC.N();
		sTransactionQualifier.N();
		sCardTrack2Data.N();
		sCardPAN.N();
		hasBalance = false;
		isManualPIN = false;
		sRefundNumber.N();
		sAcquirerID.N();
		sPostalCode.N();
		sVoucherNumber.N();
		sDepartmentCode.N();
		sForwardingInstitutionID.N();
		// The payment type resets to Credit rather than to empty, so a freshly built or reset
		// object always holds one of the three accepted values.
		sPaymentType.k("Credit");
		sTaxExemptionAmount.N();
		sTransactionAmount.N();
		sTransactionDate.N();
		sTransactionTime.N();

		return 0;
	}

	// Clone a copy of this object
	public object Clone()
	{
	// Each BitPad setting gets a buffer of its own
	return BitPad.OwnFields(this, MemberwiseClone());
	}
}
}
