/*
 * Keeps request settings shared by ppH and other transaction types: text values in Lt fields, plus
 * integers and flags whose setters enforce ranges by throwing bA. Ly restores every field to its
 * default after the base reset, and R exposes many of them by property name for reading or
 * writing. Requests are built by appending keyed entries and tagged elements to Lt buffers through
 * pcb and the helpers n, IB, IL and d. af copies reply values, read by key through q, into the ppX
 * held in a. A string s counts as unset when ((bU)this).Y(s) is 0.
 */
namespace ibc160Q
{
    internal class ppY : ppU
    {
        /// <summary>
        /// Transaction number. W keeps it at zero or above, and n writes it as A17 when no
        /// retrieval number is given.
        /// </summary>
        protected internal int p;
        /// <summary>
        /// Capture mode, limited to 0–3 by x(int); ppH sends A73 only when it is 3.
        /// </summary>
        protected internal int cbi;
        protected internal bool I;
        protected internal bool B;
        /// <summary>
        /// T holds the card data and w the Level2 values. Ie and If replace these objects by
        /// assignment rather than copying into them.
        /// </summary>
        protected internal pcH T = new pcH();
        protected internal ppd w = new ppd();
        /// <summary>
        /// This L hides the base class's L. S(string), f and x reach the base member explicitly
        /// through base.L.
        /// </summary>
        protected internal Lt L = new Lt();
        protected internal Lt G = new Lt();
        protected internal Lt cbh = new Lt();

        /// <summary>
        /// Receives reply values in af. ppH exposes it through P and resets it in Ly with a.Fs().
        /// </summary>
        protected internal ppX a = new ppX();

        protected internal Lt cbj = new Lt();
        protected internal Lt cbk = new Lt();
        private int fieldA100;
        private int fieldA99;
        /// <summary>
        /// Limited to 0–2 by Z(int); In turns 1 and 2 into the letters sent in A64.
        /// </summary>
        private int goodsIndicator;
        private Lt fieldA66 = new Lt();
        /// <summary>
        /// cbo through Gi back the named properties handled in R. For example, cbo is
        /// AlternateMerchantName, c and M are the DeveloperInfo halves, y is POSCardInputMode, cbv
        /// is SurchargeAmount, cbx is AllowPartialAuths, cby is RequestToken and Gi is Token.
        /// </summary>
        protected internal Lt cbo = new Lt();
        protected internal Lt c = new Lt();
        protected internal Lt M = new Lt();
        protected internal Lt cbp = new Lt();
        protected internal Lt F = new Lt();
        protected internal Lt y = new Lt();
        protected internal Lt H = new Lt();
        protected internal Lt cbq = new Lt();
        protected internal Lt V = new Lt();
        protected internal Lt j = new Lt();
        protected internal Lt K = new Lt();
        protected internal Lt cbr = new Lt();
        protected internal Lt cbs = new Lt();
        protected internal Lt cbt = new Lt();
        protected internal Lt Q = new Lt();
        protected internal Lt A = new Lt();
        protected internal Lt cbu = new Lt();
        protected internal Lt cbv = new Lt();
        protected internal bool cbx;
        protected internal Lt cbw = new Lt();
        protected internal Lt z = new Lt();
        protected internal Lt GL = new Lt();
        protected internal Lt GG = new Lt();
        protected internal Lt GP = new Lt();
        protected internal bool cby;
        protected internal bool cbz;
        protected internal Lt Gr = new Lt();
        protected internal Lt Gx = new Lt();
        private Lt tsysEtb = new Lt();
        protected internal Lt Gi = new Lt();
        protected internal Lt Gc = new Lt();

        public ppY(object aa, object ab)
            : base(aa, ab)
        {
        }

        public string J() => L.U();

        public string t() => G.U();

        public string P() => cbh.U();

        public int l() => p;

        public int n() => cbi;

        public bool o() => I;

        public string q() => cbj.U();

        public bool x() => B;

        public string Y() => cbk.U();

        public int r() => fieldA100;

        public int i() => fieldA99;

        public int Z() => goodsIndicator;

        public string tJ() => fieldA66.U();

        public string tt() => cbo.U();

        public string tP() => c.U();

        public string tu() => M.U();

        public string tw() => cbp.U();

        public string tE() => F.U();

        public string tH() => y.U();

        public string tl() => H.U();

        public string tf() => cbq.U();

        public string tM() => V.U();

        public string tB() => j.U();

