/*
 * Holds an int Y, a long D and one Nq string, each with a getter and setter. g zeroes all three
 * and runs from the constructor, and Clone shares X with the copy.
 */
using System;
namespace quadeNex
{
	internal sealed class ssJ : System.ICloneable
	{
		internal int Y;

		internal long D;

		public Nq X = new Nq();

		internal ssJ()
		{
			g();
		}

		internal int g()
		{
			Y = 0;
			this.D = 0L;
			X.u();
			return 0;
		}

		public string l()
		{
			return X.H();
		}

		public int m(string value)
		{
			return X.i(value);
		}

		public int w()
		{
			return Y;
		}

		public int p(int value)
		{
			int result = 0;
			Y = value;
			return result;
		}

		public long t()
		{
			return this.D;
		}

		public int d(long value)
		{
			int result = 0;
			this.D = value;
			return result;
		}

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
