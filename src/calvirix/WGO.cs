/*
 * Holds one card transaction's settlement detail record and moves it between three forms: setter
 * calls, a flat FDMSRcDetailAggregate XML document, and grouped request XML. YO resets the fields.
 * The constructor and tJ both run it first, so any field not set afterwards keeps its default. tk
 * writes the flat XML, and tJ reads it back through the same public setters, so their range checks
 * and fieldHelper handling also apply while parsing. F builds the grouped request from the getters
 * and picks groups and fields by the industry value from L(), the payment type and the card type.
 * tG fills the account number, expiry and entry source from a Wby.
 */
using System;
using calvirix;

namespace calvirix
{
    /// <summary>
    /// All fields are private, so other code reaches them only through the getter and setter pairs
    /// below or through tk, tJ and F. Clone lets callers copy a record without rebuilding it
    /// through the setters.
    /// </summary>
    internal sealed class WGO : rP, ICloneable
    {
        /// <summary>
        /// Controls several branches in F. Values 4, 5 and 6 pick fields in the ecommerce group.
        /// Value 6 suppresses the EMV group and value 4 trims it. Value 5 adds the lodging group
        /// and allows the departure-date local time. Values 1 and 2 change YB's terminal category
        /// fallback.
        /// </summary>
        private int industry;
        private BitPad paymentType = new BitPad(); // payment type (as string)
        /// <summary>
        /// Stored by lb without any range check. The separate settle type below is the only type
        /// field that lX restricts.
        /// </summary>
        private int transactionType;
        /// <summary>
        /// lX keeps this between 0 and 14 inclusive. tk writes it unconditionally as SettleTxnType,
        /// and tJ reads it back through lX.
        /// </summary>
        private int settleTransactionType;
        /// <summary>
        /// Limited to 0 through 99 by lw. tk writes it only when it is above zero, so the YO
        /// default of 0 never appears in the flat XML.
        /// </summary>
        private int installmentCount;
        /// <summary>
        /// Same 0 through 99 rule and the same omit-when-zero behaviour as installmentCount,
        /// enforced by ls.
        /// </summary>
        private int installmentNumber;
        private BitPad referenceNumber = new BitPad(); // reference number (pass-through)
        private BitPad orderNumber = new BitPad();
        /// <summary>
        /// In the grouped request this is used only as AddAmt when no total authorized amount is
        /// present. The TxnAmt field in CommonGrp comes from settlementAmount instead.
        /// </summary>
        private BitPad transactionAmount = new BitPad();
        /// <summary>
        /// Set through E, the only setter that returns fieldHelper's int result. It feeds TxnAmt in
        /// CommonGrp.
        /// </summary>
        private BitPad settlementAmount = new BitPad();
        private BitPad merchantCategoryCode = new BitPad();
        /// <summary>
        /// YO sets this to "840" instead of clearing it, so new and reset records carry that
        /// currency until li replaces it. The same value is written as TxnCrncy and as AddAmtCrncy.
        /// </summary>
        private BitPad transactionCurrency = new BitPad();
        private BitPad posEntryMode = new BitPad();
        private BitPad posConditionCode = new BitPad();
        private BitPad terminalCategoryCode = new BitPad();
        private BitPad terminalEntryCapability = new BitPad(); // TermEntryCapablt
        private BitPad terminalLocationIndicator = new BitPad();
        /// <summary>
        /// YO sets this to 1, not 0. AppendCommonGroup writes it through fieldHelper.Q as an
        /// integer, while most other fields go through fieldHelper.J.
        /// </summary>
        private int cardCaptureCapability;
        private BitPad posId = new BitPad();
        private int privateLabelPosDebitFlag; // PLPOSDebitFlg
        private BitPad cardInputMode = new BitPad();
        private BitPad terminalPinCapability = new BitPad();
        private int transactionInitiator; // TranInit [1=merchant, 2=terminal, 3=customer]
        private BitPad refundType = new BitPad();
        private BitPad authorizationId = new BitPad();
        private BitPad authorizationNetworkId = new BitPad();
        private BitPad localDateTime = new BitPad();
        /// <summary>
        /// Sent as OrigSTAN inside OrigAuthGrp, so it belongs to the original authorization. The
        /// STAN in CommonGrp comes from batchDetailStan.
        /// </summary>
        private BitPad stan = new BitPad(); // system trace audit number (STAN)
        /// <summary>
        /// Written as STAN in CommonGrp and as BatchDetailSTAN in the flat XML. Its setter J
        /// processes the text exactly as w does for stan.
        /// </summary>
        private BitPad batchDetailStan = new BitPad();
        private BitPad transactionDateTime = new BitPad();
        private BitPad responseCode = new BitPad();
        private BitPad accountNumber = new BitPad(); // account number (card number)
        /// <summary>
        /// YO sets this to -1. tG and the tJ parse replace it with a value built from two track
        /// characters or from element text.
        /// </summary>
        private int expiryYear;
        private int expiryMonth;
        /// <summary>
        /// YO sets this to -1. tG overwrites it from bc.g() before it parses anything, so even an
        /// early return leaves the new value in place.
        /// </summary>
        private int cardEntryDataSource;
        private BitPad cvvResultCode = new BitPad();
        private BitPad avsResultCode = new BitPad();
        private BitPad cardType = new BitPad();
        private BitPad merchantName = new BitPad();
        private BitPad merchantAddress = new BitPad();
        private BitPad merchantCity = new BitPad();
        private BitPad merchantState = new BitPad();
        private BitPad merchantCounty = new BitPad();
        private BitPad merchantPostalCode = new BitPad();
        private BitPad merchantCountry = new BitPad();
        private BitPad merchantEmail = new BitPad();
        private BitPad cashbackAmount = new BitPad();
        private BitPad cashbackCurrency = new BitPad();
        private BitPad clinicAmount = new BitPad();
        private BitPad copayAmount = new BitPad();
        private BitPad dentalAmount = new BitPad();
        private BitPad healthcareAmount = new BitPad();
        private BitPad prescriptionAmount = new BitPad();
        private BitPad visionAmount = new BitPad();
        private BitPad totalAuthorizedAmount = new BitPad();
        private int partialAuthorizationCapability;
        private BitPad avsBillingAddress = new BitPad();
        private BitPad avsBillingPostalCode = new BitPad();
        private int billPaymentIndicator;
        private int installmentType;
        /// <summary>
        /// Through iW it goes into the flat XML as SctyLvl. AppendSecureTransactionGroup does not
        /// send it.
        /// </summary>
        private BitPad securityLevel = new BitPad(); // security level indicator for token processing
        private BitPad tokenType = new BitPad();
        private BitPad token = new BitPad();
        private BitPad encryptedBlock = new BitPad();
        private BitPad encryptedTarget = new BitPad();
        private BitPad tokenRequestorId = new BitPad();
        private BitPad emvData = new BitPad();
        private BitPad xCodeResponse = new BitPad();
        private BitPad emvServiceCode = new BitPad();
        /// <summary>
        /// Sent as EcommTxnInd, but only when industry is 4 or 5.
        /// </summary>
        private BitPad eci = new BitPad();
        private BitPad ecommerceUrl = new BitPad();
        private BitPad customerServicePhone = new BitPad();
        private BitPad mastercardCommerceSolutionsId = new BitPad();
        private BitPad mastercardCommerceSolutionsComment = new BitPad();
        private int motoIndicator; // [1=mail, 2=telephone]
        private BitPad aci = new BitPad();
        private BitPad msdIndicator = new BitPad();
        private BitPad cardLevelResult = new BitPad();
        private BitPad transactionId = new BitPad();
        /// <summary>
        /// tk writes TaxAmtCapablt only when this is not -1. tJ overwrites it only when q of the
        /// element text is above zero, so a missing element leaves the -1 from YO.
        /// </summary>
        private int taxAmountCapability; // [-1=not set]
        /// <summary>
        /// tY maps 1 to 4 to text for the brand groups. The value 4 also makes CofScheduleText
        /// return a schedule word instead of an empty string.
        /// </summary>
        private int authorizationIndicator;
        /// <summary>
        /// dq turns this into "Initial" or "Subsequent" when x matches "I" or "S". Any other
        /// content sends an empty string.
        /// </summary>
        private BitPad storedCredentialIndicator = new BitPad();
        /// <summary>
        /// Reaches the brand groups only through CofScheduleText, which ignores it unless
        /// authorizationIndicator is 4.
        /// </summary>
        private bool cofScheduled; // CofSchedInd
        private BitPad ccvErrorCode = new BitPad();
        private BitPad posEntryModeChange = new BitPad();
        private BitPad mastercardAdditionalData = new BitPad();
        private BitPad financialAuthIndicator = new BitPad();
        private BitPad deviceTypeIndicator = new BitPad();
        private BitPad citMitFrameworkIndicator = new BitPad();
        private BitPad validationCode = new BitPad();
        private BitPad discoverPosEntry = new BitPad();
        private BitPad discoverResponseCode = new BitPad();
        private BitPad discoverTransactionQualifier = new BitPad();
        private BitPad posData = new BitPad(); // pos data code (MC, Discover, Diners)
        private BitPad goodsSoldCode = new BitPad(); // GdSoldCd
        private BitPad xid = new BitPad();
        private BitPad cavv = new BitPad();
        private BitPad ucafCollectIndicator = new BitPad();
        private BitPad safeKey = new BitPad();
        private BitPad cavvResultCode = new BitPad();
        private BitPad programProtocol = new BitPad();
        /// <summary>
        /// YO sets this to -1. When the value is -1, tk skips EBTType, PINData and
        /// KeySerialNumData. Value 1 adds the FNS number and card sequence number, and value 2 adds
        /// the EWIC details.
        /// </summary>
        private int ebtType;
        private BitPad merchantFnsNumber = new BitPad();
        private BitPad ewicDetails = new BitPad();
        private BitPad pinData = new BitPad();
        private BitPad keySerialNumberData = new BitPad();
        private BitPad cardSequenceNumber = new BitPad();
        private BitPad payeePhoneNumber = new BitPad();
        private BitPad payeeAccountNumber = new BitPad();
        private BitPad payeeId = new BitPad();
        private BitPad level2Data = new BitPad();
        private BitPad groupId = new BitPad();
        private bool noShow;
        private BitPad folioNumber = new BitPad();
        private BitPad roomNumber = new BitPad();
        private BitPad lodgingReferenceNumber = new BitPad();
        private BitPad roomRate = new BitPad();
        private BitPad extraCharges = new BitPad();
        /// <summary>
        /// YO sets this to 1. A value of 1 together with industry 5 and a departure date makes
        /// BuildLocalDateTime use the departure date instead of the clock.
        /// </summary>
        private int programIndicator;
        /// <summary>
        /// YO sets this to 1. Written as Duration through fieldHelper.Q in the lodging group and
        /// through AppendIntElement in the flat XML.
        /// </summary>
        private int duration;
        private BitPad roomTax = new BitPad();
        private BitPad arrivalDate = new BitPad();
        private BitPad departureDate = new BitPad();
        private BitPad cardholderName = new BitPad();
        private BitPad lodgingPhoneNumber = new BitPad();
        private bool hotelNoShow;
        private int lodgingChargeType; // [0=lodging, 1=restaurant, 2=gift shop]
        /// <summary>
        /// A single instance shared by every AppendCardGroup call. Month and year are pushed into
        /// it just before R is read, so it keeps the last values between calls and across Clone,
        /// which copies the reference.
        /// </summary>
        private Wby expiryFormatter = new Wby();
        /// <summary>
        /// Used both by the setters that format or limit their input and by F's groups to write
        /// each named field into the output.
        /// </summary>
        private Wbn fieldHelper = new Wbn();

