/*
 * Runs transaction and summary reports against the reporting.asmx endpoints. A caller fills the
 * search criteria (an SAO reached through d or replaced through Bc) and the extra fields kept
 * here, then calls z for a transaction list or AT for a summary. Each builds the parameters, picks
 * the Debit, EBT or Credit endpoint from the criteria's payment type, sends the request and parses
 * the reply. SendRequest empties the two SPC lists before every request, so they only ever hold
 * the results of the latest call.
 */
namespace landeRia {
internal sealed class SAR : SSG {
  private bool cardBreakdown = false;
  private bool includeCustomFields = false;
	/// <summary>
	/// This field is set only when the owner passed to the constructor is an SRC; while it is null,
	/// B and BU drop errors and status messages.
	/// </summary>
	internal SRC J = null;
  private SAO searchCriteria = new SAO();
  private SPC summaryResults = new SPC();
  private SPC transactionResults = new SPC();
  private vj auxiliaryValue = new vj();
  private vj batchNumber = new vj();
  private vj customerId = new vj();
  private vj poNumber = new vj();
  public SAR(object owner, object parent) : base(owner, parent) {
    if(owner is SRC) J = (SRC)owner;
    TB();
  }
  public override void B(int code, string message) {
    if(J != null) J.FireError(code, message);
  }
  public void BU(string message) {
    if(J != null) J.FireStatus(message);
  }
  public SAO d() {
    return searchCriteria;
  }
  public SPC Y() {
    return transactionResults;
  }
  public SPC P() {
    return summaryResults;
  }
  /// <summary>
  /// A null argument is replaced with a new SAO, so z and AT can always read searchCriteria. A
  /// non-null argument is kept by reference, so later edits to it affect requests sent from here.
  /// </summary>
  public void Bc(SAO criteria) {
    searchCriteria = criteria;
    if(searchCriteria == null) searchCriteria = new SAO();
  }
  public string R() {
    return auxiliaryValue.K();
  }
  public string V() {
    return batchNumber.K();
  }
  public bool s() {
    return cardBreakdown;
  }
  public string q() {
    return customerId.K();
  }
  public bool x() {
    return includeCustomFields;
  }
  public string F() {
    return poNumber.K();
  }
  public int Bk(string value) {
    return auxiliaryValue.TI(value);
  }
  public int BW(string value) {
    return batchNumber.TI(value);
  }
  public int BQ(bool value) {
    cardBreakdown = value;
    return 0;
  }
  public int BA(string value) {
    return customerId.TI(value);
  }
  public int BZ(bool value) {
    includeCustomFields = value;
    return 0;
  }
  public int XJ(string value) {
    return poNumber.TI(value);
  }
  /// <summary>
  /// This creates a new SAO rather than resetting the old one, so an SAO fetched earlier through d
  /// no longer feeds requests. The fT call repeats what SAO's constructor already does.
  /// </summary>
  public override void TB() {
    searchCriteria = new SAO();
    searchCriteria.fT();
    summaryResults.Clear();
    transactionResults.Clear();
    U.II();
    auxiliaryValue.A();
    batchNumber.A();
    cardBreakdown = false;
    customerId.A();
    includeCustomFields = false;
    poNumber.A();
    base.TB();
  }
  /// <summary>
  /// Each recognised name works both ways. When property.d() is true the current value is returned,
  /// with bools as "True" or "False". Otherwise the property's value is stored through the matching
  /// setter and "" is returned. Any other name goes to base.TT.
  /// </summary>
  protected internal override string TT(vE property) {
    if(property.h("SearchCriteriaBatchNumber")) {
      if(property.d()) return V();
      else {
        BW(property.Q());
        return "";
      }
    } else if(property.h("SearchCriteriaCardBreakdown")) {
      if(property.d()) return s() ? "True" : "False";
      else {
        BQ(property.C());
        return "";
      }
    } else if(property.h("SearchCriteriaCustomerId")) {
      if(property.d()) return q();
      else {
        BA(property.Q());
        return "";
      }
    } else if(property.h("SearchCriteriaIncludeCustomFields")) {
      if(property.d()) return x() ? "True" : "False";
      else {
        BZ(property.C());
        return "";
      }
    } else if(property.h("SearchCriteriaPONumber")) {
      if(property.d()) return F();
      else {
        XJ(property.Q());
        return "";
      }
    }
    else return base.TT(property);
  }
  /// <summary>
  /// Returns 0 in every case, because result is never reassigned and SendRequest's return value is
  /// not used.
  /// </summary>
  public int z() {
    int result = 0;
    BI(0);
    d("GlobalUserName", BW());
    d("GlobalPassword", BQ());
    d("IncludeCustomFields", x() ? "TRUE" : "FALSE");
    d("IncludeVoidedTransactions", searchCriteria.a() ? "FALSE" : "TRUE");
    d("IncludeNonSettledTransactions", searchCriteria.w() ? "FALSE" : "TRUE");
    d("TransformType", "1");
    d("PNRef", searchCriteria.fX());
    d("BeginDt", searchCriteria.C());
    d("EndDt", searchCriteria.i());
    // This goes through K, so a separated list in the criteria is sent as the quoted list that
    // QuoteList builds.
    K("TransactionType", searchCriteria.fY());
    d("ApprovalCode", searchCriteria.g());
    d("ResultCode", searchCriteria.fE());
    d("Name", searchCriteria.V());
    d("CardNum", searchCriteria.N());
    // CardType, and PONumber below, are sent only when n(payment type, "Credit") is 0, so Debit
    // and EBT requests leave them out.
    if(n(searchCriteria.fi(), "Credit") == 0) K("CardType", searchCriteria.j());
    d("InvoiceNumber", searchCriteria.fC());
    if(n(searchCriteria.fi(), "Credit") == 0) d("PONumber", F());
    // CustomerID is skipped when n(payment type, "EBT") is 0. Otherwise the value set on this
    // object takes priority over the criteria's customerId when TL(q()) is above 0.
    if(n(searchCriteria.fi(), "EBT") != 0) d("CustomerID", TL(q()) > 0 ? q() : searchCriteria.m());
    d("BatchNumber", V());
    d("User", searchCriteria.l());
    d("Xsl", "");
    d("ColDelim", "");
    d("RowDelim", "");
    d("IncludeHeader", "");
    d("ExtData", "");
    // Any payment type that is neither Debit nor EBT goes to the Credit endpoint.
    if(n(searchCriteria.fi(), "Debit") == 0) {
      SendRequest("GlobalPay/reporting.asmx/GetTransactionDebit");
    } else if(n(searchCriteria.fi(), "EBT") == 0) {
      SendRequest("GlobalPay/reporting.asmx/GetTransactionEBT");
    } else {
      SendRequest("GlobalPay/reporting.asmx/GetTransactionCredit");
    }
    ParseTransactions();
    return result;
  }
  /// <summary>
  /// Unlike z, this request sends Register and CardBreakdown but none of the card, invoice or
  /// result filters; it also always returns 0.
  /// </summary>
  public int AT() {
    int result = 0;
    BI(0);
    d("GlobalUserName", BW());
    d("GlobalPassword", BQ());
    d("TransformType", "1");
    d("CardBreakdown", s() ? "TRUE" : "FALSE");
    d("BeginDt", searchCriteria.C());
    d("EndDt", searchCriteria.i());
    d("Username", searchCriteria.l());
    d("Batch", V());
    d("Register", searchCriteria.Y());
    d("ColDelim", "");
    d("RowDelim", "");
    d("IncludeHeader", "");
    d("Xsl", "");
    d("ExtData", "");
    if(n(searchCriteria.fi(), "Debit") == 0) {
      SendRequest("GlobalPay/reporting.asmx/GetTransactionDebitSummary");
    } else if(n(searchCriteria.fi(), "EBT") == 0) {
      SendRequest("GlobalPay/reporting.asmx/GetTransactionEBTSummary");
    } else {
      SendRequest("GlobalPay/reporting.asmx/GetTransactionCreditSummary");
    }
    ParseSummary();
    return result;
  }
  /// <summary>
  /// Both result lists are cleared and U.II is called before sending, so rows from an earlier
  /// report never mix into this one.
  /// </summary>
  private int SendRequest(string url) {
    int result = 0;
    summaryResults.Clear();
    transactionResults.Clear();
    U.II();
    result = m(url);
    XG();
    return result;
  }
  protected internal int K(string name, string value) {
    int result = 0;
    vj list = new vj();
    QuoteList(list, value);
    d(name, list.K());
    return result;
  }
  /// <summary>
  /// Each token from the tokenizer is placed between single quotes, and a comma is added only while
  /// w() still reports another token. For example, tokens Sale and Return give 'Sale','Return' with
  /// no trailing comma, and target is unchanged if w() is false from the start.
  /// </summary>
  private int QuoteList(vj target, string values) {
    Gx tokenizer = new Gx();
    vj token = new vj();
    tokenizer.R(values, ",'\" ");
    tokenizer.b(true);
    while(tokenizer.w()) {
      token.TI(tokenizer.s());
      target.A("'");
      target.A(token.K());
      target.A("'");
      if(tokenizer.w()) {
        target.TX(',');
      }
    }
    return 0;
  }
  /// <summary>
  /// U.IE() gives the entry count under /Reporting, and one SAb is added per entry. base.J is the
  /// base class member, not the SRC field declared in this class.
  /// </summary>
  private int ParseSummary() {
    int result = 0;
    U.Wk("/Reporting");
    for(int count = U.IE(), index = 0; index < count; index++) {
      SAb item = new SAb();
      vj label = new vj();
      // With card breakdown on, card type A and transaction type Sale give the label "A - Sale";
      // with it off, the label is just "Sale".
      if(s()) {
        label.TI(base.J.P(U, "/Reporting/[%i]/CardType", index));
        label.A(" - ");
      }
      label.A(base.J.P(U, "/Reporting/[%i]/TransactionType", index));
      item.R(label.K());
      item.e(base.J.P(U, "/Reporting/[%i]/AuthAmount", index));
      item.g(j(base.J.P(U, "/Reporting/[%i]/TransactionCount", index)));
      item.q(base.J.P(U, "/Reporting/[%i]/SettleAmount", index));
      item.b(j(base.J.P(U, "/Reporting/[%i]/SettleCount", index)));
      summaryResults.Add(item);
    }
    return result;
  }
  private int ParseTransactions() {
    int result = 0;
    U.Wk("/Reporting");
    for(int count = U.IE(), index = 0; index < count; index++) {
      SAD item = new SAD();
      item.K(base.J.P(U, "/Reporting/[%i]/ApprovalCode", index));
      item.u(base.J.P(U, "/Reporting/[%i]/AuthAmount", index));
      item.g(base.J.P(U, "/Reporting/[%i]/AVSResponse", index));
      item.w(base.J.P(U, "/Reporting/[%i]/BatchNumber", index));
      item.j(base.J.P(U, "/Reporting/[%i]/ExpDate", index));
      item.x(base.J.P(U, "/Reporting/[%i]/CardNumber", index));
      item.i(base.J.P(U, "/Reporting/[%i]/CardType", index));
      item.h(base.J.P(U, "/Reporting/[%i]/CashBackAmount", index));
      item.yh(N(base.J.P(U, "/Reporting/[%i]/CardPresent", index)));
      item.e(base.J.P(U, "/Reporting/[%i]/CustomerID", index));
      item.t(base.J.P(U, "/Reporting/[%i]/CVResponse", index));
      item.yi(base.J.P(U, "/Reporting/[%i]/EntryMode", index));
      item.yn(base.J.P(U, "/Reporting/[%i]/HostRefNum", index));
      item.yy(base.J.P(U, "/Reporting/[%i]/Invoice", index));
      item.yK(base.J.P(U, "/Reporting/[%i]/LastModifiedDate", index));
      item.yu(base.J.P(U, "/Reporting/[%i]/Name", index));
      item.yA(base.J.P(U, "/Reporting/[%i]/OriginalPNRef", index));
      item.yc(base.J.P(U, "/Reporting/[%i]/PNRef", index));
      item.m(base.J.P(U, "/Reporting/[%i]/PostalCode", index));
      item.yB(base.J.P(U, "/Reporting/[%i]/Register", index));
      item.yg(base.J.P(U, "/Reporting/[%i]/ResultCode", index));
      item.yS(base.J.P(U, "/Reporting/[%i]/Result", index));
      item.yL(base.J.P(U, "/Reporting/[%i]/RPNum", index));
      item.yw(N(base.J.P(U, "/Reporting/[%i]/Settled", index)));
      item.P(base.J.P(U, "/Reporting/[%i]/Street", index));
      item.z(base.J.P(U, "/Reporting/[%i]/TipAmount", index));
      // Credit rows take their amount from SettleAmount, while every other payment type reads
      // Amount.
      if(n(searchCriteria.fi(), "Credit") == 0) item.yr(base.J.P(U, "/Reporting/[%i]/SettleAmount", index));
      else item.yr(base.J.P(U, "/Reporting/[%i]/Amount", index));
      item.ye(base.J.P(U, "/Reporting/[%i]/TranID", index));
      item.yf(base.J.P(U, "/Reporting/[%i]/CreateDate", index));
      item.yj(base.J.P(U, "/Reporting/[%i]/TransactionType", index));
      item.yx(base.J.P(U, "/Reporting/[%i]/Username", index));
      item.yv(N(base.J.P(U, "/Reporting/[%i]/Voided", index)));
      transactionResults.Add(item);
    }
    return result;
  }
}
} // namespace landeRia
