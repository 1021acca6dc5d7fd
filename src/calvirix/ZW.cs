/*
 * Wraps a Wby value and derives a CreditCard result from it.
 */
namespace calvirix
{
    internal class ZW : ZK
	{
		protected internal Wby K = new Wby();

		public ZW(object ac, object ad)
			: base(ac, ad)
		{
		}

		public Wby E()
		{
			return K;
		}

		public void g(Wby ac)
		{
			K = ac;
		}

		/// <summary>
		/// Uses K.p() when K.n() is false and q(K.p()) &gt; 0, otherwise three K values; ru errors
		/// are ignored.
		/// </summary>
		public int R()
		{
			CreditCard wbF = new CreditCard();
			try
			{
				if (!K.n() && q(K.p()) > 0)
				{
					wbF.s(K.p());
					wbF.Y();
				}
				else
				{
					wbF.L(K.C());
					wbF.C(K.L());
					wbF.h(K.Y());
					wbF.Y();
				}
			}
			catch (ru)
			{
			}
			return wbF.s();
		}

		public override void z()
		{
			base.z();
			K = new Wby();
			K.x();
		}
	}
}