        /// <summary>
        /// Passes a fresh object to the base constructor, then runs YO so the sentinel and default
        /// values are in place before any setter is called.
        /// </summary>
        public WGO() : base(new object())
        {
            YO();
        }

        public int L() { return industry; }
        public void h(int bc) { industry = bc; }

        public string J() { return authorizationId.o(); }
        /// <summary>
        /// Unlike the setters that pass text straight to k, this setter and the others built on
        /// fieldHelper.m, n or F pass the value and numeric arguments to Wbn. What ends up stored
        /// is decided there, not in this class.
        /// </summary>
        public void R(string bc) { fieldHelper.m(authorizationId, bc, 8); }

        public string i() { return localDateTime.o(); }
        public void d(string bc) { fieldHelper.n(localDateTime, bc, 14, 14, 2); }

        public string p() { return responseCode.o(); }
        public void k(string bc) { fieldHelper.n(responseCode, bc, 3, 3, 2); }

        public string Y() { return batchDetailStan.o(); }
        /// <summary>
        /// Runs the text through a Message with 6 and '0' before fieldHelper.F stores it. The stan
        /// setter w does the same thing, so the two STAN fields are handled identically.
        /// </summary>
        public void J(string bc)
        {
            Message padded = new Message();
            padded.m(bc, 6, '0');
            fieldHelper.F(batchDetailStan, padded.u(), 6, 2);
        }

        public string E() { return stan.o(); }
        /// <summary>
        /// Same steps as J above, but the result goes to stan, which feeds OrigSTAN.
        /// </summary>
        public void w(string bc)
        {
            Message padded = new Message();
            padded.m(bc, 6, '0');
            fieldHelper.F(stan, padded.u(), 6, 2);
        }

        public string A() { return transactionDateTime.o(); }
        public void s(string bc) { fieldHelper.n(transactionDateTime, bc, 14, 14, 2); }

        public string T() { return transactionAmount.o(); }
        public void V(string bc) { fieldHelper.m(transactionAmount, bc, 12); }

        public string B() { return merchantCategoryCode.o(); }
        public void i(string bc) { merchantCategoryCode.k(bc); }

        /// <summary>
        /// Returns fieldHelper.F's result to the caller. tJ ignores that result when it parses
        /// SettlementAmount.
        /// </summary>
        public int E(string bc) { return fieldHelper.F(settlementAmount, bc, 12, 2); }
        public string u() { return settlementAmount.o(); }

        public string n() { return transactionId.o(); }
        public void M(string bc) { fieldHelper.m(transactionId, bc, 20); }

        public string F() { return validationCode.o(); }
        public void p(string bc) { fieldHelper.n(validationCode, bc, 6, 6, 0); }

        public string C() { return discoverResponseCode.o(); }
        public void Y(string bc) { fieldHelper.n(discoverResponseCode, bc, 2, 2, 1); }

        public string V() { return discoverTransactionQualifier.o(); }
        public void Z(string bc) { fieldHelper.n(discoverTransactionQualifier, bc, 2, 2, 1); }

        public string R() { return avsResultCode.o(); }
        public void lq(string bc) { fieldHelper.m(avsResultCode, bc, 1); }

        public string LW() { return cvvResultCode.o(); }
        public void ll(string bc) { fieldHelper.m(cvvResultCode, bc, 6); }

        public string LL() { return accountNumber.o(); }
        public void lO(string bc) { accountNumber.k(bc); }

        public int LJ() { return expiryYear; }
        public void lh(int bc) { expiryYear = bc; }

        public int Li() { return expiryMonth; }
        public void lR(int bc) { expiryMonth = bc; }

        public int Lp() { return cardEntryDataSource; }
        public void lt(int bc) { cardEntryDataSource = bc; }

        public string LY() { return discoverPosEntry.o(); }
        public void ld(string bc) { fieldHelper.n(discoverPosEntry, bc, 4, 4, 1); }

        public bool LH() { return noShow; }
        public void lf(bool bc) { noShow = bc; }

        public void lN(string bc) { cardType.k(bc); }
        public string LE() { return cardType.o(); }

        public void lG(string bc) { cavvResultCode.k(bc); }
        public string LO() { return cavvResultCode.o(); }

        public void lk(string bc) { safeKey.k(bc); }
        public string LG() { return safeKey.o(); }

        public void lJ(string bc) { referenceNumber.k(bc); }
        public string Lq() { return referenceNumber.o(); }

        public void lb(int bc) { transactionType = bc; }
        public int LA() { return transactionType; }

        public void lX(int bc)
        {
            // Accepts 0 through 14 inclusive. For example, 14 is stored and 15 or -1 throws ru
            // with code 593. Because tJ calls this setter, a bad SettleTxnType element also throws
            // during parsing.
            if (bc < 0 || bc >= 15) throw new ru(593, "Invalid TransactionType.");
            settleTransactionType = bc;
        }
        public int LX() { return settleTransactionType; }

        public void lw(int bc)
        {
            // Both ends are inclusive, so 0 and 99 are accepted and 100 throws ru with code 503.
            if (bc < 0 || bc > 99) throw new ru(503, "Invalid InstallmentCount. Must be between 0 and 99.");
            installmentCount = bc;
        }
        public int LD() { return installmentCount; }

        public void ls(int bc)
        {
            // Uses the same range and the same code 503 as lw. Only the message tells the two
            // apart.
            if (bc < 0 || bc > 99) throw new ru(503, "Invalid InstallmentNumber. Must be between 0 and 99.");
            installmentNumber = bc;
        }
        public int Lm() { return installmentNumber; }

        public void lU(string bc) { paymentType.k(bc); }
        public string LT() { return paymentType.o(); }

        public void lV(string bc) { orderNumber.k(bc); }
        public string LB() { return orderNumber.o(); }

        public void li(string bc) { transactionCurrency.k(bc); }
        public string Lu() { return transactionCurrency.o(); }

        public void lE(string bc) { cardInputMode.k(bc); }
        public string Ln() { return cardInputMode.o(); }

        public void la(string bc) { terminalPinCapability.k(bc); }
        public string LK() { return terminalPinCapability.o(); }

        public void lM(string bc) { posEntryMode.k(bc); }
        public string LF() { return posEntryMode.o(); }

        public void lc(string bc) { posConditionCode.k(bc); }
        public string LC() { return posConditionCode.o(); }

        public void lp(string bc) { terminalCategoryCode.k(bc); }
        public string LS() { return terminalCategoryCode.o(); }

        public void lY(string bc) { fieldHelper.n(terminalEntryCapability, bc, 2, 2, 2); }
        public string LV() { return terminalEntryCapability.o(); }

        public void lZ(string bc) { terminalLocationIndicator.k(bc); }
        public string LR() { return terminalLocationIndicator.o(); }

        public void Oq(int bc) { cardCaptureCapability = bc; }
        public int Lz() { return cardCaptureCapability; }

        public void Ol(string bc) { posId.k(bc); }
        public string JW() { return posId.o(); }

        public void OO(int bc) { privateLabelPosDebitFlag = bc; }
        public int JL() { return privateLabelPosDebitFlag; }

        public void Oh(int bc) { transactionInitiator = bc; }
        public int JJ() { return transactionInitiator; }

        public void OR(string bc) { refundType.k(bc); }
        public string Ji() { return refundType.o(); }

        public void Ot(string bc) { merchantName.k(bc); }
        public string Jp() { return merchantName.o(); }

        public void Od(string bc) { merchantAddress.k(bc); }
        public string JY() { return merchantAddress.o(); }

        public void Of(string bc) { merchantCity.k(bc); }
        public string JH() { return merchantCity.o(); }

        public void ON(string bc) { merchantState.k(bc); }
        public string JE() { return merchantState.o(); }

        public void OG(string bc) { merchantCounty.k(bc); }
        public string JO() { return merchantCounty.o(); }

        public void Ok(string bc) { merchantPostalCode.k(bc); }
        public string JG() { return merchantPostalCode.o(); }