        public string ts() => K.U();

        public string tD() => cbr.U();

        public string tc() => cbs.U();

        public string tn() => cbt.U();

        public string to() => Q.U();

        public string tV() => A.U();

        public string tg() => cbu.U();

        public string tq() => cbv.U();

        public string tx() => cbw.U();

        public bool ta() => cbx;

        public string tY() => z.U();

        public string tk() => GL.U();

        public string tr() => GG.U();

        public string ti() => GP.U();

        public string tZ() => Gr.U();

        public string PJ() => Gx.U();

        public string Pt() => tsysEtb.U();

        public bool PP() => cby;

        public string Pu() => Gi.U();

        public pcH Pw() => T;

        public ppd PE() => w;

        public ppX PH() => a;

        public int Y(string value) => L.m(value);

        public int e(string value) => G.m(value);

        public int m(string value) => cbh.m(value);

        /// <summary>
        /// Zero is allowed and is what Ly sets; only negative values raise 502.
        /// </summary>
        public int W(int value)
        {
            if (value < 0)
            {
                throw new bA(502, "TransactionNumber cannot be less than zero.");
            }
            p = value;
            return 0;
        }

        public int x(int value)
        {
            // Accepts 0 to 3. For example, 4 or -1 raises 503 and leaves cbi unchanged.
            if (value < 0 || value >= 4)
            {
                throw new bA(503, "Invalid CaptureMode.");
            }
            cbi = value;
            return 0;
        }

        public int n(bool value)
        {
            I = value;
            return 0;
        }

        public int t(string value) => cbj.m(value);

        public int U(bool value)
        {
            B = value;
            return 0;
        }

        /// <summary>
        /// Stores the value through base.L.F with 25 as its last argument, instead of a plain m
        /// like the other text setters.
        /// </summary>
        public int S(string value) => base.L.F(cbk, value, 25);

        public int C(int value)
        {
            fieldA100 = value;
            return 0;
        }

        public int h(int value)
        {
            fieldA99 = value;
            return 0;
        }

        public int Z(int value)
        {
            // Only 0, 1 and 2 are stored; any other value raises 503 and keeps the old indicator.
            switch (value)
            {
                case 0:
                case 1:
                case 2:
                    goodsIndicator = value;
                    return 0;
                default:
                    throw new bA(503, "Invalid GoodsIndicator.");
            }
        }

        public int pY(string value) => fieldA66.m(value);

        public int pp(string value) => cbo.m(value);

        public int pI(string value) => c.m(value);

        public int pj(string value) => M.m(value);

        public int pe(string value) => cbp.m(value);

        public int pf(string value) => F.m(value);

        public int pm(string value) => y.m(value);

        public int pL(string value) => H.m(value);

        public int pB(string value) => cbq.m(value);

        public int pW(string value) => V.m(value);

        public int px(string value) => j.m(value);

        public int pn(string value) => K.m(value);

        public int pQ(string value) => cbr.m(value);

        public int pV(string value) => cbs.m(value);

        public int pg(string value) => cbt.m(value);

        public int pO(string value) => Q.m(value);

        public int pt(string value) => A.m(value);

        public int pa(string value) => cbu.m(value);

        /// <summary>
        /// Passes through x(Lt, string), which rewrites the value into its 9-character form before
        /// it lands in cbv.
        /// </summary>
        public int pD(string value) => x(cbv, value);

        public int pU(string value) => cbw.m(value);

        public int pS(bool value)
        {
            cbx = value;
            return 0;
        }

        public int pC(string value) => z.m(value);

        public int pk(string value) => GL.m(value);

        public int ph(string value) => GG.m(value);

        public int pR(string value) => GP.m(value);

        public int pZ(string value) => Gr.m(value);

        public int IY(string value) => Gx.m(value);

        public int Ip(string value) => tsysEtb.m(value);

        public int II(bool value)
        {
            cby = value;
            return 0;
        }

        public int Ij(string value) => Gi.m(value);

        public void Ie(pcH value)
        {
            T = value;
        }

        public void If(ppd value)
        {
            w = value;
        }

        /// <summary>
        /// Splits the value with pUn.n into two parts stored in c and M. When the split fails, 502
        /// is thrown before either field changes.
        /// </summary>
        public void Im(string value)
        {
            var first = new Lt();
            var second = new Lt();
            if (!pUn.n(value, first, second))
            {
                throw new bA(502, "Invalid DeveloperInfo.");
            }

            pI(first.U());
            pj(second.U());

        }

