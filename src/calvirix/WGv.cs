/*
 * Wraps one WGO as a ty component, and most public members forward a single value to or from that
 * WGO. E stores non-empty input in data and hands it to transaction.tJ. T then fills the POS entry
 * mode and terminal location where they are unset, and outside "Online" sets a "Credit", "Debit"
 * or "EBT" label chosen from u(). T then passes data to transaction.tk and returns data.o(), so T
 * works on whatever E last stored. j routes named properties to private accessors, and RC routes
 * departure dates through vv's checks.
 */
using System;
namespace calvirix {
internal sealed class WGv : ty {
    /// <summary>
    /// Set only when the constructor's first argument is a WKJ; f drops errors while it is null.
    /// </summary>
    private WKJ owner;
    private WGO transaction = new WGO();
    /// <summary>
    /// Shared by E, which stores input here, and T, which hands it to transaction.tk.
    /// </summary>
    private BitPad data = new BitPad();
    /// <summary>
    /// Supplies the s() check that vv applies to a departure date.
    /// </summary>
    public Wbn ddd = new Wbn();
    public WGv(object c, object v) : base(v) {
        if (c is WKJ) {
            this.owner = (WKJ)c;
        }
    }

	public override void f(int c, String v)
	{
		if (owner != null) owner.FireError(c, v);
	}
	public int g()
	{
		transaction.YO();
		return 0;
	}
	/// <summary>
	/// Input for which q returns 0 or less is ignored, leaving data and transaction as they were.
	/// Otherwise it goes to data and then to transaction.tJ. Returns 0 either way.
	/// </summary>
	public int E(String c)
	{
		int v = 0;
		if (this.q(c) <= 0) return v;
data.k(c);
transaction.tJ(c);
		return v;
	}
	/// <summary>
	/// Defaults are filled only where q returns 0 for the current value: LF gets
	/// BuildPosEntryMode's result through lM, and LR gets GetDefaultTerminalLocation's result
	/// through lZ. Values set earlier are therefore kept.
	/// </summary>
	public String T()
	{
		if (this.q(transaction.LF()) == 0) this.transaction.lM(this.BuildPosEntryMode());
if (this.q(transaction.LR()) == 0)
        {
            this.transaction.lZ(this.GetDefaultTerminalLocation());
        }
// When F(Ji(), "Online") is nonzero, u() picks the label for lU: 5 gives "Credit", 13 "Debit" and
// 14 "EBT". Other values leave lU uncalled.
if (this.F(this.transaction.Ji(), "Online") != 0)
{
if (this.u() == 5) this.transaction.lU("Credit");
else if (this.u() == 13) this.transaction.lU("Debit");
else if (this.u() == 14) this.transaction.lU("EBT");
}
// tk gets data only after the defaults above are set, and the returned text is data.o() read after
// that call.
transaction.tk(data);
		return data.o();
	}
	/// <summary>
	/// The getters from here on, and the setters from R(String) on, forward to transaction members
	/// without checks of their own. The setters return 0.
	/// </summary>
	public String Y()
	{
		return this.transaction.LL();
	}
	public int J()
	{
		return this.transaction.Li();
	}
	public int A()
	{
		return this.transaction.LJ();
	}
	public int h()
	{
		return this.transaction.Lp();
	}
	public int L()
	{
		return this.transaction.L();
	}
	public int u()
	{
		return this.transaction.LX();
	}
	public int Q()
	{
		return this.transaction.LD();
	}
	public int V()
	{
		return this.transaction.Lm();
	}
	public String k()
	{
		return this.transaction.JF();
	}
	public String p()
	{
		return this.transaction.u();
	}
	public String R()
	{
		return this.transaction.Y();
	}
	public String n()
	{
		return this.transaction.Lq();
	}
	public String C()
	{
		return this.transaction.LB();
	}
	public String s()
	{
		return this.transaction.J();
	}
	public String M()
	{
		return this.transaction.iG();
	}
	public String OX()
	{
		return this.transaction.iA();
	}
	public String OO()
	{
		return this.transaction.iq();
	}
	public String Og()
	{
		return this.transaction.JX();
	}
	public String OI()
	{
		return this.transaction.pF();
	}
	public String OT()
	{
		return this.transaction.pC();
	}
	public String OY()
	{
		return this.transaction.pV();
	}
	public int OJ()
	{
		return this.transaction.pz();
	}
	public String OA()
	{
		return this.transaction.YL();
	}
	public String Oh()
	{
		return this.transaction.YJ();
	}
	public String OW()
	{
		return this.transaction.Yi();
	}
	public int OL()
	{
		return this.transaction.YW();
	}
	public String Of()
	{
		return this.transaction.Yp();
	}
	public String Ou()
	{
		return this.transaction.YY();
	}
	public bool OQ()
	{
		return this.transaction.YH();
	}
	public int OV()
	{
		return this.transaction.YE();
	}
	private String GetLocalTransactionDate()
	{
		return this.transaction.i();
	}
	private String GetUtcTransactionDate()
	{
		return this.transaction.A();
	}
	private String GetCurrencyCode()
	{
		return this.transaction.Lu();
	}
	private String GetAci()
	{
		return this.transaction.iT();
	}
	private String GetCardInputMode()
	{
		return this.transaction.Ln();
	}
	private String GetTerminalPinCapability()
	{
		return this.transaction.LK();
	}
	private String GetPosConditionCode()
	{
		return this.transaction.LC();
	}
	private String GetTerminalCategoryCode()
	{
		return this.transaction.LS();
	}
	private String GetTerminalEntryCapability()
	{
		return this.transaction.LV();
	}
	private String GetTerminalLocationIndicator()
	{
		return this.transaction.LR();
	}
	private int GetTerminalCardCapability()
	{
		return this.transaction.Lz();
	}
	private int GetMotoIndicator()
	{
		return this.transaction.im();
	}
	public int R(String c)
	{
		this.transaction.lO(c);
		return 0;
	}
	public int k(int c)
	{
		this.transaction.lR(c);
		return 0;
	}
	public int w(int c)
	{
		this.transaction.lh(c);
		return 0;
	}
	public int n(int c)
	{
		this.transaction.lt(c);
		return 0;
	}
	public int p(int c)
	{
		this.transaction.h(c);
		return 0;
	}
	public int C(int c)
	{
		this.transaction.lX(c);
		return 0;
	}
	public int B(int c)
	{
		this.transaction.lw(c);
		return 0;
	}
	public int o(int c)
	{
		this.transaction.ls(c);
		return 0;
	}
	public int A(String c)
	{
		this.transaction.OM(c);
		return 0;
	}
	public int Y(String c)
	{
		this.transaction.E(c);
		return 0;
	}
	public int J(String c)
	{
		this.transaction.J(c);
		return 0;
	}
	public int d(String c)
	{
		this.transaction.lJ(c);
		return 0;
	}
	public int u(String c)
	{
		this.transaction.lV(c);
		return 0;
	}
	/// <summary>
	/// lf(true) is set before the value reaches transaction.R, so the flag is already on whenever a
	/// value is passed here.
	/// </summary>
	public int Z(String c)
	{
		this.transaction.lf(true);
		this.transaction.R(c);
		return 0;
	}
	public int RE(String c)
	{
		this.transaction.hk(c);
		return 0;
	}
	public int RR(String c)
	{
		this.transaction.hb(c);
		return 0;
	}
	public int Rv(String c)
	{
		this.transaction.hJ(c);
		return 0;
	}
	public int Rk(String c)
	{
		this.transaction.OX(c);
		return 0;
	}
	public int Rw(String c)
	{
		this.transaction.RM(c);
		return 0;
	}
	public int RS(String c)
	{
		this.transaction.Rc(c);
		return 0;
	}
	public int RX(String c)
	{
		this.transaction.RY(c);
		return 0;
	}
	public int Rn(int c)
	{
		this.transaction.tq(c);
		return 0;
	}
	public int Rp(String c)
	{
		this.transaction.tO(c);
		return 0;
	}
	public int Rf(String c)
	{
		this.transaction.th(c);
		return 0;
	}
	/// <summary>
	/// The only setter with validation: it goes through vv, so a bad departure date throws ru 593.
	/// </summary>
	public int RC(String c)
	{
		return this.vv(c);
	}
	public int RI(int c)
	{
		this.transaction.tl(c);
		return 0;
	}
	public int RB(String c)
	{
		this.transaction.tt(c);
		return 0;
	}
	public int Ro(String c)
	{
		this.transaction.td(c);
		return 0;
	}
	public int Rq(bool c)
	{
		this.transaction.tf(c);
		return 0;
	}
	public int RA(int c)
	{
		this.transaction.tN(c);
		return 0;
	}
	/// <summary>
	/// These private setters, like the private getters above, are reached only through j in this
	/// class.
	/// </summary>
	private int SetLocalTransactionDate(String c)
	{
		this.transaction.d(c);
		return 0;
	}
	private int SetUtcTransactionDate(String c)
	{
		this.transaction.s(c);
		return 0;
	}
	private int SetCurrencyCode(String c)
	{
		this.transaction.li(c);
		return 0;
	}
	private int SetAci(String c)
	{
		this.transaction.hU(c);
		return 0;
	}
	private int SetCardInputMode(String c)
	{
		this.transaction.lE(c);
		return 0;
	}
	private int SetTerminalPinCapability(String c)
	{
		this.transaction.la(c);
		return 0;
	}
	private int SetPosConditionCode(String c)
	{
		this.transaction.lc(c);
		return 0;
	}
	private int SetTerminalCategoryCode(String c)
	{
		this.transaction.lp(c);
		return 0;
	}
	private int SetTerminalEntryCapability(String c)
	{
		this.transaction.lY(c);
		return 0;
	}
	private int SetTerminalLocationIndicator(String c)
	{
		this.transaction.lZ(c);
		return 0;
	}
	private int SetTerminalCardCapability(int c)
	{
		this.transaction.Oq(c);
		return 0;
	}
	private int SetMotoIndicator(int c)
	{
		this.transaction.hs(c);
		return 0;
	}
	/// <summary>
	/// Starts from Ln() when q gives it a value above 0, and otherwise from Wbn.lO applied to Lp().
	/// That part is followed by the p call below.
	/// </summary>
	private String BuildPosEntryMode()
	{
		BitPad v = new BitPad();
		if (this.q(transaction.Ln()) > 0)
		{
			v.k(transaction.Ln());
		}
		else
		{
			v.k(Wbn.lO(transaction.Lp()));
		}
		// LK() is passed to p, or "0" when q returns 0 for it.
		v.p((this.q(transaction.LK()) == 0)? "0" : transaction.LK());
		return v.o();
	}
	/// <summary>
	/// L() 4 or 6 gives "1", and any other value gives "0". For example, L() 5 yields "0".
	/// </summary>
	private String GetDefaultTerminalLocation()
	{
		switch (transaction.L())
{
case 4:
case 6:
        return    "1";
}
		return "0";
	}
	/// <summary>
	/// An input for which q returns 0 clears the date with tR("") and returns 0. Otherwise the
	/// input must have q length 6 and pass ddd.s. The slices 0 to 2, 2 to 4 and 4 to 6, read
	/// through rm.h and n, must then be month 1 to 12, day 1 to 31 and year 0 to 99. For example,
	/// "123199" is stored, and "003199" throws on month 0.
	/// </summary>
	protected internal int vv(String c)
{
	int v = 0;
	if (this.q(c) == 0)
	{
		this.transaction.tR("");
return	v;
	}
	if (!(this.q(c) == 6)) throw new ru(593, "DepartureDate must be formatted MMDDYY.");
	if (!this.ddd.s(c)) throw new ru(593, "Invalid DepartureDate.");
	int x = this.n(rm.h(c, 0, 2));
	if ((x < 1) || (x > 12)) throw new ru(593, "Invalid DepartureDate.");
	x = this.n(rm.h(c, 2, 4));
	if ((x < 1) || (x > 31)) throw new ru(593, "Invalid DepartureDate.");
	x = this.n(rm.h(c, 4, 6));
	if ((x < 0) || (x > 99)) throw new ru(593, "Invalid DepartureDate.");
	this.transaction.tR(c);
	return v;
}
    /// <summary>
    /// Reads return the value, with the two int properties turned into text by +"". Writes return
    /// "". The first six names are set from c.F(), the four code properties from c.x(), and
    /// TerminalCardCapability and MOTOIndicator from c.q(). Unmatched names go to base.j.
    /// </summary>
    protected internal override string j(FunctionArguments c) {
        if (c.E("LocalTransactionDate")) {
            if (c.e()) return this.GetLocalTransactionDate();
            this.SetLocalTransactionDate(c.F());
            return "";
        } else
        if (c.E("UTCTransactionDate")) {
            if (c.e()) return this.GetUtcTransactionDate();
            this.SetUtcTransactionDate(c.F());
            return "";
        } else
        if (c.E("CurrencyCode")) {
            if (c.e()) return this.GetCurrencyCode();
            this.SetCurrencyCode(c.F());
            return "";
        } else
        if (c.E("ACI")) {
            if (c.e()) return this.GetAci();
            this.SetAci(c.F());
            return "";
        } else
        if (c.E("CardInputMode")) {
            if (c.e()) return this.GetCardInputMode();
            this.SetCardInputMode(c.F());
            return "";
        } else
        if (c.E("TerminalPinCapability")) {
            if (c.e()) return this.GetTerminalPinCapability();
            this.SetTerminalPinCapability(c.F());
            return "";
        } else
        if (c.E("POSConditionCode")) {
            if (c.e()) return this.GetPosConditionCode();
            this.SetPosConditionCode(c.x());
            return "";
        } else
        if (c.E("TerminalCategoryCode")) {
            if (c.e()) return this.GetTerminalCategoryCode();
            this.SetTerminalCategoryCode(c.x());
            return "";
        } else
        if (c.E("TerminalEntryCapability")) {
            if (c.e()) return this.GetTerminalEntryCapability();
            this.SetTerminalEntryCapability(c.x());
            return "";
        } else
        if (c.E("TerminalLocationIndicator")) {
            if (c.e()) return this.GetTerminalLocationIndicator();
            this.SetTerminalLocationIndicator(c.x());
            return "";
        } else
        if (c.E("TerminalCardCapability")) {
            if (c.e()) return this.GetTerminalCardCapability()+"";
            this.SetTerminalCardCapability(c.q());
            return "";
        } else
        if (c.E("MOTOIndicator")) {
            if (c.e()) return this.GetMotoIndicator()+"";
            this.SetMotoIndicator(c.q());
            return "";
        } else
        return base.j(c);
    }
}
}
