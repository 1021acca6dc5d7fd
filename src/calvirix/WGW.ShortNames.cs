using System;

namespace calvirix
{
    /// <summary>
    /// The rest of WGW: the short names by which WGb, ZZ, ZD and WGa call the detail aggregate
    /// members that WGW.cs holds under readable names (WGn and WGy call the readable ones). Each
    /// member reads or writes the same field as its readable counterpart.
    /// </summary>
    sealed internal partial class WGW
    {
        /// <summary>The card of the detail aggregate (m_debit).</summary>
        public Wby czy { get { return m_debit; } }

        /// <summary>The transaction code of the current revision (m_txnCode).</summary>
        public BitPad dam { get { return m_txnCode; } }

        public Int32 E() { return GetBatchNumber(); }
        public Int32 k() { return GetTransactionNumber(); }
        public Int32 EW() { return GetDebitItemNumber(); }
        public String C() { return GetCustomerCode(); }
        public String M() { return GetInvoiceNumber(); }
        public String h() { return GetOperatorID(); }
        public String Z() { return GetOrderNumber(); }
        public String Ef() { return GetECI(); }
        public String EE() { return GetTaxAmount(); }
        public String Et() { return GetSettlementAmount(); }
        public String ES() { return GetTPPID(); }
        public String EC() { return GetVisaIdentifier(); }
        public String EO() { return GetAuthorizationIndicator(); }
        public String EJ() { return GetMITIndicator(); }
        public Boolean EN() { return GetUseEncryptionChannel(); }
        public String p() { return GetTerminalCapabilities(); }
        public String R() { return GetTerminalCategoryCode(); }
        public Int32 Ey() { return GetRevisionNumber(); }
        public Wby EZ() { return GetDebit(); }
        public Int32 J() { return GetIndustryType(); }
        public Int32 EI() { return GetDirectMarketingType(); }
        public String EX() { return GetShipToZipCode(); }
        public String ED() { return GetACI(); }
        public String EU() { return GetTransactionId(); }
        public String EM() { return GetAuthCode(); }
        public String Eb() { return GetCardType(); }
        public String ER() { return GetTransactionCode(); }
        public String Eq() { return GetCardIssuer(); }
        public Boolean Ek() { return GetPartialApproval(); }
        public Int32 Eh() { return GetRevisionIndex(); }
        public String El() { return GetFoodAmount(); }
        public String Ea() { return GetBeverageAmount(); }
        public String Ev() { return GetTipAmount(); }

        public Int32 V(Int32 toSet) { return SetBatchNumber(toSet); }
        public Int32 M(Int32 toSet) { return SetTransactionNumber(toSet); }
        public Int32 cc(Int32 toSet) { return SetDebitItemNumber(toSet); }
        public Int32 B(String toSet) { return SetCustomerCode(toSet); }
        public Int32 E(String toSet) { return SetInvoiceNumber(toSet); }
        public Int32 Y(String toSet) { return SetOperatorID(toSet); }
        public Int32 u(String toSet) { return SetOrderNumber(toSet); }
        public Int32 T(String toSet) { return SetShipToZipCode(toSet); }
        public Int32 o(String toSet) { return SetTaxAmount(toSet); }
        public Int32 p(String toSet) { return SetTPPID(toSet); }
        public Int32 i(String toSet) { return SetSettlementAmount(toSet); }
        public Int32 x(String toSet) { return SetVisaIdentifier(toSet); }
        public Int32 h(String toSet) { return SetAuthorizationIndicator(toSet); }
        public Int32 cV(String toSet) { return SetMITIndicator(toSet); }
        public Int32 cY(Boolean toSet) { return SetUseEncryptionChannel(toSet); }
        public Int32 A(String toSet) { return SetTerminalCapabilities(toSet); }
        public Int32 s(String toSet) { return SetTerminalCategoryCode(toSet); }
        public Int32 cN(Int32 toSet) { return SetRevisionNumber(toSet); }
        public void cT(Wby toSet) { SetDebit(toSet); }
        public Int32 cq(String toSet) { return SetCardType(toSet); }
        public Int32 cM(String toSet) { return SetACI(toSet); }
        public Int32 cj(String toSet) { return SetECI(toSet); }
        public Int32 F(Int32 toSet) { return SetIndustryType(toSet); }
        public Int32 cl(String toSet) { return SetFoodAmount(toSet); }
        public Int32 cW(String toSet) { return SetBeverageAmount(toSet); }
        public Int32 cA(String toSet) { return SetTipAmount(toSet); }
        public Int32 cu(Boolean toSet) { return SetPartialApproval(toSet); }
        public Int32 cB(String toSet) { return SetAuthCode(toSet); }
        public Int32 cF(String toSet) { return SetAuthorizedAmount(toSet); }
        public Int32 cK(String toSet) { return SetAVSResult(toSet); }
        public Int32 cE(String toSet) { return SetTransactionId(toSet); }

        public Int32 SE() { return Reset(); }
        public Int32 SC() { return ResetRevisionData(); }
        public Int32 co(String ocdXml) { return SetupXml(ocdXml); }
        public Int32 cD(BitPad xmlBuffer) { return GetXml(xmlBuffer); }
        public Int32 cx(String cXml) { return SetDetailAggregateXml(cXml); }
        public Int32 M(String cXml, Int32 revIndx) { return ParseMasterDetailData(cXml, revIndx); }
        public Int32 C(BitPad toSet, String document, String path) { return GetXmlValue(toSet, document, path); }
        public Int32 ch(Wby cCpy) { return CopyDebit(cCpy); }
        public Int32 cr(Wby cDeb) { return RestoreDebit(cDeb); }
    }
}
