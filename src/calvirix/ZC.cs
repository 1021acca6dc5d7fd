/*
 * Wraps one set of level-2 addendum data (a ZX) and exposes its getters and setters one-to-one,
 * plus aggregate import and export. Errors are forwarded to the owning WKL component when one was
 * supplied. The ParseAggregate call replaces all held data with the values parsed from an XML
 * aggregate. R serializes the current data back into that XML form.
 */
namespace calvirix
{
	internal sealed class ZC : ty
	{
		/// <summary>
		/// Stays null unless the constructor receives a WKL; while null, errors reported through f
		/// are dropped.
		/// </summary>
		private WKL owner;

		/// <summary>
		/// Holds all field values; every getter and setter below reads or writes this instance
		/// directly.
		/// </summary>
		private ZX level2Data = new ZX();

		public ZC(object c, object t)
			: base(t)
		{
			if (c is WKL)
			{
				owner = (WKL)c;
			}
		}

		public override void f(int c, string t)
		{
			if (owner != null)
			{
				owner.FireError(c, t);
			}
		}

		/// <summary>
		/// Resets every field to its default; eP assigns merchant type "0000" and zero for both
		/// card types.
		/// </summary>
		public int E()
		{
			return level2Data.eP();
		}

		/// <summary>
		/// Serializes into a fresh BitPad on each call, so repeated calls do not accumulate output.
		/// </summary>
		public string R()
		{
			BitPad aggregate = new BitPad();
			level2Data.WP(aggregate);
			return aggregate.o();
		}

		public string k()
		{
			return level2Data.J();
		}

		public string w()
		{
			return level2Data.F();
		}

		public string n()
		{
			return level2Data.x();
		}

		public string p()
		{
			return level2Data.g();
		}

		public string C()
		{
			return level2Data.C();
		}

		public int B()
		{
			return level2Data.k();
		}

		public string o()
		{
			return level2Data.u();
		}

		public string A()
		{
			return level2Data.s();
		}

		public string Y()
		{
			return level2Data.w();
		}

		public string J()
		{
			return level2Data.eo();
		}

		public string d()
		{
			return level2Data.ee();
		}

		public string u()
		{
			return level2Data.eN();
		}

		public string Z()
		{
			return level2Data.eJ();
		}

		public string RE()
		{
			return level2Data.eF();
		}

		public string RR()
		{
			return level2Data.ex();
		}

		public string Rv()
		{
			return level2Data.ev();
		}

		public string Rk()
		{
			return level2Data.eg();
		}

		public int Rw()
		{
			return level2Data.eq();
		}

		public int T(string c)
		{
			return level2Data.F(c);
		}

		public int A(string c)
		{
			return level2Data.E(c);
		}

		public int C(string c)
		{
			return level2Data.u(c);
		}

		public int E(string c)
		{
			return level2Data.L(c);
		}

		public int V(string c)
		{
			return level2Data.C(c);
		}

		public int J(string c)
		{
			return level2Data.h(c);
		}

		public int g(string c)
		{
			return level2Data.s(c);
		}

		public int Q(string c)
		{
			return level2Data.i(c);
		}

		public int R(string c)
		{
			return level2Data.J(c);
		}

		public int i(string c)
		{
			return level2Data.Z(c);
		}

		public int w(string c)
		{
			return level2Data.WG(c);
		}

		public int B(string c)
		{
			return level2Data.WW(c);
		}

		public int F(string c)
		{
			return level2Data.Wy(c);
		}

		public int s(string c)
		{
			return level2Data.Wn(c);
		}

		public int Z(string c)
		{
			return level2Data.WF(c);
		}

		public int AT(string c)
		{
			return level2Data.WK(c);
		}

		/// <summary>
		/// Throws error 593 for values outside 0 to 3.
		/// </summary>
		public int AA(int c)
		{
			return level2Data.Wa(c);
		}

		/// <summary>
		/// Throws error 593 for values outside 0 to 4.
		/// </summary>
		public int AP(int c)
		{
			return level2Data.WE(c);
		}

		/// <summary>
		/// ParseAggregate is handled here only when c.e() is false; any other name falls through to
		/// the base class. A handled call returns an empty string.
		/// </summary>
		protected internal override string j(FunctionArguments c)
		{
			if (c.E("ParseAggregate"))
			{
				if (!(c.e()))
				{
					// Wb clears all fields first, so values missing from the aggregate end up at
					// their defaults.
					level2Data.Wb(c.F());
				}
			}
			else 
				return base.j(c);
			return "";
		}
	}
}
