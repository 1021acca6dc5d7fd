/*
 * Holds sixteen strings in Nq fields and one int, each with a public getter and a protected
 * internal setter that returns what Nq.i returns. The constructor and bw clear every field, and
 * Clone makes a shallow copy.
 */
using System;
namespace quadeNex
{
	internal class ssA : System.ICloneable
	{
		private int number;

		/// <summary>
		/// MemberwiseClone copies the field references, so the clone shares the same Nq objects as
		/// the original and setters on either act on the same instances.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		private Nq value1 = new Nq();

		private Nq value2 = new Nq();

		private Nq value3 = new Nq();

		private Nq value4 = new Nq();

		private Nq value5 = new Nq();

		private Nq value6 = new Nq();

		private Nq value7 = new Nq();

		private Nq value8 = new Nq();

		private Nq value9 = new Nq();

		private Nq value10 = new Nq();

		private Nq value11 = new Nq();

		private Nq value12 = new Nq();

		private Nq value13 = new Nq();

		private Nq value14 = new Nq();

		private Nq value15 = new Nq();

		private Nq value16 = new Nq();

		public ssA()
		{
			this.bw();
		}

		public string n()
		{
			return value1.H();
		}

		public string w()
		{
			return value2.H();
		}

		public string p()
		{
			return value3.H();
		}

		public string V()
		{
			return value4.H();
		}

		public string c()
		{
			return value5.H();
		}

		public int k()
		{
			return number;
		}

		public string l()
		{
			return value6.H();
		}

		public string x()
		{
			return value7.H();
		}

		public string s()
		{
			return value8.H();
		}

		public string E()
		{
			return value9.H();
		}

		public string U()
		{
			return value10.H();
		}

		public string d()
		{
			return value11.H();
		}

		public string A()
		{
			return value12.H();
		}

		public string z()
		{
			return value13.H();
		}

		public string bn()
		{
			return value14.H();
		}

		public string bb()
		{
			return value15.H();
		}

		/// <summary>
		/// The setters map in declaration order, w to value1 through g to value16, except s, which
		/// sets number.
		/// </summary>
		protected internal int w(string value)
		{
			return value1.i(value);
		}

		protected internal int R(string value)
		{
			return value2.i(value);
		}

		protected internal int o(string value)
		{
			return value3.i(value);
		}

		protected internal int E(string value)
		{
			return value4.i(value);
		}

		protected internal int d(string value)
		{
			return value5.i(value);
		}

		/// <summary>
		/// Unlike the string setters, this always returns 0.
		/// </summary>
		protected internal int s(int value)
		{
			number = value;
			return 0;
		}

		protected internal int U(string value)
		{
			return value6.i(value);
		}

		protected internal int H(string value)
		{
			return value7.i(value);
		}

		protected internal int y(string value)
		{
			return value8.i(value);
		}

		protected internal int c(string value)
		{
			return value9.i(value);
		}

		protected internal int p(string value)
		{
			return value10.i(value);
		}

		protected internal int k(string value)
		{
			return value11.i(value);
		}

		protected internal int V(string value)
		{
			return value12.i(value);
		}

		protected internal int t(string value)
		{
			return value13.i(value);
		}

		protected internal int J(string value)
		{
			return value14.i(value);
		}

		protected internal int m(string value)
		{
			return value15.i(value);
		}

		/// <summary>
		/// value16 is only written here; no getter in this class returns it.
		/// </summary>
		protected internal int g(string value)
		{
			return value16.i(value);
		}

		/// <summary>
		/// Resets all sixteen strings through u and sets number to 0, then returns 0. The
		/// constructor relies on this for the starting state.
		/// </summary>
		public int bw()
		{
			value1.u();
			value2.u();
			value3.u();
			value4.u();
			value5.u();
			value6.u();
			value7.u();
			value8.u();
			value9.u();
			value10.u();
			value11.u();
			value12.u();
			value13.u();
			value14.u();
			value15.u();
			value16.u();
			number = 0;
			return 0;
		}
	}
}
