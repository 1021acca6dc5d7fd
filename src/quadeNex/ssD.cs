/*
 * Exposes a ssX processor through a thin layer: almost every public method passes its argument to
 * one processor method and returns that call's int or string result unchanged, so checks and state
 * live in the processor. Two routes reach the same processor state: the typed methods and the
 * name-based P override, which matches a setting name and then either returns the current value or
 * stores a new one. Errors reported through a go to the owner given at construction, but only when
 * that owner is an sVp. The only local logic is YP's list of accepted values, the "M" encoding of
 * one flag, and QG's result object.
 */
using System;

namespace quadeNex
{

/// <summary>
/// Extends Te and overrides a and P; the parent object is handed to the base constructor as given.
/// </summary>
internal sealed class ssD : Te
{
	/// <summary>
	/// Receives relayed errors; stays null when the constructor's ownerObject is not an sVp, and a
	/// then does nothing.
	/// </summary>
	private sVp owner = null;
	/// <summary>
	/// Created for each instance by the field initializer, so two ssD objects never share processor
	/// state; every forwarding method below targets this one object.
	/// </summary>
	private ssX processor = new ssX();

	/// <summary>
	/// ownerObject is checked with a type test rather than a cast, so null or any other type leaves
	/// owner null instead of throwing.
	/// </summary>
	public ssD(Object ownerObject, Object parent) : base(parent)
	{
		if ((ownerObject is sVp))
		{
			this.owner = (sVp)ownerObject;
		}
	}

	/// <summary>
	/// Each method from here to YN forwards its argument to a single processor method and returns
	/// that result; nothing is checked here, so range and null handling belong to the processor.
	/// </summary>
	public int U(string value)
	{
		return processor.NB(value);
	}

	public int E(string value)
	{
		return processor.Nl(value);
	}

	public int l(string value)
	{
		return processor.NX(value);
	}

	/// <summary>
	/// Integer and boolean setters follow the same one-call pattern as the string ones around them.
	/// </summary>
	public int d(int value)
	{
		return processor.Nu(value);
	}

	public int A(string value)
	{
		return processor.NV(value);
	}

	public int B(string value)
	{
		return processor.Np(value);
	}

	public int t(string value)
	{
		return processor.NZ(value);
	}

	public int H(string value)
	{
		return processor.QJ(value);
	}

	public int s(string value)
	{
		return processor.QN(value);
	}

	public int rU(string value)
	{
		return processor.QQ(value);
	}

	public int rr(string value)
	{
		return processor.Qg(value);
	}

	public int rY(string value)
	{
		return processor.Qw(value);
	}

	public int rC(string value)
	{
		return processor.QY(value);
	}

	public int rE(string value)
	{
		return processor.QR(value);
	}

	public int rM(string value)
	{
		return processor.QD(value);
	}

	public int rl(string value)
	{
		return processor.QF(value);
	}

	public int rd(string value)
	{
		return processor.QS(value);
	}

	public int rA(string value)
	{
		return processor.QC(value);
	}

	public int rK(int value)
	{
		return processor.QI(value);
	}

	public int rI(int value)
	{
		return processor.NI(value);
	}

	public int rN(bool value)
	{
		return processor.NE(value);
	}

	public int rP(int value)
	{
		return processor.Nh(value);
	}

	public int rB(int value)
	{
		return processor.Na(value);
	}

	public int rv(int value)
	{
		return processor.NC(value);
	}

	public int rt(int value)
	{
		return processor.NT(value);
	}

	public int rO(int value)
	{
		return processor.Qm(value);
	}

	public int rF(int value)
	{
		return processor.NF(value);
	}

	public int rq(string value)
	{
		return processor.NR(value);
	}

	public int rH(string value)
	{
		return processor.p(value);
	}

	public int rW(string value)
	{
		return processor.NY(value);
	}

	public int rj(string value)
	{
		return processor.NJ(value);
	}

	public int rG(string value)
	{
		return processor.V(value);
	}

	public int rs(string value)
	{
		return processor.NQ(value);
	}

	public int rX(string value)
	{
		return processor.NN(value);
	}

	public int rZ(string value)
	{
		return processor.Ng(value);
	}

	public int YU(string value)
	{
		return processor.Nw(value);
	}

	public int Yr(string value)
	{
		return processor.l(value);
	}

	public int YY(string value)
	{
		return processor.E(value);
	}

	public int YC(string value)
	{
		return processor.B(value);
	}

	public int YE(string value)
	{
		return processor.k(value);
	}