        public void OJ(string bc) { merchantCountry.k(bc); }
        public string Jq() { return merchantCountry.o(); }

        public void Ob(string bc) { merchantEmail.k(bc); }
        public string JA() { return merchantEmail.o(); }

        public void OX(string bc) { cashbackAmount.k(bc); }
        public string JX() { return cashbackAmount.o(); }

        public void Ow(string bc) { cashbackCurrency.k(bc); }
        public string JD() { return cashbackCurrency.o(); }

        public void Os(string bc) { clinicAmount.k(bc); }
        public string Jm() { return clinicAmount.o(); }

        public void OU(string bc) { copayAmount.k(bc); }
        public string JT() { return copayAmount.o(); }

        public void OV(string bc) { dentalAmount.k(bc); }
        public string JB() { return dentalAmount.o(); }

        public void Oi(string bc) { healthcareAmount.k(bc); }
        public string Ju() { return healthcareAmount.o(); }

        public void OE(string bc) { prescriptionAmount.k(bc); }
        public string Jn() { return prescriptionAmount.o(); }

        public void Oa(string bc) { visionAmount.k(bc); }
        public string JK() { return visionAmount.o(); }

        public void OM(string bc) { totalAuthorizedAmount.k(bc); }
        public string JF() { return totalAuthorizedAmount.o(); }

        public void Oc(int bc) { partialAuthorizationCapability = bc; }
        public int JC() { return partialAuthorizationCapability; }

        public void Op(string bc) { avsBillingAddress.k(bc); }
        public string JS() { return avsBillingAddress.o(); }

        public void OY(string bc) { avsBillingPostalCode.k(bc); }
        public string JV() { return avsBillingPostalCode.o(); }

        public void OZ(int bc) { billPaymentIndicator = bc; }
        public int JR() { return billPaymentIndicator; }

        public void hq(int bc) { installmentType = bc; }
        public int Jz() { return installmentType; }

        public void hl(string bc) { securityLevel.k(bc); }
        public string iW() { return securityLevel.o(); }

        public void hO(string bc) { tokenType.k(bc); }
        public string iL() { return tokenType.o(); }

        public void hh(string bc) { tokenRequestorId.k(bc); }
        public string iJ() { return tokenRequestorId.o(); }

        public void hR(string bc) { token.k(bc); }
        public string ii() { return token.o(); }

        public void ht(string bc) { encryptedBlock.k(bc); }
        public string ip() { return encryptedBlock.o(); }

        public void hd(string bc) { encryptedTarget.k(bc); }
        public string iY() { return encryptedTarget.o(); }

        public void hf(string bc) { emvData.k(bc); }
        public string iH() { return emvData.o(); }

        public void hN(string bc) { xCodeResponse.k(bc); }
        public string iE() { return xCodeResponse.o(); }

        public void hG(string bc) { emvServiceCode.k(bc); }
        public string iO() { return emvServiceCode.o(); }

        public void hk(string bc) { eci.k(bc); }
        public string iG() { return eci.o(); }

        public void hJ(string bc) { ecommerceUrl.k(bc); }
        public string iq() { return ecommerceUrl.o(); }

        public void hb(string bc) { customerServicePhone.k(bc); }
        public string iA() { return customerServicePhone.o(); }

        public void hX(string bc) { mastercardCommerceSolutionsComment.k(bc); }
        public string iX() { return mastercardCommerceSolutionsComment.o(); }

        public void hw(string bc) { mastercardCommerceSolutionsId.k(bc); }
        public string iD() { return mastercardCommerceSolutionsId.o(); }

        public void hs(int bc) { motoIndicator = bc; }
        public int im() { return motoIndicator; }

        public void hU(string bc) { aci.k(bc); }
        public string iT() { return aci.o(); }

        public void hV(string bc) { msdIndicator.k(bc); }
        public string iB() { return msdIndicator.o(); }

        public void hi(string bc) { cardLevelResult.k(bc); }
        public string iu() { return cardLevelResult.o(); }

        public void hE(int bc) { taxAmountCapability = bc; }
        /// <summary>
        /// The @ prefix is needed because in is a C# keyword, and it lets the method keep that
        /// name.
        /// </summary>
        public int @in() { return taxAmountCapability; }

        public void ha(int bc) { authorizationIndicator = bc; }
        public int iK() { return authorizationIndicator; }

        public void hM(string bc) { storedCredentialIndicator.k(bc); }
        public string iF() { return storedCredentialIndicator.o(); }

        public void hc(bool bc) { cofScheduled = bc; }
        public bool iC() { return cofScheduled; }

        public void hp(string bc) { ccvErrorCode.k(bc); }
        public string iS() { return ccvErrorCode.o(); }

        public void hY(string bc) { financialAuthIndicator.k(bc); }
        public string iV() { return financialAuthIndicator.o(); }

        public void hZ(string bc) { posEntryModeChange.k(bc); }
        public string iR() { return posEntryModeChange.o(); }

        public void Rq(string bc) { mastercardAdditionalData.k(bc); }
        public string iz() { return mastercardAdditionalData.o(); }

        public void Rl(string bc) { deviceTypeIndicator.k(bc); }
        public string pW() { return deviceTypeIndicator.o(); }

        public void RO(string bc) { citMitFrameworkIndicator.k(bc); }
        public string pL() { return citMitFrameworkIndicator.o(); }

        public void Rh(string bc) { posData.k(bc); }
        public string pJ() { return posData.o(); }

        public void RR(string bc) { goodsSoldCode.k(bc); }
        public string pi() { return goodsSoldCode.o(); }

        public void Rt(string bc) { xid.k(bc); }
        public string pp() { return xid.o(); }

        public void Rd(string bc) { cavv.k(bc); }
        public string pY() { return cavv.o(); }

        public void Rf(string bc) { ucafCollectIndicator.k(bc); }
        public string pH() { return ucafCollectIndicator.o(); }

        public void RN(string bc) { programProtocol.k(bc); }
        public string pE() { return programProtocol.o(); }

        public void RG(string bc) { authorizationNetworkId.k(bc); }
        public string pO() { return authorizationNetworkId.o(); }

        public int pG() { return ebtType; }
        public void Rk(int bc) { ebtType = bc; }

        public string pq() { return merchantFnsNumber.o(); }
        public void RJ(string bc) { merchantFnsNumber.k(bc); }

        public string pA() { return ewicDetails.o(); }
        public void Rb(string bc) { ewicDetails.k(bc); }

        public string pX() { return cardSequenceNumber.o(); }
        public void RX(string bc) { cardSequenceNumber.k(bc); }

        public string pD() { return pinData.o(); }
        public void Rw(string bc) { pinData.k(bc); }

        public string pm() { return keySerialNumberData.o(); }
        public void Rs(string bc) { keySerialNumberData.k(bc); }

        public string pT() { return payeePhoneNumber.o(); }
        public void RU(string bc) { payeePhoneNumber.k(bc); }

        public string pB() { return payeeAccountNumber.o(); }
        public void RV(string bc) { payeeAccountNumber.k(bc); }

        public string pu() { return payeeId.o(); }
        public void Ri(string bc) { payeeId.k(bc); }

        public string pn() { return level2Data.o(); }
        public void RE(string bc) { level2Data.k(bc); }

        public string pK() { return groupId.o(); }
        public void Ra(string bc) { groupId.k(bc); }

        public string pF() { return folioNumber.o(); }
        public void RM(string bc) { fieldHelper.m(folioNumber, bc, 12); }

        public string pC() { return roomNumber.o(); }
        public void Rc(string bc) { fieldHelper.F(roomNumber, bc, 6, 1); }

        public string pS() { return lodgingReferenceNumber.o(); }
        public void Rp(string bc) { fieldHelper.F(lodgingReferenceNumber, bc, 9, 1); }

        public string pV() { return roomRate.o(); }
        public void RY(string bc) { fieldHelper.F(roomRate, bc, 9, 2); }

        public string pR() { return extraCharges.o(); }
        public void RZ(string bc) { fieldHelper.F(extraCharges, bc, 6, 2); }

        public int pz() { return programIndicator; }
        public void tq(int bc) { programIndicator = bc; }

        public int YW() { return duration; }
        public void tl(int bc) { duration = bc; }

        public string YL() { return roomTax.o(); }
        public void tO(string bc) { fieldHelper.F(roomTax, bc, 7, 1); }

        public string YJ() { return arrivalDate.o(); }
        public void th(string bc) { fieldHelper.F(arrivalDate, bc, 6, 2); }

        public string Yi() { return departureDate.o(); }
        public void tR(string bc) { fieldHelper.F(departureDate, bc, 6, 2); }

        public string Yp() { return cardholderName.o(); }
        public void tt(string bc) { fieldHelper.m(cardholderName, bc, 26); }

        public string YY() { return lodgingPhoneNumber.o(); }
        public void td(string bc) { fieldHelper.m(lodgingPhoneNumber, bc, 10); }

        public bool YH() { return hotelNoShow; }
        public void tf(bool bc) { hotelNoShow = bc; }

        public int YE() { return lodgingChargeType; }
        public void tN(int bc) { lodgingChargeType = bc; }