        public override void Ly()
        {
            // Every default below passes its setter's checks, so W, x and Z cannot throw during a
            // reset, and pD("") just clears cbv.
            base.Ly();
            Y("");
            e("");
            m("");
            W(0);
            x(0);
            t("");
            U(false);
            S("");
            C(0);
            h(0);
            Z(0);
            pY("");
            pp("");
            // c and M get fixed non-empty defaults, which a DeveloperInfo write through Im
            // replaces.
            pI("002850");
            pj("H001");
            pe("");
            pf("");
            pm("");
            pL("");
            pB("");
            pW("");
            px("");
            pn("");
            pQ("");
            pV("");
            pg("");
            pO("");
            pt("");
            // RequestedACI defaults to "Y" rather than empty.
            pa("Y");
            pD("");
            T.kk();
            pU("");
            pS(false);
            pC("");
            pk("");
            ph("");
            pR("");
            Gr.h();
            Gx.h();
            tsysEtb.h();
            cby = false;
            Gi.h();
            cbz = false;
            I = false;
        }

        protected internal override string R(bY property)
        {
            // Each known name follows one pattern. When property.A() is true, the current value is
            // returned; otherwise the value is stored and "" is returned. Flags read back as
            // "True" or "False" and are written from property.I(). Names not matched here go to
            // base.R.
            if (property.o("AlternateMerchantName"))
            {
                if (property.A())
                {
                    return tt();
                }
                pp(property.x());
                return "";
            }
            // DeveloperInfo is handled only for writes; a read falls through to base.R.
            if (property.o("DeveloperInfo") && !property.A())
            {
                Im(property.x());
                return "";
            }
            if (property.o("POSCardholderPresent"))
            {
                if (property.A())
                {
                    return tw();
                }
                pe(property.x());
                return "";
            }
            if (property.o("POSCardPresent"))
            {
                if (property.A())
                {
                    return tE();
                }
                pf(property.x());
                return "";
            }
            if (property.o("POSCardInputMode"))
            {
                if (property.A())
                {
                    return tH();
                }
                pm(property.x());
                return "";
            }
            if (property.o("POSCardholderAuthMethod"))
            {
                if (property.A())
                {
                    return tl();
                }
                pL(property.x());
                return "";
            }
            if (property.o("POSAuthEntity"))
            {
                if (property.A())
                {
                    return tf();
                }
                pB(property.x());
                return "";
            }
            if (property.o("POSCardInputCapability"))
            {
                if (property.A())
                {
                    return tM();
                }
                pW(property.x());
                return "";
            }
            if (property.o("POSCardholderAuthCapability"))
            {
                if (property.A())
                {
                    return tB();
                }
                px(property.x());
                return "";
            }
            if (property.o("POSCardCaptureCapability"))
            {
                if (property.A())
                {
                    return ts();
                }
                pn(property.x());
                return "";
            }
            if (property.o("POSOperatingEnvironment"))
            {
                if (property.A())
                {
                    return tD();
                }
                pQ(property.x());
                return "";
            }
            if (property.o("POSCardOutputCapability"))
            {
                if (property.A())
                {
                    return tc();
                }
                pV(property.x());
                return "";
            }
            if (property.o("POSTerminalOutputCapability"))
            {
                if (property.A())
                {
                    return tn();
                }
                pg(property.x());
                return "";
            }
            if (property.o("POSPINCaptureCapability"))
            {
                if (property.A())
                {
                    return to();
                }
                pO(property.x());
                return "";
            }
            if (property.o("POSChipConditionCode"))
            {
                if (property.A())
                {
                    return tV();
                }
                pt(property.x());
                return "";
            }
            if (property.o("RequestedACI"))
            {
                if (property.A())
                {
                    return tg();
                }
                pa(property.x());
                return "";
            }
            if (property.o("SurchargeAmount"))
            {
                if (property.A())
                {
                    return tq();
                }
                pD(property.x());
                return "";
            }
            if (property.o("EMVData"))
            {
                if (property.A())
                {
                    return tx();
                }
                pU(property.x());
                return "";
            }
            if (property.o("AllowPartialAuths"))
            {
                if (property.A())
                {
                    return cbx ? "True" : "False";
                }
                pS(property.I());
                return "";
            }
            if (property.o("AuthorizationIndicator"))
            {
                if (property.A())
                {
                    return tY();
                }
                pC(property.x());
                return "";
            }
            if (property.o("DomainServer"))
            {
                if (property.A())
                {
                    return tk();
                }
                pk(property.x());
                return "";
            }
            if (property.o("MobileDeviceType"))
            {
                if (property.A())
                {
                    return tr();
                }
                ph(property.x());
                return "";
            }
            if (property.o("ResponseEMVData"))
            {
                if (property.A())
                {
                    return ti();
                }
                pR(property.x());
                return "";
            }
            if (property.o("TsysETB"))
            {
                if (property.A())
                {
                    return "" + Pt();
                }
                // TsysETB is written from property.f(), not property.x() like the other text
                // properties.
                Ip(property.f());
                return "";
            }
            if (property.o("RequestToken"))
            {
                if (property.A())
                {
                    return PP() ? "True" : "False";
                }
                II(property.I());
                return "";
            }
            if (property.o("Token"))
            {
                if (property.A())
                {
                    return Pu();
                }
                Ij(property.x());
                return "";
            }
            return base.R(property);
        }

