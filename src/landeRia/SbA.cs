/*
 * Holds one line item of level 3 purchase data: twelve text fields kept in vj objects, plus an
 * integer quantity and a tax-included flag. Each text getter returns its field's K(). Each text
 * setter passes the value to that field's TI and returns its int status, while the quantity and
 * flag setters always return 0. The constructor runs R, so a new item starts with empty text,
 * quantity 0, flag false and debit/credit indicator "D".
 */
using System;
using landeRia;

namespace landeRia
{
internal sealed class SbA : System.ICloneable
{

#region Internal class methods

/// <summary>
/// MemberwiseClone copies field references, so the clone shares every vj object with this item,
/// while quantity and the flag are copied by value; SbR.Clone instead builds new vj objects.
/// </summary>
public object Clone()
{
	return this.MemberwiseClone();
}

private vj commodityCode = new vj();
private vj description = new vj();
private vj discountAmount = new vj();
private vj discountRate = new vj();
private vj productCode = new vj();
private int quantity;
private vj taxAmount = new vj();
private bool taxIncluded;
private vj taxRate = new vj();
private vj taxType = new vj();
private vj debitCreditIndicator = new vj();
private vj total = new vj();
private vj unitCost = new vj();
private vj units = new vj();

public SbA()
{
	R();
}

public string P()
{
	return commodityCode.K();
}

public string s()
{
	return description.K();
}

public string C()
{
	return discountAmount.K();
}

public string w()
{
	return discountRate.K();
}

public string m()
{
	return productCode.K();
}

public int Y()
{
	return quantity;
}

public string b()
{
	return taxAmount.K();
}

public bool t()
{
	return taxIncluded;
}

public string N()
{
	return taxRate.K();
}

public string d()
{
	return taxType.K();
}

public string V()
{
	return debitCreditIndicator.K();
}

public string q()
{
	return total.K();
}

public string j()
{
	return unitCost.K();
}

public string F()
{
	return units.K();
}

public int O( string value )
{
	return commodityCode.TI( value );
}


public int s( string value )
{
	return description.TI( value );
}

public int b( string value )
{
	return discountAmount.TI( value );
}

public int e( string value )
{
	return discountRate.TI( value );
}

public int l( string value )
{
	return productCode.TI( value );
}

public int x( int value )
{
	quantity = value;
	return 0;
}

public int a( string value )
{
	return taxAmount.TI( value );
}

public int m( bool value )
{
	taxIncluded = value;
	return 0;
}

public int K( string value )
{
	return taxRate.TI( value );
}

public int V( string value )
{
	return taxType.TI( value );
}

public int t( string value )
{
	return debitCreditIndicator.TI( value );
}

public int z( string value )
{
	return total.TI( value );
}

public int WH( string value )
{
	return unitCost.TI( value );
}

public int WW( string value )
{
	return units.TI( value );
}

/// <summary>
/// Resets every field through its own setter, ignoring their return values, and always returns 0.
/// </summary>
public int R()
{
	this.O( "" );
	s( "" );
	this.b( "" );
	e( "" );
	l( "" );
	this.x( 0 );
	a( "" );
	this.m( false );
	K( "" );
	V( "" );
	// The debit/credit indicator is the only text field reset to a non-empty value.
	this.t( "D" );
	z( "" );
	WH( "" );
	this.WW( "" );
	return 0;
}
#endregion
}
}
