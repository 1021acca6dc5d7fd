/*
 * Connects the inherited WyZ logic to a Waq owner, forwarding error and packet callbacks to that
 * owner's events as Wyb does for WaL. It limits the industry types Sj accepts to 0, 3 and 4,
 * resets dod and bh in z(), and copies values into a WyP through i(). Se() requires a nonzero Z()
 * before the base runs.
 */
using calvirix;

namespace calvirix
{
	using Microsoft.VisualBasic;

	internal sealed    class Wyr:WyZ
	{
		private Waq component = null;

		public Wyr(object owner, object context):base(owner, context)
		{
			try
			{
				z();
			}
			catch (ru)
			{
			}
			if (owner is Waq)
			{
				component = (Waq) owner;
			}
		}


		public override void f(int code, string message)
		{
			if (component != null) component.FireError(code, message);
		}

		public override void Sy(byte[] data)
		{
			if (component != null) component.FireDataPacketIn(data);
		}

		public override void SG(byte[] data)
		{
			if (component != null) component.FireDataPacketOut(data);
		}


		public int o(string value)
		{
			int result = dod.s(value);
			// dod.i(1) runs after every store, whatever s returned, and the result of s is passed
			// back unchanged.
			dod.i(1);
			return result;
		}

		public override int Sj(int industryType)
		{
			if ((industryType != 0) && (industryType != 3) && (industryType != 4))
			{
				throw new ru(593, "Selected IndustryType not supported by the PTDebit component.");
			}

			// Any other value throws 593 before the base sees it; z() passes 0, which is accepted.
			return base.Sj(industryType);
		}



		public string L()
		{
			return dod.p();
		}



		public override void z()
		{
			base.z();
			Sj(0);
			dod.i(1);
			bh(1);
		}



		public WyP i()
		{
			// Unlike Wyb.n, this never calls E(string), so T() on the result stays null.
			WyP result = new WyP();

			result.h(oZ());
			result.Sr(RN());
			result.s(Rj());
			result.V(Rk());
			result.R(RS());
			result.Z(Rp());
			result.i(Ro());
			result.M(RE());
			result.p(RC());
			result.Y(RL());
			result.d(RW());
			result.k(RT());
			result.J(RQ());
			result.w(RX());
			result.lt(RF());
			result.lR(Ru());

			result.lq(drl.o());
			result.ll(drm.o());
			result.lO(drn.o());
			result.lh(dro.o());

			return result;
		}


		public override int Se()
		{
			if (q(WQ()) == 0 && WC() != 4) throw new ru(593, "You must set the TransactionAmount before attempting this transaction.");

			// Unlike Wyb, this check applies in every settlement mode, not only when Wo() is 1.
			if (Z() == 0)
			throw new ru(593, "When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");

			return base.Se();
		}


	}
}
