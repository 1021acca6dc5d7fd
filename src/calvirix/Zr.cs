/*
 * Holds one card transaction as typed fields and moves it between three forms: a tagged
 * FDMSDetailAggregate string (mU writes it, mQ reads it), batch records appended to a StringList
 * by k, and a FieldList authorization message built by IU, which hands transaction types 5 through
 * 11 to II. Each setter checks its input and throws ru 593 on a bad value. mQ calls those same
 * setters for its integer elements and turns any ru into ru 592, so a loaded aggregate passes the
 * same checks as direct calls. Almost every output branch keys on four values: transaction type
 * (Lb), industry type (LD), card type derived from the card number, and token mode read from cxc.
 * k counts the addendum records first and then writes them, so its counting conditions must match
 * the guards at the top of each Add*Record method. mK fills the card fields from a Wby reader's
 * track or manual data.
 */
namespace calvirix {
  // TRANSACTION CLASS
  //

  using System;

  /// <summary>
  /// Derives from Zi; the setters and writers call Zi's E, L and Y members throughout.
  /// </summary>
  internal sealed class Zr:Zi {
    // private members

    private int cardEntryDataSource;
    private BitPad additionalData = new BitPad();
    /// <summary>
    /// Range 1 to 12 when set through CQ; iA sets 1 because CQ rejects 0.
    /// </summary>
    private int cardExpMonth;
    private BitPad cardNumber = new BitPad();
    private BitPad currencyCode = new BitPad();
    private BitPad authorizedAmount = new BitPad();
    /// <summary>
    /// Always 0 to 99 after CU, which reduces its input modulo 2000 before checking the range.
    /// </summary>
    private int cardExpYear;
    private BitPad purchaseIdentifier = new BitPad();
    private BitPad responseAci = new BitPad();
    private BitPad responseApprovalCode = new BitPad();
    private BitPad responseAvs = new BitPad();
    private BitPad settlementAmount = new BitPad();
    private BitPad transactionDate = new BitPad();
    private BitPad transactionId = new BitPad();
    private BitPad validationCode = new BitPad();
    private BitPad eci = new BitPad();
    private BitPad posEntryMode = new BitPad();
    private BitPad posConditionCode = new BitPad();
    /// <summary>
    /// Range 0 to 4 via CC. Any value above 0 is serialized, and a value above 1 puts 'C' in the
    /// last byte of the non-DCC base record.
    /// </summary>
    private int cofTransactionType;
    private BitPad cofIndicator = new BitPad();
    private BitPad messageReasonCode = new BitPad();
    private BitPad gratuity = new BitPad();
    private BitPad totalAuthorizedAmount = new BitPad();
    /// <summary>
    /// Cg stores 0 to 5, because an input of 6 is stored as 4. A value of 4 drives the D01, AT1 and
    /// S036/S050 output, and 5 drives the hotel fields and records.
    /// </summary>
    private int industryType;
    private int directMarketingType;
    private int installmentCount;
    private int installmentNumber;
    private bool isOnlineRefund;
    /// <summary>
    /// Range 0 to 13 via Cw. Types 5 to 11 form the group iZ reports, which takes the II message
    /// path and gets no addenda.
    /// </summary>
    private int transactionType;
    private BitPad transactionTime = new BitPad();
    private BitPad productCode = new BitPad();
    private BitPad ticketNumber = new BitPad();
    private BitPad formatCode = new BitPad();
    /// <summary>
    /// Serialized and written as the 0VI addendum only when J() is above 0; mQ pads a
    /// present-but-empty element to two spaces so that it stays non-empty.
    /// </summary>
    private BitPad cardLevelResults = new BitPad();
    private BitPad posData = new BitPad();
    /// <summary>
    /// When set through CJ, an empty input is stored as a single space. A value for which x("H")
    /// holds enables the S020 hotel block in IU.
    /// </summary>
    private BitPad msdi = new BitPad();
    /// <summary>
    /// A DCC indicator of "1" makes the DR1 base record replace the 001 base record. The rate, time
    /// zone and US amount are written only for that value.
    /// </summary>
    private BitPad dccIndicator = new BitPad();
    private BitPad dccConversionRate = new BitPad();
    private BitPad dccTimeZone = new BitPad();
    private BitPad dccUsAmount = new BitPad();
    /// <summary>
    /// Together with the fields below, these hold the hotel data that mQ reads and mU writes only
    /// for industry type 5. The element names are ArrivalDate (xP), DepartureDate (xS),
    /// ExtraCharges (xB), InvoiceNumber (xm), ReferenceNumber (xG), RoomNumber (xn), RoomRate (xU)
    /// and RoomTax (xh).
    /// </summary>
    protected internal BitPad xP = new BitPad();
    protected internal BitPad cardholderName = new BitPad();
    protected internal BitPad xS = new BitPad();
    protected internal BitPad xB = new BitPad();
    protected internal BitPad xm = new BitPad();
    /// <summary>
    /// b is serialized as NoShow, r as PrestigiousIndicator (0 to 3 via mL), and cxa as
    /// ProgramIndicator (1 to 6 via mn).
    /// </summary>
    protected internal bool b;
    protected internal int r;
    protected internal int cxa;
    protected internal BitPad xG = new BitPad();
    protected internal BitPad xn = new BitPad();
    protected internal BitPad xU = new BitPad();
    protected internal BitPad xh = new BitPad();
    protected internal BitPad xt = new BitPad();
    /// <summary>
    /// Serialized as StayDuration; mI accepts 1 to 99.
    /// </summary>
    protected internal int cxb;
    /// <summary>
    /// Token state. mJ, mg, mD and mY write it; iy, ib, iG and iP read it. A mode of 0 from iy
    /// means the card number itself is sent; IsTokenized refines this rule for mode 2.
    /// </summary>
    internal WED cxc = new WED();
    /// <summary>
    /// Cash back and the debit receipt feed the base record when iZ is true and feed the II
    /// message. debitKsn is only serialized.
    /// </summary>
    private BitPad cashBack = new BitPad();
    private BitPad debitReceipt = new BitPad();
    private BitPad debitKsn = new BitPad();

    public Zr() {
      try {
        // Sets every field to its default through iA. Any ru thrown while doing so is caught and
        // dropped, so construction does not fail.
        iA();
        return;
      } catch (ru) {
      }
    }

    // PUBLIC METHODS

    // GET METHODS

    public string L() {
      // Each string getter returns o() of its BitPad, and each integer getter returns its field;
      // none of them validates or converts.
      return cardNumber.o();
    }

    public int i() {
      return cardEntryDataSource;
    }

    public int k() {
      return cardExpMonth;
    }

    public int J() {
      return cardExpYear;
    }

    public string M() {
      return currencyCode.o();
    }

    public string u() {
      return authorizedAmount.o();
    }

    public string A() {
      return purchaseIdentifier.o();
    }

    public string n() {
      return responseAci.o();
    }

    public string x() {
      return responseApprovalCode.o();
    }

    public string C() {
      return responseAvs.o();
    }

    public string T() {
      return settlementAmount.o();
    }

    public string Z() {
      return transactionDate.o();
    }

    public string Lf() {
      return transactionId.o();
    }

    public string LL() {
      return validationCode.o();
    }

    public string Li() {
      return eci.o();
    }

    public string LS() {
      return posEntryMode.o();
    }

    public string LW() {
      return posConditionCode.o();
    }

    public int Lv() {
      return cofTransactionType;
    }

    public string Lk() {
      return cofIndicator.o();
    }

    public string LH() {
      return messageReasonCode.o();
    }

    public string LO() {
      return gratuity.o();
    }

    public string LJ() {
      return totalAuthorizedAmount.o();
    }

    public int LD() {
      return industryType;
    }

    public int LM() {
      return directMarketingType;
    }

    public string Lu() {
      return additionalData.o();
    }

    public int Lq() {
      return installmentCount;
    }

    public int Lr() {
      return installmentNumber;
    }

    public bool Ly() {
      return isOnlineRefund;
    }

    public int Lb() {
      return transactionType;
    }

    public string LG() {
      return transactionTime.o();
    }

    public string LP() {
      return productCode.o();
    }

    public string LA() {
      return ticketNumber.o();
    }

    public string Ln() {
      return formatCode.o();
    }

    public string Lx() {
      return cardLevelResults.o();
    }

    public string LC() {
      return posData.o();
    }

    public string Le() {
      return msdi.o();
    }

    public string LT() {
      return dccIndicator.o();
    }

    public string LZ() {
      return dccConversionRate.o();
    }

    public string @if() {
      return dccTimeZone.o();
    }

    public string iL() {
      return dccUsAmount.o();
    }

    public string ii() {
      return xP.o();
    }

    public string iS() {
      return cardholderName.o();
    }

    public string iW() {
      return xS.o();
    }

    public string iv() {
      return xB.o();
    }

    public string ik() {
      return xm.o();
    }

    public bool iH() {
      return b;
    }

    public int iO() {
      return r;
    }

    public int iJ() {
      return cxa;
    }

    public string iD() {
      return xG.o();
    }

    public string iM() {
      return xn.o();
    }

    public string iu() {
      return xU.o();
    }

    public string iq() {
      return xh.o();
    }

