/*
 * Models a debit transaction on top of WGt. The constructor keeps the owner when o1 is a WKD and
 * runs z, which labels the base "Debit", calls dbn.i(1) and selects industry type 0. SU and St
 * translate between this class's industry values 0 and 1 and the base's 1 and 2. Dr passes one
 * request BitPad through the group writers in a fixed order and then to M. Sf requires PIN and KSN
 * before the base checks, and Sy keeps the payee fields in step with base.k(). Status, error,
 * connection and packet callbacks go to the owner when one is set.
 */
using System;
namespace calvirix {
internal sealed class WGm : WGt {
    private int industryType;
    private BitPad payeePhoneNumber = new BitPad();
    private BitPad payeeAccountNumber = new BitPad();
    private BitPad payeeId = new BitPad();
    /// <summary>
    /// Stays null unless the constructor gets a WKD as o1; every callback at the end checks it, so
    /// without an owner those events are dropped.
    /// </summary>
    private WKD owner = null;
    public WGm(object o1, object o2) : base(o1, o2) {
        if (o1 is WKD) owner = (WKD)o1;
        // An ru thrown by z is caught and ignored, so construction still succeeds with whatever
        // state z had reached.
        try {
            this.z();
        } catch(ru) {
        }
    }

    public WGi k() {
        return this.R();
    }

    /// <summary>
    /// Maps industry type 0 to base type 1 and 1 to base type 2 before recording it; any other
    /// value throws ru 593 before either the base or industryType changes. Returns 0.
    /// </summary>
    public override int SU(int type) {
        int result = 0;

        if (type == 0) {
            base.SU(1);
        } else if (type == 1) {
            base.SU(2);
        }
        else throw new ru(593, "Invalid industry type.");

        industryType = type;

        return result;
    }

    /// <summary>
    /// Returns this class's 0 or 1 value, while base.SS() holds the mapped 1 or 2.
    /// </summary>
    public override int SS() {
        return industryType;
    }

    public String Q() {
        return payeePhoneNumber.o();
    }

    public void F(String value) {
        cwf.F(payeePhoneNumber, value, 25, 1);
    }

    public String C() {
        return this.payeeAccountNumber.o();
    }

    public void C(String value) {
        cwf.F(this.payeeAccountNumber, value, 25, 0);
    }

    public String p() {
        return payeeId.o();
    }

    public void h(String value) {
        cwf.F(payeeId, value, 40, 0);
    }

    public override void z() {
        base.z();
        base.QQ("Debit");
        this.dbn.i(1);
        this.SU(0);
    }

    /// <summary>
    /// Reverses the SU mapping after base.St: base type 1 becomes 0 and 2 becomes 1. Base type 0
    /// leaves industryType as it was, and any other base type throws ru 593.
    /// </summary>
    public override void St(String value) {
        base.St(value);
        if (base.SS() != 0) {
            switch(base.SS()) {
                case 1: industryType = 0;
                break;
                case 2: industryType = 1;
                break;
                default: throw new ru(593, "Invalid industry type.");
            }
        }
    }

    /// <summary>
    /// Each writer gets the same request BitPad in this sequence before M receives it with output,
    /// so reordering the calls changes what M gets. Returns 0.
    /// </summary>
    public override int Dr(FieldList output) {
        BitPad request = new BitPad();
        this.Dj(request);
        this.n(request);
        this.L(request);
        this.QG(request);
        this.Sv(request);
        this.QK(request);
        this.lj(request);
        this.QH(request);
        this.SW(request);
        this.T(request);
        this.Sb(request);
        this.lV(request);
        this.M(request, output);
        
        return 0;
    }

    /// <summary>
    /// base.Sy runs first. For each payee field, a base.k() value for which q returns more than 0
    /// overwrites the local field through its setter; otherwise the local value is copied into
    /// base.k() with RU, RV or Ri.
    /// </summary>
    protected internal override void Sy() {
        base.Sy();

        if (q(base.k().pT()) <= 0) base.k().RU(this.Q());
        else this.F(base.k().pT());

        if (q(base.k().pB()) <= 0) base.k().RV(this.C());
        else this.C(base.k().pB());

        if (q(base.k().pu()) <= 0) base.k().Ri(this.p());
        else this.h(base.k().pu());
    }

