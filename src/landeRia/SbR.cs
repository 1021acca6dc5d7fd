/*
 * Holds sixteen text fields in vj objects plus one integer. Getters return each field's K().
 * Setters are protected internal, so only this assembly or subclasses can set values; each returns
 * the TI status, except Xk, which always returns 0. The constructor calls Mr, which clears every
 * vj in place and zeroes the integer. Clone is virtual and gives the copy new vj objects filled
 * from the originals' text, so later TI calls on one object do not reach the other.
 */
using System;
using landeRia;

namespace landeRia
{
internal class SbR : System.ICloneable
{
private int numericValue;

/// <summary>
/// MemberwiseClone creates an object of the runtime type, copying numericValue and any subclass
/// fields; the sixteen shared vj references are then replaced one by one. A vj field added later
/// needs its own CopyOf line, or the copy will share it.
/// </summary>
public virtual object Clone()
{
	SbR copy = (SbR)this.MemberwiseClone();
	copy.value1 = CopyOf( value1 );
	copy.value2 = CopyOf( value2 );
	copy.value3 = CopyOf( value3 );
	copy.value4 = CopyOf( value4 );
	copy.value5 = CopyOf( value5 );
	copy.value6 = CopyOf( value6 );
	copy.value7 = CopyOf( value7 );
	copy.value8 = CopyOf( value8 );
	copy.value9 = CopyOf( value9 );
	copy.value10 = CopyOf( value10 );
	copy.value11 = CopyOf( value11 );
	copy.value12 = CopyOf( value12 );
	copy.value13 = CopyOf( value13 );
	copy.value14 = CopyOf( value14 );
	copy.value15 = CopyOf( value15 );
	copy.value16 = CopyOf( value16 );
	return copy;
}

/// <summary>
/// Builds a fresh vj and sets it to source's text; a null source throws at source.K().
/// </summary>
private static vj CopyOf( vj source )
{
	vj result = new vj();
	result.TI( source.K() );
	return result;
}

private vj value1 = new vj();
private vj value2 = new vj();
private vj value3 = new vj();
private vj value4 = new vj();
private vj value5 = new vj();
private vj value6 = new vj();
private vj value7 = new vj();
private vj value8 = new vj();
private vj value9 = new vj();
private vj value10 = new vj();
private vj value11 = new vj();
private vj value12 = new vj();
private vj value13 = new vj();
private vj value14 = new vj();
private vj value15 = new vj();
private vj value16 = new vj();

public SbR()
{
	Mr();
}

/// <summary>
/// Clears each vj in place with A() rather than replacing it, and sets the integer to 0. The
/// constructor also calls this. Always returns 0.
/// </summary>
public int Mr()
{
	value1.A();
	value2.A();
	value3.A();
	this.value4.A();
	value5.A();
	value6.A();
	this.value7.A();
	value8.A();
	this.value9.A();
	value10.A();
	value11.A();
	value12.A();
	value13.A();
	value14.A();
	value15.A();
	value16.A();
	numericValue = 0;
	return 0;
}

/// <summary>
/// Getters follow the setter order: h to d read value1 to value5, t reads the integer, and b to MN
/// read value6 to value15.
/// </summary>
public string h()
{
	return value1.K();
}

public string N()
{
	return value2.K();
}

public string x()
{
	return value3.K();
}

public string i()
{
	return this.value4.K();
}

public string d()
{
	return value5.K();
}

public int t()
{
	return numericValue;
}

public string b()
{
	return value6.K();
}

public string q()
{
	return value7.K();
}

public string P()
{
	return value8.K();
}

public string a()
{
	return value9.K();
}

public string w()
{
	return value10.K();
}

public string Y()
{
	return value11.K();
}

public string u()
{
	return value12.K();
}

public string Mh()
{
	return value13.K();
}

public string MM()
{
	return value14.K();
}

public string MN()
{
	return value15.K();
}

/// <summary>
/// XM to Xc write value1 to value5, Xk writes the integer, and XW to vX write value6 to value16,
/// each returning its TI status.
/// </summary>
protected internal int XM( string text )
{
	return value1.TI( text );
}

protected internal int XS( string text )
{
	return value2.TI( text );
}

protected internal int Xo( string text )
{
	return value3.TI( text );
}

protected internal int XU( string text )
{
	return this.value4.TI( text );
}

protected internal int Xc( string text )
{
	return value5.TI( text );
}

protected internal int Xk( int number )
{
	numericValue = number;
	return 0;
}

protected internal int XW( string text )
{
	return value6.TI( text );
}

protected internal int XQ( string text )
{
	return value7.TI( text );
}

protected internal int XA( string text )
{
	return value8.TI( text );
}

protected internal int XZ( string text )
{
	return value9.TI( text );
}

protected internal int vJ( string text )
{
	return value10.TI( text );
}

protected internal int vT( string text )
{
	return value11.TI( text );
}

protected internal int vG( string text )
{
	return value12.TI( text );
}

protected internal int vL( string text )
{
	return value13.TI( text );
}

protected internal int vI( string text )
{
	return value14.TI( text );
}

protected internal int vB( string text )
{
	return value15.TI( text );
}

protected internal int vX( string text )
{
	return value16.TI( text );
}
}
}
