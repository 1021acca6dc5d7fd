/*
 * Runs a download exchange. P repeatedly clears a request, fills it with XM and passes it to UO,
 * and XG parses each reply, until downloadState reaches 3. XG collects FI records into a file list
 * and PK records into a packet list, and it marks each packet using the file entry with the same
 * identifier. DS records move downloadState forward, and the sequence number read from the reply
 * header is sent back in the next request. Every raw reply is appended to responseLog, followed by
 * CRLF.
 */
using System;
using System.Security;
using Microsoft.Win32;
using landeRia;
namespace landeRia
{
internal sealed class SPD : SDR
{
/// <summary>
/// Holds 0 before the first reply, 1 after a DS "M", 2 after the first DS "F", and 3 after a second
/// DS "F" or a reply with no DS record. 3 ends the loop in P, and the other values choose the state
/// letter in XM.
/// </summary>
private int downloadState;
private vj sequenceNumber = new vj();
private vj responseLog = new vj();
private SPC packets = new SPC();
private SPC files = new SPC();
private SbU component = null;
public SPD(Object owner, Object context) : base(owner, context)
{
try {
TB();
}
catch(landeRia.vC) {
}
if(owner is SbU)
{
component = (SbU)owner;
}
}

public void P()
{
SPU request = new SPU();
downloadState = 0;

// The loop only ends when XG sets state 3, so a reply must bring a second DS "F" or carry no DS
// record at all.
while(downloadState != 3)
{
request.BX();

XM(request);
UO(request);
}
}

protected internal override int XG()
{
vj response = new vj();
vj field = new vj();
bool stateSeen = false;

response.TI(deq.BI());
responseLog.A(deq.BI());
responseLog.A("\r\n");
deg.Y(response.TW(1), 1);
TL.Y(response.TW(2), 6);
dem.Y(response.TW(8), 8);
den.Y(response.TW(16), 6);
deo.Y(response.TW(22), 32);

// Kept for XM, which sends it back once downloadState is no longer 0.
sequenceNumber.To(dem);

response.GJ(66);
Gx records = new Gx();

// Splits the remaining reply into records on the bytes 28, 29 and 3, which are ASCII FS, GS and
// ETX.
records.d(response.K(), response.g(), new byte[]{ 28, 29, 3 } );
records.b(true);
vj record = new vj();

while(records.w())
{
record.TI(records.s());

if(record.TH("FI"))
{
SAP fileInfo = new SAP();
field.Y(record.TW(2), 10);
fileInfo.BU(field.K());
field.Y(record.TW(12), 1);
fileInfo.BQ(( field.Ty("Y") ));
files.Add(fileInfo);
}
else if(record.TH("FL")) {
continue ;
}
else if(record.TH("DS")) {
// A matching DS record breaks out of the loop, so any records after it in the same reply are not
// parsed.
if(D(record.TW(2), "M") == 0 )
{
stateSeen = true;
downloadState = 1;
break;
} else if(D(record.TW(2), "F") == 0 )
{
stateSeen = true;
if(downloadState == 2)
{
downloadState = 3;
break;
}
else
{
downloadState = 2;
break;
}
}
}
else if(record.TH("PK")) {
SAP packet = new SAP();

// After the two-character tag come a 10-character id, a 2-character field, a 4-digit length and
// that many characters, then two pairs of a 2-digit length and that many characters. For example,
// a length of "0012" takes the next 12 characters.
int offset = 0;
offset = 2;
field.Y(record.TW(2), 10);
packet.BU(field.K());
// The FI record for this id must come earlier in the same reply, or in an earlier reply, because
// files is only reset by TB.
packet.BQ(IsFileFlagged(files, field.K()));
offset += 10;
field.Y(record.TW(offset), 2);
packet.BA(field.K());
offset += 2;
field.Y(record.TW(offset), 4);
int firstLength = field.h();
offset += 4;
field.Y(record.TW(offset), firstLength);
packet.BZ(field.K());
offset += firstLength;
field.Y(record.TW(offset), 2);
int secondLength = field.h();
offset += 2;
field.Y(record.TW(offset), secondLength);
packet.BW(field.K());
offset += secondLength;
field.Y(record.TW(offset), 2);
int thirdLength = field.h();
offset += 2;
field.Y(record.TW(offset), thirdLength);
packet.Bc(field.K());
packets.Add(packet);
}
}
if(!stateSeen)
{
downloadState = 3;
}
return 0;
}

public int XM(SPU request)
{
request.b(2);
request.P("K.");

request.P("A02000");
request.Y(XI(), 4);
request.Y(XM(), 12);
request.Y(XQ(), 3);
request.Y('1');
request.O(H.K(), 6, '0');
request.Y('F');
request.P("57");
request.b(28);
// The first request sends eight zeros, and later requests send the stored sequence number,
// left-padded with '0' to 8 characters.
request.O((downloadState == 0 ? "00000000" : sequenceNumber.K()), 8, '0');
request.b(28);
if(downloadState == 0 )
{
request.Y('I');
} else if(downloadState == 1 )
{
request.Y('S');
} else if(downloadState == 2 )
{
request.Y('Y');
}
else
{
request.Y('N');
}

request.b(28);
request.b(3);

// XORs every byte written so far, from the leading 2 through the trailing 3, and appends the
// result as the final byte.
byte checksum = 0;

for(int i = 0; i < request.Bv(); i++)
{
checksum ^= (byte)(request.PP(i));
}
request.b(checksum);

return 0;
}

public override void TB()
{
base.TB();
sequenceNumber.A();
responseLog.A();
packets = new SPC();
files = new SPC();
downloadState = 0;
}

public SPC s()
{
return packets;
}

public string C()
{
return responseLog.K();
}

private bool IsFileFlagged(SPC fileList, string fileName)
{
SAP fileInfo;

for(int i = 0; i < fileList.Count; i++)
{
fileInfo = (SAP)(fileList[i]);

// The first file entry whose identifier compares equal wins, and an identifier with no entry gives
// false.
if(D(fileInfo.j(), fileName) == 0 )
{
return fileInfo.b();
}
}

return false;
}

public override void B(int code, string message)
{
if(component != null)
component.FireError(code, message);
}

public override void BU(byte[] data)
{
if(component != null) component.FireDataPacketIn(data);
}
public override void Bc(byte[] data)
{
if(component != null) component.FireDataPacketOut(data);
}

}

}
