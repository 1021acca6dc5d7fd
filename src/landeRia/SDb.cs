/*
 * b returns a string's length, or 0 when that throws; h compares two strings after lowercasing
 * both with invariant culture.
 */
using System;
using System.Globalization;
using vi.vi;
using vk;
namespace landeRia
{
internal class SDb
{
public int b( string text )
{
try
{
return text.Length;
}
catch ( System.Exception )
{
return 0;
}
}
public virtual int h( string first, string second )
{
return vk.u( first.ToLower( System.Globalization.CultureInfo.InvariantCulture ), second.ToLower( System.Globalization.CultureInfo.InvariantCulture ) );
}
public SPv o = new SPv();
}
}
