/*
 * Holds three strings, set together by the three-argument constructor and returned unchanged by l,
 * A and c.
 */
using System;
namespace quadeNex
{
internal sealed class sAf : ICloneable
{
internal string B;
internal string I;
internal string G;
public sAf()
 {
}
public sAf(string first,string second,string third)
 {
B = first;
this.I = second;
this.G = third;
}

public object Clone()
 {
return MemberwiseClone();
}
public string l()
 {
return this.B;
}
public string A()
 {
return this.I;
}
public string c()
 {
return this.G;
}
}
}