    public int ir() {
      return cxb;
    }

    public int iy() {
      // These four getters pass through to cxc, so token values come from the WED object and not
      // from fields of this class.
      return cxc.w();
    }

    public string ib() {
      return cxc.s();
    }

    public string iG() {
      return cxc.x();
    }

    public string iP() {
      return cxc.i();
    }

    // PUT METHODS

    public int F(string value) {
      // Most string setters pass their BitPad, the value and two numbers to base.E.F and return
      // its result; the numbers differ for each field.
      return base.E.F(formatCode, value, 3, 0);
    }

    public int C(string value) {
      return base.E.F(ticketNumber, value, 10, 2);
    }

    public int h(string value) { // product code
      return base.E.F(productCode, value, 25, 1);
    }

    public int L(string value) { // card number
      return base.E.F(cardNumber, value, 19, 1);
    }

    public int n(string value) { // currency code
      return base.E.F(currencyCode, value, 3, 2);
    }

    public int T(string value) { // auth amount
      return base.E.F(authorizedAmount, value, 12, 2);
    }

    public int J(string value) {
      return base.E.F(purchaseIdentifier, value, 15, 0);
    }

    public int g(string value) { // response ACI
      return base.E.F(responseAci, value, 1, 0);
    }

    public int Y(string value) { // response approval code
      // The approval code is stored with k directly rather than through base.E.F.
      return responseApprovalCode.k(value);
    }

    public int Q(string value) { //response AVS
      return base.E.F(responseAvs, value, 1, 0);
    }

    public int w(string value) { // settlement/summary amount
      return base.E.F(settlementAmount, value, 12, 2);
    }

    public int x(string value) { // transaction ID
      return base.E.F(transactionId, value, 15, 0);
    }

    public int V(string value) { // validation code
      return base.E.F(validationCode, value, 4, 0);
    }

    public int o(string value) { // ECI
      return base.E.F(eci, value, 1, 0);
    }

    public int A(string value) { // POS entry mode
      return base.E.F(posEntryMode, value, 2, 2);
    }

    public int CF(string value) { // POS condition code
      return base.E.F(posConditionCode, value, 2, 2);
    }

    public int CC(int value) { // COF transaction type
      // Accepts 0 to 4; 5 or more throws ru 593.
      if (value < 0 || !(value < 5)) throw new ru(593, "Invalid Credential on File (COF) Transaction Type specified.");
      cofTransactionType = value;
      return 0;
    }

    public int Cm(string value) { // COF indicator
      return base.E.F(cofIndicator, value, 1, 0);
    }

    public int Ch(string value) { // Message reason code
      return base.E.F(messageReasonCode, value, 4, 2);
    }

    public int Cr(string value) { // gratuity
      return base.E.F(gratuity, value, 5, 2);
    }

    public int CL(string value) { // total auth amount
      return base.E.F(totalAuthorizedAmount, value, 12, 2);
    }

    public int Cn(string value) {
      return base.E.F(additionalData, value, 10, 0);
    }

    public int CT(int value) {
      if (value < 0) throw new ru(593, "InstallmentCount cannot be negative.");
      installmentCount = value;
      return 0;
    }

    public int Ce(int value) {
      if (value < 0) throw new ru(593, "InstallmentNumber cannot be negative.");
      installmentNumber = value;
      return 0;
    }

    public int CP(string value) {
      return base.E.F(cardLevelResults, value, 2, 0);
    }

    public int CI(string value) {
      return base.E.F(posData, value, 12, 0);
    }

    protected internal int CJ(string value) {
      // When base.L reports 0 for the value, a single space is stored instead, so MSDI never ends
      // up empty through this path.
      if (base.L(value) == 0) return msdi.k(" ");
      else return base.E.F(msdi, value, 1, 0);
    }

    public int Cg(int value) {
      // Accepts 0 to 6; anything else throws.
      if (value < 0 || !(value < 7)) throw new ru(593, "Invalid Industry Type.");

      // An input of 6 is stored as 4, so LD never returns 6. For example, Cg(6) then LD() gives 4,
      // which selects the D01 and AT1 records.
      if (value == 6) industryType = 4;
      else industryType = value;
      return 0;
    }

    public int CD(int value) {
      if (value < 0 || !(value < 4)) throw new ru(593, "Invalid Direct Marketing Type.");

      directMarketingType = value;
      return 0;
    }

    public int CY(int value) {
      // Accepts 0 to 9.
      if (value < 0 || !(value < 10)) throw new ru(593, "Invalid value for CardEntryDataSource.");

      cardEntryDataSource = value;
      return 0;
    }

    public int CQ(int value) {
      // Accepts 1 to 12. Because 0 is rejected, iA uses 1 as its default.
      if (value < 1 || value > 12) throw new ru(593, "Invalid value for CardExpMonth.");

      cardExpMonth = value;
      return 0;
    }

    public int CU(int value) {
      // Reduces by 2000 first, so 2027 becomes 27 and 27 stays 27. A value of 2100 becomes 100 and
      // fails the 0-to-99 check. In C#, % keeps the sign, so negative input stays negative and
      // throws.
      value %= 2000;

      if (value < 0 || value > 99) throw new ru(593, "Invalid value for CardExpYear.");

      cardExpYear = value;

      return 0;
    }

    public int Cb(bool value) {
      isOnlineRefund = value;
      return 0;
    }

    public int Cw(int value) {
      // Accepts 0 to 13. TransactionCode returns ' ' for 12 and 13.
      if (value < 0 || !(value < 14)) throw new ru(593, "Invalid TransactionType.");
      transactionType = value;

      return 0;
    }

    public int Cx(string value) {
      // An empty value clears the time. Otherwise the value needs six characters that pass
      // base.E.s, and each two-character part is checked in turn.
      if (base.L(value) == 0) return transactionTime.k("");
      else {
        if (!(base.L(value) == 6)) throw new ru(593, "TransactionTime must be formatted HHMMSS.");

        if (!base.E.s(value)) throw new ru(593, "Invalid TransactionTime.");

        int part;

        part = base.Y(rm.h(value, 0, 2));
        // The first pair must be 0 to 24, and the second and third pairs must each be 0 to 59.
        if (part < 0 || part > 24) throw new ru(593, "Invalid TransactionTime.");

        part = base.Y(rm.h(value, 2, 4));
        if (part < 0 || part > 59) throw new ru(593, "Invalid TransactionTime.");

        part = base.Y(rm.h(value, 4, 6));
        if (part < 0 || part > 59) throw new ru(593, "Invalid TransactionTime.");

        return transactionTime.k(value);
      }
    }

    public int CK(string value) {
      // Follows the same pattern as Cx, for the MMDDYY layout named in its message: month 1 to 12,
      // day 1 to 31, year 0 to 99. Day and month are not checked against each other.
      if (base.L(value) == 0) return transactionDate.k("");
      else {
        if (!(base.L(value) == 6)) throw new ru(593, "TransactionDate must be formatted MMDDYY.");

        if (!base.E.s(value)) throw new ru(593, "Invalid TransactionDate.");

        int part = base.Y(rm.h(value, 0, 2));
        if (part < 1 || part > 12) throw new ru(593, "Invalid TransactionDate.");

        part = base.Y(rm.h(value, 2, 4));
        if (part < 1 || part > 31) throw new ru(593, "Invalid TransactionDate.");

        part = base.Y(rm.h(value, 4, 6));
        if (part < 0 || part > 99) throw new ru(593, "Invalid TransactionDate.");

        return transactionDate.k(value);
      }
    }

    public int CV(string value) {
      // An empty value clears the indicator with N(). Any other value must parse through base.Y to
      // 1 to 4, or it throws.
      if (base.L(value) == 0) return dccIndicator.N();
      else {
        if (base.Y(value) <= 0 || base.Y(value) > 4) throw new ru(593, "Invalid DCCIndicator value specified.");

        return base.E.F(dccIndicator, value, 1, 2);
      }
    }

    public int Co(string value) {
      return base.E.F(dccConversionRate, value, 13, 2);
    }

    public int CS(string value) {
      BitPad timeZone = new BitPad();

      // The value is copied into a temporary BitPad only for the sign test. A non-empty value that
      // A reports as matching neither "-" nor "+" is rejected before anything is stored.
      timeZone.k(value);
      if (timeZone.J() > 0 && !timeZone.A("-") && !timeZone.A("+")) throw new ru(593, "Invalid DCCTimeZone value specified.  Value must start with '-' or '+'.");

      return base.E.F(dccTimeZone, value, 3, 0);
    }

    public int CA(string value) {
      return base.E.F(dccUsAmount, value, 12, 2);
    }

    public int Cz(string value) {
      return base.E.F(xP, value, 6, 2);
    }

    public int mF(string value) {
      return base.E.F(cardholderName, value, 26, 0);
    }

    public int mC(string value) {
      return base.E.F(xS, value, 6, 2);
    }

    public int mm(string value) {
      return base.E.F(xB, value, 6, 2);
    }

    public int mh(string value) {
      return base.E.F(xm, value, 12, 1);
    }

    public int mr(bool value) {
      b = value;
      return 0;
    }

