using System;

namespace landeRia {
	
/// <summary>
/// Holds three text values and a 0/1 indicator, each reset by O when the object is built. The Clone
/// method uses MemberwiseClone, which copies field references only, so a clone shares the same vj
/// and SPv instances as the object it came from.
/// </summary>
internal sealed class SQm : vU, System.ICloneable {

	/// <summary>
	/// Calling O here means every field starts from the same values O sets, so a new object and a
	/// reset object look alike.
	/// </summary>
	public SQm() : base(new Object())
	{
		O();
	}

	public System.Object Clone()
	{
		return MemberwiseClone();
	}
	/// <summary>
	/// TL delegates to q.F, and C and w compare its result against their limits of 6 and 5 before
	/// formatting anything.
	/// </summary>
	public override int TL(string text) {
		return q.F(text);
	}
	
	public int s() {
		return Y;
	}

	public string t() {
		return T.K();
	}

	public string m() {
		return A.K();
	}

	public string g() {
		return W.K();
	}

	private int Y = 0;
	private vj T = new vj();
	private vj A = new vj();
	private vj W = new vj();
	public SPv q = new SPv();
	// Setters

	public int P(int indicator) {
		// Only 0 and 1 are accepted; any other value throws vC 511 and leaves Y as it was.
		if (indicator == 0 || indicator == 1) {
			Y = indicator;
			return 0;
		} else
			throw new vC(511, "Invalid UPC PLU Indicator type.");
	}


	public int s(string value) {
		return T.TI(value);
	}

	public int C(string value) {
		// A null value is stored as an empty string instead of being rejected.
		if (value == null) return A.TI("");
		// The check comes before formatting, so a value such as "1234567" (TL 7 > 6) throws vC 593
		// and A keeps its previous content.
		if (TL(value) > 6)
			throw new vC(593, "The UpcItemPrice may not be greater than 6 characters in length.");
		// The value goes through q.W with width 6 into a fresh GF, and what GF.BI returns is
		// stored, so A holds the formatted form rather than the raw input.
		GF formatted = new GF();
		q.W(formatted, value, 6);
		return A.TI(formatted.BI());
	}

	public int w(string value) {
		if (value == null) return W.TI("");
		// Same path as C but with a width of 5, so "123456" throws vC 593 while "12345" is
		// formatted and stored.
		if (TL(value) > 5)
			throw new vC(593, "The UpcQuantity may not be greater than 5 characters in length.");
		GF formatted = new GF();
		q.W(formatted, value, 5);
		return W.TI(formatted.BI());
	}

	/// <summary>
	/// Empty strings still pass through the C and w formatting path, because only null takes the
	/// short return there.
	/// </summary>
	public int O() {
		P(0);
		s("");
		C("");
		w("");
		return 0;
	}
} // SQm
}







namespace landeRia {
/// <summary>
/// This is a custom class that I am using to provide additional functionality
/// to the common data.
/// Handles request specific data
/// </summary>
internal sealed class SQG : SQh
{
	/// <summary>
	/// X keeps the industry as numbered by this class (0 to 3), while the base is given its own
	/// code; Bv maps one way and BE maps back.
	/// </summary>
	private int X = 0;
	
	/// <summary>
	/// Q is written through the "IsDebit" field in TT and is one of the three conditions checked by
	/// Bk.
	/// </summary>
	protected internal bool Q = false;
	protected internal vj T = new vj();
	protected internal vj A = new vj();
	protected internal vj W = new vj();
	protected internal vj J = new vj();
	protected internal vj H = new vj();
	protected internal vj G = new vj();
	protected internal vj d = new vj();
	protected internal vj U = new vj();
	/// <summary>
	/// Y holds the value exposed through the "ECI" field in TT and is written as EcommTxnInd in the
	/// ecommerce group.
	/// </summary>
	private vj Y = new vj();
	/// <summary>
	/// h is set only when the owner is an SRO; every event method at the end forwards to it and
	/// does nothing while it is null.
	/// </summary>
	private SRO h = null;

	public SQG(object owner, object context) : base(owner, context)
	{
		if (owner is SRO) h = (SRO)owner;
		// A vC thrown while resetting is swallowed, so construction still completes.
		try {
			TB();
		} catch (vC) {}
	}

