/*
 * Wraps an SPv instance C; XM returns C.R applied to text.
 */
using landeRia;

namespace landeRia
{
internal class SbL : vU
{
public int XM( string text )
{
	return C.R( text );
}
public SPv C = new SPv();
public SbL() : base( new object() )
{
}
}
}
