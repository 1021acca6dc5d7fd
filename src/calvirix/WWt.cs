namespace calvirix
{
    #region WWt class
    /// <summary>
    /// EBT (benefit card) transactions through the gateway: sale, refund, balance inquiry and
    /// voucher sale. Modelled on the debit engine WWX: the card is swiped or keyed and the PIN
    /// comes from a PIN pad as an encrypted block with its key serial number.
    /// </summary>
    internal sealed class WWt : WWL
    {
        internal Wab dlh = null;

        /// <summary>
        /// 0 cash benefits, 1 food stamps.
        /// </summary>
        private int benefitType;

        private WWm response = new WWm();

        private BitPad cashBackAmount = new BitPad();

        private BitPad encryptedPin = new BitPad();

        private BitPad keySerialNumber = new BitPad();

        /// <summary>
        /// Errors and status reach the owner only when it is a Wab; with any other owner they are
        /// dropped.
        /// </summary>
        public WWt(object owner, object context) : base(owner, context)
        {
            if (owner is Wab)
                dlh = (Wab)owner;
            z();
        }

        public override void f(int code, string description)
        {
            if (dlh != null)
                dlh.FireError(code, description);
        }

        public void i(string message)
        {
            if (dlh != null)
                dlh.FireStatus(message);
        }

        public WWm E()
        {
            return response;
        }

        public int p()
        {
            return benefitType;
        }

        /// <summary>
        /// Only 0 (cash benefits) and 1 (food stamps) are accepted.
        /// </summary>
        public void B(int value)
        {
            if (value < 0 || value > 1)
                throw new ru(-1, "Invalid value for BenefitType.");
            benefitType = value;
        }

        /// <summary>
        /// Gets the cash back amount. (The EMV online PIN getter of WWL has the same signature.)
        /// </summary>
        public new string M()
        {
            return cashBackAmount.o();
        }

        public int R(string value)
        {
            return cashBackAmount.k(value);
        }

        /// <summary>
        /// Gets the encrypted PIN block. (The EMV data getter of WWL has the same signature.)
        /// </summary>
        public new string J()
        {
            return encryptedPin.o();
        }

        public int V(string value)
        {
            return encryptedPin.k(value);
        }

        /// <summary>
        /// Gets the key serial number. (The amount getter of WWL has the same signature and is
        /// reached through a WWL cast.)
        /// </summary>
        public new string C()
        {
            return keySerialNumber.o();
        }

        /// <summary>
        /// A 20-character KSN padded with FFFF is cut by four characters, as in WWX.
        /// </summary>
        public int k(string value)
        {
            int result = 0;
            keySerialNumber.k(value);
            if (keySerialNumber.J() == 20 && keySerialNumber.A("FFFF"))
            {
                keySerialNumber.qm(4);
            }
            return result;
        }

        public new string Y()
        {
            return ((WWC)this).Y();
        }

        public new void Y(string password)
        {
            ((WWC)this).Y(password);
        }

        /// <summary>
        /// BalanceInquiry.
        /// </summary>
        public new int k()
        {
            return Send("Inquire", "", "", "");
        }

        /// <summary>
        /// Refund: a return must reference the original transaction.
        /// </summary>
        public int n(string pnRef)
        {
            if (q(pnRef) == 0)
                throw new ru(593, "The PNRef parameter is required for Refund transactions.");
            return Send("Return", pnRef, "", "");
        }

        /// <summary>
        /// Sale.
        /// </summary>
        public new int R()
        {
            return Send("Sale", "", "", "");
        }

        /// <summary>
        /// VoucherSale: a food stamp sale authorized by voice, entered from the paper voucher.
        /// </summary>
        public new int u(string authCode, string voucherNumber)
        {
            if (q(authCode) == 0)
                throw new ru(593, "The AuthCode parameter is required for VoucherSale transactions.");
            if (q(voucherNumber) == 0)
                throw new ru(593, "The VoucherNumber parameter is required for VoucherSale transactions.");
            return Send("Force", "", authCode, voucherNumber);
        }

        public override void z()
        {
            base.z();
            response.SN();
            benefitType = 0;
            cashBackAmount.N();
            encryptedPin.N();
            keySerialNumber.N();
        }

        /// <summary>
        /// Builds and posts one ProcessEBTCard request. Previous response data is cleared first,
        /// so a failed call never shows the last transaction's values.
        /// </summary>
        private int Send(string transType, string pnRef, string authCode, string voucherNumber)
        {
            int result = 0;
            vj(0);
            G.N();
            response.SN();
            ((WWC)this).X.i();
            BitPad extData = new BitPad();

            // Sale and Return need the card, Return and Sale also the amount. Inquiry needs the
            // card only, and a voucher sale is keyed from the voucher.
            if (djd == null)
                throw new ru(-1, "Card property cannot be null.");
            if (!djd.n())
                djd.h();
            if (q(djd.C()) == 0 && q(djd.p()) == 0)
                throw new ru(593, "Card number or magnetic stripe data is required for EBT transactions.");
            if (!rm.w(transType, "Inquire") && (djg.J() == 0 || djg.x("0") || djg.x("0.00")))
                throw new ru(593, "The TransactionAmount property is required for this transaction.");
            this.yo();

            B(extData, "TermType", ((WWC)this).u());
            B(extData, "BenefitType", (benefitType == 1) ? "FoodStamps" : "CashBenefits");
            B(extData, "KeySerialNumber", C());
            B(extData, "Force", (t) ? "F" : "T");
            if (q(authCode) > 0)
                B(extData, "AuthCode", authCode);
            if (q(voucherNumber) > 0)
                B(extData, "VoucherNum", voucherNumber);

            ((WWC)this).u("GlobalUserName", ((WWC)this).L());
            ((WWC)this).u("GlobalPassword", ((WWC)this).Y());
            ((WWC)this).u("TransType", transType);
            ((WWC)this).u("CardNum", djd.C());
            ((WWC)this).u("ExpDate", djd.F());
            ((WWC)this).u("MagData", djd.p());
            ((WWC)this).u("NameOnCard", base.s());
            ((WWC)this).u("Amount", rm.w(transType, "Inquire") ? "" : ((WWL)this).C());
            ((WWC)this).u("InvNum", T());
            ((WWC)this).u("PNRef", pnRef);
            ((WWC)this).u("PIN", J());
            ((WWC)this).u("RegisterNum", base.n());
            // Cash back goes only on sales.
            ((WWC)this).u("CashBackAmt", rm.w(transType, "Sale") ? M() : "");
            ((WWC)this).u("ExtData", extData.o());
            ((WWC)this).o("GlobalPay/transact.asmx/ProcessEBTCard");
            // The parsed result is copied into response only after o() returns.
            k((WWq)response);
            return result;
        }
    }
    #endregion

    /// <summary>
    /// The gateway's reply to an EBT transaction; the same fields as a credit reply (see WWh for
    /// debit).
    /// </summary>
    internal sealed class WWm : WWq
    {
    }
}
