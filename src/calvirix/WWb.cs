namespace calvirix
{
    #region WWb class
    /// <summary>
    /// Batch management through the gateway: batch inquiry, capture of the open batch, connection
    /// and setup checks, and the batch summary report.
    /// </summary>
    internal sealed class WWb : WWC
    {
        #region Public Fields

        /// <summary>
        /// Owning component.
        /// </summary>
        internal WaE dlg = null;

        #endregion

        #region Private Fields

        private WWP batchResponse = new WWP();

        private WWr benefitTotals = new WWr();

        private WWr checkTotals = new WWr();

        private WWr creditTotals = new WWr();

        private WWr debitTotals = new WWr();

        private bool forceClose;

        /// <summary>
        /// 0 inquires on the current batch, 1 on the previous one.
        /// </summary>
        private int inquiryType;

        private BitPad summaryBeginDate = new BitPad();

        private BitPad summaryEndDate = new BitPad();

        private BitPad vendorNumber = new BitPad();

        private Wbm setupFields = new Wbm();

        private Wbm summaryRows = new Wbm();

        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructor for WWb.
        /// </summary>
        public WWb(object owner, object context) : base(owner, context)
        {
            // Errors and status reach the owner only when it is a WaE.
            if (owner is WaE)
                dlg = (WaE)owner;
            z();
        }

        #endregion

        #region Public Methods - (Overrides)

        /// <summary>
        /// Raises the error event of the owner.
        /// </summary>
        public override void f(int code, string description)
        {
            if (dlg != null)
                dlg.FireError(code, description);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Raises the status event of the owner.
        /// </summary>
        public void i(string message)
        {
            if (dlg != null)
                dlg.FireStatus(message);
        }

        /// <summary>
        /// Gets the batch response.
        /// </summary>
        public WWP J()
        {
            return batchResponse;
        }

        /// <summary>
        /// Gets the EBT totals.
        /// </summary>
        public WWr h()
        {
            return benefitTotals;
        }

        /// <summary>
        /// Gets the check totals. (The user id getter of WWC has the same signature; the
        /// component reaches it through a WWC cast.)
        /// </summary>
        public new WWr L()
        {
            return checkTotals;
        }

        /// <summary>
        /// Gets the credit card totals.
        /// </summary>
        public WWr F()
        {
            return creditTotals;
        }

        /// <summary>
        /// Gets the debit card totals.
        /// </summary>
        public WWr C()
        {
            return debitTotals;
        }

        public bool Q()
        {
            return forceClose;
        }

        public void o(bool value)
        {
            forceClose = value;
        }

        /// <summary>
        /// Gets the inquiry type. (The password getter of WWC is reached through a WWC cast.)
        /// </summary>
        public new int Y()
        {
            return inquiryType;
        }

        /// <summary>
        /// Sets the inquiry type; only 0 (current batch) and 1 (previous batch) are accepted.
        /// </summary>
        public void n(int value)
        {
            if (value < 0 || value > 1)
                throw new ru(-1, "Invalid value for InquiryType.");
            inquiryType = value;
        }

        public string w()
        {
            return summaryBeginDate.o();
        }

        /// <summary>
        /// Sets the summary begin date. (The server setter of WWC is reached through a WWC cast.)
        /// </summary>
        public new int k(string value)
        {
            return summaryBeginDate.k(value);
        }

        public string x()
        {
            return summaryEndDate.o();
        }

        public int s(string value)
        {
            return summaryEndDate.k(value);
        }

        public string g()
        {
            return vendorNumber.o();
        }

        public int w(string value)
        {
            return vendorNumber.k(value);
        }

        /// <summary>
        /// Gets the setup fields (WWD name/value items) of the last CheckSetup.
        /// </summary>
        public new Wbm T()
        {
            return setupFields;
        }

        /// <summary>
        /// Gets the summary rows (WWJ items) of the last GetBatchSummary.
        /// </summary>
        public Wbm n()
        {
            return summaryRows;
        }

        /// <summary>
        /// Inquires on the current or the previous batch: fills the batch response and the four
        /// totals.
        /// </summary>
        public int V()
        {
            int result = 0;
            BitPad extData = new BitPad();
            ClearResults();
            vj(0);
            CheckCredentials();

            B(extData, "TermType", u());
            B(extData, "RPNum", g());

            this.u("GlobalUserName", W.o());
            this.u("GlobalPassword", y.o());
            this.u("TransType", (inquiryType == 0) ? "BatchInquiry" : "PreviousBatchInquiry");
            this.u("ExtData", extData.o());
            o("GlobalPay/transact.asmx/GetInfo");
            ReadBatchResponse();

            return result;
        }

        /// <summary>
        /// Captures (closes) the open batch. With ForceClose the gateway closes it even when the
        /// totals do not match.
        /// </summary>
        public int Ch()
        {
            int result = 0;
            BitPad extData = new BitPad();
            ClearResults();
            vj(0);
            CheckCredentials();

            B(extData, "TermType", u());
            B(extData, "RPNum", g());
            B(extData, "ForceClose", forceClose ? "T" : "F");

            this.u("GlobalUserName", W.o());
            this.u("GlobalPassword", y.o());
            this.u("TransType", "CaptureAll");
            this.u("CardNum", "");
            this.u("ExpDate", "");
            this.u("MagData", "");
            this.u("NameOnCard", "");
            this.u("Amount", "");
            this.u("InvNum", "");
            this.u("PNRef", "");
            this.u("Zip", "");
            this.u("Street", "");
            this.u("CVNum", "");
            this.u("ExtData", extData.o());
            o("GlobalPay/transact.asmx/ProcessCreditCard");
            ReadBatchResponse();

            return result;
        }

        /// <summary>
        /// Checks that the gateway can be reached with these credentials; the answer goes to the
        /// batch response.
        /// </summary>
        public int CF()
        {
            int result = 0;
            BitPad extData = new BitPad();
            ClearResults();
            vj(0);
            CheckCredentials();

            B(extData, "TermType", u());

            this.u("GlobalUserName", W.o());
            this.u("GlobalPassword", y.o());
            this.u("TransType", "StatusCheck");
            this.u("ExtData", extData.o());
            o("GlobalPay/transact.asmx/GetInfo");
            ReadBatchResponse();

            return result;
        }

        /// <summary>
        /// Reads the merchant setup: the answer's ExtData holds "Name=Value" pairs separated by
        /// commas, which become the setup fields.
        /// </summary>
        public int CC()
        {
            int result = 0;
            BitPad extData = new BitPad();
            ClearResults();
            vj(0);
            CheckCredentials();

            B(extData, "TermType", u());
            B(extData, "RPNum", g());

            this.u("GlobalUserName", W.o());
            this.u("GlobalPassword", y.o());
            this.u("TransType", "Setup");
            this.u("ExtData", extData.o());
            o("GlobalPay/transact.asmx/GetInfo");
            ReadBatchResponse();

            WWs fields = new WWs();
            fields.h(djr.L(X, "/Response/ExtData"));
            setupFields = fields.F();

            return result;
        }

        /// <summary>
        /// Gets the summary of the batch for every payment type: one row per /Reporting child,
        /// labelled "PaymentType - TransactionType".
        /// </summary>
        public new int o()
        {
            int result = 0;
            ClearResults();
            vj(0);
            CheckCredentials();

            this.u("GlobalUserName", W.o());
            this.u("GlobalPassword", y.o());
            this.u("RPNum", g());
            this.u("BeginDt", w());
            this.u("EndDt", x());
            this.u("ExtData", "");
            o("GlobalPay/reporting.asmx/GetBatchSummary");
            // The reply is a /string element whose text is the report; base.T() unwraps it and
            // leaves X at the inner root.
            base.T();

            X.vH("/Reporting");
            for (int count = X.cl(), i = 0; i < count; i++)
            {
                WWJ row = new WWJ();
                BitPad label = new BitPad();
                label.k(djr.F(X, "/Reporting/[%i]/PaymentType", i));
                label.p(" - ");
                label.p(djr.F(X, "/Reporting/[%i]/TransactionType", i));
                row.E(label.o());
                row.R(djr.F(X, "/Reporting/[%i]/AuthAmount", i));
                row.n(((rP)this).n(djr.F(X, "/Reporting/[%i]/TransactionCount", i)));
                row.k(djr.F(X, "/Reporting/[%i]/SettleAmount", i));
                row.w(((rP)this).n(djr.F(X, "/Reporting/[%i]/SettleCount", i)));
                summaryRows.k((object)row);
            }

            return result;
        }

        /// <summary>
        /// Method Reset.
        /// </summary>
        public override void z()
        {
            ClearResults();
            forceClose = false;
            inquiryType = 0;
            summaryBeginDate.N();
            summaryEndDate.N();
            vendorNumber.N();
            base.z();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Results are cleared before every request, so a failed call shows no values of the
        /// previous one.
        /// </summary>
        private void ClearResults()
        {
            G.N();
            X.i();
            batchResponse.h();
            benefitTotals.k();
            checkTotals.k();
            creditTotals.k();
            debitTotals.k();
            setupFields = new Wbm();
            summaryRows = new Wbm();
        }

        private void CheckCredentials()
        {
            if (W.J() == 0)
                throw new ru(593, "UserId is required for this transaction.");
            if (y.J() == 0)
                throw new ru(593, "Password is required for this transaction.");
        }

        /// <summary>
        /// Reads the /Response document into the batch response and the totals. The batch values
        /// and totals are elements of the ExtData text.
        /// </summary>
        private void ReadBatchResponse()
        {
            X.i();
            X.vD(true);
            X.vW(G.o());

            batchResponse.M(djr.L(X, "/Response/Result"));
            batchResponse.g(djr.L(X, "/Response/RespMSG"));
            batchResponse.L(djr.L(X, "/Response/Message"));
            batchResponse.i(djr.L(X, "/Response/AuthCode"));

            Cu extDataParser = new Cu(null, new object());
            BitPad extData = new BitPad();
            extDataParser.vD(true);
            extData.k("<ExtData>");
            extData.p(djr.L(X, "/Response/ExtData"));
            extData.p("</ExtData>");
            extDataParser.vG(extData.o());

            batchResponse.d(djr.L(extDataParser, "/ExtData/BatchNum"));
            batchResponse.p(djr.L(extDataParser, "/ExtData/NetTransAmount"));
            batchResponse.C(djr.J(extDataParser, "/ExtData/NetTransCount"));
            batchResponse.Y(djr.L(extDataParser, "/ExtData/SettleDate"));

            ReadTotals(extDataParser, "Credit", creditTotals);
            ReadTotals(extDataParser, "Debit", debitTotals);
            ReadTotals(extDataParser, "EBT", benefitTotals);
            ReadTotals(extDataParser, "Check", checkTotals);
        }

        private void ReadTotals(Cu parser, string paymentType, WWr totals)
        {
            string path = "/ExtData/" + paymentType;
            totals.u(djr.J(parser, path + "/SaleCount"));
            totals.F(djr.L(parser, path + "/SaleAmount"));
            totals.n(djr.J(parser, path + "/ReturnCount"));
            totals.h(djr.L(parser, path + "/ReturnAmount"));
        }

        #endregion
    }
    #endregion

    /// <summary>
    /// The gateway's answer to a batch request.
    /// </summary>
    internal class WWP : System.ICloneable
    {
        private BitPad approvalCode = new BitPad();
        private BitPad batchNumber = new BitPad();
        private BitPad code = new BitPad();
        private BitPad message = new BitPad();
        private BitPad messageDetail = new BitPad();
        private BitPad netTransAmount = new BitPad();
        private int netTransCount;
        private BitPad settleDate = new BitPad();

        public WWP()
        {
            h();
        }

        public string i() { return approvalCode.o(); }
        public string d() { return batchNumber.o(); }
        public string M() { return code.o(); }
        public string g() { return message.o(); }
        public string L() { return messageDetail.o(); }
        public string p() { return netTransAmount.o(); }
        public int C() { return netTransCount; }
        public string Y() { return settleDate.o(); }

        public int i(string value) { return approvalCode.k(value); }
        public int d(string value) { return batchNumber.k(value); }
        public int M(string value) { return code.k(value); }
        public int g(string value) { return message.k(value); }
        public int L(string value) { return messageDetail.k(value); }
        public int p(string value) { return netTransAmount.k(value); }
        public int C(int value) { netTransCount = value; return 0; }
        public int Y(string value) { return settleDate.k(value); }

        public int h()
        {
            approvalCode.N();
            batchNumber.N();
            code.N();
            message.N();
            messageDetail.N();
            netTransAmount.N();
            netTransCount = 0;
            settleDate.N();
            return 0;
        }

        /// <summary>
        /// The copy gets its own field objects, so a later request does not change it.
        /// </summary>
        public object Clone()
        {
            WWP copy = new WWP();
            copy.i(i());
            copy.d(d());
            copy.M(M());
            copy.g(g());
            copy.L(L());
            copy.p(p());
            copy.C(C());
            copy.Y(Y());
            return copy;
        }
    }

    /// <summary>
    /// The sale and return totals of one payment type in a batch.
    /// </summary>
    internal sealed class WWr : System.ICloneable
    {
        private int saleCount;
        private BitPad saleAmount = new BitPad();
        private int returnCount;
        private BitPad returnAmount = new BitPad();

        public WWr()
        {
            k();
        }

        public int u() { return saleCount; }
        public string F() { return saleAmount.o(); }
        public int n() { return returnCount; }
        public string h() { return returnAmount.o(); }

        public int u(int value) { saleCount = value; return 0; }
        public int F(string value) { return saleAmount.k(value); }
        public int n(int value) { returnCount = value; return 0; }
        public int h(string value) { return returnAmount.k(value); }

        public int k()
        {
            saleCount = 0;
            saleAmount.N();
            returnCount = 0;
            returnAmount.N();
            return 0;
        }

        public object Clone()
        {
            WWr copy = new WWr();
            copy.u(u());
            copy.F(F());
            copy.n(n());
            copy.h(h());
            return copy;
        }
    }
}
