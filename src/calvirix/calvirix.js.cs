namespace calvirix {
internal sealed class Wys :ra {
private int saleCode;
private int chargeDescriptor;
private int duration;
private bool preferredCustomer;
private BitPad arrivalDate = new BitPad();
private BitPad departureDate = new BitPad();
private BitPad extraChargeAmount = new BitPad();
private BitPad extraChargesCode = new BitPad();
private Wbn formatter = new Wbn();
public Wys() {
n();
}
public int n() {
arrivalDate.N();
departureDate.N();
extraChargeAmount.k("0.00");
this.extraChargesCode.k("000000");
Wys first = this;
Wys second = this;
int value;
duration=value=1;
second.chargeDescriptor = value;
first.saleCode = value;
preferredCustomer = false;
return 0;
}
public int B(int value) {
// Accepts only 0 through 7; any other value throws error 511 and leaves the stored code unchanged.
if (value < 0 || !(value < 8))
throw new ru(511, "Invalid value for Hotel SaleCode.");
saleCode = value;
return 0;
}
public int F(int value) {
// Uses the same 0 through 7 range as the sale code.
if (value < 0 || !(value < 8))
throw new ru(511, "Invalid value for Hotel SaleCode.");
chargeDescriptor = value;
return 0;
}
public int M(int value) {
if (value < 1 || value > 99)
throw new ru(511, "The valid hotel duration range is between 1 and 99 days.");
duration = value;
return 0;
}
public int o(string value) {
return formatter.F(extraChargeAmount, value, 8, 4);
}
public int x(string value) {
return formatter.F(this.extraChargesCode,value,6,2);
}
public int p(string value) {
return formatter.F(arrivalDate, value, 6, 2);
}
public int g(string value) {
return formatter.F(departureDate, value, 6, 2);
}
public int L(bool value) {
preferredCustomer = value;
return 0;
}
public int F() {
return saleCode;
}
public int E() {
return chargeDescriptor;
}
public string u() {
return extraChargeAmount.o();
}
public string L() {
return this.extraChargesCode.o();
}
public string C() {
return arrivalDate.o();
}
public string h() {
return departureDate.o();
}
public bool s() {
return preferredCustomer;
}
public int i() {
return duration;
}
public int R(BitPad output) {
int result = 0;
output.p("<HotelInfo>");
WbK.h(output, "SaleCode", this.F());
WbK.h(output, "ChargeDescriptor",this.E());
WbK.q(output, "ExtraChargeAmount", this.u());
WbK.q(output, "ExtraChargesCode", this.L());
WbK.q(output, "ArrivalDate",this.C());
WbK.q(output, "DepartureDate",this.h());
WbK.q(output, "PreferredCustomer",this.s() ? "Y" : "N");
WbK.h(output, "Duration",this.i());
output.p("</HotelInfo>");
return result;
}
public int d(string xml) {
int result = 0;
// Resets all fields first, so an empty string leaves the defaults set by n() (codes and duration
// 1, amount "0.00", charges code "000000").
this.n();
if (xml.Length == 0)
return 0;
else {
Cu parser = new Cu(this, new object());
WEJ reader = new WEJ();
parser.vD(true);
parser.vW(xml);
B(reader.J(parser, "/HotelInfo/SaleCode"));
this.F(reader.J(parser,"/HotelInfo/ChargeDescriptor"));
o(reader.L(parser, "/HotelInfo/ExtraChargeAmount"));
x(reader.L(parser, "/HotelInfo/ExtraChargesCode"));
p(reader.L(parser, "/HotelInfo/ArrivalDate"));
g(reader.L(parser, "/HotelInfo/DepartureDate"));
M(reader.J(parser, "/HotelInfo/Duration"));
this.L(reader.i(parser, "/HotelInfo/PreferredCustomer"));
return result;
}
}
}
internal sealed class Wyi :System.ICloneable {
public object Clone() {
return BitPad.OwnFields(this, MemberwiseClone());
}
private BitPad purchaseId = new BitPad();
private BitPad salesTax = new BitPad();
private BitPad shipToZip = new BitPad();
public Wbn F = new Wbn();
public Wyi() {
}
public Wyi(string purchase, string tax, string zip) {
this.purchaseId.k(purchase);
salesTax.k(tax);
shipToZip.k(zip);
}
public int h(string value) {
return this.F.m(this.purchaseId, value, 17);
}
public int R(string value) {
return this.F.m(salesTax, value, 9);
}
public int d(string value) {
return this.F.m(shipToZip, value, 9);
}
public string g() {
return this.purchaseId.o();
}
public string T() {
return salesTax.o();
}
public string Y() {
return shipToZip.o();
}
public bool J() {
// True when any one of purchase id, sales tax or ship-to zip has content; with all three empty,
// both the XML and the fixed-width output are skipped.
if(!(this.purchaseId.J() <= 0 && salesTax.J() <= 0) || shipToZip.J() > 0)
return true;
else
return false;
}
public int k(BitPad output) {
int result = 0;
if(!this.J())
return 0;
else {
output.p("<Level2Data>");
WbK.q(output, "PurchaseId", g());
WbK.q(output, "SalesTax", T());
WbK.q(output, "ShipToZip", Y());
output.p("</Level2Data>");
return result;
}
}
public int J(string xml) {
int result = 0;
A();
if (xml.Length == 0)
return 0;
else {
Cu parser = new Cu(this, new object());
WEJ reader = new WEJ();
parser.vD(true);
parser.vW(xml);
this.h(reader.L(parser, "/Level2Data/PurchaseId"));
R(reader.L(parser, "/Level2Data/SalesTax"));
d(reader.L(parser, "/Level2Data/ShipToZip"));
return result;
}
}
public int A() {
this.purchaseId.N();
salesTax.N();
shipToZip.N();
return 0;
}
public int w(Message record) {
int result = 0;
if (!this.J())
return 0;
else {
BitPad tax = new BitPad();
tax.k(T());
record.F(g(), 17,  ' ');
// Tax indicator: '2' for "EXEMPT", '0' for empty, "0" or "0.00", otherwise '1'. For '2' and '0'
// the amount written is forced to "0.00".
if (tax.x("EXEMPT")) {
record.w('2');
tax.k("0.00");
} else if (!(!tax.x("") && !tax.x("0")) || tax.x("0.00")) {
record.w('0');
tax.k("0.00");
} else {
record.w('1');
}
record.x("        ");
record.F(Y(), 9, ' ');
// The tax amount is left-padded with '0' to 9 characters, while id and zip are padded with spaces.
record.m(tax.o(), 9, '0');
return result;
}
}
}
internal sealed class WyD :WnF {
private WaD owner;
private int batchNumber;
private Wbm details = new Wbm();
internal BitPad dob = new BitPad();
internal StringList o = new StringList();
internal StringList y = new StringList();
public WyD(object component, object parent):base(component,parent) {
// Errors from resetting during construction are ignored so the object can still be built.
try {
z();
} catch (ru) {}
if (component is WaD) {
owner = (WaD)component;
}
dry = true;
}
public override void f(int code, string description) {
if(owner != null)
owner.FireError(code,description);
}
public override void Sy(byte[] data) {
if (owner != null)
owner.FireDataPacketIn(data);
}
public override void SG(byte[] data) {
if (owner!=null)
owner.FireDataPacketOut(data);
}
public override void X(string name, string value, string field3, string field4, string field5, bool flag) {
o.J(name);
y.J(value);
}
public Wbm V() {
return this.details;
}
private int DetailCount() {
return this.details.Count;
}
private string DetailAt(int index) {
try {
return ((WnW)this.details[index]).u();
} catch(System.Exception) {
return "";
}
}
public int T(int number) {
if (number<1||number>999)
throw new ru(511, "BatchNumber must be between 1 and 999, inclusive.");
batchNumber = number;
return 0;
}
public int F() {
return batchNumber;
}
/// <summary>
/// Sums the detail amounts into a signed cent total; details whose code is 6 are subtracted.
/// Example: 10.25 and 3.00 (code 6) give 725 cents, written as "7.25".
/// </summary>
public string E() {
dob.N();
BitPad amount = new BitPad();
long totalCents = 0L;
Wyt detail = new Wyt();
int cents ;
for (int index=0; index<DetailCount(); index ++) {
detail.kt(this.DetailAt(index));
amount.k(detail.LL());
int itemCents = amount.C()*100;
amount.qm(amount.qp('.')+1);
itemCents += amount.C();
if (detail.Lp() == 6)
totalCents -= itemCents;
else
totalCents += itemCents;
}
// Integer division drops the sign when the whole part is zero, so -45 cents would print as "0.45";
// "-0" keeps it and yields "-0.45".
if (totalCents < 0L && totalCents/100L == 0L)
dob.k("-0");
else
dob.r(totalCents/100L);
dob.m('.');
cents = (int)(totalCents % 100L);
// The sign is already in the whole part, so the cent digits are written without it and padded to
// two digits.
if (cents < 0)
cents *= -1;
if (cents < 10)
dob.m('0');
dob.w(cents);
return dob.o();
}
public override void z() {
base.z();
batchNumber = 1;
if (dob != null)
dob.N();
if (this.details != null)
this.details.Clear();
}
public override int Se() {
if(q(base.V()) == 0)
throw new ru(593, "You must set a MerchantNumber.");
if (q(WR()) == 0)
throw new ru(593, "You must set a TerminalNumber.");
if (q(this.WX()) == 0)
throw new ru(593, "You must set a UserId.");
if (q(((WyZ)this).g()) == 0)
throw new ru(593, "You must set a Password.");
return 0;
}
public int A() {
return SendBatch(6);
}
private int SendBatch(int transactionCode) {
StringList records = new StringList();
// Setup and the credential check in Se() run before anything is built, so a missing merchant
// number, terminal number, user id or password throws 593 with nothing sent.
SI();
bN(transactionCode);
Se();
string total = this.E();
this.AddHeaderRecord(records, total, transactionCode);
// Two header records are built from the same total: one with the requested transaction code and
// one with code 7.
this.AddHeaderRecord(records, total, 7);
this.AddDetailRecords(records);
this.AddTrailerRecord(records);
this.qJ("1.1");
this.Fh(true);
// Only the first record is sent with first set to true; h() uses this to treat a duplicate-batch
// reply as an error only on that request.
q(records.o(0),records.g(0),true);
for(int index = 1;index < records.j();index ++) {
q(records.o(index),records.g(index),false);
}
return Qo();
}
public int q(string request, int length, bool first) {
this.n(false, first);
Message packet;
// The stored header names and values in o and y are added to every request.
if(o.j() > 0) {
for(int index = 0;index < o.j();index ++) {
this.E(o.o(index),y.o(index));
}
}
p(request,length);
packet = new Message();
packet.V(request);
if(dqa)
this.Fr(packet); else
R(packet.F(),packet.i());
lock(bga) {
try {
this.DK(Wk());
} catch(ru ex) {
// When a reply text exists, it and the response headers are appended to the error message.
if(QR().Length > 0) {
throw new ru(ex.u(), ex.F() + " - " + QR() + "\n\nResponse Headers:\n" + this.Wt());
}
throw new ru((System.Exception) ex);
}
finally {
// The reply is recorded in the finally block, so it is kept even when the exchange throws.
dpq.V(QR());
if(dqa)
A(dpq.F(),dpq.i()); else
this.E(dpq.F(),dpq.i());
}
}
return this.h(first);
}
private int AddHeaderRecord(StringList records,string total,int transactionCode) {
base.K = transactionCode;
this.bD (1);
Message record = new Message();
uV(record);
record.C(this.F(),6,'0');
record.x("000");
record.w('0');
record.C(DetailCount(),6,'0');
record.x(total);
record.E(28);
record.m(oW(),23,' ');
record.E(28);
record.x("00000000");
this.Fu(record);
return records.F(record.u(),record.i());
}
private int AddDetailRecords(StringList records) {
int result = 0;
Message record = new Message();
Wyt detail = new Wyt();
for (int index = 0; index<DetailCount(); index ++) {
string aggregate = this.DetailAt(index);
if ((object)aggregate == null)
throw new ru(593, "The detail record aggregate at index "+index+" is null.");
if (q(aggregate) == 0)
throw new ru(593, "The detail record aggregate at index " + index + " is empty.");
// One record object is reused, so it is cleared before each detail is written into it.
record.h();
detail.kt(aggregate);
detail.kL(record);
records.F(record.u(), record.i());
}
return result;
}
private int AddTrailerRecord(StringList records) {
Message record = new Message();
record.E (2);
record.x("000");
record.x("000");
record.w('F');
record.x("00000000");
record.x("55");
record.E (3);
return records.F(record.u(),record.i());
}
internal int h(bool first) {
// A reply whose first byte equals 6 is taken as accepted; anything else is checked below.
if (dpq.Qx(0) == 6)
return 0;
else {
this.FF(dpq);
BitPad message = new BitPad();
message.k("Error received from Paymentech server: [");
message.p(dox.o());
message.p("] ");
message.p(dpl.o());
message.p(".");
if (dpd.x("E"))
{
// Code "E" always throws 601; any code other than "E" or "A" throws 601 as unrecognized.
throw new ru(601,message.o());
} else if (dpd.x("A"))
{
// For "A", response "000" on the first request, or "901" with a duplicate-batch text on it, means
// the batch was already settled and throws 602; on later requests "000" returns 0.
if (dox.A("000"))
{
if(first)
throw new ru(602,"You already submitted this batch settlement. The information relevant to the previously settled batch has been returned in the Response.");
else
return 0;
}
else if (dox.A("901"))
{
if(first && (dpl.A("DUP BATCH NUM") || dpl.A("DUPLICATE BATCH ERROR")))
{
throw new ru(602,"You already submitted this batch settlement. The information relevant to the previously settled batch has been returned in the Response.");
}
}
}
else
throw new ru(601,"Unrecognized authorization response code.");
return 0;
}
}
}
internal class WyJ {
public int L(string value) {
try {
return value.Length;
} catch (System.Exception) {
return 0;
}
}
public virtual int k(string first, string second) {
return rm.R(first.ToLower(System.Globalization.CultureInfo.InvariantCulture), second.ToLower(System.Globalization.CultureInfo.InvariantCulture));
}
public Wbn c = new Wbn();
public WyJ() {
}
}
}
