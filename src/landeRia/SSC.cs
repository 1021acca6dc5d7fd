/*
 * Holds the cash benefit and food stamp balances as two vj fields, read by BW and BQ and set by h
 * and N. Bk recreates any null field, calls A on both and then runs the base Bk.
 */
namespace landeRia
{
	/// <summary>
	/// Summary description for EBTAttributes.
	/// </summary>
	internal sealed class SSC : SSm
	{
		public SSC()
		{
			this.Bk();
		}

		public string BW()
		{
			return this.cashBenefitBalance.K();
		}

		public string BQ()
		{
			return this.foodStampBalance.K();
		}

		public int h(string v)
		{
			return this.cashBenefitBalance.TI(v);
		}

		public int N(string v)
		{
			return this.foodStampBalance.TI(v);
		}

		public override int Bk()
		{
			if (cashBenefitBalance == null)
				cashBenefitBalance = new vj();
			if (foodStampBalance == null)
				foodStampBalance = new vj();

			this.cashBenefitBalance.A();
			this.foodStampBalance.A();
			return base.Bk();
		}

		private vj cashBenefitBalance = new vj();
		private vj foodStampBalance = new vj();
	}
}
