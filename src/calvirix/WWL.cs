namespace calvirix
{
    #region WWL class
    /// <summary>
    /// Common data and response handling of card transactions.
    /// </summary>
    internal class WWL : WWC
    {
        #region Protected Fields

        /// <summary>
        /// Duplicate checking.
        /// </summary>
        protected internal bool t;

        /// <summary>
        /// EMV capable.
        /// </summary>
        protected internal bool b;

        /// <summary>
        /// EMV entry data source.
        /// </summary>
        protected internal int diy;

        /// <summary>
        /// Card verification instead of AVS only.
        /// </summary>
        protected internal bool diz;

        /// <summary>
        /// PIN capable.
        /// </summary>
        protected internal bool dja;

        /// <summary>
        /// Contact only.
        /// </summary>
        protected internal bool djb;

        /// <summary>
        /// Data helper.
        /// </summary>
        protected internal Wbn diw = new Wbn();

        /// <summary>
        /// EMV data.
        /// </summary>
        protected internal BitPad dix = new BitPad();

        /// <summary>
        /// EMV online PIN.
        /// </summary>
        protected internal BitPad Y = new BitPad();

        /// <summary>
        /// EMV online KSN.
        /// </summary>
        protected internal BitPad H = new BitPad();

        /// <summary>
        /// PNRef.
        /// </summary>
        protected internal BitPad a = new BitPad();

        /// <summary>
        /// Response EMV data.
        /// </summary>
        protected internal BitPad djc = new BitPad();

        /// <summary>
        /// Card.
        /// </summary>
        protected internal Wby djd = new Wby();
        #endregion

        #region Private Fields

        /// <summary>
        /// Name on card.
        /// </summary>
        private BitPad cardholderName = new BitPad();

        /// <summary>
        /// Invoice number.
        /// </summary>
        protected internal BitPad djf = new BitPad();

        /// <summary>
        /// Register number.
        /// </summary>
        protected internal BitPad X = new BitPad();

        /// <summary>
        /// Transaction amount.
        /// </summary>
        protected internal BitPad djg = new BitPad();

        #endregion
        #region Public Constructors

        /// <summary>
        /// Constructor for WWL.
        /// </summary>
        public WWL(object owner, object context) : base(owner, context)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the card.
        /// </summary>
        public Wby o()
        {
            return djd;
        }

        /// <summary>
        /// Sets the card.
        /// </summary>
        public void n(Wby card)
        {
            djd = card;
        }

        /// <summary>
        /// Gets the name on card.
        /// </summary>
        public string s()
        {
            return cardholderName.o();
        }

        /// <summary>
        /// Gets the invoice number.
        /// </summary>
        public string T()
        {
            return djf.o();
        }

        /// <summary>
        /// Gets the register number.
        /// </summary>
        public string n()
        {
            return X.o();
        }

        /// <summary>
        /// Gets the transaction amount.
        /// </summary>
        public string C()
        {
            return djg.o();
        }

        /// <summary>
        /// Gets the PNRef.
        /// </summary>
        public string R()
        {
            return a.o();
        }

        /// <summary>
        /// Gets the EMV data.
        /// </summary>
        public string J()
        {
            return dix.o();
        }

        /// <summary>
        /// Gets the EMV online PIN.
        /// </summary>
        public string M()
        {
            return Y.o();
        }

        /// <summary>
        /// Gets the EMV online KSN.
        /// </summary>
        public string F()
        {
            return H.o();
        }

        /// <summary>
        /// Gets the EMV entry data source.
        /// </summary>
        public int u()
        {
            return this.diy;
        }

        /// <summary>
        /// Gets the response EMV data.
        /// </summary>
        public string k()
        {
            return djc.o();
        }

        /// <summary>
        /// Sets the name on card.
        /// </summary>
        public int o(string value)
        {
            return cardholderName.k(value);
        }

        /// <summary>
        /// Sets the invoice number.
        /// </summary>
        public int E(string value)
        {
            return djf.k(value);
        }

        /// <summary>
        /// Sets the register number.
        /// </summary>
        public int A(string value)
        {
            return X.k(value);
        }

        /// <summary>
        /// Sets the transaction amount.
        /// </summary>
        public int d(string value)
        {
            return djg.k(value);
        }

        /// <summary>
        /// Sets the PNRef.
        /// </summary>
        public int h(string value)
        {
            return a.k(value);
        }

        /// <summary>
        /// Sets the EMV data.
        /// </summary>
        public int g(string value)
        {
            // Input goes through diw.m with a limit of 999 here and 16 for the PIN.
            return diw.m(dix, value, 999);
        }

        /// <summary>
        /// Sets the EMV online PIN.
        /// </summary>
        public int s(string value)
        {
            return diw.m(Y, value, 16);
        }

        /// <summary>
        /// Sets the EMV online KSN.
        /// </summary>
        public int L(string value)
        {
            int result = 0;
            H.k(value);

            // A 20-character KSN matching FFFF is shortened by four characters, to 16.
            if (H.J() == 20 && H.A("FFFF"))
            {
                H.qm(4);
            }

            return result;
        }

        /// <summary>
        /// Sets the EMV entry data source.
        /// </summary>
        public int T(int entrySource)
        {
            int result = 0;

            // Only sources 0 to 5 are accepted; an invalid one throws before diy changes.
            switch (entrySource)
            {
                case 0: // ICC
                case 1: // ContactlessICC
                case 2: // KioskICC
                case 3: // KioskcontactlessICC
                case 4: // Swipe
                case 5: // Manual
                    break;
                default:
                    throw new ru(-1, "Invalid value for EMVEntryDataSource.");
            }

            this.diy = entrySource;

            return result;
        }

        /// <summary>
        /// Method Reset.
        /// </summary>
        public override void z()
        {
            // The base reset runs first, so the defaults set below take effect after it.
            base.z();

            // A new card object replaces the old one, so a card taken earlier from o keeps its
            // data.
            this.djd = new Wby();
            // Duplicate checking is on after every reset.
            this.t = true;
            this.dix.N();
            this.H.N();
            this.Y.N();
            this.b = false;
            this.diy = 0;
            this.diz = false;
            this.dja = false;
            this.djb = false;
            this.a.N();
            this.djc.N();
            this.djd.x();
            this.cardholderName.N();
            this.djf.N();
            this.X.N();
            this.djg.N();
        }

        /// <summary>
        /// Checks the credentials required for a transaction.
        /// </summary>
        protected internal virtual int yo()
        {
            if (W.J() == 0)
                throw new ru(593, "UserId is required for this transaction.");

            if (y.J() == 0)
                throw new ru(593, "Password is required for this transaction.");

            // A server is required as well as credentials, and none of them is sent when one is
            // missing.
            if (base.n.J() == 0)
                throw new ru(593, "Server is required for this transaction.");

            return 0;
        }

        /// <summary>
        /// Reads the transaction response.
        /// </summary>
        protected internal int k(WWq target)
        {
            int result = 0;

            base.X.i();
            BitPad extData = new BitPad();

            Cu extDataParser = new Cu(null, new object());
            extDataParser.vD(true);

            WWs fields = new WWs();
            base.X.vD(true);
            base.X.vW(G.o());

            // The raw response text is kept on the target before the fields are read.
            target.Tc(G.o());
            target.F(djr.L(base.X, "/Response/Result"));
            target.TT(djr.L(base.X, "/Response/RespMSG"));
            target.Tg(djr.L(base.X, "/Response/Message"));
            target.T(djr.L(base.X, "/Response/AuthCode"));
            target.Ty(djr.L(base.X, "/Response/PNRef"));
            target.Tn(djr.L(base.X, "/Response/HostCode"));
            target.x(djr.L(base.X, "/Response/GetCVResult"));
            target.Z(djr.L(base.X, "/Response/GetCVResultTXT"));
            target.TJ(djr.L(base.X, "/Response/GetCommercialCard"));
            target.i(djr.L(base.X, "/Response/GetAVSResult"));
            target.J(djr.L(base.X, "/Response/GetAVSResultTXT"));

            // store underlying EMV response
            djc.k(djr.L(base.X, "/Response/EMVResponse"));

            // Get ExtData Results
            extData.k("<ExtData>");
            extData.p(djr.L(base.X, "/Response/ExtData"));
            extData.p("</ExtData>");
            extDataParser.vG(extData.o());
            extDataParser.vH("/");

            // CardType and InvNum are read as key-value pairs through WWs, while the other values
            // are read by path.
            fields.h(extDataParser.cW());
            target.u(fields.R("CardType"));
            target.n(fields.R("InvNum"));
            target.p(djr.L(extDataParser, "/ExtData/BatchNum"));

            // additional fields from extended data
            target.g(djr.L(extDataParser, "/ExtData/ApprovedAmount"));
            target.h(djr.L(extDataParser, "/ExtData/BalanceDue"));
            target.Ti(djr.L(extDataParser, "/ExtData/BalanceAmount"));
            target.TW(djr.L(extDataParser, "/ExtData/ReceiptData/MID"));
            target.Tr(djr.L(extDataParser, "/ExtData/ReceiptData/Trans_Id"));
            target.Tl(djr.L(extDataParser, "/ExtData/ReceiptData/Val_Code"));
            target.Tb(djr.L(extDataParser, "/ExtData/ExtReceiptData/TicketNumber"));

            return result;
        }

        /// <summary>
        /// Handles the configuration settings of card transactions.
        /// </summary>
        protected internal override string j(FunctionArguments setting)
        {
            if (setting.E("DuplicateChecking"))
            {
                if (setting.e())
                    return this.t ? "On" : "Off";
                else
                {
                    // Only "on" (as compared by rm.w) turns duplicate checking on; any other value
                    // turns it off.
                    this.t = rm.w(setting.F(), "on");
                    return "";
                }
            }
            else if (setting.E("CardVerify"))
            {
                if (setting.e())
                    return this.diz ? "True" : "False";
                else
                {
                    this.diz = setting.g();
                    return "";
                }
            }
            else if (setting.E("PNRef"))
            {
                if (setting.e())
                    return this.R();
                else
                {
                    this.h(setting.F());
                    return "";
                }
            }
            else if (setting.E("PINCapable"))
            {
                if (setting.e())
                    return this.dja ? "True" : "False";
                else
                {
                    this.dja = setting.g();
                    return "";
                }
            }
            else if (setting.E("ContactOnly"))
            {
                if (setting.e())
                    return this.djb ? "True" : "False";
                else
                {
                    this.djb = setting.g();
                    return "";
                }
            }
            else if (setting.E("EMVCapable"))
            {
                if (setting.e())
                    return this.b ? "True" : "False";
                else
                {
                    this.b = setting.g();
                    return "";
                }
            }
            else if (setting.E("EMVData"))
            {
                if (setting.e())
                    return this.J();
                else
                {
                    this.g(setting.F());
                    return "";
                }
            }
            else if (setting.E("EMVOnlinePIN"))
            {
                if (setting.e())
                    return this.M();
                else
                {
                    this.s(setting.F());
                    return "";
                }
            }
            else if (setting.E("EMVOnlineKSN"))
            {
                if (setting.e())
                    return this.F();
                else
                {
                    this.L(setting.F());
                    return "";
                }
            }
            else if (setting.E("EMVEntryDataSource"))
            {
                if (setting.e())
                    return this.u().ToString() ?? "";
                else
                {
                    this.T(setting.q());
                    return "";
                }
            }
            else if (setting.E("ResponseEMVData"))
            {
                // ResponseEMVData is read-only; a write is accepted and ignored.
                if (setting.e())
                    return this.k();
                else
                    return "";
            }
            else
                return base.j(setting);
        }
        #endregion
    }
    #endregion
}
