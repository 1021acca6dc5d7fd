/*
 * Adds to the gateway request class the card, point-of-sale, EMV, surcharge, token and developer
 * values a transaction carries. It also writes them into an outgoing body and reads them back from
 * the reply. v writes the common header elements in a fixed order and calls the LC hook partway
 * through; hD and ha add optional A30, A101 or A61–A63 data. After ssI.t loads a reply, the
 * overridden DF copies reply fields into cko, replaces the stored token and stores the text built
 * by the LO hook. P maps named settings onto the fields, and Fj resets each one.
 */
using System;

namespace quadeNex
{
    class ssT : ssI
    {
        /// <summary>
        /// Transaction number. J(int) rejects negative values, and v sends it as A17 when no
        /// reference is given.
        /// </summary>
        protected internal int ckn;

        /// <summary>
        /// V(int) limits this value to 0 through 3.
        /// </summary>
        protected internal int ckp;

        protected internal bool ckq;

        /// <summary>
        /// When true, v writes "RPT" into A14; otherwise A14 is written empty.
        /// </summary>
        protected internal bool cks;

        /// <summary>
        /// ss and sh set this field and the next one without any range check.
        /// </summary>
        private int numericOptionA;

        private int numericOptionB;

        /// <summary>
        /// sW limits this value to 0, 1 or 2.
        /// </summary>
        private int goodsIndicator;

        /// <summary>
        /// Backs the AllowPartialAuths setting, which reads as "True" or "False".
        /// </summary>
        protected internal bool clh;

        /// <summary>
        /// Backs RequestToken. When no token is stored and this is true, v sends "TKR" as A79.
        /// </summary>
        protected internal bool clj;

        protected internal bool clk;

        /// <summary>
        /// Card object. Its c() value decides how ha and NJ treat it, and its f() value drives
        /// B(Nq, string). Fj resets it in place with z(), and hF replaces it.
        /// </summary>
        protected internal sep A = new sep();

        /// <summary>
        /// Source for the A101 block or the A61 to A63 elements that ha writes; hP replaces it.
        /// </summary>
        protected internal ssw ckl = new ssw();

        /// <summary>
        /// T and ckm become B2 and B1 of the A30 block in hD, and that block is left out when both
        /// are empty.
        /// </summary>
        protected internal Nq T = new Nq();

        protected internal Nq ckm = new Nq();

        protected internal Nq C = new Nq();

        /// <summary>
        /// Receives the reply values copied by DF; NH() returns it.
        /// </summary>
        protected internal ssf cko = new ssf();

        protected internal Nq ckr = new Nq();

        /// <summary>
        /// Written through ckj.E by sR, and sent as A67 by v.
        /// </summary>
        protected internal Nq k = new Nq();

        /// <summary>
        /// Set by sM and read by Or; Fj clears it.
        /// </summary>
        private Nq optionalText = new Nq();

        /// <summary>
        /// Backs the AlternateMerchantName setting.
        /// </summary>
        protected internal Nq cku = new Nq();

        /// <summary>
        /// r and ckv start from fixed values in Fj, and the DeveloperInfo setting replaces both at
        /// once through hG.
        /// </summary>
        protected internal Nq r = new Nq();

        protected internal Nq ckv = new Nq();

        /// <summary>
        /// This field and the eleven after it, through G, back the settings POSCardholderPresent
        /// through POSPINCaptureCapability, in the same order P tests those names.
        /// </summary>
        protected internal Nq O = new Nq();

        protected internal Nq ckw = new Nq();

        /// <summary>
        /// Backs POSCardInputMode; Nd tests it for "C", "F" or "M".
        /// </summary>
        protected internal Nq ckx = new Nq();

        protected internal Nq cky = new Nq();

        protected internal Nq ckz = new Nq();

        protected internal Nq cla = new Nq();

        protected internal Nq clb = new Nq();

        protected internal Nq clc = new Nq();

        protected internal Nq j = new Nq();

        protected internal Nq cld = new Nq();

        protected internal Nq Y = new Nq();

        protected internal Nq G = new Nq();

        protected internal Nq cle = new Nq();

        /// <summary>
        /// Backs RequestedACI; Fj sets it to "Y" rather than empty.
        /// </summary>
        protected internal Nq clf = new Nq();

        /// <summary>
        /// Backs SurchargeAmount, and is written through FormatSurcharge by sy.
        /// </summary>
        protected internal Nq n = new Nq();

        /// <summary>
        /// Backs EMVData. The next three fields back AuthorizationIndicator, DomainServer and
        /// MobileDeviceType.
        /// </summary>
        protected internal Nq clg = new Nq();

        protected internal Nq cli = new Nq();

        protected internal Nq UT = new Nq();

        protected internal Nq UU = new Nq();

