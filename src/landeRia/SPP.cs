/*
 * Wraps a single SPW card object: the accessors and setters pass straight through to it, and
 * errors go to the owning SPt when there is one. Xc validates the card and either rethrows or
 * hands the error to TG, depending on exceptionsOnValidate, which TT can read and set by name.
 */
using System;
using System.Security;
using Microsoft.Win32;
using landeRia;
namespace landeRia
{
internal sealed class SPP : WO
{
private SPt component;
private bool exceptionsOnValidate;
private SPW card = new SPW();
public SPP(Object owner, Object context) : base(context)
{
if(owner is SPt)
{
component = (SPt)owner;
}
try {
XU();
}
catch(landeRia.vC) {
}
}
public override void B(int code, string message)
{
if(component != null) component.FireError(code, message);
}
/// <summary>
/// Resets the card and restores the default of throwing on validation errors.
/// </summary>
public void XU()
{
card.K();
exceptionsOnValidate = true;
}

public void Xc()
{
try {
card.eq();
}
catch(landeRia.vC _e)
{
// When exceptions are off, the error goes to TG and Xc returns normally.
if(exceptionsOnValidate)
throw new landeRia.vC((Exception)_e);
else
{
TG(_e);
}
}

}

public int Xk()
{
return card.h();
}
public string XW()
{
return card.s();
}
public bool XQ()
{
return card.a();
}
public bool XA()
{
return card.i();
}
public int XZ()
{
return card.j();
}
public string vJ()
{
return card.e();
}
public int vT()
{
return card.O();
}
public int vG()
{
return card.w();
}
public string vL()
{
return card.u();
}
public void P(string value)
{
card.m(value);
}
public void s(int value)
{
card.b(value);
}
public void C(int value)
{
card.g(value);
}
public void w(string value)
{
card.a(value);
}


protected internal override string TT(vE setting)
{

// NameOnCard can only be read, so a request to set it falls through to base.TT.
if(setting.h("NameOnCard"))
{
if(setting.d())
return card.C();
}
else if(setting.h("ExceptionsOnValidate"))
{
if(setting.d())
return exceptionsOnValidate ? "True" : "False";
exceptionsOnValidate = setting.C();
return "";
}


return base.TT(setting);
}

}

}
