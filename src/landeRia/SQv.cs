/*
 * Wraps one text value with a getter, setter and reset; the parameterless constructor resets it,
 * and Clone returns a shallow MemberwiseClone copy.
 */
using System;

namespace landeRia
{
	internal sealed class SQv : System.ICloneable
	{
		public object Clone()
		{
			return base.MemberwiseClone();
		}

		public SQv()
		{
			this.Bo();
		}

		public SQv(string value)
		{
			this.text.TI(value);
		}

		public string BS()
		{
			return this.text.K();
		}

		public int C(string value)
		{
			return this.text.TI(value);
		}

		public int Bo()
		{
			this.text.A();
			return 0;
		}

		private vj text = new vj();
	}
}
