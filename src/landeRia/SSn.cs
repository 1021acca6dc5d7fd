/*
 * Holds one reply's result code, auth code, batch number, response message, message, settle date,
 * net amount and net count, and P resets all of them. Overloads with the same name do not pair up:
 * q() returns the net count but q(string) sets the batch number, b() returns the net amount but
 * b(string) sets the response message, and d() returns the message but d(string) sets the settle
 * date. Clone is shallow.
 */
using System;
namespace landeRia
{
	internal sealed class SSn : ICloneable
	{
		public SSn()
		{
			this.P();
		}

		public string h()
		{
			return this.resultCode.K();
		}

		public string N()
		{
			return this.authCode.K();
		}

		public string x()
		{
			return this.batchNumber.K();
		}

		public string i()
		{
			return this.responseMessage.K();
		}

		public string d()
		{
			return this.message.K();
		}

		public string t()
		{
			return this.settleDate.K();
		}

		public string b()
		{
			return this.netAmount.K();
		}

		public int q()
		{
			return this.netCount;
		}

		public int R(string value)
		{
			return this.resultCode.TI(value);
		}

		public int e(string value)
		{
			return this.authCode.TI(value);
		}

		public int q(string value)
		{
			return this.batchNumber.TI(value);
		}

		public int b(string value)
		{
			return this.responseMessage.TI(value);
		}

		public int g(string value)
		{
			return this.message.TI(value);
		}

		public int d(string value)
		{
			return this.settleDate.TI(value);
		}

		public int F(string value)
		{
			return this.netAmount.TI(value);
		}

		public int V(int value)
		{
			this.netCount = value;
			return 0;
		}

		/// <summary>
		/// Sets the defaults.
		/// </summary>
		public int P()
		{
			this.resultCode.A();
			this.authCode.A();
			this.batchNumber.A();
			this.responseMessage.A();
			this.message.A();
			this.settleDate.A();
			this.netAmount.A();
			this.netCount = 0;
			return 0;
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		private vj resultCode = new vj();
		private vj authCode = new vj();
		private vj batchNumber = new vj();
		private vj responseMessage = new vj();
		private vj message = new vj();
		private vj settleDate = new vj();
		private vj netAmount = new vj();
		private int netCount;
	}
}
