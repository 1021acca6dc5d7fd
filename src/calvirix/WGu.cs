/*
 * Models a credit transaction on top of WGt, adding the data behind the EcommGrp, SecrTxnGrp and
 * RealTimeAcctUpdGrp request groups. The constructor keeps the owner when o1 is a WKZ and runs z,
 * which labels the base "Credit", selects industry type 0 and resets the local fields. Sf checks
 * the order number, phone, URL and MOTO rules before the base checks. Dr runs the group writers
 * over one request BitPad, calls M and then vq. Dm copies selected response groups into local
 * fields and base.k() before base.Dm. Sy syncs local fields with base.k().
 */
using System;
namespace calvirix {
internal sealed class WGu : WGt {
    private int industryType;
    private int motoIndicator;
    private BitPad merchantUrl = new BitPad();
    private BitPad merchantServicePhone = new BitPad();
    private WKZ owner = null;
    private BitPad xid = new BitPad();
    private BitPad cavv = new BitPad();
    private BitPad mcsn = new BitPad();
    private BitPad mcsc = new BitPad();
    private BitPad ucafCollectInd = new BitPad();
    private BitPad programProtocol = new BitPad();
    private BitPad eci = new BitPad();
    /// <summary>
    /// Of these six fields, only accountUpdaterRequestIndicator can be set by callers, through i.
    /// The other five are filled from the response in Dm and are readable only through j.
    /// </summary>
    private BitPad accountUpdaterRequestIndicator = new BitPad();
    private BitPad accountUpdaterCardStatus = new BitPad();
    private BitPad accountUpdaterCardNumber = new BitPad();
    private BitPad accountUpdaterExpirationDate = new BitPad();
    private BitPad accountUpdaterResultCode = new BitPad();
    private BitPad accountUpdaterToken = new BitPad();

    /// <summary>
    /// owner stays null unless o1 is a WKZ. An ru thrown by z is swallowed, so the object is still
    /// built with whatever state z reached.
    /// </summary>
    public WGu(object o1, object o2) : base(o1, o2) {
        if (o1 is WKZ) owner = (WKZ)o1;
        try {
            this.z();
        } catch(ru) {
        }
    }

    public WGi o() {
        return this.R();
    }

    /// <summary>
    /// Maps industry type 0 to base type 4 and 1 to base type 6. Any other value throws ru 593
    /// before the base or industryType changes.
    /// </summary>
    public override int SU(int type) {
        if (type == 0) {
            base.SU(4);
        } else if (type == 1) {
            base.SU(6);
        }
        else throw new ru(593, "Invalid industry type.");

        industryType = type;

        return 0;
    }

    public override int SS() {
        return industryType;
    }

    /// <summary>
    /// Runs the URL through cwf.F with 32 and 0. J below, by contrast, hands the phone number
    /// straight to the field's k without cwf.F.
    /// </summary>
    public void L(String value) {
        cwf.F(merchantUrl, value, 32, 0);
    }

    public String L() {
        return merchantUrl.o();
    }

    public void J(String value) {
        merchantServicePhone.k(value);
    }

    public String k() {
        return merchantServicePhone.o();
    }

    /// <summary>
    /// A value for which q returns 0 calls N on the field. Otherwise F must return 0 against "Yes"
    /// or "Info", or ru 593 is thrown. For example, "Info" is stored and "No" throws.
    /// </summary>
    public int i(String value) {
        if (this.q(value) == 0) return accountUpdaterRequestIndicator.N();
        if (this.F(value, "Yes") == 0 || this.F(value, "Info") == 0) return accountUpdaterRequestIndicator.k(value);
        else throw new ru(593, "AccountUpdaterRequestIndicator must be set to either Yes or Info");
    }

    public String F() {
        return accountUpdaterRequestIndicator.o();
    }

