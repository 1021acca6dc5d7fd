/*
 * Builds, checks and reads payment transactions for two card kinds on a shared base class, and
 * runs an XML-framed gateway request. psJ and psI check their settings in ac() and throw on the
 * first rule broken, then defer to the base check. Both pass packet, error and connection
 * callbacks to an owner object when one of the right type was given at construction. psJ's @as
 * splits a response packet into fixed-offset fields and tagged records, and U copies them into a
 * psG-based snapshot. ppU wraps a body in tags, posts it, keeps the raw text and answers lookups
 * under /SGRSP/.
 */
using System;
namespace ibc160Q
{
#pragma warning disable 1591
	internal sealed class psJ : psd
	{
private const int FoodStampBalanceType=7;
private const int FoodStampPurchaseType=8;
private const int FoodStampPinlessType=9;
private const int FoodStampVoucherType=10;
private const int FoodStampManualType=11;
private const int CashBenefitWithdrawalType=12;
private const int BalanceInquiryType=14;
private const int EbtResponseMessageType=3;
private const int DebitResponseRecordType=25;
private const int DebitBadResponseError=519;
private const int BrpClearedForSale=3;
private pHH owner;
private Lt responseCode=new Lt();
private Lt responseDateTime=new Lt();
private Lt providerMessage=new Lt();
private Lt entryMode=new Lt();
private Lt processorTime=new Lt();
private Lt token=new Lt();
private Lt additionalAmount=new Lt();
private Lq amountTypes=new Lq();
private Lq accountTypes=new Lq();
private Lq balanceAmounts=new Lq();
private Lt foodStampLedgerBalance=new Lt();
private Lt foodStampAvailableBalance=new Lt();
private Lt cashLedgerBalance=new Lt();
private Lt cashAvailableBalance=new Lt();
/// <summary>
/// owner is set only when z is a pHH; otherwise every forwarding callback below does nothing. Any
/// bA thrown by the Ly reset is swallowed, so construction still succeeds.
/// </summary>
public psJ(object z,object aa):base(z,aa)
{
if(z is pHH)
{
owner=(pHH)z;
}
try
{
Ly();
}
catch(bA){}
}
/// <summary>
/// Fills a psq with the fields read from J() first, then with this object's own response values.
/// Calls cast to psG pick psG's setters by name, while uncast calls use whatever psq declares under
/// the same names.
/// </summary>
public psq U()
{
pst source=this.J();
psq result=new psq();
result.U(source.af());
((psG)result).l(source.aR());
((psG)result).d(source.aQ());
result.b(source.az());
result.n(source.DB());
((psG)result).C(source.Du());
result.m(source.DL());
result.W(source.DT());
result.K(source.DO());
result.h(source.DV());
result.J(source.Da());
((psG)result).t(source.DD());
result.i(source.DH());
((psG)result).F(source.Dg());
result.o(source.Dw());
result.x(source.Dy());
result.l(e());
result.d(this.K());
result.A(o());
result.t(C());
result.v(G());
result.q(S());
result.P(A());
result.m(v());
result.F(this.W());
result.C(q());
return result;
}
public override void Ly()
{
 base.Ly();
QR(true);
PO(0);
AM("N");
aX();
}
public override int aX()
{
 responseCode.h();
 responseDateTime.h();
 providerMessage.h();
 entryMode.h();
 processorTime.h();
 token.h();
 additionalAmount.h();
 amountTypes.r();
 accountTypes.r();
 balanceAmounts.r();
 accountTypes.b(4);
 amountTypes.b(4);
 balanceAmounts.b(4);
foodStampLedgerBalance.h();
foodStampAvailableBalance.h();
cashLedgerBalance.h();
cashAvailableBalance.h();
return base.aX();
}
public int x(string value)
{
return A(value);
}
public int C(string value)
{
return Z(value);
}
/// <summary>
/// The value is stored only when PH accepts it by returning 1; any other answer throws bA 503 and
/// leaves the type unchanged.
/// </summary>
public int S(int transactionType)
{
if(PH(transactionType)==1)
return PL(transactionType);
else
throw new bA(503,"Invalid value for TransactionType.");
}
public string b()
{
return base.U();
}
public string Y()
{
return d();
}
public int r()
{
return this.rr();
}
public string o()
{
return responseDateTime.U();
}
public string S()
{
return providerMessage.U();
}
public string C()
{
return entryMode.U();
}
public string G()
{
return processorTime.U();
}
public string K()
{
return token.U();
}
public string e()
{
return additionalAmount.U();
}
public string A()
{
return foodStampLedgerBalance.U();
}
public string v()
{
return foodStampAvailableBalance.U();
}
public string W()
{
return cashLedgerBalance.U();
}
public string q()
{
return cashAvailableBalance.U();
}
/// <summary>
/// Rules run in order, and the first one broken throws bA 593. For example, rr()==9 with an empty
/// base.u fails at the MerchantFCSId rule, because 9 lies in the inclusive range 8 to 11. Voucher
/// type 10 is the only type allowed without D and base.f.
/// </summary>
protected internal override int ac()
{
bool valid=!(this.rr()==FoodStampVoucherType);
if(!valid)
{
valid=!(byr.W()==0);
if(!valid)
throw new bA(593,"You must set the VoucherNumber for this transaction type.");
valid=!(byq.W()==0);
if(!valid)
throw new bA(593,"You must set the VoucherCode for this transaction type.");
}
valid=this.rr()<FoodStampPurchaseType||this.rr()>FoodStampManualType;
if(!valid)
{
valid=!(base.u.W()==0);
if(!valid)
throw new bA(593,"You must set the MerchantFCSId for Food Stamp transactions.");
}
valid=D.W()!=0&&base.f.W()!=0;
if(!valid)
{
valid=this.rr()==FoodStampVoucherType;
if(!valid)
throw new bA(593,"The CardKSN and CardPIN are required for this transaction type.");
}
// A cash-back amount above zero is rejected only for types 8 to 12 and 14. Other types fall
// through the switch and keep going.
valid=base.T.W()<=0;
if(!valid)
{
switch(this.rr())
{
case FoodStampPurchaseType:
case FoodStampPinlessType:
case FoodStampVoucherType:
case FoodStampManualType:
throw new bA(593,"Food Stamp transactions may not receive cash back.");
case CashBenefitWithdrawalType:
throw new bA(593,"Cash Benefit Withdrawals may not specify a Cash Back amount. The amount to withdrawal must be specified in TransactionType.");
case BalanceInquiryType:
throw new bA(593,"Balance inquiries cannot receive cash back.");
}
}
valid=!(this.rr()==FoodStampVoucherType);
if(!valid)
{
// For a voucher, entry values 0, 1 and 6 of base.B are refused. Any other value passes.
switch(base.B.b())
{
case 0:
case 1:
case 6:
throw new bA(593,"Food Stamp Voucher transactions must be manually keyed.");
}
}
return base.ac();
}
public int l()
{
return this.rO();
}
/// <summary>
/// Each of these callbacks does nothing when owner is null. V and H run the base handler before
/// firing the event.
/// </summary>
public override void ay(byte[] z)
{
if(owner!=null)
owner.FireDataPacketIn(z);
}
public override void aB(byte[] z)
{
if(owner!=null)
owner.FireDataPacketOut(z);
}
public override void O(int z,string aa)
{
if(owner!=null)
owner.FireError(z,aa);
}
public override void V(int z,string aa)
{
base.V(z,aa);
if(owner!=null)
owner.FireConnected(z,aa);
}
public override void H(int z,string aa)
{
base.H(z,aa);
if(owner!=null)
owner.FireDisconnected(z,aa);
}
/// <summary>
/// The packet is split on the two separator bytes and its first two fields are skipped. When rW()
/// is not the EBT response type, the next field must be a type 25 record. If it is not, error 519
/// is raised through O and the method returns with nothing more parsed.
/// </summary>
public override int @as(mq packet)
{
 base.@as(packet);
mq record=new mq();
mm parser=new mm();
byte[] delimiters;
Lt amount;
int index;
byte[] separators=new byte[2];
separators[0]=28;
separators[1]=29;
delimiters=separators;
parser.b(packet.F(),delimiters);
parser.U(false);
parser.W();
parser.W();
bool flag=this.rW()==EbtResponseMessageType;
if(!flag)
{
record.K(parser.W());
flag=record.d()==DebitResponseRecordType;
if(!flag)
{
O(DebitBadResponseError,"Missing Debit response data.");
return 0;
}
// The offsets 0, 6, 14, 20 and 21 with widths 6, 8, 6, 1 and 4 place each field right where the
// one before it ends, so they cover the first 25 characters.
p(responseCode,record.Gl(0),6);
p(responseDateTime,record.Gl(6),8);
p(providerMessage,record.Gl(14),6);
p(entryMode,record.Gl(20),1);
p(processorTime,record.Gl(21),4);
}
// Each remaining field is matched by its first three characters. A "200" record gives the token,
// and the field after it gives the additional amount. A "013" record sets the token only when the
// value at offset 3 is not 3.
while(parser.m())
{
 record.K(parser.W());
flag=!record.Z("200");
if(!flag)
{
token.m(record.Gl(3));
additionalAmount.m(parser.W());
}
else
{
flag=!record.Z("013");
if(!flag)
{
flag=record.Gv(3)==BrpClearedForSale;
if(!flag)
{
token.m(record.Gl(3));
}
}
else
{
// A "022" record starts a block of four entries. Each entry reads an amount-type field, skips one
// field, reads a sign field and reads a value field. The account type of entry 0 comes from the
// record itself, and each later one is the field read at the end of the previous entry.
flag=!record.Z("022");
if(!flag)
{
amount=new Lt();
accountTypes.l(0,record.Gl(3));
for(index=0;index<4;index++)
{
amount.h();
amountTypes.l(index,parser.W());
parser.W();
// W() consumes the sign field before indexing it, so an empty field only raises an exception that
// is ignored. The field is still used up and the amount stays unsigned.
try{
flag=!(parser.W()[0] == 'D');
if(!flag)
amount.m("-");
}
catch(System.Exception){}
 amount.Q(parser.W());
 balanceAmounts.l(index,amount.U());
// Example: account "96", amount type "02", sign "D" and value "1250" give "-1250". That string
// goes into balanceAmounts[index] and foodStampAvailableBalance. Account "98" fills the cash
// balances the same way, and amount type "10" also overwrites additionalAmount.
flag=!(J(accountTypes.r(index),"96")==0);
if(!flag)
{
flag=!(J(amountTypes.r(index),"01")==0);
if(!flag)
{
foodStampLedgerBalance.m(amount.U());
}
else
{
flag=!(J(amountTypes.r(index),"02")==0);
if(!flag)
{
foodStampAvailableBalance.m(amount.U());
}
}
}
else
{
flag=!(J(accountTypes.r(index),"98")==0);
if(!flag)
{
flag=!(J(amountTypes.r(index),"01")==0);
if(!flag)
{
cashLedgerBalance.m(amount.U());
}
else
{
flag=!(J(amountTypes.r(index),"02")==0);
if(!flag)
{
cashAvailableBalance.m(amount.U());
}
}
}
}
flag=!(J(amountTypes.r(index),"10")==0);
if(!flag)
{
additionalAmount.m(amount.U());
}
flag=index>=3;
if(!flag)
{
 accountTypes.l(index+1,parser.W());
}
}
// For the balance type, or for an EBT response, the token is replaced with the first balance
// amount in the block.
flag=this.rr()!=FoodStampBalanceType&&!(this.rW()==EbtResponseMessageType);
if(!flag)
{
token.m(balanceAmounts.r(0));
}
}
}
}
}
return 0;
}
	}
	/// <summary>
	/// MemberwiseClone is a shallow copy, so a clone shares its Lt objects with the original. A
	/// setter called on either one changes both.
	/// </summary>
	internal class psG:System.ICloneable
	{
private int numberValue;
public object Clone()
{
return MemberwiseClone();
}
private Lt value1=new Lt();
private Lt value2=new Lt();
private Lt value3=new Lt();
private Lt value4=new Lt();
private Lt value5=new Lt();
private Lt value6=new Lt();
private Lt value7=new Lt();
private Lt value8=new Lt();
private Lt value9=new Lt();
private Lt value10=new Lt();
private Lt value11=new Lt();
private Lt value12=new Lt();
private Lt value13=new Lt();
private Lt value14=new Lt();
private Lt value15=new Lt();
private Lt value16=new Lt();
public psG()
{
DM();
}
public string af()
{
return value1.U();
}
public string aR()
{
return value2.U();
}
public string aQ()
{
return value3.U();
}
public string az()
{
return value4.U();
}
public string Du()
{
return value5.U();
}
public int DL()
{
return numberValue;
}
public string DT()
{
return value6.U();
}
public string DO()
{
return value7.U();
}
public string DV()
{
return value8.U();
}
public string Da()
{
return value9.U();
}
public string DD()
{
return value10.U();
}
public string DH()
{
return value11.U();
}
public string Dg()
{
return value12.U();
}
public string Dw()
{
return value13.U();
}
public string Dy()
{
return value14.U();
}
public string DB()
{
return value15.U();
}
protected internal int U(string value)
{
return value1.m(value);
}
protected internal int l(string value)
{
return value2.m(value);
}
protected internal int d(string value)
{
return value3.m(value);
}
protected internal int b(string value)
{
return value4.m(value);
}
protected internal int C(string value)
{
return value5.m(value);
}
protected internal int m(int value)
{
numberValue=value;
return 0;
}
protected internal int W(string value)
{
return value6.m(value);
}
protected internal int K(string value)
{
return value7.m(value);
}
protected internal int h(string value)
{
return value8.m(value);
}
protected internal int J(string value)
{
return value9.m(value);
}
protected internal int t(string value)
{
return value10.m(value);
}
protected internal int i(string value)
{
return value11.m(value);
}
protected internal int F(string value)
{
return value12.m(value);
}
protected internal int o(string value)
{
return value13.m(value);
}
protected internal int x(string value)
{
return value14.m(value);
}
protected internal int n(string value)
{
return value15.m(value);
}
protected internal int EU(string value)
{
return value16.m(value);
}
/// <summary>
/// Clears all sixteen strings and zeroes numberValue. The constructor calls it, so a new instance
/// starts with every getter empty.
/// </summary>
public int DM()
{
 value1.h();
 value2.h();
 value3.h();
 value4.h();
 value5.h();
 value6.h();
 value7.h();
 value8.h();
 value9.h();
 value10.h();
 value11.h();
 value12.h();
 value13.h();
 value14.h();
 value15.h();
 value16.h();
 numberValue=0;
return 0;
}
	}
	internal sealed class psI : psd
	{
private const int SaleType=5;
private const int CreditType=6;
private const int PreAuthType=7;
private const int HotelIndustry=5;
private const int AutoRentalIndustry=6;
private const int HotelDebitAllowed=1;
private pHc owner;
public psI(object z,object aa):base(z,aa)
{
if(z is pHc)
{
owner=(pHc)z;
}
try
{
Ly();
}
catch(bA){}
}
/// <summary>
/// After the base handles the value, AM is set to "N" when the value is 1 and to "Y" for any other
/// value.
/// </summary>
protected internal override int ag(int value)
{
 base.ag(value);
if(value==1)
AM("N");
else
AM("Y");
return 0;
}
public override void Ly()
{
 base.Ly();
QR(true);
PO(0);
B.v(1);
AM("Y");
}
public int r()
{
PL(SaleType);
return this.rO();
}
public int t()
{
PL(CreditType);
return this.rO();
}
/// <summary>
/// Af("0") is set before the type and before rO() runs.
/// </summary>
public int e()
{
Af("0");
PL(PreAuthType);
return this.rO();
}
/// <summary>
/// Example: Oe()==5 with Ox()==0 throws the Hotel message, while Oe()==5 with Ox()==1 moves on to
/// the next rule. Auto Rental is refused no matter what Ox() returns. OriginalPurchaseDate must be
/// set for Credit and must be empty for any other type.
/// </summary>
protected internal override int ac()
{
bool valid=this.rr()!=CreditType||!(base.H.P(""));
if(!valid)
throw new bA(593,"The OriginalPurchaseDate property is required for Credit transactions.");
valid=base.H.W()<=0||this.rr()==CreditType;
if(!valid)
throw new bA(593,"OriginalPurchaseDate is only valid for Credit transactions.");
valid=Oe()!=HotelIndustry||Ox()==HotelDebitAllowed;
if(!valid)
throw new bA(593,"Debit cards are not supported for the Hotel IndustryType.");
valid=!(Oe()==AutoRentalIndustry);
if(!valid)
throw new bA(593,"Debit cards are not supported for the Auto Rental IndustryType.");
valid=!(k.W()==0);
if(!valid)
throw new bA(593,"SharingGroup is a required property.");
return base.ac();
}
public override void ay(byte[] z)
{
if(owner!=null)
owner.FireDataPacketIn(z);
}
public override void aB(byte[] z)
{
if(owner!=null)
owner.FireDataPacketOut(z);
}
public override void O(int z,string aa)
{
if(owner!=null)
owner.FireError(z,aa);
}
public override void V(int z,string aa)
{
base.V(z,aa);
if(owner!=null)
owner.FireConnected(z,aa);
}
public override void H(int z,string aa)
{
base.H(z,aa);
if(owner!=null)
owner.FireDisconnected(z,aa);
}
/// <summary>
/// When A() is true the property is read, and when it is false the property is written. EMVData
/// writes pass property.x(), while RentalDuration and PrestigiousIndicator pass property.R().
/// Writes to ResponseEMVData and any name not matched here go to base.R.
/// </summary>
protected internal override string R(bY property)
{
bool flag=!property.o("EMVData");
if(!flag)
{
flag=!property.A();
if(!flag)
return JS();
else
{
Az(property.x());
return "";
}
}
else
{
flag=!property.o("ResponseEMVData");
if(!flag)
{
flag=!property.A();
if(!flag)
return WP();
}
else
{
flag=!property.o("RentalDuration");
if(!flag)
{
flag=!property.A();
if(!flag)
return ""+W();
x(property.R());
return "";
}
flag=!property.o("PrestigiousIndicator");
if(!flag)
{
flag=!property.A();
if(!flag)
return ""+A();
Y(property.R());
return "";
}
}
return base.R(property);
}
}
	}
	internal class psO:bU
	{
/// <summary>
/// Hides the base r and forwards the text to the pcc instance y.
/// </summary>
new public int r(string text)
{
return y.NR(text);
}
public pcc y=new pcc();
public psO():base(new object()){}
	}
	internal class ppU:qL
	{
private Lt firstValue=new Lt();
private Lt secondValue=new Lt();
private Lt merchantId=new Lt();
private Lt thirdValue=new Lt();
private Lt routingId=new Lt();
private GH responseParser=new GH(null,new object());
private Lt serverUrl=new Lt();
internal pcc L=new pcc();
private Lt rawRequest=new Lt();
private Lt rawResponse=new Lt();
private Lt language=new Lt();
public ppU(object aa,object ab):base(aa,ab){}

public string J()
{
return firstValue.U();
}
public string m()
{
return secondValue.U();
}
public string e()
{
return thirdValue.U();
}
public string t()
{
return merchantId.U();
}
public string S()
{
return routingId.U();
}
public string x()
{
return rawRequest.U();
}
public string K()
{
return rawResponse.U();
}
public string G()
{
return language.U();
}
public int U(string value)
{
return firstValue.m(value);
}
public int h(string value)
{
return secondValue.m(value);
}
public int W(string value)
{
return thirdValue.m(value);
}
public int r(string value)
{
return merchantId.m(value);
}
public int d(string value)
{
// An empty value clears the routing id. Any other value must be exactly six characters long, so
// "12345" throws bA 501.
bool flag=!(((bU)this).Y(value)==0);
if(!flag)
return routingId.m("");
else
{
flag=((bU)this).Y(value)==6;
if(!flag)
throw new bA(501,"Routing Id must be exactly six characters in length.");
return routingId.m(value);
}
}
protected internal int Y(string value)
{
return rawRequest.m(value);
}
protected internal int e(string value)
{
return rawResponse.m(value);
}
protected internal int J(string value)
{
return language.m(value);
}
/// <summary>
/// Resets the base, then clears the request fields and raw text and sets the default server address
/// and nB value.
/// </summary>
public override void Ly()
{
 base.Ly();
base.e();
firstValue.h();
thirdValue.h();
merchantId.h();
routingId.h();
serverUrl.m("https://ssl2.vitalps.net/scripts/gateway.dll?transact");
nB("x-Visa-II/x-auth");
rawRequest.h();
rawResponse.h();
language.h();
}
protected internal override string R(bY property)
{
bool flag=!property.o("ServerURL");
if(!flag)
{
flag=!property.A();
if(!flag)
return serverUrl.U();
else
{
serverUrl.m(property.x());
return "";
}
}
else
{
// RawRequest and RawResponse return their stored text on both read and write, so a write never
// changes them.
flag=!property.o("RawRequest");
if(!flag)
{
return x();
}
else
{
flag=!property.o("RawResponse");
if(!flag)
{
return K();
}
else
{
flag=!property.o("Language");
if(!flag)
{
flag=!property.A();
if(!flag)
return G();
else
{
J(property.x());
return "";
}
}
else
return base.R(property);
}
}
}
}
/// <summary>
/// Hook called by A once the response is parsed. It does nothing here, and a subclass overrides it
/// to read fields through q and K.
/// </summary>
protected internal virtual int af()
{
return 0;
}
/// <summary>
/// Needs MerchantId and RoutingId, and throws bA 593 when either is empty. The request is a control
/// byte, the "H4." prefix, the routing id, then the body inside SGREQ tags and a closing control
/// byte. After the post, the request and response text are stored and the response is loaded into
/// responseParser before af runs. Returns 0; failures come out as exceptions.
/// </summary>
protected internal int A(Lt body)
{
int result=0;
mq request=new mq();
responseParser.NR();
bool flag=!(merchantId.W()==0);
if(!flag)
throw new bA(593,"You must specify a MerchantId.");
flag=!(routingId.W()==0);
if(!flag)
throw new bA(593, "You must specify a RoutingId.");
DD(0L);
request.b(2);
request.i('H');
request.i('4');
request.i('.');
request.G(S());
request.G("<SGREQ>");
request.G(body.U());
request.G("</SGREQ>");
request.b(3);
L.x(request);
nk(request.q());
base.VH(serverUrl.U());
this.Y(request.F());
e(F());
responseParser.b(true);
responseParser.r(F());
af();
return result;
}
protected internal string F()
{
return bH.VA(qM());
}
/// <summary>
/// Builds "/SGRSP/" plus the name, for example "/SGRSP/X". It returns "" when the parser has no
/// such path; otherwise it moves to that path with dc and returns Np().
/// </summary>
protected internal string q(string name)
{
Lt path=new Lt();
path.m("/SGRSP/");
path.Q(name);
if(!responseParser.dd(path.U()))
return "";
else
{
responseParser.dc(path.U());
return responseParser.Np();
}
}
protected internal bool K(string name)
{
Lt path=new Lt();
path.m("/SGRSP/");
path.Q(name);
if(responseParser.dd(path.U()))
return true;
else
return false;
}
/// <summary>
/// t returns 0 on a match, so "10" maps to 1, "13" to 2, "19" to 3, and any other reason to 0.
/// </summary>
protected internal int v(string reason)
{
int result=0;
bool flag=!(t(reason,"10")==0);
if(!flag)
{
result=1;
}
else
{
flag=!(t(reason,"13")==0);
if(!flag)
{
result=2;
}
else
{
flag=!(t(reason,"19")==0);
if(!flag)
{
result=3;
}
}
}
return result;
}
	}
}