        protected internal override int af()
        {
            int intVal = 0;
            // Each reply value is read by key with q and stored on a. A80 and A91 pass through
            // bU.x first, and A87 passes through Ix, which yields a number from 0 to 4.
            a.x(q("A83"));
            a.o(q("A85"));
            a.P(((bU)this).x(q("A80")));
            a.d(q("A81"));
            a.A(q("A82"));
            a.i(q("A84"));
            a.K(q("A86"));
            a.e(Ix(q("A87")));
            a.U(q("A88"));
            a.n(((bU)this).x(q("A91")));
            a.r(q("A93"));
            a.S(q("A95"));
            a.F(q("A97"));
            a.GL(q("A17"));
            a.G(q("A15"));
            // The A79 reply replaces the Token value in Gi, so a later n call sends it back as A79
            // with A32 set to "1".
            Ij(q("A79"));
            a.GP(q("A96"));
            // A111 goes straight into GP, the ResponseEMVData value, while A96 goes to a.GP.
            GP.m(q("A111"));
            var buffer = new Lt();
            // ak appends to an empty buffer, so a.GG gets only what ak found, or "" when no A43
            // entry matches.
            ak(buffer);
            a.GG(buffer.U());
            return intVal;
        }

        /// <summary>
        /// Overridable. The default appends the signed B5 of the A43 entry whose B1 is "40" and B2
        /// is "01", using d.
        /// </summary>
        protected internal virtual int ak(Lt buffer)
        {
            int intVal = 0;
            d(buffer, "40", "01");
            return intVal;
        }

        /// <summary>
        /// Writes the fields shared by requests with A10 "103". A14 is "RPT" only when B is set,
        /// and a set retrieval number is sent as A86 in place of the A17 transaction number. aN
        /// runs between A19 and A67 so subclasses can insert entries there. A token in Gi is sent
        /// as A79 with A32 "1"; without one, A79 holds "TKR" when RequestToken is on, and is empty
        /// otherwise.
        /// </summary>
        protected internal int n(Lt request, string retrievalNumber, string amount)
        {
            const int intVal = 0;
            pcb.p(request, "A1", base.t());
            pcb.p(request, "A3", base.J());
            pcb.p(request, "A10", "103");
            pcb.p(request, "A14", x() ? "RPT" : "");
            pcb.p(request, "A15", amount);
            if (((bU)this).Y(retrievalNumber) == 0)
            {
                pcb.f(request, "A17", l());
            }
            else
            {
                pcb.p(request, "A86", retrievalNumber);
            }
            if (((bU)this).Y(Pu()) > 0)
            {
                pcb.p(request, "A32", "1");
            }
            pcb.p(request, "A18", e());
            pcb.p(request, "A19", G());
            aN(request);
            pcb.p(request, "A67", Y());
            if (((bU)this).Y(Pu()) > 0)
            {
                pcb.p(request, "A79", Pu());
            }
            else
            {
                pcb.p(request, "A79", PP() ? "TKR" : "");
            }
            return intVal;
        }

        protected internal int IL(Lt buffer)
        {
            int intVal = 0;
            // Returns without writing when L.W() and G.W() are both 0. Otherwise it wraps t() as
            // B1 and J() as B2 in an A30 element.
            if (L.W() == 0 && G.W() == 0)
            {
                return 0;
            }
            buffer.R('<');
            buffer.Q("A30");
            buffer.R('>');
            pcb.p(buffer, "B1", t());
            pcb.p(buffer, "B2", J());
            buffer.Q("</");
            buffer.Q("A30");
            buffer.R('>');
            return intVal;
        }

