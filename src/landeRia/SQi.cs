/*
 * Holds terminal and transaction detail values in one SSS instance and turns them into request
 * text. Most methods are pass-throughs: getters return a details value, and setters store one and
 * return 0. TT maps field names onto private getter/setter pairs. g fills in a default entry mode
 * and terminal location indicator when they are empty, stores "Credit", "Debit" or "EBT" through
 * XQ for non-"Online" cases, and then has details write into the request buffer whose text it
 * returns. BU seeds both the buffer and details from given text, and DepartureDate input is
 * checked by vE before it is stored.
 */
namespace landeRia
{
    internal sealed class SQi : WO
    {
        #region Fields

        /// <summary>
        /// Set only when the constructor's source is an SRb. B forwards errors to it and does
        /// nothing while it is null.
        /// </summary>
        private SRb owner;
        /// <summary>
        /// All detail state lives here. Every getter and setter in this class reads or writes this
        /// object.
        /// </summary>
        private SSS details = new SSS();
        private vj request = new vj();
        /// <summary>
        /// Public. vE calls its b method as a pre-check on DepartureDate text before the range
        /// checks.
        /// </summary>
        public SPv cwp = new SPv();

        #endregion Fields

        #region Constructors and destructors

        public SQi(object source, object context)
            : base(context)
        {
            if (source is SRb) 
            {
                this.owner = (SRb) source;
            }
        }

        /// <summary>
        /// Passes code and description unchanged to the owner's FireError.
        /// </summary>
        public override void B(int code, string description) 
        {
            if (this.owner != null)
                this.owner.FireError(code, description);
        }

        #endregion

        #region Methods and constructors

        /// <summary>
        /// Calls details.pf() with no argument and always returns 0. g uses the pf overload that
        /// takes the request buffer.
        /// </summary>
        public int w()
        {
            this.details.pf();
            return 0;
        }
        
        /// <summary>
        /// Empty input is ignored and still returns 0. Otherwise the same text goes to both the
        /// request buffer and details.py.
        /// </summary>
        public int BU(string value)
        {
            int result = 0;
            if (!(this.TL(value) > 0))
                return result;
            this.request.TI(value);
            this.details.py(value);
            return result;
        }
        
        /// <summary>
        /// Order matters here. The defaults are filled before details.pf(request) runs, so they are
        /// part of the built text. The default entry mode is stored through vo only when vU() is
        /// empty. The location default is stored only when vQ(), the value
        /// GetTerminalLocationIndicator returns, is empty.
        /// </summary>
        public string g()
        {
            if (this.TL(this.details.vU()) == 0)
                this.details.vo(this.BuildDefaultEntryMode());
            if (this.TL(this.details.vQ()) == 0){
                this.details.vW(this.BuildDefaultTerminalIndicator());
            }
            // Runs when rG() does not match "Online" under n. t() 5 stores "Credit", 13 stores
            // "Debit" and 14 stores "EBT"; any other t() leaves XQ as it was.
            if (this.n(this.details.rG(), "Online") != 0)
            {
                if (this.t() == 5)
                {
                    this.details.XQ("Credit");
                }
                else
                    if (this.t() == 13)
                    {

                        this.details.XQ("Debit");
                    }
                    else
                        if (this.t() == 14)
                        {
                            this.details.XQ("EBT");
                        }
            }
            // details writes into the shared request buffer, and the method then returns that
            // buffer's text, so the text reflects BU's seed plus whatever pf adds.
            this.details.pf(this.request);
            return this.request.K();
        }

        /// <summary>
        /// The public getters from here on each return one details value unchanged, with no checks.
        /// </summary>
        public string O()
        {
            return this.details.Xy();
        }

        public int a()
        {
            return this.details.XH();
        }
        
        public int m()
        {
            return this.details.Xp();
        }
        
        public int N()
        {
            return this.details.XE();
        }
        
        public int d()
        {
            return this.details.Bc();
        }
        
        public int t()
        {
            return this.details.Xk();
        }
        
        public int R()
        {
            return this.details.XW();
        }
        
        public int i()
        {
            return this.details.XQ();
        }
        
        public string Y()
        {
            return this.details.rc();
        }
        
        public string kE()
        {
            return this.details.XL();
        }
        
        public string kk()
        {
            return this.details.BA();
        }
        
        public string kw()
        {
            return this.details.XU();
        }
        
        public string kc()
        {
            return this.details.XZ();
        }
        
