/*
 * Adapts the shared SQh request logic to credit requests and adds secure-transaction, e-commerce,
 * bill-pay and account-updater data. TB resets everything to defaults: "Credit", industry 0, MOTO
 * 0, ECI "03" and UCAFCollectInd "0". Values arrive through the setters, through the TT name
 * dispatcher, or through Bo, which exchanges them with the object from base.BW(). Br validates the
 * request, and BJ writes the groups into one buffer in a fixed order for TB(buffer,
 * FirmwareRequest). BG reads account-updater, token and secure-transaction results from the
 * response before passing it to base.BG. Which elements appear depends on cvi, the industry, rS(),
 * vS() and the base BA() and BZ() values.
 */
namespace landeRia
{
    internal sealed class SQF : SQh
    {
        #region Fields

        /// <summary>
        /// Local industry, 0 or 1. Bv translates it to base 4 or 6, and BE translates it back.
        /// </summary>
        private int industryType;
        /// <summary>
        /// Kept within 0 to 2 by i. It reaches the MOTOIndicator element as the text SSS.HG makes
        /// from it (see the private BZ).
        /// </summary>
        private int motoIndicator;
        private vj merchantUrl = new vj();
        private vj merchantServicePhone = new vj();
        /// <summary>
        /// Set only when the constructor's source is an SRR. While it is null, the event forwarders
        /// do nothing.
        /// </summary>
        private SRR owner = null;
        private vj xid = new vj();
        private vj cavv = new vj();
        private vj mcsn = new vj();
        private vj mcsc = new vj();
        private vj ucafCollectInd = new vj();
        private vj programProtocol = new vj();
        private vj eci = new vj();
        /// <summary>
        /// Request-side indicator: empty, "Yes" or "Info", as enforced by x.
        /// </summary>
        private vj accountUpdaterRequest = new vj();
        /// <summary>
        /// These five result fields are filled only by BG and are readable through TT. TB does not
        /// reset them, so they keep the last parsed values.
        /// </summary>
        private vj accountUpdaterCardStatus = new vj();
        private vj accountUpdaterCardNumber = new vj();
        private vj accountUpdaterExpirationDate = new vj();
        private vj accountUpdaterResultCode = new vj();
        private vj accountUpdaterToken = new vj();

        #endregion Fields

        #region Constructors and destructors

        public SQF(object source, object context)
            : base(source, context)
        {
            if (source is SRR)
                this.owner = (SRR)source;

            // A vC thrown by TB during construction is swallowed, so the object is still created.
            try
            {
                this.TB();
            }
            catch (vC)
            {
            }
        }

        #endregion

        #region Methods and constructors

        public SSD Bc()
        {
            return base.Bk();
        }

        /// <summary>
        /// Local 0 maps to base 4 and local 1 to base 6. Any other value throws vC 593 and leaves
        /// industryType unchanged. A successful call returns 0.
        /// </summary>
        public override int Bv(int industry)
        {
            if (industry == 0)
            {
                base.Bv(4);
            }
            else if (industry == 1)
            {
                base.Bv(6);
            }
            else
            {
                vC exception = new vC(593, "Invalid industry type.");
                throw exception;
            }
            this.industryType = industry;
            return 0;
        }

        public override int Bp()
        {
            return this.industryType;
        }

        /// <summary>
        /// Stores merchantUrl through J.s with 32 and 0. By contrast, N stores the service phone
        /// directly with TI and does not go through J.s.
        /// </summary>
        public void h(string val)
        {
            this.J.s(this.merchantUrl, val, 32, 0);
        }

        public string Bk()
        {
            return this.merchantUrl.K();
        }

        public void N(string val)
        {
            this.merchantServicePhone.TI(val);
        }

        public string BW()
        {
            return this.merchantServicePhone.K();
        }

        /// <summary>
        /// Empty input clears the value and returns A()'s result. "Yes" or "Info" (as matched by n)
        /// is stored, and TI's result is returned. Anything else throws vC 593 and keeps the old
        /// value.
        /// </summary>
        public int x(string val)
        {
            if (this.TL(val) == 0)
                return this.accountUpdaterRequest.A();
            if (this.n(val, "Yes") == 0 || this.n(val, "Info") == 0)
                return this.accountUpdaterRequest.TI(val);
            vC exception = new vC(593, "AccountUpdaterRequestIndicator must be set to either Yes or Info");
            throw exception;
        }

