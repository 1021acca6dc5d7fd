/*
 * Holds a key and a text value, both "" unless set by a constructor or by XM and XS; d and j read
 * them back, and Clone copies both strings.
 */
using landeRia;

namespace landeRia
{
internal sealed class Sbb : System.ICloneable
{
#region Internal class methods
public object Clone()
{
	return this.MemberwiseClone();
}
private string key = "";
private string value = "";
public Sbb()
{
}
public Sbb( string name )
{
	key = name;
	this.value = "";
}
public Sbb( string name, string text )
{
	key = name;
	this.value = text;
}
public string d()
{
	return key;
}
public string j()
{
	return this.value;
}
public void XM( string name )
{
	key = name;
}
public void XS( string text )
{
	this.value = text;
}
#endregion
}
}
