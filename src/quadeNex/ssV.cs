/*
 * Runs Fj from its constructor and forwards events to a sVC owner only when one was given. t, A
 * and x pass codes 5, 6 and 7 to bM before calling ht, and x also passes 0 to qV first. DM rejects
 * field combinations before base.DM, and P handles four named settings before passing others to
 * the base.
 */
namespace quadeNex
{
	internal sealed class ssV : sAw
	{
		private sVC owner;

		public ssV(object ownerObject, object context) : base(ownerObject, context)
		{
			if (ownerObject is sVC)
			{
				owner = (sVC)ownerObject;
			}
			try
			{
				Fj();
			}
			catch (Nl)
			{
			}
		}

		/// <summary>
		/// After base.Lh, a value of 1 passes N to qr and any other value passes Y.
		/// </summary>
		protected internal override int Lh(int value)
		{
			base.Lh(value);
			if (value == 1)
				this.qr("N");
			else
				this.qr("Y");
			return 0;
		}

		public override void Fj()
		{
			base.Fj();
			tD(true);
			this.bw(0);
			W.E(1);
			this.qr("Y");
		}

		public int t()
		{
			this.bM(5);
			return ht();
		}

		public int A()
		{
			this.bM(6);
			return ht();
		}

		public int x()
		{
			this.qV("0");
			this.bM(7);
			return ht();
		}

		/// <summary>
		/// Type 6 must have chx set and no other type may set it. xx() of 5 requires xC() of 1,
		/// xx() of 6 is refused, and base.a must be non-empty. Each failure throws Nl 593.
		/// </summary>
		protected internal override int DM()
		{
			bool valid;
			valid = ha() != 6 || !chx.J("");
			if (!valid)
				throw new Nl(593, "The OriginalPurchaseDate property is required for Credit transactions.");
			valid = chx.m() <= 0 || ha() == 6;
			if (!valid)
				throw new Nl(593, "OriginalPurchaseDate is only valid for Credit transactions.");
			valid = xx() != 5 || xC() == 1;
			if (!valid)
				throw new Nl(593, "Debit cards are not supported for the Hotel IndustryType.");
			valid = !(xx() == 6);
			if (!valid)
				throw new Nl(593, "Debit cards are not supported for the Auto Rental IndustryType.");
			valid = !(base.a.m() == 0);
			if (!valid)
				throw new Nl(593, "SharingGroup is a required property.");
			return base.DM();
		}

		public override void Lb(byte[] data)
		{
			if (owner != null)
				owner.FireDataPacketIn(data);
		}

		public override void LN(byte[] data)
		{
			if (owner != null)
				owner.FireDataPacketOut(data);
		}

		public override void a(int code, string description)
		{
			if (owner != null)
				owner.FireError(code, description);
		}

		public override void L(int code, string description)
		{
			base.L(code, description);
			if (owner != null)
				owner.FireConnected(code, description);
		}

		public override void e(int code, string description)
		{
			base.e(code, description);
			if (owner != null)
				owner.FireDisconnected(code, description);
		}

		/// <summary>
		/// Names are tried in the order EMVData, ResponseEMVData, RentalDuration,
		/// PrestigiousIndicator. When setting.m() is true, the value from Gs, vF, l or s is
		/// returned. Otherwise setting.p() or setting.B() is stored and an empty string is
		/// returned. ResponseEMVData with m() false, and any other name, fall through to base.P.
		/// </summary>
		protected internal override string P(Nb setting)
		{
			bool notMatched;
			notMatched = !setting.s("EMVData");
			if (!notMatched)
			{
				notMatched = !setting.m();
				if (!notMatched)
					return this.Gs();
				else
				{
					this.qz(setting.p());
					return "";
				}
			}
			else
			{
				notMatched = !setting.s("ResponseEMVData");
				if (!notMatched)
				{
					notMatched = !setting.m();
					if (!notMatched)
						return vF();
				}
				else
				{
					notMatched = !setting.s("RentalDuration");
					if (!notMatched)
					{
						notMatched = !setting.m();
						if (!notMatched)
							return "" + ((sAl)this).l();
						t(setting.B());
						return "";
					}
					notMatched = !setting.s("PrestigiousIndicator");
					if (!notMatched)
					{
						notMatched = !setting.m();
						if (!notMatched)
							return "" + s();
						g(setting.B());
						return "";
					}
				}
				return base.P(setting);
			}
		}
	}
}