    public int mL(int value) {
      // Accepts 0 to 3. IU writes 1 as "D", 2 as "B", 3 as "S", and 0 as a space.
      if (value < 0 || !(value < 4)) throw new ru(593, "Invalid PrestigiousIndicator value specified.");

      r = value;
      return 0;
    }

    public int mn(int value) {
      // Accepts 1 to 6, so iA assigns cxa = 1 directly rather than 0.
      if (value < 1 || value > 6) throw new ru(593, "Invalid ProgramIndicator value specified.");

      cxa = value;
      return 0;
    }

    public int mT(string value) {
      return base.E.F(xG, value, 9, 1);
    }

    public int me(string value) {
      return base.E.F(xn, value, 6, 1);
    }

    public int mP(string value) {
      return base.E.F(xU, value, 9, 2);
    }

    public int mI(int value) {
      // Accepts 1 to 99.
      if (value < 1 || value > 99) throw new ru(593, "StayDuration must be a value 1-99.");

      cxb = value;
      return 0;
    }

    public int mJ(int value) {
      // These four setters pass through to cxc and return its result unchanged.
      return cxc.F(value);
    }

    public int mg(string value) {
      return cxc.w(value);
    }

    public int mD(string value) {
      return cxc.s(value);
    }

    public int mY(string value) {
      return cxc.J(value);
    }

    // initialize object
    public int iA() {
      // Resets fields through their setters, so every default must pass that setter's check.
      // Format code starts at "001", month at 1, and year at 2000, which CU stores as 0.
      this.F("001");
      this.L("");
      this.n("");
      this.T("");
      this.J("");
      this.g("");
      this.Y("");
      this.Q("");
      this.w("");
      this.CK("");
      this.x("");
      this.V("");
      this.o("");
      this.CC(0);
      this.Cr("");
      this.CL("");
      this.Cn("");
      this.Cg(0);
      this.CD(0);
      this.CT(0);
      this.Ce(0);
      this.CQ(1);
      this.CU(2000);
      this.C("");
      this.h("");
      this.Cx("");
      this.Cb(false);
      this.Cw(0);
      this.CP("");
      this.CI("");
      // From here on, fields are cleared directly with N() or by assignment. xB starts as "0", and
      // cxa and cxb start at 1, the lowest values mn and mI accept.
      this.mx("");
      dccIndicator.N();
      dccConversionRate.N();
      dccTimeZone.N();
      dccUsAmount.N();
      xP.N();
      cardholderName.N();
      xS.N();
      xB.k("0");
      xm.N();
      b = false;
      r = 0;
      cxa = 1;
      xG.N();
      xn.N();
      xU.N();
      xh.N();
      cxb = 1;
      // Resets the token state held in cxc.
      cxc.F();
      return 0;
    }

    public int mQ(string aggregate) { // deserialize aggregate
      // A fresh document is built on each call. Fields that this method never reads keep their
      // current values.
      Cu document = new Cu(this, new object());
      BitPad element = new BitPad();
      WEJ reader = new WEJ();

      try {
        // vD(true) is set before vG loads the aggregate string.
        document.vD(true);

        document.vG(aggregate);

        // parse transaction elements
        reader.h(document, "/FDMSDetailAggregate/CardNumber", cardNumber);
        // String elements are copied straight into their BitPads with no setter, so these values
        // skip the range checks.
        reader.h(document, "/FDMSDetailAggregate/AuthorizedAmount", authorizedAmount);
        reader.h(document, "/FDMSDetailAggregate/ProductCode", productCode);
        reader.h(document, "/FDMSDetailAggregate/PurchaseIdentifier", purchaseIdentifier);
        reader.h(document, "/FDMSDetailAggregate/ResponseACI", responseAci);
        reader.h(document, "/FDMSDetailAggregate/ResponseApprovalCode", responseApprovalCode);
        reader.h(document, "/FDMSDetailAggregate/ResponseAVS", responseAvs);
        reader.h(document, "/FDMSDetailAggregate/SettlementAmount", settlementAmount);
        reader.h(document, "/FDMSDetailAggregate/TicketNumber", ticketNumber);
        reader.h(document, "/FDMSDetailAggregate/TransactionDate", transactionDate);
        reader.h(document, "/FDMSDetailAggregate/TransactionId", transactionId);
        reader.h(document, "/FDMSDetailAggregate/TransactionTime", transactionTime);
        reader.h(document, "/FDMSDetailAggregate/ValidationCode", validationCode);
        reader.h(document, "/FDMSDetailAggregate/ECI", eci);
        reader.h(document, "/FDMSDetailAggregate/Gratuity", gratuity);
        reader.h(document, "/FDMSDetailAggregate/TotalAuthorizedAmount", totalAuthorizedAmount);
        cardLevelResults.k(reader.L(document, "/FDMSDetailAggregate/CardLevelResults"));
        posData.k(reader.L(document, "/FDMSDetailAggregate/POSData"));
        // MSDI goes through CJ, so a missing or empty element becomes a single space.
        CJ(reader.L(document, "/FDMSDetailAggregate/MSDI"));

        // vY is the presence test used to gate optional elements. A CardLevelResults element that
        // is present but empty is padded to two spaces, so it still counts as set.
        if (document.vY("/FDMSDetailAggregate/CardLevelResults") &&
            cardLevelResults.J() == 0) {
          // pad field
          cardLevelResults.k("  ");
        }

        // Aggregates that were not assigned optional values
        if (document.vY("/FDMSDetailAggregate/CurrencyCode")) {
          // A missing CurrencyCode clears the field instead of leaving an earlier value in place.
          reader.h(document, "/FDMSDetailAggregate/CurrencyCode", currencyCode);
        } else {
          currencyCode.N();
        }

        if (document.vY("/FDMSDetailAggregate/IsOnlineRefund")) {
          // IsOnlineRefund is set only when the element exists; otherwise the current flag stays.
          Cb(reader.i(document, "/FDMSDetailAggregate/IsOnlineRefund"));
        }

        // One scratch BitPad is reused for every integer element, and each value is passed to its
        // setter before the next read. This means an out-of-range value, for example a
        // CardExpMonth of 0, throws here and surfaces as ru 592.
        reader.h(document, "/FDMSDetailAggregate/TransactionType", element);
        Cw(element.C());

        reader.h(document, "/FDMSDetailAggregate/InstallmentCount", element);
        CT(element.C());
        reader.h(document, "/FDMSDetailAggregate/InstallmentNumber", element);
        Ce(element.C());
        reader.h(document, "/FDMSDetailAggregate/IndustryType", element);
        // IndustryType must be set before the hotel block below, because that block tests LD().
        Cg(element.C());
        reader.h(document, "/FDMSDetailAggregate/DirectMarketingType", element);
        CD(element.C());
        reader.h(document, "/FDMSDetailAggregate/CardExpMonth", element);
        CQ(element.C());
        reader.h(document, "/FDMSDetailAggregate/CardExpYear", element);
        CU(element.C());
        reader.h(document, "/FDMSDetailAggregate/CardEntryDataSource", element);
        CY(element.C());

        // parse optional elements
        if (document.vY("/FDMSDetailAggregate/TransArmorMode")) {
          // When TransArmorMode is present, the other three token elements are read too. When it
          // is absent, the token state is reset to mode 0 with empty strings.
          reader.h(document, "/FDMSDetailAggregate/TransArmorMode", element);
          mJ(element.C());
          reader.h(document, "/FDMSDetailAggregate/TransArmorToken", element);
          mg(element.o());
          reader.h(document, "/FDMSDetailAggregate/TransArmorProviderId", element);
          mD(element.o());
          reader.h(document, "/FDMSDetailAggregate/TransArmorTokenType", element);
          mY(element.o());
        } else {
          mJ(0);
          mg("");
          mD("");
          mY("");
        }

        // CashBack and DebitReceipt are stored without their setters' checks.
        cashBack.k(reader.L(document, "/FDMSDetailAggregate/CashBack"));
        debitReceipt.k(reader.L(document, "/FDMSDetailAggregate/DebitReceipt"));

        reader.h(document, "/FDMSDetailAggregate/POSEntryMode", element);
        A(element.o());
        reader.h(document, "/FDMSDetailAggregate/POSConditionCode", element);
        CF(element.o());
        // The COF elements and the message reason code are read only when present; when absent,
        // they keep their current values.
        if (document.vY("/FDMSDetailAggregate/COFTransactionType")) {
          reader.h(document, "/FDMSDetailAggregate/COFTransactionType", element);
          CC(element.C());
        }
        if (document.vY("/FDMSDetailAggregate/COFIndicator")) {
          reader.h(document, "/FDMSDetailAggregate/COFIndicator", cofIndicator);
        }
        if (document.vY("/FDMSDetailAggregate/MessageReasonCode")) {
          reader.h(document, "/FDMSDetailAggregate/MessageReasonCode", messageReasonCode);
        }

        // The four DCC elements travel as a group keyed on DCCIndicator, matching the way mU
        // writes them.
        if (document.vY("/FDMSDetailAggregate/DCCIndicator")) {
          reader.h(document, "/FDMSDetailAggregate/DCCIndicator", dccIndicator);
          reader.h(document, "/FDMSDetailAggregate/DCCConversionRate", dccConversionRate);
          reader.h(document, "/FDMSDetailAggregate/DCCTimeZone", dccTimeZone);
          reader.h(document, "/FDMSDetailAggregate/DCCUSAmount", dccUsAmount);       
        }
        else {
          dccIndicator.N();
          dccConversionRate.N();
          dccTimeZone.N();
          dccUsAmount.N();
        }

        // This block relies on IndustryType having already been parsed above. NoShow counts as
        // true only when i("True") holds; any other content gives false.
        if (LD() == 5) { //hotel-specific values
          reader.h(document, "/FDMSDetailAggregate/ArrivalDate", xP);
          reader.h(document, "/FDMSDetailAggregate/CardholderName", cardholderName);
          reader.h(document, "/FDMSDetailAggregate/DepartureDate", xS);
          reader.h(document, "/FDMSDetailAggregate/ExtraCharges", xB);
          reader.h(document, "/FDMSDetailAggregate/InvoiceNumber", xm);
          reader.h(document, "/FDMSDetailAggregate/ReferenceNumber", xG);
          reader.h(document, "/FDMSDetailAggregate/RoomNumber", xn);
          reader.h(document, "/FDMSDetailAggregate/RoomRate", xU);
          reader.h(document, "/FDMSDetailAggregate/RoomTax", xh);
          reader.h(document, "/FDMSDetailAggregate/PrestigiousIndicator", element);
          mL(element.C());
          reader.h(document, "/FDMSDetailAggregate/ProgramIndicator", element);
          mn(element.C());
          reader.h(document, "/FDMSDetailAggregate/StayDuration", element);
          mI(element.C());
          reader.h(document, "/FDMSDetailAggregate/NoShow", element);
          if (element.i("True")) mr(true);
          else mr(false);
        }
      } catch (ru) {
        // Every ru raised during parsing, including setter range errors, is replaced by this
        // single error, and the original message is dropped.
        throw new ru(592, "Error parsing detail aggregate. Aggregate is empty or missing elements.");
      }

      return 0;
    }

