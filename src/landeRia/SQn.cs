/*
 * Holds the SNAP and cash available, beginning and ending balances plus the eWIC benefit
 * expiration date as strings. SQE.BG fills it from the reply, and SQE.BW copies it into the base
 * response. The constructor and t both clear every field.
 */
using System;

namespace landeRia
{
	/// <summary> EBTResponse class that handles balance fields related to EBT and eWIC card processing.
	/// </summary>
	internal sealed class SQn : SSD
	{
		// Balance amounts for EBT SNAP processing
		private vj snapAvailableBalance = new vj();
		private vj snapBeginningBalance = new vj();
		private vj snapEndingBalance = new vj();

		// Balance amounts for EBT Cash processing
		private vj cashAvailableBalance = new vj();
		private vj cashBeginningBalance = new vj();
		private vj cashEndingBalance = new vj();
		
		// eWIC benefit expiration date
		private vj benefitExpirationDate = new vj();

		public SQn()
		{
			t();
		}


		#region Members ...
		/// <summary>
		/// Getters and setters do not share names. P/s/Y read the SNAP available/beginning/ending
		/// values that BM/BS/Bk write, C/w/m read the cash values written by Bo/BU/Bc, and b reads
		/// what BW writes.
		/// </summary>
		public System.String P()
		{
			return snapAvailableBalance.K();
		}
		

		public System.String s()
		{
			return snapBeginningBalance.K();
		}
		

		public System.String C()
		{
			return cashAvailableBalance.K();
		}


		public System.String w()
		{
			return cashBeginningBalance.K();
		}


		public System.String m()
		{
			return cashEndingBalance.K();
		}


		public System.String Y()
		{
			return snapEndingBalance.K();
		}


		public System.String b()
		{
			return benefitExpirationDate.K();
		}


		public int BM(System.String value)
		{
			return snapAvailableBalance.TI(value);
		}


		public int BS(System.String value)
		{
			return snapBeginningBalance.TI(value);
		}


		public int Bo(System.String value)
		{
			return cashAvailableBalance.TI(value);
		}


		public int BU(System.String value)
		{
			return cashBeginningBalance.TI(value);
		}


		public int Bc(System.String value)
		{
			return cashEndingBalance.TI(value);
		}


		public int Bk(System.String value)
		{
			return snapEndingBalance.TI(value);
		}
		
		public int BW(System.String value)
		{
			return benefitExpirationDate.TI(value);
		}
		
		
		#endregion

		#region Base methods ...
		/// <summary>
		/// Empties all seven fields and then returns the result of base.Bc(). SQE.BS calls it
		/// between transactions.
		/// </summary>
		public int t()
		{
			// Clear fields
			snapAvailableBalance.A();
			snapBeginningBalance.A();
			cashAvailableBalance.A();
			cashBeginningBalance.A();
			cashEndingBalance.A();
			snapEndingBalance.A();
			benefitExpirationDate.A();
		
			return base.Bc();
		}
		#endregion	
	}
}
