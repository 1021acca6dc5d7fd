/*
 * Forwards status, error, connection and packet callbacks from the ZF base to a WaF owner, when
 * the creator is one. Sv, Sb and SW each call vE, set cvr to 1, 4 or 5, then call R through the ZK
 * view, and return 0. One named function in j sends keyed or stripe card data to u or q. Every
 * other function goes to base.j.
 */
namespace calvirix
{
	internal class WWF : ZF
	{
		private WaF owner = null;
		public WWF(object ac, object ad) : base(ac, ad)
		{
			// With any other creator type, owner stays null and every callback forward below does
			// nothing.
			if (ac is WaF)
			owner = (WaF) ac;
			// An ru thrown by z during construction is swallowed, so the object is still built.
			try
			{
				z();
			}
			catch (ru)
			{
			}
		}
		public override void Dq(string ac)
		{
			if (owner != null) owner.FireStatus(ac);
		}
		public override void f(int ac, string ad)
		{
			if (owner != null) owner.FireError(ac, ad);
		}
		public override void D(int ac, string ad)
		{
			if (owner != null) owner.FireConnected(ac, ad);
		}
		public override void t(int ac, string ad)
		{
			if (owner != null) owner.FireDisconnected(ac, ad);
		}
		public override void Da(byte[] ac)
		{
			if (owner != null) owner.FireDataPacketIn(ac);
		}
		public override void Dz(byte[] ac)
		{
			if (owner != null) owner.FireDataPacketOut(ac);
		}
		public override void z()
		{
			base.z();
			SU(1);
		}
		public virtual int Sv()
		{
			int ac = 0;
			this.vE();
			cvr = 1;
			((ZK) this).R();
			return ac;
		}
		public virtual int Sb()
		{
			int ac = 0;
			this.vE();
			cvr = 4;
			((ZK) this).R();
			return ac;
		}
		public virtual int SW()
		{
			int ac = 0;
			this.vE();
			cvr = 5;
			((ZK) this).R();
			return ac;
		}
		/// <summary>
		/// SS() of 4 or 6 is refused. Otherwise cva.n() decides whether keyed data from cva.C() or
		/// stripe data from cva.p() must be present before base.Sf runs.
		/// </summary>
		public override int Sf()
		{
			if (base.SS() == 4 || base.SS() == 6) throw new ru(593, "You cannot send Direct Marketing transactions with this component.");
			if (cva.n())
			{
				if (q(cva.C()) == 0) throw new ru(593, "You must set a CardNumber and expiration date for manually keyed transactions.");
			}
			else
			{
				if (q(cva.p()) == 0) throw new ru(593, "You must set MagneticStripe data when attempting this transaction.");
			} //end if
			return base.Sf();
		}
		protected internal override string j(FunctionArguments ac)
		{
			if (ac.E("GetTransArmorToken"))
			{
				if (cva.n())
				{
					this.u(cva.g(), cva.C(), cva.L(), cva.Y(), true);
				}
				else
				{
					q(cva.g(), cva.p(), true);
				} //end if
				return "";
			}
			else return base.j(ac);
		}
	}
}