        /// <summary>
        /// Backs ResponseEMVData, but DF overwrites it with the A111 reply element after each
        /// reply.
        /// </summary>
        protected internal Nq UC = new Nq();

        protected internal Nq UH = new Nq();

        protected internal Nq Uk = new Nq();

        /// <summary>
        /// Backs TsysETB, which P writes from setting.d().
        /// </summary>
        private Nq tsysEtb = new Nq();

        /// <summary>
        /// Stored token. When it is non-empty, v sends it as A79 and adds A32 "1", and NJ accepts
        /// any EntryDataSource. DF replaces it with each reply's A79 element.
        /// </summary>
        protected internal Nq Uw = new Nq();

        protected internal Nq Ur = new Nq();

        public ssT(object owner, object context) : base(owner, context)
        {
        }

        /// <summary>
        /// Hides ssI.l() without overriding it, so ssI.t still reads the routing id and not T.
        /// </summary>
        public string l()
        {
            return T.H();
        }

        public string m()
        {
            return ckm.H();
        }

        public string H()
        {
            return C.H();
        }

        /// <summary>
        /// Hides ssI.J(), so inside ssT and its callers J() means the transaction number rather
        /// than the raw reply.
        /// </summary>
        public int J()
        {
            return ckn;
        }

        public int d()
        {
            return ckp;
        }

        public bool V()
        {
            return ckq;
        }

        public string s()
        {
            return ckr.H();
        }

        public bool w()
        {
            return cks;
        }

        public string g()
        {
            return k.H();
        }

        public int i()
        {
            return numericOptionA;
        }

        public int x()
        {
            return numericOptionB;
        }

        public int z()
        {
            return goodsIndicator;
        }

        public string Or()
        {
            return optionalText.H();
        }

        public string OO()
        {
            return cku.H();
        }

        public string ON()
        {
            return r.H();
        }

        public string Ol()
        {
            return ckv.H();
        }

        public string OT()
        {
            return O.H();
        }

        public string Om()
        {
            return ckw.H();
        }

        public string OH()
        {
            return ckx.H();
        }

        public string OJ()
        {
            return cky.H();
        }

        public string Od()
        {
            return ckz.H();
        }

        public string OV()
        {
            return cla.H();
        }

        public string OY()
        {
            return clb.H();
        }

        public string Os()
        {
            return clc.H();
        }

        public string Oa()
        {
            return j.H();
        }

        public string OF()
        {
            return cld.H();
        }

        public string Ow()
        {
            return Y.H();
        }

        public string Oq()
        {
            return G.H();
        }

        public string OP()
        {
            return cle.H();
        }

        public string Og()
        {
            return clf.H();
        }

        public string OK()
        {
            return n.H();
        }

        public string Oi()
        {
            return clg.H();
        }

        public bool Ob()
        {
            return clh;
        }

        public string Ou()
        {
            return cli.H();
        }

        public string Oe()
        {
            return UT.H();
        }

        public string OC()
        {
            return UU.H();
        }

        public string Ox()
        {
            return UC.H();
        }

        public string Oz()
        {
            return UH.H();
        }

        public string Nr()
        {
            return Uk.H();
        }

        public string NO()
        {
            return tsysEtb.H();
        }

        public bool NN()
        {
            return clj;
        }

        public string Nl()
        {
            return Uw.H();
        }

        public sep NT()
        {
            return A;
        }

        public ssw Nm()
        {
            return ckl;
        }

        public ssf NH()
        {
            return cko;
        }

        public int R(string value)
        {
            return T.i(value);
        }

        public int s(string value)
        {
            return ckm.i(value);
        }

        public int E(string value)
        {
            return C.i(value);
        }

        /// <summary>
        /// Negative numbers throw 502; zero and above are stored and the method returns 0.
        /// </summary>
        public int J(int value)
        {
            if (value < 0)
                throw new Nl(502, "TransactionNumber cannot be less than zero.");

            ckn = value;

            return 0;
        }

        /// <summary>
        /// Only 0 to 3 pass. Example: 3 is stored, while 4 or -1 throws 503 and leaves the old
        /// value.
        /// </summary>
        public int V(int value)
        {
            if (!(value < 0 ? false : value < 4))
                throw new Nl(503, "Invalid CaptureMode.");

            ckp = value;

            return 0;
        }

        public int U(bool value)
        {
            ckq = value;

            return 0;
        }

        public int Q(string value)
        {
            return this.ckr.i(value);
        }

        public int y(bool value)
        {
            cks = value;

            return 0;
        }

        /// <summary>
        /// Unlike the plain string setters, this one writes k through ckj.E, with 25 as the third
        /// argument.
        /// </summary>
        public int sR(string value)
        {
            return ckj.E(this.k, value, 25);
        }

