/*
 * Wraps line-item data (a ZO) for the WKq component. Callers fill the Wbm list t with Zs items,
 * and F copies each one into the ZO before serializing it as an aggregate string. n resets both
 * the list and the ZO. The MaxLineItems and ParseAggregate calls reach the ZO through j.
 */
namespace calvirix
{
	internal sealed class Zh : ty
	{
		private WKq owner;

		private ZO lineItemData = new ZO();

		internal Wbm t = new Wbm();

		public Zh(object c, object g)
			: base(g)
		{
			if (c is WKq)
			{
				owner = (WKq)c;
			}
		}

		public override void f(int c, string g)
		{
			if (owner != null)
			{
				owner.FireError(c, g);
			}
		}

		/// <summary>
		/// Replaces the list with a new empty one, so references obtained earlier from L() no
		/// longer affect output.
		/// </summary>
		public int n()
		{
			t = new Wbm();
			return lineItemData.n();
		}

		public string F()
		{
			// The count is zeroed first, so when t is null the aggregate has no items.
			lineItemData.bo(0);
			if (t != null)
			{
				lineItemData.bo(t.Count);
				int v = 0;
				while (v < t.Count)
				{
					Zs item = (Zs)t[v];
					// A null entry is skipped but keeps its index, so that slot keeps whatever the
					// ZO held there.
					if (item != null)
					{
						lineItemData.n(v, item.n());
						lineItemData.o(v, item.LL());
						lineItemData.E(v, item.Li());
						lineItemData.A(v, item.L());
						lineItemData.d(v, item.i());
						lineItemData.h(v, item.J());
						lineItemData.R(v, item.M());
						lineItemData.p(v, item.u());
						lineItemData.g(v, item.Lf());
						lineItemData.s(v, item.Z());
						lineItemData.L(v, item.T());
						lineItemData.T(v, item.k());
						lineItemData.k(v, item.A());
						lineItemData.w(v, item.x());
						lineItemData.Y(v, item.C());
					}
					++v;
				}
			}
			BitPad aggregate = new BitPad();
			lineItemData.bA(aggregate);
			return aggregate.o();
		}

		public int E()
		{
			return lineItemData.o();
		}

		public string u()
		{
			return lineItemData.A();
		}

		public int o(int c)
		{
			return lineItemData.bn(c);
		}

		public int L(string c)
		{
			return lineItemData.bb(c);
		}

		public Wbm L()
		{
			return t;
		}

		protected internal override string j(FunctionArguments c)
		{
			// When c.e() is true, the current limit is returned as text; otherwise the limit is
			// set from c.q() and an empty string is returned.
			if (c.E("MaxLineItems"))
			{
				if (c.e())
				{
					return lineItemData.d().ToString() ?? "";
				}
				lineItemData.bE(c.q());
			}
			else if (c.E("ParseAggregate"))
			{
				if (!(c.e()))
				{
					lineItemData.bI(c.F());
				}
			}
			else 
				return base.j(c);
			return "";
		}
	}
}
