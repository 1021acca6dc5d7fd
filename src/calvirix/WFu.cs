/*
 * Stores the fields read from a transaction response: twenty strings in BitPads, three ints and
 * two bools, each with a getter and a setter. Wu resets every field and returns base.s(). Both the
 * constructor and WFv.z run it. Getter and setter names do not pair up: respA84 is read by n() but
 * set by o(string).
 */
namespace calvirix
{
	/// <summary>
	/// Holds parsed transaction detail fields. Clone gives a copy BitPad instances of its own, with
	/// the text of the original.
	/// </summary>
	internal sealed class WFu : Wni
	{
		public override object Clone()
		{
			return BitPad.OwnFields(this, MemberwiseClone());
		}
	
		private BitPad respA84 = new BitPad();

		private BitPad respA97 = new BitPad();

		private BitPad respA302 = new BitPad();

		private BitPad respA303 = new BitPad();

		private BitPad respA301 = new BitPad();

		private BitPad respA92 = new BitPad();

		private BitPad respA83 = new BitPad();

		private BitPad respA88 = new BitPad();

		private BitPad respA32 = new BitPad();

		private BitPad respA60 = new BitPad();

		/// <summary>
		/// Filled by WFv.cy from A91 through rP.n; Wu puts it back to 0.
		/// </summary>
		private int respA91;

		private int respA80;

		private int respA64;

		/// <summary>
		/// True only when WFv.cy finds that its A62 comparison with "2" returns 0.
		/// </summary>
		private bool respA62;

		/// <summary>
		/// True only when WFv.cy finds that its A65 comparison with "Y" returns 0.
		/// </summary>
		private bool respA65;

		private BitPad respA66 = new BitPad();

		private BitPad respA96 = new BitPad();

		private BitPad respA63 = new BitPad();

		private BitPad respA94 = new BitPad();

		private BitPad respA95 = new BitPad();

		private BitPad respA61 = new BitPad();

		private BitPad respA89 = new BitPad();

		private BitPad respA81 = new BitPad();

		private BitPad respA69 = new BitPad();

		private BitPad respA82 = new BitPad();
	
		public WFu()
		{
			Wu();
		}
	
		public string n()
		{
			return respA84.o();
		}
	
		public string F()
		{
			return respA97.o();
		}
	
		public string E()
		{
			return respA302.o();
		}
	
		public string u()
		{
			return respA303.o();
		}
	
		public string L()
		{
			return respA301.o();
		}
	
		public string C()
		{
			return respA92.o();
		}
	
		public string h()
		{
			return respA83.o();
		}
	
		public string s()
		{
			return respA88.o();
		}
	
		public string i()
		{
			return respA32.o();
		}
	
		public string J()
		{
			return respA60.o();
		}
	
		public int WP()
		{
			return respA91;
		}
	
		public int Wr()
		{
			return respA80;
		}
	
		public int Wt()
		{
			return respA64;
		}
	
		public bool Wm()
		{
			return respA62;
		}
	
		public bool Wv()
		{
			return respA65;
		}
	
		public string Z()
		{
			return respA66.o();
		}
	
		public string WG()
		{
			return respA96.o();
		}
	
		public string WW()
		{
			return respA63.o();
		}
	
		public string Wy()
		{
			return respA94.o();
		}
	
		public string Wn()
		{
			return respA95.o();
		}
	
		public string WF()
		{
			return respA61.o();
		}
	
		public string WK()
		{
			return respA89.o();
		}
	
		public string Wa()
		{
			return respA81.o();
		}
	
		public string WE()
		{
			return respA69.o();
		}
	
		public string Wb()
		{
			return respA82.o();
		}
	
		public int o(string value)
		{
			return respA84.k(value);
		}
	
		public int d(string value)
		{
			return respA97.k(value);
		}
	
		public int J(string value)
		{
			return respA302.k(value);
		}
	
		public int h(string value)
		{
			return respA303.k(value);
		}
	
		public int C(string value)
		{
			return respA301.k(value);
		}
	
		/// <summary>
		/// Sets respA92, not respA84, which n() returns.
		/// </summary>
		public int n(string value)
		{
			return respA92.k(value);
		}
	
		public int x(string value)
		{
			return respA83.k(value);
		}
	
		public int R(string value)
		{
			return respA88.k(value);
		}
	
		public int M(string value)
		{
			return respA32.k(value);
		}
	
		public int V(string value)
		{
			return respA60.k(value);
		}
	
		/// <summary>
		/// Setters for the int and bool fields store the value as given and always return 0.
		/// </summary>
		public int oC(int value)
		{
			respA91 = value;
			return 0;
		}
	
		public int oK(int value)
		{
			respA80 = value;
			return 0;
		}
	
		public int oI(int value)
		{
			respA64 = value;
			return 0;
		}
	
		public int oq(bool value)
		{
			respA62 = value;
			return 0;
		}
	
		public int oP(bool value)
		{
			respA65 = value;
			return 0;
		}
	
		public int oe(string value)
		{
			return respA66.k(value);
		}
	
		public int oo(string value)
		{
			return respA96.k(value);
		}
	
		public int oW(string value)
		{
			return respA63.k(value);
		}
	
		public int oy(string value)
		{
			return respA94.k(value);
		}
	
		public int ot(string value)
		{
			return respA95.k(value);
		}
	
		public int of(string value)
		{
			return respA61.k(value);
		}
	
		public int od(string value)
		{
			return respA89.k(value);
		}
	
		public int oS(string value)
		{
			return respA81.k(value);
		}
	
		public int oJ(string value)
		{
			return respA69.k(value);
		}
	
		public int oh(string value)
		{
			return respA82.k(value);
		}
	
		/// <summary>
		/// Every field must be listed here, so that no value from an earlier response survives a
		/// reset.
		/// </summary>
		public int Wu()
		{
			respA84.N();
			respA97.N();
			respA302.N();
			respA303.N();
			respA301.N();
			respA92.N();
			respA83.N();
			respA88.N();
			respA32.N();
			respA60.N();
			respA91 = 0;
			respA80 = 0;
			respA64 = 0;
			respA62 = false;
			respA65 = false;
			respA66.N();
			respA96.N();
			respA63.N();
			respA94.N();
			respA95.N();
			respA61.N();
			respA89.N();
			respA81.N();
			respA69.N();
			respA82.N();
			return base.s();
		}
	}
}
