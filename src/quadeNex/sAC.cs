/*
 * Holds a purchase id, a sales tax and a ship-to zip, each kept in its own Nq and set through
 * sef.E with a limit of 0x11 (17) for the id and 9 for the other two. The values can be written as
 * a Level2Data XML fragment by i, read back from such a fragment by B, or written as a fixed-width
 * packet segment by x. Both writers do nothing while E is false, that is while none of the three
 * Nq reports m() above zero.
 */
namespace quadeNex
{
	using System;

	internal sealed class sAC : ICloneable
	{
		private Nq purchaseId;
		private Nq salesTax;
		private Nq shipToZip;
		public sef t;

		public sAC()
		{
			this.purchaseId = new Nq();
			this.salesTax = new Nq();
			this.shipToZip = new Nq();
			this.t = new sef();
		}

		public sAC(string purchase, string tax, string zip)
		{
			this.purchaseId = new Nq();
			this.salesTax = new Nq();
			this.shipToZip = new Nq();
			this.t = new sef();
			this.purchaseId.i(purchase);
			this.salesTax.i(tax);
			this.shipToZip.i(zip);
		}

		/// <summary>
		/// MemberwiseClone returns a copy that refers to the same Nq and sef objects as this
		/// instance.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		public int m(string value)
		{
			return this.t.E(this.purchaseId, value, 0x11);
		}

		public int p(string value)
		{
			return this.t.E(this.salesTax, value, 9);
		}

		public int d(string value)
		{
			return this.t.E(this.shipToZip, value, 9);
		}

		public string l()
		{
			return this.purchaseId.H();
		}

		public string n()
		{
			return this.salesTax.H();
		}

		public string U()
		{
			return this.shipToZip.H();
		}

		public bool E()
		{
			return ((this.purchaseId.m() > 0) || ((this.salesTax.m() > 0) || (this.shipToZip.m() > 0)));
		}

		public int i(Nq output)
		{
			int num = 0;
			if (!this.E())
			{
				return num;
			}
			output.W("<Level2Data>");
			seq.R(output, "PurchaseId", this.l());
			seq.R(output, "SalesTax", this.n());
			seq.R(output, "ShipToZip", this.U());
			output.W("</Level2Data>");
			return num;
		}

		public int B(string xml)
		{
			int num = 0;
			// Clearing first means an empty string leaves all three values cleared instead of
			// keeping earlier ones.
			this.k();
			if (xml.Length == 0)
			{
				return 0;
			}
			qH reader = new qH(this, new object());
			seI query = new seI();
			reader.cc(true);
			reader.cj(xml);
			this.m(query.i(reader, "/Level2Data/PurchaseId"));
			this.p(query.i(reader, "/Level2Data/SalesTax"));
			this.d(query.i(reader, "/Level2Data/ShipToZip"));
			return num;
		}

		public int k()
		{
			this.purchaseId.u();
			this.salesTax.u();
			this.shipToZip.u();
			return 0;
		}

		public int x(seK packet)
		{
			int num = 0;
			if (!this.E())
			{
				return num;
			}
			Nq tax = new Nq();
			tax.i(this.n());
			packet.C(this.l(), 0x11, ' ');
			// Tax indicator: "EXEMPT" sends '2', and an empty, "0" or "0.00" tax sends '0'; both
			// cases then send "0.00" as the tax. Any other text, such as "1.50", sends '1' and the
			// text unchanged.
			if (tax.J("EXEMPT"))
			{
				packet.o('2');
				tax.i("0.00");
			}
			else if ((tax.J("") || (tax.J("0") || tax.J("0.00"))))
			{
				packet.o('0');
				tax.i("0.00");
			}
			else
			{
				packet.o('1');
			}
			((rM)packet).y("        ");
			// Follows the 17-wide, space-padded purchase id, the indicator and eight spaces; the
			// zip is space-padded to 9 and the tax is zero-padded to 9.
			packet.C(this.U(), 9, ' ');
			packet.n(tax.H(), 9, '0');
			return num;
		}
	}
}
