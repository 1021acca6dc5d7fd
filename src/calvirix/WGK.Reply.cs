using System;

namespace calvirix
{
    /// <summary>
    /// The rest of WGK: the Omaha authorization reply that ZZ.Dm fills and ZZ.g copies into the
    /// detail aggregate. The first reply field gives the approval flag (position 1, '0' is
    /// approved), the reply type (2), the response code (3-5) and the card level (6); the second
    /// one the 16-character reply text, whose last six characters are the approval code of an
    /// approved credit reply, the AVS result (16) and the card code result (17); then come the
    /// ACI, the transaction id, the amounts and the debit network fields.
    /// </summary>
    sealed internal partial class WGK
    {
        private Boolean m_approved;
        private Int32 m_replyType;
        private Int32 m_responseCode;
        private Int32 m_cardLevel;
        private Int32 m_balanceIndicator;
        private BitPad m_replyText = new BitPad();
        private BitPad m_approvalCode = new BitPad();
        private BitPad m_aci = new BitPad();
        private BitPad m_transactionId = new BitPad();
        private BitPad m_authorizedAmount = new BitPad();
        private BitPad m_availableBalance = new BitPad();
        private BitPad m_cashBackAmount = new BitPad();
        private BitPad m_networkCode = new BitPad();
        private BitPad m_networkName = new BitPad();
        private BitPad m_debitResponseCode = new BitPad();

        /// <summary>Clears the reply fields before a reply is parsed.</summary>
        public Int32 QQ()
        {
            m_approved = false;
            m_replyType = 0;
            m_responseCode = 0;
            m_cardLevel = 0;
            m_balanceIndicator = 0;
            m_replyText.N();
            m_approvalCode.N();
            m_aci.N();
            m_transactionId.N();
            m_authorizedAmount.N();
            m_availableBalance.N();
            m_cashBackAmount.N();
            m_networkCode.N();
            m_networkName.N();
            m_debitResponseCode.N();
            m_avsResponseCode.N();
            m_verificationResult.N();
            return 0;
        }

        public Boolean T() { return m_approved; }
        public Int32 J(Boolean value) { m_approved = value; return 0; }
        public Int32 vY() { return m_replyType; }
        public Int32 Q(Int32 value) { m_replyType = value; return 0; }
        public Int32 n() { return m_responseCode; }
        public Int32 vY(Int32 value) { m_responseCode = value; return 0; }
        public Int32 q() { return m_cardLevel; }
        public Int32 h(Int32 value) { m_cardLevel = value; return 0; }
        public String C() { return m_replyText.o(); }
        public Int32 vt(String value) { return m_replyText.k(value); }
        public String Q() { return m_approvalCode.o(); }
        public Int32 Y(String value) { return m_approvalCode.k(value); }
        public String V() { return m_avsResponseCode.o(); }
        public Int32 u(String value) { return m_avsResponseCode.k(value); }
        public String e() { return m_verificationResult.o(); }
        public Int32 g(String value) { return m_verificationResult.k(value); }
        public String Y() { return m_aci.o(); }
        public Int32 k(String value) { return m_aci.k(value); }
        public String Z() { return m_transactionId.o(); }
        public Int32 vv(String value) { return m_transactionId.k(value); }
        public String o() { return m_authorizedAmount.o(); }
        public Int32 d(String value) { return m_authorizedAmount.k(value); }
        public String l() { return m_availableBalance.o(); }
        public Int32 i(String value) { return m_availableBalance.k(value); }
        public String a() { return m_cashBackAmount.o(); }
        public Int32 w(String value) { return m_cashBackAmount.k(value); }
        public Int32 B() { return m_balanceIndicator; }
        public Int32 B(Int32 value) { m_balanceIndicator = value; return 0; }
        public String R() { return m_networkCode.o(); }
        public Int32 R(String value) { return m_networkCode.k(value); }
        public String M() { return m_networkName.o(); }
        public Int32 M(String value) { return m_networkName.k(value); }
        public String x() { return m_debitResponseCode.o(); }
        public Int32 x(String value) { return m_debitResponseCode.k(value); }
    }
}