	public int YM(int value)
	{
		return processor.NS(value);
	}

	public int Yl(string value)
	{
		return processor.o(value);
	}

	public int Yd(string value)
	{
		return processor.Q(value);
	}

	/// <summary>
	/// Uses the same setter as the write side of the TotalAuthorizedAmount setting in P; DR reads
	/// the matching value back.
	/// </summary>
	public int YA(string value)
	{
		return processor.QE(value);
	}

	/// <summary>
	/// Writes the same processor flag as the PartiallyReversed setting in P and as the reset at the
	/// start of YP.
	/// </summary>
	public int YK(bool value)
	{
		return processor.QV(value);
	}

	/// <summary>
	/// Stores the flag as text: true becomes "M" and false the empty string, the same encoding the
	/// Healthcare setting in P writes and DZ reads back.
	/// </summary>
	public int YI(bool value)
	{
		return processor.QX(value ? "M" : "");
	}

	public int YN(int value)
	{
		return processor.Qp(value);
	}

	/// <summary>
	/// Clears the QV flag before checking value, so even a rejected value leaves that flag false.
	/// Accepted values are 0 to 6, 8 to 10, 12, 13, 30 and 31; for example 8 reaches Nm, while 7,
	/// 11 or 20 throw Nl with code 503 and Nm is never called.
	/// </summary>
	public int YP(int value)
	{
		processor.QV(false);
		switch (value)
		{
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
		case 8:
		case 9:
		case 10:
		case 12:
		case 13:
		case 30:
		case 31:
			return processor.Nm(value);
		default:
			throw new Nl(503, "Invalid TransactionType.");
		}
	}

	/// <summary>
	/// Getters from here to QA each return one processor value unchanged; several read state that P
	/// also exposes by name, for example DR matches TotalAuthorizedAmount, DI matches
	/// PartiallyReversed and DZ matches Healthcare.
	/// </summary>
	public string B()
	{ return processor.yL(); }
	public string Q()
	{ return processor.yP(); }
	public string k()
	{ return processor.yH(); }
	public string t()
	{ return processor.yb(); }
	public string A()
	{ return processor.ys(); }
	public string c()
	{ return processor.yE(); }
	public string p()
	{ return processor.yX(); }
	public string s()
	{ return processor.yR(); }
	public string y()
	{ return processor.yN(); }
	public string l()
	{ return processor.yz(); }
	public string E()
	{ return processor.Wm(); }
	public string w()
	{ return processor.Wy(); }
	public string U()
	{ return processor.WW(); }
	public string J()
	{ return processor.Wi(); }
	public string R()
	{ return processor.Wo(); }
	public string DB()
	{ return processor.WV(); }
	public string DD()
	{ return processor.Wc(); }
	public int DQ()
	{ return processor.Wa(); }
	public int Dk()
	{ return processor.WT(); }
	public int DN()
	{ return processor.WF(); }
	public int Dt()
	{ return processor.yg(); }
	public bool Dv()
	{ return processor.ya(); }
	public int DA()
	{ return processor.yc(); }
	public int DG()
	{ return processor.yK(); }
	public int Dc()
	{ return processor.yU(); }
	public int Dp()
	{ return processor.yq(); }
	public int Ds()
	{ return processor.yo(); }
	public string Dy()
	{ return processor.yi(); }
	public string Dh()
	{ return processor.s(); }
	public string Dl()
	{ return processor.yW(); }
	public string DO()
	{ return processor.E(); }
	public string DE()
	{ return processor.H(); }
	public string Dw()
	{ return processor.z(); }
	public string DX()
	{ return processor.R(); }
	public string DU()
	{ return processor.ym(); }
	public string DJ()
	{ return processor.yy(); }
	public string DF()
	{ return processor.m(); }
	public string DR()
	{ return processor.Wq(); }
	public bool DI()
	{ return processor.WN(); }
	/// <summary>
	/// True only when the stored text is exactly "M"; the empty string written for false, or any
	/// other text, gives false.
	/// </summary>
	public bool DZ()
	{ return processor.WX().Equals("M"); }

	public int QB()
	{ return processor.Wz(); }
	public string QD()
	{ return processor.U(); }
	public string QQ()
	{ return processor.o(); }
	public string Qk()
	{ return processor.V(); }
	public string QN()
	{ return processor.i(); }
	public int QM()
	{ return processor.c(); }
	public string Qt()
	{ return processor.y(); }
	public int Qv()
	{ return processor.Wb(); }
	public int QA()
	{ return processor.VH(); }

