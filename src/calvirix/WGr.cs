/*
 * Stores the benefit values read from an EBT response as strings: SNAP and cash available,
 * beginning and ending balances, plus the benefit expiration date. The constructor calls g(), so a
 * new instance starts empty. g() clears every field again before returning base.SO().
 */
using System.Runtime.CompilerServices;

namespace calvirix
{
	internal class WGr : WGi
	{
		public WGr()
		{
			this.g();
		}

		public string F()
		{
			return this.snapAvailableBalance.o();
		}

		public string C()
		{
			return this.snapBeginningBalance.o();
		}

		public string h()
		{
			return this.cashAvailableBalance.o();
		}

		public string L()
		{
			return this.cashBeginningBalance.o();
		}

		public string n()
		{
			return this.cashEndingBalance.o();
		}

		public string T()
		{
			return this.snapEndingBalance.o();
		}

		public string J()
		{
			return this.benefitExpirationDate.o();
		}

		/// <summary>
		/// Getters and setters do not pair by name. T(string) writes the SNAP available balance
		/// that F() reads, while T() reads the SNAP ending balance that J(string) writes.
		/// </summary>
		public int T(string a)
		{
			return this.snapAvailableBalance.k(a);
		}

		public int A(string a)
		{
			return this.snapBeginningBalance.k(a);
		}

		public int C(string a)
		{
			return this.cashAvailableBalance.k(a);
		}

		public int E(string a)
		{
			return this.cashBeginningBalance.k(a);
		}

		public int V(string a)
		{
			return this.cashEndingBalance.k(a);
		}

		public int J(string a)
		{
			return this.snapEndingBalance.k(a);
		}

		public int g(string a)
		{
			return this.benefitExpirationDate.k(a);
		}

		public int g()
		{
			this.snapAvailableBalance.N();
			this.snapBeginningBalance.N();
			this.cashAvailableBalance.N();
			this.cashBeginningBalance.N();
			this.cashEndingBalance.N();
			this.snapEndingBalance.N();
			this.benefitExpirationDate.N();
			return base.SO();
		}

		private BitPad snapAvailableBalance = new BitPad();

		private BitPad snapBeginningBalance = new BitPad();

		private BitPad snapEndingBalance = new BitPad();

		private BitPad cashAvailableBalance = new BitPad();

		private BitPad cashBeginningBalance = new BitPad();

		private BitPad cashEndingBalance = new BitPad();

		private BitPad benefitExpirationDate = new BitPad();
	}
}