    /// <summary>
    /// Accepts 0, 1 or 2. For example, 3 or -1 throws ru 593 and leaves motoIndicator unchanged.
    /// </summary>
    public void p(int value) {
        if (value < 0 || value >= 3) {
            throw new ru(593, "Invalid MOTOIndicator.");
        }

        motoIndicator = value;
    }

    public int Y() {
        return motoIndicator;
    }

    /// <summary>
    /// base.z, base.QQ and SU(0) run first, leaving the base's industry value at 4. The local
    /// fields then get their starting values: ucafCollectInd "0", eci "03", motoIndicator 0, and N
    /// on the others. The five response-only account-updater fields are not touched here, so they
    /// keep earlier Dm results.
    /// </summary>
    public override void z() {
        base.z();
        base.QQ("Credit");
        this.SU(0);
        merchantUrl.N();
        merchantServicePhone.N();
        xid.N();
        cavv.N();
        mcsn.N();
        mcsc.N();
        this.p(0);
        ucafCollectInd.k("0");
        programProtocol.N();
        eci.k("03");
        accountUpdaterRequestIndicator.N();
    }

    /// <summary>
    /// Reverses SU after base.St: base type 4 becomes 0 and 6 becomes 1. Base type 0 leaves
    /// industryType as it was, and any other value throws ru 593.
    /// </summary>
    public override void St(String value) {
        base.St(value);
        if (base.SS() != 0) {
            switch(base.SS()) {
                case 4: industryType = 0;
                break;
                case 6: industryType = 1;
                break;
                default: throw new ru(593, "Invalid industry type.");
            }
        }
    }

    /// <summary>
    /// Reads return the field value (MOTO as text). Writes return "", and values for MOTOIndicator
    /// and AccountUpdaterRequestIndicator go through p and i so their ranges are enforced. The
    /// other settable names store property.F() unchecked. The five names after
    /// AccountUpdaterRequestIndicator answer only reads: a write to one of them skips the field and
    /// ends in base.j.
    /// </summary>
    protected internal override string j(FunctionArguments property) {
        if (property.E("XID")) {
            if (property.e()) return this.xid.o();
            this.xid.k(property.F());
            return ""; 
        } else
        if (property.E("CAVV")) {
            if (property.e()) return this.cavv.o();
            this.cavv.k(property.F());
            return ""; 
        } else
        if (property.E("MCSN")) {
            if (property.e()) return this.mcsn.o();
            this.mcsn.k(property.F());
            return ""; 
        } else
        if (property.E("MCSC")) {
            if (property.e()) return this.mcsc.o();
            this.mcsc.k(property.F());
            return ""; 
        } else
        if (property.E("MOTOIndicator")) {
            if (property.e()) return this.Y()+"";
            this.p(property.q());
            return ""; 
        } else
        if (property.E("UCAFCollectInd")) {
            if (property.e()) return this.ucafCollectInd.o();
            this.ucafCollectInd.k(property.F());
            return ""; 
        } else
        if (property.E("ProgramProtocol")) {
            if (property.e()) return this.programProtocol.o();
            this.programProtocol.k(property.F());
            return ""; 
        } else
        if (property.E("ECI")) {
            if (property.e()) return this.eci.o();
            this.eci.k(property.F());
            return ""; 
        } else
        if (property.E("AccountUpdaterRequestIndicator")) {
            if (property.e()) return this.F();
            this.i(property.F());
            return ""; 
        } else
        if (property.E("AccountUpdaterCardStatus")) {
            if (property.e()) return this.accountUpdaterCardStatus.o();
        } else
        if (property.E("AccountUpdaterCardNumber")) {
            if (property.e()) return this.accountUpdaterCardNumber.o();
        } else
        if (property.E("AccountUpdaterExpirationDate")) {
            if (property.e()) return this.accountUpdaterExpirationDate.o();
        } else
        if (property.E("AccountUpdaterResultCode")) {
            if (property.e()) return this.accountUpdaterResultCode.o();
        } else
        if (property.E("AccountUpdaterToken")) {
            if (property.e()) return this.accountUpdaterToken.o();
        }
        return base.j(property);
    }

