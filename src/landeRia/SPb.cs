/*
 * Reads values from a ki configuration tree by path, then converts them to strings, integers or
 * booleans. Missing paths and read errors give "" rather than throwing, except in j. m and Y fill
 * '%' placeholders in a path template.
 */
using System.Security;
using Microsoft.Win32;
using landeRia;
namespace landeRia
{
internal sealed class SPb
{
public string P(ki config, string path)
{
if(config.WN(path))
{
try
{
config.Wk(path);
return config.ID();
}
catch(landeRia.vC)
{
return "";
}
}
else
return "";
}
public int s(ki config, string path)
{
return d(P(config, path));
}
public bool C(ki config, string path)
{
string value = P(config, path);

// Only the first character decides the result: '1', 'Y', 'y', 't' and 'T' give true, and anything
// else, or an empty value, gives false.
if(value.Length == 0) return false;

switch(value[0])
{
case '1':
case 'Y':
case 'y':
case 't':
case 'T' :
return true;
default :
return false;
}
}
public string w(ki config, string path)
{
try
{
config.Wk(path);
return config.Iy();
}
catch(landeRia.vC)
{
return "";
}
}
public int j(ki config, string path, vj result)
{
config.Wk(path);
return result.TI(config.ID());
}
public string P(ki config, string path, int index)
{
// The index is 1-based in the path, so index 0 with "item[%d]" reads "item[1]".
string indexedPath = m(path, new int[]{ index + 1 });
return P(config, indexedPath);
}
public string W(ki config, string basePath, string name)
{
Syb builder = new Syb();

if(basePath.Length == 0)
{
try
{
config.Wk("/");
}
catch(landeRia.vC)
{
return "";
}
builder.XM("/");
builder.XM(config.IH());
}
else
builder.XM(basePath);

builder.XM(name);

return P(config, builder.C());
}
public static string m(string format, int[] values)
{
string[] texts = new string[values.Length];

for(int i = 0; i < values.Length; i++)
{
texts[i] = values[i].ToString() ?? "";
}

return Y(format, texts);
}
/// <summary>
/// Each '%' and the character after it are replaced by the next value. Once the values run out,
/// placeholders are dropped, and a '%' at the very end is removed.
/// </summary>
public static string Y(string format, string[] values)
{
string result = "";
int next = 0;

for(int i = 0; i < format.Length; i++)
{
if(format[i] == '%')
{
if(next < values.Length)
result += values[next];
i++;
next++;
}
else
result += format[i];
}

return result;
}
/// <summary>
/// Reads an optional leading '-' and then digits, stopping at the first non-digit. "-12ab" gives
/// -12, and null or "" gives 0.
/// </summary>
public int d(string text)
{
if(text == null || text.Length == 0) return 0;

int value;
int sign = 1;
int index = 0;

if('-' == text[0])
{
sign = -1;
index++;
}

value = 0;

for(; index < text.Length; index++)
{
if(text[index] < '0' || text[index] > '9')
return sign * value;

value = 10 * value + (text[index] - '0');
}

return sign * value;
}

}

}
