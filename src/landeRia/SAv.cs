/*
 * Holds two strings and an int parsed from text. Exceptions are swallowed, so for number "abc" T
 * is set while L stays 0 and A stays null.
 */
using System;
namespace landeRia {
internal sealed class SAv : System.ICloneable {
	internal string T = null;
	internal string A = null;
	internal int L = 0;
	public SAv() {}
	public SAv(string value1, string number, string value2) {
	  try {
      T = value1;
      L = int.Parse(number);
      A = value2;
    } catch(Exception) {}
  }
	public Object Clone() {
		return MemberwiseClone();
	}
  public string d() {
    return T;
  }
	public int Y() {
		return L;
	}
  public string P() {
    return A;
  }
}
} // namespace landeRia
