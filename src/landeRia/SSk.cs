/*
 * Keeps sale, return and net totals for one payment type, with amounts as text and counts as
 * integers. Count setters that take text parse it with Int32.Parse and store 0 on any
 * SystemException, so "" or "abc" give 0 while "12" gives 12. BW sets the return count from an int
 * directly. Clone copies the vj references, so a clone and its original share the amount objects.
 */
using System;

namespace landeRia
{
	/// <summary>
	/// Holds sale, return and net totals for one payment type.
	/// </summary>
	internal sealed class SSk : ICloneable
	{
		public SSk()
		{
			this.b();
		}

		public string P()
		{
			return this.netAmount.K();
		}

		public string s()
		{
			return this.returnAmount.K();
		}

		public string C()
		{
			return this.saleAmount.K();
		}

		public int w()
		{
			return this.netCount;
		}

		public int m()
		{
			return this.returnCount;
		}

		public int Y()
		{
			return this.saleCount;
		}

		public int BU(string value)
		{
			return this.netAmount.TI(value);
		}

		public int Bc(string value)
		{
			return this.returnAmount.TI(value);
		}

		public int Bk(string value)
		{
			return this.saleAmount.TI(value);
		}

		public int BW(int value)
		{
			this.returnCount = value;
			return 0;
		}

		public int BQ(string value)
		{
			this.netCount = ParseInt(value);
			return 0;
		}

		public int BA(string value)
		{
			this.returnCount = ParseInt(value);
			return 0;
		}

		public int BZ(string value)
		{
			this.saleCount = ParseInt(value);
			return 0;
		}

		public int b()
		{
			this.netAmount.A();
			this.returnAmount.A();
			this.saleAmount.A();
			this.netCount = 0;
			this.returnCount = 0;
			this.saleCount = 0;
			return 0;
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// Int32.Parse throws FormatException, OverflowException or ArgumentNullException, all
		/// subclasses of SystemException, so null and values beyond the Int32 range also become 0.
		/// </summary>
		private int ParseInt(string value)
		{
			try {
				return System.Int32.Parse(value);		
			}
			catch(SystemException) {
				return 0;
			}
		}

		internal int netCount;
		internal int returnCount;
		internal int saleCount;
		internal vj netAmount = new vj();
		internal vj returnAmount = new vj();
		internal vj saleAmount = new vj();
	}
}
