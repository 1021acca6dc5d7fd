/*
 * Runs a card transaction for the WKv component and forwards status, error, connection and packet
 * events to it. The constructor calls z to set defaults, and the Y, d and w entry points send
 * through the private Authorize helper with mode 0, 1 or 2. C and Q send with cvr 4 and 5. Sf
 * checks the card source, stripe or key data, and medical amount before sending. SD rejects
 * settling reversal records.
 */
namespace calvirix
{
	internal sealed class ZL : ZF
	{
		private WKv component = null;

		public ZL(object ac, object ad)
			: base(ac, ad)
		{
			if (ac is WKv)
			{
				component = (WKv)ac;
			}
			// Defaults errors are swallowed so construction always completes.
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
			if (component != null)
			{
				component.FireStatus(ac);
			}
		}

		public override void f(int ac, string ad)
		{
			if (component != null)
			{
				component.FireError(ac, ad);
			}
		}

		public override void D(int ac, string ad)
		{
			if (component != null)
			{
				component.FireConnected(ac, ad);
			}
		}

		public override void t(int ac, string ad)
		{
			if (component != null)
			{
				component.FireDisconnected(ac, ad);
			}
		}

		public override void Da(byte[] ac)
		{
			if (component != null)
			{
				component.FireDataPacketIn(ac);
			}
		}

		public override void Dz(byte[] ac)
		{
			if (component != null)
			{
				component.FireDataPacketOut(ac);
			}
		}

		/// <summary>
		/// GetTransArmorToken chooses the argument set by cva.n(): four card values when it is
		/// true, two when it is false.
		/// </summary>
		protected internal override string j(FunctionArguments ac)
		{
			if (ac.E("GetTransArmorToken"))
			{
				if (cva.n())
				{
					u(cva.g(), cva.C(), cva.L(), cva.Y(), true);
				}
				else
				{
					q(cva.g(), cva.p(), true);
				}
				return "";
			}
			return base.j(ac);
		}

		public int E(string ac)
		{
			return vW.k(ac);
		}

		public int R(string ac)
		{
			return vB.k(ac);
		}

		public int k(string ac)
		{
			return vX.k(ac);
		}

		public int w(string ac)
		{
			return vD.k(ac);
		}

		public int n(string ac)
		{
			return vU.k(ac);
		}

		/// <summary>
		/// Mode 6 is passed to the base as 4; every other value passes through unchanged. The
		/// return value is always 0, whatever the base returns.
		/// </summary>
		public override int SU(int ac)
		{
			int result = 0;
			if (ac == 6)
			{
				base.SU(4);
			}
			else
			{
				base.SU(ac);
			}
			return result;
		}

		public string k()
		{
			return vW.o();
		}

		public string B()
		{
			return vB.o();
		}

		public string p()
		{
			return vX.o();
		}

		public string V()
		{
			return vD.o();
		}

		public string E()
		{
			return vU.o();
		}

		public override string SD()
		{
			// base.k() values 1 and 2 mark full and partial reversals; both throw ru -1 instead of
			// settling.
			if (base.k() == 1)
			{
				throw new ru(-1, "You cannot settle a full reversal transaction. A transaction that has been fully reversed should be removed from the batch entirely.");
			}
			if (base.k() == 2)
			{
				throw new ru(-1, "You cannot settle a partial reversal transaction. You should update the SettlementAmount of the original transaction's detail record.");
			}
			return base.SD();
		}

		public override void z()
		{
			// Base defaults are applied first, then this class sets mode 1, Q(0) and the "M"
			// indicator.
			base.z();
			SU(1);
			Q(0);
			G.k("M");
		}

		public int Y()
		{
			// cvr is set before Authorize because the send inside it reads the transaction type.
			cvr = 1;
			return Authorize(0);
		}

		public int C()
		{
			int result = 0;
			vE();
			cvr = 4;
			((ZK)this).R();
			return result;
		}

		public int Q()
		{
			int result = 0;
			vE();
			cvr = 5;
			((ZK)this).R();
			return result;
		}

		/// <summary>
		/// d and w differ only in the flag passed to C (false or true) and in the Authorize mode (1
		/// or 2). Both always return 0.
		/// </summary>
		public int d(string ac, string ad, string ae)
		{
			int result = 0;
			C(ac, ad, ae, false);
			Authorize(1);
			return result;
		}

		public int w(string ac, string ad, string ae)
		{
			int result = 0;
			C(ac, ad, ae, true);
			Authorize(2);
			return result;
		}

		public override int Sf()
		{
			// When base.SS() is 4, the transaction must be manually keyed (cva.n() true).
			if ((base.SS() == 4) && !(cva.n()))
			{
				throw new ru(593, "Only manually keyed transactions may be sent when the IndustryType is set to Direct Marketing.");
			}
			if (cva.n())
			{
				if (q(cva.C()) == 0)
				{
					throw new ru(593, "You must set a CardNumber and expiration date for manually keyed transactions.");
				}
			}
			else if (q(cva.p()) == 0)
			{
				throw new ru(593, "You must set MagneticStripe data when attempting this transaction.");
			}
			// The check compares the parsed values of base.Y() and E() through n. For example, an
			// amount of 10.00 with a medical amount of 12.00 throws 593.
			if ((((rP)this).n(base.Y()) < ((rP)this).n(E())))
			{
				throw new ru(593, "The TotalMedicalAmount cannot exceed the TransactionAmount.");
			}
			return base.Sf();
		}

		public int C(string ac, string ad, string ae, bool af)
		{
			int result = 0;
			// cvr 3 is set and the five vW..vU values are cleared before the new values are
			// stored. ce and cN both receive the current base.Y() value.
			cvr = 3;
			this.n("");
			k("");
			w("");
			E("");
			R("");
			cf.k(ac);
			cG.k(ad);
			ca.k(ae);
			ce.k(base.Y());
			cN.k(base.Y());
			return result;
		}

		/// <summary>
		/// The three values read from n are copied out before vE() runs and written back
		/// afterwards, so they survive the reset vE performs. ac selects the indicator source: 1 or
		/// 2 take G and B from vO and vK, and 0 uses "M", adding B("Y") when vv() is 1.
		/// </summary>
		private int Authorize(int ac)
		{
			int result = 0;
			BitPad firstSaved = new BitPad();
			BitPad secondSaved = new BitPad();
			BitPad thirdSaved = new BitPad();
			firstSaved.k(((ZK)this).n.s());
			secondSaved.k(((ZK)this).n.x());
			thirdSaved.k(((ZK)this).n.i());
			if ((ac == 1) || (ac == 2))
			{
				G.k(vO.o());
				B(vK.o());
			}
			else
			{
				G.k("M");
				if (vv() == 1)
				{
					B("Y");
				}
			}
			vE();
			((ZK)this).n.w(firstSaved.o());
			((ZK)this).n.s(secondSaved.o());
			((ZK)this).n.J(thirdSaved.o());
			// Q(ac) must follow the restore so the mode is set on the restored state before
			// sending.
			Q(ac);
			((ZK)this).R();
			// The check applies only to mode 0. If vQ matches ten zeros, vY matches "AL" and Ro()
			// is true, warning 599 is raised and g is cleared.
			if (((ac == 0) && vQ.x("0000000000")) && (vY.A("AL") && Ro()))
			{
				f(599, "Warning: This transaction was authorized for zero dollars! No funds were removed from the FSA card!");
				g = false;
			}
			return result;
		}
	}
}
