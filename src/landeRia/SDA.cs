/*
 * Holds hotel charge details and converts them to and from a HotelInfo XML fragment. Y resets
 * every field to its default; it runs in the constructor and at the start of F. Numeric setters
 * throw vC 511 when a value is out of range, and string setters go through the SPv formatter with
 * per-field sizes. i writes the elements in a fixed order, and F reads them back through the same
 * setters, so parsed values are validated too.
 */
using System;
namespace landeRia
{
	internal sealed class SDA : vW
	{
		private int saleCode;
		
		private int chargeDescriptor;
		
		private int duration;
		
		private vj arrivalDate = new vj();
		
		private vj departureDate = new vj();
		
		private vj extraChargeAmount = new vj();
		
		private vj extraChargesCode = new vj();
		
		private bool preferredCustomer;
		
		private SPv formatter = new SPv();
		
		public SDA() {Y();}
		
		public int Y()
		{
			arrivalDate.A();
			departureDate.A();
			extraChargeAmount.TI("0.00");
			extraChargesCode.TI("000000");
			// All three start at 1, which is inside each setter's range: 0 to 7 for the two codes
			// and 1 to 99 for duration.
			saleCode = chargeDescriptor = duration = 1;
			preferredCustomer = false;
			return 0;
		}
		
		public int b(int value)
		{
			// Accepts 0 through 7; 8 or a negative value throws and keeps the previous value.
			if (value < 0 || !(value < 8))
				throw new vC(511, "Invalid value for Hotel SaleCode.");
			saleCode = value;
			return 0;
		}
		
		public int R(int value)
		{
			if (value < 0 || !(value < 8))
				throw new vC(511, "Invalid value for Hotel ChargeDescriptor.");
			chargeDescriptor = value;
			return 0;
		}
		
		public int O(int value)
		{
			// Unlike the two codes, duration rejects 0, so 1 is the smallest value accepted.
			if (value < 1 || value > 99)
				throw new vC(511, "The valid hotel duration range is between 1 and 99 days.");
			duration = value;
			return 0;
		}
		
		public int P(string value)
		{
			return formatter.s(extraChargeAmount, value, 8, 4);
		}
		
		public int j(string value)
		{
			return formatter.s(extraChargesCode, value, 6, 2);
		}
		
		public int t(string value)
		{
			return formatter.s(arrivalDate, value, 6, 2);
		}
		
		public int h(string value)
		{
			return formatter.s(departureDate, value, 6, 2);
		}
		
		public int C(bool value)
		{
			preferredCustomer = value;
			return 0;
		}
		
		public int d()
		{
			return saleCode;
		}
		
		public int K()
		{
			return chargeDescriptor;
		}
		
		public string g()
		{
			return extraChargeAmount.K();
		}
		
		public string C()
		{
			return extraChargesCode.K();
		}
		
		public string P()
		{
			return arrivalDate.K();
		}
		
		public string N()
		{
			return departureDate.K();
		}
		
		public bool s()
		{
			return preferredCustomer;
		}
		
		public int j()
		{
			return duration;
		}
		
		public int i(vj xml)
		{
			int result = 0;
			xml.A("<HotelInfo>");
			SPj.Q(xml, "SaleCode", d());
			SPj.Q(xml, "ChargeDescriptor", K());
			SPj.W(xml, "ExtraChargeAmount", g());
			SPj.W(xml, "ExtraChargesCode", C());
			SPj.W(xml, "ArrivalDate", P());
			SPj.W(xml, "DepartureDate", N());
			// The flag is written as the text "Y" or "N" rather than as a number.
			SPj.W(xml, "PreferredCustomer", (s())?"Y":"N");
			SPj.Q(xml, "Duration", j());
			xml.A("</HotelInfo>");
			return result;
		}
		
		public int F(string xml)
		{
			int result = 0;
			// Fields are reset before the empty check, so an empty string clears any earlier data
			// and leaves the defaults.
			Y();
			if (xml.Length == 0)
				return 0;
			ki parser = new ki(this, new System.Object());
			SPb reader = new SPb();
			parser.Wd(true);
			parser.We(xml);
			// Each parsed value passes through its validating setter, so an out-of-range SaleCode,
			// ChargeDescriptor or Duration throws vC 511 partway through and keeps the fields
			// already set.
			b(reader.s(parser, "/HotelInfo/SaleCode"));
			R(reader.s(parser, "/HotelInfo/ChargeDescriptor"));
			P(reader.P(parser, "/HotelInfo/ExtraChargeAmount"));
			j(reader.P(parser, "/HotelInfo/ExtraChargesCode"));
			t(reader.P(parser, "/HotelInfo/ArrivalDate"));
			h(reader.P(parser, "/HotelInfo/DepartureDate"));
			O(reader.s(parser, "/HotelInfo/Duration"));
			C(reader.C(parser, "/HotelInfo/PreferredCustomer"));
			return result;
		}
	}
}
