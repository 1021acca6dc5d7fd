/*
 * Runs a hotel card transaction for the WKu component and forwards status, error, connection and
 * packet events to it. Getters and setters cover the hotel fields, and numeric setters throw 593
 * when a value is out of range. Sv, Sb, SW and h each set cvs, cvr, B and the G indicator
 * according to vv(), then send through base.Sv. bb builds an XML aggregate of the hotel fields,
 * and Sf adds an amount check before the base checks.
 */
namespace calvirix
{
	internal sealed class Zq : WWF
	{
		private WKu component = null;

		private BitPad hotelAggregate = new BitPad();

		/// <summary>PrestigiousIndicator (0 to 3).</summary>
		private int q;

		public Zq(object ac, object ad)
			: base(ac, ad)
		{
			if (ac is WKu)
			{
				component = (WKu)ac;
			}
			// Default setup errors are swallowed so construction always completes.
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

		public string u()
		{
			return this.a.o();
		}

		public string F()
		{
			return this.U.o();
		}

		public string h()
		{
			return X.o();
		}

		public string i()
		{
			return ((ZF)this).dzD.o();
		}

		public string g()
		{
			return cve.o();
		}

		public bool w()
		{
			return cvf;
		}

		public int s()
		{
			return q;
		}

		public int J()
		{
			return cvg;
		}

		public string Q()
		{
			return cvh.o();
		}

		public string p()
		{
			return cvi.o();
		}

		public string V()
		{
			return I.o();
		}

		public string Z()
		{
			return H.o();
		}

		public int bt()
		{
			return cvj;
		}

		/// <summary>
		/// String setters delegate to cwf.F with a limit and a second numeric argument, for example
		/// 6 and 2 here.
		/// </summary>
		public int o(string ac)
		{
			return cwf.F(this.a, ac, 6, 2);
		}

		public int J(string ac)
		{
			int result = 0;
			result = cwf.F(this.U, ac, 26, 1);
			// cvk is set only when the store succeeds and q(ac) is positive; in every other case
			// it is cleared.
			if ((result == 0) && (q(ac) > 0))
			{
				cvk = true;
				return 0;
			}
			cvk = false;
			return result;
		}

		public int F(string ac)
		{
			return cwf.F(X, ac, 6, 2);
		}

		public int x(string ac)
		{
			return cwf.F(((ZF)this).dzD, ac, 6, 2);
		}

		public int g(string ac)
		{
			return cwf.F(cve, ac, 12, 1);
		}

		public int C(bool ac)
		{
			cvf = ac;
			return 0;
		}

		public int k(int ac)
		{
			// Only 0 to 3 are accepted.
			if ((ac < 0) || (ac >= 4))
			{
				throw new ru(593, "Invalid PrestigiousIndicator value specified.");
			}
			q = ac;
			return 0;
		}

		public int u(int ac)
		{
			// The range is 1 to 6, so 0 is rejected even though the field defaults to 0.
			if ((ac < 1) || (ac > 6))
			{
				throw new ru(593, "Invalid ProgramIndicator value specified.");
			}
			cvg = ac;
			return 0;
		}

		public int s(string ac)
		{
			return cwf.F(cvh, ac, 9, 1);
		}

		public int w(string ac)
		{
			return cwf.F(cvi, ac, 6, 1);
		}

		public int eo(string ac)
		{
			return cwf.F(I, ac, 9, 2);
		}

		public int ee(string ac)
		{
			return cwf.F(H, ac, 7, 2);
		}

		public int eN(int ac)
		{
			// The range is 1 to 99; 0 and 100 both throw.
			if ((ac < 1) || (ac > 99))
			{
				throw new ru(593, "StayDuration must be a value 1-99.");
			}
			cvj = ac;
			return 0;
		}

		public override void z()
		{
			base.z();
			// Sets mode 5 and indicator "H" after the base defaults.
			SU(5);
			G.k("H");
		}

		public override int Sv()
		{
			cvs = false;
			// When vv() is 1 or 7, B gets "P" if cva.n() is true, else "Y", and G gets "H". When
			// vv() is 2, B gets "P" or a space, and G is emptied. Any other vv() value only
			// empties G.
			if ((vv() == 1) || (vv() == 7))
			{
				if (cva.n()) B("P"); else B("Y");
				G.k("H");
			}
			else if (vv() == 2)
			{
				if (cva.n()) B("P"); else B(" ");
				G.k("");
			}
			else 
				G.k("");
			return base.Sv();
		}

		public override int Sb()
		{
			cvs = false;
			// cvr 4 is set, then the send goes through base.Sv rather than a base Sb. B is forced
			// to "P" only when vv() is 1 or 7.
			cvr = 4;
			if ((vv() == 1) || (vv() == 7))
			{
				B("P");
				G.k("H");
			}
			else 
				G.k("");
			return base.Sv();
		}

		public override int SW()
		{
			cvs = false;
			// cvr 5 is set and sent through base.Sv with B and G left as they are.
			cvr = 5;
			return base.Sv();
		}

		public int h(string ac, string ad)
		{
			int result = 0;
			// cvs stays true only for the base.Sv call. B is "I", and the result of Sv is dropped,
			// so this always returns 0.
			cvs = true;
			vN.k(ac);
			va.k(ad);
			B("I");
			if ((vv() == 1) || (vv() == 7))
			{
				G.k("H");
			}
			else 
				G.k("");
			base.Sv();
			cvs = false;
			return result;
		}

		public string bb()
		{
			// The buffer is cleared on each call, so the output holds only the current values.
			// NoShow is written as "True" or "False", and MSDI comes from vO.
			cwf.R(true);
			this.hotelAggregate.N();
			this.hotelAggregate.p("<FDMSHotelDataAggregate>");
			cwf.J(hotelAggregate, "ArrivalDate", u());
			cwf.J(hotelAggregate, "CardholderName", F());
			cwf.J(hotelAggregate, "DepartureDate", h());
			cwf.J(hotelAggregate, "ExtraCharges", i());
			cwf.J(hotelAggregate, "InvoiceNumber", g());
			cwf.J(hotelAggregate, "NoShow", w() ? "True" : "False");
			cwf.Q(hotelAggregate, "PrestigiousIndicator", s());
			cwf.Q(hotelAggregate, "ProgramIndicator", J());
			cwf.J(hotelAggregate, "ReferenceNumber", Q());
			cwf.J(hotelAggregate, "RoomNumber", p());
			cwf.J(hotelAggregate, "RoomRate", V());
			cwf.Q(hotelAggregate, "StayDuration", bt());
			cwf.J(this.hotelAggregate, "MSDI", this.vO.o());
			this.hotelAggregate.p("</FDMSHotelDataAggregate>");
			return this.hotelAggregate.o();
		}

		public override int Sf()
		{
			// The check runs when vv() is 1, 7, 2 or 3. It throws when cvr is 1, c.C() is 100 and
			// the prestigious indicator is 0, which is the 1.00 amount named in the message.
			if (!((vv() != 1) && (vv() != 7) && (vv() != 2)) || (vv() == 3))
			{
				if ((cvr == 1) && (c.C() == 100) && (s() == 0))
				{
					throw new ru(593, "PrestigiousIndicator must be set to a limit for a TransactionAmount of 1.00");
				}
			}
			return base.Sf();
		}

		protected internal override string j(FunctionArguments ac)
		{
			// Adds no calls of its own; every name goes to the base class.
			return base.j(ac);
		}
	}
}