    /// <summary>
    /// Unless U is 18, q of the order number must be above 0. When cwf.s accepts the order number,
    /// n must also not return 0, which the all-zeroes message reports.
    /// </summary>
    public override int Sf() {
        String orderNumber = this.Rv();

        if (U != 18) {
            if (q(orderNumber) <= 0) {
                throw new ru(593, "OrderNumber must be specified.");
            }

            if (cwf.s(orderNumber) && ((rP)this).n(orderNumber) == 0) {
                throw new ru(593, "OrderNumber cannot contain all zeroes.");
            }
        }

        // Industry type 1 needs a merchant service phone for U 2, 3 and 5. Both this check and the
        // URL check below use the field's J() instead of q.
        if (industryType == 1 && (U == 2 || U == 3 || U == 5) ) {
            if (merchantServicePhone.J() <= 0)
            {
                throw new ru(593, "MerchantServicePhone must be specified.");
            }
        }

        // Industry type 0 needs a merchant URL for U 1, 2, 3 and 5, or whenever kS() holds,
        // whatever U is.
        if (industryType == 0 && ((U == 2) || (U == 3) || (U == 1) || (U == 5) || (this.kS()) ) ) {
            if (merchantUrl.J() <= 0)
            {
                throw new ru(593, "MerchantURL must be specified.");
            }
        }

        // Needs a nonzero MOTO when industry type is 1, B(vJ(), "08") returns 0, vm() is 3 and U
        // is 1, 2, 3 or 5. For example, U 2 with MOTO 0 throws, while MOTO 1 passes.
        if (industryType == 1 && B(this.vJ(), "08") == 0 && this.vm() == 3 && (U == 2 || U == 3 || U == 1 || U == 5)) {
            if (!(this.Y() != 0)) {
                throw new ru(593, "MOTOIndicator must be specified for AMEX transactions when POSConditionCode is set to 08.");
            }
        }

        return base.Sf();
    }

    /// <summary>
    /// Every writer gets the same request BitPad in this order. Y, SP and E are this class's
    /// writers for the account-updater, EcommGrp and SecrTxnGrp groups. Returns 0.
    /// </summary>
    public override int Dr(FieldList output) {
        BitPad request = new BitPad();

        Dj(request);
        lo(request);
        QT(request);
        QG(request);
        this.Y(request);
        QK(request);
        QH(request);
        this.SP(request);
        this.E(request);
        SW(request);
        this.QC(request);
        this.QZ(request);
        this.lx(request);
        lQ(request);
        ll(request);
        Sb(request);
        lV(request);
        M(request, output);
        // Runs only after M has received request and output.
        this.vq();

        return 0;
    }

    /// <summary>
    /// The response goes to a new Cu parser after vD(true). path is reused, so it is reset with k
    /// before each of the three vY checks. When a path is not accepted, its fields keep their
    /// previous values. Safekey and CAVVResultCode from SecrTxnGrp go to base.k() through lk and
    /// lG. base.Dm runs last with the same response.
    /// </summary>
    public override int Dm(String response) {
        Cu parser = new Cu(null, new Object());
        parser.vD(true);
        parser.vG(response);

        BitPad path = new BitPad();
        path.k("/GMF/CreditResponse/RealTimeAcctUpdGrp");
        if (parser.vY(path.o())) {
            this.accountUpdaterCardStatus.k(cwg.n(parser, path.o(), "/AcctUpdCardStat"));
            this.accountUpdaterCardNumber.k(cwg.n(parser, path.o(), "/AcctUpdCardNum"));
            this.accountUpdaterExpirationDate.k(cwg.n(parser, path.o(), "/AcctUpdExpDate"));
            this.accountUpdaterResultCode.k(cwg.n(parser, path.o(), "/AcctUpdResultCode"));
        }
        path.k("/GMF/CreditResponse/TAGrp");
        if (parser.vY(path.o())) {
            this.accountUpdaterToken.k(cwg.n(parser, path.o(), "/AcctUpdTkn"));
        }
        path.k("/GMF/CreditResponse/SecrTxnGrp");
        if (parser.vY(path.o())) {
            base.k().lk(cwg.n(parser, path.o(), "/Safekey"));
            base.k().lG(cwg.n(parser, path.o(), "/CAVVResultCode"));
        }

        return base.Dm(response);
    }

