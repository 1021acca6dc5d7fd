/*
 * A response record of fourteen string holders and three ints, each with its own getter and
 * setter. String setters return what the holder's k returns, and int setters return 0. The
 * constructor runs Wa to set the starting state.
 */
using System;
using ibc007m;
using ibc046m;
using calvirix;
using ibc179m;
using ibc191m;
using ibc200m;
using ibc203m;
using ibc214m;
using ibc217m;
using ibc225m;
using ibc229m;
using ibc235m;
using ibc265m;
using ibc310m;
using ibc336m1420;
using ibc37m;
using ibc41m;
using ibc901m;

namespace calvirix
{
	/// <summary>
	/// A response record. Clone gives copies string holders of their own.
	/// </summary>
	internal class WFb : ICloneable
	{
		public object Clone()
		{
			return BitPad.OwnFields(this, MemberwiseClone());
		}

		private BitPad text1 = new BitPad();
		private int number1;
		private BitPad text2 = new BitPad();
		private BitPad text3 = new BitPad();
		private BitPad text4 = new BitPad();
		private BitPad text5 = new BitPad();
		private BitPad text6 = new BitPad();
		private BitPad text7 = new BitPad();
		private BitPad text8 = new BitPad();
		private BitPad text9 = new BitPad();
		private BitPad text10 = new BitPad();
		private BitPad text11 = new BitPad();
		private int number2;
		private int number3;
		private BitPad text12 = new BitPad();
		private BitPad text13 = new BitPad();
		private BitPad text14 = new BitPad();

		public WFb()
		{
			Wa();
		}

		public string n()
		{
			return text1.o();
		}

		public int F()
		{
			return number1;
		}

		public string E()
		{
			return text2.o();
		}

		public string u()
		{
			return text3.o();
		}

		public string L()
		{
			return text4.o();
		}

		public string C()
		{
			return text5.o();
		}

		public string h()
		{
			return text6.o();
		}

		public string s()
		{
			return text7.o();
		}

		public string i()
		{
			return text8.o();
		}

		public string J()
		{
			return text9.o();
		}

		public string Z()
		{
			return text10.o();
		}

		public string WG()
		{
			return text11.o();
		}

		public int WW()
		{
			return number2;
		}

		public int Wy()
		{
			return number3;
		}

		public string Wn()
		{
			return text12.o();
		}

		public string WF()
		{
			return text13.o();
		}

		public string WK()
		{
			return text14.o();
		}

		/// <summary>
		/// Names do not pair: n with h, F with R, E with d, u with k, L with J, C with w, h() with
		/// s, s() with V, i with i, J() with E, Z() with M, WG with p, WW with Y, Wy with Z, Wn
		/// with lq, WF with ll, and WK with lO.
		/// </summary>
		public int h(string value)
		{
			return text1.k(value);
		}

		public int R(int value)
		{
			number1 = value;
			return 0;
		}

		public int d(string value)
		{
			return text2.k(value);
		}

		public int k(string value)
		{
			return text3.k(value);
		}

		public int J(string value)
		{
			return text4.k(value);
		}

		public int w(string value)
		{
			return text5.k(value);
		}

		public int s(string value)
		{
			return text6.k(value);
		}

		public int V(string value)
		{
			return text7.k(value);
		}

		public int i(string value)
		{
			return text8.k(value);
		}

		public int E(string value)
		{
			return text9.k(value);
		}

		public int M(string value)
		{
			return text10.k(value);
		}

		public int p(string value)
		{
			return text11.k(value);
		}

		public int Y(int value)
		{
			number2 = value;
			return 0;
		}

		public int Z(int value)
		{
			// 21 is stored as 4, and every other value is kept as given; for example, Z(21) makes
			// Wy() return 4, and Z(7) makes it return 7.
			if (value == 21)
				number3 = 4;
			else
				number3 = value;
			return 0;
		}

		public int lq(string value)
		{
			return text12.k(value);
		}

		/// <summary>
		/// Unlike the other setters, this one is protected internal, so only derived types or the
		/// same assembly can set text13.
		/// </summary>
		protected internal int ll(string value)
		{
			return text13.k(value);
		}

		public int lO(string value)
		{
			return text14.k(value);
		}

		/// <summary>
		/// Ints go back to 0 and the listed holders are cleared, which is the same state the
		/// constructor produces.
		/// </summary>
		public int Wa()
		{
			text1.N();
			number1 = 0;
			text2.N();
			text3.N();
			text4.N();
			text5.N();
			text6.N();
			text7.N();
			text8.N();
			text9.N();
			text10.N();
			text11.N();
			number2 = 0;
			number3 = 0;
			text13.N();
			text14.N();
			return 0;
		}
	}
}
