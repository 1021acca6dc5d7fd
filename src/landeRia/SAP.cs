/*
 * Holds six vj-backed values and one bool flag, each with a getter and a setter; the setters
 * forward to TI and discard its result, and the constructor runs d to reset all seven.
 */
using System;
namespace landeRia {
internal sealed class SAP : System.ICloneable {
  private bool flag = false;
  public Object Clone() {
    return MemberwiseClone();
  }
  /// <summary>
  /// The getter and setter pairs do not follow declaration order: j/BU use field1, i/Bc field2,
  /// g/BA field3, m/BW field4, a/BZ field5 and C/Bk field6.
  /// </summary>
  private vj field1 = new vj();
  private vj field2 = new vj();
  private vj field3 = new vj();
  private vj field4 = new vj();
  private vj field5 = new vj();
  private vj field6 = new vj();
  public SAP() {
    d();
  }
  public void d() {
    field1.A();
    field2.A();
    field4.A();
    field5.A();
    field3.A();
    field6.A();
    flag = false;
  }
  public string j() {
    return field1.K();
  }
  public void BU(string value) {
    field1.TI(value);
  }
  public string i() {
    return field2.K();
  }
  public void Bc(string value) {
    field2.TI(value);
  }
  public string C() {
    return field6.K();
  }
  public void Bk(string value) {
    field6.TI(value);
  }
  public string m() {
    return field4.K();
  }
  public void BW(string value) {
    field4.TI(value);
  }
  public bool b() {
    return flag;
  }
  public void BQ(bool value) {
    flag = value;
  }
  public string g() {
    return field3.K();
  }
  public void BA(string value) {
    field3.TI(value);
  }
  public string a() {
    return field5.K();
  }
  public void BZ(string value) {
    field5.TI(value);
  }
}
} // namespace landeRia
