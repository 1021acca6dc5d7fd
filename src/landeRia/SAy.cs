/*
 * Holds an int id and four strings. The id is parsed first and any exception is swallowed, so for
 * id "x" dbk stays 0 and all four strings stay null.
 */
using System;
namespace landeRia {
internal sealed class SAy : System.ICloneable {
	internal string J = null;
	internal string T = null;
	internal string G = null;
	internal string L = null;
	internal int dbk = 0;
	public SAy() {}
	public SAy(string id, string value1, string value2, string value3, string value4) {
	  try {
      dbk = int.Parse(id);
      J = value1;
      T = value2;
      G = value3;
      L = value4;
    } catch(Exception) {}
  }
	public Object Clone() {
		return MemberwiseClone();
	}
	public int h() {
		return dbk;
	}
  public string N() {
    return J;
  }
  public string x() {
    return T;
  }
  public string i() {
    return G;
  }
  public string d() {
    return L;
  }
}
} // namespace landeRia
