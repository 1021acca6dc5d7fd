namespace calvirix
{
    #region WWu class
    /// <summary>
    /// Credit card transactions through the gateway.
    /// </summary>
    internal sealed class WWu : WWL
    {
        #region Public Fields

        /// <summary>
        /// Owning component.
        /// </summary>
        internal War t = null;

        #endregion

        #region Private Fields

        /// <summary>
        /// 0 omits the Presentation element, 1 sends True and 2 sends False; h admits no other
        /// value.
        /// </summary>
        private int cardPresent;

        private BitPad customerStreet = new BitPad();

        private BitPad customerZip = new BitPad();

        private BitPad serverId = new BitPad();

        private WWq response = new WWq();

        private BitPad tipAmount = new BitPad();

        private BitPad customerId = new BitPad();

        private BitPad taxAmount = new BitPad();

        private BitPad poNumber = new BitPad();

        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructor for WWu.
        /// </summary>
        public WWu(object owner, object context) : base(owner, context)
        {
            // An owner of any other type leaves t null, so error and status events are dropped.
            if (owner is War)
                t = (War)owner;
            z();
        }

        #endregion

        #region Public Methods - (Overrides)

        /// <summary>
        /// Raises the error event of the owner.
        /// </summary>
        public override void f(int code, string description)
        {
            if (this.t != null)
                this.t.FireError(code, description);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Raises the status event of the owner.
        /// </summary>
        public void F(string status)
        {
            if (this.t != null)
                this.t.FireStatus(status);
        }

        /// <summary>
        /// Gets the transaction response.
        /// </summary>
        public WWq k()
        {
            return response;
        }

        /// <summary>
        /// Gets the customer street.
        /// </summary>
        public string B()
        {
            return customerStreet.o();
        }

        /// <summary>
        /// Gets the customer zip.
        /// </summary>
        public string p()
        {
            return customerZip.o();
        }

        /// <summary>
        /// Gets the server id.
        /// </summary>
        public string V()
        {
            return serverId.o();
        }

        /// <summary>
        /// Gets the tip amount.
        /// </summary>
        public string E()
        {
            return tipAmount.o();
        }

        /// <summary>
        /// Gets the customer id.
        /// </summary>
        public string Y()
        {
            return customerId.o();
        }

        /// <summary>
        /// Gets the tax amount.
        /// </summary>
        public string C()
        {
            return taxAmount.o();
        }

        /// <summary>
        /// Gets the purchase order number.
        /// </summary>
        public string Q()
        {
            return poNumber.o();
        }

        /// <summary>
        /// Gets the card present mode.
        /// </summary>
        public int n()
        {
            return cardPresent;
        }

        /// <summary>
        /// Sets the customer id.
        /// </summary>
        public int x(string value)
        {
            return customerId.k(value);
        }

        /// <summary>
        /// Sets the customer street.
        /// </summary>
        public int n(string value)
        {
            return customerStreet.k(value);
        }

        /// <summary>
        /// Sets the customer zip.
        /// </summary>
        public int i(string value)
        {
            return customerZip.k(value);
        }

        /// <summary>
        /// Sets the server id.
        /// </summary>
        public int J(string value)
        {
            return serverId.k(value);
        }

        /// <summary>
        /// Sets the tip amount.
        /// </summary>
        public int p(string value)
        {
            return tipAmount.k(value);
        }

        /// <summary>
        /// Sets the tax amount.
        /// </summary>
        public int R(string value)
        {
            return taxAmount.k(value);
        }

        /// <summary>
        /// Sets the purchase order number.
        /// </summary>
        public int E(string value)
        {
            return poNumber.k(value);
        }

        /// <summary>
        /// Method CardPresent.
        /// </summary>
        public int h(int mode)
        {
            int result = 0;

            // Only 0 to 2 are accepted; an invalid mode throws before the field changes.
            switch (mode)
            {
                case 0:
                case 1:
                case 2:
                    break;
                default:
                    throw new ru(-1, "Invalid value for CardPresent.");
            }

            this.cardPresent = mode;

            return result;
        }

        /// <summary>
        /// Method Auth.
        /// </summary>
        public int d()
        {
            int result = 0;
            this.vj(0);
            this.BuildCardTransaction("Auth");
            SendTransaction();
            return result;
        }

        /// <summary>
        /// Method Capture.
        /// </summary>
        public int Q(string pnRef)
        {
            int result = 0;

            // Build the extended data value
            BitPad extData = new BitPad();

            // Verify that a valid PNRef string has been specified, which is required for the capture.
            if (q(pnRef) == 0)
                throw new ru(593, "The PNRef parameter is required for Capture transactions.");
            this.vj(0);

            // put xml into the extdata portion of the post message
            B(extData, "TermType", ((WWC)this).u());
            B(extData, "CVPresence", Wbn.lt(djd.d()));
            B(extData, "TipAmt", this.E());
            B(extData, "PONum", this.Q());
            B(extData, "TaxAmt", this.C());

            // Build transaction request message
            this.u("GlobalUserName", this.L());
            this.u("GlobalPassword", ((WWC)this).Y());
            // Capture is posted as a Force that names the earlier transaction by PNRef and carries
            // no card data.
            this.u("TransType", "Force");
            this.u("CardNum", "");
            this.u("ExpDate", "");
            this.u("MagData", "");
            this.u("NameOnCard", "");
            // With no transaction amount set, Amount is sent as "0".
            this.u("Amount", q(base.C()) > 0 ? base.C() : "0");
            this.u("InvNum", "");
            this.u("PNRef", pnRef);
            this.u("Zip", "");
            this.u("Street", "");
            this.u("CVNum", "");
            this.u("ExtData", extData.o());

            SendTransaction();

            return result;
        }

        /// <summary>
        /// Method Return with card data.
        /// </summary>
        public int Ik()
        {
            int result = 0;

            // Build the extended data value
            BitPad extData = new BitPad();
            this.vj(0);

            // Source 8 is rewritten to 4 on the card object itself, so every later read of the
            // card sees 4.
            if (djd.g() == 8)
                djd.i(4);

            // Contactless sources 5 and 6 are rejected for a card return.
            if ((djd.g() == 5) || (djd.g() == 6))
                throw new ru(-1, "Contactless DES is valid only for Sale and AuthOnly Transaction types.");

            // The track is parsed only once; h may throw on invalid data.
            if (!djd.n())
                djd.h();

            // Do basic card number validation
            ValidateCardTransaction();

            // put xml into the extdata portion of the post message
            B(extData, "TermType", ((WWC)this).u());
            B(extData, "CustomerID", this.Y());
            B(extData, "EntryMode", Wbn.lR(djd.g()));
            // With duplicate checking on (t true) Force is sent as "F", and with it off as "T".
            B(extData, "Force", base.t ? "F" : "T");
            B(extData, "PONum", this.Q());
            B(extData, "TaxAmt", this.C());

            this.AppendPresentation(extData);

            // put device capabilities in extdata portion of the post message
            if (this.b)
            {
                extData.p("<DeviceCapability>\r\n");
                B(extData, "PinCapable", this.dja ? "true" : "false");
                B(extData, "ContactOnly", this.djb ? "true" : "false");
                extData.p("\r\n</DeviceCapability>\r\n");
            }

            // Build transaction request message
            this.u("GlobalUserName", this.L());
            this.u("GlobalPassword", ((WWC)this).Y());
            this.u("TransType", "Return");
            this.u("CardNum", djd.C());
            this.u("ExpDate", djd.F());
            this.u("MagData", djd.p());
            this.u("NameOnCard", this.s());
            this.u("Amount", base.C());
            this.u("InvNum", "");
            this.u("PNRef", "");
            this.u("Zip", "");
            this.u("Street", "");
            this.u("CVNum", "");
            this.u("ExtData", extData.o());

            SendTransaction();

            return result;
        }

        /// <summary>
        /// Method Return.
        /// </summary>
        public int L(string pnRef)
        {
            int result = 0;

            // Build the extended data value
            BitPad extData = new BitPad();

            vj(0);

            // The null test comes first so q never receives null.
            if (pnRef == null || q(pnRef) == 0)
                throw new ru(593, "The PNRef parameter is required for Refund transactions.");

            // An empty amount, "0" or "0.00" is rejected; other spellings of zero such as "00"
            // pass this test.
            if ((djg.J() == 0) || (djg.x("0")) || djg.x("0.00"))
                throw new ru(593, "The TransactionAmount property is required for Refund transactions.");

            // put xml into the extdata portion of the post message
            B(extData, "TermType", ((WWC)this).u());

            // Build transaction request message
            this.u("GlobalUserName", this.L());
            this.u("GlobalPassword", ((WWC)this).Y());
            this.u("TransType", "Return");
            this.u("CardNum", "");
            this.u("ExpDate", "");
            this.u("MagData", "");
            this.u("NameOnCard", "");
            this.u("Amount", base.C());
            this.u("InvNum", "");
            this.u("PNRef", pnRef);
            this.u("Zip", "");
            this.u("Street", "");
            this.u("CVNum", "");
            this.u("ExtData", extData.o());

            SendTransaction();

            return result;
        }

        /// <summary>
        /// Method Force.
        /// </summary>
        public int Z(string voiceAuthCode)
        {
            int result = 0;

            // Build the extended data value
            BitPad extData = new BitPad();
            vj(0);

            if (djd == null)
                throw new ru(-1, "Card property cannot be null.");

            // Contactless is rejected before source 8 is rewritten to 4. After the rewrite only
            // manual entry (4) may continue.
            if (djd.g() == 5 || djd.g() == 6)
                throw new ru(-1, "Contactless DES is valid only for Sale and AuthOnly Transaction types.");

            if (djd.g() == 8)
                djd.i(4);

            if (djd.g() != 4)
                throw new ru(-1, "Card must be manually entered for Force transactions.");

            if (q(djd.C()) == 0)
                throw new ru(593, "Card number and expiration date are required for a Force transaction.");

            if (q(voiceAuthCode) == 0)
                throw new ru(593, "The VoiceAuthCode parameter is required for Force transactions.");

            // Any non-empty amount passes here, including "0", unlike the Return check.
            if (djg.J() == 0)
                throw new ru(593, "The TransactionAmount property is required for Force transactions.");

            // put xml into the extdata portion of the post message
            B(extData, "TermType", ((WWC)this).u());
            B(extData, "CustomerID", this.Y());
            B(extData, "EntryMode", Wbn.lR(djd.g()));
            B(extData, "ServerID", this.V());
            B(extData, "RegisterNum", base.n());
            B(extData, "TipAmt", this.E());
            B(extData, "PONum", this.Q());
            B(extData, "TaxAmt", this.C());
            B(extData, "AuthCode", voiceAuthCode);
            B(extData, "Force", base.t ? "F" : "T");

            this.AppendPresentation(extData);

            // place device capability data inside extdata element
            if (this.b)
            {
                extData.p("<DeviceCapability>\r\n");
                B(extData, "PinCapable", this.dja ? "true" : "false");
                B(extData, "ContactOnly", this.djb ? "true" : "false");
                extData.p("\r\n</DeviceCapability>\r\n");
            }

            // Build transaction request message
            this.u("GlobalUserName", this.L());
            this.u("GlobalPassword", ((WWC)this).Y());
            this.u("TransType", "Force");
            this.u("CardNum", djd.C());
            this.u("ExpDate", djd.F());
            this.u("MagData", "");
            this.u("NameOnCard", this.s());
            this.u("Amount", base.C());
            this.u("InvNum", T());
            this.u("PNRef", "");
            this.u("Zip", "");
            this.u("Street", "");
            this.u("CVNum", "");
            this.u("ExtData", extData.o());

            SendTransaction();

            return result;
        }

        /// <summary>
        /// Method Sale.
        /// </summary>
        public int II()
        {
            int result = 0;

            this.vj(0);
            this.BuildCardTransaction("Sale");
            SendTransaction();

            return result;
        }

        /// <summary>
        /// Method Void.
        /// </summary>
        public int xF(string pnRef)
        {
            int result = 0;

            // Void and Reversal send only the PNRef, with no card data and no amount.
            this.BuildReferenceTransaction("Void", pnRef);
            SendTransaction();

            return result;
        }

        /// <summary>
        /// Method Reversal.
        /// </summary>
        public int xx(string pnRef)
        {
            int result = 0;
            this.BuildReferenceTransaction("Reversal", pnRef);
            SendTransaction();
            return result;
        }

        /// <summary>
        /// Method RepeatSale.
        /// </summary>
        public int xv(string pnRef)
        {
            int result = 0;

            vj(0);

            // Build the extended data value
            BitPad extData = new BitPad();

            // The null test comes first so q never receives null.
            if ((pnRef == null) || (q(pnRef) == 0))
                throw new ru(593, "The PNRef parameter is required for RepeatSale transactions.");

            // put xml into the extdata portion of the post message
            B(extData, "TermType", ((WWC)this).u());
            B(extData, "Force", base.t ? "F" : "T");

            this.u("GlobalUserName", this.L());
            this.u("GlobalPassword", ((WWC)this).Y());
            this.u("TransType", "RepeatSale");
            this.u("CardNum", "");
            this.u("ExpDate", "");
            this.u("MagData", "");
            this.u("NameOnCard", "");
            this.u("Amount", base.C());
            this.u("InvNum", T());
            this.u("PNRef", pnRef);
            this.u("Zip", "");
            this.u("Street", "");
            this.u("CVNum", "");
            this.u("ExtData", extData.o());

            SendTransaction();

            return result;
        }

        /// <summary>
        /// Method AVSOnly.
        /// </summary>
        public int IU()
        {
            int result = 0;
            this.vj(0);

            // Build the extended data value
            BitPad extData = new BitPad();

            if (djd == null)
                throw new ru(593, "Card property cannot be null.");

            // If card track has not been parsed - parse it.
            // This call will throw an exception if the data is invalid.
            if (!djd.n())
                djd.h();

            if (q(djd.C()) == 0)
                throw new ru(593, "Card number and expiration date are required for AVSOnly transactions.");

            if (customerZip.J() == 0)
                throw new ru(593, "The CustomerZip property is required for AVSOnly transactions.");

            // put xml into the extdata portion of the post message
            B(extData, "TermType", ((WWC)this).u());

            // Build transaction request message
            this.u("GlobalUserName", this.L());
            this.u("GlobalPassword", ((WWC)this).Y());
            // The CardVerify setting changes only the TransType name; the fields sent stay the
            // same.
            this.u("TransType", this.diz ? "CardVerify" : "AVSOnly");
            this.u("CardNum", djd.C());
            this.u("ExpDate", djd.F());
            this.u("MagData", "");
            this.u("NameOnCard", this.s());
            this.u("Amount", "");
            this.u("InvNum", T());
            // PNRef is sent only when one has been stored.
            this.u("PNRef", q(this.a.o()) > 0 ? this.a.o() : "");
            this.u("Zip", this.p());
            this.u("Street", this.B());
            this.u("CVNum", djd.i());
            this.u("ExtData", extData.o());

            SendTransaction();

            // The PNRef from the response is stored, so the next card transaction sends it and
            // skips ValidateCardTransaction.
            this.a.k(this.response.bb());

            return result;
        }

        /// <summary>
        /// Method BalanceInquiry.
        /// </summary>
        public int IB()
        {
            int result = 0;
            this.vj(0);
            BitPad extData = new BitPad();

            if (djd == null)
                throw new ru(593, "Card property cannot be null.");

            if (q(djd.C()) == 0)
                throw new ru(593, "Card number and expiration date are required for balance inquiry transactions.");

            // put xml into the extdata portion of the post message
            B(extData, "TermType", ((WWC)this).u());

            // Build transaction request message
            this.u("GlobalUserName", this.L());
            this.u("GlobalPassword", ((WWC)this).Y());
            this.u("TransType", "Inquire");
            this.u("CardNum", djd.C());
            this.u("ExpDate", djd.F());
            this.u("MagData", "");
            this.u("NameOnCard", "");
            this.u("Amount", "");
            this.u("InvNum", "");
            this.u("PNRef", q(this.a.o()) > 0 ? this.a.o() : "");
            this.u("Zip", "");
            this.u("Street", "");
            this.u("CVNum", "");
            this.u("ExtData", extData.o());

            SendTransaction();

            return result;
        }

        /// <summary>
        /// Method TipAdjustment.
        /// </summary>
        public int n(string pnRef, string gratuityAmount)
        {
            int result = 0;

            vj(0);

            // Build the extended data value
            BitPad extData = new BitPad();

            // The PNRef is checked before the gratuity, so with both missing the PNRef error is
            // the one thrown.
            if (pnRef == null || q(pnRef) == 0)
                throw new ru(593, "The PNRef parameter is required for TipAdjustment transactions.");

            if (q(gratuityAmount) == 0)
                throw new ru(593, "The GratuityAmount parameter is required for TipAdjustment transactions.");

            // put xml into the extdata portion of the post message
            B(extData, "TermType", ((WWC)this).u());
            B(extData, "TipAmt", gratuityAmount);
            B(extData, "Force", base.t ? "F" : "T");

            // Build transaction request message
            this.u("GlobalUserName", this.L());
            this.u("GlobalPassword", ((WWC)this).Y());
            this.u("TransType", "Adjustment");
            this.u("CardNum", "");
            this.u("ExpDate", "");
            this.u("MagData", "");
            this.u("NameOnCard", "");
            this.u("Amount", "");
            this.u("InvNum", "");
            this.u("PNRef", pnRef);
            this.u("Zip", "");
            this.u("Street", "");
            this.u("CVNum", "");
            this.u("ExtData", extData.o());

            SendTransaction();

            return result;
        }

        /// <summary>
        /// Method Reset.
        /// </summary>
        public override void z()
        {
            this.customerStreet.N();
            customerZip.N();
            this.serverId.N();
            this.tipAmount.N();
            this.customerId.N();
            this.taxAmount.N();
            this.poNumber.N();
            response.SN();
            cardPresent = 0;

            base.z();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Sends the transaction request and reads the response.
        /// </summary>
        private int SendTransaction()
        {
            int result = 0;

            // The previous response text and values are cleared first, so a send that throws
            // leaves no stale results behind.
            G.N();

            // RESET prior transaction response data
            response.SN();

            // Send request
            ((WWC)this).X.i();
            // Credentials and server are checked after clearing and before posting; a missing one
            // throws with nothing sent.
            this.yo();
            ((WWC)this).o("GlobalPay/transact.asmx/ProcessCreditCard");
            this.k(response);

            return result;
        }

        /// <summary>
        /// Builds a card based transaction request.
        /// </summary>
        private int BuildCardTransaction(string transType)
        {
            int result = 0;

            // Build the extended data value
            BitPad extData = new BitPad();
            vj(0);

            // The track is parsed once; h may throw on invalid data.
            if (!djd.n())
                djd.h();

            // Card and amount validation is skipped when a PNRef refers to an earlier transaction.
            if (this.a.J() == 0)
                ValidateCardTransaction();

            // put xml into the extdata portion of the post message
            B(extData, "TermType", ((WWC)this).u());
            B(extData, "Force", base.t ? "F" : "T");
            B(extData, "CustomerID", this.Y());
            B(extData, "CVPresence", Wbn.lt(djd.d()));
            B(extData, "EMVEnabled", this.b ? "True" : "False");

            // For EMV, EntryMode follows the EMV entry source unless the card source is
            // contactless (5 or 6).
            if (this.b)
            {
                // The Auth branch admits no kiosk sources 2 and 3; those throw here.
                if (B(transType, "Auth") == 0)
                {
                    if ((djd.g() == 5) || (djd.g() == 6))
                    {
                        B(extData, "EntryMode", "Contactless");
                    }
                    else
                    {
                        switch (this.u())
                        {
                            case 0:
                                B(extData, "EntryMode", "EMV");
                                break;
                            case 1:
                                B(extData, "EntryMode", "EMVContactless");
                                break;
                            case 4:
                                B(extData, "EntryMode", "EMVSwipe");
                                break;
                            case 5:
                                B(extData, "EntryMode", "EMVManual");
                                break;
                            default:
                                throw new ru(-1, "Invalid EMVEntryDataSource for this transaction type.");
                        }
                    }
                }
                else
                {
                    if ((djd.g() == 5) || (djd.g() == 6))
                    {
                        B(extData, "EntryMode", "Contactless");
                    }
                    else
                    {
                        switch (this.u())
                        {
                            case 0:
                                B(extData, "EntryMode", "EMV");
                                break;
                            case 1:
                                B(extData, "EntryMode", "EMVContactless");
                                break;
                            case 2:
                                B(extData, "EntryMode", "EMVKiosk");
                                break;
                            case 3:
                                B(extData, "EntryMode", "EMVKioskContactless");
                                break;
                            case 4:
                                B(extData, "EntryMode", "EMVSwipe");
                                break;
                            case 5:
                                B(extData, "EntryMode", "EMVManual");
                                break;
                            default:
                                throw new ru(-1, "EMVEntryDataSource must be specified.");
                        }
                    }
                }
                extData.p("<DeviceCapability>\r\n");
                B(extData, "PinCapable", this.dja ? "true" : "false");
                B(extData, "ContactOnly", this.djb ? "true" : "false");
                extData.p("\r\n</DeviceCapability>\r\n");
            }
            else
            {
                B(extData, "EntryMode", Wbn.lR(djd.g()));
            }

            // Check if EMV fields are set
            if (dix.J() > 0)
            {
                B(extData, "EMVData", this.J());
                B(extData, "Pin", this.M());
                B(extData, "KeySerialNumber", this.F());
            }

            B(extData, "ServerID", this.V());
            B(extData, "RegisterNum", base.n());
            B(extData, "TipAmt", this.E());
            B(extData, "PONum", this.Q());
            B(extData, "TaxAmt", this.C());

            this.AppendPresentation(extData);

            // Build transaction request message
            this.u("GlobalUserName", this.L());
            this.u("GlobalPassword", ((WWC)this).Y());
            this.u("TransType", transType);
            this.u("CardNum", djd.C());
            this.u("ExpDate", djd.F());
            this.u("MagData", djd.p());
            this.u("NameOnCard", this.s());
            this.u("Amount", base.C());
            this.u("InvNum", T());
            this.u("PNRef", q(this.a.o()) > 0 ? this.a.o() : "");
            this.u("Zip", this.p());
            this.u("Street", this.B());
            this.u("CVNum", djd.i());
            this.u("ExtData", extData.o());

            return result;
        }

        /// <summary>
        /// Builds a transaction request that refers to an earlier transaction.
        /// </summary>
        private int BuildReferenceTransaction(string transType, string pnRef)
        {
            int result = 0;
            vj(0);

            // Build the extended data value
            BitPad extData = new BitPad();

            // Verify that a valid PNRef string has been specified.
            if (pnRef == null || q(pnRef) == 0)
            {
                BitPad message = new BitPad();
                message.k("The PNRef parameter is required for ");
                message.p(transType);
                message.p(" transactions.");
                throw new ru(593, message.o());
            }

            // put xml into the extdata portion of the post message
            B(extData, "TermType", ((WWC)this).u());

            // Build transaction request message
            this.u("GlobalUserName", this.L());
            this.u("GlobalPassword", ((WWC)this).Y());
            this.u("TransType", transType);
            this.u("CardNum", "");
            this.u("ExpDate", "");
            this.u("MagData", "");
            this.u("NameOnCard", "");
            this.u("Amount", "");
            this.u("InvNum", "");
            this.u("PNRef", pnRef);
            this.u("Zip", "");
            this.u("Street", "");
            this.u("CVNum", "");
            this.u("ExtData", extData.o());

            return result;
        }

        /// <summary>
        /// Appends the card present element to the extended data.
        /// </summary>
        private int AppendPresentation(BitPad extData)
        {
            int result = 0;

            string value = "";

            // Case 0 returns before any element is written, so no empty Presentation element is
            // produced.
            switch (this.cardPresent)
            {
                case 1:
                    value = "True";
                    break;
                case 2:
                    value = "False";
                    break;
                case 0:
                    return 0;
            }

            // put xml into the extdata portion of the post message
            extData.p("<Presentation>");
            B(extData, "CardPresent", value);
            extData.p("</Presentation>");

            return result;
        }

        /// <summary>
        /// Validates the card data and amount of the transaction.
        /// </summary>
        private int ValidateCardTransaction()
        {
            if (djd == null)
                throw new ru(-1, "Card property cannot be null.");

            // Keyed sources 4 and 8 need a card number; every other source needs magnetic stripe
            // data.
            if (djd.g() == 4 || djd.g() == 8)
            {
                if (q(djd.C()) == 0)
                    throw new ru(-1, "When the Card EntryDataSource is set to Manual or IVR, the Card Number and expiration date must be specified.");
            }
            else
            {
                if (q(djd.p()) == 0)
                    throw new ru(-1, "When the Card EntryDataSource is set to MagneticStripe or Kiosk, the MagneticStripe must be specified.");
            }

            // An empty amount, "0" or "0.00" is rejected.
            if ((djg.J() == 0) || (djg.x("0")) || djg.x("0.00"))
                throw new ru(593, "The TransactionAmount property is required for Sale and AuthOnly transactions.");

            // Swipe and keyed fallback require EMV capability
            if (this.diy == 4 || this.diy == 5)
            {
                if (!this.b)
                    throw new ru(-1, "When processing swipe or keyed fallback transactions, the EMVCapable configuration setting must be set to True.");
            }

            return 0;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Handles the configuration settings of the transaction.
        /// </summary>
        protected internal override string j(FunctionArguments setting)
        {
            if (setting.E("CardPresent"))
            {
                if (setting.e())
                    return this.n().ToString() ?? "";
                else
                {
                    // h validates the value, so an invalid CardPresent setting throws.
                    this.h(setting.q());
                    return "";
                }
            }
            else
                return base.j(setting);
        }
        #endregion
    }
    #endregion
}