	public SSD Bc() {
		return base.Bk();
	}

	public override int Bv(int industry) {
		int r = 0;
		// Mapping is 0→1, 1→3, 2→4, 3→6; for example Bv(2) calls base.Bv(4) and stores X = 2. Any
		// other value throws vC 593 before X changes, and r stays 0, so the method returns 0
		// whenever it returns.
		if (industry == 0) {
			base.Bv(1);
		} else if (industry == 1) {
			base.Bv(3);
		} else if (industry == 2) {
			base.Bv(4);
		} else if (industry == 3) {
			base.Bv(6);
		} else {
			throw new vC(593, "Invalid industry type.");
		}
		X = industry;
		return r;
	}

	public override int Bp() {
		return X;
	}

	/// <summary>
	/// Gets if we are dealing with an EMV Enabled Transaction
	/// </summary>
	/// <returns></returns>
	public bool Bk()
	{
		// True only when Q is set and both XU() and Xc() have a nonzero TL; with Q false the other
		// two are not evaluated.
		return Q && TL(XU()) > 0 && TL(Xc()) > 0;
	}

	/// Setters/getters
	public void l(string value) {
		// An empty value skips the base.P format check; a non-empty one must pass it or vC 593 is
		// thrown and J is left as it was. The other amount setters follow the same pattern, each
		// storing into its own holder with width 12.
		if (TL(value) == 0 || base.P(value)) 
			base.J.z(J, value, 12);
		else
			throw new vC(593, "ClinicAmount must be formatted as a positive integer with an implied decimal point.");
	}

	public string BW() {
		return J.K();
	}

	public void P(string value) {
		if (TL(value) == 0 || base.P(value))
			base.J.z(H, value, 12);
		else
			throw new vC(593, "DentalAmount must be formatted as a positive integer with an implied decimal point.");
	}

	public string BQ() {
		return H.K();
	}

	public void a(string value) {
		if (TL(value) == 0 || base.P(value))
			base.J.z(A, value, 12);
		else
			throw new vC(593, "PrescriptionAmount must be formatted as a positive integer with an implied decimal point.");
	}

	public string BA() {
		return A.K();
	}

	public void s(string value) {
		if (TL(value) == 0 || base.P(value))
			base.J.z(T, value, 12);
		else
			throw new vC(593, "TotalMedicalAmount must be formatted as a positive integer with an implied decimal point.");
	}

	public string BZ() {
		return T.K();
	}

	public void w(string value) {
		if (TL(value) == 0 || base.P(value))
			base.J.z(W, value, 12);
		else
			throw new vC(593, "VisionAmount must be formatted as a positive integer with an implied decimal point.");
	}

	public string XJ() {
		return W.K();
	}

	public void N(string value) {
		if (TL(value) == 0 || base.P(value))
			base.J.z(G, value, 12);
		else
			throw new vC(593, "CopayAmount must be formatted as a positive integer with an implied decimal point.");
	}

	public string XT() {
		return G.K();
	}

	public void i(string value) {
		// Unlike the amount setters there is no format check here; the value is stored in d
		// through base.J.s with 32 and 0.
		base.J.s(d, value, 32, 0);
	}

	public string XG() {
		return d.K();
	}

	public void j(string value) {
		// U takes the value as given, with no length or format check.
		U.TI(value);
	}
	
	public string XL() {
		return U.K();
	}

	/// Resets the data holders
	public override void TB()
	{
		// The base is reset first, then Bv(0) sets the base industry code to 1 and X to 0.
		base.TB();
		Bv(0);
		this.PC(true);
		Q = false;
		d.A();
		U.A();
		Y.TI("03");  // Default to MOTO
	}

	/// Sets the data holders from the data structure
	public override void BE(string xml)
	{			
		base.BE(xml);
		// The inverse of the Bv mapping: for example a base code of 4 gives X = 2. A base code of
		// 0 leaves X untouched, and an unknown code throws vC 593.
		if (base.Bp() != 0) {
			switch(base.Bp()) {
				case 1:
					X = 0;
					break;
				case 3:
					X = 1;
					break;
				case 4:
					X = 2;
					break;
				case 6:
					X = 3;
					break;
				default:
					throw new vC(593, "Invalid industry type.");
			}
			
		}
	}

