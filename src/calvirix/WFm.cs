/*
 * Keeps one GenKey in a BitPad; F, also run by the constructor, calls genKey.N() and returns Wa().
 */
namespace calvirix
{
	internal sealed class WFm : WFb
	{
		private BitPad genKey = new BitPad();
	
		public WFm()
		{
			this.F();
			return ;
		}
	
		public string u()
		{
			return genKey.o();
		}
	
		public int o(string value)
		{
			return genKey.k(value);
		}
	
		public int F()
		{
			genKey.N();
			return Wa();
		}
	}
}
