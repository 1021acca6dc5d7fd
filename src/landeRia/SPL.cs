/*
 * Holds TransArmor settings (platform, mode, key, key id, token, provider id, reference) and
 * writes them into request packets as length-prefixed tag fields. Each field is a two-character
 * tag, a 3-digit length from TX, and the value. On platform 2 the group starts with "SP" inside
 * the measured fields, and on the other platforms a fixed header such as "A0SP" comes before the
 * group length. g reads the same tag layout from a reply and stores the values back into the
 * settings. d builds the encrypted card block used as tag 05.
 */
using System;
using System.Security;
using System.Net;
using Microsoft.Win32;
using landeRia;
namespace landeRia
{
internal sealed class SPL : vU
{
private int platform;
private int transArmorMode;
private bool transArmorSupported;
private SPv numberWriter = new SPv();
private vj transArmorKey = new vj();
private vj transArmorKeyId = new vj();
private vj transArmorToken = new vj();
private vj transArmorProviderId = new vj();
private vj transArmorReference = new vj();
public SPL() : base(new Object())
{
try {
vT();
}
catch(landeRia.vC) {
}
}

public int XU()
{
return platform;
}
public int Xc()
{
return transArmorMode;
}
public string Xk()
{
return transArmorKey.K();
}
public string XW()
{
return transArmorKeyId.K();
}
public bool XQ()
{
return transArmorSupported;
}
public string XA()
{
return transArmorToken.K();
}
public string XZ()
{
return transArmorProviderId.K();
}
public string vJ()
{
return transArmorReference.K();
}

/// <summary>
/// Accepts platform values 0 to 3, and anything else throws code 503.
/// </summary>
public int K(int value)
{
if(value < 0 || !(value < 4) ) throw new landeRia.vC(503, "Invalid FDMSPlatform.");
platform = value;
return 0;
}

/// <summary>
/// Accepts modes 0 to 2. Mode 1 selects the encrypted-card fields, and mode 2 changes the flag byte
/// in TB.
/// </summary>
public int e(int value)
{
if(value < 0 || !(value < 3) ) throw new landeRia.vC(503, "Invalid TransArmorMode");
transArmorMode = value;
return 0;
}

public int a(string value)
{
return transArmorKey.TI(value);
}

public int t(string value)
{
return transArmorKeyId.TI(value);
}

public int N(bool value)
{
transArmorSupported = value;
return 0;
}

public int w(string value)
{
return transArmorToken.TI(value);
}

public int i(string value)
{
return transArmorProviderId.TI(value);
}

public int P(string value)
{
return transArmorReference.TI(value);
}

public int vT()
{
K(0);
e(0);
a("");
t("");
N(false);
w("");
i("");
P("");
return 0;
}

public int V(GF packet)
{
int result = 0;
byte first = 96;
byte second = 64;
byte third = 72;
byte fourth = 78;

packet.b(first);
packet.b(second);
packet.b(third);
packet.b(fourth);

return result;
}

/// <summary>
/// Only in mode 2 are bits set in the first byte: 8 and 4 for request type 0, which turns 64 into
/// 76, and 16 for any other type, which turns 64 into 80.
/// </summary>
public int TB(GF packet, int requestType)
{
int result = 0;
byte first = 64;
byte second = 64;
byte third = 72;
byte fourth = 64;

if(Xc() == 2)
{
if(requestType == 0 )
{
first |= 8;
first |= 4;
}
else
first |= 16;
}

packet.b(first);
packet.b(second);
packet.b(third);
packet.b(fourth);

return result;
}

/// <summary>
/// Sends fixed tags 01, 02 and 08 with 3-digit lengths. On platform 2, "SP" goes first in the
/// measured text, so the written length includes it.
/// </summary>
public int R(GF packet)
{
int result = 0;
vj fields = new vj();

if(XU() == 2)
{
fields.TI("SP");
}

fields.A("01");
fields.A("001");
fields.A("1");
fields.A("02");
fields.A("001");
fields.A("1");
fields.A("08");
fields.A("001");
fields.A("U");

if(XU() == 2)
{
TX(packet, fields.g());
}
else
{
packet.P("A0SP");
TX(packet, fields.g());
}

packet.P(fields.K());

return result;
}

public int P(GF packet, int authType, string cardData, string prefix)
{
int result = 0;

if(XU() == 2)
{
AppendTransArmorFields(packet, authType, cardData, prefix);
}
else
{
packet.P("A0SP");
AppendTransArmorFields(packet, authType, cardData, prefix);
}

return result;
}

public int u(GF packet)
{
int result = 0;

// u and O need the same token and provider id and differ only in the "A0SP" or "R0SP" header used
// off platform 2.
if(TL(XA()) == 0) throw new landeRia.vC(593, "You must specify a TransArmorToken when performing a Reversal using TransArmor.");
if(TL(XZ()) == 0) throw new landeRia.vC(593, "You must specify a TransArmorProviderId when performing a Reversal using TransArmor.");

if(XU() == 2)
{
AppendTokenFields(packet, true);
}
else
{
packet.P("A0SP");
AppendTokenFields(packet, true);
}

return result;
}

public int O(GF packet)
{
int result = 0;

if(TL(XA()) == 0) throw new landeRia.vC(593, "You must specify a TransArmorToken when performing a Reversal using TransArmor.");
if(TL(XZ()) == 0) throw new landeRia.vC(593, "You must specify a TransArmorProviderId when performing a Reversal using TransArmor.");

if(XU() == 2)
{
AppendTokenFields(packet, true);
}
else
{
packet.P("R0SP");
AppendTokenFields(packet, true);
}

return result;
}

public int W(GF packet, bool isDetail, int sequence)
{
int result = 0;

// Detail records ("SP1" plus a 4-digit sequence) carry no group length, while the summary record
// ("S0SP") does.
if(XU() == 2) throw new landeRia.vC(593, "FDMS Omaha does not support sending a Settlement packet using TransArmor");

if(isDetail)
{
packet.P("SP1");
numberWriter.A(packet, sequence, 4);
AppendTokenFields(packet, false);
}
else
{
packet.P("S0SP");
AppendTokenFields(packet, true);
}

return result;
}

/// <summary>
/// Left-pads the decimal length with '0' to 3 digits, so 7 gives "007". A length above 999 is
/// written with all of its digits.
/// </summary>
public int TX(GF packet, int length)
{
int result = 0;
vj digits = new vj();

digits.TJ(length);

for (int count = digits.g(); count < 3; count++)
packet.P("0");

packet.P(digits.K());

return result;
}

/// <summary>
/// On platform 2 the data starts after two characters and runs to the end. On the other platforms a
/// 3-digit length at position 4 gives the data length, and the data starts at 7. Each entry is then
/// a 2-character tag, a 3-digit length and the value. Unknown tags are skipped, and tag 08 only
/// sets the supported flag, whatever its value.
/// </summary>
public int g(string response)
{
int result = 0;
int position;
vj data = new vj();
vj value = new vj();

data.TI(response);
int dataLength;
int headerLength = 0;

if(XU() == 2)
{
dataLength = TL(response) - 2;
position = 2;
headerLength = 2;
}
else {
position = 4;
value.TI(data.TW(position));
value.K(0, 3);
position += 3;
dataLength = value.h();
headerLength = 7;
}

// Position minus the header length counts the bytes consumed so far, so the loop stops once it
// reaches the declared data length.
while(position - headerLength < dataLength)
{
vj tag = new vj();

tag.TI(data.TW(position));
tag.K(0, 2);
position += 2;
value.TI(data.TW(position));
value.K(0, 3);
position += 3;
int valueLength = value.h();
value.TI(data.TW(position));
value.K(0, valueLength);
position += valueLength;
if(D(tag.K(), "04") == 0 )
{
t(value.K());
}
else if(D(tag.K(), "07") == 0 )
{
w(value.K());
}
else if(D(tag.K(), "08") == 0 )
{
N(true);
}
else if(D(tag.K(), "09") == 0 )
{
a(value.K());
}
else if(D(tag.K(), "10") == 0 )
{
i(value.K());
}
else if(D(tag.K(), "06") == 0 )
{
P(value.K());
}
}
return result;
}

/// <summary>
/// In mode 1, tags 02, 03, 04 and 05 follow tag 01 and the authorization type. Types 1, 2 and 0 map
/// to "1", "2" and "3", and other types throw code 532. Tag 01 holds "1" in mode 1 and "3" in any
/// other mode. Tag 06, the reference, is always written, even when it is empty.
/// </summary>
private int AppendTransArmorFields(GF packet, int authType, string cardData, string prefix)
{
int result = 0;

GF fields = new GF();

if(XU() == 2)
fields.w("SP");

fields.P("01");
fields.P("001");
if(Xc() == 1)
fields.P("1");
else
fields.P("3");

if(Xc() == 1)
{
fields.P("02");
fields.P("001");
fields.P("1");
fields.P("03");
fields.P("001");
switch(authType)
{
case 1:
fields.P("1"); break;
case 2:
fields.P("2"); break;
case 0:
fields.P("3"); break;
default: throw new landeRia.vC(532, "Invalid Authorization Type.");
}

if(TL(XW()) == 0) throw new landeRia.vC(593, "You must set a TransArmorKeyId to use TransArmor.");

fields.P("04");
TX(fields, TL(XW()));
fields.P(XW());
GF encrypted = new GF();

if(TL(Xk()) == 0) throw new landeRia.vC(593, "You must set a TransArmorKey to use TransArmor.");

fields.P("05");
// Tag 05 holds the output of d, which is measured before it is copied into the fields.
d(encrypted, cardData, prefix);
TX(fields, encrypted.Bv());
fields.P(encrypted.BI());
}

fields.P("06");
TX(fields, TL(vJ()));
fields.P(vJ());
TX(packet, fields.Bv());
packet.P(fields.BI());

return result;
}

private int AppendTokenFields(GF packet, bool withLength)
{
int result = 0;
GF fields = new GF();

if(XU() == 2) fields.w("SP");
fields.P("01");
TX(fields, 1);
if(Xc() == 1)
fields.P("1");
else
fields.P("3");
fields.P("06");
TX(fields, TL(vJ()));
fields.P(vJ());
fields.P("07");
TX(fields, TL(XA()));
fields.P(XA());
// The provider id (tag 10) is only sent for platforms 0 and 1.
if(XU() == 0 || XU() == 1)
{
fields.P("10");
TX(fields, TL(XZ()));
fields.P(XZ());
}

if(withLength)
{
TX(packet, fields.Bv());
}
packet.P(fields.BI());

return result;
}

/// <summary>
/// Builds the block as an 8-character prefix followed by the card data. Longer prefixes are cut to
/// 8 characters, and shorter ones get leading zeros, so "1234" becomes "00001234". The block is
/// then encrypted with the RSA modulus and exponent parsed from the TransArmor key. Any failure
/// during encryption is rethrown as code 533.
/// </summary>
public int d(GF packet, string cardData, string prefix)
{
int result = 0;

vj paddedPrefix = new vj();
//Pad the prefix with leading zeros until it is 8 characters long
if(TL(prefix) > 8) {
paddedPrefix.TI(prefix);
paddedPrefix.K(0, 8);
} else {
while(paddedPrefix.g() < 8 - TL(prefix))
paddedPrefix.A("0");
paddedPrefix.A(prefix);
}
vj block = new vj();
block.TI(paddedPrefix.K());
block.A(cardData); //Add the card information to the block

vj keyText = new vj();
keyText.TI(Xk());
keyText.e();
th keyReader = new th();
jG.W(keyReader, 1, keyText.u());
ty publicKey = (ty)(jG.Tc(keyReader, ""));
System.Security.Cryptography.RSAParameters rsaParameters;
rsaParameters = new System.Security.Cryptography.RSAParameters();
rsaParameters.Modulus = by.j(publicKey.J);
rsaParameters.Exponent = by.j(publicKey.T);

byte[] encrypted;

try{
encrypted = by.d(rsaParameters, block.u(), true);
encrypted = by.M(encrypted);
}
catch(Exception cf) {
throw new landeRia.vC(533, "Unable to perform TransArmor Encryption: " + landeRia.vC.d(cf));
}
block.A();
block.n(encrypted, encrypted.Length);

vj line = new vj();
int start = 0;

// The result is appended to the packet line by line, with each CRLF dropped and the text after the
// last CRLF appended as well.
int end = block.TE("\r\n");

while(end >= 0)
{
line.To(block);
line.K(start, end);
packet.P(line.K());
start = end + 2;
end = block.H("\r\n", start);
}

line.To(block);
line.Tr(start);
packet.P(line.K());

return result;
}

}

}