        public string BQ()
        {
            return this.accountUpdaterRequest.K();
        }

        /// <summary>
        /// Accepts only 0, 1 or 2. For example, 3 or -1 throws vC 593 and motoIndicator keeps its
        /// previous value. TT and Bo both route MOTO values through here.
        /// </summary>
        public void i(int pos)
        {
            if (pos < 0 || !(pos < 3))
            {
                vC exception = new vC(593, "Invalid MOTOIndicator.");
                throw exception;
            }
            this.motoIndicator = pos;
        }

        public int BA()
        {
            return this.motoIndicator;
        }

        /// <summary>
        /// The base is reset first, then every request-side value returns to its default: ECI "03",
        /// UCAFCollectInd "0", MOTO 0, and the rest cleared. The account-updater result fields are
        /// left as they are.
        /// </summary>
        public override void TB()
        {
            base.TB();
            this.Ps("Credit");
            this.Bv(0);
            this.merchantUrl.A();
            this.merchantServicePhone.A();
            this.xid.A();
            this.cavv.A();
            this.mcsn.A();
            this.mcsc.A();
            this.i(0);
            this.ucafCollectInd.TI("0");
            this.programProtocol.A();
            this.eci.TI("03");
            this.accountUpdaterRequest.A();
        }

        /// <summary>
        /// Translates back after the base parse: base 4 gives 0 and base 6 gives 1. A base code of
        /// 0 leaves industryType unchanged, and any other code throws vC 593.
        /// </summary>
        public override void BE(string StrSource)
        {
            base.BE(StrSource);
            if (base.Bp() != 0)
            {
                switch (base.Bp())
                {
                    case 4:
                        {
                            this.industryType = 0;
                            break;
                        }
                    case 6:
                        {
                            this.industryType = 1;
                            break;
                        }
                    default:
                        {
                            vC exception = new vC(593, "Invalid industry type.");
                            throw exception;
                        }
                }
            }
        }