    /// <summary>
    /// For each pair, a base.k() value for which q returns more than 0 overwrites the local field;
    /// otherwise the local value is copied into base.k().
    /// </summary>
    protected internal override void Sy() {
        base.Sy();

        if (q(base.k().pp()) <= 0) base.k().Rt(this.xid.o());
        else this.xid.k(base.k().pp());

        if (q(base.k().pY()) <= 0) base.k().Rd(this.cavv.o());
        else this.cavv.k(base.k().pY());

        // UCAF collect indicator and program protocol are synced only when vm() is 2.
        if (this.vm() == 2) {
            if (q(base.k().pH()) <= 0) base.k().Rf(this.ucafCollectInd.o());
            else this.ucafCollectInd.k(base.k().pH());

            if (q(base.k().pE()) <= 0) base.k().RN(this.programProtocol.o());
            else this.programProtocol.k(base.k().pE());
        }

        if (q(base.k().iG()) <= 0) base.k().hk(this.eci.o());
        else this.eci.k(base.k().iG());

        if (q(base.k().iq()) <= 0) base.k().hJ(this.merchantUrl.o());
        else this.merchantUrl.k(base.k().iq());

        if (q(base.k().iA()) <= 0) base.k().hb(this.merchantServicePhone.o());
        else this.merchantServicePhone.k(base.k().iA());

        if (q(base.k().iD()) <= 0) base.k().hw(this.mcsn.o());
        else this.mcsn.k(base.k().iD());

        if (q(base.k().iX()) <= 0) base.k().hX(this.mcsc.o());
        else this.mcsc.k(base.k().iX());

        // For MOTO, 0 on the base side counts as unset and is replaced by the local value. A
        // nonzero base value goes through p, so anything outside 0 to 2 throws ru 593.
        if (base.k().im() == 0) base.k().hs(this.motoIndicator);
        else this.p(base.k().im());
    }

    /// <summary>
    /// Adds RealTimeAcctUpdGrp only for U 1 or 3, when q(F()) is above 0, B(Rp(), "10") returns 0
    /// and vm() is 1, 2, 7 or 8. For example, U 3 with indicator "Info", that Rp() and vm() 2 adds
    /// the group, while vm() 3 does not.
    /// </summary>
    protected internal void Y(BitPad request) {
        BitPad group = new BitPad();

        if ((U == 1) || (U == 3)) if (q(this.F()) > 0 && B(Rp(), "10") == 0)
            if (this.vm() == 1 || this.vm() == 7 || this.vm() == 2 || this.vm() == 8)
            {
                group.p("<RealTimeAcctUpdGrp>");
                cwf.J(group, "AcctUpdReqInd", this.F());
                group.p("</RealTimeAcctUpdGrp>");
                this.F(request, group, "<RealTimeAcctUpdGrp>");
            }
    }