        public int ss(int value)
        {
            numericOptionA = value;

            return 0;
        }

        public int sh(int value)
        {
            numericOptionB = value;

            return 0;
        }

        /// <summary>
        /// Any value other than 0, 1 or 2 throws 503 and keeps the old value.
        /// </summary>
        public int sW(int value)
        {
            switch (value)
            {
                case 0:
                case 1:
                case 2:
                    goodsIndicator = value;

                    return 0;
                default:
                    throw new Nl(503, "Invalid GoodsIndicator.");
            }
        }

        public int sM(string value)
        {
            return optionalText.i(value);
        }

        public int sE(string value)
        {
            return cku.i(value);
        }

        public int sT(string value)
        {
            return this.r.i(value);
        }

        public int sN(string value)
        {
            return ckv.i(value);
        }

        public int sF(string value)
        {
            return O.i(value);
        }

        public int sP(string value)
        {
            return ckw.i(value);
        }

        public int sG(string value)
        {
            return ckx.i(value);
        }

        public int sD(string value)
        {
            return cky.i(value);
        }

        public int sa(string value)
        {
            return ckz.i(value);
        }

        public int sL(string value)
        {
            return cla.i(value);
        }

        public int sJ(string value)
        {
            return clb.i(value);
        }

        public int sb(string value)
        {
            return clc.i(value);
        }

        public int sV(string value)
        {
            return j.i(value);
        }

        public int sU(string value)
        {
            return cld.i(value);
        }

        public int sK(string value)
        {
            return Y.i(value);
        }

        public int sI(string value)
        {
            return G.i(value);
        }

        public int sQ(string value)
        {
            return cle.i(value);
        }

        public int sX(string value)
        {
            return clf.i(value);
        }

        /// <summary>
        /// Routes the text through FormatSurcharge, which clears n first and can throw 502.
        /// </summary>
        public int sy(string value)
        {
            return FormatSurcharge(n, value);
        }

        public int sO(string value)
        {
            return clg.i(value);
        }

        public int sC(bool value)
        {
            clh = value;

            return 0;
        }

        public int sZ(string value)
        {
            return cli.i(value);
        }

        public int hR(string value)
        {
            return UT.i(value);
        }

        public int hs(string value)
        {
            return UU.i(value);
        }

        public int hh(string value)
        {
            return UC.i(value);
        }

        public int hW(string value)
        {
            return UH.i(value);
        }

        public int hM(string value)
        {
            return Uk.i(value);
        }

        public int hE(string value)
        {
            return tsysEtb.i(value);
        }

        public int hT(bool value)
        {
            clj = value;

            return 0;
        }

        public int hN(string value)
        {
            return Uw.i(value);
        }

        /// <summary>
        /// Swaps in a different card object; a later Fj resets whichever object is current at that
        /// time.
        /// </summary>
        public void hF(sep value)
        {
            A = value;
        }

        public void hP(ssw value)
        {
            ckl = value;

            return;
        }

        /// <summary>
        /// Splits the text into two parts with sMK.k and stores them in r and ckv. If the split
        /// fails, it throws 502 before either field changes.
        /// </summary>
        public void hG(string info)
        {
            Nq first = new Nq();

            Nq second = new Nq();

            if (!sMK.k(info, first, second))
                throw new Nl(502, "Invalid DeveloperInfo.");

            sT(first.H());

            sN(second.H());

            return;
        }

        /// <summary>
        /// Calls ssI.Fj first. It then resets each field through its setter where one exists, so
        /// the defaults pass the same checks as caller values. Fields without a setter are cleared
        /// directly.
        /// </summary>
        public override void Fj()
        {
            base.Fj();

            R("");

            s("");

            E("");

            J(0);

            V(0);

            Q("");

            y(false);

            this.sR("");

            this.ss(0);

            this.sh(0);

            this.sW(0);

            this.sM("");

            sE("");

            // Fixed defaults for r and ckv, which the DeveloperInfo setting overwrites together.
            this.sT("002850");

            this.sN("H001");

            this.sF("");

            this.sP("");

            this.sG("");

            this.sD("");

            this.sa("");

            this.sL("");

            this.sJ("");

            this.sb("");

            this.sV("");

            this.sU("");

            this.sK("");

            this.sI("");

            this.sQ("");

            this.sX("Y");

            this.sy("");

            // A keeps its identity and z() is called on it, so a reference obtained earlier
            // through NT still refers to the current card object.
            A.z();

            this.sO("");

            this.sC(false);

            this.sZ("");

            this.hR("");

            this.hs("");

            this.hh("");

            UH.u();

            Uk.u();

            tsysEtb.u();

            clj = false;

            Uw.u();

            clk = false;

            // Set directly; calling U(false) would have the same effect.
            ckq = false;
        }

