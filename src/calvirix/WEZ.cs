/*
 * Holds one card-range entry, with card type, name, prefixes, lengths and kind set once by the
 * constructor.
 */
namespace calvirix
{
	internal sealed class WEZ
	{
		
		internal int F;
		
		internal string q;
		
		internal string[] G;
		
		internal int[] X;
		
		internal int C;
		
		internal WEZ(int cardType, string name, string[] prefixes, int[] lengths, int kind)
		{
			this.F = cardType;
			q = name;
			G = prefixes;
			X = lengths;
			this.C = kind;
		}
	}
}