	/// <summary>
	/// Formates the request to be sent
	/// Overrides the base 
	/// </summary>
	/// <returns></returns>
	public override int BJ(GF output)
	{
		vj request = new vj();

		// Groups are appended to one request holder in a fixed order; TB then writes the finished
		// request into output and rD runs last.
		BT(request);
		PR(request);
		PA(request);
		BD(request);

		// Additional amount data
		g(request);

		// This is here specifically
		sw(request);

		PH(request);
		Po(request);
		Bo(request);

		// Only debit and credit really support this,
		// The other payment options shouldn't have the EMV Data.
		if(n(vT(), "Credit") == 0)
		{
			BS(request);
			PU(request);
			PZ(request);
			sL(request);
			sP(request);
			ss(request);
		}

		Bn(request);
		TB(request, output);
		rD();
		return 0;
	}

	/// <summary>
	/// Sets the Pass through data if not already set
	/// Used for certification
	/// </summary>
	protected internal override void Bo()
	{
		// This is used to determine what transaction type
		// was sent with the EMV Data.  In the even the type of
		// transaction is overridden, it will default to credit
		// on the server no matter what the original type of transaction
		// was.
		if(Bk()) Ps("Debit");

		base.Bo();
		// Each following block reads a value with a base.BW() getter. When that value is empty,
		// the local field's value is passed to a base.BW() setter; otherwise the local field is
		// overwritten with the value the getter returned.
		if(!(TL(base.BW().XA()) > 0))
			base.BW().XQ(vT());
		else
			Ps(base.BW().XA());

		if(!(TL(base.BW().rE()) > 0))
			base.BW().rH(J.K());
		else
			J.TI(base.BW().rE());

		if(!(TL(base.BW().rD()) > 0))
			base.BW().rE(G.K());
		else
			G.TI(base.BW().rD());

		if(!(TL(base.BW().rn()) > 0))
			base.BW().rD(H.K());
		else
			H.TI(base.BW().rn());

		if(!(TL(base.BW().rM()) > 0))
			base.BW().rn(T.K());
		else {
			// For the total medical amount, an empty local T takes the base value. When both are
			// set, the local T is pushed to the base only for the cvi conditions tested below.
			if(!(TL(T.K()) > 0))
				T.TI(base.BW().rM());
			else {
				// Overrite what the client passed with the gateway element
				if(this.cvi == 2 || this.cvi == 7 && !(base.BA() == 1))
					base.BW().rn(T.K());
			}
		}

		if(!(TL(base.BW().rS()) > 0))
			base.BW().rM(A.K());
		else
			A.TI(base.BW().rS());

		if(!(TL(base.BW().ro()) > 0))
			base.BW().rS(W.K());
		else
			W.TI(base.BW().ro());

		if(!(TL(base.BW().fv()) > 0))
			base.BW().fX(Y.K());
		else
			Y.TI(base.BW().fv());

		if(!(TL(base.BW().fr()) > 0))
			base.BW().fv(d.K());
		else
			d.TI(base.BW().fr());

		if(!(TL(base.BW().ff()) > 0))
			base.BW().fr(U.K());
		else
			U.TI(base.BW().ff());
	}


	/// <summary>
	/// Adds the Pin Bypass data to be sent to the server.
	/// </summary>
	/// <param name="request"></param>
	protected internal override void BD(vj request)
	{
		// EMV Check first, just so we don't lose any data
		if(((n(vT(), "Credit") == 0) && fB()) || n(vT(), "Debit") == 0)
		{
			vj pinGroup = new vj();
			if(cvi == 1 || cvi == 3 || cvi == 5 || cvi == 6)
			{
				pinGroup.A("<PINGrp>");
				base.J.q(pinGroup, "PINData", XU());
				base.J.q(pinGroup, "KeySerialNumData", Xc());
				pinGroup.A("</PINGrp>");
			}
			A(request, pinGroup, "<PINGrp>");
		}
	}

