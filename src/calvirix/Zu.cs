namespace calvirix
{
	using System;

	sealed class Zu : System.ICloneable
	{

		internal static char[] S;
		public object Clone()
		{
			return MemberwiseClone();
		}

		private rE transactionId = new rE();
		private rE authorizationCode = new rE();
		private rE merchantCode = new rE();
		private rE responseCode = new rE();
		private rE spareField1 = new rE();
		private rE spareField2 = new rE();
		private rE panLastFour = new rE();
		private rE accountExpireDate = new rE();
		private rE nextHandOff = new rE();
		private rE accountBalance = new rE();
		private rE bin = new rE();
		private rE terminalNumber = new rE();
		private rE responseText = new rE();
		private rE panExpirationDate = new rE();
		public Zu()
		{
			R();
		}
		public string n()
		{
			return transactionId.o();
		}
		public string o()
		{
			return authorizationCode.o();
		}
		public string E()
		{
			return merchantCode.o();
		}
		public string A()
		{
			return responseCode.o();
		}
		public string d()
		{
			return spareField1.o();
		}
		public string h()
		{
			return spareField2.o();
		}
		public string g()
		{
			return accountExpireDate.o();
		}
		public string s()
		{
			return nextHandOff.o();
		}
		public string L()
		{
			return accountBalance.o();
		}
		public string T()
		{
			return bin.o();
		}
		public string k()
		{
			return terminalNumber.o();
		}
		public string p()
		{
			return responseText.o();
		}
		public string w()
		{
			return panExpirationDate.o();
		}

		public int n(string value)
		{
			return transactionId.k(value);
		}
		public int F(string value)
		{
			return authorizationCode.k(value);
		}
		public int E(string value)
		{
			return merchantCode.k(value);
		}
		public int u(string value)
		{
			return responseCode.k(value);
		}

		public int L(string value)
		{
			return panLastFour.k(value);
		}

		public int C(string value)
		{
			return accountExpireDate.k(value);
		}

		public int h(string value)
		{
			return nextHandOff.k(value);
		}
		public int s(string value)
		{
			return accountBalance.k(value);
		}
		public int i(string value)
		{
			return bin.k(value);
		}
		public int J(string value)
		{
			return terminalNumber.k(value);
		}
		public int Z(string value)
		{
			return responseText.k(value);
		}
		public int WG(string value)
		{
			return panExpirationDate.k(value);
		}



		public int R()
		{
			transactionId.N();
			authorizationCode.N();
			merchantCode.N();
			responseCode.N();
			spareField1.N();
			spareField2.N();
			panLastFour.N();
			accountExpireDate.N();
			nextHandOff.N();
			accountBalance.N();
			bin.N();
			terminalNumber.N();
			responseText.N();
			panExpirationDate.N();

			return 0;
		}
	}
}
