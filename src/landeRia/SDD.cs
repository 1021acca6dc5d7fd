/*
 * Carries three optional string values and moves them in three ways: as a Level2Data XML fragment,
 * back from one, and into an SPU packet in fixed-width form. w decides whether there is anything
 * to send, and both x and h write nothing when it is false. Clone makes a shallow MemberwiseClone
 * copy, so the copy shares the same vj and SPv instances as the source.
 */
using System;
namespace landeRia
{
	
	internal sealed class SDD : System.ICloneable
	{
		public System.Object Clone()
		{
			return this.MemberwiseClone();
		}
		
		private vj purchaseIdValue = new vj();
		
		private vj salesTaxValue = new vj();
		
		private vj shipToZipValue = new vj();
		
		public SPv q = new SPv();
		
		public SDD() {}
		
		/// <summary>
		/// This constructor stores values with TI directly and skips the q.z calls that j, b and K
		/// make.
		/// </summary>
		public SDD(string purchaseId, string salesTax, string shipToZip)
		{
			purchaseIdValue.TI(purchaseId);
			salesTaxValue.TI(salesTax);
			shipToZipValue.TI(shipToZip);
		}
		
		public int j(string value)
		{
			return q.z(purchaseIdValue, value, 17);
		}
		
		public int b(string value)
		{
			return q.z(salesTaxValue, value, 9);
		}
		
		public int K(string value)
		{
			return q.z(shipToZipValue, value, 9);
		}
		
		public string N()
		{
			return purchaseIdValue.K();
		}
		
		public string b()
		{
			return salesTaxValue.K();
		}
		
		public string i()
		{
			return shipToZipValue.K();
		}
		
		public bool w()
		{
			// Returns true when any of the three values is non-empty and false only when all three
			// are empty.
			if (!(purchaseIdValue.g() <= 0 && salesTaxValue.g() <= 0) || shipToZipValue.g() > 0)
				return true;
			return false;
		}
		
		public int x(vj xml)
		{
			int result = 0;
			if (!w())
				return 0;
			xml.A("<Level2Data>");
			SPj.W(xml, "PurchaseId", N());
			SPj.W(xml, "SalesTax", b());
			SPj.W(xml, "ShipToZip", i());
			xml.A("</Level2Data>");
			return result;
		}
		
		public int s(string xml)
		{
			int result = 0;
			// Y runs before the empty check, so empty input leaves all three fields empty.
			Y();
			if (xml.Length == 0)
				return 0;
			ki parser = new ki(this, new System.Object());
			SPb reader = new SPb();
			parser.Wd(true);
			parser.We(xml);
			j(reader.P(parser, "/Level2Data/PurchaseId"));
			b(reader.P(parser, "/Level2Data/SalesTax"));
			K(reader.P(parser, "/Level2Data/ShipToZip"));
			return result;
		}
		
		public int Y()
		{
			purchaseIdValue.A();
			salesTaxValue.A();
			shipToZipValue.A();
			return 0;
		}
		
		public int h(SPU packet)
		{
			int result = 0;
			if (!w())
				return 0;
			vj tax = new vj();
			tax.TI(b());
			packet.q(N(), 17, ' ');
			// The indicator is '2' when tax matches "EXEMPT", and '0' when it matches "", "0" or
			// "0.00"; both cases replace the amount with "0.00". Any other text gives '1' and is
			// sent as it stands. For example, "1.25" writes '1' and later "1.25" with width 9 and
			// '0'.
			if (tax.Tf("EXEMPT"))
			{
				packet.Y('2');
				tax.TI("0.00");
			}
			else if (!(!tax.Tf("") && !tax.Tf("0")) || tax.Tf("0.00"))
			{
				packet.Y('0');
				tax.TI("0.00");
			}
			else
			{
				packet.Y('1');
			}
			// Eight spaces come after the indicator, then the ship-to value and the tax, each with
			// width 9.
			packet.P("        ");
			packet.q(i(), 9, ' ');
			packet.O(tax.K(), 9, '0');
			return result;
		}
	}
}