    public int mU(BitPad aggregate) { // serialize transaction
      // E.R(true) is called before any element is written.
      base.E.R(true);

      // k starts the aggregate with the opening tag, and p appends the closing tag at the end. Q
      // writes integer elements and J writes string elements.
      aggregate.k("<FDMSDetailAggregate>");

      base.E.Q(aggregate, "CardEntryDataSource", i());
      base.E.J(aggregate, "AuthorizedAmount", u());
      base.E.Q(aggregate, "CardExpMonth", k());
      base.E.Q(aggregate, "CardExpYear", J());
      base.E.J(aggregate, "CardNumber", L());
      base.E.Q(aggregate, "DirectMarketingType", LM());
      base.E.J(aggregate, "ECI", Li());
      base.E.J(aggregate, "Gratuity", LO());
      base.E.Q(aggregate, "IndustryType", LD());
      base.E.Q(aggregate, "InstallmentCount", Lq());
      base.E.Q(aggregate, "InstallmentNumber", Lr());
      base.E.J(aggregate, "ProductCode", LP());
      base.E.J(aggregate, "PurchaseIdentifier", A());
      base.E.J(aggregate, "ResponseACI", n());
      base.E.J(aggregate, "ResponseApprovalCode", x());
      base.E.J(aggregate, "ResponseAVS", C());
      base.E.J(aggregate, "SettlementAmount", T());
      base.E.J(aggregate, "TicketNumber", LA());
      base.E.J(aggregate, "TotalAuthorizedAmount", LJ());
      base.E.J(aggregate, "TransactionDate", Z());
      base.E.J(aggregate, "TransactionId", Lf());
      base.E.J(aggregate, "TransactionTime", LG());
      // Booleans are written as "True" or "False", which mQ's IsOnlineRefund and NoShow reads
      // accept.
      base.E.J(aggregate, "IsOnlineRefund", (Ly() ? "True" : "False"));
      base.E.Q(aggregate, "TransactionType", Lb());

      // Token elements are always written, including mode 0, so mQ always finds TransArmorMode and
      // reads the other three.
      base.E.Q(aggregate, "TransArmorMode", iy());
      base.E.J(aggregate, "TransArmorToken", ib());
      base.E.J(aggregate, "TransArmorProviderId", iG());
      base.E.J(aggregate, "TransArmorTokenType", iP());
      base.E.J(aggregate, "ValidationCode", LL());
      base.E.J(aggregate, "MSDI", Le());
      base.E.J(aggregate, "CashBack", iC());
      base.E.J(aggregate, "DebitReceipt", ie());
      base.E.J(aggregate, "DebitKSN", iT());

      base.E.J(aggregate, "POSEntryMode", LS());
      base.E.J(aggregate, "POSConditionCode", LW());
      // These elements are written only when set, matching the vY tests in mQ. COFTransactionType
      // is skipped at 0, which is also its default.
      if (cardLevelResults.J() > 0) {
        base.E.J(aggregate, "CardLevelResults", Lx());
      }
      if (posData.J() > 0) {
        base.E.J(aggregate, "POSData", LC());
      }
      base.E.J(aggregate, "CurrencyCode", M());
      if (Lv() > 0) {
        base.E.Q(aggregate, "COFTransactionType", Lv());
      }
      if (base.L(Lk()) > 0) {
        base.E.J(aggregate, "COFIndicator", Lk());
      }
      if (base.L(LH()) > 0) {
        base.E.J(aggregate, "MessageReasonCode", LH());
      }
      // The DCC group is emitted only when the indicator is set, so a round trip through mQ keeps
      // or clears all four together.
      if (base.L(LT()) > 0) {
        base.E.J(aggregate, "DCCIndicator", LT());
        base.E.J(aggregate, "DCCConversionRate", LZ());
        base.E.J(aggregate, "DCCTimeZone", @if());
        base.E.J(aggregate, "DCCUSAmount", iL());
      }

      // The hotel group depends on industry type 5, the same test mQ uses when reading.
      if (LD() == 5) { // hotels only
        base.E.J(aggregate, "ArrivalDate", ii());
        base.E.J(aggregate, "CardholderName", iS());
        base.E.J(aggregate, "DepartureDate", iW());
        base.E.J(aggregate, "ExtraCharges", iv());
        base.E.J(aggregate, "InvoiceNumber", ik());
        base.E.J(aggregate, "NoShow", (iH() ? "True" : "False"));
        base.E.Q(aggregate, "PrestigiousIndicator", iO());
        base.E.Q(aggregate, "ProgramIndicator", iJ());
        base.E.J(aggregate, "ReferenceNumber", iD());
        base.E.J(aggregate, "RoomNumber", iM());
        base.E.J(aggregate, "RoomRate", iu());
        base.E.J(aggregate, "RoomTax", iq());
        base.E.Q(aggregate, "StayDuration", ir());
      }

      aggregate.p("</FDMSDetailAggregate>");

      return 0;
    }

    private int AddBaseRecord(StringList batch, int sequence, int addendumCount) {
      int result = 0;

      // Only one of the two base records is ever written: this one returns early for DCC indicator
      // "1", and AddDccBaseRecord returns early for every other value.
      if (dccIndicator.x("1")) return 0; //DCC

      // Defaults are '0' and "00000" with a six-space receipt field. For the iZ transaction types,
      // these become '9', the cash-back value and the debit receipt number.
      char amountIndicator = '0';
      string extraAmount = "00000";
      FieldList receiptField = new FieldList();

      receiptField.V("      ");

      if (iZ()) {
        amountIndicator = '9';
        extraAmount = cashBack.o();
        receiptField.h();
        base.E.F(receiptField, debitReceipt.o(), 6);
      }
      BitPad amount = new BitPad();

      // settlement amount
      amount.k(this.T());
      // Leading '0' characters are dropped before the check, so an amount such as 000012345678
      // counts as 8 significant digits and passes. Nine significant digits throw.
      while (amount.qt(0) == '0') {
        amount.qm(1);
      }
      if (amount.J() > 8) throw new ru(593, "Settlement amount cannot be more than 99999999 when settling in enhanced mode.");

      FieldList record = new FieldList();
      // The record layout is "G.96", the record type, the code and qualifier characters, the
      // amount, the card number (a single space when tokenized), the expiry, and then date, time
      // and product code.
      record.x("G.96");
      record.x("001");
      record.w(TransactionCode());
      record.w(TransactionQualifier());
      base.E.h(record, amount, 8);
      base.E.g(record, IsTokenized() ? " " : L(), 19);
      // Wby.p on the entry source selects month then year; otherwise year then month. IU uses the
      // same order rule.
      if (Wby.p(i())) {
        base.E.u(record, k(), 2);
        base.E.u(record, J(), 2);
      } else {
        base.E.u(record, J(), 2);
        base.E.u(record, k(), 2);
      }
      base.E.g(record, this.Z(), 6);
      base.E.g(record, LG(), 6);
      base.E.g(record, LP(), 25);
      // When A reports "AP" or "AL" for the approval code, qc(2) of it is written instead of the
      // full value. IU and II follow the same rule.
      if (responseApprovalCode.A("AP") ||
        responseApprovalCode.A("AL")) {
        base.E.g(record, responseApprovalCode.qc(2), 8);
      } else {
        base.E.g(record, x(), 8);
      }
      base.E.u(record, sequence, 4);
      base.E.g(record, LA(), 10);
      // Industry type 5 writes "91"; all other types write "00".
      record.x(LD() == 5 ? "91" : "00");
      record.w(amountIndicator);
      base.E.F(record, extraAmount, 5);
      record.x(receiptField.u());
      // For non-tokenized transactions whose type is neither 0 nor 3 and that carry a DCC
      // indicator, the addendum count written into the record is forced to 0.
      if (iy() == 0) if (Lb() != 0 && (Lb() != 3 && base.L(LT()) > 0)) addendumCount = 0;
      base.E.u(record, addendumCount, 2);
      // The last byte is 'C' when the COF transaction type is above 1; otherwise it is 'Y' or 'N'
      // by the same Wby.p test that chose the expiry order.
      record.w(Lv() > 1 ? 'C' : (Wby.p(i()) ? 'Y' : 'N'));

      batch.F(record.u(), record.i());

      return result;
    }