	/// <summary>
	/// Sets th healthcare data to be sent to the server
	/// </summary>
	/// <param name="request"></param>
	protected internal void g(vj request)
	{
		vj amounts = new vj();
		// Makes sure PartAuthrztnApprvlCapablt is written at most once, inside the first amount
		// group emitted, and only when cvi is not 5 and base.BZ() is not 2.
		bool partialAuthSent = false;

		// In this branch every non-empty amount gets its own AddtlAmtGrp, in the order Clinical,
		// Copay, Dental, Hltcare, RX, Vision. For example, with cvi 1 and only Copay and Vision
		// set, two groups are written and the partial-auth flag appears only in the Copay group.
		if(cvi == 1 || cvi == 3 || cvi == 5 || (cvi == 7 && !(base.BZ() == 1)))
		{                
			if(TL(BW()) > 0)
			{
				amounts.A("<AddtlAmtGrp>");
				base.J.q(amounts, "AddAmt", BW());
				base.J.q(amounts, "AddAmtCrncy", XX());
				base.J.q(amounts, "AddAmtType", "Clinical");
				
				// No partialAuthSent test is needed here because the Clinical group is always the
				// first one written.
				if(cvi != 5 && base.BZ() != 2)
				{
					base.J.q(amounts, "PartAuthrztnApprvlCapablt", N() ? "1" : "0");
					partialAuthSent = true;
				}
				amounts.A("</AddtlAmtGrp>");
			}
			if(TL(XT()) > 0)
			{
				amounts.A("<AddtlAmtGrp>");
				base.J.q(amounts, "AddAmt", XT());
				base.J.q(amounts, "AddAmtCrncy", XX());
				base.J.q(amounts, "AddAmtType", "Copay");
				
				if(!partialAuthSent && cvi != 5 && base.BZ() != 2)
				{
					base.J.q(amounts, "PartAuthrztnApprvlCapablt", N() ? "1" : "0");
					partialAuthSent = true;
				}
				amounts.A("</AddtlAmtGrp>");
			}
			if(TL(BQ()) > 0)
			{
				amounts.A("<AddtlAmtGrp>");
				base.J.q(amounts, "AddAmt", BQ());
				base.J.q(amounts, "AddAmtCrncy", XX());
				base.J.q(amounts, "AddAmtType", "Dental");
				
				if(!partialAuthSent && cvi != 5 && base.BZ() != 2)
				{
					base.J.q(amounts, "PartAuthrztnApprvlCapablt", N() ? "1" : "0");
					partialAuthSent = true;
				}
				amounts.A("</AddtlAmtGrp>");
			}
			if(TL(BZ()) > 0)
			{
				amounts.A("<AddtlAmtGrp>");
				base.J.q(amounts, "AddAmt", BZ());
				base.J.q(amounts, "AddAmtCrncy", XX());
				base.J.q(amounts, "AddAmtType", "Hltcare");

				if(!partialAuthSent && cvi != 5 && base.BZ() != 2)
				{
					base.J.q(amounts, "PartAuthrztnApprvlCapablt", N() ? "1" : "0");
					partialAuthSent = true;
				}
				amounts.A("</AddtlAmtGrp>");
			}
			if(TL(BA()) > 0)
			{
				amounts.A("<AddtlAmtGrp>");
				base.J.q(amounts, "AddAmt", BA());
				base.J.q(amounts, "AddAmtCrncy", XX());
				base.J.q(amounts, "AddAmtType", "RX");

				if(!partialAuthSent && cvi != 5 && base.BZ() != 2)
				{
					base.J.q(amounts, "PartAuthrztnApprvlCapablt", N() ? "1" : "0");
					partialAuthSent = true;
				}
				amounts.A("</AddtlAmtGrp>");
			}                
			if(TL(XJ()) > 0)
			{
				amounts.A("<AddtlAmtGrp>");
				base.J.q(amounts, "AddAmt", XJ());
				base.J.q(amounts, "AddAmtCrncy", XX());
				base.J.q(amounts, "AddAmtType", "Vision");
				
				if(!partialAuthSent && cvi != 5 && base.BZ() != 2)
				{
					base.J.q(amounts, "PartAuthrztnApprvlCapablt", N() ? "1" : "0");
					partialAuthSent = true;
				}
				amounts.A("</AddtlAmtGrp>");
			}     
			request.w(amounts.K(), amounts.g());
		}
		else if(cvi == 2 || (cvi == 7 && base.BZ() == 1))
		{
			if(TL(BZ()) > 0)
			{
				amounts.A("<AddtlAmtGrp>");
				base.J.q(amounts, "AddAmt", BZ());
				base.J.q(amounts, "AddAmtCrncy", XX());
				base.J.q(amounts, "AddAmtType", "Hltcare");
				amounts.A("</AddtlAmtGrp>");
			}
			request.w(amounts.K(), amounts.g());
		}
		// Pe runs whichever branch was taken, including when neither was.
		Pe(request);
	}

