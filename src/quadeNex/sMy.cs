/*
 * Holds Level 2 addendum values for card types 0 to 2 and moves them between three forms. These
 * are getters and setters, an XML aggregate written by p(Nq) and read by k, and fixed-width fields
 * appended to a request buffer by V. Setters pass each value to L.b with a length and a second
 * number, and p() resets every field.
 */
using System;
using System.Runtime.CompilerServices;

namespace quadeNex
{
internal sealed class sMy : sse
{
#region    global members
private Nq chargeDescriptor = new Nq();
private Nq cardholderReference = new Nq();
private Nq salesTax = new Nq();
private Nq shippedToZip = new Nq();
private Nq supplierNumber = new Nq();
private int cardType;
private bool taxExempt;
private Nq localSalesTax = new Nq();
private Nq purchaseOrderNumber = new Nq();
private int processor;
#endregion

/* Constructor */
public sMy()
{
// New instances start from the same cleared state that p() produces.
this.p();
}
#region    emulation configuration 

public string V()
{
return chargeDescriptor.H();
}

public string U()
{
return cardholderReference.H();
}

public string J()
{
return salesTax.H();
}

public string l()
{
return shippedToZip.H();
}

public string A()
{
return supplierNumber.H();
}

public int n()
{
return cardType;
}

public bool m()
{
return taxExempt;
}

public string E()
{
return localSalesTax.H();
}

public string H()
{
return this.purchaseOrderNumber.H();
}

public int d()
{
return processor;
}

public int w(string value)
{
return L.b(chargeDescriptor, value, 40, 0);
}

public int R(string value)
{
return L.b(cardholderReference, value, 17, 0);
}

public int o(string value)
{
return L.b(salesTax, value, 6, 2);
}

public int E(string value)
{
return L.b(shippedToZip, value, 6, 1);
}

public int d(string value)
{
return L.b(supplierNumber, value, 9, 0);
}

public int s(int value)
{
// Card type must be 0, 1 or 2 (error 605); the processor must be 0 or 1 (error 502 in c).
if((!((value >= 0 && value < 3))))
throw new Nl(605, "Invalid Card Type.");
cardType = value;
return 0;
}

public int U(bool value)
{
taxExempt = value;
return 0;
}

public int H(string value)
{
return L.b(localSalesTax, value, 12, 2);
}

public int y(string value)
{
return L.b(this.purchaseOrderNumber, value, 25, 0);
}

public int c(int value)
{
if((!((value >= 0 && value < 2))))
throw new Nl(502, "Invalid Processor.");
processor = value;
return 0;
}

public int p()
{
chargeDescriptor.u();
cardholderReference.u();
salesTax.u();
shippedToZip.u();
supplierNumber.u();
cardType = 0;
taxExempt = false;
localSalesTax.u();
this.purchaseOrderNumber.u();
processor = 0;
return 0;
}

public int p(Nq buffer)
{
buffer.u();
buffer.W("<VitalModuleAggregate>\n<Level2Addendum>\n");
L.t(buffer, "CardType", n());
// Card types 0 and 1, and type 2 with processor 1, write tax-exempt, local tax and PO number; type
// 2 with any other processor writes the supplier, cardholder reference, zip, sales tax and charge
// descriptor elements instead.
switch (n())
{
case 0 :
case 1 :
L.p(buffer, "IsTaxExempt", m() ? "1" : "0");
L.p(buffer, "LocalSalesTax", E());
L.p(buffer, "PurchaseOrderNumber", this.H());
break;
case 2 :
if((d() == 1))
{
L.p(buffer, "IsTaxExempt", m() ? "1" : "0");
L.p(buffer, "LocalSalesTax", E());
L.p(buffer, "PurchaseOrderNumber", this.H());
}
else
{
L.p(buffer, "AmexSupplierNumber", this.A());
L.p(buffer, "AmexCardholderReference", U());
L.p(buffer, "AmexShippedToZip", this.l());
L.p(buffer, "AmexSalesTax", this.J());
L.p(buffer, "AmexChargeDescriptor", this.V());
}
break;
}
buffer.W("</Level2Addendum>\n</VitalModuleAggregate>\n");
return 0;
}

public int k(string aggregate)
{
// The processor survives the reset, since p() sets it to 0 and the aggregate does not carry it.
int currentProcessor = d();
this.p();
c(currentProcessor);
qH parser = new qH(this,(new object()));
parser.V("AllowReservedCharacters=true");
parser.cc(true);
parser.cj(aggregate);
// A missing root or Level2Addendum element becomes Nl 592 with its own message.
try {
parser.cS("/VitalModuleAggregate");}
catch(Nl){
throw new Nl(592,"This is not a Vital Module Aggregate.");}
try {
parser.cS("/VitalModuleAggregate/Level2Addendum");}
catch(Nl){
throw new Nl(592,"Aggregate does not contain Level 2 data.");}
seI reader = new seI();
// Each value goes through its setter, so the length rules apply and a CardType outside 0 to 2
// throws 605; IsTaxExempt is true only when it converts to 1.
this.w(reader.i(parser, "/VitalModuleAggregate/Level2Addendum/AmexChargeDescriptor"));
this.R(reader.i(parser, "/VitalModuleAggregate/Level2Addendum/AmexCardholderReference"));
this.o(reader.i(parser, "/VitalModuleAggregate/Level2Addendum/AmexSalesTax"));
this.E(reader.i(parser, "/VitalModuleAggregate/Level2Addendum/AmexShippedToZip"));
this.d(reader.i(parser, "/VitalModuleAggregate/Level2Addendum/AmexSupplierNumber"));
this.s(m(reader.i(parser, "/VitalModuleAggregate/Level2Addendum/CardType")));
this.U(m(reader.i(parser, "/VitalModuleAggregate/Level2Addendum/IsTaxExempt")) == 1);
this.H(reader.i(parser, "/VitalModuleAggregate/Level2Addendum/LocalSalesTax"));
this.y(reader.i(parser, "/VitalModuleAggregate/Level2Addendum/PurchaseOrderNumber"));
return 0;
}

public int V(rM buffer)
{
bool sendAmexData = false;
switch (n())
{
case 2 :
sendAmexData = d() != 1;
break;
case 0 :
case 1 :
sendAmexData = false;
break;
}
// These fields are written only for card type 2 when the processor is not 1, at fixed widths 9,
// 17, 6, 6 and 40; sales tax goes through L.J instead of L.u.
if(sendAmexData)
{
L.u(buffer, this.A(), 9);
L.u(buffer, this.U(), 17);
L.u(buffer, this.l(), 6);
L.J(buffer, this.J(), 6);
L.u(buffer, this.V(), 40);
}
return 0;
}
#endregion 
}
}
