/*
 * Wraps one SLz and forwards each getter and setter to it, so all state here lives in the addendum
 * field and follows SLz's rules. vG resets it, vL returns its aggregate text, and TT routes the
 * Processor setting to it, passing any other setting to the base class.
 */
namespace landeRia
{
	internal sealed class SLG : WO
	{
		private SLz addendum = new SLz();

		public SLG(object parent, object context) : base(context)
		{
		}

		public string XU()
		{
			return addendum.q();
		}

		public string Xc()
		{
			return addendum.e();
		}

		public string Xk()
		{
			return addendum.O();
		}

		public string XW()
		{
			return addendum.w();
		}

		public string XQ()
		{
			return addendum.u();
		}

		public int XA()
		{
			return addendum.s();
		}

		public bool XZ()
		{
			return addendum.h();
		}

		public string vJ()
		{
			return addendum.a();
		}

		public string vT()
		{
			return addendum.i();
		}
		public int q(string value)
		{
			return addendum.d(value);
		}

		public int e(string value)
		{
			return addendum.Y(value);
		}

		public int O(string value)
		{
			return addendum.P(value);
		}

		public int w(string value)
		{
			return addendum.R(value);
		}

		public int u(string value)
		{
			return addendum.V(value);
		}

		public int s(int value)
		{
			return addendum.s(value);
		}

		public int h(bool value)
		{
			return addendum.q(value);
		}

		public int a(string value)
		{
			return addendum.x(value);
		}

		public int i(string value)
		{
			return addendum.F(value);
		}

		public void vG()
		{
			addendum.C();
		}

		public string vL()
		{
			// A new buffer is made on each call, and SLz.AT empties it before writing.
			vj buffer = new vj();
			addendum.AT(buffer);
			return buffer.K();
		}

		protected internal override string TT(vE setting)
		{
			if (setting.h("Processor"))
			{
				// A read returns the processor number as text. A write passes setting.P() to
				// SLz.z, which throws vC 502 for anything but 0 or 1.
				if (setting.d()) return addendum.j().ToString() ?? ""; else
				{
					addendum.z(setting.P());
					return "";
				}
			}
			else return base.TT(setting);
		}
	}
}