	/// <summary>
	/// This is the additional transaction data passed to the gateway.
	/// </summary>
	/// <param name="request"></param>
	protected internal override void Bo(vj request)
	{
		// If it's M or R, send the MRPOS data
		if(Bp() == 2 || Bp() == 3)
		{
			vj ecommGroup = new vj();
			ecommGroup.A("<EcommGrp>");
			
			if(cvi == 1 || cvi == 2 || cvi == 3 || cvi == 5 || cvi == 6 || cvi == 7 || cvi == 4) 
			{
				// EcommTxnInd comes from Y and is written only for industry 2, for cvi values 1
				// through 7.
				if(Bp() == 2)
				{
					base.J.q(ecommGroup, "EcommTxnInd", Y.K());
				}
			}

			if(cvi == 2 || cvi == 3 || cvi == 5 || cvi == 1 || cvi == 7)
			{
				// The phone number comes from U. For cvi 4 or 6 with industry 3, the group holds
				// only its open and close tags but is still passed to A.
				base.J.q(ecommGroup, "CustSvcPhoneNumber", this.U.K());
				if(Bp() == 2)
				{
					base.J.q(ecommGroup, "EcommURL", d.K());
				}
			}

			ecommGroup.A("</EcommGrp>");   
			A(request, ecommGroup, "<EcommGrp>");
		}
	}

	/// <summary>
	/// For each recognised name, a true field.d() returns the current value as a string; otherwise
	/// the field's value is stored and "" is returned. Any other name is handled by base.TT.
	/// </summary>
	protected internal override string TT(vE field) {
		if (field.h("IsDebit")) {
			if (field.d()) {
				if (Q) return "True"; else return "False";
			} else {
				Q = field.C();
				return "";
			}
		} else if (field.h("EMVOnlinePIN")) {
			if (field.d()) {
				return XU();
			} else {
				V(field.Q());
				return "";
			}

		} else if (field.h("EMVOnlineKSN")) {
			if (field.d()) {
				return Xc();
			} else {
				this.Pj(field.Q());
				return "";
			}
		} else if (field.h("ECI")) {
			if (field.d()) return this.Y.K(); else {
				Y.TI(field.Q());
				return "";
			}
		} else
			return base.TT(field);
	}
	/// <summary>
	/// Checks the healthcare amounts before the request is sent
	/// </summary>
	/// <returns></returns>
	public override int Br()
	{
		// An empty total is allowed only when Copay, Dental, Clinic, Vision and Prescription are
		// all empty too; for example Copay "500" with no total throws vC 593.
		if(TL(BZ()) == 0)
		{
			// Check some specific fields to determine if we should require the TotalMedicalAmount
			if(!(TL(XT()) <= 0 && TL(BQ()) <= 0 && TL(BW()) <= 0 && TL(XJ()) <= 0) || TL(BA()) > 0)
				throw new vC(593, "You must set TotalMedicalAmount for healthcare transactions!");
		}
		
		// Check the TotalMedicalAmount against the TransactionAmount
		if(base.j(XI()) < base.j(BZ())) 
			throw new vC(593, "The TotalMedicalAmount cannot exceed the TransactionAmount.");

		return base.Br();
	}

    /// <summary>
    /// These event methods forward each callback to the SRO owner when there is one.
    /// </summary>
    public override void BL(string message)
    {
        if (h != null) h.FireStatus(message);
    }

    public override void B(int code, string description)
    {
        if (h != null) h.FireError(code, description);
    }

    public override void v(int code, string description)
    {
        if (h != null) h.FireConnected(code, description);
    }

    public override void y(int code, string description)
    {
        if (h != null) h.FireDisconnected(code, description);
    }

	public override void BI(byte[] data)
    {
		if (h != null) h.FireDataPacketIn(data);
    }