	/// <summary>
	/// Forwards to processor.YC in the same way as the setters above.
	/// </summary>
	public int YB(string value)
	{
	  return processor.YC(value);
	}

	/// <summary>
	/// Builds its text through a new Nq on each call: the processor fills it in YI, and H on that
	/// object gives the string returned.
	/// </summary>
	public string QG()
	{
		Nq result = new Nq();
		processor.YI(result);
		return result.H();
    }

	/// <summary>
	/// Relays code and message to the owner's FireError; with no owner the error goes nowhere and
	/// no exception is raised here.
	/// </summary>
	public override void a(int code, string message)
	{
		if (this.owner != null) this.owner.FireError(code, message);
	}

    /// <summary>
    /// Looks up the setting by name through a chain of s checks, and the first match wins. When m()
    /// is true the branch returns the processor's current value as text; otherwise it writes the
    /// setting's value through p, B or i, whichever the setter takes, and control falls through to
    /// return the empty string. Names not listed here are passed to base.P.
    /// </summary>
    protected internal override string P(Nb setting)
    {
        if (setting.s("MerchantDescriptor"))
        {
            // Prefixing with "" turns a non-string value into text and, for a null string, yields
            // the empty string instead of null.
            if (setting.m()) return "" + processor.oX();
            else processor.wm(setting.p());
        }
        else if (setting.s("RentalDuration"))
        {
            // RentalDuration, Processor and HeartlandEncryptionMode write the value from B rather
            // than the text from p.
            if (setting.m()) return "" + processor.yD();
            else processor.Nk(setting.B());
        }
        else if (setting.s("TotalAuthorizedAmount"))
        {
            // TotalAuthorizedAmount reads Wq and writes QE, the same pair behind DR and YA.
            if (setting.m()) return processor.Wq();
            else processor.QE(setting.p());
        }
        else if (setting.s("VisaMVV"))
        {
            if (setting.m()) return processor.WR();
            else processor.Qu(setting.p());
        }
        else if (setting.s("Healthcare"))
        {
            // Booleans are returned as the words "true" and "false". Here the flag is held as "M"
            // or "", so writing true stores "M" and a later read returns "true".
            if (setting.m()) return (processor.WX().Equals("M")) ? "true" : "false";
            else processor.QX(setting.i() ? "M" : "");
        }
        else if (setting.s("PartiallyReversed"))
        {
            // Shares its flag with DI and YK; any YP call also sets it back to false.
            if (setting.m()) return (processor.WN()) ? "true" : "false";
            else processor.QV(setting.i());
        }
        else if (setting.s("IsBillPayment"))
        {
            if (setting.m()) return (processor.iV()) ? "true" : "false";
            else processor.gw(setting.i());
        }
        else if (setting.s("IsQuasiCash"))
        {
            if (setting.m()) return (processor.ib()) ? "true" : "false";
            else processor.gB(setting.i());
        }
        else if (setting.s("CashOverAmount"))
        {
            if (setting.m()) return processor.WU();
            else processor.Qa(setting.p());
        }
        else if (setting.s("Processor"))
        {
            if (setting.m()) return "" + processor.iW();
            else processor.gN(setting.B());
        }
        else if (setting.s("HeartlandEncryptionMode"))
        {
            if (setting.m()) return "" + processor.ii();
            else processor.gQ(setting.B());
        }
        else if (setting.s("TsysETB"))
        {
            if (setting.m()) return "" + processor.Vj();
            else processor.Ya(setting.p());
        }
        else if (setting.s("Token"))
        {
            if (setting.m()) return "" + processor.VL();
            else processor.Yh(setting.p());
        }
        else if (setting.s("MobileDeviceType"))
        {
            // This setting and SpendQualifiedIndicator share one keyed store, read with Rg and
            // written with k, and are told apart only by the keys "MDE" and "SQI".
            if (setting.m()) return processor.Rg("MDE");
            else processor.k("MDE", setting.p());
        }
        else if (setting.s("SpendQualifiedIndicator"))
        {
            if (setting.m()) return processor.Rg("SQI");
            else processor.k("SQI", setting.p());
        }
        else if (setting.s("RestrictedTicketIndicator"))
        {
            if (setting.m()) return (processor.iq()) ? "true" : "false";
            else processor.gF(setting.i());
        }
        else if (setting.s("TicketNumber"))
        {
            // The ticket, passenger and leg settings pass text through in both directions with no
            // conversion.
            if (setting.m()) return processor.iU();
            else processor.gS(setting.p());
        }
        else if (setting.s("PassengerName"))
        {
            if (setting.m()) return processor.ig();
            else processor.go(setting.p());
        }
        else if (setting.s("DepartureDate"))
        {
            if (setting.m()) return processor.ia();
            else processor.gk(setting.p());
        }
        else if (setting.s("Origin"))
        {
            if (setting.m()) return processor.iT();
            else processor.gE(setting.p());
        }
        else if (setting.s("Leg1"))
        {
            if (setting.m()) return processor.iF();
            else processor.ga(setting.p());
        }
        else if (setting.s("Leg2"))
        {
            if (setting.m()) return processor.ij();
            else processor.gh(setting.p());
        }
        else if (setting.s("Leg3"))
        {
            if (setting.m()) return processor.iL();
            else processor.gT(setting.p());
        }
        else if (setting.s("Leg4"))
        {
            if (setting.m()) return processor.iP();
            else processor.gC(setting.p());
        }
        else if (setting.s("ACHSECCode"))
        {
            // Each ACH setting has its own read and write pair; the text goes through unchanged,
            // so any format rules belong to the processor.
            if (setting.m()) return processor.oc();
            else processor.wR(setting.p());
        }
        else if (setting.s("ACHRoutingNumber"))
        {
            if (setting.m()) return processor.oq();
            else processor.wD(setting.p());
        }
        else if (setting.s("ACHCheckNumber"))
        {
            if (setting.m()) return processor.oU();
            else processor.wF(setting.p());
        }
        else if (setting.s("ACHIndividualName"))
        {
            if (setting.m()) return processor.og();
            else processor.wS(setting.p());
        }
        else if (setting.s("ACHIndividualReferenceID"))
        {
            if (setting.m()) return processor.oa();
            else processor.wo(setting.p());
        }
        else if (setting.s("ACHTelephoneNumber"))
        {
            if (setting.m()) return processor.oT();
            else processor.wk(setting.p());
        }
        else if (setting.s("ACHTerminalCity"))
        {
            if (setting.m()) return processor.oF();
            else processor.wE(setting.p());
        }
        else if (setting.s("ACHTerminalState"))
        {
            if (setting.m()) return processor.oj();
            else processor.wa(setting.p());
        }
        else if (setting.s("ACHPrenoteIndicator"))
        {
            if (setting.m()) return processor.oL();
            else processor.wh(setting.p());
        }
        else if (setting.s("ACHCheckingSavingsIndicator"))
        {
            if (setting.m()) return processor.oP();
            else processor.wT(setting.p());
        }
        else if (setting.s("ACHPaymentTypeIndicator"))
        {
            if (setting.m()) return processor.oH();
            else processor.wC(setting.p());
        }
        else if (setting.s("ACHPresentmentInformation"))
        {
            if (setting.m()) return processor.ob();
            else processor.wI(setting.p());
        }
        else if (setting.s("ACHReturnedCheckIndicator"))
        {
            if (setting.m()) return processor.os();
            else processor.wB(setting.p());
        }
        else if (setting.s("ACHCheckReversalIndicator"))
        {
            if (setting.m()) return processor.oE();
            else processor.wl(setting.p());
        }
        else if (setting.s("EMVTranType"))
        {
            // The EMV settings follow the same pattern, reading with "" + so a null value comes
            // back as the empty string.
            if (setting.m()) return "" + processor.oR();
            else processor.wX(setting.p());
        }
        else if (setting.s("EMVTranDate"))
        {
            if (setting.m()) return "" + processor.oN();
            else processor.wu(setting.p());
        }
        else if (setting.s("EMVVerificationResult"))
        {
            if (setting.m()) return "" + processor.oz();
            else processor.wV(setting.p());
        }
        else if (setting.s("EMVCurrencyCode"))
        {
            if (setting.m()) return "" + processor.Vm();
            else processor.wp(setting.p());
        }
        else if (setting.s("EMVAppTranCounter"))
        {
            if (setting.m()) return "" + processor.Vy();
            else processor.wZ(setting.p());
        }
        else if (setting.s("EMVAppInterchangeProfile"))
        {
            if (setting.m()) return "" + processor.VW();
            else processor.YJ(setting.p());
        }
        else if (setting.s("EMVAppCryptogram"))
        {
            if (setting.m()) return "" + processor.Vi();
            else processor.YN(setting.p());
        }
        else if (setting.s("EMVUnpredictableNum"))
        {
            if (setting.m()) return "" + processor.Vo();
            else processor.YQ(setting.p());
        }
        else if (setting.s("EMVIssuerAppData"))
        {
            if (setting.m()) return "" + processor.VV();
            else processor.Yg(setting.p());
        }
        else if (setting.s("EMVCryptogramInfoData"))
        {
            if (setting.m()) return "" + processor.VD();
            else processor.Yw(setting.p());
        }
        else if (setting.s("EMVTerminalCapabilities"))
        {
            if (setting.m()) return "" + processor.VK();
            else processor.YY(setting.p());
        }
        else if (setting.s("EMVCardSeqNum"))
        {
            if (setting.m()) return "" + processor.Vc();
            else processor.YR(setting.p());
        }
        else if (setting.s("EMVIssuerAuthData"))
        {
            if (setting.m()) return "" + processor.Vq();
            else processor.YD(setting.p());
        }
        else if (setting.s("EMVCVMResults"))
        {
            if (setting.m()) return "" + processor.VU();
            else processor.YF(setting.p());
        }
        else if (setting.s("EMVIssuerScriptResults"))
        {
            if (setting.m()) return "" + processor.Vg();
            else processor.YS(setting.p());
        }
        else if (setting.s("EMVFormFactorID"))
        {
            if (setting.m()) return "" + processor.Va();
            else processor.Yo(setting.p());
        }
        else if (setting.s("EMVCryptogramAmount"))
        {
            if (setting.m()) return "" + processor.VT();
            else processor.Yk(setting.p());
        }
        else if (setting.s("EMVDedicatedFileName"))
        {
            if (setting.m()) return "" + processor.VF();
            else processor.YE(setting.p());
        }
        else if (setting.s("RequesterName"))
        {
            if (setting.m()) return "" + processor.oV();
            else processor.wg(setting.p());
        }
        else if (setting.s("TotalTaxAmount"))
        {
            if (setting.m()) return "" + processor.oD();
            else processor.ww(setting.p());
        }
        else if (setting.s("DetailExtension"))
        {
            if (setting.m()) return "" + processor.oK();
            else processor.wY(setting.p());
        }
        else if (setting.s("EMVData"))
        {
            // EMVData can only be written; a read still matches this branch, skips base.P and
            // returns the empty string.
            if (!setting.m()) processor.YZ(setting.p());
        }
        else if (setting.s("AccountDataSource"))
        {
            if (setting.m()) return "" + processor.WE();
            else processor.QT(setting.p());
        }
        else if (setting.s("POSDataCode"))
        {
            if (setting.m()) return "" + processor.iE();
            else processor.gm(setting.p());
        }
        else if (setting.s("PFNameSubMerchantName"))
        {
            // The PF settings are write-only, and their setters are shared with the LocationDetail
            // settings below: PFNameSubMerchantName and LocationDetailName both call gu, and City,
            // State or Region, Country and Postal pair up the same way, so whichever write comes
            // last is the value kept.
            if (!setting.m()) processor.gu(setting.p());
        }
        else if (setting.s("PFSubMerchantCity"))
        {
            if (!setting.m()) processor.gZ(setting.p());
        }
        else if (setting.s("PFSubMerchantState"))
        {
            if (!setting.m()) processor.wJ(setting.p());
        }
        else if (setting.s("PFSubMerchantCountry"))
        {
            if (!setting.m()) processor.wN(setting.p());
        }
        else if (setting.s("PFSubMerchantPostalCode"))
        {
            if (!setting.m()) processor.wQ(setting.p());
        }
        else if (setting.s("LocationDetailName"))
        {
            if (!setting.m()) processor.gu(setting.p());
        }
        else if (setting.s("LocationDetailAddress"))
        {
            // Address is the one LocationDetail setting with no PF counterpart, written through
            // gV.
            if (!setting.m()) processor.gV(setting.p());
        }
        else if (setting.s("LocationDetailCity"))
        {
            if (!setting.m()) processor.gZ(setting.p());
        }
        else if (setting.s("LocationDetailRegion"))
        {
            if (!setting.m()) processor.wJ(setting.p());
        }
        else if (setting.s("LocationDetailCountry"))
        {
            if (!setting.m()) processor.wN(setting.p());
        }
        else if (setting.s("LocationDetailPostal"))
        {
            if (!setting.m()) processor.wQ(setting.p());
        }
        else return base.P(setting);

        // Reached after any write and after reading a write-only setting; callers get the empty
        // string in both cases.
        return "";
    }
}

}
