/*
 * Connects an SQb subclass to an SRQ owner. It forwards error, packet, status, connect and
 * disconnect callbacks to the owner's Fire methods, and drops them when there is no such owner. It
 * exposes CAVV (limit 56) and XID (limit 40) through TT. Bc, Bk and BW each set a transaction code
 * and go through Submit, which blocks re-entry with the ctk flag. The i method voids a loaded sale
 * and restores the earlier state when it fails.
 */
using System;

namespace landeRia
{
	internal sealed class SQy : SQb
	{
		public SQy(object owner, object state) : base(owner, state)
		{
			if (owner is SRQ)
			{
				this.component = (SRQ)owner;
			}
			try
			{
				this.TB();
			}
			catch (vC)
			{
			}
		}

		public override void B(int code, string description)
		{
			if (this.component != null)
			{
				this.component.FireError(code, description);
			}
		}

		public override void BI(byte[] data)
		{
			if (this.component != null)
			{
				this.component.FireDataPacketIn(data);
			}
		}

		public override void BB(byte[] data)
		{
			if (this.component != null)
			{
				this.component.FireDataPacketOut(data);
			}
		}

		public override void BL(string message)
		{
			if (this.component != null)
			{
				this.component.FireStatus(message);
			}
		}

		public override void v(int code, string description)
		{
			if (this.component != null)
			{
				this.component.FireConnected(code, description);
			}
		}

		public override void y(int code, string description)
		{
			if (this.component != null)
			{
				this.component.FireDisconnected(code, description);
			}
		}

		public int BS()
		{
			return base.J.iP();
		}

		public string Bo()
		{
			return this.H.K();
		}

		public string BU()
		{
			return this.E.K();
		}

		public int h(int value)
		{
			return base.J.sD(value);
		}

		public int N(string value)
		{
			return base.x(this.H, value, 56);
		}

		public int x(string value)
		{
			return base.x(this.E, value, 40);
		}

		public override void TB()
		{
			base.TB();
		}

		protected internal override string TT(vE setting)
		{
			// When setting.d() is true the stored value is returned; otherwise setting.Q() goes
			// through the length-limited setter and an empty string is returned. Other names fall
			// through to the base.
			if (setting.h("CAVV"))
			{
				if (setting.d())
				{
					return this.Bo();
				}
				this.N(setting.Q());
				return "";
			}
			else
			{
				if (!setting.h("XID"))
				{
					return base.TT(setting);
				}
				if (setting.d())
				{
					return this.BU();
				}
				this.x(setting.Q());
				return "";
			}
		}

		public int Bc()
		{
			int result = 0;
			this.XW("4");
			this.Submit();
			return result;
		}

		public int Bk()
		{
			int result = 0;
			this.XW("1");
			this.Submit();
			return result;
		}

		public int BW()
		{
			int result = 0;
			// Card types other than 1 and 7 are rejected with vC 593 before any code is set or
			// anything is submitted.
			int cardType = this.vG(base.J.J);
			if (cardType != 1 && cardType != 7)
			{
				throw new vC(593, "Online Refunds are allowed only for Visa Credit Card transactions.");
			}
			this.XW("2");
			this.Submit();
			return result;
		}

		/// <summary>
		/// Loads the aggregate to void a sale. The card and RevisionNumber 0 are restored whether it
		/// succeeds or fails; the previous aggregate only when it fails.
		/// </summary>
		public int i(string aggregate)
		{
			int result = 0;
			SPy savedCard = new SPy();
			vj savedAggregate = new vj();
			try
			{
				base.J.Ak(savedCard);
				base.J.Al(savedAggregate);
				base.J.sz(aggregate);
				// Needs o to be "C" and H to be "1"; anything else throws vC 593, which the catch
				// below turns into the restore path.
				if (this.D(base.J.iJ(), "C") != 0 || this.D(base.J.iO(), "1") != 0)
				{
					throw new vC(593, "Only Credit Card Sale transactions can be voided online with Void method!");
				}
				this.Xk(1);
				this.XW("5");
				this.Submit();
			}
			catch (vC ex)
			{
				// The card is restored and the saved aggregate reloaded before the error is
				// rethrown with ex.W() and ex.j(). On success only the card and Xk(0) are
				// restored, so the loaded aggregate stays.
				base.J.Aq(savedCard);
				base.J.sz(savedAggregate.K());
				this.Xk(0);
				throw new vC(ex.W(), ex.j());
			}
			base.J.Aq(savedCard);
			this.Xk(0);
			return result;
		}

		/// <summary>
		/// ctk makes a nested or overlapping call fail with vC 143. The finally block clears ctk
		/// even when a step throws, so a failed submit does not block later ones. Each submit sets
		/// industry type 2 and copies sL() into the card type before XZ and j run on cup.
		/// </summary>
		private int Submit()
		{
			int result = 0;
			if (this.ctk)
			{
				throw new vC(143, "Busy performing current action.");
			}
			this.ctk = true;
			try
			{
				base.J.q(2);
				base.J.sr(this.sL());
				this.XZ(this.cup);
				this.j(this.cup);
			}
			finally
			{
				this.ctk = false;
			}
			return result;
		}

		private SRQ component;
	}
}
