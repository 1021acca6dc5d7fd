/*
 * Holds level 2 addendum values: card type 0 to 2, a tax-exempt flag, processor 0 or 1, local tax,
 * a purchase order number and five Amex-named text fields. AT writes them as a
 * VitalModuleAggregate text block and AA reads one back. AT and AW pick the fields by card type
 * and processor, and use the Amex fields only for card type 2 with processor other than 1.
 */
using System;

namespace landeRia
{
	internal sealed class SLz : SbL
	{
		private int cardType;
		private bool taxExempt;
		private int processor;
		private vj amexChargeDescriptor = new vj();
		private vj amexCardholderReference = new vj();
		private vj amexSalesTax = new vj();
		private vj amexShippedToZip = new vj();
		private vj amexSupplierNumber = new vj();
		private vj localSalesTax = new vj();
		private vj purchaseOrderNumber = new vj();

		public SLz()
		{
			// A new instance starts from the same defaults that C() restores.
			this.C();
		}

		public string q()
		{
			return amexChargeDescriptor.K();
		}

		public string e()
		{
			return this.amexCardholderReference.K();
		}

		public string O()
		{
			return amexSalesTax.K();
		}

		public string w()
		{
			return amexShippedToZip.K();
		}

		public string u()
		{
			return amexSupplierNumber.K();
		}

		public int s()
		{
			return cardType;
		}

		public bool h()
		{
			return taxExempt;
		}

		public string a()
		{
			return this.localSalesTax.K();
		}

		public string i()
		{
			return purchaseOrderNumber.K();
		}

		public int j()
		{
			return processor;
		}

		public int d(string value)
		{
			return base.C.s(amexChargeDescriptor, value, 40, 0);
		}

		public int Y(string value)
		{
			return base.C.s(this.amexCardholderReference, value, 17, 0);
		}

		public int P(string value)
		{
			return base.C.s(amexSalesTax, value, 6, 2);
		}

		public int R(string value)
		{
			return base.C.s(amexShippedToZip, value, 6, 1);
		}

		public int V(string value)
		{
			return base.C.s(amexSupplierNumber, value, 9, 0);
		}

		public int s(int value)
		{
			// Accepts 0, 1 or 2. For example, s(3) throws vC 605 and keeps the previous card type.
			if (value < 0 || !(value < 3)) throw new vC(605, "Invalid Card Type.");
			cardType = value;
			return 0;
		}

		public int q(bool value)
		{
			taxExempt = value;
			return 0;
		}

		public int x(string value)
		{
			return base.C.s(this.localSalesTax, value, 12, 2);
		}

		public int F(string value)
		{
			return base.C.s(purchaseOrderNumber, value, 25, 0);
		}

		public int z(int value)
		{
			if (value < 0 || !(value < 2)) throw new vC(502, "Invalid Processor.");
			processor = value;
			return 0;
		}

		/// <summary>
		/// Resets every field, processor included, which is why AA saves the processor first and
		/// restores it afterwards.
		/// </summary>
		public int C()
		{
			amexChargeDescriptor.A();
			this.amexCardholderReference.A();
			amexSalesTax.A();
			amexShippedToZip.A();
			amexSupplierNumber.A();
			cardType = 0;
			taxExempt = false;
			this.localSalesTax.A();
			purchaseOrderNumber.A();
			processor = 0;
			return 0;
		}

		public int AT(vj buffer)
		{
			buffer.A();
			// The buffer is emptied before writing. Card types 0 and 1 write tax-exempt, local tax
			// and purchase order. Card type 2 writes those three when the processor is 1,
			// otherwise the five Amex fields.
			buffer.A("<VitalModuleAggregate>\n<Level2Addendum>\n");
			base.C.x(buffer, "CardType", this.s());
			switch (this.s())
			{
				case 0:
				case 1:
					base.C.q(buffer, "IsTaxExempt", h() ? "1" : "0");
					base.C.q(buffer, "LocalSalesTax", a());
					base.C.q(buffer, "PurchaseOrderNumber", this.i());
					break;
				case 2:
					if (j() == 1)
					{
						base.C.q(buffer, "IsTaxExempt", h() ? "1" : "0");
						base.C.q(buffer, "LocalSalesTax", a());
						base.C.q(buffer, "PurchaseOrderNumber", this.i());
					}
					else
					{
						base.C.q(buffer, "AmexSupplierNumber", u());
						base.C.q(buffer, "AmexCardholderReference", e());
						base.C.q(buffer, "AmexShippedToZip", w());
						base.C.q(buffer, "AmexSalesTax", this.O());
						base.C.q(buffer, "AmexChargeDescriptor", q());
					}
					break;
			}
			buffer.A("</Level2Addendum>\n</VitalModuleAggregate>\n");
			return 0;
		}

		public int AA(string aggregate)
		{
			// AT never writes the processor, so the current one is kept across the reset.
			int currentProcessor = j();
			this.C();
			z(currentProcessor);
			ki reader = new ki(this, new object());
			reader.TT("AllowReservedCharacters=true");
			reader.Wd(true);
			reader.We(aggregate);
			SPb parser;
			try
			{
				// If either node is missing, the reader's vC becomes vC 592. By then every field
				// except the processor is already cleared.
				reader.Wk("/VitalModuleAggregate");
			}
			catch (vC)
			{
				throw new vC(592, "This is not a Vital Module Aggregate.");
			}
			try
			{
				reader.Wk("/VitalModuleAggregate/Level2Addendum");
			}
			catch (vC)
			{
				throw new vC(592, "Aggregate does not contain Level 2 data.");
			}
			parser = new SPb();
			d(parser.P(reader, "/VitalModuleAggregate/Level2Addendum/AmexChargeDescriptor"));
			Y(parser.P(reader, "/VitalModuleAggregate/Level2Addendum/AmexCardholderReference"));
			this.P(parser.P(reader, "/VitalModuleAggregate/Level2Addendum/AmexSalesTax"));
			R(parser.P(reader, "/VitalModuleAggregate/Level2Addendum/AmexShippedToZip"));
			V(parser.P(reader, "/VitalModuleAggregate/Level2Addendum/AmexSupplierNumber"));
			// CardType and IsTaxExempt pass through XM first. Tax exempt is true only when XM
			// returns 1. A card type outside 0 to 2 makes s(int) throw vC 605 after the earlier
			// fields are loaded.
			s(XM(parser.P(reader, "/VitalModuleAggregate/Level2Addendum/CardType")));
			q(XM(parser.P(reader, "/VitalModuleAggregate/Level2Addendum/IsTaxExempt")) == 1);
			this.x(parser.P(reader, "/VitalModuleAggregate/Level2Addendum/LocalSalesTax"));
			this.F(parser.P(reader, "/VitalModuleAggregate/Level2Addendum/PurchaseOrderNumber"));
			return 0;
		}

		public int AW(GF buffer)
		{
			// Writes nothing unless card type is 2 and processor is not 1. Otherwise the Amex
			// fields go out in this order: supplier 9, cardholder reference 17, zip 6, sales tax 6
			// through W, and descriptor 40.
			bool writeAmexData = this.s() == 2 && j() != 1;
			if (writeAmexData)
			{
				base.C.P(buffer, u(), 9);
				base.C.P(buffer, e(), 17);
				base.C.P(buffer, w(), 6);
				base.C.W(buffer, this.O(), 6);
				base.C.P(buffer, q(), 40);
			}
			return 0;
		}
	}
}