        /// <summary>
        /// Clears or defaults the fields in place, without reallocating the BitPads. The
        /// constructor and tJ both call it first, so a parse starts from these values and not from
        /// whatever an earlier parse left behind.
        /// </summary>
        public void YO()
        {
            industry = 0;
            paymentType.N();
            transactionType = 0;
            settleTransactionType = 0;
            installmentCount = 0;
            installmentNumber = 0;
            referenceNumber.N();
            orderNumber.N();
            transactionAmount.N();
            merchantCategoryCode.N();
            settlementAmount.N();
            // Sets the currency to "840" rather than clearing it, the one BitPad field YO gives a
            // non-empty default.
            transactionCurrency.k("840");
            cardInputMode.N();
            terminalPinCapability.N();
            posEntryMode.N();
            posConditionCode.N();
            terminalCategoryCode.N();
            terminalEntryCapability.N();
            terminalLocationIndicator.N();
            // A default of 1 rather than 0, so CardCaptCap is present even when no caller sets it.
            cardCaptureCapability = 1;
            posId.N();
            transactionInitiator = 0;
            refundType.N();
            authorizationId.N();
            authorizationNetworkId.N();
            localDateTime.N();
            batchDetailStan.N();
            stan.N();
            transactionDateTime.N();
            responseCode.N();
            accountNumber.N();
            cvvResultCode.N();
            avsResultCode.N();
            cardType.N();
            merchantName.N();
            merchantAddress.N();
            merchantCity.N();
            merchantState.N();
            merchantCounty.N();
            merchantPostalCode.N();
            merchantCountry.N();
            merchantEmail.N();
            cashbackAmount.N();
            cashbackCurrency.N();
            clinicAmount.N();
            copayAmount.N();
            dentalAmount.N();
            healthcareAmount.N();
            prescriptionAmount.N();
            visionAmount.N();
            totalAuthorizedAmount.N();
            avsBillingAddress.N();
            avsBillingPostalCode.N();
            securityLevel.N();
            tokenType.N();
            token.N();
            encryptedBlock.N();
            encryptedTarget.N();
            merchantFnsNumber.N();
            cardSequenceNumber.N();
            ewicDetails.N();
            pinData.N();
            keySerialNumberData.N();
            level2Data.N();
            emvData.N();
            xCodeResponse.N();
            emvServiceCode.N();
            eci.N();
            ecommerceUrl.N();
            customerServicePhone.N();
            mastercardCommerceSolutionsId.N();
            mastercardCommerceSolutionsComment.N();
            motoIndicator = 0;
            aci.N();
            msdIndicator.N();
            cardLevelResult.N();
            transactionId.N();
            ccvErrorCode.N();
            posEntryModeChange.N();
            mastercardAdditionalData.N();
            financialAuthIndicator.N();
            validationCode.N();
            discoverPosEntry.N();
            discoverResponseCode.N();
            discoverTransactionQualifier.N();
            posData.N();
            goodsSoldCode.N();
            xid.N();
            cavv.N();
            ucafCollectIndicator.N();
            safeKey.N();
            cavvResultCode.N();
            programProtocol.N();
            payeePhoneNumber.N();
            payeeAccountNumber.N();
            payeeId.N();
            level2Data.N();
            billPaymentIndicator = 0;
            installmentType = 0;
            // Expiry and entry source start at -1 rather than 0. tG or the parse sets them to real
            // values later.
            expiryYear = -1;
            expiryMonth = -1;
            cardEntryDataSource = -1;
            partialAuthorizationCapability = 0;
            privateLabelPosDebitFlag = 0;
            // The two sentinels that tk tests explicitly. When they stay at -1, the EBT block and
            // TaxAmtCapablt are left out of the flat XML.
            ebtType = -1;
            taxAmountCapability = -1;
            authorizationIndicator = 0;
            storedCredentialIndicator.N();
            cofScheduled = false;
            deviceTypeIndicator.N();
            citMitFrameworkIndicator.N();
            noShow = false;
            folioNumber.N();
            roomNumber.N();
            lodgingReferenceNumber.N();
            roomRate.N();
            extraCharges.N();
            // Lodging defaults are program indicator 1 and duration 1. With industry 5, the
            // default program indicator already lets BuildLocalDateTime switch to the departure
            // date.
            programIndicator = 1;
            duration = 1;
            roomTax.N();
            arrivalDate.N();
            departureDate.N();
            cardholderName.N();
            lodgingPhoneNumber.N();
            hotelNoShow = false;
            lodgingChargeType = 0;
        }

        /// <summary>
        /// Takes the card data from a Wby. If bc.u() holds, it parses a '^'-separated track;
        /// otherwise, if bc.s() holds, it parses an '='-separated track; otherwise it copies the
        /// Wby's own account and expiry values. It returns 0 on every path, including the early
        /// exits, so callers must check the fields to see whether parsing worked.
        /// </summary>
        public int tG(Wby bc)
        {
            int result = 0;
            BitPad track = new BitPad();
            // Runs before any branch, so cardEntryDataSource is updated even when the track turns
            // out to be empty or malformed.
            lt(bc.g());
            if (bc.u())
            {
                track.k(bc.p());
                // An empty track returns at once and leaves the account number and expiry
                // unchanged.
                if (track.J() == 0) return 0;
                int firstSeparator = track.qp('^');
                // The second '^' is searched for starting just after the first one, so the two
                // separators are always different characters.
                int secondSeparator = track.T('^', firstSeparator + 1);
                // A missing separator returns before accountNumber is touched. A track with only
                // one '^' therefore changes nothing but the entry source.
                if (firstSeparator == -1 || secondSeparator == -1) return 0;
                // Passes qc(1) with firstSeparator - 1, while the '=' branch passes the whole
                // track with separator. The '^' form therefore starts one character further in and
                // takes one character fewer.
                accountNumber.a(track.qc(1), firstSeparator - 1);
                // The extracted account text goes through CreditCard (L, then h, then R), and the
                // result replaces what was just stored.
                CreditCard cleaner = new CreditCard();
                cleaner.L(accountNumber.o());
                cleaner.h();
                accountNumber.k(cleaner.R());
                BitPad datePart = new BitPad();
                // The two characters after the second '^' go to the year and the next two to the
                // month. For "...^2512..." the characters "25" feed lh and "12" feed lR.
                datePart.a(track.qc(secondSeparator + 1), 2);
                lh(datePart.C());
                datePart.a(track.qc(secondSeparator + 3), 2);
                lR(datePart.C());
            }
            else if (bc.s())
            {
                track.k(bc.p());
                if (track.J() == 0) return 0;
                // The '=' form uses a single separator, and the account is everything before it.
                int separator = track.qp('=');
                if (separator == -1) return 0;
                accountNumber.a(track.o(), separator);
                CreditCard cleaner = new CreditCard();
                cleaner.L(accountNumber.o());
                cleaner.h();
                accountNumber.k(cleaner.R());
                BitPad datePart = new BitPad();
                // The date is read the same way as in the '^' branch. For "...=2512..." the
                // characters "25" go to lh and "12" go to lR.
                datePart.a(track.qc(separator + 1), 2);
                lh(datePart.C());
                datePart.a(track.qc(separator + 3), 2);
                lR(datePart.C());
            }
            else
            {
                // Neither track form applies, so the Wby's account, month and year are copied
                // through the public setters. The account is not run through CreditCard in this
                // branch.
                lt(bc.g());
                lO(bc.C());
                lR(bc.L());
                lh(bc.Y());
            }
            return result;
        }

