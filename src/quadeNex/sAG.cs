/*
 * Holds hotel charge details: three small integers, a preferred-customer flag and four text values
 * kept in Nq. n writes them as a HotelInfo XML fragment. A resets them with o() and reads such a
 * fragment back through the same setters, so the setters' range checks also apply to parsed input.
 */
namespace quadeNex
{
internal sealed class sAG : No
{
private int saleCode = (int)0;
private int chargeDescriptor = (int)0;
private int duration = (int)1;
private bool preferredCustomer = false;
private Nq arrivalDate = new Nq();
private Nq departureDate = new Nq();
private Nq extraChargeAmount = new Nq();
private Nq extraChargesCode = new Nq();
private sef formatter = new sef();
/// <summary>
/// The constructor's call to o() replaces the field initializers, so a new instance starts with
/// saleCode, chargeDescriptor and duration all at 1. It also starts with "0.00", "000000", two
/// cleared dates and the flag false.
/// </summary>
public sAG()
 {
o();
}

public int o()
 {
arrivalDate.u();
departureDate.u();
extraChargeAmount.i("0.00");
extraChargesCode.i("000000");
duration = chargeDescriptor = saleCode = (int)1;
preferredCustomer = false;
return(int)0;
}
public int o(int value)
 {
// Only 0 through 7 are accepted; anything else throws 511 and keeps the old value.
if(value < (int)0 ||value >= (int)8)
  throw new Nl((int)511,"Invalid value for Hotel SaleCode.");
this.saleCode = value;
return(int)0;
}
public int k(int value)
 {
if(value < (int)0 ||value >= (int)8)
  throw new Nl((int)511,"Invalid value for Hotel SaleCode.");
chargeDescriptor = value;
return(int)0;
}
public int g(int value)
 {
// Inclusive range: 1 and 99 are accepted, 0 and 100 throw 511.
if(value < (int)1 ||value > (int)99)
  throw new Nl((int)511,"The valid hotel duration range is between 1 and 99 days.");
duration = value;
return(int)0;
}

public int R(string value)
 {
// The amount is passed to sef.b with 8 and 4; the charges code and both dates use 6 and 2.
return formatter.b(extraChargeAmount, value,(int)8,(int)4);
}
public int d(string value)
 {
return formatter.b(extraChargesCode, value,(int)6,(int)2);
}
public int p(string value)
 {
return formatter.b(arrivalDate, value,(int)6,(int)2);
}
public int w(string value)
 {
return formatter.b(departureDate, value,(int)6,(int)2);
}
public int s(bool value)
 {
preferredCustomer = value;
return(int)0;
}
public int l()
 {
return this.saleCode;
}
public int m()
 {
return chargeDescriptor;
}
public string J()
 {
return extraChargeAmount.H();
}
public string p()
 {
return extraChargesCode.H();
}
public string c()
 {
return arrivalDate.H();
}
public string x()
 {
return departureDate.H();
}
public bool t()
 {
return preferredCustomer;
}
public int g()
 {
return duration;
}

public int n(Nq output)
 {
int result = (int)0;
output.W("<HotelInfo>");
seq.c(output, "SaleCode", this.l());
seq.c(output, "ChargeDescriptor", m());
seq.R(output, "ExtraChargeAmount", this.J());
seq.R(output, "ExtraChargesCode", this.p());
seq.R(output, "ArrivalDate", this.c());
seq.R(output, "DepartureDate", x());
// The flag is written as "Y" or "N".
seq.R(output, "PreferredCustomer", t() ? "Y" :"N");
seq.c(output, "Duration", g());
output.W("</HotelInfo>");
return result;
}
public int A(string xml)
 {
int result = (int)0;
o();
if(xml.Length == (int)0 )
 return(int)0;
qH reader = new qH(this, new object());
seI query = new seI();
reader.cc(true);
reader.cj(xml);
// The values are applied in this order. The first one out of range throws 511, and every field
// after it keeps the reset value from o().
o(query.x(reader,"/HotelInfo/SaleCode"));
k(query.x(reader,"/HotelInfo/ChargeDescriptor"));
R(query.i(reader,"/HotelInfo/ExtraChargeAmount"));
d(query.i(reader,"/HotelInfo/ExtraChargesCode"));
this.p(query.i(reader,"/HotelInfo/ArrivalDate"));
w(query.i(reader,"/HotelInfo/DepartureDate"));
g(query.x(reader,"/HotelInfo/Duration"));
s(query.H(reader,"/HotelInfo/PreferredCustomer"));
return result;
}
}
}
