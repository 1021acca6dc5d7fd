/*
 * Runs one kind of transaction, set up in Fj with LD 4, y 0 and PM 1, and adds two follow-ups on
 * an earlier approval code. J accepts only the values 1, 7 and 2 from seo.n, and V rejects 3, 10
 * and 8. They set cbu to 23 or 24, which switches the code from Lq and the body from LT and drops
 * one optional field in LS. Errors and raw packets go to the owning sVy, and cbv holds the sAG
 * hotel data.
 */
namespace quadeNex
{
internal sealed class sAT : zU
{
private sVy owner;
/// <summary>
/// An Nl thrown by Fj during construction is swallowed, so the object is still created with
/// whatever Fj had set before the throw.
/// </summary>
public sAT(object component,object context): base(component,context)
 {
try
{
Fj();
}
catch (Nl)
{
}
// owner stays null for any other component type, and the three overrides below then do nothing.
if(component is sVy)
 {
owner = (sVy)component;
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
public sAG A()
 {
return cbv; 
}
public void A(sAG hotel)
 {
cbv = hotel; 
}
public override void Fj()
 {
base.Fj();
LD((int)4);
this.y((int)0);
PM((int)1);
}
/// <summary>
/// Repeats the Fj settings so each follow-up starts from them, and refuses an empty approval code
/// with 593. When cbf.A() is false and cbf.g() is non-empty, that value is run through base.J and
/// the results are copied back into cbf, together with E(4).
/// </summary>
private int PrepareOriginalTransaction(string approvalCode)
 {
LD((int)4);
this.y((int)0);
PM((int)1);
if(((NK)this).s(approvalCode) == 0)
  throw new Nl((int)593,"You must pass the approval code from the original transaction to be incremented or reversed.");
Qy(approvalCode);
if(!cbf.A() && !(((NK)this).s(cbf.g()) <= 0))
 {
base.J.l(cbf.g());
base.J.z();
cbf.J(base.J.i());
cbf.w(base.J.V());
cbf.k(base.J.A());
cbf.E((int)4);
}
return(int)0;
}

public int J(string approvalCode)
 {
PrepareOriginalTransaction(approvalCode);
switch(seo.n(cbf.p()))
 {
case(int)1:
case(int)7:
case(int)2:

break;
default:

throw new Nl((int)593,"You may only increment ChaseNet, Mastercard, and Visa transactions.");
 
}
// 23 makes Lq return "08", makes LT write the short body and leaves the RN field out of LS.
cbu = 23; 
return base.Lh();
}
public int V(string approvalCode)
 {
PrepareOriginalTransaction(approvalCode);
switch(seo.n(cbf.p()))
 {
case(int)3:
case(int)10:
case(int)8:

throw new Nl((int)593,"You may only reverse ChaseNet, Discover/JCB/Diners, Mastercard, and Visa transactions.");
default:

break;
 
}
// 24 makes Lq return "09", makes LT write the short body and leaves the P8 field out of LS.
cbu = 24; 
return base.Lh();
}

public override int LT(seK packet)
 {
// Both follow-ups write a byte 28 separator, hz() at length 6 and two more separators, in place of
// the base body.
if(cbu == 23 ||cbu == 24)
 {
packet.f((byte)28);
packet.l(hz(),(int)6);
packet.f((byte)28);
packet.f((byte)28);
return(int)0;
}
else
return base.LT(packet);
}
public override string Lq()
 {
if(cbu == 23)
 
return "08";
if(cbu == 24)
 
return "09";
return base.Lq();
}

/// <summary>
/// Copies each value read by the Y accessors, and the text of jj, jW, jS and jo, into a new zb.
/// </summary>
public zb U()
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
/// <summary>
/// Appends optional fields in a fixed order, each written as a two-letter tag, its data and a byte
/// 28 separator; the card type from cda.g(cbf) picks the tags. When cbf.A() is false, one bare
/// separator replaces the whole first group.
/// </summary>
public override int LS(seK packet)
 {
oE();
int cardType = cda.g(cbf);
if(cbf.A())
 {
int valueLength = ((NK)this).s(cbf.o());
if(valueLength > (int)0 ||cbf.f() == (int)9 ||cbf.f() == (int)2 )
 {
((rM)packet).y("CV");
((rM)packet).y("PI");
// Adding 48 turns the digit in cbf.f() into its ASCII character, so 9 is written as '9'.
packet.f((byte)(cbf.f() + (int)48));
if(valueLength > (int)0 &&cbf.f() == (int)1 )
 {
((rM)packet).y("VF");
// Only when f() is 1 and the value is non-empty does VF follow, carrying the value's length and
// then the value.
packet.s(valueLength);
((rM)packet).y(cbf.o());
}
packet.f((byte)28);
}
if(this.yz.m() > (int)0 )
 {
((rM)packet).y("EI");
((rM)packet).y(mj());
packet.f((byte)28);
}
if(mf() == (int)0 ||mf() == (int)1 )
 {
if(e.m() > (int)0 ||((NK)this).s(ht()) > (int)0 )
 {
if(cardType == (int)2)
 {
((rM)packet).y("SC");
((rM)packet).y(hf());
packet.C(e.H(),(int)32,' ');
packet.C(ht(),(int)28,' ');
((rM)packet).y(hP());
((rM)packet).y(hR());
packet.f((byte)28);
}
else
 {
// A copy of e passes through g and f before being written under VA, DV or AD. Type 2 instead
// writes e raw at width 32 and ht() at width 28.
Nq formatted = new Nq();
formatted.YS(e);
formatted.g();
formatted.f();
if(cardType == (int)1 )
 {
((rM)packet).y("VA");
((rM)packet).y(formatted.H());
packet.f((byte)28);
}
else
 if(cardType == (int)4 ||cardType == (int)5 ||cardType == (int)6 ||cardType == (int)9 )
 {
((rM)packet).y("DV");
((rM)packet).y(formatted.H());
packet.f((byte)28);
}
else
 if(cardType == (int)3 )
 {
((rM)packet).y("AD");
((rM)packet).y(formatted.H());
((rM)packet).y(mI());
packet.f((byte)28);
}
}
}
if(base.A.m() > (int)0 &&cardType == (int)1 )
 {
Nq formattedA = new Nq();
formattedA.YS(base.A);
formattedA.g();
formattedA.f();
((rM)packet).y("VF");
((rM)packet).y(formattedA.H());
packet.f((byte)28);
}
}
}
else
 {
packet.f((byte)28);
}
if(cbu != (int)24)
 {
((rM)packet).y("P8");
packet.o(ccq ?'1':'0');
packet.o(ccr ?'1':'0');
packet.f((byte)28);
}
if(yd.m() > (int)0 )
 {
((rM)packet).y("CD");
((rM)packet).y(yd.H());
packet.f((byte)28);
}
if(cbu != (int)23)
 {
if(((NK)this).s(mh()) > (int)0 )
 {
((rM)packet).y("RN");
packet.C(mh(),(int)12,' ');
packet.f((byte)28);
}
}
if(((NK)this).s(mq()) > (int)0 )
 {
// CF is sent by itself only for types 2 or 8, or when mz() is empty; for types 1 and 7, mq()
// otherwise travels inside MT.
if(cardType == (int)2 ||cardType == (int)8 ||((NK)this).s(mz()) <= (int)0 )
 {
((rM)packet).y("CF");
((rM)packet).y(mq());
packet.f((byte)28);
}
}
if(((NK)this).s(mz()) > (int)0 ||((NK)this).s(hk()) > (int)0 ||((NK)this).s(hm()) > (int)0 ||ccn )
 {
// Types 1 and 7 send MT when any of mz, hk, hm or ccn is present, filling missing parts with zeros
// or blanks. Types 4, 5, 6 and 9 send it only when mz() is non-empty.
if(cardType == (int)1 ||cardType == (int)7 )
 {
((rM)packet).y("MT");
((rM)packet).y(((NK)this).s(mz()) > (int)0 ? mz() : "000000000000000");
((rM)packet).y(((NK)this).s(hk()) > (int)0 ? hk() : "0000");
((rM)packet).y(((NK)this).s(mq()) > (int)0 ? mq() : " ");
((rM)packet).y("000000000000");
((rM)packet).y(" ");
((rM)packet).y(((NK)this).s(hm()) > (int)0 ? hm() : " ");
((rM)packet).y(" ");
((rM)packet).y(ccn ? "Y" : " ");
packet.f((byte)28);
}
else
 if((cardType == (int)4 ||cardType == (int)5 ||cardType == (int)6 ||cardType == (int)9 ) &&((NK)this).s(mz()) > (int)0 )
 {
((rM)packet).y("MT");
((rM)packet).y(mz());
((rM)packet).y("0000");
((rM)packet).y(" ");
((rM)packet).y("000000000000");
((rM)packet).y(" ");
((rM)packet).y(((NK)this).s(hm()) > (int)0 ? hm() : " ");
((rM)packet).y(" ");
((rM)packet).y(" ");
packet.f((byte)28);
}
}
// XS is called last, after every optional field.
XS(packet);
return(int)0;
}

/// <summary>
/// An amount is required unless mf() is 4, and mY() must be non-zero; both checks run before the
/// base checks.
/// </summary>
public override int Lr()
 {
if(((NK)this).s(mS()) == (int)0 &&mf() != (int)4 )
  throw new Nl((int)593,"You must set the TransactionAmount before attempting this transaction.");
if(mY() == (int)0)
  throw new Nl((int)593,"When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");
return base.Lr();
}
}
}
