/*
 * Holds the search filters for a reporting request: vj-backed string fields plus two exclusion
 * flags. Each field has a getter that returns its K() value and a setter that forwards to TI. The
 * constructor runs fT, so a new instance starts with every field reset and the payment type set to
 * "Credit". SAR reads these getters each time it builds a transaction or summary request, so
 * changes made through an instance apply to the next request that uses it. Only the payment type
 * setter checks its input.
 */
using System;
namespace landeRia {
internal sealed class SAO : System.ICloneable {
  /// <summary>
  /// SAR sends the inverse of this flag: when it is true, IncludeVoidedTransactions goes out as
  /// "FALSE".
  /// </summary>
  private bool excludeVoided = false;
  /// <summary>
  /// This flag is also inverted into IncludeNonSettledTransactions: false, the default, sends
  /// "TRUE".
  /// </summary>
  private bool excludeNonSettled = false;
  private vj approvalCode = new vj();
  private vj cardNumber = new vj();
  private vj cardType = new vj();
  private vj beginDate = new vj();
  private vj customerId = new vj();
  private vj endDate = new vj();
  private vj extraCriterion1 = new vj();
  private vj extraCriterion2 = new vj();
  private vj extraCriterion3 = new vj();
  private vj extraCriterion4 = new vj();
  private vj invoiceNumber = new vj();
  private vj cardholderName = new vj();
  private vj paymentType = new vj();
  private vj register = new vj();
  private vj resultCode = new vj();
  private vj extraCriterion5 = new vj();
  private vj extraCriterion6 = new vj();
  private vj extraCriterion7 = new vj();
  private vj transactionType = new vj();
  private vj user = new vj();
  private vj pnRef = new vj();
  public SAO() {
    fT();
  }
  public string C() {
    return beginDate.K();
  }
  public string i() {
    return endDate.K();
  }
  public string g() {
    return approvalCode.K();
  }
  public string Y() {
    return register.K();
  }
  public string V() {
    return cardholderName.K();
  }
  public string N() {
    return cardNumber.K();
  }
  public string j() {
    return cardType.K();
  }
  public string l() {
    return user.K();
  }
  public string q() {
    return extraCriterion6.K();
  }
  public string h() {
    return extraCriterion5.K();
  }
  public bool a() {
    return excludeVoided;
  }
  public bool w() {
    return excludeNonSettled;
  }
  public string m() {
    return customerId.K();
  }
  public string s() {
    return extraCriterion1.K();
  }
  public string fB() {
    return extraCriterion2.K();
  }
  public string ff() {
    return extraCriterion3.K();
  }
  public string fp() {
    return extraCriterion4.K();
  }
  public string fC() {
    return invoiceNumber.K();
  }
  public string fi() {
    return paymentType.K();
  }
  public string fE() {
    return resultCode.K();
  }
  public string fg() {
    return extraCriterion7.K();
  }
  public string fY() {
    return transactionType.K();
  }
  public string fX() {
    return pnRef.K();
  }
  /// <summary>
  /// Each string setter passes on whatever TI returns for its field, while the two bool setters
  /// always return 0.
  /// </summary>
  public int b(string value) {
    return beginDate.TI(value);
  }
  public int R(string value) {
    return endDate.TI(value);
  }
  public int O(string value) {
    return approvalCode.TI(value);
  }
  public int P(string value) {
    return register.TI(value);
  }
  public int j(string value) {
    return cardholderName.TI(value);
  }
  public int t(string value) {
    return cardNumber.TI(value);
  }
  public int h(string value) {
    return cardType.TI(value);
  }
  public int C(string value) {
    return user.TI(value);
  }
  public int i(string value) {
    return extraCriterion6.TI(value);
  }
  public int F(string value) {
    return extraCriterion5.TI(value);
  }
  public int x(bool value) {
    excludeVoided = value;
    return 0;
  }
  public int m(bool value) {
    excludeNonSettled = value;
    return 0;
  }
  public int z(string value) {
    return customerId.TI(value);
  }
  public int SQ(string value) {
    return extraCriterion1.TI(value);
  }
  public int SS(string value) {
    return extraCriterion2.TI(value);
  }
  public int SA(string value) {
    return extraCriterion3.TI(value);
  }
  public int SD(string value) {
    return extraCriterion4.TI(value);
  }
  public int SL(string value) {
    return invoiceNumber.TI(value);
  }
  /// <summary>
  /// The value is stored before it is checked. For input "Cash" the field briefly holds "Cash", is
  /// then set to "Credit", and a vC with code 593 is thrown. The criteria end up on Credit even if
  /// they held "Debit" before, and the caller gets the exception instead of a return value.
  /// </summary>
  public int Sb(string value) {
    paymentType.TI(value);
    if (!paymentType.Ty("Credit") && !paymentType.Ty("Debit") && !paymentType.Ty("EBT") ) {
      paymentType.TI("Credit");
      throw new vC(593, "Invalid PaymentType value specified. Applicable values are Credit, Debit, and EBT.");
    }
    return 0;
  }
  public int SR(string value) {
    return resultCode.TI(value);
  }
  public int SO(string value) {
    return extraCriterion7.TI(value);
  }
  public int SP(string value) {
    return transactionType.TI(value);
  }
  public int Sy(string value) {
    return pnRef.TI(value);
  }
  /// <summary>
  /// Resets every filter, including pnRef.
  /// </summary>
  public int fT() {
    beginDate.A();
    endDate.A();
    approvalCode.A();
    register.A();
    cardholderName.A();
    cardNumber.A();
    cardType.A();
    user.A();
    extraCriterion6.A();
    extraCriterion5.A();
    excludeVoided = false;
    excludeNonSettled = false;
    customerId.A();
    extraCriterion1.A();
    extraCriterion2.A();
    extraCriterion3.A();
    extraCriterion4.A();
    invoiceNumber.A();
    // Unlike the other fields, the payment type is set to "Credit" rather than cleared, which
    // matches the endpoint SAR falls back to.
    paymentType.TI("Credit");
    resultCode.A();
    extraCriterion7.A();
    transactionType.A();
    pnRef.A();
    return 0;
  }
  /// <summary>
  /// MemberwiseClone makes a shallow copy of every field, and neither fT nor any per-field cloning
  /// runs for the copy.
  /// </summary>
  public Object Clone() {
    return MemberwiseClone();
  }
}
} // namespace landeRia
