/*
 * Connects the inherited WyZ transaction logic to a WaL owner. Error and packet callbacks are
 * forwarded to that owner's events, n() copies values from inherited getters into a new WyP, and
 * j() reads or writes extra named settings as strings. Se() runs amount, settlement-mode and
 * industry checks, throwing ru 593 on the first that fails, and only then delegates to the base.
 * The dmo flag is set through the DebugOverrideSettleModeCheck setting and cleared by z(); it lets
 * the hotel and restaurant check be skipped.
 */
using System;
using calvirix;

namespace calvirix
{
	using Microsoft.VisualBasic;

	internal sealed    class Wyb:WyZ
	{
		private WaL component = null;
		internal bool dmo = false;

		public Wyb(object owner, object context):base(owner, context)
		{
			try
			{
				// z() runs before component is assigned, so any f, Sy or SG callback fired during
				// this reset finds component null and is dropped; an ru thrown by the reset is
				// swallowed so construction still finishes.
				z();
			}
			catch (ru)
			{
			}
			if (owner is WaL)
			{
				component = (WaL) owner;
			}
		}

		public override void f(int code, string message)
		{
			// When the owner is not a WaL, component stays null and this override and the two
			// packet overrides do nothing.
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


		public override void z()
		{
			base.z();
			dmo = false;
			// Sj(0) restores the default industry type after the base reset, so a later Se()
			// starts from that value.
			Sj(0);
		}



		public WyP n()
		{
			// Each call builds a separate WyP, so later changes to this object don't reach it. The
			// Rp() value, which the ResponseCAVVCode setting also returns, lands in the field that
			// WyP.R() reads.
			WyP result = new WyP();

			result.h(this.oZ());
			result.Sr(this.RN());
			result.s(this.Rj());
			result.V(this.Rk());
			result.R(this.RS());
			result.Z(this.Rp());
			result.i(this.Ro());
			result.E(this.RR());
			result.M(this.RE());
			result.p(this.RC());
			result.Y(this.RL());
			result.d(this.RW());
			result.k(this.RT());
			result.J(this.RQ());
			result.w(this.RX());
			result.lt(this.RF());
			result.lR(this.Ru());

			result.lq(drl.o());
			result.ll(drm.o());
			result.lO(drn.o());
			result.lh(dro.o());

			return result;
		}


		public Wyi F()
		{
			// Returns the shared instance itself; o() replaces it without copying, so the caller
			// and this object then share one Wyi.
			return t;
		}

		public void o(Wyi level2Data)
		{
			t = level2Data;
		}



		protected internal override string j(FunctionArguments setting)
		{
			if (setting.E("Healthcare"))
			{
				// When setting.e() is true, each branch returns the current value; otherwise it
				// stores the new one and falls through to return "". Booleans come back as "True"
				// or "False".
				if (setting.e()) return dot?"True":"False";
				dot = setting.g();
			}
			else if (setting.E("MedicalItemsTotal"))
			{
				if (setting.e()) return O.o();
				O.k(setting.F());
			}
			else if (setting.E("PrescriptionItems"))
			{
				if (setting.e()) return m.o();
				m.k(setting.F());
			}
			else if (setting.E("VisionItems"))
			{
				if (setting.e()) return dou.o();
				dou.k(setting.F());
			}
			else if (setting.E("ClinicItems"))
			{
				if (setting.e()) return dov.o();
				dov.k(setting.F());
			}
			else if (setting.E("DentalItems"))
			{
				if (setting.e()) return dow.o();
				dow.k(setting.F());
			}

			else if (setting.E("XID"))
			{
				if (setting.e()) return WL();
				ba(setting.F());
			}
			else if (setting.E("CAVV"))
			{
				if (setting.e()) return WT();
				bs(setting.F());
			}
			else if (setting.E("ResponseCAVVCode"))
			{
				// There is no write branch here, so assigning ResponseCAVVCode is accepted,
				// changes nothing and returns "".
				if (setting.e()) return Rp();
			}

			else if (setting.E("DebugOverrideSettleModeCheck"))
			{
				if (setting.e()) return dmo?"True":"False";
				dmo = setting.g();
			}

			else return base.j(setting);

			return "";
		}



		public override int Se()
		{
			if (q(WQ()) == 0 && WC() != 4) throw new ru(593, "You must set the TransactionAmount before attempting this transaction.");


			if (Wo() == 1)
			{
				if (WC() == 2 || WC() == 4)
				{
					throw new ru(593, "Void and Capture transactions are not supported in this SettlementMode.");
				}
				if (Z() == 0)
				throw new ru(593, "When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");
				if (C() != 0) throw new ru(593, "Duplicate Checking must be disabled (do not send indicator) when using the Terminal Capture SettlementMode.");

				// && binds tighter than ||, so this reads Sl() || (dpz && q(dqz.o()) > 0); the
				// else branch uses the same test, negated.
				if (Sl() || dpz && q(dqz.o()) > 0)
				{
					throw new ru(593, "Debit, EBT, and Stored Value transactions must be sent with the smHostCapture SettlementMode.");
				}
			}
			else
			{
				if ((u() == 3 || u() == 4) && !Sl() && !(dpz && q(dqz.o()) > 0))
				{
					// dmo bypasses only this check; the amount check above still throws.
					if (!dmo)
					{
						throw new ru(593, "The Hotel and Restaurant IndustryTypes require SettlementMode be set to Terminal Capture for credit card transactions.");
					}
				}
			}

			return base.Se();
		}

	}
}
