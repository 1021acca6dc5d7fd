/*
 * Holds the values taken from one reply as fourteen BitPad holders, filled by Zv.Dm and read
 * through the getters. Each no-argument method returns the o() result of one holder, and each
 * string overload passes its argument to one holder's k and returns the int it gives. R calls N on
 * all fourteen holders and returns 0, and the constructor runs it.
 */
namespace calvirix
{
	using System;

	sealed class Zu : System.ICloneable
	{

		internal static char[] S;
		public object Clone()
		{
			// MemberwiseClone makes a shallow copy, and both this instance and that copy go to
			// BitPad.OwnFields, whose result is returned.
			return BitPad.OwnFields(this, MemberwiseClone());
		}

		private BitPad transactionId = new BitPad();
		private BitPad authorizationCode = new BitPad();
		private BitPad merchantCode = new BitPad();
		private BitPad responseCode = new BitPad();
		private BitPad spareField1 = new BitPad();
		private BitPad spareField2 = new BitPad();
		private BitPad panLastFour = new BitPad();
		private BitPad accountExpireDate = new BitPad();
		private BitPad nextHandOff = new BitPad();
		private BitPad accountBalance = new BitPad();
		private BitPad bin = new BitPad();
		private BitPad terminalNumber = new BitPad();
		private BitPad responseText = new BitPad();
		private BitPad panExpirationDate = new BitPad();
		/// <summary>
		/// Calling R here means a new instance starts in the same state as one that Zv has just
		/// reset with R.
		/// </summary>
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
		/// <summary>
		/// Getters and setters that share a letter do not share a field: L() reads accountBalance
		/// while L(string) writes panLastFour, s() reads nextHandOff while s(string) writes
		/// accountBalance, and h() reads spareField2 while h(string) writes nextHandOff.
		/// </summary>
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