        /// <summary>
        /// Writes the record into bc as an XML declaration followed by one FDMSRcDetailAggregate
        /// element. AppendElement leaves out any child whose text is empty. tJ reads this shape
        /// back, and the element names here must match the names it queries.
        /// </summary>
        public void tk(BitPad bc)
        {
            bc.k("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            bc.p("<");
            bc.p("FDMSRcDetailAggregate");
            bc.p(">");
            AppendIntElement(bc, "Industry", L());
            AppendElement(bc, "Payment", LT());
            AppendIntElement(bc, "TxnType", LA());
            AppendElement(bc, "RefNum", Lq());
            AppendElement(bc, "OrderNum", LB());
            AppendElement(bc, "BatchDetailSTAN", Y());
            AppendElement(bc, "TxnAmt", T());
            AppendElement(bc, "SettlementAmount", u());
            AppendElement(bc, "TxnCrncy", Lu());
            AppendElement(bc, "POSEntryMode", LF());
            AppendElement(bc, "POSCondCode", LC());
            AppendElement(bc, "TermCatCode", LS());
            AppendElement(bc, "TermEntryCapablt", LV());
            AppendElement(bc, "TermLocInd", LR());
            AppendIntElement(bc, "CardCaptCap", Lz());
            AppendElement(bc, "POSID", JW());
            AppendIntElement(bc, "PLPOSDebitFlg", JL());
            AppendElement(bc, "CardInputMode", Ln());
            AppendElement(bc, "TermPinCapability", LK());
            // TranInit is written only when set. The 0 from YO, which tZ maps to an empty string,
            // is left out.
            if (JJ() != 0)
            {
                AppendIntElement(bc, "TranInit", JJ());
            }
            AppendElement(bc, "RefundType", Ji());
            AppendElement(bc, "AuthID", J());
            AppendElement(bc, "AthNtwkID", pO());
            AppendElement(bc, "LocalDateTime", i());
            AppendElement(bc, "STAN", E());
            AppendElement(bc, "TranDateTime", A());
            AppendElement(bc, "RespCode", p());
            AppendElement(bc, "AcctNum", LL());
            AppendIntElement(bc, "ExpYear", LJ());
            AppendIntElement(bc, "ExpMonth", Li());
            AppendIntElement(bc, "CardEntryDataSource", Lp());
            AppendElement(bc, "CVVResultCode", LW());
            AppendElement(bc, "AVSResultCode", R());
            AppendElement(bc, "CardType", LE());
            AppendElement(bc, "MerchName", Jp());
            AppendElement(bc, "MerchAddr", JY());
            AppendElement(bc, "MerchCity", JH());
            AppendElement(bc, "MerchState", JE());
            AppendElement(bc, "MerchCnty", JO());
            AppendElement(bc, "MerchPostalCode", JG());
            AppendElement(bc, "MerchCtry", Jq());
            AppendElement(bc, "MerchEmail", JA());
            AppendElement(bc, "MerchCatCode", B());
            AppendElement(bc, "GroupID", pK());
            AppendElement(bc, "AddAmtCashback", JX());
            AppendElement(bc, "AddAmtCashbackCrncy", JD());
            AppendElement(bc, "ClinicAmount", Jm());
            AppendElement(bc, "CopayAmount", JT());
            AppendElement(bc, "DentalAmount", JB());
            AppendElement(bc, "HealthcareAmount", Ju());
            AppendElement(bc, "PrescriptionAmount", Jn());
            AppendElement(bc, "VisionAmount", JK());
            AppendElement(bc, "TotalAuthorizedAmount", JF());
            AppendIntElement(bc, "PartAuthrztnApprvlCapablt", JC());
            AppendElement(bc, "AVSBillingAddr", JS());
            AppendElement(bc, "AVSBillingPostalCode", JV());
            // The bill payment indicator, installment type and MOTO indicator are written only
            // when above zero, the same rule the installment count and number follow below.
            if (JR() > 0)
            {
                AppendIntElement(bc, "BillPymtTxnInd", JR());
            }
            if (Jz() > 0)
            {
                AppendIntElement(bc, "InstallmentType", Jz());
            }
            AppendElement(bc, "SctyLvl", iW());
            AppendElement(bc, "TknType", iL());
            AppendElement(bc, "Tkn", ii());
            AppendElement(bc, "EncrptBlock", ip());
            AppendElement(bc, "EncrptTrgt", iY());
            AppendElement(bc, "TknReqID", iJ());
            AppendElement(bc, "EMVData", iH());
            AppendElement(bc, "XCodeResp", iE());
            AppendElement(bc, "EMVServCode", iO());
            AppendElement(bc, "ECI", iG());
            AppendElement(bc, "EcommURL", iq());
            AppendElement(bc, "CustSvcPhoneNumber", iA());
            AppendElement(bc, "MCSN", iD());
            AppendElement(bc, "MCSC", iX());
            if (im() > 0)
            {
                AppendIntElement(bc, "MOTOIndicator", im());
            }
            AppendElement(bc, "ACI", iT());
            AppendElement(bc, "MSDI", iB());
            AppendElement(bc, "CardLevelResult", iu());
            AppendElement(bc, "TransactionId", n());
            // Checks the -1 sentinel directly, not a positive value, so 0 is still written as
            // TaxAmtCapablt.
            if (@in() != -1)
            {
                AppendIntElement(bc, "TaxAmtCapablt", @in());
            }
            // The authorization indicator is written only when it is not 0, the value YO gives it.
            if (iK() != 0)
            {
                AppendIntElement(bc, "AuthInd", iK());
            }
            AppendElement(bc, "StoredCredInd", iF());
            // Written as "True" or "False", so the element is present either way. HotelNoShow
            // below becomes "1" or an empty string and is dropped when false.
            AppendElement(bc, "CofSchedInd", iC() ? "True" : "False");
            AppendElement(bc, "CCVErrorCode", iS());
            AppendElement(bc, "POSEntryModeChg", iR());
            AppendElement(bc, "MCAddData", iz());
            AppendElement(bc, "FinAuthInd", iV());
            AppendElement(bc, "DevTypeInd", pW());
            AppendElement(bc, "CITMITFrameInd", pL());
            AppendElement(bc, "ValidationCode", F());
            AppendElement(bc, "DiscPOSEntry", LY());
            AppendElement(bc, "DiscRespCode", C());
            AppendElement(bc, "POSData", pJ());
            AppendElement(bc, "DiscTransQualifier", V());
            AppendElement(bc, "GdSoldCd", pi());
            AppendElement(bc, "XID", pp());
            AppendElement(bc, "CAVV", pY());
            AppendElement(bc, "UCAFCollectInd", pH());
            AppendElement(bc, "SafeKey", LG());
            AppendElement(bc, "CAVVResultCode", LO());
            AppendElement(bc, "PROGRAMPROTOCOL", pE());
            // Everything EBT depends on ebtType differing from -1. Within the block, value 1 adds
            // the FNS and card sequence numbers and value 2 adds the EWIC details.
            if (pG() != -1)
            {
                AppendIntElement(bc, "EBTType", pG());
                AppendElement(bc, "PINData", pD());
                AppendElement(bc, "KeySerialNumData", pm());
                if (pG() == 1)
                {
                    AppendElement(bc, "MerchFNSNum", pq());
                    AppendElement(bc, "CardSeqNum", pX());
                }
                if (pG() == 2)
                {
                    AppendElement(bc, "EWICDetails", pA());
                }
            }
            AppendElement(bc, "PayeePhoneNum", pT());
            AppendElement(bc, "PayeeAcctNum", pB());
            AppendElement(bc, "PayeeID", pu());
            AppendElement(bc, "Level2Data", pn());
            AppendElement(bc, "FolioNum", pF());
            AppendElement(bc, "RoomNum", pC());
            AppendElement(bc, "LodRefNum", pS());
            AppendElement(bc, "RoomRt", pV());
            AppendElement(bc, "RmTax", YL());
            AppendIntElement(bc, "ProgramInd", pz());
            AppendElement(bc, "ArvDate", YJ());
            AppendElement(bc, "DepDate", Yi());
            AppendIntElement(bc, "Duration", YW());
            AppendElement(bc, "CHName", Yp());
            AppendElement(bc, "LodPhnNum", YY());
            // A false flag becomes an empty string, which AppendElement skips. tJ then finds no
            // "1" and keeps the flag false.
            AppendElement(bc, "HotelNoShow", YH() ? "1" : "");
            AppendIntElement(bc, "LodChargeType", YE());
            AppendElement(bc, "ExtraChrgs", pR());
            AppendIntElement(bc, "SettleTxnType", LX());
            if (LD() > 0)
            {
                AppendIntElement(bc, "InstallmentCount", LD());
            }
            if (Lm() > 0)
            {
                AppendIntElement(bc, "InstallmentNumber", Lm());
            }
            bc.p("</");
            bc.p("FDMSRcDetailAggregate");
            bc.p(">");
        }

        /// <summary>
        /// Parses a flat FDMSRcDetailAggregate document from bc into this record. It resets first,
        /// checks the root path, then reads each child by name through WEJ and passes the text to
        /// the matching public setter. A throwing setter such as lX, lw or ls ends the parse and
        /// leaves the fields read so far in place.
        /// </summary>
        public void tJ(string bc)
        {
            // Builds a Cu parser with a null first argument and a fresh object, turns on the vD
            // option and loads the text with vG before any path is queried.
            Cu parser = new Cu(null, new object());
            WEJ reader = new WEJ();
            BitPad path = new BitPad();
            BitPad subPath = new BitPad();
            // Resets before parsing, so elements missing from the input leave the YO defaults and
            // not values from an earlier record.
            YO();
            parser.vD(true);
            parser.vG(bc);
            path.p("/");
            path.p("FDMSRcDetailAggregate");
            path.p("/");
            // When vY fails for "/FDMSRcDetailAggregate/", nothing is read and ru with code 592 is
            // thrown.
            if (!parser.vY(path.o()))
            {
                throw new ru(592, "Invalid XML aggregate.");
            }

            // Integer elements go through n before their setter, and text elements go straight to
            // theirs. Each value is looked up by name under the same root path.
            h(n(reader.n(parser, path.o(), "Industry")));
            lU(reader.n(parser, path.o(), "Payment"));
            lb(n(reader.n(parser, path.o(), "TxnType")));
            lJ(reader.n(parser, path.o(), "RefNum"));
            lV(reader.n(parser, path.o(), "OrderNum"));
            J(reader.n(parser, path.o(), "BatchDetailSTAN"));
            V(reader.n(parser, path.o(), "TxnAmt"));
            E(reader.n(parser, path.o(), "SettlementAmount"));
            li(reader.n(parser, path.o(), "TxnCrncy"));
            lM(reader.n(parser, path.o(), "POSEntryMode"));
            lc(reader.n(parser, path.o(), "POSCondCode"));
            lp(reader.n(parser, path.o(), "TermCatCode"));
            lY(reader.n(parser, path.o(), "TermEntryCapablt"));
            lZ(reader.n(parser, path.o(), "TermLocInd"));
            Oq(n(reader.n(parser, path.o(), "CardCaptCap")));
            Ol(reader.n(parser, path.o(), "POSID"));
            OO(n(reader.n(parser, path.o(), "PLPOSDebitFlg")));
            lE(reader.n(parser, path.o(), "CardInputMode"));
            la(reader.n(parser, path.o(), "TermPinCapability"));
            Oh(n(reader.n(parser, path.o(), "TranInit")));
            OR(reader.n(parser, path.o(), "RefundType"));
            R(reader.n(parser, path.o(), "AuthID"));
            RG(reader.n(parser, path.o(), "AthNtwkID"));
            d(reader.n(parser, path.o(), "LocalDateTime"));
            w(reader.n(parser, path.o(), "STAN"));
            s(reader.n(parser, path.o(), "TranDateTime"));
            k(reader.n(parser, path.o(), "RespCode"));
            lO(reader.n(parser, path.o(), "AcctNum"));
            lh(n(reader.n(parser, path.o(), "ExpYear")));
            lR(n(reader.n(parser, path.o(), "ExpMonth")));
            lt(n(reader.n(parser, path.o(), "CardEntryDataSource")));
            ll(reader.n(parser, path.o(), "CVVResultCode"));
            lq(reader.n(parser, path.o(), "AVSResultCode"));
            lN(reader.n(parser, path.o(), "CardType"));
            Ot(reader.n(parser, path.o(), "MerchName"));
            Od(reader.n(parser, path.o(), "MerchAddr"));
            Of(reader.n(parser, path.o(), "MerchCity"));
            ON(reader.n(parser, path.o(), "MerchState"));
            OG(reader.n(parser, path.o(), "MerchCnty"));
            Ok(reader.n(parser, path.o(), "MerchPostalCode"));
            OJ(reader.n(parser, path.o(), "MerchCtry"));
            Ob(reader.n(parser, path.o(), "MerchEmail"));
            i(reader.n(parser, path.o(), "MerchCatCode"));
            Ra(reader.n(parser, path.o(), "GroupID"));
            OX(reader.n(parser, path.o(), "AddAmtCashback"));
            Ow(reader.n(parser, path.o(), "AddAmtCashbackCrncy"));
            Os(reader.n(parser, path.o(), "ClinicAmount"));
            OU(reader.n(parser, path.o(), "CopayAmount"));
            OV(reader.n(parser, path.o(), "DentalAmount"));
            Oi(reader.n(parser, path.o(), "HealthcareAmount"));
            OE(reader.n(parser, path.o(), "PrescriptionAmount"));
            Oa(reader.n(parser, path.o(), "VisionAmount"));
            OM(reader.n(parser, path.o(), "TotalAuthorizedAmount"));
            Oc(n(reader.n(parser, path.o(), "PartAuthrztnApprvlCapablt")));
            Op(reader.n(parser, path.o(), "AVSBillingAddr"));
            OY(reader.n(parser, path.o(), "AVSBillingPostalCode"));
            OZ(n(reader.n(parser, path.o(), "BillPymtTxnInd")));
            hq(n(reader.n(parser, path.o(), "InstallmentType")));
            hl(reader.n(parser, path.o(), "SctyLvl"));
            hO(reader.n(parser, path.o(), "TknType"));
            hR(reader.n(parser, path.o(), "Tkn"));
            ht(reader.n(parser, path.o(), "EncrptBlock"));
            hd(reader.n(parser, path.o(), "EncrptTrgt"));
            hh(reader.n(parser, path.o(), "TknReqID"));
            hf(reader.n(parser, path.o(), "EMVData"));
            hN(reader.n(parser, path.o(), "XCodeResp"));
            hG(reader.n(parser, path.o(), "EMVServCode"));
            hk(reader.n(parser, path.o(), "ECI"));
            hJ(reader.n(parser, path.o(), "EcommURL"));
            hb(reader.n(parser, path.o(), "CustSvcPhoneNumber"));
            hw(reader.n(parser, path.o(), "MCSN"));
            hX(reader.n(parser, path.o(), "MCSC"));
            hs(n(reader.n(parser, path.o(), "MOTOIndicator")));
            hU(reader.n(parser, path.o(), "ACI"));
            hV(reader.n(parser, path.o(), "MSDI"));
            hi(reader.n(parser, path.o(), "CardLevelResult"));
            M(reader.n(parser, path.o(), "TransactionId"));
            // These reads overwrite a field only when q of the element text is above zero.
            // Otherwise taxAmountCapability and authorizationIndicator keep the -1 and 0 that YO
            // gave them.
            if (q(reader.n(parser, path.o(), "TaxAmtCapablt")) > 0)
            {
                hE(n(reader.n(parser, path.o(), "TaxAmtCapablt")));
            }
            if (q(reader.n(parser, path.o(), "AuthInd")) > 0)
            {
                ha(n(reader.n(parser, path.o(), "AuthInd")));
            }
            hM(reader.n(parser, path.o(), "StoredCredInd"));
            // Compares the element text with "True", the literal tk writes for a true flag. Any
            // other text or a missing element leaves the flag false.
            hc(F(reader.n(parser, path.o(), "CofSchedInd"), "True") == 0);
            hp(reader.n(parser, path.o(), "CCVErrorCode"));
            hZ(reader.n(parser, path.o(), "POSEntryModeChg"));
            Rq(reader.n(parser, path.o(), "MCAddData"));
            hY(reader.n(parser, path.o(), "FinAuthInd"));
            Rl(reader.n(parser, path.o(), "DevTypeInd"));
            RO(reader.n(parser, path.o(), "CITMITFrameInd"));
            p(reader.n(parser, path.o(), "ValidationCode"));
            ld(reader.n(parser, path.o(), "DiscPOSEntry"));
            Y(reader.n(parser, path.o(), "DiscRespCode"));
            Rh(reader.n(parser, path.o(), "POSData"));
            Z(reader.n(parser, path.o(), "DiscTransQualifier"));
            RR(reader.n(parser, path.o(), "GdSoldCd"));
            Rt(reader.n(parser, path.o(), "XID"));
            Rd(reader.n(parser, path.o(), "CAVV"));
            Rf(reader.n(parser, path.o(), "UCAFCollectInd"));
            lk(reader.n(parser, path.o(), "SafeKey"));
            lG(reader.n(parser, path.o(), "CAVVResultCode"));
            RN(reader.n(parser, path.o(), "PROGRAMPROTOCOL"));
            // Same guard as the tax capability read. Without an EBTType element, ebtType stays -1
            // and tk will skip the EBT block when the record is written again.
            if (q(reader.n(parser, path.o(), "EBTType")) > 0)
            {
                Rk(n(reader.n(parser, path.o(), "EBTType")));
            }
            if (q(reader.n(parser, path.o(), "MerchFNSNum")) > 0)
            {
                RJ(reader.n(parser, path.o(), "MerchFNSNum"));
            }
            if (q(reader.n(parser, path.o(), "CardSeqNum")) > 0)
            {
                RX(reader.n(parser, path.o(), "CardSeqNum"));
            }
            // EWICDetails is read with reader.p from its own sub-path rather than as a leaf
            // through reader.n, and only when vY accepts that sub-path.
            subPath.p("/");
            subPath.p("FDMSRcDetailAggregate");
            subPath.p("/");
            subPath.p("EWICDetails");
            subPath.p("/");
            if (parser.vY(subPath.o()))
            {
                Rb(reader.p(parser, subPath.o()));
            }
            // PINData and KeySerialNumData are read whether or not an EBT type was found, although
            // tk writes them only inside the EBT block.
            Rw(reader.n(parser, path.o(), "PINData"));
            Rs(reader.n(parser, path.o(), "KeySerialNumData"));
            RU(reader.n(parser, path.o(), "PayeePhoneNum"));
            RV(reader.n(parser, path.o(), "PayeeAcctNum"));
            Ri(reader.n(parser, path.o(), "PayeeID"));
            RM(reader.n(parser, path.o(), "FolioNum"));
            Rc(reader.n(parser, path.o(), "RoomNum"));
            Rp(reader.n(parser, path.o(), "LodRefNum"));
            RY(reader.n(parser, path.o(), "RoomRt"));
            tO(reader.n(parser, path.o(), "RmTax"));
            tq(n(reader.n(parser, path.o(), "ProgramInd")));
            th(reader.n(parser, path.o(), "ArvDate"));
            tR(reader.n(parser, path.o(), "DepDate"));
            tl(n(reader.n(parser, path.o(), "Duration")));
            tt(reader.n(parser, path.o(), "CHName"));
            td(reader.n(parser, path.o(), "LodPhnNum"));
            // Only the text "1", which tk writes for true, sets the hotel no-show flag.
            tf(F(reader.n(parser, path.o(), "HotelNoShow"), "1") == 0);
            tN(n(reader.n(parser, path.o(), "LodChargeType")));
            RZ(reader.n(parser, path.o(), "ExtraChrgs"));
            // The last three setters check ranges. An out-of-range SettleTxnType, InstallmentCount
            // or InstallmentNumber throws here, after most fields are already filled.
            lX(n(reader.n(parser, path.o(), "SettleTxnType")));
            lw(n(reader.n(parser, path.o(), "InstallmentCount")));
            ls(n(reader.n(parser, path.o(), "InstallmentNumber")));
            // Reuses subPath. The same call YO uses for resets is applied to it before the
            // Level2Data path is built.
            subPath.N();
            subPath.p("/");
            subPath.p("FDMSRcDetailAggregate");
            subPath.p("/");
            subPath.p("Level2Data");
            subPath.p("/");
            // Level2Data, like EWICDetails, is read with reader.p only when vY accepts its
            // sub-path. Otherwise the field keeps the value YO set.
            if (parser.vY(subPath.o()))
            {
                RE(reader.p(parser, subPath.o()));
            }
        }

        /// <summary>
        /// Turns the int into text with a BitPad and hands it to AppendElement, so the integer
        /// fields follow the same empty-value rule as the text fields.
        /// </summary>
        private static void AppendIntElement(BitPad bc, string name, int value)
        {
            BitPad text = new BitPad();
            text.w(value);
            AppendElement(bc, name, text.o());
        }

        /// <summary>
        /// Null and empty values produce no element at all. Other values are escaped with
        /// SecurityElement.Escape, which replaces the XML special characters, before they go
        /// between the open and close tags.
        /// </summary>
        private static void AppendElement(BitPad bc, string name, string value)
        {
            if (value != null && value.Length > 0)
            {
                bc.p("<");
                bc.p(name);
                bc.p(">");
                bc.p(System.Security.SecurityElement.Escape(value));
                bc.p("</");
                bc.p(name);
                bc.p(">");
            }
        }

        /// <summary>
        /// Builds the grouped request in a fixed order. Common, bill pay, card, additional amount,
        /// EMV, ecommerce and secure-transaction groups come first, then the card brand groups,
        /// then the original authorization and lodging groups. The bd text goes into CommonGrp
        /// unchanged. F returns 0 in every case.
        /// </summary>
        public int F(BitPad bc, string bd)
        {
            AppendCommonGroup(bc, bd);
            AppendBillPayGroup(bc);
            AppendCardGroup(bc);
            AppendAdditionalAmountGroup(bc);
            AppendEmvGroup(bc);
            AppendEcommerceGroup(bc);
            AppendSecureTransactionGroup(bc);
            // The four brand groups are tried only when the payment type compares equal to
            // "Credit". Each brand method then checks the card type itself, so usually at most one
            // of them adds output.
            if (F(LT(), "Credit") == 0)
            {
                AppendVisaGroup(bc);
                AppendMastercardGroup(bc);
                AppendDiscoverGroup(bc);
                AppendAmexGroup(bc);
            }
            AppendOriginalAuthorizationGroup(bc);
            AppendLodgingGroup(bc);
            return 0;
        }

        /// <summary>
        /// Writes CommonGrp directly into bc, so it is present in every request. Local time comes
        /// from BuildLocalDateTime and transmission time from FormatCurrentDateTime with universal
        /// set to true.
        /// </summary>
        private int AppendCommonGroup(BitPad bc, string merchantData)
        {
            BitPad localTime = new BitPad();
            BitPad transmissionTime = new BitPad();
            BuildLocalDateTime(localTime);
            FormatCurrentDateTime(true, transmissionTime);
            bc.p("<CommonGrp>");
            fieldHelper.J(bc, "PymtType", LT());
            // TxnType is the literal "BatchSettleDetail" here. The stored transactionType is not
            // sent in this group.
            fieldHelper.J(bc, "TxnType", "BatchSettleDetail");
            fieldHelper.a(bc, "LocalDateTime", localTime);
            fieldHelper.a(bc, "TrnmsnDateTime", transmissionTime);
            // STAN here comes from batchDetailStan, not from stan. The latter goes into
            // OrigAuthGrp.
            fieldHelper.J(bc, "STAN", Y());
            fieldHelper.J(bc, "RefNum", Lq());
            fieldHelper.J(bc, "OrderNum", LB());
            // merchantData is appended as given, without escaping, between OrderNum and
            // MerchCatCode. It must already be well-formed XML.
            bc.p(merchantData);
            fieldHelper.J(bc, "MerchCatCode", B());
            fieldHelper.J(bc, "POSEntryMode", LF());
            fieldHelper.J(bc, "POSCondCode", LC());
            // When q of the stored terminal category is not above zero, YB supplies one derived
            // from the POS entry mode and the industry.
            fieldHelper.J(bc, "TermCatCode", q(LS()) > 0 ? LS() : YB());
            fieldHelper.J(bc, "TermEntryCapablt", LV());
            // The amount sent as TxnAmt is the settlement amount.
            fieldHelper.J(bc, "TxnAmt", u());
            fieldHelper.J(bc, "TxnCrncy", Lu());
            fieldHelper.J(bc, "TermLocInd", LR());
            fieldHelper.Q(bc, "CardCaptCap", Lz());
            fieldHelper.J(bc, "GroupID", pK());
            fieldHelper.J(bc, "POSID", JW());
            // SettleInd is always "2". MerchCtryOfOrigin and AgreementID are passed as empty
            // strings below.
            fieldHelper.J(bc, "SettleInd", "2");
            fieldHelper.J(bc, "TranInit", TransactionInitiatorText());
            fieldHelper.J(bc, "MerchCtryOfOrigin", "");
            fieldHelper.J(bc, "AgreementID", "");
            bc.p("</CommonGrp>");
            return 0;
        }

        /// <summary>
        /// Builds the group in a separate buffer and lets w decide whether to copy it into bc. If
        /// both indicators map to empty strings, the group can be left out.
        /// </summary>
        private int AppendBillPayGroup(BitPad bc)
        {
            BitPad group = new BitPad();
            group.p("<BillPayGrp>");
            fieldHelper.J(group, "BillPymtTxnInd", BillPaymentIndicatorText());
            fieldHelper.J(group, "InstallmentType", InstallmentTypeText());
            group.p("</BillPayGrp>");
            w(bc, group, "<BillPayGrp>");
            return 0;
        }

        /// <summary>
        /// Always emitted. The expiry goes through the shared expiryFormatter: month through w,
        /// year through g, and the formatted text through R.
        /// </summary>
        private int AppendCardGroup(BitPad bc)
        {
            bc.p("<CardGrp>");
            fieldHelper.J(bc, "AcctNum", LL());
            expiryFormatter.w(Li());
            expiryFormatter.g(LJ());
            fieldHelper.J(bc, "CardExpiryDate", expiryFormatter.R());
            fieldHelper.J(bc, "CardType", LE());
            bc.p("</CardGrp>");
            return 0;
        }

        private int AppendAdditionalAmountGroup(BitPad bc)
        {
            bc.p("<AddtlAmtGrp>");
            // Uses the total authorized amount when q of it is above zero, and otherwise falls
            // back to the transaction amount. Either way it is labelled "TotalAuthAmt".
            fieldHelper.J(bc, "AddAmt", q(JF()) > 0 ? JF() : T());
            fieldHelper.J(bc, "AddAmtCrncy", Lu());
            fieldHelper.J(bc, "AddAmtType", "TotalAuthAmt");
            bc.p("</AddtlAmtGrp>");
            return 0;
        }

        private int AppendEmvGroup(BitPad bc)
        {
            // Needs stored EMV data and an industry other than 6. For industry 4 only EMVData is
            // written, and the card sequence number, X-code response and service code are skipped.
            if (emvData.J() > 0 && L() != 6)
            {
                bc.p("<EMVGrp>");
                fieldHelper.J(bc, "EMVData", iH());
                if (L() != 4)
                {
                    fieldHelper.J(bc, "CardSeqNum", pX());
                    fieldHelper.J(bc, "XCodeResp", iE());
                    fieldHelper.J(bc, "ServCode", iO());
                }
                bc.p("</EMVGrp>");
            }
            return 0;
        }

        /// <summary>
        /// Industry decides the fields. Industry 4 gets EcommTxnInd, CustSvcPhoneNumber, EcommURL,
        /// MCSN and MCSC. Industry 5 gets EcommTxnInd, CustSvcPhoneNumber and EcommURL. Industry 6
        /// gets CustSvcPhoneNumber, MCSN, MCSC and MOTOIndicator. For any other industry the buffer
        /// holds only its tags and w leaves it out.
        /// </summary>
        private int AppendEcommerceGroup(BitPad bc)
        {
            BitPad group = new BitPad();
            group.p("<EcommGrp>");
            if (L() == 4 || L() == 5)
            {
                fieldHelper.J(group, "EcommTxnInd", iG());
            }
            if (L() == 4 || L() == 6 || L() == 5)
            {
                fieldHelper.J(group, "CustSvcPhoneNumber", iA());
            }
            if (L() == 4 || L() == 5)
            {
                fieldHelper.J(group, "EcommURL", iq());
            }
            if (L() == 4 || L() == 6)
            {
                fieldHelper.J(group, "MCSN", iD());
                fieldHelper.J(group, "MCSC", iX());
            }
            if (L() == 6)
            {
                fieldHelper.J(group, "MOTOIndicator", MotoIndicatorText());
            }
            group.p("</EcommGrp>");
            w(bc, group, "<EcommGrp>");
            return 0;
        }

        /// <summary>
        /// The secure group is copied only if w finds content beyond its tags. MCSecrAD here is
        /// filled from the cavv field.
        /// </summary>
        private int AppendSecureTransactionGroup(BitPad bc)
        {
            BitPad group = new BitPad();
            group.p("<SecrTxnGrp>");
            fieldHelper.J(group, "CAVVResultCode", LO());
            fieldHelper.J(group, "Safekey", LG());
            fieldHelper.J(group, "UCAFCollectInd", pH());
            fieldHelper.J(group, "MCSecrAD", pY());
            fieldHelper.J(group, "ProgramProtocol", pE());
            group.p("</SecrTxnGrp>");
            w(bc, group, "<SecrTxnGrp>");
            return 0;
        }

        private int AppendVisaGroup(BitPad bc)
        {
            BitPad group = new BitPad();
            // Output appears only for the exact card type "Visa", compared through F. VisaAuthInd,
            // StoredCredInd and CofSchedInd come from the shared text helpers.
            if (F(LE(), "Visa") == 0)
            {
                group.p("<VisaGrp>");
                fieldHelper.J(group, "ACI", iT());
                fieldHelper.J(group, "MrktSpecificDataInd", iB());
                fieldHelper.J(group, "CardLevelResult", iu());
                fieldHelper.J(group, "TransID", n());
                fieldHelper.J(group, "VisaAuthInd", AuthorizationIndicatorText());
                fieldHelper.J(group, "StoredCredInd", StoredCredentialText());
                fieldHelper.J(group, "CofSchedInd", CofScheduleText());
                group.p("</VisaGrp>");
                w(bc, group, "<VisaGrp>");
            }
            return 0;
        }

        private int AppendMastercardGroup(BitPad bc)
        {
            BitPad group = new BitPad();
            // For "MasterCard", the transaction id is sent as BanknetData and the POS data as
            // MCPOSData. The cof schedule appears only when the authorization indicator is 4.
            if (F(LE(), "MasterCard") == 0)
            {
                group.p("<MCGrp>");
                fieldHelper.J(group, "BanknetData", n());
                fieldHelper.J(group, "MCMSDI", iB());
                fieldHelper.J(group, "CCVErrorCode", iS());
                fieldHelper.J(group, "POSEntryModeChg", iR());
                fieldHelper.J(group, "MCPOSData", pJ());
                fieldHelper.J(group, "DevTypeInd", pW());
                fieldHelper.J(group, "MCACI", iT());
                fieldHelper.J(group, "MCAddData", iz());
                fieldHelper.J(group, "MCAuthInd", AuthorizationIndicatorText());
                fieldHelper.J(group, "StoredCredenInd", StoredCredentialText());
                fieldHelper.J(group, "CofSchdInd", CofScheduleText());
                fieldHelper.J(group, "CITMITFrameInd", pL());
                group.p("</MCGrp>");
                w(bc, group, "<MCGrp>");
            }
            return 0;
        }

        private int AppendDiscoverGroup(BitPad bc)
        {
            BitPad group = new BitPad();
            // One DSGrp serves three card types. The validation code is sent as DiscProcCode and
            // the transaction id as DiscNRID.
            if (F(LE(), "Discover") == 0 || F(LE(), "JCB") == 0 || F(LE(), "Diners") == 0)
            {
                group.p("<DSGrp>");
                fieldHelper.J(group, "DiscProcCode", F());
                fieldHelper.J(group, "DiscPOSEntry", LY());
                fieldHelper.J(group, "DiscRespCode", C());
                fieldHelper.J(group, "DiscPOSData", pJ());
                fieldHelper.J(group, "DiscTransQualifier", V());
                fieldHelper.J(group, "DiscNRID", n());
                fieldHelper.J(group, "DiscAuthInd", AuthorizationIndicatorText());
                fieldHelper.J(group, "DiscACI", iT());
                fieldHelper.J(group, "StoredCrdnInd", StoredCredentialText());
                fieldHelper.J(group, "CofSchInd", CofScheduleText());
                group.p("</DSGrp>");
                w(bc, group, "<DSGrp>");
            }
            return 0;
        }

        private int AppendAmexGroup(BitPad bc)
        {
            BitPad group = new BitPad();
            // The Amex group sends POS data, the transaction id, the authorization indicator and
            // the stored credential text. Unlike the other brand groups, it has no cof schedule
            // field.
            if (F(LE(), "Amex") == 0)
            {
                group.p("<AmexGrp>");
                fieldHelper.J(group, "AmExPOSData", pJ());
                fieldHelper.J(group, "AmExTranID", n());
                fieldHelper.J(group, "AmexAuthInd", AuthorizationIndicatorText());
                fieldHelper.J(group, "StoredCrdInd", StoredCredentialText());
                group.p("</AmexGrp>");
                w(bc, group, "<AmexGrp>");
            }
            return 0;
        }

        /// <summary>
        /// Holds the original authorization's id, times, stan and response code. w leaves the group
        /// out when none of them produced content.
        /// </summary>
        private int AppendOriginalAuthorizationGroup(BitPad bc)
        {
            BitPad group = new BitPad();
            group.p("<OrigAuthGrp>");
            fieldHelper.J(group, "OrigAuthID", J());
            fieldHelper.J(group, "OrigLocalDateTime", i());
            fieldHelper.J(group, "OrigTranDateTime", A());
            fieldHelper.J(group, "OrigSTAN", E());
            fieldHelper.J(group, "OrigRespCode", p());
            group.p("</OrigAuthGrp>");
            w(bc, group, "<OrigAuthGrp>");
            return 0;
        }

        private int AppendLodgingGroup(BitPad bc)
        {
            // The lodging group is written directly to bc and only for industry 5. Program
            // indicator and duration go through fieldHelper.Q as integers, and the charge type is
            // turned into text.
            if (L() == 5)
            {
                bc.p("<LodgingGrp>");
                fieldHelper.J(bc, "FolioNum", pF());
                fieldHelper.J(bc, "RoomNum", pC());
                fieldHelper.J(bc, "LodRefNum", pS());
                fieldHelper.J(bc, "RoomRt", pV());
                fieldHelper.J(bc, "RmTax", YL());
                fieldHelper.Q(bc, "ProgramInd", pz());
                fieldHelper.J(bc, "ArvDate", YJ());
                fieldHelper.J(bc, "DepDate", Yi());
                fieldHelper.Q(bc, "Duration", YW());
                fieldHelper.J(bc, "HotelNoShow", YH() ? "1" : "");
                fieldHelper.J(bc, "LodPhnNum", YY());
                fieldHelper.J(bc, "CHName", Yp());
                fieldHelper.J(bc, "LodChargeType", LodgingChargeTypeText(lodgingChargeType));
                fieldHelper.J(bc, "ExtraChrgs", pR());
                bc.p("</LodgingGrp>");
            }
            return 0;
        }

        private string AuthorizationIndicatorText()
        {
            return tY(iK());
        }

        /// <summary>
        /// Maps the authorization indicator to text: 1 gives "ReAuth", 2 "ReSubmit", 3 "EstAuth"
        /// and 4 "CrdOnFile". Any other value, including the default 0, gives an empty string.
        /// </summary>
        public static string tY(int bc)
        {
            switch (bc)
            {
                case 1: return "ReAuth";
                case 2: return "ReSubmit";
                case 3: return "EstAuth";
                case 4: return "CrdOnFile";
                default: return "";
            }
        }

        private string TransactionInitiatorText()
        {
            return tZ(JJ());
        }

        /// <summary>
        /// Maps 1 to 3 to "Merchant", "Terminal" and "Customer". The YO default of 0 gives an empty
        /// string.
        /// </summary>
        public static string tZ(int bc)
        {
            switch (bc)
            {
                case 1: return "Merchant";
                case 2: return "Terminal";
                case 3: return "Customer";
                default: return "";
            }
        }

        private string StoredCredentialText()
        {
            return dq(storedCredentialIndicator);
        }

        /// <summary>
        /// "I" is checked before "S", so content for which x matches both returns "Initial".
        /// </summary>
        public static string dq(BitPad bc)
        {
            if (bc.x("I")) return "Initial";
            if (bc.x("S")) return "Subsequent";
            return "";
        }

        private string CofScheduleText()
        {
            // Returns a schedule word only when the authorization indicator is 4, which tY sends
            // as "CrdOnFile". With indicator 4 and the flag set, the result is "Scheduled", and
            // with any other indicator it is "".
            return authorizationIndicator == 4 ? dl(iC()) : "";
        }

        /// <summary>
        /// A bool never gives an empty result here. Whether the field is sent at all depends on
        /// CofScheduleText.
        /// </summary>
        public static string dl(bool bc)
        {
            return bc ? "Scheduled" : "Unscheduled";
        }

        private string BillPaymentIndicatorText()
        {
            return dO(JR());
        }

        /// <summary>
        /// Maps 1 to 4 to "Single", "Recurring", "Installment" and "Deferred". Other values give an
        /// empty string.
        /// </summary>
        public static string dO(int bc)
        {
            switch (bc)
            {
                case 1: return "Single";
                case 2: return "Recurring";
                case 3: return "Installment";
                case 4: return "Deferred";
                default: return "";
            }
        }

        private string InstallmentTypeText()
        {
            return dh(Jz());
        }

        /// <summary>
        /// Maps 1 to 3 to "Merchant", "ThirdParty" and "Issuer". Other values give an empty string.
        /// </summary>
        public static string dh(int bc)
        {
            switch (bc)
            {
                case 1: return "Merchant";
                case 2: return "ThirdParty";
                case 3: return "Issuer";
                default: return "";
            }
        }

        private string MotoIndicatorText()
        {
            return dR(im());
        }

        /// <summary>
        /// Only 1 and 2 have text. Every other value, including the YO default of 0, falls through
        /// the switch to the empty string.
        /// </summary>
        public static string dR(int bc)
        {
            switch (bc)
            {
                case 1: return "MailOrder";
                case 2: return "TelPhOrder";
            }
            return "";
        }

        /// <summary>
        /// The default charge type of 0 maps to "Lodging", so a lodging group sends "Lodging"
        /// unless tN set another value.
        /// </summary>
        private string LodgingChargeTypeText(int chargeType)
        {
            switch (chargeType)
            {
                case 0: return "Lodging";
                case 1: return "Restaurant";
                case 2: return "GiftShop";
                default: return "";
            }
        }

        /// <summary>
        /// The fallback terminal category code used by AppendCommonGroup. When e reports a match of
        /// the POS entry mode against "10" over 2 characters, the result is "00". Otherwise
        /// industry 1 or 2 gives "01" and any other industry gives "00". For example, industry 2
        /// with a non-matching entry mode returns "01".
        /// </summary>
        protected internal string YB()
        {
            if (e(LF(), "10", 2) == 0)
            {
                return "00";
            }
            switch (L())
            {
                case 1:
                case 2:
                    return "01";
                default:
                    return "00";
            }
        }

        private void BuildLocalDateTime(BitPad bc)
        {
            BitPad monthDay = new BitPad();
            BitPad year = new BitPad();
            // The departure date is used only for industry 5, program indicator 1 and a departure
            // date for which q is above zero. Otherwise the local clock time is used.
            if (L() == 5 && pz() == 1 && q(Yi()) > 0)
            {
                year.k(departureDate.o());
                monthDay.k(departureDate.o());
                // monthDay keeps the E(0, 4) part of the departure date and year the l(4) part.
                // The year part is written first, after the prefix "20", then the monthDay part,
                // then "000000".
                monthDay.E(0, 4);
                year.l(4);
                year.p(monthDay.o());
                bc.k("20");
                bc.p(year.o());
                bc.p("000000");
            }
            else
            {
                FormatCurrentDateTime(false, bc);
            }
        }

        /// <summary>
        /// Fills bd from mq: clock.i when universal is true and clock.h otherwise. The text
        /// replaces bd's contents through k, as elsewhere in this class.
        /// </summary>
        private void FormatCurrentDateTime(bool universal, BitPad bd)
        {
            mq clock = new mq();
            string formatted = "";
            if (universal)
            {
                formatted = clock.i("");
            }
            else
            {
                formatted = clock.h("");
            }
            bd.k(formatted);
        }

        /// <summary>
        /// Copies the group in bd into bc only when bd.J() exceeds q(be) * 2 + 1. For
        /// "&lt;BillPayGrp&gt;" (12 characters) with "&lt;/BillPayGrp&gt;" (13), the bound is 25,
        /// the length of the bare tag pair when q and J measure text length. So a group with no
        /// child fields is left out.
        /// </summary>
        protected internal void w(BitPad bc, BitPad bd, string be)
        {
            if (bd.J() > q(be) * 2 + 1)
            {
                bc.p(bd.o());
            }
        }

        /// <summary>
        /// MemberwiseClone gives a shallow copy whose reference fields, the BitPads and both
        /// helpers included, point at this instance's objects. The copy goes through
        /// BitPad.OwnFields before it is returned.
        /// </summary>
        public object Clone()
        {
            return BitPad.OwnFields(this, MemberwiseClone());
        }
    }
}