        /// <summary>
        /// Dispatches on the field name. Field.d() false means a write, which returns ""; true
        /// means a read. XID, CAVV, MCSN, MCSC, UCAFCollectInd, ProgramProtocol and ECI are stored
        /// from Field.Q() without checks. MOTOIndicator goes through i and
        /// AccountUpdaterRequestIndicator through x, so those two writes can throw.
        /// </summary>
        protected internal override string TT(vE Field)
        {
            if (Field.h("XID"))
            {
                if (!Field.d())
                {
                    this.xid.TI(Field.Q());
                    return "";
                }
                else
                    return this.xid.K();
            }
            else
            {
                if (Field.h("CAVV"))
                {
                    if (!Field.d())
                    {
                        this.cavv.TI(Field.Q());
                        return "";
                    }
                    else
                        return this.cavv.K();
                }
                else
                {
                    if (Field.h("MCSN"))
                    {
                        if (!Field.d())
                        {
                            this.mcsn.TI(Field.Q());
                            return "";
                        }
                        else
                            return this.mcsn.K();
                    }
                    else
                    {
                        if (Field.h("MCSC"))
                        {
                            if (!Field.d())
                            {
                                this.mcsc.TI(Field.Q());
                                return "";
                            }
                            else
                                return this.mcsc.K();
                        }
                        else
                        {
                            if (Field.h("MOTOIndicator"))
                            {
                                if (!Field.d())
                                {
                                    this.i(Field.P());
                                    return "";
                                }
                                else
                                    return this.BA().ToString();
                            }
                            else
                            {
                                if (Field.h("UCAFCollectInd"))
                                {
                                    if (!Field.d())
                                    {
                                        this.ucafCollectInd.TI(Field.Q());
                                        return "";
                                    }
                                    else
                                        return this.ucafCollectInd.K();
                                }
                                else
                                {
                                    if (Field.h("ProgramProtocol"))
                                    {
                                        if (!Field.d())
                                        {
                                            this.programProtocol.TI(Field.Q());
                                            return "";
                                        }
                                        else
                                            return this.programProtocol.K();
                                    }
                                    else
                                    {
                                        if (Field.h("ECI"))
                                        {
                                            if (!Field.d())
                                            {
                                                this.eci.TI(Field.Q());
                                                return "";
                                            }
                                            else
                                                return this.eci.K();
                                        }
                                        else
                                        {
                                            if (Field.h("AccountUpdaterRequestIndicator"))
                                            {
                                                if (!Field.d())
                                                {
                                                    this.x(Field.Q());
                                                    return "";
                                                }
                                                else
                                                    return this.BQ();
                                            }
                                            else
                                            {
                                                // The five AccountUpdater result names only answer
                                                // reads. A write to any of them skips the branch and
                                                // ends at base.TT below.
                                                if (Field.h("AccountUpdaterCardStatus"))
                                                {
                                                    if (Field.d())
                                                        return this.accountUpdaterCardStatus.K();
                                                }
                                                else
                                                {
                                                    if (Field.h("AccountUpdaterCardNumber"))
                                                    {
                                                        if (Field.d())
                                                            return this.accountUpdaterCardNumber.K();
                                                    }
                                                    else
                                                    {
                                                        if (Field.h("AccountUpdaterExpirationDate"))
                                                        {
                                                            if (Field.d())
                                                                return this.accountUpdaterExpirationDate.K();
                                                        }
                                                        else
                                                        {
                                                            if (Field.h("AccountUpdaterResultCode"))
                                                            {
                                                                if (Field.d())
                                                                    return this.accountUpdaterResultCode.K();
                                                            }
                                                            else
                                                            {
                                                                if (Field.h("AccountUpdaterToken"))
                                                                {
                                                                    if (Field.d())
                                                                        return this.accountUpdaterToken.K();
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // Reached for writes to the read-only result names
                                                // and for every name not handled above.
                                                return base.TT(Field);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The checks run in order, and the first failure throws vC 593 before base.Br().
        /// OrderNumber is required unless cvi is 18. It is also rejected in the all-zeroes case
        /// named in the message, which is detected as J.b(orderNumber) true and j(orderNumber)
        /// equal to 0.
        /// </summary>
        public override int Br()
        {
            string orderNumber = this.Xp();
            if (!(this.cvi == 18))
            {
                if (!(base.TL(orderNumber) > 0))
                {
                    vC exception = new vC(593, "OrderNumber must be specified.");
                    throw exception;
                }
                if (this.J.b(orderNumber) && this.j(orderNumber) == 0)
                {
                    vC exception = new vC(593, "OrderNumber cannot contain all zeroes.");
                    throw exception;
                }
            }
            // The cvi part holds for cvi 1, 2, 3, 5 or 7. Under those values, industry 1 requires
            // MerchantServicePhone, and the next check requires MerchantURL for industry 0.
            if (this.industryType == 1 && (!(this.cvi != 2 && this.cvi != 3 && this.cvi != 1 && this.cvi != 5) || this.cvi == 7))
            {
                if (!(base.TL(this.BW()) > 0))
                {
                    vC exception = new vC(593, "MerchantServicePhone must be specified.");
                    throw exception;
                }
            }
            if (this.industryType == 0 && (!(this.cvi != 2 && this.cvi != 3 && this.cvi != 1 && this.cvi != 5) || this.cvi == 7))
            {
                if (!(base.TL(this.Bk()) > 0))
                {
                    vC exception = new vC(593, "MerchantURL must be specified.");
                    throw exception;
                }
            }
            // Throws only when all of these hold: industry 1, rk() equal to "08" under D, rS() 3,
            // cvi 1, 2, 3 or 5, and a local MOTO value of 0. For example, industry 1, cvi 1, rS()
            // 3, "08" and MOTO 0 throws, while the same with MOTO 1 passes.
            if (((this.industryType == 1 && this.D(this.rk(), "08") == 0) && this.rS() == 3) && (!(this.cvi != 2 && this.cvi != 3 && this.cvi != 1) || this.cvi == 5) && this.BA() == 0)
            {
                vC exception = new vC(593, "MOTOIndicator must be specified for AMEX transactions when POSConditionCode is set to 08.");
                throw exception;
            }
            return base.Br();
        }

        /// <summary>
        /// Groups land in the buffer in call order: BillPayGrp (BM), PR, PA, RealTimeAcctUpdGrp
        /// (d), Pe, PH, EcommGrp (Bo), SecrTxnGrp (t), then the remaining writers. rD() runs only
        /// after TB has received the buffer. The method returns 0.
        /// </summary>
        public override int BJ(GF FirmwareRequest)
        {
            vj buffer = new vj();
            this.BT(buffer);
            this.BM(buffer);
            this.PR(buffer);
            this.PA(buffer);
            this.d(buffer);
            this.Pe(buffer);
            this.PH(buffer);
            this.Bo(buffer);
            this.t(buffer);
            this.BS(buffer);
            this.PU(buffer);
            this.PZ(buffer);
            this.sL(buffer);
            this.sP(buffer);
            this.ss(buffer);
            this.Bn(buffer);
            this.sC(buffer);
            this.TB(buffer, FirmwareRequest);
            this.rD();
            return 0;
        }

        /// <summary>
        /// Reads the credit-specific groups from the response here, then hands the same text to
        /// base.BG. A group missing from the response leaves its fields with their earlier values,
        /// because nothing is cleared first.
        /// </summary>
        public override int BG(string StrSource)
        {
            ki reader = new ki(null, new object());
            reader.Wd(true);
            reader.j(StrSource);
            vj path = new vj();
            path.TI("/GMF/CreditResponse/RealTimeAcctUpdGrp");
            if (reader.WN(path.K()))
            {
                // Each value is taken with crd.W from the current group path plus an element name,
                // for example "/GMF/CreditResponse/RealTimeAcctUpdGrp" with "/AcctUpdCardStat".
                this.accountUpdaterCardStatus.TI(crd.W(reader, path.K(), "/AcctUpdCardStat"));
                this.accountUpdaterCardNumber.TI(crd.W(reader, path.K(), "/AcctUpdCardNum"));
                this.accountUpdaterExpirationDate.TI(crd.W(reader, path.K(), "/AcctUpdExpDate"));
                this.accountUpdaterResultCode.TI(crd.W(reader, path.K(), "/AcctUpdResultCode"));
            }
            path.TI("/GMF/CreditResponse/TAGrp");
            if (reader.WN(path.K()))
            {
                this.accountUpdaterToken.TI(crd.W(reader, path.K(), "/AcctUpdTkn"));
            }
            path.TI("/GMF/CreditResponse/SecrTxnGrp");
            if (reader.WN(path.K()))
            {
                // These two results are stored on the base.BW() object rather than in fields of
                // this class.
                base.BW().XS(crd.W(reader, path.K(), "/Safekey"));
                base.BW().XM(crd.W(reader, path.K(), "/CAVVResultCode"));
            }
            return base.BG(StrSource);
        }

        /// <summary>
        /// Two-way sync with base.BW(). For each value, a non-empty value on the base object is
        /// copied in; otherwise the local value is written out. Reads and writes use differently
        /// named members, so keep each pair together when editing.
        /// </summary>
        protected internal override void Bo()
        {
            base.Bo();
            if (!(base.TL(base.BW().yI()) > 0))
            {
                base.BW().yL(this.xid.K());
            }
            else
            {
                this.xid.TI(base.BW().yI());
            }
            if (!(base.TL(base.BW().yB()) > 0))
            {
                base.BW().yI(this.cavv.K());
            }
            else
            {
                this.cavv.TI(base.BW().yB());
            }
            // UCAFCollectInd and ProgramProtocol are exchanged only when rS() is 2. For other rS()
            // values, the local and base copies are left as they are.
            if (this.rS() == 2)
            {
                if (!(base.TL(base.BW().yX()) > 0))
                {
                    base.BW().yB(this.ucafCollectInd.K());
                }
                else
                {
                    this.ucafCollectInd.TI(base.BW().yX());
                }
                if (!(base.TL(base.BW().yv()) > 0))
                {
                    base.BW().yX(this.programProtocol.K());
                }
                else
                {
                    this.programProtocol.TI(base.BW().yv());
                }
            }
            if (!(base.TL(base.BW().fv()) > 0))
            {
                base.BW().fX(this.eci.K());
            }
            else
            {
                this.eci.TI(base.BW().fv());
            }
            if (!(base.TL(base.BW().fr()) > 0))
            {
                base.BW().fv(this.merchantUrl.K());
            }
            else
            {
                this.merchantUrl.TI(base.BW().fr());
            }
            if (!(base.TL(base.BW().ff()) > 0))
            {
                base.BW().fr(this.merchantServicePhone.K());
            }
            else
            {
                this.merchantServicePhone.TI(base.BW().ff());
            }
            if (!(base.TL(base.BW().fp()) > 0))
            {
                base.BW().fy(this.mcsn.K());
            }
            else
            {
                this.mcsn.TI(base.BW().fp());
            }
            if (!(base.TL(base.BW().fy()) > 0))
            {
                base.BW().ff(this.mcsc.K());
            }
            else
            {
                this.mcsc.TI(base.BW().fy());
            }
            // For MOTO, 0 on the base object counts as unset, and the local value is written out.
            // A non-zero base value goes through i, so anything outside 0 to 2 throws here.
            if (base.BW().fH() == 0)
            {
                base.BW().fp(this.motoIndicator);
            }
            else
            {
                this.i(base.BW().fH());
            }
        }

        /// <summary>
        /// Nothing is written when vS() is 0. Otherwise BillPayGrp is built for cvi 1 to 5, or for
        /// cvi 7 when base.BA() is 0 or 1. The installment invoice fields are left out for cvi 4,
        /// and the MIT fields are added only for industry 0.
        /// </summary>
        protected internal override void BM(vj TxnBuffer)
        {
            if (this.vS() == 0)
            {
            }
            else
            {
                if (this.cvi == 1 || this.cvi == 2 || this.cvi == 3 || this.cvi == 4 || this.cvi == 5 || (this.cvi == 7 && (base.BA() == 1 || base.BA() == 0)))
                {

                    vj group = new vj();
                    group.A("<BillPayGrp>");
                    base.J.q(group, "BillPymtTxnInd", this.vQ());
                    if (!(this.cvi == 4))
                    {
                        base.J.q(group, "InstallInvNum", this.vv());
                        base.J.q(group, "InstallPymntDesc", this.vX());
                    }
                    if (this.rS() == 4 || this.rS() == 5 || this.rS() == 6)
                    {
                        base.J.q(group, "InstallmentType", this.vA());
                    }
                    // Example with industry 0, rS() 1, vS() 3 and cvi 1: the group gets
                    // BillPymtTxnInd, InstallInvNum, InstallPymntDesc, MITTotPymtCt, MITAmtType,
                    // MITAmt, MITFreq, MITValFlag, MITPymtCrncy, MITTotPymtAmt, MITPymtType and
                    // MITRegRefNum. With rS() 4 instead, InstallmentType, MITUniqueID and
                    // MITValRef are added, the rS() 1 block is skipped, and MITSeqInd is added
                    // when vH() is positive.
                    if (this.Bp() == 0)
                    {
                        if (this.rS() == 1 || this.rS() == 4 || this.rS() == 5 || this.rS() == 6)
                        {
                            base.J.q(group, "MITTotPymtCt", this.vD());
                            base.J.q(group, "MITAmtType", this.rJ());
                            base.J.q(group, "MITAmt", this.vf());
                        }
                        if (this.rS() == 4 || this.rS() == 5 || this.rS() == 6)
                        {
                            base.J.q(group, "MITUniqueID", this.vn());
                        }
                        if (this.rS() == 1 || this.rS() == 4 || this.rS() == 5 || this.rS() == 6)
                        {
                            base.J.q(group, "MITFreq", this.vZ());
                            base.J.q(group, "MITValFlag", this.rG());
                        }
                        if (this.rS() == 4 || this.rS() == 5 || this.rS() == 6)
                        {
                            if (((this.cvi == 1 || this.cvi == 3)))
                            {
                                base.J.q(group, "MITValRef", this.vM());
                            }
                            if (((this.vH() > 0) && (this.vS() == 3)))
                            {
                                // MITSeqInd needs both a positive vH() and vS() 3. It is written
                                // with J.x rather than J.q.
                                base.J.x(group, "MITSeqInd", vH());
                            }
                        }
                        if (this.rS() == 1)
                        {
                            if (this.vS() == 3)
                            {
                                if (((this.cvi == 1 || this.cvi == 3)))
                                {
                                    // MITPymtCrncy is written as "" when vE() is empty and as vy()
                                    // otherwise. It is included only for cvi 1 or 3, while
                                    // MITTotPymtAmt is written for every cvi.
                                    base.J.q(group, "MITPymtCrncy", ((this.TL(this.vE()) <= 0) ? "" : this.vy()));
                                }
                                base.J.q(group, "MITTotPymtAmt", this.vE());
                            }
                            base.J.q(group, "MITPymtType", this.rT());
                            base.J.q(group, "MITRegRefNum", this.vp());
                        }
                    }
                    group.A("</BillPayGrp>");
                    this.A(TxnBuffer, group, "<BillPayGrp>");
                }
            }
        }

        /// <summary>
        /// RealTimeAcctUpdGrp is added only when all of these hold: cvi is 1 or 3, an
        /// AccountUpdaterRequestIndicator is set, XS() is equal to "10" under D, and rS() is 1, 2
        /// or 7. The indicator value is copied into AcctUpdReqInd.
        /// </summary>
        protected internal void d(vj HeaderBuffer)
        {
            vj group = new vj();
            if ((((this.cvi == 1 || this.cvi == 3) && (this.TL(this.BQ()) > 0)) && (this.D(this.XS(), "10") == 0)) && (this.rS() == 1 || this.rS() == 7 || this.rS() == 2))
            {
                group.A("<RealTimeAcctUpdGrp>");
                base.J.q(group, "AcctUpdReqInd", this.BQ());
                group.A("</RealTimeAcctUpdGrp>");
                this.A(HeaderBuffer, group, "<RealTimeAcctUpdGrp>");
            }
        }

        /// <summary>
        /// EcommGrp is built for cvi 1 to 7 and skipped for any other value. Industry 0 carries
        /// EcommTxnInd from eci and EcommURL; industry 1 carries MOTOIndicator. For cvi 4 and 6,
        /// only EcommTxnInd (industry 0) can appear between the tags.
        /// </summary>
        protected internal override void Bo(vj TxnBuffer)
        {
            if (!(this.cvi == 1 || this.cvi == 2 || this.cvi == 3 || this.cvi == 4 || this.cvi == 5 || this.cvi == 6 || this.cvi == 7))
            {
            }
            else
            {
                vj group = new vj();
                group.A("<EcommGrp>");
                if (this.Bp() == 0)
                {
                    base.J.q(group, "EcommTxnInd", this.eci.K());
                }
                if (this.cvi == 2 || this.cvi == 3 || this.cvi == 5 || this.cvi == 1 || this.cvi == 7)
                {
                    // CustSvcPhoneNumber is written for both industries whenever cvi is 1, 2, 3, 5
                    // or 7.
                    base.J.q(group, "CustSvcPhoneNumber", this.merchantServicePhone.K());
                    if (this.Bp() == 0)
                    {
                        base.J.q(group, "EcommURL", this.merchantUrl.K());
                    }
                }
                // && binds tighter than ||, so this reads as: cvi 2, or cvi 7 with base.BA() 1 and
                // base.BZ() 1.
                if (this.cvi == 2 || (this.cvi == 7) && (base.BA() == 1) && (base.BZ() == 1))
                {
                    base.J.q(group, "MCSN", this.mcsn.K());
                    base.J.q(group, "MCSC", this.mcsc.K());
                }
                if (this.cvi == 1 || this.cvi == 2 || this.cvi == 3 || this.cvi == 5 || (this.cvi == 7 && base.BA() != 3))
                {
                    if (this.Bp() == 1)
                    {
                        // this.BZ() is the private helper below, which returns the SSS.HG text of
                        // the local MOTO value. It is not the base.BZ() used in the other
                        // conditions.
                        base.J.q(group, "MOTOIndicator", this.BZ());
                    }
                }
                group.A("</EcommGrp>");
                this.A(TxnBuffer, group, "<EcommGrp>");
            }
        }

        /// <summary>
        /// SecrTxnGrp is written only for industry 0, and its tags are added even when no element
        /// lands between them. The first branch runs for cvi 1, 2, 3, 4 or 6, or when fX() is true
        /// and base.BZ() is not 2. Inside that branch, cvi 2, or fX() with base.BZ() 1, writes
        /// CAVVResultCode and Safekey from base.BW(); every other case writes authentication data
        /// chosen by rS().
        /// </summary>
        protected internal void t(vj HeaderBuffer)
        {
            if (this.Bp() == 0)
            {
                vj group = new vj();
                group.A("<SecrTxnGrp>");
                if (this.cvi == 1 || this.cvi == 3 || this.cvi == 4 || this.cvi == 6 || this.cvi == 2 || (this.fX() && base.BZ() != 2))
                {
                    if (this.cvi != 2 && (!this.fX() || base.BZ() != 1))
                    {
                        // The flag from eci and "01" alone gates AmexSecrAD and MCSecrAD.
                        // VisaSecrTxnAD and ProgramProtocol are also written when the "02" check
                        // passes. The XID elements and UCAFCollectInd are written whenever their
                        // rS() value matches.
                        bool authenticated = this.eci.Tf("01");
                        if (this.rS() == 1)
                        {
                            base.J.q(group, "VisaXID", this.xid.K());
                            if (authenticated || this.eci.Tf("02"))
                            {
                                base.J.q(group, "VisaSecrTxnAD", this.cavv.K());
                            }
                        }
                        if (this.rS() == 3)
                        {
                            base.J.q(group, "AmexXID", this.xid.K());
                            if (authenticated)
                            {
                                base.J.q(group, "AmexSecrAD", this.cavv.K());
                            }
                        }
                        if (this.rS() == 2)
                        {
                            base.J.q(group, "UCAFCollectInd", this.ucafCollectInd.K());
                            if (authenticated)
                            {
                                base.J.q(group, "MCSecrAD", this.cavv.K());
                            }
                            if (authenticated || this.eci.Tf("02"))
                            {
                                base.J.q(group, "ProgramProtocol", this.programProtocol.K());
                            }
                        }
                    }
                    else
                    {
                        base.J.q(group, "CAVVResultCode", base.BW().XS());
                        base.J.q(group, "Safekey", base.BW().Xo());
                    }
                }
                else
                {
                    // Outside the cases above, UCAFCollectInd is the only element that can be
                    // written. This needs rS() 2, cvi 7, base.BA() 0 and base.BZ() 0 or 3.
                    if (this.rS() == 2 && this.cvi == 7 && base.BA() == 0 && (base.BZ() == 0 || base.BZ() == 3))
                    {
                        base.J.q(group, "UCAFCollectInd", this.ucafCollectInd.K());
                    }
                }
                group.A("</SecrTxnGrp>");
                this.A(HeaderBuffer, group, "<SecrTxnGrp>");
            }
        }

        /// <summary>
        /// Because this helper is private, this.BZ() inside this class resolves here, while
        /// base.BZ() still reaches the base member.
        /// </summary>
        private string BZ()
        {
            return SSS.HG(this.motoIndicator);
        }

        /// <summary>
        /// This and each forwarder below pass their arguments unchanged to the matching Fire method
        /// on owner. They do nothing when owner is null.
        /// </summary>
        public override void BL(string retVal)
        {
            if (this.owner != null)
                this.owner.FireStatus(retVal);
        }

        public override void B(int enumValue, string retVal)
        {
            if (this.owner != null)
                this.owner.FireError(enumValue, retVal);
        }

        public override void v(int portHandle, string localEchoBack)
        {
            if (this.owner != null)
                this.owner.FireConnected(portHandle, localEchoBack);
        }

        public override void y(int portHandle, string localEchoBack)
        {
            if (this.owner != null)
                this.owner.FireDisconnected(portHandle, localEchoBack);
        }

        public override void BI(byte[] Converted)
        {
            if (this.owner != null)
                this.owner.FireDataPacketIn(Converted);
        }

        public override void BB(byte[] Converted)
        {
            if (this.owner != null)
                this.owner.FireDataPacketOut(Converted);
        }

        #endregion
    }
}