    public override void BB(byte[] data)
    {
		if (h != null) h.FireDataPacketOut(data);
    }
} // SQG
}








namespace landeRia {
	/// <summary>
	/// Level Two Cards
	/// </summary>
	internal sealed class SQz : vU, System.ICloneable
	{
		/// <summary>
		/// AY runs here, so a new object starts with empty holders, a tax indicator of 0 and a card
		/// type of 0.
		/// </summary>
		public SQz() : base(new Object())
		{
			AY();
		}
		private vj L = new vj();
		private vj cwy = new vj();
		private vj cwz = new vj();
		private vj C = new vj();
		private vj cxa = new vj();
		private vj G = new vj();
		private vj I = new vj();
		private vj cxb = new vj();
		private vj cxc = new vj();
		private vj X = new vj();
		private vj cxd = new vj();
		private vj k = new vj();
		/// <summary>
		/// T is the tax indicator, written as TaxIndicator by AM and loaded by fB; A is the card
		/// type, which fO limits to 1 to 3.
		/// </summary>
		private int T = 0;
		private int A = 0;
		private SPv E = new SPv();

		/// Getters
		public string l() {
			return L.K();
		}

		public string Y() {
			return cwy.K();
		}

		public string x() {
			return cwz.K();
		}

		public string R() {
			return C.K();
		}

		public string b() {
			return cxa.K();
		}

		public string P() {
			return G.K();
		}

		public string g() {
			return I.K();
		}

		public string d() {
			return cxc.K();
		}

		public string s() {
			return X.K();
		}

		public string O() {
			return cxd.K();
		}

		public string q() {
			return k.K();
		}

		public int K() {
			return T;
		}

		public int Al() {
			// Maps the tax indicator 1→0, 2→1, 3→2; any other value, including the reset value 0,
			// gives -1.
			if (T == 1) return 0;
			else if (T == 2) return 1;
			else if (T == 3) return 2;
			else return - 1;
		}

		public int AA() {
			return A;
		}

		// Setters
		public void O(string value) {
			// Each setter passes its holder and a width to E; the widths differ per field, for
			// example 17 here and 40 for the product description.
			E.z(L, value, 17);
		}

		public void h(string value) {
			E.o(cwy, value, 3, 3, 2);
		}

		public void x(string value) {
			E.z(cwz, value, 9);
		}

		public void m(string value) {
			E.z(C, value, 12);
		}

		public void K(string value) {
			E.z(cxa, value, 12);
		}

		public void q(string value) {
			E.z(G, value, 12);
		}

		public void w(string value) {
			E.z(I, value, 15);
		}

		public void s(string value) {
			E.s(cxb, value, 3, 2);
		}

		public void l(string value) {
			E.z(cxc, value, 40);
		}

		public void d(string value) {
			E.z(X, value, 25);
		}

		public void z(string value) {
			E.z(cxd, value, 9);
		}

		public void fp(string value) {
			E.z(k, value, 12);
		}

		public void ff(int value) {
			T = value;
		}

		public int fO(int cardType) {
			// Only 1, 2 or 3 are stored; anything else throws vC 605 and leaves A unchanged.
			if (cardType > 0 && cardType < 4)
				A = cardType;
			else
				throw new vC(605, "Invalid Card Type.");
			return 0;
		}

		// Returns the Level 2 XML
		public string AM() {
			vj xml = new vj();
			int cardType = AA();
			// AE is checked before the card type, so data with no Level 2 content returns "" for
			// any card type.
			if (!AE())
				return "";
			// For card types 1 to 3 seven elements are written. The values set through m, K, q, z,
			// h and s are never written here. A card type of 0, as left by AY and fB, returns the
			// text of the empty holder.
			switch(cardType) {
				case 1:
				case 2:
				case 3:
					E.x(xml, "TaxIndicator", K());
					E.q(xml, "TaxAmount", q());
					E.q(xml, "PurchaseIdentifier", s());
					E.q(xml, "OrderNumber", l());
					E.q(xml, "DestinationZip", x());
					E.q(xml, "ProductDescription", d());
					E.q(xml, "MerchantTaxId", g());
					break;
				default:
					// Nothing here
					break;
			}
			return xml.K();
		}