        protected internal int IB(Lt buffer)
        {
            int intVal = 0;
            var card = new pcA();
            bool isType3Card;
            // The card kind is found differently for each T.b() value. For 0 and 1, a pcA is built
            // from T.G() and asked for DO(). For 2 to 4, the static pcA.F is applied to T.F(). Any
            // other value counts as not kind 3. A bA from pcA is not caught here, unlike in IW.
            switch (T.b())
            {
                case 0:
                case 1:
                    card.W(T.G());
                    card.Dy();
                    isType3Card = card.DO() == 3;
                    break;
                case 2:
                case 3:
                case 4:
                    isType3Card = pcA.F(T.F()) == 3;
                    break;
                default:
                    isType3Card = false;
                    break;
            }

            if (isType3Card)
            {
                // Kind 3 sends the six w values inside an A101 element, and only when w.n or w.o
                // is set; w.x and w.q are ignored on this path.
                if (((bU)this).Y(w.n()) > 0 || ((bU)this).Y(w.o()) > 0)
                {
                    buffer.R('<');
                    buffer.Q("A101");
                    buffer.R('>');
                    pcb.p(buffer, "B1", w.n());
                    pcb.p(buffer, "B2", w.o());
                    pcb.p(buffer, "B3", w.J());
                    pcb.p(buffer, "B4", w.t());
                    pcb.p(buffer, "B5", w.P());
                    pcb.p(buffer, "B6", w.l());
                    buffer.Q("</");
                    buffer.Q("A101");
                    buffer.R('>');
                }
            }
            else if (((bU)this).Y(w.x()) > 0 || ((bU)this).Y(w.q()) > 0)
            {
                // A62 is derived: "2" when w.Y() is true, otherwise "0" when w.x is unset and "1"
                // when it is set. For example, with w.x unset, w.q set and w.Y() false, the result
                // is A61 empty, A62 "0" and A63 taken from w.q.
                var indicator = new Lt();
                if (w.Y())
                {
                    indicator.m("2");
                }
                else if (((bU)this).Y(w.x()) == 0)
                {
                    indicator.m("0");
                }
                else
                {
                    indicator.m("1");
                }
                pcb.p(buffer, "A61", w.x());
                pcb.p(buffer, "A62", indicator.U());
                pcb.p(buffer, "A63", w.q());
            }
            return intVal;
        }

        /// <summary>
        /// Returns the card kind for source. When source.C() is false it uses DO() on a pcA built
        /// from source.G(); when true it uses pcA.F(source.F()). Any bA raised along the way yields
        /// 0.
        /// </summary>
        protected internal int IW(pcH source)
        {
            int intVal = 0;
            try
            {
                if (!source.C())
                {
                    var card = new pcA();
                    card.W(source.G());
                    card.Dy();
                    intVal = card.DO();
                }
                else
                {
                    intVal = pcA.F(source.F());
                }
            }
            catch (bA)
            {
                intVal = 0;
            }
            return intVal;
        }

        /// <summary>
        /// Hook called by n after A19. The default adds nothing and returns 0.
        /// </summary>
        public virtual int aN(Lt buffer)
        {
            return 0;
        }

        /// <summary>
        /// Tests the code against "B", "D", "R" and "S" in that order, treating t(code, letter) ==
        /// 0 as a match. It gives 1 to 4 for the first hit and 0 when none matches.
        /// </summary>
        protected internal int Ix(string code)
        {
            int intVal = 0;
            switch (t(code, "B"))
            {
                case 0:
                    intVal = 1;
                    break;
                default:
                    switch (t(code, "D"))
                    {
                        case 0:
                            intVal = 2;
                            break;
                        default:
                            switch (t(code, "R"))
                            {
                                case 0:
                                    intVal = 3;
                                    break;
                                default:
                                    if (t(code, ("S")) == 0)
                                    {
                                        intVal = 4;
                                    }
                                    break;
                            }
                            break;
                    }
                    break;
            }
            return intVal;
        }


