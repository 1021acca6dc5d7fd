/*
 * Sends a batch settlement. y builds a record list from the sAo entries in w(): two batch headers
 * carrying the computed total, one record per detail and a trailer. The records are then sent one
 * by one through E. Only the first record is flagged, so l reports a duplicate batch as 602 for it
 * alone. Header pairs given to F are kept by index in cfh and h and added to every request.
 */
using System;
namespace quadeNex
{
internal sealed class sAp : sAN
{
private sVN owner;
private int batchNumber = (int)0;
private Io detailRecords = new Io();
internal Nq P = new Nq();
internal NU cfh = new NU();
internal NU h = new NU();
public sAp(object component,object context): base(component,context)
 {
try
{
Fj();
}
catch (Nl)
{
}
if(component is sVN)
 {
owner = (sVN)component;
}
base.h = true;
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
/// <summary>
/// Only the first two arguments are kept, appended in step so that E can pair cfh and h by index.
/// </summary>
public override void F(string aa,string ab,string ae,string ah,string aj,bool ak)
 {
cfh.R(aa);
h.R(ab);
}
public Io w()
 {
return detailRecords;
}
private int DetailRecordCount()
 {
return detailRecords.k();
}
private string GetDetailRecord(int index)
 {
// An exception from reading or casting the entry gives "". AppendDetailRecords then rejects that
// as an empty record.
try
{
return((sAo)detailRecords.E(index)).H();
}
catch (System.Exception)
{
}
return "";
}

public int s(int value)
 {
// Inclusive range: 1 and 999 pass, 0 and 1000 throw 511.
if(value < (int)1 ||value > (int)999 )
  throw new Nl((int)511,"BatchNumber must be between 1 and 999, inclusive.");
this.batchNumber = value;
return(int)0;
}
public int d()
 {
return this.batchNumber;
}

/// <summary>
/// Sums the detail amounts in cents. The first v() is multiplied by 100, and the v() read after
/// cutting past the '.' is added, so "12.34" adds 1234. Records whose Ya() is 6 are subtracted
/// instead.
/// </summary>
public string o()
 {
P.u();
Nq amount = new Nq();
long totalCents = 0L;
sAs detail = new sAs();
for(int index = (int)0; index < DetailRecordCount() ; index++)
 {
detail.Id(GetDetailRecord(index));
amount.i(detail.YM());
int cents = amount.v() * (int)100;
amount.YN(amount.YW('.') + (int)1);
cents += amount.v();
if(detail.Ya() == (int)6)
  totalCents = totalCents - cents;
else
 totalCents += cents;
}
// Integer division drops the sign of totals from -99 to -1, so -45 gives 0 here and "-0" is
// written explicitly.
if(totalCents < 0 &&totalCents / 100L == 0 )
  P.i("-0");
else
 P.l(totalCents / 100L);
P.U('.');
int remainder = (int)(totalCents % 100L);
// The remainder takes the total's sign, so it is made positive; values under 10 get a leading '0',
// so 305 becomes "3.05" and -45 becomes "-0.45".
if(remainder < (int)0 )
  remainder *= -1;
if(remainder < (int)10 )
  P.U('0');
P.P(remainder);
return P.H();
}
public override void Fj()
 {
base.Fj();
this.batchNumber = (int)1;
if(P != null )
  P.u();
if(detailRecords != null )
  detailRecords.Clear();
}
/// <summary>
/// Only checks that the four login values are non-empty; the base Lr is not called.
/// </summary>
public override int Lr()
 {
if(((NK)this).s(((zU)this).z()) == (int)0 )
  throw new Nl((int)593,"You must set a MerchantNumber.");
if(((NK)this).s(md()) == (int)0 )
  throw new Nl((int)593,"You must set a TerminalNumber.");
if(((NK)this).s(mE()) == (int)0 )
  throw new Nl((int)593,"You must set a UserId.");
if(((NK)this).s(mk()) == (int)0 )
  throw new Nl((int)593,"You must set a Password.");
return(int)0;
}

public int y()
 {
return SendBatch((int)6);
}
/// <summary>
/// Lr runs after Lb and Pa, and the total is computed once for both headers. All records are built
/// before the first send, so a bad detail stops the batch before anything goes out.
/// </summary>
private int SendBatch(int recordType)
 {
NU records = new NU();
Lb();
Pa(recordType);
Lr();
string total = o();
AppendBatchHeader(records, total, recordType);
// AppendBatchHeader stores each record type in cbu, so cbu is 7 by the time sending starts.
AppendBatchHeader(records, total, (int)7);
AppendDetailRecords(records);
AppendTrailer(records);
this.Tl("1.1");
XQ(true);
// The first record goes with isFirst true and every later one with false.
E(records.B(0), records.C(0), true);
for(int index = (int)1; index < records.O() ; index++ )
 {
E(records.B(index), records.C(index), false);
}
return od();
}
public int E(string data,int length,bool isFirst)
 {
// Each call adds the stored header pairs, sends one record and waits for the reply under the afd
// lock. A failure that has reply text is rethrown with that text and di() appended, keeping the
// original code.
Fa(false, isFirst);
if(cfh.O() > (int)0 )
 {
for(int index = (int)0; index < cfh.O() ; index++ )
 {
k(cfh.B(index), h.B(index));
}
}
FG(data, length);
seK request = new seK();
request.l(data);
if(cci)
 Xo(request);
else
 FM(request.i(), request.s());
lock(afd)
{
try
{
GS(mo());
}
catch (Nl ex)
{
if(oS().Length > (int)0 )
 {
throw new Nl((int)ex.J(), ex.N() + " - " + oS() + "\n\nResponse Headers:\n" + di());
}
throw new Nl((System.Exception)ex);
}
finally
 {
// Runs even when GS throws, so the reply text is always copied into ccc and passed to Fe or Z.
ccc.l(oS());
if(cci)
  Fe(ccc.i(), ccc.s());
else
 Z(ccc.i(), ccc.s());
}
}
return l(isFirst);
}
private int AppendBatchHeader(NU records,string total,int recordType)
 {
cbu = recordType;
PM((int)1);
seK header = new seK();
Qr(header);
// The batch number is zero-padded to 6, so 7 becomes "000007"; the detail count that follows is
// padded the same way.
header.w(d(), (int)6, '0');
((rM)header).y("000");
header.o('0');
header.w(DetailRecordCount(), (int)6, '0');
((rM)header).y(total);
header.f((byte)28);
header.n(hV(), (int)23, ' ');
header.f((byte)28);
((rM)header).y("00000000");
Xi(header);
return records.B(header.V(), header.s());
}
private int AppendDetailRecords(NU records)
 {
int result = (int)0;
seK buffer = new seK();
sAs detail = new sAs();
for(int index = (int)0; index < DetailRecordCount() ; index++ )
 {
string text = GetDetailRecord(index);
// Null or empty detail text throws 593 with the index.
if(text == null )
  throw new Nl((int)593,"The detail record aggregate at index " + index + " is null.");
if(((NK)this).s(text) == (int)0 )
 {
Nq message = new Nq();
message.i("The detail record aggregate at index ");
message.P(index);
message.W(" is empty.");
throw new Nl((int)593,message.H());
}
buffer.R();
detail.Id(text);
detail.Iq(buffer);
records.B(buffer.V(), buffer.s());
}
return result;
}
private int AppendTrailer(NU records)
 {
seK trailer = new seK();
// The trailer is framed by bytes 2 and 3 (ASCII STX and ETX).
trailer.f((byte)2);
((rM)trailer).y("000");
((rM)trailer).y("000");
trailer.o('F');
((rM)trailer).y("00000000");
((rM)trailer).y("55");
trailer.f((byte)3);
return records.B(trailer.V(), trailer.s());
}
internal int l(bool isFirst)
 {
// A 6 at position 0 of ccc counts as success; otherwise ccc is parsed by XP and yo decides. "E"
// throws 601, and any other value except "A" throws 601 as unrecognized. "A" passes, except that
// on the first record "000", or "901" with a duplicate-batch text, throws 602.
if(ccc.yr((int)0) == (int)6)
 
return(int)0;
XP(ccc);
Nq message = new Nq();
message.i("Error received from Paymentech server: [");
message.W(this.yq.H());
message.W("] ");
message.W(yg.H());
message.W(".");
if(this.yo.J("E"))
 {
if(isFirst ||!iO())
 {
throw new Nl((int)601,message.H());
}
throw new Nl((int)601,message.H());
}
if(this.yo.J("A"))
 {
if(this.yq.Q("000"))
 {
if(isFirst)
  throw new Nl((int)602,"You already submitted this batch settlement. The information relevant to the previously settled batch has been returned in the Response.");
return(int)0;
}
if(this.yq.Q("901"))
 {
if(isFirst && (yg.Q("DUP BATCH NUM") ||yg.Q("DUPLICATE BATCH ERROR")))
 {
if(isFirst)
  throw new Nl((int)602,"You already submitted this batch settlement. The information relevant to the previously settled batch has been returned in the Response.");
return(int)0;
}
}
}
else
 throw new Nl((int)601,"Unrecognized authorization response code.");
return(int)0;
}
}
}
