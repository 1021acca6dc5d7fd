/*
 * SSD plus a rejected-field value; Bk() and BU(string) hide SSD's same-named members, and Bc
 * clears it first.
 */
namespace landeRia
{
	internal sealed class SSO : SSD
	{
		private vj m_sRejectedField = new vj();

		public SSO()
		{
			this.Bc();
		}

		public string Bk()
		{
			return this.m_sRejectedField.K();
		}

		protected internal int BU(string s)
		{
			return this.m_sRejectedField.TI(s);
		}

		public override int Bc()
		{
			this.m_sRejectedField.A();
			return base.Bc();
		}
	}
}