        /// <summary>
        /// Setting dispatch for the transaction fields. For most names, m() true returns the stored
        /// value, and false stores p() and returns an empty string. DeveloperInfo can only be
        /// written. AllowPartialAuths and RequestToken write the value from i() and read back
        /// "True" or "False". TsysETB is written from d(), and SurchargeAmount goes through its
        /// formatter. Names not handled here go to ssI.P.
        /// </summary>
        protected internal override string P(Nb setting)
        {
            bool skip = !setting.s("AlternateMerchantName");

            if (!skip)
            {
                skip = !setting.m();

                if (!skip)
                    return this.OO();
                else
                {
                    this.sE(setting.p());

                    return "";
                }
            }
            else
            {
                // A read of DeveloperInfo does not match here, runs past every remaining name and
                // ends in base.P.
                skip = !setting.s("DeveloperInfo") || setting.m();

                if (!skip)
                {
                    this.hG(setting.p());

                    return "";
                }
                else
                {
                    // Each POS name from here to POSPINCaptureCapability follows the same rule:
                    // m() true returns its field, and false stores p().
                    skip = !setting.s("POSCardholderPresent");

                    if (!skip)
                    {
                        skip = !setting.m();

                        if (!skip)
                            return this.OT();
                        else
                        {
                            this.sF(setting.p());

                            return "";
                        }
                    }
                    else
                    {
                        skip = !setting.s("POSCardPresent");

                        if (!skip)
                        {
                            skip = !setting.m();

                            if (!skip)
                                return this.Om();
                            else
                            {
                                this.sP(setting.p());

                                return "";
                            }
                        }
                        else
                        {
                            skip = !setting.s("POSCardInputMode");

                            if (!skip)
                            {
                                skip = !setting.m();

                                if (!skip)
                                    return this.OH();
                                else
                                {
                                    this.sG(setting.p());

                                    return "";
                                }
                            }
                            else
                            {
                                skip = !setting.s("POSCardholderAuthMethod");

                                if (!skip)
                                {
                                    skip = !setting.m();

                                    if (!skip)
                                        return this.OJ();
                                    else
                                    {
                                        this.sD(setting.p());

                                        return "";
                                    }
                                }
                                else
                                {
                                    skip = !setting.s("POSAuthEntity");

                                    if (!skip)
                                    {
                                        skip = !setting.m();

                                        if (!skip)
                                            return this.Od();
                                        else
                                        {
                                            this.sa(setting.p());

                                            return "";
                                        }
                                    }
                                    else
                                    {
                                        skip = !setting.s("POSCardInputCapability");

                                        if (!skip)
                                        {
                                            skip = !setting.m();

                                            if (!skip)
                                                return this.OV();
                                            else
                                            {
                                                this.sL(setting.p());

                                                return "";
                                            }
                                        }
                                        else
                                        {
                                            skip = !setting.s("POSCardholderAuthCapability");

                                            if (!skip)
                                            {
                                                skip = !setting.m();

                                                if (!skip)
                                                    return this.OY();
                                                else
                                                {
                                                    this.sJ(setting.p());

                                                    return "";
                                                }
                                            }
                                            else
                                            {
                                                skip = !setting.s("POSCardCaptureCapability");

                                                if (!skip)
                                                {
                                                    skip = !setting.m();

                                                    if (!skip)
                                                        return this.Os();
                                                    else
                                                    {
                                                        this.sb(setting.p());

                                                        return "";
                                                    }
                                                }
                                                else
                                                {
                                                    skip = !setting.s("POSOperatingEnvironment");

                                                    if (!skip)
                                                    {
                                                        skip = !setting.m();

                                                        if (!skip)
                                                            return this.Oa();
                                                        else
                                                        {
                                                            this.sV(setting.p());

                                                            return "";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        skip = !setting.s("POSCardOutputCapability");

                                                        if (!skip)
                                                        {
                                                            skip = !setting.m();

                                                            if (!skip)
                                                                return this.OF();
                                                            else
                                                            {
                                                                this.sU(setting.p());

                                                                return "";
                                                            }
                                                        }
                                                        else
                                                        {
                                                            skip = !setting.s("POSTerminalOutputCapability");

                                                            if (!skip)
                                                            {
                                                                skip = !setting.m();

                                                                if (!skip)
                                                                    return this.Ow();
                                                                else
                                                                {
                                                                    this.sK(setting.p());

                                                                    return "";
                                                                }
                                                            }
                                                            else
                                                            {
                                                                skip = !setting.s("POSPINCaptureCapability");

                                                                if (!skip)
                                                                {
                                                                    skip = !setting.m();

                                                                    if (!skip)
                                                                        return this.Oq();
                                                                    else
                                                                    {
                                                                        this.sI(setting.p());

                                                                        return "";
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    skip = !setting.s("POSChipConditionCode");

                                                                    if (!skip)
                                                                    {
                                                                        skip = !setting.m();

                                                                        if (!skip)
                                                                            return this.OP();
                                                                        else
                                                                        {
                                                                            sQ(setting.p());

                                                                            return "";
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        skip = !setting.s("RequestedACI");

                                                                        if (!skip)
                                                                        {
                                                                            skip = !setting.m();

                                                                            if (!skip)
                                                                                return this.Og();
                                                                            else
                                                                            {
                                                                                this.sX(setting.p());

                                                                                return "";
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            skip = !setting.s("SurchargeAmount");

                                                                            if (!skip)
                                                                            {
                                                                                skip = !setting.m();

                                                                                if (!skip)
                                                                                    return this.OK();
                                                                                else
                                                                                {
                                                                                    // A write goes through FormatSurcharge, so a later
                                                                                    // read returns the padded form. Example: writing
                                                                                    // "150" reads back as "D00000150".
                                                                                    this.sy(setting.p());

                                                                                    return "";
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                skip = !setting.s("EMVData");

                                                                                if (!skip)
                                                                                {
                                                                                    skip = !setting.m();

                                                                                    if (!skip)
                                                                                        return this.Oi();
                                                                                    else
                                                                                    {
                                                                                        this.sO(setting.p());

                                                                                        return "";
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    skip = !setting.s("AllowPartialAuths");

                                                                                    if (!skip)
                                                                                    {
                                                                                        skip = !setting.m();

                                                                                        if (!skip)
                                                                                            return this.clh ? "True" : "False";
                                                                                        else
                                                                                        {
                                                                                            this.sC((Boolean)setting.i());

                                                                                            return "";
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        skip = !setting.s("AuthorizationIndicator");

                                                                                        if (!skip)
                                                                                        {
                                                                                            skip = !setting.m();

                                                                                            if (!skip)
                                                                                                return this.Ou();
                                                                                            else
                                                                                            {
                                                                                                this.sZ(setting.p());

                                                                                                return "";
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            skip = !setting.s("DomainServer");

                                                                                            if (!skip)
                                                                                            {
                                                                                                skip = !setting.m();

                                                                                                if (!skip)
                                                                                                    return this.Oe();
                                                                                                else
                                                                                                {
                                                                                                    this.hR(setting.p());

                                                                                                    return "";
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                skip = !setting.s("MobileDeviceType");

                                                                                                if (!skip)
                                                                                                {
                                                                                                    skip = !setting.m();

                                                                                                    if (!skip)
                                                                                                        return this.OC();
                                                                                                    else
                                                                                                    {
                                                                                                        this.hs(setting.p());

                                                                                                        return "";
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    // Can be written here, but DF overwrites it after
                                                                                                    // the next reply.
                                                                                                    skip = !setting.s("ResponseEMVData");

                                                                                                    if (!skip)
                                                                                                    {
                                                                                                        skip = !setting.m();

                                                                                                        if (!skip)
                                                                                                            return this.Ox();
                                                                                                        else
                                                                                                        {
                                                                                                            this.hh(setting.p());

                                                                                                            return "";
                                                                                                        }
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        skip = !setting.s("TsysETB");

                                                                                                        if (!skip)
                                                                                                        {
                                                                                                            skip = !setting.m();

                                                                                                            if (!skip)
                                                                                                                return "" + this.NO();
                                                                                                            else
                                                                                                            {
                                                                                                                // Written from d() rather than p(), unlike the
                                                                                                                // string settings around it.
                                                                                                                this.hE(setting.d());

                                                                                                                return "";
                                                                                                            }
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            skip = !setting.s("RequestToken");

                                                                                                            if (!skip)
                                                                                                            {
                                                                                                                skip = !setting.m();

                                                                                                                if (!skip)
                                                                                                                    return this.NN() ? "True" : "False";
                                                                                                                else
                                                                                                                {
                                                                                                                    this.hT((Boolean)setting.i());

                                                                                                                    return "";
                                                                                                                }
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                // Writing Token makes v send it and lets NJ skip its
                                                                                                                // check; the next reply's A79 replaces it.
                                                                                                                skip = !setting.s("Token");

                                                                                                                if (!skip)
                                                                                                                {
                                                                                                                    skip = !setting.m();

                                                                                                                    if (!skip)
                                                                                                                        return this.Nl();
                                                                                                                    else
                                                                                                                    {
                                                                                                                        this.hN(setting.p());

                                                                                                                        return "";
                                                                                                                    }
                                                                                                                }
                                                                                                                else
                                                                                                                    return base.P(setting);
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
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs after ssI.t has loaded a reply and copies reply elements into cko. A80 and A91 are
        /// converted with NK.w, and A87 is mapped through hJ. B returns an empty string for a
        /// missing element, so each field is still overwritten when its element is absent. It
        /// returns 0.
        /// </summary>
        protected internal override int DF()
        {
            int result = 0;

            cko.y(this.B("A83"));

            cko.c(this.B("A85"));

            cko.i(((NK)this).w(this.B("A80")));

            cko.p(this.B("A81"));

            cko.t(this.B("A82"));

            cko.d(this.B("A84"));

            cko.V(this.B("A86"));

            // hJ maps A87 letters to numbers. Example: "D" gives 2, and an unknown letter gives 0.
            cko.o(this.hJ(this.B("A87")));

            cko.B(this.B("A88"));

            cko.g(((NK)this).w(this.B("A91")));

            cko.U(this.B("A93"));

            cko.k(this.B("A95"));

            cko.H(this.B("A97"));

            cko.l(this.B("A17"));

            cko.m(this.B("A15"));

            // The token from A79 replaces Uw, and a reply without A79 leaves Uw empty.
            this.hN(this.B("A79"));

            cko.im(this.B("A96"));

            // A111 goes into UC, the field behind the ResponseEMVData setting.
            UC.i(this.B("A111"));

            Nq text = new Nq();

            // LO fills text, which starts empty. With the default LO, text ends up holding the
            // first A43 amount whose B1 is "40" and B2 is "01", or nothing if none matches.
            LO(text);

            cko.A(text.H());

            return result;
        }

        /// <summary>
        /// Being virtual, this hook can be overridden to choose which A43 entry supplies the cko.A
        /// text. The default passes "40" and "01" to P and returns 0.
        /// </summary>
        protected internal virtual int LO(Nq output)
        {
            int result = 0;

            P(output, "40", "01");

            return result;
        }

        /// <summary>
        /// Writes the shared header in this order: A1 merchant id, A3, a fixed A10, the A14 repeat
        /// marker and A15 code. Next come A17 transaction number or A86 reference, optional A32,
        /// A18, A19 language, anything LC adds, A67, and A79. Returns 0.
        /// </summary>
        protected internal int v(Nq request, string reference, string code)
        {
            int result = 0;

            seq.R(request, "A1", c());

            // base.V() is required, because ssT.V() hides it and returns the ckq flag.
            seq.R(request, "A3", base.V());

            seq.R(request, "A10", "103");

            seq.R(request, "A14", w() ? "RPT" : "");

            seq.R(request, "A15", code);

            // An empty reference sends J(), the transaction number, as A17 through the int
            // overload seq.c. Any other reference is sent as A86, and the number is left out.
            bool skip = !(((NK)this).s(reference) == 0);

            if (!skip)
            {
                seq.c(request, "A17", J());
            }
            else
            {
                seq.R(request, "A86", reference);
            }

            // A32 "1" is written only when a token is stored.
            skip = ((NK)this).s(Nl()) <= 0;

            if (!skip)
                seq.R(request, "A32", "1");

            seq.R(request, "A18", R());

            seq.R(request, "A19", f());

            // LC runs here, so subclass elements land between A19 and A67.
            LC(request);

            seq.R(request, "A67", g());

            // A79 carries the stored token when there is one. Otherwise it carries "TKR" if clj is
            // true, or an empty value. Example: no token with clj true gives A79 "TKR".
            skip = ((NK)this).s(Nl()) <= 0;

            if (!skip)
            {
                seq.R(request, "A79", Nl());
            }
            else
            {
                seq.R(request, "A79", NN() ? "TKR" : "");
            }

            return result;
        }

        /// <summary>
        /// Appends an A30 block with B1 from ckm and B2 from T. Nothing is written when both are
        /// empty, and if only one is set, the other is written as an empty element. Returns 0.
        /// </summary>
        protected internal int hD(Nq request)
        {
            int result = 0;

            if (!(T.m() != 0 ? true : !(ckm.m() == 0)))
                return 0;

            // The A30 tags are written around the seq.R calls, so B1 and B2 end up nested inside
            // A30.
            request.U('<');

            request.W("A30");

            request.U('>');

            seq.R(request, "B1", m());

            seq.R(request, "B2", l());

            request.W("</");

            request.W("A30");

            request.U('>');

            return result;
        }

        /// <summary>
        /// Writes ckl data in one of two layouts, depending on whether seo resolves the card to
        /// type 3. Returns 0.
        /// </summary>
        protected internal int ha(Nq request)
        {
            int result = 0;

            seo parser = new seo();

            bool isTypeThree;

            // For A.c() 0 or 1, A.g() is parsed with a seo instance; for 2 to 4, seo.n is applied
            // to A.p(). Any other value counts as not type 3. Unlike hL, this does not catch
            // parser errors.
            switch (A.c())
            {
                case 0:
                case 1:
                    parser.l(A.g());

                    parser.z();

                    bool notMatched = !(parser.H() == 3);

                    if (!notMatched)
                        isTypeThree = true;
                    else
                        isTypeThree = false;

                    break;
                case 2:
                case 3:
                case 4:
                    notMatched = !(seo.n(A.p()) == 3);

                    if (!notMatched)
                        isTypeThree = true;
                    else
                        isTypeThree = false;

                    break;
                default:
                    isTypeThree = false;
                    break;
            }

            bool skip = !isTypeThree;

            if (!skip)
            {
                // For type 3, an A101 block with B1 to B6 is written only when ckl.A() or ckl.c()
                // is non-empty.
                skip = ((NK)this).s(this.ckl.A()) <= 0 && !(((NK)this).s(this.ckl.c()) > 0);

                if (!skip)
                {
                    request.U('<');

                    request.W("A101");

                    request.U('>');

                    seq.R(request, "B1", this.ckl.A());

                    seq.R(request, "B2", this.ckl.c());

                    seq.R(request, "B3", this.ckl.B());

                    seq.R(request, "B4", this.ckl.Q());

                    seq.R(request, "B5", this.ckl.k());

                    seq.R(request, "B6", this.ckl.t());

                    request.W("</");

                    request.W("A101");

                    request.U('>');
                }
            }
            else
            {
                // Other cards get A61 to A63 only when ckl.s() or ckl.p() is non-empty.
                skip = ((NK)this).s(this.ckl.s()) <= 0 && !(((NK)this).s(this.ckl.p()) > 0);

                if (!skip)
                {
                    Nq mode = new Nq();

                    // A62 is "2" when ckl.y() is true. Otherwise it is "0" when ckl.s() is empty
                    // and "1" when it is not. Example: y() false, s() empty and p() "X" give A61
                    // empty, A62 "0" and A63 "X".
                    skip = !this.ckl.y();

                    if (!skip)
                    {
                        mode.i("2");
                    }
                    else
                    {
                        skip = !(((NK)this).s(this.ckl.s()) == 0);

                        if (!skip)
                        {
                            mode.i("0");
                        }
                        else
                        {
                            mode.i("1");
                        }
                    }

                    seq.R(request, "A61", this.ckl.s());

                    seq.R(request, "A62", mode.H());

                    seq.R(request, "A63", this.ckl.p());
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the seo type of a card. It parses g() when card.A() is false and uses seo.n on
        /// p() when it is true. This selector differs from the A.c() test used by ha. Any Nl gives
        /// 0, so 0 also stands for a failed parse.
        /// </summary>
        protected internal int hL(sep card)
        {
            int result = 0;

            try
            {
                if (!card.A())
                {
                    seo parser = new seo();

                    parser.l(card.g());

                    parser.z();

                    result = parser.H();
                }
                else
                {
                    result = seo.n(card.p());
                }
            }
            catch (Nl)
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Hook called by v between A19 and A67; the default adds nothing and returns 0.
        /// </summary>
        public virtual int LC(Nq request)
        {
            return 0;
        }

        /// <summary>
        /// R returning 0 counts as a match. "B", "D", "R" and "S" give 1 to 4, and any other code
        /// gives 0.
        /// </summary>
        protected internal int hJ(string code)
        {
            int result = 0;

            bool skip = !(R(code, "B") == 0);

            if (!skip)
            {
                result = 1;
            }
            else
            {
                skip = !(R(code, "D") == 0);

                if (!skip)
                {
                    result = 2;
                }
                else
                {
                    skip = !(R(code, "R") == 0);

                    if (!skip)
                    {
                        result = 3;
                    }
                    else
                    {
                        skip = !(R(code, "S") == 0);

                        if (!skip)
                        {
                            result = 4;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Replaces output's content rather than appending to it. Output becomes the sef.HT text
        /// for A.f(), then "1" or "0" depending on whether that text equals "1", then the value
        /// formatted by ckj.h with 4, a space and 2. Returns 0.
        /// </summary>
        protected internal int B(Nq output, string value)
        {
            output.i(sef.HT(A.f()));

            rM buffer;

            bool skip = !(R(output.H(), "1") == 0);

            if (!skip)
                output.W("1");
            else
                output.W("0");

            // The caller's value is kept only when A.f() is 1; otherwise an empty string is
            // formatted in its place.
            skip = A.f() == 1;

            if (!skip)
                value = "";

            buffer = new rM();

            ckj.h(buffer, value, 4, ' ', 2);

            output.W(buffer.V());

            return 0;
        }

        /// <summary>
        /// Normalizes a surcharge into nine characters. target is cleared first, so an empty amount
        /// leaves it empty and returns 0. Nine-character input is stored as given when k(amount,
        /// "D", 1) or k(amount, "C", 1) returns 0. Shorter input must pass ckj.m and gets "D" plus
        /// zero padding. Example: "150" becomes "D" + "00000" + "150" = "D00000150".
        /// </summary>
        private int FormatSurcharge(Nq target, string amount)
        {
            int result = 0;

            target.u();
            int index;

            bool skip = ((NK)this).s(amount) <= 0;

            if (!skip)
            {
                skip = !(((NK)this).s(amount) == 9);

                if (!skip)
                {
                    // When both k calls return non-zero, nothing is stored and no error is raised,
                    // so target stays empty.
                    skip = k(amount, "D", 1) != 0 && k(amount, "C", 1) != 0;

                    if (!skip)
                    {
                        skip = ((NK)this).s(amount) == 9;

                        if (!skip)
                            throw new Nl(502, "SurchargeAmount must be 9 characters in length. See help for format information.");

                        target.i(amount);
                    }
                }
                else
                {
                    // Input longer than nine characters throws 502; anything shorter is padded
                    // below.
                    skip = ((NK)this).s(amount) >= 9;

                    if (!skip)
                    {
                        target.W("D");

                        // Adds 8 minus the length in zeros, so the digits fill eight places after
                        // the D. For "150" that is five zeros.
                        for (index = 0; skip = index < 8 - ((NK)this).s(amount); index++)
                        {
                            target.W("0");
                        }

                        skip = ckj.m(amount);

                        if (!skip)
                            throw new Nl(502, "Invalid SurchargeAmount format. See help for format information.");

                        target.W(amount);
                    }
                    else
                        throw new Nl(502, "Invalid SurchargeAmount format. See help for format information.");
                }
            }

            return result;
        }

        /// <summary>
        /// 1 gives "D", 2 gives "P", and 0 or any other value gives an empty string.
        /// </summary>
        protected internal string hb(int mode)
        {
            switch (mode)
            {
                case 1:
                    return "D";
                case 2:
                    return "P";
                case 0:
                    break;
            }

            return "";
        }

        /// <summary>
        /// Scans A43[1], A43[2] and so on in the reply until an index is missing. For the first
        /// entry whose B1 matches first and B2 matches second, it appends B5 to output, with a "-"
        /// prefix when B4 is "D". Output is unchanged when nothing matches. Example: A43[2] with B1
        /// "40", B2 "01", B4 "D" and B5 "500" appends "-500".
        /// </summary>
        protected internal int P(Nq output, string first, string second)
        {
            int result = 0;

            // Numbering starts at 1, so an A43[0] element is never read.
            int index = 1;

            Nq path = new Nq();

            path.i("A43");

            path.W("[");

            path.P(index);

            path.W("]");

            // w looks under /SGRSP/, so the loop stops at the first gap in the numbering and never
            // reaches entries after it.
            while (w(path.H()))
            {
                Nq child = new Nq();

                child.i(path.H());

                child.W("/");

                child.W("B1");

                bool skip = !(R(B(child.H()), first) == 0);

                if (!skip)
                {
                    child.i(path.H());

                    child.W("/");

                    child.W("B2");

                    skip = !(R(B(child.H()), second) == 0);

                    if (!skip)
                    {
                        Nq amount = new Nq();

                        child.i(path.H());

                        child.W("/");

                        child.W("B4");

                        skip = !(R(B(child.H()), "D") == 0);

                        if (!skip)
                        {
                            amount.i("-");
                        }

                        child.i(path.H());

                        child.W("/");

                        child.W("B5");

                        amount.W(B(child.H()));

                        output.W(amount.H());

                        // Returns after the first match, so later matching entries are ignored.
                        return result;
                    }
                }

                // The path is rebuilt from scratch for the next index rather than edited in place.
                index++;

                path.i("A43");

                path.W("[");

                path.P(index);

                path.W("]");
            }

            return result;
        }

        /// <summary>
        /// A.c() values 0 to 7 pass. Any other value throws 593 unless a token is stored. Example:
        /// 9 with an empty Uw throws, while 9 with a token passes. Returns 0.
        /// </summary>
        protected internal int NJ()
        {
            int result = 0;

            switch (A.c())
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                    break;
                default:
                    if (((NK)this).s(Nl()) == 0)
                        throw new Nl(593, "Invalid EntryDataSource value specified.  Please see help file for valid values for TSYS.");

                    break;
            }
            return result;
        }

        /// <summary>
        /// True when ckx.E is true for "C", "F" or "M"; the double negation reduces to an or of the
        /// three tests.
        /// </summary>
        protected internal bool Nd()
        {
            return !(!ckx.E("C") && !ckx.E("F")) || ckx.E("M");
        }
    }
}