        public string kg()
        {
            return this.details.Bk();
        }
        
        public string kO()
        {
            return this.details.fv();
        }
        
        public string kQ()
        {
            return this.details.ff();
        }
        
        public string ka()
        {
            return this.details.fr();
        }
        
        public string km()
        {
            return this.details.rp();
        }
        
        public string kL()
        {
            return this.details.yk();
        }
        
        public string kU()
        {
            return this.details.yW();
        }
        
        public string kN()
        {
            return this.details.yQ();
        }
        
        public string kv()
        {
            return this.details.yA();
        }
        
        public string kd()
        {
            return this.details.yZ();
        }
        
        public int kt()
        {
            return this.details.pJ();
        }
        
        public string kR()
        {
            return this.details.pG();
        }
        
        public string kS()
        {
            return this.details.pL();
        }
        
        public string ki()
        {
            return this.details.pI();
        }
        
        public int kY()
        {
            return this.details.pT();
        }
        
        public string kX()
        {
            return this.details.pB();
        }
        
        public string kp()
        {
            return this.details.pX();
        }
        
        public bool kJ()
        {
            return this.details.pv();
        }
        
        public int kB()
        {
            return this.details.pr();
        }
        
        /// <summary>
        /// Private getters used by TT. Each one reads a single details member.
        /// </summary>
        private string GetLocalTransactionDate()
        {
            return this.details.BW();
        }
        
        private string GetUtcTransactionDate()
        {
            return this.details.XJ();
        }
        
        private string GetCurrencyCode()
        {
            return this.details.vJ();
        }
        
        private string GetAci()
        {
            return this.details.fE();
        }
        
        private string GetCardInputMode()
        {
            return this.details.vT();
        }
        
        private string GetTerminalPinCapability()
        {
            return this.details.vG();
        }

        private string GetPosConditionCode()
        {
            return this.details.vc();
        }

        private string GetTerminalCategoryCode()
        {
            return this.details.vk();
        }

        private string GetTerminalEntryCapability()
        {
            return this.details.vW();
        }

        private string GetTerminalLocationIndicator()
        {
            return this.details.vQ();
        }

        private int GetTerminalCardCapability()
        {
            return this.details.vA();
        }

        private int GetMotoIndicator()
        {
            return this.details.fH();
        }
        
        /// <summary>
        /// The public setters from here on store one value in details without checks and return 0.
        /// The exceptions are Xv, which also sets a flag, and Xc, which validates.
        /// </summary>
        public int Bc(string value)
        {
            this.details.Xf(value);
            return 0;
        }

        public int Bk(int value)
        {
            this.details.Xp(value);
            return 0;
        }

        public int BW(int value)
        {
            this.details.Xy(value);
            return 0;
        }

        public int BQ(int value)
        {
            this.details.XH(value);
            return 0;
        }

        public int BA(int value)
        {
            this.details.BU(value);
            return 0;
        }

        public int BZ(int value)
        {
            this.details.Xc(value);
            return 0;
        }

        public int XJ(int value)
        {
            this.details.Xk(value);
            return 0;
        }

        public int XT(int value)
        {
            this.details.XW(value);
            return 0;
        }

        public int XG(string value)
        {
            this.details.rU(value);
            return 0;
        }

        public int XL(string value)
        {
            this.details.XG(value);
            return 0;
        }

        public int XI(string value)
        {
            this.details.BQ(value);
            return 0;
        }

        public int XB(string value)
        {
            this.details.Xo(value);
            return 0;
        }

        public int XX(string value)
        {
            this.details.XA(value);
            return 0;
        }

        /// <summary>
        /// Calls details.XD(true) before storing, so setting this value always turns that flag on
        /// as well.
        /// </summary>
        public int Xv(string value)
        {
            this.details.XD(true);
            this.details.Bc(value);
            return 0;
        }

        public int Xr(string value)
        {
            this.details.fX(value);
            return 0;
        }

        public int Xf(string value)
        {
            this.details.fr(value);
            return 0;
        }

        public int Xy(string value)
        {
            this.details.fv(value);
            return 0;
        }

        public int Xp(string value)
        {
            this.details.ry(value);
            return 0;
        }

        public int XH(string value)
        {
            this.details.yc(value);
            return 0;
        }

        public int XE(string value)
        {
            this.details.yk(value);
            return 0;
        }

        public int XD(string value)
        {
            this.details.yW(value);
            return 0;
        }

