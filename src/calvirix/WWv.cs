namespace calvirix
{
    #region WWv class
    /// <summary>
    /// Card validation, either local or through the gateway validation service.
    /// </summary>
    internal sealed class WWv : WWC
    {
        #region Public Fields

        /// <summary>
        /// Owning component.
        /// </summary>
        internal WaP T = null;

        #endregion

        #region Private Fields

        /// <summary>
        /// Card type id filled by qw; zero means no result, and both qw and z put it back to zero.
        /// </summary>
        private int cardTypeId;

        private bool mod10Valid;

        private bool expDateValid;

        private int checkResult;

        private bool cardLengthValid;

        private bool commercialCard;

        /// <summary>
        /// 1 selects local validation and 0 the gateway service; j stores no other value, because
        /// it accepts only LOCAL or GLOBAL.
        /// </summary>
        private int validationMode;

        private CreditCard localValidator = new CreditCard();

        private WWO response = new WWO();

        private BitPad cardTypeName = new BitPad();

        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructor for WWv.
        /// </summary>
        public WWv(object owner, object context) : base(owner, context)
        {
            // An owner of any other type leaves T null, so f and h then drop error and status
            // events without raising them.
            if (owner is WaP)
                T = (WaP)owner;
            // Reset runs here so a new instance starts in gateway mode with every result cleared.
            z();
        }

        #endregion

        #region Public Methods - (Overrides)

        /// <summary>
        /// Raises the error event of the owner.
        /// </summary>
        public override void f(int code, string description)
        {
            if (this.T != null)
                this.T.FireError(code, description);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Raises the status event of the owner.
        /// </summary>
        public void h(string status)
        {
            if (this.T != null)
                this.T.FireStatus(status);
        }

        /// <summary>
        /// Gets the validation response.
        /// </summary>
        public WWO p()
        {
            return response;
        }

        /// <summary>
        /// Handles the configuration settings of the validator.
        /// </summary>
        protected internal override string j(FunctionArguments setting)
        {
            // On read ValidationMode returns LOCAL or GLOBAL. On write any other word throws and
            // leaves the mode unchanged. Other setting names fall through to the base class.
            if (setting.E("ValidationMode"))
            {
                if (setting.e())
                    return this.validationMode == 1 ? "LOCAL" : "GLOBAL";
                else
                {
                    if (rm.w(setting.F(), "LOCAL"))
                        this.validationMode = 1;
                    else if (rm.w(setting.F(), "GLOBAL"))
                        this.validationMode = 0;
                    else
                        throw new ru(-1, "Invalid ValidationMode config.");
                    return "";
                }

            }
            else
                return base.j(setting);
        }

        /// <summary>
        /// Gets the card type id.
        /// </summary>
        public int w()
        {
            return this.cardTypeId;
        }

        /// <summary>
        /// Gets the card type name.
        /// </summary>
        public string o()
        {
            return cardTypeName.o();
        }

        /// <summary>
        /// Gets whether the check digit is valid.
        /// </summary>
        public bool n()
        {
            return this.mod10Valid;
        }

        /// <summary>
        /// Gets whether the expiration date is valid.
        /// </summary>
        public bool k()
        {
            return this.expDateValid;
        }

        /// <summary>
        /// Gets the additional check result.
        /// </summary>
        public int s()
        {
            return this.checkResult;
        }

        /// <summary>
        /// Gets whether the card length is valid.
        /// </summary>
        public bool x()
        {
            return this.cardLengthValid;
        }

        /// <summary>
        /// Gets the card number.
        /// </summary>
        public string i()
        {
            return localValidator.R();
        }

        /// <summary>
        /// Gets the expiration month.
        /// </summary>
        public int F()
        {
            return localValidator.d();
        }

        /// <summary>
        /// Gets the expiration year.
        /// </summary>
        public int A()
        {
            return localValidator.k();
        }

        /// <summary>
        /// Gets the additional check data.
        /// </summary>
        public string qp()
        {
            return localValidator.J();
        }

        /// <summary>
        /// Sets the card number.
        /// </summary>
        public void R(string value)
        {
            localValidator.L(value);
        }

        /// <summary>
        /// Sets the expiration month.
        /// </summary>
        public void d(int value)
        {
            localValidator.C(value);
        }

        /// <summary>
        /// Sets the expiration year.
        /// </summary>
        public void k(int value)
        {
            localValidator.h(value);
        }

        /// <summary>
        /// Sets the additional check data.
        /// </summary>
        public void J(string value)
        {
            localValidator.s(value);
        }

        /// <summary>
        /// Requests the network id of the card.
        /// </summary>
        public int qq()
        {
            int result = 0;
            vj(0);
            X.i();

            // Build & transmit the request
            WWs message = new WWs();

            // Credentials are checked before any field is added, so a missing UserId or Password
            // throws with nothing sent.
            if (W.J() == 0) throw new ru(593, "UserId is required for this transaction.");
            if (y.J() == 0) throw new ru(593, "Password is required for this transaction.");

            this.u("GlobalUserName", W.o());
            this.u("GlobalPassword", y.o());
            this.u("CardNumber", this.i());
            SendRequest("GlobalPay/validate.asmx/GetNetworkID");

            // get results from host response
            response.V(djr.L(X, "/Response/Result"));
            response.p(djr.L(X, "/Response/RespMSG"));
            response.B(djr.L(X, "/Response/AuthCode"));
            response.k(djr.L(X, "/Response/HostCode"));
            response.E(djr.L(X, "/Response/Message"));
            // OfflineSupported comes from the key-value pairs inside Message2, not from an element
            // of its own.
            message.h(djr.L(X, "/Response/Message2"));
            response.Y(message.R("OfflineSupported"));

            return result;
        }

        /// <summary>
        /// Validates the card.
        /// </summary>
        public int qw()
        {
            int result = 0;

            // Results are cleared before any request, so a call that throws part way leaves no
            // values from an earlier card.
            this.cardTypeId = 0;
            this.cardTypeName.N();
            this.mod10Valid = false;
            this.expDateValid = false;
            this.cardLengthValid = false;
            this.commercialCard = false;
            this.checkResult = 0;

            // Local mode returns from this block, and no gateway request is made.
            if (this.validationMode == 1)
            {

                localValidator.Y();

                // Set results from the local validator
                this.cardTypeId = localValidator.s();
                this.cardTypeName.k(localValidator.w());
                this.mod10Valid = localValidator.V();
                this.expDateValid = localValidator.i();
                this.cardLengthValid = false;
                this.checkResult = localValidator.E();

                return result;
            }

            // The additional check runs only when check data is set; otherwise checkResult stays
            // 0.
            if (q(localValidator.J()) > 0)
            {
                localValidator.Z();
                this.checkResult = localValidator.E();
            }

            // The type id comes from the local table even in gateway mode, while the type name
            // comes from the gateway.
            this.cardTypeId = CreditCard.E(this.i());
            // Each result is a separate request in this order. If a later one throws, the earlier
            // results stay set and the later ones stay cleared.
            this.qy();
            this.qc();
            this.qr();
            this.qn();
            this.qo();

            return result;
        }

        /// <summary>
        /// Method Reset.
        /// </summary>
        public override void z()
        {
            // A new response object replaces the old one, so a WWO taken earlier from p keeps its
            // old values.
            response = new WWO();
            // Reset always returns to gateway mode.
            this.validationMode = 0;
            response.h();
            this.cardTypeId = 0;
            cardTypeName.N();
            this.mod10Valid = false;
            this.expDateValid = false;
            this.checkResult = 0;
            this.cardLengthValid = false;
            base.z();
        }

        /// <summary>
        /// Method IsCommercialCard.
        /// </summary>
        public bool qU()
        {
            // get result from host & return
            this.qo();
            return this.commercialCard;
        }

        /// <summary>
        /// Requests the card type.
        /// </summary>
        public int qy()
        {
            int result = 0;
            this.vj(0);
            this.u("CardNumber", this.i());
            this.SendRequest("GlobalPay/validate.asmx/GetCardType");
            this.cardTypeName.k(this.ReadResult());
            return result;
        }

        /// <summary>
        /// Requests whether the card is a commercial card.
        /// </summary>
        public int qo()
        {
            int result = 0;

            this.vj(0);

            this.u("CardNumber", this.i());
            SendRequest("GlobalPay/validate.asmx/IsCommercialCard");

            // ReadResult returns an empty string on any failure, and that text is what gets
            // converted here.
            this.commercialCard = WWC.E(ReadResult());

            return result;
        }

        /// <summary>
        /// Requests whether the card length is valid.
        /// </summary>
        public int qn()
        {
            int result = 0;

            vj(0);

            this.u("CardNumber", this.i());
            SendRequest("GlobalPay/validate.asmx/ValidCardLength");

            this.cardLengthValid = WWC.E(ReadResult());

            return result;
        }

        /// <summary>
        /// Requests whether the expiration date is valid.
        /// </summary>
        public int qr()
        {
            BitPad expiration = new BitPad();
            int result = 0;

            this.vj(0);
            // The expiry is sent as MMYY; month 3 with year 2027 gives "0327".
            FormatExpirationDate(this.F(), this.A(), expiration);
            this.u("ExpDate", expiration.o());
            SendRequest("/GlobalPay/validate.asmx/ValidExpDate");
            this.expDateValid = WWC.E(ReadResult());

            return result;
        }

        /// <summary>
        /// Requests whether the check digit is valid.
        /// </summary>
        public int qc()
        {
            int result = 0;

            vj(0);
            this.u("CardNumber", this.i());
            SendRequest("GlobalPay/validate.asmx/ValidMod10");
            this.mod10Valid = WWC.E(ReadResult());

            return result;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Writes the expiration date as MMYY.
        /// </summary>
        private int FormatExpirationDate(int month, int year, BitPad target)
        {
            // The month must be 1 to 12 before anything is written to target.
            if (month < 1 || month > 12)
                throw new ru(-1, "Invalid expiration month. Must be between 1 and 12.");

            // Four-digit years 2000 to 2099 are cut to two digits (2027 gives 27). 1999 stays four
            // digits and fails the next check. Year 5 is padded to "05".
            if (year >= 2000 && year <= 2099)
                year %= 100;
            if (year < 0 || year > 99)
                throw new ru(-1, "Invalid expiration year. Must be between 00 and 99.");

            if (month < 10)
                target.m('0');
            target.w(month);
            if (year < 10)
                target.m('0');
            target.w(year);

            return 0;
        }

        /// <summary>
        /// Reads the text of the response document.
        /// </summary>
        private string ReadResult()
        {
            // Any parse failure gives an empty string instead of an exception, so callers read a
            // false or empty result rather than an error.
            try
            {
                X.i();
                X.vD(true);
                X.vW(G.o());
                X.vH("/");
                return X.cW();
            }
            catch (System.Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Posts the request to the given service path.
        /// </summary>
        private int SendRequest(string path)
        {
            int result = 0;

            // X is cleared before posting so the response read afterwards cannot mix with a
            // previous one.
            X.i();
            o(path);
            X.vD(true);
            X.vW(G.o());

            return result;
        }
        #endregion
    }
    #endregion
}