    /// <summary>
    /// Written for U 1 to 7. EcommTxnInd and EcommURL appear only for industry type 0, and
    /// MOTOIndicator only for type 1, coded through WGO.dR. For example, U 4 with industry type 0
    /// carries just EcommTxnInd. U 6 carries only EcommTxnInd, and nothing at all for type 1.
    /// </summary>
    protected internal override void SP(BitPad request) {
        if (U == 1 || U == 2 || U == 3 || U == 4 || U == 5 || U == 6 || U == 7) {
            BitPad group = new BitPad();

            group.p("<EcommGrp>");
            if (this.SS() == 0) {
                cwf.J(group, "EcommTxnInd", this.eci.o());
            }
            if (U == 2 || U == 3 || U == 5 || U == 1 || U == 7) {
                cwf.J(group, "CustSvcPhoneNumber", this.merchantServicePhone.o());
                if (this.SS() == 0) {
                    cwf.J(group, "EcommURL", this.merchantUrl.o());
                }
            }
            if (U == 2 || (U == 7 && this.n() == 1 && base.p() == 1) ) {
                cwf.J(group, "MCSN", this.mcsn.o());
                cwf.J(group, "MCSC", this.mcsc.o());
            }
            if (U == 1 || U == 2 || U == 3 || U == 5 || (U == 7 && (this.n() != 3) ) ) {
                if (this.SS() == 1) {
                    cwf.J(group, "MOTOIndicator", this.GetMotoIndicatorCode());
                }
            }
            group.p("</EcommGrp>");

            this.F(request, group, "<EcommGrp>");
        }
    }

    /// <summary>
    /// Only industry type 0 writes this group. It is written for U 1, 2, 3, 4 and 6, or when kS()
    /// holds and base.p() is not 2. Card data depends on vm() and on eci.x with "01" or "02". For
    /// 1: VisaXID, plus VisaSecrTxnAD for either code. For 3: AmexXID, plus AmexSecrAD for "01"
    /// only. For 2: UCAFCollectInd, plus MCSecrAD for "01" and ProgramProtocol for either code.
    /// </summary>
    protected internal void E(BitPad request) {
        if (this.SS() == 0) {
            BitPad group = new BitPad();

            group.p("<SecrTxnGrp>");
            if (U == 1 || U == 3 || U == 4 || U == 6 || U == 2 || (this.kS() && !(base.p() == 2)) ) {
                if (!(U == 2 || (this.kS() && base.p() == 1 )) ) {
                    bool authenticated = this.eci.x("01");
                    if (this.vm() == 1 ) {
                        cwf.J(group, "VisaXID", this.xid.o());
                        if ( authenticated || this.eci.x("02") ) {
                            cwf.J(group, "VisaSecrTxnAD", this.cavv.o());
                        }
                    }
                    if (this.vm() == 3) {
                        cwf.J(group, "AmexXID", this.xid.o());
                        if ( authenticated ) {
                            cwf.J(group, "AmexSecrAD", this.cavv.o());
                        }
                    }
                    if (this.vm() == 2) {
                        cwf.J(group, "UCAFCollectInd", this.ucafCollectInd.o());
                        if (authenticated) {
                            cwf.J(group, "MCSecrAD", this.cavv.o());
                        }
                        if (authenticated || this.eci.x("02")) {
                            cwf.J(group, "ProgramProtocol", this.programProtocol.o());
                        }
                    }
                } else {
                    // Taken for U 2, or when kS() holds with base.p() 1. In that case the group
                    // carries base.k()'s LO() and LG() instead of card data.
                    cwf.J(group, "CAVVResultCode", base.k().LO());
                    cwf.J(group, "Safekey", base.k().LG());
                }
            } else 
            if (this.vm() == 2 && (U == 7 && this.n() == 0 && (base.p() == 0 || base.p() == 3) ) ) {
                cwf.J(group, "UCAFCollectInd", this.ucafCollectInd.o());
            }
            // For industry type 0 the tags and group reach F even when no branch above added a
            // field.
            group.p("</SecrTxnGrp>");
            this.F(request, group, "<SecrTxnGrp>");            
        }
    }

    private String GetMotoIndicatorCode() {
        return WGO.dR(motoIndicator);
    }

    /// <summary>
    /// These six callbacks forward to the WKZ owner only when one was captured in the constructor.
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
