/*
 * Builds, validates and parses healthcare authorization messages on top of sAl, and forwards data,
 * error and connection events to an owning ses when one is present. Lv derives codes from the
 * stored amounts and flags, runs the c() checks and then calls the base. LZ appends the healthcare
 * groups to the outgoing buffer cft. LW reads returned amounts, which Lu clears beforehand and n
 * copies into an sMX.
 */
using System;
using System.Runtime.CompilerServices;

namespace quadeNex
{
internal sealed class sMe : sAl
{
#region    global members 
/// <summary>
/// Null when the component is not a ses; every event forward checks for that.
/// </summary>
private ses owner;
private Nq clinicAmount = new Nq();
private Nq dentalAmount = new Nq();
private Nq prescriptionAmount = new Nq();
private Nq visionAmount = new Nq();
private Nq totalMedicalAmount = new Nq();
private Nq responseHealthcareAmount = new Nq();
private bool includeGroup26;
private int substantiated;
private bool qualifyTransaction;
private Nq extraDataValue = new Nq();
private rM posEntryBuffer = new rM();
#endregion 

/* Constructor */
public sMe(object component, object parent) : base(component, parent)
{
if(component is ses)
{
owner = (ses)component;
}
try {
// Applies the defaults at construction; an Nl raised during the reset is swallowed, so
// construction still succeeds.
Fj();}
catch(Nl){}
}

/* Public Methods */
public sMX n()
{
// Copies each base response value into a new sMX and adds the healthcare amount from the latest
// parsed response through B().
sss source = base.R();
sMX result = new sMX();
result.w(source.n());
result.R(source.w());
result.o(source.p());
((ssA)result).E(source.V());
result.m(source.bb());
result.d(source.c());
result.U(source.l());
result.s(source.k());
result.k(source.DK());
result.g(source.Da());
result.H(source.x());
result.y(source.s());
result.i(source.DG());
result.c(source.E());
result.E(source.DL());
result.p(source.U());
((ssA)result).k(source.d());
result.V(source.A());
result.t(source.z());
result.J(source.bn());
result.A(B());
return result;
}

public override void Lb(byte[] data)
{
if(owner != null) owner.FireDataPacketIn(data);
}

public override void LN(byte[] data)
{
if(owner != null) owner.FireDataPacketOut(data);
}

public override void a(int code, string  description)
{
if(owner != null) owner.FireError(code, description);
}

public override void L(int code, string  description)
{
base.L(code, description);
if(owner != null) owner.FireConnected(code, description);
}

public override void e(int code, string  description)
{
base.e(code, description);
if(owner != null) owner.FireDisconnected(code, description);
}

public int c(int value)
{
int industryType = value;
// Only industry type 1 is accepted and passed on to B; any other value raises Nl 502.
switch (industryType)
{
case 1 :
return B(value);
}
throw new Nl(502,"Invalid IndustryType.");
}

#region    emulation configuration 

/* Resets the component to its default state. */
public override void Fj()
{
base.Fj();
base.A("Q");
c(1);
this.qr("Y");
qW(1);
tD(true);
this.qJ("@");
this.qD("");
qt("");
this.qq("");
qg("");
qP("");
Rb.u();
this.qC("");
W.z();
s("");
z("");
this.qV("0");
d(0);
c(1);
U(true);
}

public override int Lv()
{
// qW code: qualified gives 1, or 3 with cfn; unqualified gives 0, or 2 with cfn. When h is set, it
// becomes 6, or 7 with cfn, unless card type 3 is found, which throws. Example: qualified, cfn
// false, h true gives 1, then 6.
if(qualifyTransaction)
{
qW(cfn ? 3 : 1);
}
else
{
qW(cfn ? 2 : 0);
}
if(h)
{
if(this.C.g(W) != 3)
{
qW(cfn ? 7 : 6);
}
else
{
throw new Nl(593, "Purchase Return Authorizations are NOT supported by Amex.");
}
}
// Qualified with W.A() true: qJ gets "M" when II() or IG() is non-empty, and "@" again when h is
// set. Qualified with W.A() false: "@" only when IR() is empty. Unqualified: "N".
if(qualifyTransaction)
{
if(this.W.A())
{
if(((NK)this).s(this.II()) > 0 || ((NK)this).s(this.IG()) > 0)
this.qJ("M");
if(h)
this.qJ("@");
}
else
{
if(((NK)this).s(this.IR()) == 0)
{
this.qJ("@");
}
}
}
else
{
this.qJ("N");
}
if(cgg == 0)
{
this.qD("1");
}
if(xC() == 0 && h && ((NK)this).s(this.RB()) == 0 && (this.C.g(this.W) == 2 || this.C.g(this.W) == 8))
{
Pa("F");
}
// Both flags are cleared here, so each must be set again before the next Lv call; validation in
// c() follows and throws before the base Lv runs.
cfn = false;
h = false;
tD(this.w());
this.c();
return base.Lv();
}

public override string LP()
{
ssX builder = new ssX();
// The base request, vB() when non-empty, the letter M and the substantiated value go through an
// ssX builder; the result is read from chs.
string request = base.LP();
builder.YC(request);
if(((NK)this).s(this.vB()) > 0)
{
builder.NB(this.vB());
builder.NX(this.vB());
builder.QE(this.vB());
}
builder.QX("M");
builder.Qp(this.y());
builder.YI(this.chs);
return this.chs.H();
}

/* Retrieve values setup in the component's properties and fields */
public string J()
{
return clinicAmount.H();
}

public string l()
{
return dentalAmount.H();
}

public string A()
{
return prescriptionAmount.H();
}

public string R()
{
return visionAmount.H();
}

public string E()
{
return totalMedicalAmount.H();
}

public bool m()
{
return includeGroup26;
}

public string B()
{
return responseHealthcareAmount.H();
}

public int y()
{
return substantiated;
}

public bool w()
{
return qualifyTransaction;
}

public string H()
{
return this.extraDataValue.H();
}

/* Configure SDK */ 
public int E(string value)
{
return u(clinicAmount, value, 12, 2);
}

public int V(string value)
{
return u(dentalAmount, value, 12, 2);
}

public int A(string value)
{
return u(prescriptionAmount, value, 12, 2);
}

public int d(string value)
{
return u(visionAmount, value, 12, 2);
}

public int g(string value)
{
return u(totalMedicalAmount, value, 12, 2);
}

public int f(bool value)
{
includeGroup26 = value;
return 0;
}

public int n(int value)
{
// Values outside 0 to 2 raise Nl 503 and leave the old value in place.
if(!((value >= 0 && value <= 2))) throw new Nl(503,"Invalid value for Substantiated. Must be 0, 1, or 2.");
substantiated = value;
return 0;
}

public int U(bool value)
{
qualifyTransaction = value;
return 0;
}

public int B(string value)
{
return u(this.extraDataValue, value, 10, 1);
}

public override int Lu()
{
// Cleared before each response is parsed, so an amount from an earlier response is not returned
// for this one.
responseHealthcareAmount.u();
return base.Lu();
}

#endregion 

#region    private emulation methods 

private int c()
{
int cardType;
this.xB();
cardType = this.C.g(this.W);
switch (base.w.Yg(0))
{
case 'N' :
case 'P' :
case 'R' :
case 'Y' :
break;
case 'I' :
if(!(cfv.m() != 0 && cfy.m() != 0 && cfz.m() != 0 && cfw.m() != 0 && cfx.m() != 0))
throw new Nl(593, "You must set the IncrementalTransId, ApprovalCode, RetrievalNumber, TransactionDate and TransactionTime configuration settings with the data of the authorization you wish to increment.");
break;
default:
throw new Nl(593, "Invalid ACI.");
}
if(((NK)this).s(this.W.g()) == 0 && ((NK)this).s(this.W.p()) == 0)
throw new Nl(593, "You must specify track data or a card number to authorize a transaction.");
if(this.cgd.v() == 0)
throw new Nl(593, "You must send a non-zero TransactionAmount.");
// Merchant name, city and state are all-or-none; when all are given, none may begin with a space.
if(((NK)this).s(((sAr)this).k()) > 0 && ((NK)this).s(((sAr)this).o()) > 0 && ((NK)this).s(this.f()) > 0)
{
if(((sAr)this).k()[0] == ' ')
throw new Nl(593, "Merchant.Name cannot start with a space.");
if(((sAr)this).o()[0] == ' ')
throw new Nl(593, "Merchant.City cannot start with a space.");
if(this.f()[0] == ' ')
throw new Nl(593, "Merchant.State cannot start with a space.");
}
else
{
if(!(((NK)this).s(((sAr)this).k()) == 0 && ((NK)this).s(((sAr)this).o()) == 0 && ((NK)this).s(this.f()) == 0))
throw new Nl(593, "Merchant Name, City, and State must ALL be specified, or ALL be empty.");
}
if(this.xi() == 0)
throw new Nl(593, "The TransactionNumber cannot be 0.");
// When IF() is 6 or 7 the total may be empty; LZ also skips the 022 amount entries for those two
// values.
if(this.totalMedicalAmount.m() == 0 && this.IF() != 6 && this.IF() != 7)
throw new Nl(593, "You must set the TotalMedicalAmount for HealthCare transactions.");
if(visionAmount.m() > 0 && prescriptionAmount.m() > 0 && clinicAmount.m() > 0 && dentalAmount.m() > 0)
throw new Nl(593, "You may set up to three additional amounts Currently all four (Prescription, Vision, Dental, and Clinic) amounts are specified.");
if(this.totalMedicalAmount.v() > this.cgd.v())
throw new Nl(593, "The TotalMedicalAmount cannot exceed the TransactionAmount.");
if(prescriptionAmount.v() + clinicAmount.v() + dentalAmount.v() + visionAmount.v() > totalMedicalAmount.v())
throw new Nl(593, "The sum of all additional healthcare amounts cannot exceed the TotalMedicalAmount.");
// For card types 1 and 7, the POSEnvironmentIndicator is required when It() is true and base.E()
// is non-empty.
if(this.It() && ((NK)this).s(base.E()) > 0)
{
if(cardType == 1 || cardType == 7)
{
if(((NK)this).s(this.Ix()) == 0)
{
throw new Nl(593, "For Healthcare Visa MIT transactions you must specify the POSEnvironmentIndicator.");
}
}
}
return 0;
}

public override int LZ()
{
int cardType = ga(this.W);
// IF() selects the code passed to gt: 6 gives CR, 7 gives CS, 0 gives 56, 2 gives 66, 3 gives 64,
// and any other value gives 54.
switch (this.IF())
{
case 6 :
this.gt("CR");
break;
case 7 :
this.gt("CS");
break;
case 0 :
this.gt("56");
break;
case 2 :
this.gt("66");
break;
case 3 :
this.gt("64");
break;
default:
this.gt("54");
break;
}
// Fields are separated by byte 28 and groups by byte 29, the ASCII file and group separators; byte
// 3, end of text, closes the message.
this.cft.f((byte)28);
this.C.h(this.cft, this.II(), 19, '\0', 0);
if(!(((NK)this).s(this.II()) == 0 || ((NK)this).s(this.IG()) == 0))
this.cft.o(' ');
this.C.h(this.cft, this.IG(), 9, '\0', 0);
this.cft.f((byte)28);
this.cft.f((byte)28);
this.C.H(this.cft, this.Iv());
this.cft.f((byte)28);
this.cft.f((byte)28);
if(cardType == 1 || cardType == 7)
{
this.cft.y(" M00");
}
this.cft.f((byte)28);
if(this.xx() == 4)
{
if(!(((NK)this).s(((sAr)this).k()) <= 0 && ((NK)this).s(((sAr)this).t()) <= 0 && ((NK)this).s(this.f()) <= 0))
{
this.C.u(this.cft, ((sAr)this).k(), 25);
this.C.u(this.cft, ((sAr)this).t(), 13);
this.C.u(this.cft, this.f(), 2);
}
}
else
{
if(!(((NK)this).s(((sAr)this).k()) <= 0 && ((NK)this).s(((sAr)this).o()) <= 0 && ((NK)this).s(this.f()) <= 0))
{
this.C.u(this.cft, ((sAr)this).k(), 25);
this.C.u(this.cft, ((sAr)this).o(), 13);
this.C.u(this.cft, this.f(), 2);
}
}
this.C.Q(this.cft, (byte)28);
if(base.w.J("I") && cfv.m() > 0 && cfw.m() > 0 && cfx.m() > 0 && cfy.m() > 0 && cfz.m() > 0)
{
this.C.o(this.cft, cfv, 15, ' ', 1);
this.C.Q(this.cft, (byte)28);
this.C.B(this.cft, cfy, 6);
this.C.B(this.cft, cfw, 6);
this.C.B(this.cft, cfx, 6);
this.C.B(this.cft, cfz, 12);
}
else
{
if(this.It() && ((NK)this).s(base.E()) > 0 && (cardType == 1 || cardType == 7))
{
this.C.o(this.cft, cfu, 15, ' ', 1);
this.C.Q(this.cft, (byte)28);
}
else
{
this.C.Q(this.cft, (byte)28);
}
}
this.C.Q(this.cft, (byte)28);
if(this.W.A())
{
// POS data is skipped when xx() is 4, w returns 0 for IR() against N, and w returns 0 for IW()
// against 2 or 3. It is also skipped for card types 1 and 7 on a qualified transaction with uY()
// empty.
bool skipPosData = !(this.xx() != 4 || w(this.IR(), "N") != 0 || (w(this.IW(), "2") != 0 && w(this.IW(), "3") != 0)) || ((cardType == 1 || cardType == 7) && qualifyTransaction && ((NK)this).s(this.uY()) <= 0);
if(!skipPosData)
{
Nq posEntry = new Nq();
// posEntry takes three spaces when xC() is 0 and uY() is set, otherwise W.o(); it is then held to
// 3 or 4 characters through Yl.
if(this.xC() == 0 && ((NK)this).s(this.uY()) > 0)
posEntry.i("   ");
else
posEntry.i(this.W.o());
if(posEntry.m() == 0)
posEntry.W("   ");
if(posEntry.m() > 4)
posEntry.Yl(4);
if(posEntry.m() < 3)
posEntry.Yl(3);
this.C.H(this.cft, "007");
// Group 007 starts with GR() in 2 characters when set, else the code from W.f() plus a 1 or 0
// digit; in both branches a 3-character posEntry is preceded by a space.
if(((NK)this).s(this.GR()) > 0)
{
this.C.u(this.cft, this.GR(), 2);
if(posEntry.m() == 3)
{
this.cft.o(' ');
}
}
else
{
this.posEntryBuffer.R();
this.posEntryBuffer.l(sef.HT(this.W.f()));
this.C.H(this.cft, this.posEntryBuffer.V());
if(w(this.posEntryBuffer.V(), "1") == 0)
{
this.C.m(this.cft, '1');
}
else
{
this.C.m(this.cft, '0');
}
if(posEntry.m() == 3)
{
this.C.m(this.cft, ' ');
}
}
this.C.f(this.cft, posEntry);
this.cft.f((byte)29);
}
}
if(this.O.m() > 0 && !((this.cgg == 4 || this.cgg == 5) && this.xC() == 0))
{
this.cft.y("014");
this.C.u(this.cft, this.IW(), 1);
this.cft.f((byte)29);
}
this.cft.y("022");
if(!(this.IF() == 6 || this.IF() == 7))
{
this.N(this.cft, "00", "4S", this.E());
this.N(this.cft, "00", "4U", this.A());
this.N(this.cft, "00", "4V", this.R());
this.N(this.cft, "00", "4W", this.J());
this.N(this.cft, "00", "4X", this.l());
// amountCount starts at 1 for the total and adds one per non-empty additional amount; each slot
// below 4 gets one y(5, 28) padding call. Example: total plus prescription only gives 2, so two
// padding calls.
int amountCount;
amountCount = 1;
if(((NK)this).s(this.A()) > 0)
amountCount += 1;
if(((NK)this).s(this.R()) > 0)
amountCount += 1;
if(((NK)this).s(this.J()) > 0)
amountCount += 1;
if(((NK)this).s(this.l()) > 0)
amountCount += 1;
int index;
for (index = amountCount; index < 4; index++)
{
this.cft.y(5, (byte)28);
}
}
this.cft.f((byte)29);
if(this.m() && (cardType == 1 || cardType == 2))
{
this.cft.y("026");
this.cft.o('A');
this.cft.f((byte)28);
this.cft.f((byte)29);
}
if(((NK)this).s(this.Gx()) > 0 || ((NK)this).s(this.Gs()) > 0)
{
this.vn();
this.cft.y("027");
this.C.u(this.cft, this.Gm(), 12);
this.cft.f((byte)29);
}
if(cardType == 1)
{
this.cft.y("034");
this.cft.f((byte)29);
}
if(cardType == 2)
{
this.cft.y("037");
this.cft.s(this.y());
this.cft.f((byte)29);
}
this.gg(this.cft);
if(((NK)this).s(this.xU()) > 0)
{
this.cft.f((byte)29);
this.cft.y("049");
this.C.H(this.cft, this.xU());
this.C.Q(this.cft, (byte)28);
}
if(this.xC() == 0 && (cardType == 1 || cardType == 7) && ((NK)this).s(this.Ij()) > 0)
{
this.cft.f((byte)29);
this.cft.y("056");
this.C.H(this.cft, this.Ij());
}
if(this.xC() == 0 && (cardType == 2 || cardType == 8) && ((NK)this).s(this.Rm()) > 0)
{
this.cft.f((byte)29);
this.cft.y("064");
this.C.H(this.cft, this.Rm());
}
if(this.xC() == 0 && cardType == 2 && ((NK)this).s(this.RB()) > 0)
{
this.cft.f((byte)29);
this.cft.y("067");
this.C.H(this.cft, this.RB());
}
if(this.xC() == 0 && ((NK)this).s(this.Rx()) > 0)
{
this.cft.f((byte)29);
this.cft.y("075");
this.C.H(this.cft, this.Rx());
this.C.Q(this.cft, (byte)28);
}
if(this.xC() == 0 && (cardType == 1 || cardType == 7) && ((NK)this).s(this.Ix()) > 0)
{
this.C.Q(this.cft, (byte)29);
this.cft.y("071");
this.C.H(this.cft, this.Ix());
}
if(this.xC() == 0 && cardType == 2)
{
this.C.Q(this.cft, (byte)29);
this.cft.y("074");
}
this.C.Q(this.cft, (byte)3);
return this.C.E(this.cft);
}

public override int LW(rM response)
{
base.LW(response);
rM field = new rM();
rJ parser = new rJ();
byte[] separators = new byte[2] {28, 29};
parser.d(response.V(), separators);
parser.c(false);
parser.x();
parser.x();
while (parser.i())
{
field.l(parser.x());
if(field.V("022"))
{
Nq amount = new Nq();
Nq amountType = new Nq();
// Group 022 is read as four entries of type, a skipped token, a sign token and the amount. A sign
// starting with D adds a minus, and an empty sign token is ignored through the caught exception.
// Type 10 goes to cO; types 01 and 02 go to the returned healthcare amount, so the last such entry
// wins.
for (int index = 0; index < 4; index++)
{
amount.u();
amountType.i(parser.x());
parser.x();
try {
if(parser.x()[0] == 'D')
amount.i("-");
}
catch(Exception){}
amount.W(parser.x());
if(amountType.J("10"))
{
this.cO.i(amount.H());
}
else
{
if(amountType.J("01") || amountType.J("02"))
{
this.responseHealthcareAmount.i(amount.H());
}
}
}
}
}
return 0;
}

#endregion 
}
}