        /// <summary>
        /// Sets the buffer to the CVV presence digit mapped from T.o(), then appends a one-character
        /// flag ("1" only when that digit is "1", "0" otherwise) and a 4-wide padded code. The code
        /// is blanked unless T.o() is 1, so other modes still emit four pad characters.
        /// </summary>
        protected internal int f(Lt buffer, string code)
        {
            buffer.m(pcc.Na(T.o()));
            if (t(buffer.U(), "1") == 0)
            {
                buffer.Q("1");
            }
            else
            {
                buffer.Q("0");
            }
            if (T.o() != 1)
            {
                code = "";
            }
            var padded = new mq();
            base.L.I(padded, code, 4, ' ', 2);
            buffer.Q(padded.F());
            return 0;
        }

        /// <summary>
        /// Normalises a surcharge into target, which is cleared first so an unset amount leaves it
        /// empty. A 9-character value is kept only when A(amount, "D", 1) or A(amount, "C", 1)
        /// returns 0; otherwise it is left out without an error. A shorter value gets "D" plus
        /// zeros up to eight digits, so "150" becomes "D" + "00000" + "150" = "D00000150". Longer
        /// values raise 502.
        /// </summary>
        private int x(Lt target, string amount)
        {
            var num = 0;
            target.h();
            if (((bU)this).Y(amount) > 0)
            {
                if (((bU)this).Y(amount) == 9)
                {
                    if (A(amount, "D", 1) == 0 || A(amount, "C", 1) == 0)
                    {
                        if (((bU)this).Y(amount) != 9)
                        {
                            throw new bA(502,
                                "SurchargeAmount must be 9 characters in length. See help for format information.");
                        }
                        target.m(amount);
                    }
                }
                else if (((bU)this).Y(amount) < 9)
                {
                    target.Q("D");
                    for (var i = 0; i < 8 - ((bU)this).Y(amount); i++)
                    {
                        target.Q("0");
                    }
                    // This check runs after the prefix and zeros are written, so on a 502 the
                    // target still holds that partial text.
                    if (!base.L.G(amount))
                    {
                        throw new bA(502, 
                            "Invalid SurchargeAmount format. See help for format information.");
                    }
                    target.Q(amount);
                }
                else
                {
                    throw new bA(502, "Invalid SurchargeAmount format. See help for format information.");
                }
            }
            return num;
        }

        /// <summary>
        /// Maps the goods indicator: 1 to "D", 2 to "P", and anything else, including 0, to "".
        /// </summary>
        protected internal string In(int value)
        {
            switch (value)
            {
                case 1:
                    return "D";
                case 2:
                    return "P";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Scans A43[1], A43[2] and onward while K accepts the path, reading B1 and B2 of each
        /// entry through q. The first entry matching both keys appends to buffer: "-" when t
        /// matches its B4 to "D", then its B5 value. For B4 "D" and B5 "500", that appends "-500".
        /// Later entries are not checked, and with no match the buffer is left unchanged.
        /// </summary>
        protected internal int d(Lt buffer, string firstKey, string secondKey)
        {
            const int intVal = 0;
            var index = 1;
            var path = new Lt();
            path.m(("A43"));
            path.Q("[");
            path.C(index);
            path.Q("]");
            while (K(path.U()))
            {
                var node = new Lt();
                node.m(path.U());
                node.Q("/");
                node.Q("B1");
                if (t(q(node.U()), firstKey) == 0)
                {
                    node.m(path.U());
                    node.Q("/");
                    node.Q("B2");
                    if (t(q(node.U()), secondKey) == 0)
                    {
                        var result = new Lt();
                        node.m(path.U());
                        node.Q("/");
                        node.Q("B4");
                        if (t(q(node.U()), ("D")) == 0)
                        {
                            result.m("-");
                        }
                        node.m(path.U());
                        node.Q("/");
                        node.Q("B5");
                        result.Q(q(node.U()));
                        buffer.Q(result.U());
                        return intVal;
                    }
                }
                index++;
                path.m(("A43"));
                path.Q("[");
                path.C(index);
                path.Q("]");
            }
            return intVal;
        }

        protected internal int Pl()
        {
            var intVal = 0;
            // T.b() values 0 to 7 pass. Any other value raises 593 unless a token is set in Gi, so
            // token requests skip this entry source check.
            switch (T.b())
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
                    if (((bU)this).Y(Pu()) == 0)
                    {
                        throw new bA(593, "Invalid EntryDataSource value specified.  Please see help file for valid values for TSYS.");
                    }
                    break;
            }
            return intVal;
        }

        /// <summary>
        /// True when y, the POSCardInputMode value, gives o true for "C", "F" or "M".
        /// </summary>
        protected internal bool Pf() => y.o("C") || y.o("F") || y.o("M");
    }
}
