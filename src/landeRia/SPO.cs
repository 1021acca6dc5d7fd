/*
 * Holds a static table of card definitions. Each SPR stores a type number, a name, a set of
 * leading-digit prefixes, a list of lengths and a trailing category number. Each length list has
 * ten slots, and unused slots are filled with -1. The type numbers are not unique: type 5 covers
 * two Diners Club entries and type 8 covers two Maestro entries. Prefixes also overlap between
 * entries, for example the "4" of Visa and "4026" of Visa Electron, and "50" appears in both
 * Maestro rows.
 */
using System.Security;
using Microsoft.Win32;
using landeRia;
namespace landeRia
{
internal sealed class SPR
{internal int J;
internal string w;
internal string[] dnx;
internal int[] dny;
internal int T;
/// <summary>
/// Stores the arguments without copying the arrays, so the table entries share them.
/// </summary>
internal SPR(int cardType, string name, string[] prefixes, int[] lengths, int category)
{
J = cardType;
w = name;
dnx = prefixes;
dny = lengths;
T = category;
}
}
internal sealed class SPO
{public SPO()
{
}
/// <summary>
/// The two Maestro rows have the same prefixes and differ only in their lengths, 12 to 15 in one
/// row and 16 to 19 in the other.
/// </summary>
public static SPR[] h = new SPR[]{ new SPR(1, "Visa", new string[]{ "4" } , new int[]{ 13, 16, 19, -1, -1, -1, -1, -1, -1, -1 } , 0) , new SPR(7, "Visa Electron", new string[]{ "4026", "417500", "4405", "4508", "4844", "4913", "4917" } , new int[]{ 16, -1, -1, -1, -1, -1, -1, -1, -1, -1 } , 1) , new SPR(2, "MasterCard", new string[]{ "51", "52", "53", "54", "55", "2" } , new int[]{ 16, 17, 18, 19, -1, -1, -1, -1, -1, -1 } , 0) , new SPR(3, "American Express", new string[]{ "34", "37" } , new int[]{ 15, -1, -1, -1, -1, -1, -1, -1, -1, -1 } , 0) , new SPR(4, "Discover", new string[]{ "6011", "65", "64" } , new int[]{ 16, 19, -1, -1, -1, -1, -1, -1, -1, -1 } , 2) , new SPR(6, "Japan Credit Bureau (JCB)", new string[]{ "308", "309", "31", "33", "35" } , new int[]{ 10, 11, 12, 13, 14, 15, 16, 17, 18, 19 } , 0) , new SPR(5, "Diners Club Carte Blanche", new string[]{ "300", "301", "302", "303", "304", "305" } , new int[]{ 14, 16, -1, -1, -1, -1, -1, -1, -1, -1 } , 0) , new SPR(5, "Diners Club International", new string[]{ "36", "38", "39" } , new int[]{ 14, 15, 16, 17, 18, 19, -1, -1, -1, -1 } , 0) , new SPR(9, "China UnionPay", new string[]{ "62", "81", "88" } , new int[]{ 13, 14, 15, 16, 17, 18, 19, -1, -1, -1 } , 1) , new SPR(10, "Irish Laser Card", new string[]{ "6304", "6706", "6709", "6771" } , new int[]{ 16, 17, 18, 19, -1, -1, -1, -1, -1, -1 } , 1) , new SPR(8, "Maestro International", new string[]{ "50", "5612", "5893", "0604", "60", "63", "67" } , new int[]{ 12, 13, 14, 15, -1, -1, -1, -1, -1, -1 } , 0) , new SPR(8, "Maestro International", new string[]{ "50", "5612", "5893", "0604", "60", "63", "67" } , new int[]{ 16, 17, 18, 19, -1, -1, -1, -1, -1, -1 } , 0) };}
}