    private int AddDccBaseRecord(StringList batch, int sequence, int addendumCount) {
      int result = 0;

      // This is the DCC variant of the base record. It differs in the "DR1" type, a 12-digit
      // amount limit, the currency code, and a Y/N flag placed after the expiry instead of at the
      // end.
      if (!dccIndicator.x("1")) return 0; //not DCC

      char amountIndicator = '0';
      string extraAmount = "00000";
      FieldList receiptField = new FieldList();

      receiptField.V("      ");

      if (iZ()) {
        amountIndicator = '9';
        extraAmount = cashBack.o();
        receiptField.h();
        base.E.F(receiptField, debitReceipt.o(), 6);
      }
      BitPad amount = new BitPad();

      // settlement amount
      amount.k(T());
      while (amount.qt(0) == '0') {
        amount.qm(1);
      }
      if (amount.J() > 12) throw new ru(593, "Settlement amount cannot be more than 999999999999 when settling in enhanced mode.");

      FieldList record = new FieldList();
      record.x("G.96");
      record.x("DR1");
      record.w(TransactionCode());
      record.w(TransactionQualifier());
      base.E.h(record, amount, 12);
      base.E.g(record, IsTokenized() ? " " : L(), 19);
      base.E.F(record, M(), 3);
      if (Wby.p(i())) {
        base.E.u(record, k(), 2);
        base.E.u(record, J(), 2);
        record.x("Y");
      } else {
        base.E.u(record, J(), 2);
        base.E.u(record, k(), 2);
        record.x("N");
      }
      base.E.g(record, this.Z(), 6);
      base.E.g(record, LG(), 6);
      base.E.g(record, LP(), 25);
      if (responseApprovalCode.A("AP") ||
          responseApprovalCode.A("AL")) {
        base.E.g(record, responseApprovalCode.qc(2), 8);
      } else {
        base.E.g(record, x(), 8);
      }
      base.E.u(record, sequence, 4);
      base.E.g(record, LA(), 10);
      record.x(LD() == 5 ? "91" : "00");
      record.w(amountIndicator);
      base.E.F(record, extraAmount, 5);
      record.x(receiptField.u());
      if (iy() == 0) if (Lb() != 0 && (Lb() != 3 && base.L(LT()) > 0)) addendumCount = 0;
      base.E.u(record, addendumCount, 2);

      batch.F(record.u(), record.i());

      return result;
    }

    private int AddC01Record(StringList batch, int sequence) {
      FieldList record = new FieldList();

      // C01 is written only for type 0, card types 1, 7 or 2, and never for the iZ group. The same
      // conditions add 1 to the count in k.
      if (Lb() != 0) return 0;
      if (!(CardType() == 1 || CardType() == 7 || (CardType() == 2))) return 0;
      if (iZ()) return 0;

      record.x("G.96");
      record.x("C01");
      base.E.u(record, sequence, 4);
      base.E.g(record, n(), 1);
      base.E.g(record, Lf(), 15);
      base.E.g(record, LL(), 4);
      base.E.g(record, Le(), 1);

      byte indicator;

      // Indicator choice: industry 4 gives 'G' when LM is 0 and '7' otherwise. Industry 5 gives
      // '3' when the ACI is "P" or "p" and '4' otherwise. Every other industry gives 'A'.
      if (LD() == 4) {
        if (LM() == 0) {
          indicator = (byte) 'G';
        }
        else {
          indicator = (byte) '7';
        }
      }
      else if (LD() == 5) {
        if (responseAci.x("P") ||
          responseAci.x("p")) {
          indicator = (byte) '3';
        }
        else {
          indicator = (byte) '4';
        }
      }
      else {
        indicator = (byte) 'A';
      }
      record.E(indicator);

      // Authorized amount and total authorized amount follow the indicator, each passed with 12 to
      // base.E.F.
      base.E.F(record, u(), 12);
      base.E.F(record, LJ(), 12);

      return batch.F(record.u(), record.i());
    }

    private int AddD01Record(StringList batch, int sequence) {
      FieldList record = new FieldList();

      // D01 is written only for industry type 4 and type 0; k counts it under the same conditions.
      if (!(LD() == 4)) return 0;
      if (Lb() != 0) return 0;
      if (iZ()) return 0;

      record.x("G.96");
      record.x("D01");
      base.E.u(record, sequence, 4);
      base.E.g(record, Li(), 1);
      base.E.F(record, Lu(), 10);
      base.E.g(record, A(), 15);
      base.E.g(record, C(), 1);
      // The constant '1' is followed by installment count and number as two digits each, then the
      // constant 'Y'. IU writes the same sequence in its S036 block.
      record.w('1');
      base.E.u(record, Lq(), 2);
      base.E.u(record, Lr(), 2);
      record.w('Y');

      return batch.F(record.u(), record.i());
    }

    private int AddAt1Record(StringList batch, int sequence) {
      FieldList record = new FieldList();

      // AT1 also requires direct marketing type 0, matching the second increment inside k's
      // industry-4 branch.
      if (LD() != 4) return 0;
      if (LM() != 0) return 0;
      if (Lb() != 0) return 0;
      if (iZ()) return 0;

      record.x("G.96");
      record.x("AT1");
      base.E.u(record, sequence, 4);
      record.w('0');
      base.E.g(record, Li(), 1);
      record.w('0');

      return batch.F(record.u(), record.i());
    }

    private int AddLodgingRecord(StringList batch, int sequence) {
      FieldList record = new FieldList();

      // The lodging record applies to industry 5, excludes card types 4, 5 and 6, and covers types
      // 0 and 1. These are exactly the conditions k counts in both of its type branches.
      if (LD() != 5) return 0; //if not hotel data
      if (CardType() == 4 || CardType() == 6 || CardType() == 5) return 0;
      if (Lb() != 0 && Lb() != 1) return 0;
      if (iZ()) return 0;
      
      record.x("G.96");
      record.x("LOD");
      base.E.u(record, sequence, 4);
      // Each sub-field is a two-digit tag followed by its value, and byte 27 separates one
      // sub-field from the next. There are eleven tags, 01 to 11.
      record.x("01");
      base.E.m(record, xm.o(), 12, ' ', 1);
      record.E(27);
      record.x("02");
      base.E.m(record, xG.o(), 9, ' ', 1);
      record.E(27);
      record.x("03");
      base.E.m(record, xn.o(), 6, ' ', 1);
      record.E(27);
      record.x("04");
      base.E.m(record, xU.o(), 4, '0', 2);
      record.E(27);
      record.x("05");
      base.E.m(record, xP.o(), 4, '0', 2);
      record.E(27);
      record.x("06");
      base.E.m(record, xS.o(), 4, '0', 2);
      record.E(27);
      record.x("07");
      base.E.u(record, cxb, 2);
      record.E(27);
      record.x("08");
      base.E.m(record, iS(), 26, ' ', 1);
      record.E(27);
      record.x("09");
      // Tag 09 carries the program indicator only for card type 3; other card types get a blank.
      if (CardType() == 3) {
        base.E.u(record, cxa, 1);
      } else {
        base.E.F(record, ' ');
      }
      record.E(27);
      // Tags 10 and 11 carry extra charges and the no-show flag only for card types 1 and 7; other
      // card types get padding and 0.
      if (CardType() == 1 || CardType() == 7) {
        record.x("10");
        base.E.h(record, xB, 6, ' ', 1);
        record.E(27);
        record.x("11");
        base.E.u(record, (b ? 1 : 0), 1);
      } else {
        record.x("10");
        base.E.m(record, "", 6, '0', 1);
        record.E(27);
        record.x("11");
        base.E.u(record, 0, 1);
      }

      return batch.F(record.u(), record.i());
    }

    private int AddMl1Record(StringList batch, int sequence) {
      FieldList record = new FieldList();

      // ML1 is written for hotel card type 2 only, matching the extra increment k adds for card
      // type 2 inside the lodging count.
      if (LD() != 5) return 0;
      if (CardType() != 2) return 0;
      if (Lb() != 0 && Lb() != 1) return 0;
      if (iZ()) return 0;

      record.x("G.96");
      record.x("ML1");
      base.E.u(record, sequence, 4);
      record.x("1");
      base.E.m(record, xP.o(), 6, '0', 2);
      base.E.m(record, xS.o(), 6, '0', 2);
      base.E.m(record, xm.o(), 10, ' ', 1);
      base.E.m(record, xU.o(), 9, '0', 2);
      base.E.m(record, xh.o(), 7, '0', 2);
      base.E.u(record, cxb, 4);
      base.E.m(record, Lu(), 10, ' ', 1);

      return batch.F(record.u(), record.i());
    }

