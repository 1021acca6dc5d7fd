namespace calvirix
{
    /// <summary>
    /// TSYS authorization result (public wrapper TSYSResponse), filled by Wnt.F() from the parsed
    /// host reply. Setters and getters are paired as Wnb.x() copies them (setter n, getter d, ...).
    /// </summary>
    internal class WFZ
    {
        private BitPad approvalCode = new BitPad();
        private BitPad authorizedAmount = new BitPad();
        private BitPad authSource = new BitPad();
        private BitPad avsResult = new BitPad();
        private BitPad group034 = new BitPad();
        private BitPad responseCode = new BitPad();
        private BitPad cvvResult = new BitPad();
        private BitPad retrievalNumber = new BitPad();
        private BitPad returnedACI = new BitPad();
        private BitPad responseText = new BitPad();
        private BitPad transactionDate = new BitPad();
        private BitPad transactionId = new BitPad();
        private BitPad transactionNumber = new BitPad();
        private BitPad transactionTime = new BitPad();
        private BitPad validationCode = new BitPad();
        private BitPad group061 = new BitPad();
        private int commercialCardType;

        public WFZ()
        {
            ww();
        }

        // ApprovalCode.
        public string d()
        {
            return approvalCode.o();
        }
        protected internal int n(string value)
        {
            return approvalCode.k(value);
        }
        // AuthorizedAmount (group 022, amount type 10).
        public string w()
        {
            return authorizedAmount.o();
        }
        protected internal int F(string value)
        {
            return authorizedAmount.k(value);
        }
        // AuthSource.
        public string p()
        {
            return authSource.o();
        }
        protected internal int E(string value)
        {
            return authSource.k(value);
        }
        // AVSResult.
        public string V()
        {
            return avsResult.o();
        }
        protected internal int u(string value)
        {
            return avsResult.k(value);
        }
        // data of response group 034.
        public string wd()
        {
            return group034.o();
        }
        protected internal int WF(string value)
        {
            return group034.k(value);
        }
        // ResponseCode.
        public string o()
        {
            return responseCode.o();
        }
        protected internal int L(string value)
        {
            return responseCode.k(value);
        }
        // CVVResult (group 007).
        public string n()
        {
            return cvvResult.o();
        }
        protected internal int h(string value)
        {
            return cvvResult.k(value);
        }
        // RetrievalNumber.
        public string x()
        {
            return retrievalNumber.o();
        }
        protected internal int s(string value)
        {
            return retrievalNumber.k(value);
        }
        // ReturnedACI.
        public string i()
        {
            return returnedACI.o();
        }
        protected internal int i(string value)
        {
            return returnedACI.k(value);
        }
        // ResponseText.
        public string h()
        {
            return responseText.o();
        }
        protected internal int J(string value)
        {
            return responseText.k(value);
        }
        // TransactionDate (MMDDYY).
        public string s()
        {
            return transactionDate.o();
        }
        protected internal int Z(string value)
        {
            return transactionDate.k(value);
        }
        // TransactionId.
        public string C()
        {
            return transactionId.o();
        }
        protected internal int WG(string value)
        {
            return transactionId.k(value);
        }
        // TransactionNumber (sequence number).
        public string F()
        {
            return transactionNumber.o();
        }
        protected internal int WW(string value)
        {
            return transactionNumber.k(value);
        }
        // TransactionTime (HHMMSS).
        public string R()
        {
            return transactionTime.o();
        }
        protected internal int Wy(string value)
        {
            return transactionTime.k(value);
        }
        // ValidationCode.
        public string Z()
        {
            return validationCode.o();
        }
        protected internal int Wn(string value)
        {
            return validationCode.k(value);
        }
        // indicator of response group 061.
        public string Wd()
        {
            return group061.o();
        }
        protected internal int WK(string value)
        {
            return group061.k(value);
        }
        // CommercialCardType from group 001: 0 none, 1 B, 2 D, 3 R, 4 S.
        public int J()
        {
            return commercialCardType;
        }
        protected internal int C(int value)
        {
            commercialCardType = value;
            return 0;
        }

        /// <summary>
        /// Clears every field.
        /// </summary>
        public int ww()
        {
            approvalCode.N();
            authorizedAmount.N();
            authSource.N();
            avsResult.N();
            group034.N();
            responseCode.N();
            cvvResult.N();
            retrievalNumber.N();
            returnedACI.N();
            responseText.N();
            transactionDate.N();
            transactionId.N();
            transactionNumber.N();
            transactionTime.N();
            validationCode.N();
            group061.N();
            commercialCardType = 0;
            return 0;
        }
    }
}