        public int Xn(string value)
        {
            this.details.yQ(value);
            return 0;
        }

        public int XM(string value)
        {
            this.details.yA(value);
            return 0;
        }

        public int XS(int value)
        {
            this.details.yZ(value);
            return 0;
        }

        public int Xo(string value)
        {
            this.details.pT(value);
            return 0;
        }

        public int XU(string value)
        {
            this.details.pG(value);
            return 0;
        }

        /// <summary>
        /// Delegates to vE, so it can throw on malformed DepartureDate text and clears the stored
        /// value on empty input.
        /// </summary>
        public int Xc(string value)
        {
            return this.vE(value);
        }

        public int Xk(int value)
        {
            this.details.pJ(value);
            return 0;
        }

        public int XW(string value)
        {
            this.details.pI(value);
            return 0;
        }

        public int XQ(string value)
        {
            this.details.pB(value);
            return 0;
        }

        public int XA(bool value)
        {
            this.details.pX(value);
            return 0;
        }

        public int XZ(int value)
        {
            this.details.pv(value);
            return 0;
        }

        /// <summary>
        /// Private setters used by TT. Each one writes a details member named differently from the
        /// one its matching getter reads, so pair them through these methods rather than by member
        /// name.
        /// </summary>
        private int SetLocalTransactionDate(string value)
        {
            this.details.Bk(value);
            return 0;
        }

        private int SetUtcTransactionDate(string value)
        {
            this.details.BZ(value);
            return 0;
        }

        private int SetCurrencyCode(string value)
        {
            this.details.XZ(value);
            return 0;
        }

        private int SetAci(string value)
        {
            this.details.fH(value);
            return 0;
        }

        private int SetCardInputMode(string value)
        {
            this.details.vJ(value);
            return 0;
        }

        private int SetTerminalPinCapability(string value)
        {
            this.details.vT(value);
            return 0;
        }

        private int SetPosConditionCode(string value)
        {
            this.details.vU(value);
            return 0;
        }

        private int SetTerminalCategoryCode(string value)
        {
            this.details.vc(value);
            return 0;
        }

        private int SetTerminalEntryCapability(string value)
        {
            this.details.vk(value);
            return 0;
        }

        private int SetTerminalLocationIndicator(string value)
        {
            this.details.vW(value);
            return 0;
        }

        private int SetTerminalCardCapability(int value)
        {
            this.details.vQ(value);
            return 0;
        }

        private int SetMotoIndicator(int value)
        {
            this.details.fp(value);
            return 0;
        }

        /// <summary>
        /// wL and vH pass an SQz out of and into details through yo and yS.
        /// </summary>
        public SQz wL()
        {
            return this.details.yo();
        }

        public void vH(SQz value)
        {
            this.details.yS(value);
        }
        
        /// <summary>
        /// Starts from the card input mode (vT, the value GetCardInputMode returns). When that is
        /// empty it uses the text SPv.PL derives from XE() instead. It then adds the terminal PIN
        /// capability (vG), or "0" when none is set, and returns the result.
        /// </summary>
        private string BuildDefaultEntryMode()
        {
            vj entryMode = new vj();
            if (this.TL(this.details.vT()) > 0)
            {
                entryMode.TI(this.details.vT());
            }
            else{
                entryMode.TI(SPv.PL(this.details.XE()));
            }
            entryMode.A(this.TL(this.details.vG()) == 0 ? "0" : this.details.vG());
            return entryMode.K();
        }

        /// <summary>
        /// Returns "1" when details.Bc() is 4 or 6, and "0" for every other value, including 0.
        /// </summary>
        private string BuildDefaultTerminalIndicator()
        {
            switch (this.details.Bc()) {
                case 4:
                case 6:
                    return "1";
            }
            return "0";
        }

        /// <summary>
        /// Empty input clears the stored DepartureDate with "" and returns 0. Any failed check
        /// below throws vC 593 before details.pL runs, so the previous value stays.
        /// </summary>
        protected internal int vE(string value)
        {
            int result = 0;
            if (this.TL(value) == 0)
            {
                this.details.pL("");
                return result;
            }
            // TL(value) must be exactly 6, matching the MMDDYY format named in the message.
            if (!(this.TL(value) == 6))
                throw new vC(593, "DepartureDate must be formatted MMDDYY.");
            if (!cwp.b(value))
                throw new vC(593, "Invalid DepartureDate.");
            // The pairs at offsets 0, 2 and 4 must fall in 1–12, 1–31 and 0–99. Each pair is
            // checked on its own, so the day is not compared against the month.
            int part = this.j(vk.N(value, 0, 2));
            if (part < 1 || part > 12) throw new vC(593, "Invalid DepartureDate.");
            part = this.j(vk.N(value, 2, 4));
            if (part < 1 || part > 31) throw new vC(593, "Invalid DepartureDate.");
            part = this.j(vk.N(value, 4, 6));
            if (part < 0 || part > 99) throw new vC(593, "Invalid DepartureDate.");
            this.details.pL(value);
            return result;
        }