    private int AddCardLevelResultsRecord(StringList batch, int sequence) {
      FieldList record = new FieldList();

      // 0VI needs card type 1 and a non-empty cardLevelResults; k tests the same two conditions.
      if (CardType() != 1) return 0;
      if (cardLevelResults.J() == 0) return 0;
      if (Lb() != 0) return 0;
      if (iZ()) return 0;

      record.x("G.96");
      record.x("0VI");
      base.E.u(record, sequence, 4);
      record.x("CR");
      base.E.g(record, Lx(), 2);

      return batch.F(record.u(), record.i());
    }

    private int AddAmxRecord(StringList batch, int sequence) {
      FieldList record = new FieldList();

      // AMX for card type 3 carries the transaction ID under tag 01 and POS data under tag 02.
      if (CardType() != 3) return 0;
      if (Lb() != 0) return 0;
      if (iZ()) return 0;

      record.x("G.96");
      record.x("AMX");
      base.E.u(record, sequence, 4);
      record.x("01");
      base.E.g(record, Lf(), 15);
      record.E(27);
      record.x("02");
      base.E.g(record, LC(), 12);

      return batch.F(record.u(), record.i());
    }

    private int Add0dsRecord(StringList batch, int sequence) {
      FieldList record = new FieldList();

      // 0DS covers card types 4, 6, 5 and 9, the same set as k's last else-if branch.
      if (CardType() != 4 &&
          CardType() != 6 &&
          CardType() != 5 &&
          CardType() != 9) return 0;
      if (Lb() != 0) return 0;
      if (iZ()) return 0;

      record.x("G.96");
      record.x("0DS");
      base.E.u(record, sequence, 4);
      record.x("10");
      base.E.g(record, Lf(), 15);

      return batch.F(record.u(), record.i());
    }

    private int AddCofRecord(StringList batch, int sequence) {
      FieldList record = new FieldList();

      // The COF record is written only when a COF indicator or a message reason code is set. Each
      // one that is set is added with its own prefix, "VC001" or "MR004".
      if (!(CardType() == 1 || CardType() == 7 || (CardType() == 2))) return 0;
      if (base.L(Lk()) == 0 &&
          base.L(LH()) == 0) return 0;
      if (Lb() != 0) return 0;
      if (iZ()) return 0;

      record.x("G.96");
      record.x("0SD");
      base.E.u(record, sequence, 4);
      
      if (base.L(Lk()) > 0) {
        record.x("VC001");
        record.x(Lk());
      }
  
      if (base.L(LH()) > 0) {
        record.x("MR004");
        record.x(LH());
      }

      return batch.F(record.u(), record.i());
    }

    private int AddDccRecord(StringList batch, int sequence) {
      FieldList record = new FieldList();

      // DCC addendum conditions: indicator set, the transaction either tokenized or card type 1 or
      // 2, and type 0 or 3. The rate, time zone and US amount are filled only when the indicator
      // is "1".
      if (base.L(LT()) == 0) return 0;
      if (!IsTokenized() && (!(CardType() == 1 || (CardType() == 2)))) return 0;
      if (!(Lb() == 0 || (Lb() == 3))) return 0;

      record.x("G.96");
      record.x("DCC");
      base.E.u(record, sequence, 4);
      base.E.g(record, LT(), 1);
      base.E.g(record, dccIndicator.x("1") ? @if() : "", 3);
      base.E.F(record, dccIndicator.x("1") ? LZ() : "", 13);
      base.E.F(record, dccIndicator.x("1") ? iL() : "", 12);

      return batch.F(record.u(), record.i());
    }

    private int AddTokenRecord(StringList batch, int sequence) {
      FieldList record = new FieldList();

      // Written only for tokenized transactions; cxc.C appends the token fields, and true is
      // passed for the batch form.
      if (!IsTokenized()) return 0;

      record.x("G.96"); 

      cxc.C(record, true, sequence);

      return batch.F(record.u(), record.i());
    }

    public int k(StringList batch, int sequence, int extraRecords) {
      // The addendum count is computed before any record is written, because the base record
      // carries it. Each branch below mirrors one Add*Record guard. Example: type 0, card type 1,
      // industry 4, LM 0, card level results set, no COF data, no DCC, no token. That gives C01 +
      // D01 + AT1 + 0VI = 4, plus extraRecords.
      int addendumCount = 0;

      if (Lb() == 0) {
        if (CardType() == 1 || CardType() == 7 || (CardType() == 2)) {
          addendumCount++;
          if (base.L(Lk()) > 0 || base.L(LH()) > 0) {
            addendumCount++;
          }
        }
        if (LD() == 4) {
          addendumCount++;
          if (LM() == 0) {
            addendumCount++; //for AT1
          }
        }
        if (LD() == 5 && (CardType() != 4 && CardType() != 6 && CardType() != 5)) {
          addendumCount++;
          if (CardType() == 2) addendumCount++; //for ML1
        }
        if (CardType() == 1 && cardLevelResults.J() > 0) {
          addendumCount++;
        } else if (CardType() == 3) {
          addendumCount++;
        } else if (CardType() == 4 ||
                   CardType() == 6 ||
                   CardType() == 5 ||
                   CardType() == 9) {
          addendumCount++;
        }
      } else if (Lb() == 1)
      { 
        // Type 1 can carry only lodging and ML1 addenda, the two record guards that also allow
        // type 1.
        if (LD() == 5 && (CardType() != 4 && CardType() != 6 && CardType() != 5)) {
          addendumCount++;
          if (CardType() == 2) addendumCount++; //for ML1
        }
      }

      if (base.L(LT()) > 0 && 
        (IsTokenized() || CardType() == 1 || CardType() == 2) &&
        (Lb() == 0 || Lb() == 3)) {
        addendumCount++;
      }
      if (IsTokenized()) {
        addendumCount++;
      }

      // extraRecords adds records that the caller appends itself after these.
      addendumCount += extraRecords;

      // Records are added in a fixed order, base first. Each Add method checks its own conditions
      // and returns 0 without writing anything when they fail.
      AddBaseRecord(batch, sequence, addendumCount);
      AddDccBaseRecord(batch, sequence, addendumCount);
      AddC01Record(batch, sequence);
      AddD01Record(batch, sequence);
      AddAt1Record(batch, sequence);
      AddLodgingRecord(batch, sequence);
      AddMl1Record(batch, sequence);
      AddCardLevelResultsRecord(batch, sequence);
      AddAmxRecord(batch, sequence);
      Add0dsRecord(batch, sequence);
      AddCofRecord(batch, sequence);
      AddDccRecord(batch, sequence);
      AddTokenRecord(batch, sequence);

      return 0;
    }

    private char TransactionCode() {
      // Code mapping: types 0, 3, 5, 6, 8, 9, 10 and 11 give '1'; types 1 and 7 give '2'; types 2
      // and 4 give '3'; types 12 and 13 give ' '.
      switch (Lb()) {
        case 0:
          return '1';

        case 1:
          return '2';

        case 2:
          return '3';

        case 3:
          return '1';

        case 4:
          return '3';

        case 5:
          return '1';

        case 6:
          return '1';

        case 7:
          return '2';

        case 8:
          return '1';

        case 9:
          return '1';

        case 10:
          return '1';

        case 11:
          return '1';

        default:
          return ' ';
      }
    }

    private char TransactionQualifier() {
      // Types 3, 4 and 6 give '6'. Types 8, 9 and 11 give 'F', 'D' and 'C'.
      switch (Lb()) {
        case 3:
        case 4:
        case 6:
          return '6';

        case 5:
        case 7:
          // The cash-back test here is the same as II's: both J() and C() must be above 0. Type 5
          // or 7 then gives '3' rather than '1', and type 10 gives 'M' rather than 'B'.
          return !(cashBack.J() <= 0 || cashBack.C() <= 0) ? '3' : '1';

        case 8:
          return 'F';

        case 9:
          return 'D';

        case 10:
          return !(cashBack.J() <= 0 || cashBack.C() <= 0) ? 'M' : 'B';

        case 11:
          return 'C';

        default:
          // Types 0, 1, 2, 12 and 13 land here. Online refund gives '6', industry type 4 gives
          // '2', and anything else gives '1'.
          if (Ly()) return '6';
          else if (LD() == 4) return '2'; else return '1';
      }
    }

    public string iC() {
      return cashBack.o();
    }

    public string ie() {
      return debitReceipt.o();
    }

    public string iT() {
      return debitKsn.o();
    }

    public int mb(string value) {
      // Cash back is set with 5 and 2. The II message writes it in a 5-character field.
      return base.E.F(cashBack, value, 5, 2);
    }

    public int mw(string value) {
      return base.E.F(debitReceipt, value, 6, 2);
    }

    public int mx(string value) {
      return base.E.F(debitKsn, value, 20, 0);
    }