		public void fB(string data) {
		    // The reset comes first, so fields not read from the XML, and the card type A, are
		    // back at their reset values afterwards. AM therefore returns only what the reset card
		    // type allows unless fO is called after loading.
		    AY();

			// Load and parse the xml
			ki parser = new ki(this, new Object());
			parser.Wd(true);
			parser.We(data);
			
			try {
			    // A vC raised while locating /Level2Data is replaced by vC 592, so callers see one
			    // error for XML without the Level 2 element.
			    parser.Wk("/Level2Data");
			} catch (vC) {
				throw new vC(592, "Aggregate does not contain Level 2 data.");
			}

			SPb reader = new SPb();

			// Set the amount of data available to the user
			ff(j(reader.P(parser, "/Level2Data/TaxIndicator")));
			fp(reader.P(parser, "/Level2Data/TaxAmount"));
			d(reader.P(parser, "/Level2Data/PurchaseIdentifier"));
			O(reader.P(parser, "/Level2Data/OrderNumber"));
			x(reader.P(parser, "/Level2Data/DestinationZip"));
			l(reader.P(parser, "/Level2Data/ProductDescription"));
			w(reader.P(parser, "/Level2Data/MerchantTaxId"));
		}

		// Resets the data holders
		public void AY() {
			fp("");
			ff(0);
			d("");
			O("");
			m("");
			q("");
			K("");
			x("");
			z("");
			h("");
			w("");
			l("");
			s("");
			// A is set directly rather than through fO, because fO would reject 0.
			A = 0;
		}

		// Checks the Level 2 Data
		public bool AE() {
			// False only when T is 0 and the tax amount, purchase identifier, order number,
			// product description, destination zip and merchant tax id holders all have g() <= 0.
			// The other holders are ignored, so data with only C set still counts as empty.
			if (T == 0 && k.g() <= 0 && X.g() <= 0 && L.g() <= 0 && cxc.g() <= 0 && cwz.g() <= 0 && I.g() <= 0)
				return false;
			else
				return true;
		}

		public System.Object Clone()
		{
			return MemberwiseClone();
		}
	}
}






namespace landeRia {
/// <summary>
/// Holds eight text values, each stored through Q with its own width or format arguments; d resets
/// them all. Clone uses MemberwiseClone, so a clone shares the same vj holders.
/// </summary>
internal sealed class SSQ : System.ICloneable {

	private vj cxe = new vj();
	private vj cxf = new vj();
	private vj K = new vj();
	private vj x = new vj();
	private vj A = new vj();
	private vj y = new vj();
	private vj cxg = new vj();
	private vj n = new vj();
	private SPv Q = new SPv();
	
	public string C() {
		return cxe.K();
	}
	public int s(string value) {
		return Q.z(cxe, value, 25);
	}
	
	public string i() {
		return cxf.K();
	}
	public int t(string value) {
		return Q.z(cxf, value, 20);
	}

	public string O() {
		return K.K();
	}
	public int m(string value) {
		return Q.o(K, value, 3, 3, 2);
	}

	public string l() {
		return x.K();
	}
	public int g(string value) {
		return Q.o(x, value, 3, 3, 1);
	}

	public string b() {
		return A.K();
	}
	/// <summary>
	/// This is the only setter that returns nothing, and after storing it also calls A.x() on the
	/// holder.
	/// </summary>
	public void O(string value) {
		Q.z(A, value, 30);
		A.x();
	}

	public string w() {
		return y.K();
	}
	public int h(string value) {
		return Q.o(y, value, 2, 2, 1);
	}

	public string Y() {
		return cxg.K();
	}
	public int V(string value) {
		return Q.z(cxg, value, 9);
	}

	public string j() {
		return n.K();
	}
	public int u(string value) {
		return Q.s(n, value, 40, 1);
	}
	
	public SSQ()
	{
		d();
	}

	/// <summary>
	/// Every setter is called with an empty string, so each holder passes through the same Q call
	/// it uses for real values.
	/// </summary>
	public void d() {
		s("");
		t("");
		m("");
		g("");
		O("");
		h("");
		V("");
		u("");
	}

	public System.Object Clone()
	{
		return MemberwiseClone();
	}
} // SSQ
}
