/*
 * Exposes the values of an sMI instance through forwarding getters and setters, and renders its
 * contents as text through Ag. P answers two configuration settings, "UseFractionalQuantities" and
 * "Processor", and falls back to the base class for any other name. Each setter returns the int
 * result of the sMI member it calls.
 */
using System.Runtime.CompilerServices;

namespace quadeNex
{
internal sealed class sMN : Te
{
#region    global members
/// <summary>
/// Created with this instance and never replaced, so every getter and setter acts on the same sMI
/// object.
/// </summary>
private sMI details = new sMI();
#endregion

/* Constructor */
public sMN(object component, object parent) : base(parent)
{
}

/* Public Methods */

/* Retrieve values setup in the component's properties and fields */
public Io A()
{
return details.XK();
}

public string k()
{
return details.Da();
}

public string g()
{
return details.DG();
}

public string i()
{
return details.DL();
}

public string E()
{
return details.DD();
}

public string c()
{
return details.DX();
}

public string o()
{
return details.De();
}

public string s()
{
return details.DI();
}

public string y()
{
return details.DY();
}

public string p()
{
return details.DT();
}

public int Q()
{
return details.DS();
}

public int i(string value)
{
return details.o(value);
}

public int E(string value)
{
return details.f(value);
}

public int l(string value)
{
return details.c(value);
}

public int t(string value)
{
return details.R(value);
}

public int A(string value)
{
return details.V(value);
}

public int m(string value)
{
return details.g(value);
}

public int x(string value)
{
return details.p(value);
}

public int c(string value)
{
return details.x(value);
}

public int y(string value)
{
return details.A(value);
}

public int k(int value)
{
return details.H(value);
}

public string U()
{
return details.DW();
}

public string R()
{
return details.DO();
}

public string t()
{
return details.DC();
}

public string m()
{
return details.DP();
}

public string l()
{
return details.Dv();
}

public string AW()
{
return details.Du();
}

public string AA()
{
return details.DZ();
}

public string AD()
{
return details.XM();
}

public int p(string value)
{
return details.yj(value);
}

public int f(string value)
{
return details.yW(value);
}

public int R(string value)
{
return details.yS(value);
}

public int d(string value)
{
return details.yo(value);
}

public int U(string value)
{
return details.yf(value);
}

public int o(string value)
{
return details.yK(value);
}

public int Gi(string value)
{
return details.yc(value);
}

public int GE(string value)
{
return details.yR(value);
}

public string Ak()
{
return details.Xa();
}

public string Aj()
{
return details.XG();
}

public int Gl(string value)
{
return details.yI(value);
}

public int Gt(string value)
{
return details.yd(value);
}

/// <summary>
/// Uses a new buffer, so the returned text holds only what sMI.Lc wrote during this call.
/// </summary>
public string Ag()
{
Nq buffer = new Nq();
details.Lc(buffer);
return buffer.H();
}

public int AX()
{
return details.XL();
}

protected internal override string P(Nb setting)
{
if(setting.s("UseFractionalQuantities"))
{
// When setting.m() is true, the flag is answered as the literal "True" or "False"; otherwise it
// takes setting.i() and an empty string is returned.
if(setting.m())
return (((details.X) ? "True" : "False"));
else
{
details.X = setting.i();
return "";
}
}
if(setting.s("Processor"))
{
// Same pattern for "Processor": the value from Dq is returned as text, or the setting's value is
// passed to yL.
if(setting.m())
return "" + details.Dq();
else
{
details.yL(setting.B());
return "";
}
}
return base.P(setting);
}
}
}
