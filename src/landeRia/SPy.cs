/*
 * Holds one card's details: number, expiration month and year, CVV and presence, entry source,
 * card type and track data. Each setter validates its range. XW cleans raw track text and XQ
 * normalizes the number through SPW, and both adjust the entry source. P resets every field in a
 * fixed order, and BP, Bh and Be format the expiry date.
 */
using System;
using System.Security;
using Microsoft.Win32;
using landeRia;
namespace landeRia
{
internal sealed class SPy : vU, System.ICloneable
{
protected internal int dob;
protected internal int doc;
protected internal int dod;
protected internal int L;
protected internal bool doe;
protected internal bool dof;
protected internal bool dog;
protected internal int I;
/// <summary>
/// MemberwiseClone shares the vj buffers, so each one is replaced with a new buffer holding the
/// same text.
/// </summary>
public object Clone()
{
SPy copy = (SPy)MemberwiseClone();
copy.J = new vj();
copy.J.TI(J.K());
copy.trackData = new vj();
copy.trackData.TI(trackData.K());
copy.G = new vj();
copy.G.TI(G.K());
copy.doh = new vj();
copy.doh.TI(doh.K());
copy.doi = new vj();
copy.doi.TI(doi.K());
return copy;
}
public SPy() : this("", 1, 0)
{
}
protected internal vj J= new vj();
private vj trackData = new vj();
protected internal vj G = new vj();
internal vj doh = new vj();
internal vj doi = new vj();
public SPy(string cardNumber, int month, int year) : base(new Object())
{
XQ(cardNumber);
if(month == -1)
dod = -1;
else
Xk(month);
if(year == -1)
L = -1;
else
Xc(year);
XU(4);
XW("");
XS("");
Xo(0);
}
/// <summary>
/// Only entry sources 0, 1, 5, 6 and 9 are accepted, because XZ is true for every other value.
/// </summary>
public SPy(string track, int entrySource) : base(new Object())
{
XQ("");
Xk(1);
Xc(0);
if(XZ(entrySource)) throw new landeRia.vC(503, "Invalid Entry Data Source for this constructor.");
XU(entrySource);
XW(track);
XS("");
Xo(0);
}
public int w()
{
return I;
}
public string P()
{
return J.K();
}
public int h()
{
return doc;
}
public int e()
{
return dob;
}
public int u()
{
return dod;
}
public int q()
{
return L;
}
public string F()
{
return trackData.K();
}
public string N()
{
return G.K();
}
public bool g()
{
return dog;
}

/// <summary>
/// Card types 0 to 10 are valid, and XQ sets the type from SPW.i for each number.
/// </summary>
public int XM(int cardType)
{
if(cardType < 0 || !(cardType < 11) ) throw new landeRia.vC(507, "Invalid card type.");
I = cardType;
return 0;
}

/// <summary>
/// A non-empty CVV sets presence to 1. An empty one resets presence to 0 only if it was 1, so
/// presences 2 and 3 are kept.
/// </summary>
public int XS(string cvv)
{
if(TL(cvv) > 0)
Xo(1);
else if(h() == 1)
Xo(0);
return J.TI(cvv);
}
public int Xo(int presence)
{
if(presence < 0 || presence > 3) throw new landeRia.vC(503, "Invalid CVV Presence.");
doc = presence;
return 0;
}
public int XU(int entrySource)
{
if(entrySource < 0 || !(entrySource < 10) ) throw new landeRia.vC(503, "Invalid EntryDataSource value.");
dob = entrySource;
return 0;
}
public int Xc(int year)
{
// Four-digit years from 2000 to 2099 are reduced to two digits, so 2027 becomes 27.
if(year >= 2000 && !(year > 2099) ) year -= 2000;
if(year < 0 || year > 99 ) throw new landeRia.vC(505, "Invalid Expiration Year (must be between 00 and 99 or 2000 and 2099).");
L = year;
return 0;
}
public int Xk(int month)
{
if(month < 1 || month > 12 ) throw new landeRia.vC(505, "Invalid Expiration Month (must be between 1 and 12).");
dod = month;
return 0;
}

public int XW(string track)
{
if(TL(track) == 0)
return trackData.TI("");

vj data = new vj();
data.TI(track);
data.w();

// When dog is set, the track text is stored after only the first w call on data, with no length
// limit.
if(!g())
{
int index = data.TE("?;");

if(!(index < 0))
{
// For entry sources 1 and 6, with text after "?;", only the part from after ';' up to the next '?'
// is kept, or up to the end if no '?' follows.
if(data.g() > index + 2 && (e() == 1 || e() == 6))
{
int start = index + 2;
int end = data.H("?", start);

if(!(end > 0)) end = data.g();

data.K(start, end);
}
else
{
data.TZ(index + 1);
if(O())
XU(0);
}
}

index = data.TE("?+");

if(index > 0)
{
data.TZ(index);
}

data.w();

// Applies to sources 0 and 5, and to source 9 when the stored track already contains '^'. When dof
// is set, spaces before the first '^' are removed.
if(s())
{
int separator = data.TD('^');

if(!(separator == -1))
{
vj cleaned = new vj();

for(int i = 0; i < separator; i++)
{
if(data.TA(i) != ' ' || !dof)
{
cleaned.TX(data.TA(i));
}
}
cleaned.A(data.TW(separator));
data.To(cleaned);
}

}

if(doe)
{
data.Tc('%');
data.Tc(';');
data.Tc('?');
}


if(data.g() > 78) throw new landeRia.vC(501, "Track data cannot exceed 78 characters in length.");

}

// For entry sources outside 0, 1, 5, 6 and 9, a '^' in the data sets source 0 and its absence sets
// source 1.
if(O())
{
if(data.TU("^"))
XU(0);
else
XU(1);
}


return trackData.TI(data.K());

}
public int XQ(string cardNumber)
{
int result = 0;
SPW card = new SPW();

card.m(cardNumber);
if(!g())
{
card.q();
if(TL(card.e()) > 25) throw new landeRia.vC(501, "Card number invalid length.");
}
G.TI(card.e());


// Sources 0, 1, 5, 6 and 9 are replaced by 4 when a number is set, and any other source is left
// unchanged.
if(!O())
XU(4);

XM(SPW.i(N()));

return result;
}
public int XA(bool value)
{
dog = value;
return 0;
}

protected internal bool O()
{
return XZ(e());
}
protected internal static bool XZ(int entrySource)
{
switch(entrySource)
{
case 0:
case 1:
case 5:
case 6:
case 9:
return false;
}

return true;
}

/// <summary>
/// Source 9 is decided by the stored track containing '^', and the other sources by vJ.
/// </summary>
protected internal bool s()
{

bool result = vJ(e());

if(e() == 9)
{
if(trackData.TU("^"))
result = true;
else
result = false;
}

return result;
}

protected internal static bool vJ(int entrySource)
{
switch(entrySource)
{
case 0:
case 5:
return true;
}

return false;
}

protected internal bool x()
{

bool result = vT(e());

if(e() == 9)
{
if(!trackData.TU("^"))
result = true;
else
result = false;
}

return result;
}

protected internal static bool vT(int entrySource)
{
switch(entrySource)
{
case 1:
case 6:
return true;
}

return false;
}
/// <summary>
/// Fills the number, month and year from the stored track through SPW. Unlike Xk and Xc, it writes
/// dod and L directly, without their range checks.
/// </summary>
public int z()
{

int result = 0;
SPW card = new SPW();

card.a(F());
card.ee();
card.q();
G.TI(card.e());
dod = card.O();
L = card.w();

return result;

}
protected internal int Bw()
{
return vG(true);
}

protected internal int vG(bool stripSentinels)
{
return P(stripSentinels, true);
}

protected internal int P(bool stripSentinels, bool stripSpaces)
{
int result = 0;

// The year and month are set before XQ and XW, and XU(0) follows XQ(""), so that the source XQ
// sets to 4 ends up as 0.
Xc(0);
Xk(1);
XQ("");
XS("");
Xo(0);
XW("");
XU(0);
XA(false);
XM(0);
doe = stripSentinels;
dof = stripSpaces;

return result;
}
/// <summary>
/// Gives MMYY with zero padding, so month 3 and year 7 give "0307", and Bh gives YYMM, "0703". Both
/// reuse doh, so each call clears the text from the previous call.
/// </summary>
public string BP()
{
doh.A();
if(dod < 10)
doh.TX('0');
doh.TJ(dod);
if(L < 10)
doh.TX('0');
doh.TJ(L);
return doh.K();
}
public string Bh()
{
doh.A();
if(L < 10)
doh.TX('0');
doh.TJ(L);
if(dod < 10)
doh.TX('0');
doh.TJ(dod);
return doh.K();
}
/// <summary>
/// Puts "20" before the Bh result, so year 27 and month 3 give "202703".
/// </summary>
public string Be()
{
doi.A();
doi.TJ(20);
doi.A(Bh());
return doi.K();
}
}

}
