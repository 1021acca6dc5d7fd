/*
 * Holds the settings of a card authorization request as BitPad, integer and boolean fields. Each
 * field has a getter and a setter, and many of their names overlap with inherited members or with
 * accessors of other fields that mean something else. z() restores the defaults after WFy has
 * reset its own state. j() lets callers read or write most values by setting name and passes
 * unknown names on to WFy. The helpers g(), di(), dd() and T() append shared fields, card-type
 * dependent blocks and reply amounts to request BitPads. After WFy.M sends a request it calls the
 * cy() override here, which copies values from the parsed reply into response, the token field and
 * the reply EMV field.
 */
namespace calvirix
{
#pragma warning disable CL4040
    internal class WFW : WFy
#pragma warning restore CL4040
    {
        /// <summary>
        /// Card object read by dd, dg, ie and the request builders: g() gives the entry data
        /// source, and p() and C() give the two card values that CreditCard classifies. z() resets
        /// it through x(), and iR(Wby) replaces it.
        /// </summary>
        protected internal Wby t = new Wby();

        public WFW(object owner, object context) : base(owner, context) { }

        /// <summary>
        /// Source of the A101 block (B1 to B6) or of the A61 to A63 fields; dd chooses between them
        /// by card type.
        /// </summary>
        protected internal WFa dxm = new WFa();

        protected internal BitPad dxn = new BitPad();

        protected internal BitPad b = new BitPad();

        protected internal BitPad dxo = new BitPad();

        /// <summary>
        /// Transaction number. g(int) rejects negatives with code 502 and WFn.Y refuses zero, so a
        /// request that checks the card needs a positive value.
        /// </summary>
        protected internal int dxp;

        /// <summary>
        /// Capture mode, kept in 0 to 3 by L(int). Note that L() returns the amount text in dxo,
        /// not this value.
        /// </summary>
        protected internal int dxq;

        /// <summary>
        /// Read by Q() and set by Y(bool). WFW.z clears it, but WFn.z then sets it to true through
        /// base.Y(true).
        /// </summary>
        protected internal bool flag;

        protected internal BitPad dxr = new BitPad();

        /// <summary>
        /// When true, g() writes "RPT" into A14; otherwise A14 is written with an empty value.
        /// </summary>
        protected internal bool dxs;

        /// <summary>
        /// Text returned by u() and written to A67. Its setter k(string) goes through dyo.m with
        /// the argument 25 rather than a plain BitPad copy.
        /// </summary>
        protected internal BitPad dxt = new BitPad();

        private int auxiliaryNumber1;

        private int auxiliaryNumber2;

        /// <summary>
        /// Restricted to 0, 1 or 2 by s(int); any other value raises error 503 and leaves the field
        /// unchanged.
        /// </summary>
        private int goodsIndicator;

        /// <summary>
        /// Reply object filled field by field in cy() after each send.
        /// </summary>
        protected internal Wns response = new Wns();

        /// <summary>
        /// AllowPartialAuths flag. WFn.n sends A46 "A" when it is set and the card type from dg is
        /// neither 5 nor 6.
        /// </summary>
        protected internal bool S;

        private BitPad auxiliaryText = new BitPad();
        /// <summary>
        /// Text of the AlternateMerchantName setting, read and written only through j().
        /// </summary>
        protected internal BitPad A = new BitPad();

        /// <summary>
        /// First part of DeveloperInfo as split by dM. z() gives it a non-empty default, and WFn
        /// sends it as A41.
        /// </summary>
        protected internal BitPad c = new BitPad();

        /// <summary>
        /// Second part of DeveloperInfo from dM, also defaulted in z(); WFn sends it as A42.
        /// </summary>
        protected internal BitPad dxx = new BitPad();

        /// <summary>
        /// This field and the twelve after it up to dyh (skipping the non-POS fields) hold the POS
        /// settings named in j(). WFn.V writes them as B1 to B13 of the A21 block and substitutes
        /// defaults for empty ones.
        /// </summary>
        protected internal BitPad m = new BitPad();

        protected internal BitPad dxy = new BitPad();

        /// <summary>
        /// Besides filling B3 of A21, this POSCardInputMode text decides through iR() whether EMV
        /// data is sent in A111.
        /// </summary>
        protected internal BitPad v = new BitPad();

        protected internal BitPad dxz = new BitPad();

        protected internal BitPad dya = new BitPad();

        protected internal BitPad dyb = new BitPad();

        protected internal BitPad dyc = new BitPad();

        protected internal BitPad dyd = new BitPad();

        protected internal BitPad X = new BitPad();

        protected internal BitPad dye = new BitPad();

        protected internal BitPad dyf = new BitPad();

        protected internal BitPad dyg = new BitPad();

        protected internal BitPad dyh = new BitPad();

        protected internal BitPad dyi = new BitPad();

        /// <summary>
        /// Surcharge amount. It is stored only in the normalized form produced by o(BitPad,
        /// string), never as raw input.
        /// </summary>
        protected internal BitPad U = new BitPad();

        /// <summary>
        /// EMV data; the request builders send it in A111 only when iR() is true.
        /// </summary>
        protected internal BitPad emvData = new BitPad();

        /// <summary>
        /// RequestToken flag. When no token is held, g() writes "TKR" into A79 if this flag is set.
        /// </summary>
        protected internal bool dyk;

        /// <summary>
        /// AuthorizationIndicator; WFn.n sends it as A130 only when it is non-empty and the card
        /// type is 2.
        /// </summary>
        protected internal BitPad dyj = new BitPad();

        /// <summary>
        /// DomainServer text. Together with bb it forms the A115 block that WFn.n adds for card
        /// type 2.
        /// </summary>
        protected internal BitPad bn = new BitPad();

        protected internal BitPad bb = new BitPad();

        /// <summary>
        /// ResponseEMVData, overwritten by cy() from reply field A111 after each send.
        /// </summary>
        protected internal BitPad bo = new BitPad();

        protected internal BitPad bj = new BitPad();

        protected internal BitPad bE = new BitPad();

        /// <summary>
        /// Value of the ETB setting in j(), read by the parameterless iC(); iC(string) writes dyi
        /// instead. When it is non-empty, WFn.E puts the card text in A108 behind an A106 block
        /// instead of in A24.
        /// </summary>
        private BitPad tsysEtb = new BitPad();

        /// <summary>
        /// Token. cy() stores reply field A79 here, and g() then sends it back in A79 with A32 set
        /// to "1".
        /// </summary>
        protected internal BitPad bA = new BitPad();

        protected internal bool dyl;

        protected internal BitPad bc = new BitPad();
        /// <summary>
        /// Each parameterless accessor from here returns its BitPad's text through o() or the plain
        /// field. Several share a name with a setter of a different field, e.g. ii() reads bA while
        /// ii(string) writes dxz, and iL() returns response while iL(string) writes dyf.
        /// </summary>
        public string C()
        {
            return dxn.o();
        }

        public string i()
        {
            return this.b.o();
        }

        public string L()
        {
            return this.dxo.o();
        }

        public int R()
        {
            return this.dxp;
        }

        public int w()
        {
            return this.dxq;
        }

        public bool Q()
        {
            return this.flag;
        }

        public string h()
        {
            return this.dxr.o();
        }

        public bool o()
        {
            return this.dxs;
        }

        public string u()
        {
            return this.dxt.o();
        }

        public int p()
        {
            return this.auxiliaryNumber1;
        }

        public int g()
        {
            return this.auxiliaryNumber2;
        }

        public int Y()
        {
            return this.goodsIndicator;
        }

        public string n()
        {
            return this.auxiliaryText.o();
        }

        public string jC()
        {
            return this.A.o();
        }

        public string jj()
        {
            return this.c.o();
        }

        public string ji()
        {
            return this.dxx.o();
        }

        public string jm()
        {
            return this.m.o();
        }

        public string jX()
        {
            return this.dxy.o();
        }

        public string jL()
        {
            return this.v.o();
        }

        public string je()
        {
            return this.dxz.o();
        }

        public string jR()
        {
            return this.dya.o();
        }

        public string jw()
        {
            return this.dyb.o();
        }

        public string jQ()
        {
            return this.dyc.o();
        }

        public string jh()
        {
            return this.dyd.o();
        }

        public string jK()
        {
            return this.X.o();
        }

        public string jt()
        {
            return this.dye.o();
        }

        public string jo()
        {
            return this.dyf.o();
        }

        public string ju()
        {
            return this.dyg.o();
        }

        public string jp()
        {
            return this.dyh.o();
        }

        public string jg()
        {
            return this.dyi.o();
        }

        public string jY()
        {
            return this.U.o();
        }

        public string jD()
        {
            return this.emvData.o();
        }

        public bool jn()
        {
            return this.S;
        }

        public string jv()
        {
            return this.dyj.o();
        }

        public string jb()
        {
            return this.bn.o();
        }

        public string jf()
        {
            return this.bb.o();
        }

        public string jS()
        {
            return this.bo.o();
        }

        public string ja()
        {
            return this.bj.o();
        }

        public string jz()
        {
            return this.bE.o();
        }

        public string iC()
        {
            return this.tsysEtb.o();
        }

        public bool ij()
        {
            return this.dyk;
        }

        public string ii()
        {
            return this.bA.o();
        }

        public Wby im()
        {
            return this.t;
        }

        public WFa iX()
        {
            return this.dxm;
        }

        public Wns iL()
        {
            return this.response;
        }
        /// <summary>
        /// Text setters return whatever BitPad.k reports. The value setters below return 0 once any
        /// range check has passed.
        /// </summary>
        public int M(string value)
        {
            return dxn.k(value);
        }

        public int i(string value)
        {
            return this.b.k(value);
        }

        public int d(string value)
        {
            return this.dxo.k(value);
        }

        /// <summary>
        /// A negative number raises error 502 before the assignment, so a failed call keeps the
        /// previous transaction number.
        /// </summary>
        public int g(int value)
        {
            if (value < 0)
            {
                throw (new ru(502, "TransactionNumber cannot be less than zero."));
            }
            dxp = value;
            return (0);
        }

        /// <summary>
        /// Accepts 0 to 3; for example, 4 raises 503 and dxq keeps its old value.
        /// </summary>
        public int L(int value)
        {
            if (value < 0 || value >= 4)
            {
                throw (new ru(503, "Invalid CaptureMode."));
            }
            dxq = value;
            return (0);
        }

        public int Y(bool value)
        {
            flag = value;
            return (0);
        }

        public int p(string value)
        {
            return this.dxr.k(value);
        }

        public int C(bool value)
        {
            this.dxs = value;
            return (0);
        }

        /// <summary>
        /// Unlike the other text setters, this one stores through dyo.m with 25 instead of calling
        /// dxt.k.
        /// </summary>
        public int k(string value)
        {
            return (dyo.m(dxt, value, 25));
        }

        public int n(int value)
        {
            this.auxiliaryNumber1 = value;
            return (0);
        }

        public int u(int value)
        {
            this.auxiliaryNumber2 = value;
            return (0);
        }

        public int s(int value)
        {
            if (value < 0 || value > 2)
            {
                throw (new ru(503, "Invalid GoodsIndicator."));
            }
            this.goodsIndicator = value;
            return (0);
        }

        public int h(string value)
        {
            return this.auxiliaryText.k(value);
        }

        public int x(string value)
        {
            return this.A.k(value);
        }

        public int F(string value)
        {
            return this.c.k(value);
        }

        public int E(string value)
        {
            return this.dxx.k(value);
        }

        public int R(string value)
        {
            return this.m.k(value);
        }

        public int Z(string value)
        {
            return this.dxy.k(value);
        }

        public int iM(string value)
        {
            return this.v.k(value);
        }

        public int ii(string value)
        {
            return this.dxz.k(value);
        }

        public int id(string value)
        {
            return this.dya.k(value);
        }

        public int ig(string value)
        {
            return this.dyb.k(value);
        }

        public int it(string value)
        {
            return this.dyc.k(value);
        }

        public int iq(string value)
        {
            return this.dyd.k(value);
        }

        public int ia(string value)
        {
            return this.X.k(value);
        }

        public int ib(string value)
        {
            return this.dye.k(value);
        }

        public int iL(string value)
        {
            return this.dyf.k(value);
        }

        public int iY(string value)
        {
            return this.dyg.k(value);
        }

        public int ip(string value)
        {
            return this.dyh.k(value);
        }

        public int iC(string value)
        {
            return this.dyi.k(value);
        }

        /// <summary>
        /// Surcharge input is normalized by o(BitPad, string), which clears U first; for example,
        /// "125" is stored as "D00000125".
        /// </summary>
        public int ik(string value)
        {
            return (this.o(U, value));
        }

        public int iO(string value)
        {
            return this.emvData.k(value);
        }

        public int @in(bool value)
        {
            this.S = value;
            return (0);
        }

        public int iv(string value)
        {
            return this.dyj.k(value);
        }

        public int iu(string value)
        {
            return this.bn.k(value);
        }

        public int @is(string value)
        {
            return this.bb.k(value);
        }

        public int ih(string value)
        {
            return this.bo.k(value);
        }

        public int ix(string value)
        {
            return this.bj.k(value);
        }

        public int iF(string value)
        {
            return this.bE.k(value);
        }

        public int iW(string value)
        {
            return this.tsysEtb.k(value);
        }

        public int ij(bool value)
        {
            dyk = value;
            return (0);
        }

        public int iE(string value)
        {
            return this.bA.k(value);
        }

        public void iR(Wby value)
        {
            this.t = value;
        }

        public void iZ(WFa value)
        {
            this.dxm = value;
        }

        /// <summary>
        /// Splits a combined DeveloperInfo value with WKK.F into an id and a version. If the split
        /// fails, error 502 is raised and c and dxx keep their previous text; otherwise both are
        /// overwritten through F and E.
        /// </summary>
        public void dM(string value)
        {
            BitPad developerId = new BitPad();
            BitPad developerVersion = new BitPad();

            if (!WKK.F(value, developerId, developerVersion))
            {
                throw (new ru(502, "Invalid DeveloperInfo."));
            }

            this.F(developerId.o());
            this.E(developerVersion.o());
        }


        /// <summary>
        /// base.z() runs first, so WFy's reset happens before the defaults here. The DeveloperInfo
        /// parts and dyi (through iC("Y")) get non-empty defaults, the surcharge is cleared through
        /// o(), and fields without a setter call are cleared directly with N().
        /// </summary>
        public override void z()
        {
            base.z();

            M("");
            this.i("");
            this.d("");
            this.g(0);
            this.L(0);
            this.p("");
            this.C(false);
            this.k("");
            this.n(0);
            this.u(0);
            this.s(0);
            this.h("");
            this.x("");
            this.F("002850");
            this.E("H001");
            this.R("");
            this.Z("");
            this.iM("");
            this.ii("");
            this.id("");
            this.ig("");
            this.it("");
            this.iq("");
            this.ia("");
            this.ib("");
            this.iL("");
            this.iY("");
            this.ip("");
            this.iC("Y");
            this.ik("");
            this.t.x();
            this.iO("");
            this.@in(false);
            this.iv("");
            this.iu("");
            this.@is("");
            this.ih("");
            this.bj.N();
            this.bE.N();
            this.tsysEtb.N();
            this.dyk = false;
            this.bA.N();
            this.dyl = false;
            this.flag = false;
        }


        /// <summary>
        /// Each branch matches one setting name with E(). When e() is true the current value is
        /// returned; otherwise the new text from F(), or g() for booleans, is stored and "" is
        /// returned. Names that match no branch fall through to WFy.j.
        /// </summary>
        protected internal override string j(FunctionArguments setting)
        {
            if (setting.E("AlternateMerchantName"))
            {
                if (setting.e())
                {
                    return this.jC();
                }
                else
                {
                    this.x(setting.F());
                    return "";
                }
            }
            else if (setting.E("DeveloperInfo"))
            {
                // DeveloperInfo can only be written here: a read leaves this branch without
                // returning and falls through to base.j at the end.
                if (!setting.e())
                {
                    this.dM(setting.F());
                    return "";
                }
            }
            else if (setting.E("POSCardholderPresent"))
            {
                if (setting.e())
                {
                    return this.jm();
                }
                else
                {
                    this.R(setting.F());
                    return "";
                }
            }
            else if (setting.E("POSCardPresent"))
            {
                if (setting.e())
                {
                    return this.jX();
                }
                else
                {
                    this.Z(setting.F());
                    return "";
                }
            }
            else if (setting.E("POSCardInputMode"))
            {
                if (setting.e())
                {
                    return this.jL();
                }
                else
                {
                    this.iM(setting.F());
                    return "";
                }
            }
            else if (setting.E("POSCardholderAuthMethod"))
            {
                if (setting.e())
                {
                    return this.je();
                }
                else
                {
                    this.ii(setting.F());
                    return "";
                }
            }
            else if (setting.E("POSAuthEntity"))
            {
                if (setting.e())
                {
                    return this.jR();
                }
                else
                {
                    this.id(setting.F());
                    return "";
                }
            }
            else if (setting.E("POSCardInputCapability"))
            {
                if (setting.e())
                {
                    return this.jw();
                }
                else
                {
                    this.ig(setting.F());
                    return "";
                }
            }
            else if (setting.E("POSCardholderAuthCapability"))
            {
                if (setting.e())
                {
                    return this.jQ();
                }
                else
                {
                    this.it(setting.F());
                    return "";
                }
            }
            else if (setting.E("POSCardCaptureCapability"))
            {
                if (setting.e())
                {
                    return this.jh();
                }
                else
                {
                    this.iq(setting.F());
                    return "";
                }
            }
            else if (setting.E("POSOperatingEnvironment"))
            {
                if (setting.e())
                {
                    return this.jK();
                }
                else
                {
                    this.ia(setting.F());
                    return "";
                }
            }
            else if (setting.E("POSCardOutputCapability"))
            {
                if (setting.e())
                {
                    return this.jt();
                }
                else
                {
                    this.ib(setting.F());
                    return "";
                }
            }
            else if (setting.E("POSTerminalOutputCapability"))
            {
                if (setting.e())
                {
                    return this.jo();
                }
                else
                {
                    this.iL(setting.F());
                    return "";
                }
            }
            else if (setting.E("POSPINCaptureCapability"))
            {
                if (setting.e())
                {
                    return this.ju();
                }
                else
                {
                    this.iY(setting.F());
                    return "";
                }
            }
            else if (setting.E("POSChipConditionCode"))
            {
                if (setting.e())
                {
                    return this.jp();
                }
                else
                {
                    this.ip(setting.F());
                    return "";
                }
            }
            else if (setting.E("RequestedACI"))
            {
                if (setting.e())
                {
                    return this.jg();
                }
                else
                {
                    this.iC(setting.F());
                    return "";
                }
            }
            else if (setting.E("SurchargeAmount"))
            {
                if (setting.e())
                {
                    return this.jY();
                }
                else
                {
                    this.ik(setting.F());
                    return "";
                }
            }
            else if (setting.E("EMVData"))
            {
                if (setting.e())
                {
                    return this.jD();
                }
                else
                {
                    this.iO(setting.F());
                    return "";
                }
            }
            else if (setting.E("AllowPartialAuths"))
            {
                if (setting.e())
                {
                    // Boolean settings are reported as the literal strings "True" and "False".
                    return (this.S ? "True" : "False");
                }
                else
                {
                    this.@in(setting.g());
                    return "";
                }
            }
            else if (setting.E("AuthorizationIndicator"))
            {
                if (setting.e())
                {
                    return this.jv();
                }
                else
                {
                    this.iv(setting.F());
                    return "";
                }
            }
            else if (setting.E("DomainServer"))
            {
                if (setting.e())
                {
                    return this.jb();
                }
                else
                {
                    this.iu(setting.F());
                    return "";
                }
            }
            else if (setting.E("MobileDeviceType"))
            {
                if (setting.e())
                {
                    return this.jf();
                }
                else
                {
                    this.@is(setting.F());
                    return "";
                }
            }
            else if (setting.E("ResponseEMVData"))
            {
                if (setting.e())
                {
                    return this.jS();
                }
                else
                {
                    this.ih(setting.F());
                    return "";
                }
            }
            else if (setting.E("TsysETB"))
            {
                if (setting.e())
                {
                    return "" + this.iC();
                }
                else
                {
                    // The ETB value is taken from setting.x() rather than F(), unlike the other
                    // text settings.
                    this.iW(setting.x());
                    return "";
                }
            }
            else if (setting.E("RequestToken"))
            {
                if (setting.e())
                {
                    return (this.ij() ? "True" : "False");
                }
                else
                {
                    this.ij(setting.g());
                    return "";
                }
            }
            else if (setting.E("Token"))
            {
                if (setting.e())
                {
                    return this.ii();
                }
                else
                {
                    this.iE(setting.F());
                    return "";
                }
            }
            // Reached for unknown names and for a DeveloperInfo read.
            return (base.j(setting));
        }


        /// <summary>
        /// Called by WFy.M once the reply has been parsed. Each V lookup returns "" when its
        /// /SGRSP/ path is missing, so absent reply fields become empty values rather than errors.
        /// A80 and A91 are converted through rP.n, and A87 is mapped to 0 to 4 by dt.
        /// </summary>
        protected internal override int cy()
        {
            int result = 0;

            response.k(V("A83"));
            response.E(V("A85"));
            response.R(((rP)this).n(V("A80")));
            response.M(V("A81"));
            response.p(V("A82"));
            response.J(V("A84"));
            response.V(V("A86"));
            response.Y(dt(V("A87")));
            response.s(V("A88"));
            response.Z(((rP)this).n(V("A91")));
            response.d(V("A93"));
            response.i(V("A95"));
            response.w(V("A97"));
            response.lq(V("A17"));
            response.h(V("A15"));
            // Stores the returned token through the Token setter, so the next request built with
            // g() sends it back in A79.
            iE(V("A79"));
            response.lO(V("A96"));
            bo.k(V("A111"));
            // The signed amount that ct finds in the A43 item list is stored with response.ll. If
            // no item matches, the empty text is stored.
            BitPad amountText = new BitPad();
            ct(amountText);
            response.ll(amountText.o());
            return (result);
        }

        /// <summary>
        /// Default amount lookup: takes the A43 entry whose B1 is "40" and B2 is "01". Derived
        /// classes may override it to use other codes.
        /// </summary>
        protected internal virtual int ct(BitPad output)
        {
            int result = 0;
            T(output, "40", "01");
            return (result);
        }

        /// <summary>
        /// Appends the fields shared by authorization requests. base.g() reaches WFy's merchant id,
        /// because WFW.g() returns auxiliaryNumber2. x(), J() and T() are WFy's genKey, A18 text
        /// and language, while o() and u() are WFW's dxs flag and dxt text.
        /// </summary>
        protected internal int g(BitPad request, string alternateReference, string amount)
        {
            int result = 0;
            WbK.q(request, "A1", base.g());
            WbK.q(request, "A3", x());
            WbK.q(request, "A10", "103");
            WbK.q(request, "A14", o() ? "RPT" : "");
            WbK.q(request, "A15", amount);
            // An empty alternate reference sends the transaction number in A17. Any other value is
            // sent in A86 instead, so the two fields are never both written.
            if (this.q(alternateReference) == 0)
            {
                WbK.h(request, "A17", R());
            }
            else
            {
                WbK.q(request, "A86", alternateReference);
            }
            // A held token also sets A32 to "1".
            if (this.q(this.ii()) > 0)
                WbK.q(request, "A32", "1");
            WbK.q(request, "A18", this.J());
            WbK.q(request, "A19", T());
            // Hook for derived classes to add fields between A19 and A67; the base cv adds nothing
            // and returns 0.
            cv(request);
            WbK.q(request, "A67", this.u());
            // A held token takes precedence over RequestToken: A79 carries the token if one
            // exists, "TKR" if only RequestToken is set, and an empty value otherwise.
            if (this.q(this.ii()) > 0)
            {
                WbK.q(request, "A79", this.ii());
            }
            else
            {
                WbK.q(request, "A79", ij() ? "TKR" : "");
            }

            return (result);
        }

        /// <summary>
        /// Emits the A30 block, with B1 from b and B2 from dxn, only when at least one of them has
        /// content according to J(). When both are empty the request is left untouched and 0 is
        /// returned.
        /// </summary>
        protected internal int di(BitPad request)
        {
            int result = 0;
            if (dxn.J() == 0 && b.J() == 0)
                return 0;

            request.m('<');
            request.p("A30");
            request.m('>');
            WbK.q(request, "B1", this.i());
            WbK.q(request, "B2", this.C());
            request.p("</");
            request.p("A30");
            request.m('>');

            return (result);
        }

        /// <summary>
        /// Decides whether the card is type 3 from the entry data source. For 0 or 1 it parses
        /// t.p() with CreditCard; for 2 to 4 it classifies t.C() with CreditCard.E; any other
        /// source counts as not type 3. Unlike dg, it does not catch ru thrown while parsing.
        /// </summary>
        protected internal int dd(BitPad request)
        {
            int result = 0;
            CreditCard parser = new CreditCard();
            bool isTypeThree;
            int entryDataSource = this.t.g();

            if (entryDataSource >= 0 && entryDataSource <= 1)
            {
                parser.s(this.t.p());
                parser.Z();
                if (parser.s() == 3)
                    isTypeThree = true;
                else
                    isTypeThree = false;
            }
            else if (entryDataSource >= 2 && entryDataSource <= 4)
            {
                if (CreditCard.E(this.t.C()) == 3)
                    isTypeThree = true;
                else
                    isTypeThree = false;
            }
            else
            {
                isTypeThree = false;
            }

            if (isTypeThree)
            {
                // Type 3 cards get the A101 block, and only when dxm.d() or dxm.h() is non-empty;
                // otherwise nothing is added.
                if (this.q(this.dxm.d()) > 0 || this.q(this.dxm.h()) > 0)
                {
                    request.m('<');
                    request.p("A101");
                    request.m('>');
                    WbK.q(request, "B1", this.dxm.d());
                    WbK.q(request, "B2", this.dxm.h());
                    WbK.q(request, "B3", this.dxm.n());
                    WbK.q(request, "B4", this.dxm.o());
                    WbK.q(request, "B5", this.dxm.E());
                    WbK.q(request, "B6", this.dxm.A());
                    request.p("</");
                    request.p("A101");
                    request.m('>');
                }
            }
            else
            {
                if (this.q(this.dxm.s()) > 0 || this.q(this.dxm.g()) > 0)
                {
                    // A62 is "2" when dxm.L() is true, else "0" when dxm.s() is empty and "1"
                    // otherwise. For example, s() empty, g() "123" and L() false give A61 "", A62
                    // "0" and A63 "123".
                    BitPad bf = new BitPad();
                    if (this.dxm.L() == true)
                    {
                        bf.k("2");
                    }
                    else if(this.q(this.dxm.s())==0)
                    {
                        bf.k("0");
                    }
                    else
                    {
                        bf.k("1");
                    }
                    WbK.q(request, "A61", this.dxm.s());
                    WbK.q(request, "A62", bf.o());
                    WbK.q(request, "A63", this.dxm.g());
                }
            }
            return (result);
        }

        /// <summary>
        /// Returns the CreditCard type number for a card, parsing p() when n() is false and
        /// classifying C() otherwise. Any ru thrown on the way becomes 0, so callers such as WFn.n
        /// treat an unreadable card as type 0.
        /// </summary>
        protected internal int dg(Wby card)
        {
            int cardType = 0;
            try
            {
                if (!card.n())
                {
                    CreditCard parser = new CreditCard();
                    parser.s(card.p());
                    parser.Z();
                    cardType = parser.s();
                }
                else
                {
                    cardType = CreditCard.E(card.C());
                }
            }
            catch (ru)
            {
                cardType = 0;
            }
            return (cardType);
        }

        public virtual int cv(BitPad request)
        {
            return (0);
        }
        /// <summary>
        /// Maps a one-letter reply code to a number: "B" gives 1, "D" 2, "R" 3 and "S" 4. Anything
        /// else, including "", gives 0.
        /// </summary>
        protected internal int dt(string value)
        {
            int result = 0;
            if (this.F(value, "B") == 0)
            {
                result = 1;
            }
            else if (this.F(value, "D") == 0)
            {
                result = 2;
            }
            else if (this.F(value, "R") == 0)
            {
                result = 3;
            }
            else if (this.F(value, "S") == 0)
            {
                result = 4;
            }
            return (result);
        }

        /// <summary>
        /// Builds a flag text. output starts as Wbn.lf of t.d(), then gets "1" appended when that
        /// text equals "1" and "0" otherwise. code is kept only when t.d() is 1; it is formatted by
        /// dyo.m with the arguments 4, ' ' and 2 and then appended.
        /// </summary>
        protected internal int k(BitPad output, string code)
        {
            output.k(Wbn.lf(this.t.d()));
            if (this.F(output.o(), "1") == 0)
                output.p("1");
            else
                output.p("0");
            if (this.t.d() != 1)
                code = "";
            FieldList padded = new FieldList();
            dyo.m(padded, code, 4, ' ', 2);
            output.p(padded.u());
            return (0);
        }

        /// <summary>
        /// Normalizes a surcharge into target, which is cleared first, so an empty amount leaves
        /// target empty. A 9-character amount is copied unchanged only if e reports 0 for "D" or
        /// "C"; otherwise target stays empty without an error.
        /// </summary>
        private int o(BitPad target, string amount)
        {
            int result = 0;

            target.N();

            if (this.q(amount) > 0)
            {
                if (this.q(amount) == 9)
                {
                    if (this.e(amount, "D", 1) == 0 || this.e(amount, "C", 1) == 0)
                    {
                        if (!(this.q(amount) == 9))
                        {
                            throw (new ru(502, "SurchargeAmount must be 9 characters in length. See help for format information."));
                        }
                        target.k(amount);
                    }
                }
                else if (this.q(amount) < 9)
                {
                    // Shorter amounts get "D" plus enough zeros to make 8 digits, e.g. "125"
                    // becomes "D" + "00000" + "125" = "D00000125". The amount must also pass
                    // dyo.s, or error 502 is raised.
                    target.p("D");
                    for (int index = 0; index < 8 - this.q(amount); index++)
                    {
                        target.p("0");
                    }

                    if (!dyo.s(amount))
                    {
                        throw (new ru(502, "Invalid SurchargeAmount format. See help for format information."));
                    }
                    target.p(amount);
                }
                else
                {
                    // Amounts longer than 9 characters are rejected with error 502.
                    throw (new ru(502, "Invalid SurchargeAmount format. See help for format information."));
                }
            }

            return (result);
        }

        /// <summary>
        /// Maps 1 to "D" and 2 to "P"; 0 and every other value give "".
        /// </summary>
        protected internal string dq(int mode)
        {
            switch (mode)
            {
                case 1:
                    {
                        return ("D");
                    }
                case 2:
                    {
                        return ("P");
                    }
                case 0:
                    {
                        break;
                    }
            }

            return ("");
        }

        /// <summary>
        /// Walks the reply list A43[1], A43[2] and so on while oe finds the indexed path. For the
        /// first entry whose B1 equals code and whose B2 equals subCode, it appends that entry's B5
        /// value to output, prefixed with "-" when B4 is "D". For example, an entry with B1 "40",
        /// B2 "01", B4 "D" and B5 "500" appends "-500". With no match, output is unchanged, and the
        /// result is 0 either way.
        /// </summary>
        protected internal int T(BitPad output, string code, string subCode)
        {
            int result = 0;
            int index = 1;
            BitPad itemPath = new BitPad();
            itemPath.k("A43");
            itemPath.p("[");
            itemPath.w(index);
            itemPath.p("]");
            // Indexing starts at 1 and stops at the first missing index, so entries after a gap
            // are not searched.
            while (this.oe(itemPath.o()))
            {

                BitPad fieldPath = new BitPad();
                fieldPath.k(itemPath.o());
                fieldPath.p("/");
                fieldPath.p("B1");
                if (this.F(V(fieldPath.o()), code) == 0)
                {
                    fieldPath.k(itemPath.o());
                    fieldPath.p("/");
                    fieldPath.p("B2");
                    if (this.F(V(fieldPath.o()), subCode) == 0)
                    {
                        BitPad amountText = new BitPad();
                        fieldPath.k(itemPath.o());
                        fieldPath.p("/");
                        fieldPath.p("B4");
                        if (this.F(V(fieldPath.o()), "D") == 0)
                        {
                            amountText.k("-");
                        }
                        fieldPath.k(itemPath.o());
                        fieldPath.p("/");
                        fieldPath.p("B5");
                        amountText.p(V(fieldPath.o()));
                        output.p(amountText.o());
                        return (result);
                    }
                }
                index++;
                itemPath.k("A43");
                itemPath.p("[");
                itemPath.w(index);
                itemPath.p("]");
            }

            return (result);
        }

        /// <summary>
        /// Accepts entry data sources 0 to 7. Outside that range error 593 is raised unless a token
        /// is held, so requests carrying a token skip the check.
        /// </summary>
        protected internal int ie()
        {
            int result = 0;
            int entryDataSource = this.t.g();
            if (entryDataSource < 0 || entryDataSource > 7)
            {
                if (this.q(this.ii()) == 0)
                {
                    throw (new ru(593, "Invalid EntryDataSource value specified.  Please see help file for valid values for TSYS."));
                }
            }

            return (result);
        }

        /// <summary>
        /// True when v's i check succeeds for "C", "F" or "M"; the request builders send EMV data
        /// in A111 only then.
        /// </summary>
        protected internal bool iR()
        {
            return ((this.v.i("C") || this.v.i("F")) || this.v.i("M"));
        }
    }
}
