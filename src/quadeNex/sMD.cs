/*
 * Exposes a Level 2 addendum kept in an sMy instance. The getters and setters forward to the
 * matching sMy members, B clears it through sMy's reset, and w renders it as XML text. P handles
 * the "Processor" setting and passes any other name to the base class.
 */
using System.Runtime.CompilerServices;

namespace quadeNex
{
internal sealed class sMD : Te
{
#region    global members
private sMy aggregate = new sMy();
#endregion

/* Constructor */
public sMD(object component, object parent) : base(parent)
{
}

/* Public Methods */

/* Retrieve values setup in the component's properties and fields */
public string l()
{
return aggregate.V();
}

public string A()
{
return aggregate.U();
}

public string c()
{
return aggregate.J();
}

public string H()
{
return aggregate.l();
}

public string y()
{
return aggregate.A();
}

public int m()
{
return aggregate.n();
}

public bool p()
{
return aggregate.m();
}

public string k()
{
return aggregate.E();
}

public string t()
{
return aggregate.H();
}

/* Configure SDK */ 
public int k(string value)
{
return aggregate.w(value);
}

public int g(string value)
{
return aggregate.R(value);
}

public int V(string value)
{
return aggregate.o(value);
}

public int J(string value)
{
return aggregate.E(value);
}

public int c(string value)
{
return aggregate.d(value);
}

public int o(int value)
{
return aggregate.s(value);
}

public int A(bool value)
{
return aggregate.U(value);
}

public int l(string value)
{
return aggregate.H(value);
}

public int x(string value)
{
return aggregate.y(value);
}

public void B()
{
aggregate.p();
}

/// <summary>
/// A fresh buffer is passed because sMy.p(Nq) clears the buffer before writing the XML.
/// </summary>
public string w()
{
Nq buffer = new Nq();
aggregate.p(buffer);
return buffer.H();
}

protected internal override string P(Nb setting)
{
if(setting.s("Processor"))
{
// When setting.m() is true, the current processor is returned as text; otherwise the setting's
// value is stored, and sMy.c rejects anything but 0 or 1 with error 502.
if(setting.m())
return "" + aggregate.d();
else
{
aggregate.c(setting.B());
return "";
}
}
return base.P(setting);
}
}
}