    public int II(FieldList message, int sequence) {
      // Each bitmap byte starts at 64 and gets flags ORed in. For example, non-tokenized with
      // Wby.p true and type 5 gives bitmap1 = 64|8|4|32|2 = 110, bitmap3 = 64|4|2 = 70, bitmap4 =
      // 65, and bitmap5 = 92, or 94 with cash back.
      byte bitmap1 = 64;
      byte bitmap2 = 64;
      byte bitmap3 = (byte)64;
      byte bitmap4 = (byte)64;
      byte bitmap5 = (byte)64;
      byte bitmap6 = (byte)64;
      byte bitmap7 = (byte)64;
      byte bitmap8 = (byte)64;

      // Type 8 keeps bit 4 clear, and the expiry field is left out further down under the same
      // test.
      if (Wby.p(i()) && iy() == 0) {
        bitmap1 = (byte)(bitmap1 | 8);
        if (!(Lb() == 8)) bitmap1 = (byte)(bitmap1 | 4);
      } else if (iy() == 0) bitmap1 = (byte)(bitmap1 | 16);

      // The cash-back bit is set only when the field is non-empty and the value is positive. The
      // field itself is written under the same test, so the two tests must be kept in line.
      if (cashBack.J() > 0 && cashBack.C() > 0) bitmap5 = (byte)(bitmap5 | 2);

      // A token mode other than 0 sets bit 8 of bitmap3 and replaces the card number and expiry
      // with cxc's token fields.
      if (iy() != 0) bitmap3 = (byte)(bitmap3 | 8);

      bitmap1 = (byte)(bitmap1 | 32);

      bitmap1 = (byte)(bitmap1 | 2);

      bitmap3 = (byte)(bitmap3 | 4);
      bitmap3 = (byte)(bitmap3 | 2);

      bitmap4 = (byte)(bitmap4 | 1);

      bitmap5 = (byte)(bitmap5 | 16);
      bitmap5 = (byte)(bitmap5 | 8);
      bitmap5 = (byte)(bitmap5 | 4);

      int result = 0;

      // Unlike IU, this message always writes all eight bitmap bytes. Byte 28 separates every
      // field.
      message.V("B.95");
      message.E(28);
      message.E(bitmap1);
      message.E(bitmap2);
      message.E(bitmap3);
      message.E(bitmap4);
      message.E(bitmap5);
      message.E(bitmap6);
      message.E(bitmap7);
      message.E(bitmap8);
      message.E(28);
      message.w(TransactionCode());
      message.w(TransactionQualifier());
      message.E(28);
      message.x(this.T());
      message.E(28);
      // The card number and expiry are written only in token mode 0; the expiry order follows the
      // Wby.p rule used elsewhere.
      if (iy() == 0) {
        message.x(L());
        if (Wby.p(i())) {  // MM / YR
          if (!(Lb() == 8)) {
            message.E(28);

            base.E.u(message, k(), 2);
            base.E.u(message, J(), 2);
          }
        } else {
          message.w('=');
          base.E.u(message, J(), 2);
          base.E.u(message, k(), 2);
        }
        message.E(28);
      }
      // The transaction date is passed with 4 to base.E.F here.
      base.E.F(message, this.Z(), 4);
      message.E(28);
      if (iy() != 0) {
        cxc.C(message, false, sequence);
        message.E(28);
      }
      // The approval code is written in every case, using qc(2) for "AP" and "AL" and qc(0)
      // otherwise.
      message.x(responseApprovalCode.qc((responseApprovalCode.A("AP") ||
                   responseApprovalCode.A("AL")) ? 2 : 0));
      message.E(28);
      // The sequence number is written as 3 digits, then the constant '9'.
      base.E.u(message, sequence, 3);
      message.E(28);
      message.w('9');
      message.E(28);

      // The date is rebuilt from two copies of transactionDate: the copy trimmed with l(4) comes
      // first and the copy cut with E(0,4) is appended to it. transactionTime follows directly
      // after, with no separator.
      BitPad year = new BitPad();
      BitPad date = new BitPad();
      date.k(transactionDate.o());
      year.k(transactionDate.o());
      year.E(0, 4);
      date.l(4);
      date.p(year.o());
      message.x(date.o());
      message.x(transactionTime.o());
      message.E(28);
      // The receipt number is always written. Cash back is written only under the same test that
      // set bitmap5's bit 2.
      base.E.F(message, ie(), 6);

      if (cashBack.J() > 0 && cashBack.C() > 0) {
        message.E(28);
        base.E.m(message, iC(), 5, ' ', 0);
      }

      return result;
    }

    public bool iZ() {
      // Types 5 through 11 are the group routed to II, given the '9' indicator in the base record,
      // and excluded from every addendum.
      switch (Lb()) {
        case 5:
        case 6:
        case 7:
        case 8:
        case 9:
        case 10:
        case 11:
          return true;
      }

      return false;
    }