    /// <summary>
    /// Handles three property names and passes any other to base.j. When property.e() holds, it
    /// returns the current value. Otherwise it sets the field and returns an empty string. The
    /// phone number is taken from property.F(), and the account number and ID from property.x().
    /// </summary>
    protected internal override string j(FunctionArguments property) {
        if (property.E("PayeePhoneNum")) {
            if (property.e()) return this.Q();
            this.F(property.F());
            return "";
        } else 
        if (property.E("PayeeAcctNum")) {
            if (property.e()) return this.C();
            this.C(property.x());
            return "";
        }
        else
        if (property.E("PayeeID")) {
            if (property.e()) return this.p();
            this.h(property.x());
            return "";
        }
        else return base.j(property);
    }

    /// <summary>
    /// The values from RC() and RI() must give q results above 0 for every U except 2, 18 and 7.
    /// For example, U 1 with q(RC()) at 0 throws ru 593 before base.Sf runs.
    /// </summary>
    public override int Sf() {
        if ( (this.U != 2) && (this.U != 18) && (this.U != 7) ) {
            if (q(this.RC()) <= 0) {
                throw new ru(593, "PIN must be specified.");
            }

            if (q(RI()) <= 0) {
                throw new ru(593, "KSN must be specified.");
            }
        }

        return base.Sf();
    }

    /// <summary>
    /// QT runs only for U 3, 5 or 7.
    /// </summary>
    protected internal void L(BitPad request) {
        if (this.U == 3 || this.U == 5 || this.U == 7) this.QT(request);
    }

    /// <summary>
    /// lo runs for every U except 2.
    /// </summary>
    protected internal void n(BitPad request) {
        if (this.U != 2) this.lo(request);
    }

    /// <summary>
    /// Only U 1, 3, 5 and 6 write this group, with RC() under PINData and RI() under
    /// KeySerialNumData. U 7 is exempt in Sf and also never writes it.
    /// </summary>
    protected internal override void Sv(BitPad request) {
        if (this.U == 1 || this.U == 3 || this.U == 5 || this.U == 6) {
            request.p("<PINGrp>");
            cwf.J(request, "PINData", this.RC());
            cwf.J(request, "KeySerialNumData", this.RI());
            request.p("</PINGrp>");
        }
    }

    protected internal override void SW(BitPad request) {
        if (this.U == 1 || this.U == 3 || (this.U == 7 && this.n() == 1)) {
        }
    }

    /// <summary>
    /// Built for U 5 or 3, or when n() is 0, or when n() is 1 and base.p() is 2 or 3. For example,
    /// U 1 with n() 1 and base.p() 1 adds nothing. The payee fields go into a separate group
    /// BitPad, which is passed to F with request and the opening tag string.
    /// </summary>
    protected internal void T(BitPad request) {
        if (this.U == 5 || this.U == 3 || this.n() == 0 || (this.n() == 1 && (base.p() == 3 || base.p() == 2)) ) {
            BitPad group = new BitPad();

            group.p("<DebitGrp>");
            cwf.J(group, "PayeePhoneNum", this.payeePhoneNumber.o());
            cwf.J(group, "PayeeAcctNum", this.payeeAccountNumber.o());
            cwf.J(group, "PayeeID", this.payeeId.o());
            group.p("</DebitGrp>");

            this.F(request, group, "<DebitGrp>");
        }
    }

    /// <summary>
    /// These six callbacks forward to the WKD owner only when one was captured in the constructor.
    /// </summary>
    public override void Dq(String message) {
        if (owner != null) owner.FireStatus(message);
    }
    
    public override void f(int code, String description) {
        if (owner != null) owner.FireError(code, description);
    }

    public override void D(int code, String description) {
        if (owner != null) owner.FireConnected(code, description);
    }

    public override void t(int code, String description) {
        if (owner != null) owner.FireDisconnected(code, description);
    }

    public override void Da(byte[] data) {
        if (owner != null) owner.FireDataPacketIn(data);
    }
    
    public override void Dz(byte[] data) {
        if (owner != null) owner.FireDataPacketOut(data);
    }
}}
