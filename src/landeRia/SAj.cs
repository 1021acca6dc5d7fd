/*
 * Holds a copy of the six response strings that SAW.SL sets through the protected internal
 * setters. Y, P, s, m, C and w return fields 1, 2, 3, 4, 5 and 6 in that order, while b() returns
 * XD().
 */
using System;
namespace landeRia {
internal sealed class SAj : SAn {
  private string responseField2 = null;
  private string responseField3 = null;
  private string responseField5 = null;
  private string responseField6 = null;
  private string responseField4 = null;
  private string responseField1 = null;
  public SAj() {}
	public override Object Clone() {
		return MemberwiseClone();
	}
  public string P() {
    return responseField2;
  }
  public string s() {
    return responseField3;
  }
  public string C() {
    return responseField5;
  }
  public string w() {
    return responseField6;
  }
  public string m() {
    return responseField4;
  }
  public string Y() {
    return responseField1;
  }
  public string b() {
    return XD();
  }
  protected internal void b(string value) {
    responseField2 = value;
  }
  protected internal void R(string value) {
    responseField3 = value;
  }
  protected internal void O(string value) {
    responseField5 = value;
  }
  protected internal void P(string value) {
    responseField6 = value;
  }
  protected internal void j(string value) {
    responseField4 = value;
  }
  protected internal void t(string value) {
    responseField1 = value;
  }
}
} // namespace landeRia
