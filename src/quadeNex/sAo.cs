/*
 * Wraps one Nq, set through i or the string constructor and read back through H.
 */
using System;
namespace quadeNex
{
internal sealed class sAo : ICloneable
{
private Nq value = new Nq();
public sAo()
 {
}
public sAo(string text)
 {
i(text);
}

public object Clone()
 {
return MemberwiseClone();
}
public string H()
 {
return value.H();
}
public void i(string text)
 {
value.i(text);
}
}
}
