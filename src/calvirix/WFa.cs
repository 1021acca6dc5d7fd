/*
 * Holds eight string slots and a flag, each with its own getter and setter. T clears everything,
 * and the constructor calls T, so a new instance matches a reset one.
 */
using System;
using ibc007m;
using ibc046m;
using calvirix;
using ibc179m;
using ibc200m;
using ibc203m;
using ibc214m;
using ibc217m;
using ibc225m;
using ibc229m;
using ibc235m;
using ibc336m1420;
using ibc37m;
using ibc41m;

namespace calvirix
{
	/// <summary>
	/// A record of eight strings and one flag. Clone gives a copy string holders of its own, with
	/// the same text as the source.
	/// </summary>
	internal sealed class WFa : ICloneable
	{
		public object Clone()
		{
			// OwnFields receives both the source and the shallow copy, so that the copy ends up
			// with holders of its own.
			return BitPad.OwnFields(this, MemberwiseClone());
		}

		private BitPad value1 = new BitPad();
		private BitPad value2 = new BitPad();
		private BitPad value3 = new BitPad();
		private BitPad value4 = new BitPad();
		private BitPad value5 = new BitPad();
		private BitPad value6 = new BitPad();
		private BitPad value7 = new BitPad();
		private BitPad value8 = new BitPad();
		private bool flag = false;

		public WFa()
		{
			T();
		}

		public string n()
		{
			return value1.o();
		}

		public string o()
		{
			return value2.o();
		}

		public string E()
		{
			return value3.o();
		}

		public string A()
		{
			return value4.o();
		}

		public string d()
		{
			return value5.o();
		}

		public string h()
		{
			return value6.o();
		}

		public string g()
		{
			return value7.o();
		}

		public string s()
		{
			return value8.o();
		}

		public bool L()
		{
			return flag;
		}

		/// <summary>
		/// Getter and setter names do not match: n pairs with k, o with Q, E with C, A with p, d()
		/// with i, h with B, g() with L(string), and s with d(string). Each setter returns what the
		/// holder's k returns.
		/// </summary>
		public int k(string value)
		{
			return value1.k(value);
		}

		public int Q(string value)
		{
			return value2.k(value);
		}

		public int C(string value)
		{
			return value3.k(value);
		}

		public int p(string value)
		{
			return value4.k(value);
		}

		public int i(string value)
		{
			return value5.k(value);
		}

		public int B(string value)
		{
			return value6.k(value);
		}

		public int L(string value)
		{
			return value7.k(value);
		}

		public int d(string value)
		{
			return value8.k(value);
		}

		/// <summary>
		/// L() reads this flag, while L(string) writes value7; V always returns 0.
		/// </summary>
		public int V(bool value)
		{
			flag = value;
			return 0;
		}

		public int T()
		{
			value1.N();
			value2.N();
			value3.N();
			value4.N();
			value5.N();
			value6.N();
			value7.N();
			value8.N();
			flag = false;
			return 0;
		}
	}
}
