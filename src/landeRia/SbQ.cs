/*
 * Wraps one SbS and forwards each getter and setter to it, so every value read or written here
 * lives in the transactionData field. sf returns the text that SbS.Mx writes into a fresh buffer.
 * TT handles the UseFractionalQuantities and Processor settings on that same SbS, and passes every
 * other setting to the base class.
 */
namespace landeRia
{
	internal sealed class SbQ : WO
	{
		private SbS transactionData = new SbS();

		public SbQ(object parent, object context) : base(context)
		{
		}

		public SPC l()
		{
			return transactionData.fT();
		}

		public string s()
		{
			return transactionData.h();
		}

		public string q()
		{
			return transactionData.x();
		}

		public string C()
		{
			return transactionData.m();
		}

		public string e()
		{
			return transactionData.K();
		}

		public string m()
		{
			return transactionData.q();
		}

		public string j()
		{
			return transactionData.w();
		}

		public string z()
		{
			return transactionData.s();
		}

		public string sl()
		{
			return transactionData.l();
		}

		public string ss()
		{
			return transactionData.d();
		}

		public int sA()
		{
			return transactionData.z();
		}

		/// <summary>
		/// The method names here do not match the SbS members they call. For example, R(string)
		/// calls SbS.Y and q(string) calls SbS.R, so check each body before relying on a name.
		/// </summary>
		public int R(string value)
		{
			return transactionData.Y(value);
		}

		public int e(string value)
		{
			return transactionData.x(value);
		}

		public int q(string value)
		{
			return transactionData.R(value);
		}

		public int b(string value)
		{
			return transactionData.b(value);
		}

		public int g(string value)
		{
			return transactionData.P(value);
		}

		public int d(string value)
		{
			return transactionData.g(value);
		}

		public int F(string value)
		{
			return transactionData.d(value);
		}

		public int V(string value)
		{
			return transactionData.s(value);
		}

		public int s(string value)
		{
			return transactionData.O(value);
		}

		public int u(int value)
		{
			return transactionData.q(value);
		}

		public string sX()
		{
			return transactionData.fU();
		}

		public string sk()
		{
			return transactionData.fr();
		}

		public string sq()
		{
			return transactionData.fx();
		}

		public string sp()
		{
			return transactionData.fn();
		}

		public string sC()
		{
			return transactionData.fv();
		}

		public string sW()
		{
			return transactionData.fm();
		}

		public string sT()
		{
			return transactionData.fc();
		}

		public string se()
		{
			return transactionData.fJ();
		}

		public int eR(string value)
		{
			return transactionData.Ax(value);
		}

		public int ee(string value)
		{
			return transactionData.AR(value);
		}

		public int ec(string value)
		{
			return transactionData.Ab(value);
		}

		public int eq(string value)
		{
			return transactionData.AP(value);
		}

		public int eI(string value)
		{
			return transactionData.Ac(value);
		}

		public int eb(string value)
		{
			return transactionData.Ag(value);
		}

		public int eg(string value)
		{
			return transactionData.AT(value);
		}

		public int ed(string value)
		{
			return transactionData.Ad(value);
		}

		public string sv()
		{
			return transactionData.fI();
		}

		public string sG()
		{
			return transactionData.fE();
		}

		public int eL(string value)
		{
			return transactionData.AW(value);
		}

		public int eW(string value)
		{
			return transactionData.AZ(value);
		}

		public string sf()
		{
			// A new buffer is made on each call, so repeated calls do not share output.
			vj buffer = new vj();
			transactionData.Mx(buffer);
			return buffer.K();
		}

		public int so()
		{
			return transactionData.fG();
		}

		protected internal override string TT(vE setting)
		{
			if (setting.h("UseFractionalQuantities"))
			{
				// A read returns "True" or "False" from the dli field. A write stores setting.C()
				// straight into dli.
				if (setting.d()) return transactionData.dli ? "True" : "False"; else
				{
					transactionData.dli = setting.C();
					return "";
				}
			}
			else if (setting.h("Processor"))
			{
				// A read gives the result of fA() as text, and a write passes setting.P() to AE.
				if (setting.d()) return transactionData.fA().ToString() ?? ""; else
				{
					transactionData.AE(setting.P());
					return "";
				}
			}
			else return base.TT(setting);
		}
	}
}