        /// <summary>
        /// A write (field.d() false) returns "" and a read returns the stored text. The dates,
        /// CurrencyCode, ACI, CardInputMode and TerminalPinCapability are written from field.Q(),
        /// and the POS, category, entry and location codes from field.g(). TerminalCardCapability
        /// and MOTOIndicator are written from field.P() and read back as ToString() text. Names not
        /// listed fall through to base.TT.
        /// </summary>
        protected internal override string TT(vE field)
        {
            if (field.h("LocalTransactionDate"))
            {
                if (!field.d())
                {
                    this.SetLocalTransactionDate(field.Q());
                    return "";
                }
                else
                    return this.GetLocalTransactionDate();
            }
            else
            {
                if (field.h("UTCTransactionDate"))
                {
                    if (!field.d())
                    {
                        this.SetUtcTransactionDate(field.Q());
                        return "";
                    }
                    else
                        return this.GetUtcTransactionDate();
                }
                else
                {
                    if (field.h("CurrencyCode"))
                    {
                        if (!field.d())
                        {
                            this.SetCurrencyCode(field.Q());
                            return "";
                        }
                        else
                            return this.GetCurrencyCode();
                    }
                    else
                    {
                        if (field.h("ACI"))
                        {
                            if (!field.d())
                            {
                                this.SetAci(field.Q());
                                return "";
                            }
                            else
                                return this.GetAci();
                        }
                        else
                        {
                            if (field.h("CardInputMode"))
                            {
                                if (!field.d())
                                {
                                    this.SetCardInputMode(field.Q());
                                    return "";
                                }
                                else
                                    return this.GetCardInputMode();
                            }
                            else
                            {
                                if (field.h("TerminalPinCapability"))
                                {
                                    if (!field.d())
                                    {
                                        this.SetTerminalPinCapability(field.Q());
                                        return "";
                                    }
                                    else
                                        return this.GetTerminalPinCapability();
                                }
                                else
                                {
                                    if (field.h("POSConditionCode"))
                                    {
                                        if (!field.d())
                                        {
                                            this.SetPosConditionCode(field.g());
                                            return "";
                                        }
                                        else
                                            return this.GetPosConditionCode();
                                    }
                                    else
                                    {
                                        if (field.h("TerminalCategoryCode"))
                                        {
                                            if (!field.d())
                                            {
                                                this.SetTerminalCategoryCode(field.g());
                                                return "";
                                            }
                                            else
                                                return this.GetTerminalCategoryCode();
                                        }
                                        else
                                        {
                                            if (field.h("TerminalEntryCapability")) 
                                            {
                                                if (!field.d())
                                                {
                                                    this.SetTerminalEntryCapability(field.g());
                                                    return "";
                                                }
                                                else
                                                    return this.GetTerminalEntryCapability();
                                            }
                                            else
                                            {
                                                if (field.h("TerminalLocationIndicator")) 
                                                {
                                                    if (!field.d())
                                                    {
                                                        this.SetTerminalLocationIndicator(field.g());
                                                        return "";
                                                    }
                                                    else
                                                        return this.GetTerminalLocationIndicator();
                                                }
                                                else
                                                {
                                                    if (field.h("TerminalCardCapability"))
                                                    {
                                                        if (!field.d())
                                                        {
                                                            this.SetTerminalCardCapability(field.P());
                                                            return "";
                                                        }
                                                        else
                                                            return this.GetTerminalCardCapability().ToString();
                                                    }
                                                    else
                                                    {
                                                        if (field.h("MOTOIndicator"))
                                                        {
                                                            if (!field.d())
                                                            {
                                                                this.SetMotoIndicator(field.P());
                                                                return "";
                                                            }
                                                            else
                                                                return this.GetMotoIndicator().ToString();
                                                        }
                                                        else
                                                        {
                                                            return base.TT(field);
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

        #endregion
    }
}
