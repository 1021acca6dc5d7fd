/*
 * A variant that accepts only LD values 0 and 3 and starts at 0. It holds an sAC in cbg through U
 * and A, copies response values into a zb in A(), and passes errors and raw packets to the owning
 * sVI. Its Lr adds settlement-mode checks before the base checks.
 */
using System;
namespace quadeNex
{
internal sealed class sAq : zU
{
private sVI owner;
public sAq(object component,object context): base(component,context)
 {
try
{
Fj();
}
catch (Nl)
{
}
if(component is sVI)
 {
owner = (sVI)component;
}
}

public override void a(int code,string message)
 {
if(owner != null)
  owner.FireError(code,message);
}
public override void LG(byte[]packet)
 {
if(owner != null)
  owner.FireDataPacketIn(packet);
}
public override void LL(byte[]packet)
 {
if(owner != null)
  owner.FireDataPacketOut(packet);
}
public override void Fj()
 {
base.Fj();
LD((int)0);
}
/// <summary>
/// Other values throw 593 without calling the base.
/// </summary>
public override int LD(int industryType)
 {
if(industryType == (int)0 ||industryType == (int)3 )
 {
return base.LD(industryType);
}
else
 {
throw new Nl((int)593,"IndustryType not supported by the PTechRetail component.");
}
}

public zb A()
 {
zb info = new zb();
info.s(YY());
info.uk(Yc());
info.p(Yt());
info.g(Yo());
info.k(Yq());
info.uW(YR());
info.n(Yl());
info.J(Yd());
info.Q(YP());
info.us(Yf());
info.uu(YI());
info.l(YV());
info.d(YN());
info.B(YS());
info.c(YE());
info.ud(Yu());
info.uI(Ya());
info.ua(jj.H());
info.ue(jW.H());
info.ul(jS.H());
info.uX(jo.H());
return info;
}
public sAC U()
 {
return cbg;
}
public void A(sAC data)
 {
cbg = data;
}
public override int Lr()
 {
if(((NK)this).s(mS()) == (int)0 &&mf() != (int)4 )
  throw new Nl((int)593,"You must set the TransactionAmount before attempting this transaction.");
// When ml() is 1, mf() values 2 and 4 are refused, mY() must be non-zero and E() must be 0.
if(ml() == (int)1 )
 {
if(mf() == (int)2 ||mf() == (int)4 )
 {
throw new Nl((int)593,"Void and Capture transactions are not supported in this SettlementMode.");
}
if(mY() == (int)0)
  throw new Nl((int)593,"When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");
if(E() != (int)0)
  throw new Nl((int)593,"Duplicate Checking must be disabled (do not send indicator) when using the Terminal Capture SettlementMode.");
}
else
 if((this.c() == (int)3 ||this.c() == (int)4 ) &&!this.LW())
 {
// Reached when ml() is not 1, c() is 3 or 4 and LW() is false; the call passes only if ccj is set
// and Lu is non-empty.
if(!(ccj && ((NK)this).s(Lu.H()) > (int)0 ))
 {
throw new Nl((int)593,"The Hotel and Restaurant IndustryTypes require SettlementMode be set to Terminal Capture for credit card transactions.");
}
}
return base.Lr();
}
}
}