    public int IU(FieldList message, int sequence) {
      // Types in the iZ group are handed to II, and the rest of this method is skipped.
      if (iZ()) return II(message, sequence);

      message.V("B.95");
      message.E(28);

      // Starting bitmaps are 98, 64 and 66. Only the first four bytes are written unless
      // extendedBitmap becomes true.
      byte bitmap1 = (byte)98;
      byte bitmap2 = (byte)64;
      byte bitmap3 = (byte)66;
      byte bitmap4 = (byte)64;
      byte bitmap5 = (byte)64;
      byte bitmap6 = (byte)64;
      byte bitmap7 = (byte)64;
      byte bitmap8 = (byte)64;
      bool extendedBitmap = false;

      // Type 0 sets bitmap3 to 78. For card types 4, 5 or 6 outside industry 4 and not in token
      // mode, it is lowered to 70.
      if (Lb() == 0) {
        bitmap3 = (byte)78;
        if ((CardType() == 6 || CardType() == 4) ||
             CardType() == 5) {
          if (LD() != 4) if (iy() == 0) bitmap3 = (byte)70;
        }
      }
      else if (Lb() == 3 || 
               Lb() == 4) {
        // Types 3 and 4 clear the product code in this object, so calling this method changes
        // state and the product code is absent from this message and any later output.
        this.h("");
      } else {
        // Types 1, 2, 12 and 13 set bit 4 of bitmap3 and require an approval code; an empty one
        // throws ru 593.
        bitmap3 = (byte)(bitmap3 | (byte)4);
        if (base.L(x()) == 0) throw new ru(593, "An approval code is required for Forced transactions.");
      }

      if (!IsTokenized()) {
        // Non-tokenized messages mark the expiry order in bitmap1 (12 for month then year, 16 for
        // year then month). Tokenized messages set bit 8 of bitmap3 instead.
        if (Wby.p(i())) bitmap1 = (byte)(bitmap1 | (byte)12);    // MM / YR
        else bitmap1 = (byte)(bitmap1 | (byte)16); // YR / MM
      }
      else {
        bitmap3 = (byte)(bitmap3 | 8);
      }

      // Industry type 2 always adds the format code field (bitmap2 bit 16) and adds gratuity (bit
      // 32) only when it is set. The fields are written in the same order further down.
      if (LD() == 2) {
        if (gratuity.J() > 0) bitmap2 = (byte)(bitmap2 | (byte)32);

        bitmap2 = (byte)(bitmap2 | (byte)16);
      }

      if (base.L(LP()) > 0) bitmap1 = (byte)(bitmap1 | (byte)1);

      if (base.L(LA()) > 0) bitmap2 = (byte)(bitmap2 | (byte)8);

      // A currency code switches on the extended bitmap and flags bitmap4 and bitmap7.
      if (currencyCode.J() > 0) {
        extendedBitmap = true;
        bitmap4 = (byte)(bitmap4 | (byte)1);
        bitmap7 = (byte)(bitmap7 | (byte)32);
      }

      bool hasDcc = false;
      // The DCC block in this message applies only to card types other than 1 and 2 and to type 0
      // or 3. These conditions differ from AddDccRecord's.
      if (base.L(LT()) > 0 &&
          (Lb() == 0 || Lb() == 3) &&
          (CardType() != 1 && CardType() != 2)) {
        bitmap3 = (byte)(bitmap3 | 8);
        extendedBitmap = true;
        bitmap4 = (byte)(bitmap4 | (byte)1);
        bitmap5 = (byte)(bitmap5 | (byte)8);
        hasDcc = true;
      }

      message.E(bitmap1);
      message.E(bitmap2);
      message.E(bitmap3);
      message.E(bitmap4);
      // Bytes 5 to 8 are written only when the extended bitmap is on, which is also why bitmap5's
      // DCC flag sets extendedBitmap.
      if (extendedBitmap) {
        message.E(bitmap5);
        message.E(bitmap6);
        message.E(bitmap7);
        message.E(bitmap8);
      }
      message.E(28);
      message.w(TransactionCode());
      message.w(TransactionQualifier());
      message.E(28);
      message.x(this.T());
      message.E(28);
      // Tokenized messages leave out the card number and expiry here; the token fields are
      // appended later through cxc.C.
      if (!IsTokenized()) {
        message.x(L());
        if (Wby.p(i())) {  // MM / YR
          message.E(28);

          base.E.u(message, k(), 2);
          base.E.u(message, J(), 2);
        } else {
          message.w('=');
          base.E.u(message, J(), 2);
          base.E.u(message, k(), 2);
        }
        message.E(28);
      }
      base.E.F(message, this.Z(), 4);
      message.E(28);
      if (base.L(LP()) > 0) {
        message.x(LP());
        message.E(28);
      }
      if (LD() == 2) {
        if (gratuity.J() > 0) {
          message.x(gratuity.o());
          message.E(28);
        }

        message.x(Ln());
        message.E(28);
      }
      if (base.L(LA()) > 0) {
        message.x(LA());
        message.E(28);
      }

      bool hasAdditionalData = false;

      // The additional data blocks below are written only for type 0. Card types 3 to 6 skip S014.
      if (Lb() == 0) {
        switch (CardType()) {
          case 3:
          case 4:
          case 5:
          case 6:
            // intentionally blank
            break;

          default:
            hasAdditionalData = true;

            base.E.u(message, "S014");
            base.E.g(message, n(), 1);
            base.E.g(message, Lf(), 15);
            base.E.g(message, LL(), 4);
            base.E.g(message, Le(), 1);
            // Card type 2 gets a space and 12 blanks where the others get the indicator and the
            // authorized amount. The indicator rules match C01, except that industry 5 gets 'A'
            // here.
            if (CardType() == 2) {
              message.w(' ');
              base.E.g(message, "", 12);
            } else {
              byte indicator = 32;

              if (LD() == 4) {
                if (LM() == 0) {
                  indicator = (byte) 'G';
                }
                else {
                  indicator = (byte) '7';
                }
              }
              else {
                indicator = (byte) 'A';
              }
              message.E(indicator);

              base.E.F(message, u(), 12);
            }
            base.E.F(message, LJ(), 12);
            break;
        }

        // S020 needs an MSDI of "H" and a card type outside 4, 5 and 6. Its fields follow the same
        // per-card-type rules as the LOD record.
        if (msdi.x("H") &&
            CardType() != 4 &&
            CardType() != 5 &&
            CardType() != 6) { //hotels
          base.E.u(message, "S020");
          base.E.m(message, xm.o(), 12, ' ', 1);
          base.E.m(message, xn.o(), 6, ' ', 1);
          base.E.m(message, xG.o(), 9, ' ', 1);
          if (CardType() == 3) base.E.u(message, cxa, 1);
          else base.E.F(message, ' ');
          base.E.m(message, xP.o(), 6, '0', 2);
          base.E.m(message, xS.o(), 6, '0', 2);
          base.E.m(message, xU.o(), 9, '0', 2);
          base.E.m(message, cardholderName.o(), 26, ' ', 1);
          base.E.u(message, cxb, 2);
          // Prestigious indicator codes: 1 is "D", 2 is "B", 3 is "S", and 0 or any other value is
          // a space.
          switch (r) {
            case 0:
            default:
              base.E.u(message, " ");
              break;
            case 1:
              base.E.u(message, "D");
              break;
            case 2:
              base.E.u(message, "B");
              break;
            case 3:
              base.E.u(message, "S");
              break;
          }
          if (CardType() == 1 || CardType() == 7) {
            base.E.h(message, xB, 6, ' ', 1);
            base.E.u(message, (b ? 1 : 0), 1);
          } else {
            base.E.F(message, 32, 6, ' ', 1);
            base.E.u(message, 0, 1);
          }
        }
        // Industry type 4 gets both S036 and S050, the message forms of D01 and AT1. Unlike AT1,
        // S050 here does not check LM.
        if (LD() == 4) {
          hasAdditionalData = true;

          message.x("S036");
          base.E.g(message, Li(), 1);
          base.E.F(message, Lu(), 10);
          base.E.g(message, A(), 15);
          base.E.g(message, C(), 1);
          message.w('1');
          base.E.u(message, Lq(), 2);
          base.E.u(message, Lr(), 2);
          message.w('Y');

          message.x("S050");
          message.w('0');
          base.E.g(message, Li(), 1);
          message.w('0');
        }

        // S0VI is written for card types 1 and 7 even when cardLevelResults is empty. Card type 3
        // gets S0AX, whose two tags are separated by byte 29.
        if (CardType() == 1 || CardType() == 7) {
          hasAdditionalData = true;
          message.x("S0VI");
          message.x("004");
          message.x("CR");
          base.E.w(message, cardLevelResults, 2);
        }
        if (CardType() == 3) {
          hasAdditionalData = true;
          message.x("S0AX");
          message.x("032");
          message.x("01");
          base.E.g(message, Lf(), 15);
          message.E(29);
          message.x("02");
          base.E.g(message, LC(), 12);
        }
      }

      // DCC
      if (hasDcc) {
        hasAdditionalData = true;
        message.x("S070");
        base.E.g(message, LT(), 1);
        base.E.g(message, dccIndicator.x("1") ? @if() : "", 3);
        base.E.F(message, dccIndicator.x("1") ? LZ() : "", 13);
        base.E.F(message, dccIndicator.x("1") ? iL() : "", 12);
      }

      if (IsTokenized()) {
        hasAdditionalData = true;

        // Token fields are written with false, the message form; AddTokenRecord passes true.
        cxc.C(message, false, sequence);

        hasAdditionalData = true;
      }

      // A single closing separator follows all the additional data blocks, and only when at least
      // one block was written.
      if (hasAdditionalData) {
        message.E(28);
      }

      // The condition reduces to type 0, 1 or 2: only these carry the approval code here.
      if (!(Lb() != 0 && Lb() != 1) ||
            Lb() == 2) {
        if (responseApprovalCode.A("AP") ||
            responseApprovalCode.A("AL")) {
          message.x(responseApprovalCode.qc(2));
        } else {
          message.x(x());
        }
        message.E(28);
      }
      // The sequence number is written as 3 digits. For DCC messages, a separator, the rebuilt
      // date, the time and the currency code follow it.
      base.E.u(message, sequence, 3);

      if (hasDcc) {
        BitPad year = new BitPad();
        BitPad date = new BitPad();
        date.k(transactionDate.o());
        year.k(transactionDate.o());
        year.E(0, 4);
        date.l(4);
        date.p(year.o());

        message.E(28);
        message.x(date.o());
        message.x(transactionTime.o());
        if (currencyCode.J() > 0) {
          message.E(28);
          base.E.g(message, M(), 3);
        }
      }

      return 0;
    }

    private int CardType() {
      // Derived from the card number on every call, so changing the number through L changes which
      // records and blocks apply.
      return CreditCard.E(L());
    }
    private bool IsTokenized() {
      // Token mode 0 is never tokenized. Mode 2 also counts as not tokenized for types 1 and 3, so
      // those transactions send the card number.
      if (iy() == 0 || 
          (iy() == 2 &&
           (Lb() == 3 || Lb() == 1))) {
        return false;
      }
      else return true;
    }

    // convert the fields of the card reader object to
    // the fields in the transaction object
    public int mK(Wby reader) {
      int result = 0;
      BitPad track = new BitPad();

      // The entry source is set first, even when the method returns early below, so an empty or
      // malformed track still updates it.
      CY(reader.g()); // card entry mode

      // For track 1, two '^' characters must be present, or the method returns 0 without setting
      // the number or expiry.
      if (reader.u()) { // track 1
        track.k(reader.p());

        if (track.J() == 0) return 0;

        int firstSeparator = track.qp('^');
        int secondSeparator = track.T('^', firstSeparator + 1);

        if (firstSeparator == -1 || secondSeparator == -1) return 0;

        CreditCard digits = new CreditCard();
        // qc(1) and a length of firstSeparator - 1 are passed, so the copied span stops before the
        // first '^'. The span is then passed through CreditCard, and the result of R() is stored
        // as the card number.
        cardNumber.a(track.qc(1), firstSeparator - 1);
        digits.L(cardNumber.o());
        // Non-digit characters are stripped via CreditCard before the number is stored.
        digits.h();
        cardNumber.k(digits.R());

        BitPad expiry = new BitPad();
        // The two characters after the second '^' go to CU as the year, and the next two go to CQ
        // as the month. A month outside 1 to 12 throws ru 593.
        expiry.a(track.qc(secondSeparator + 1), 2);
        CU(expiry.C());
        expiry.a(track.qc(secondSeparator + 3), 2);
        CQ(expiry.C());
      } else if (reader.s()) { // track 2
        track.k(reader.p());

        if (track.J() == 0) return 0;

        // For track 2, the card number ends at '=' and the expiry follows it, year first. This is
        // the same order as track 1.
        int separator = track.qp('=');

        if (separator == -1) return 0;

        CreditCard digits = new CreditCard();
        cardNumber.a(track.o(), separator);
        digits.L(cardNumber.o());
        digits.h();
        cardNumber.k(digits.R());

        BitPad expiry = new BitPad();
        expiry.a(track.qc(separator + 1), 2);
        CU(expiry.C());
        expiry.a(track.qc(separator + 3), 2);
        CQ(expiry.C());
      } else { // manual
        // Manual entry sets the number, month and year directly from the reader; the setter checks
        // still apply.
        CY(reader.g());
        L(reader.C());
        CQ(reader.L());
        CU(reader.Y());
      }

      return result;
    }
  }
}
