/*
 * Holds fifteen length-limited string fields, each behind a getter and setter pair. Every setter
 * runs ValidateLength before assigning, so a set that throws vC 501 (null or too long) leaves the
 * previous value in place. The constructor fills defaults through the same setters. eI differs
 * from the other setters: it passes the value through SPv.AA with the character set " -", then
 * validates and stores that result instead of the raw input.
 */
using landeRia;

namespace landeRia
{
internal sealed class SbD : System.ICloneable
{

#region Internal class methods

/// <summary>
/// All fields are strings, which are immutable, so this shallow copy cannot be changed through the
/// original.
/// </summary>
public object Clone()
{
	return this.MemberwiseClone();
}
private string identifier;
private string shortCode;
private string referenceA;
private string currencyCode;
private string countryCode;
private string statusCode;
private string referenceB;
private string description;
private string referenceC;
private string referenceD;
private string twoCharCode;
private string codeA;
private string codeB;
private string typeCode;
private string postalCode;
/// <summary>
/// Defaults go through the setters and so obey the same limits: g and b get "840", d gets "00", eq
/// gets "705", and the rest get "". No setter reads another field, so the order does not matter.
/// </summary>
public SbD()
{
	g( "840" );
	this.b( "840" );
	d( "00" );
	eq( "705" );
	R( "" );
	e( "" );
	q( "" );
	this.F( "" );
	V( "" );
	s( "" );
	u( "" );
	eR( "" );
	ee( "" );
	ec( "" );
	eI( "" );
}

public string XU()
{
	return identifier;
}

public string Xc()
{
	return shortCode;
}

public string Xk()
{
	return referenceA;
}

public string XW()
{
	return currencyCode;
}

public string XQ()
{
	return countryCode;
}

public string XA()
{
	return statusCode;
}

public string XZ()
{
	return description;
}

public string vJ()
{
	return referenceC;
}

public string vT()
{
	return referenceD;
}

public string vG()
{
	return twoCharCode;
}

public string vL()
{
	return codeA;
}

public string vI()
{
	return codeB;
}

public string vB()
{
	return typeCode;
}

public string vX()
{
	return postalCode;
}

public void R( string value )
{
	ValidateLength( value, 6 );
	identifier = value;
}

public void e( string value )
{
	ValidateLength( value, 4 );
	shortCode = value;
}

public void q( string value )
{
	ValidateLength( value, 13 );
	referenceA = value;
}

public void b( string value )
{
	ValidateLength( value, 3 );
	currencyCode = value;
}

public void g( string value )
{
	ValidateLength( value, 3 );
	countryCode = value;
}

public void d( string value )
{
	ValidateLength( value, 2 );
	statusCode = value;
}

public void F( string value )
{
	ValidateLength( value, 13 );
	referenceB = value;
}

public void V( string value )
{
	ValidateLength( value, 25 );
	description = value;
}

public void s( string value )
{
	ValidateLength( value, 12 );
	referenceC = value;
}

public void u( string value )
{
	ValidateLength( value, 13 );
	referenceD = value;
}

public void eR( string value )
{
	ValidateLength( value, 2 );
	twoCharCode = value;
}

public void ee( string value )
{
	ValidateLength( value, 4 );
	codeA = value;
}

public void ec( string value )
{
	ValidateLength( value, 4 );
	codeB = value;
}

public void eq( string value )
{
	ValidateLength( value, 3 );
	typeCode = value;
}

/// <summary>
/// The 9-character limit applies to stripped.K(), not to value, so input longer than 9 passes when
/// AA's result fits, and that result is what gets stored.
/// </summary>
public void eI( string value )
{
	vj stripped = new vj();
	SPW helper = new SPW();
	SPv.AA( stripped, value, " -" );
	ValidateLength( stripped.K(), 9 );
	postalCode = stripped.K();
}

/// <summary>
/// Empty text is allowed, and the limit is inclusive: maxLength 4 accepts "ABCD" but throws on
/// "ABCDE".
/// </summary>
private void ValidateLength( string value, int maxLength )
{
	if ( value == null )
	{
		throw new vC( 501,
		              "Field cannot be set to null. Set to empty string instead." );
	}
	if ( value.Length > maxLength )
	{
		throw new vC( 501,
		              "Maximum length for this field is " + maxLength.ToString() );
	}
}
#endregion
}
}
