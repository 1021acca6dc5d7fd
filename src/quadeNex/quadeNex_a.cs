/*
 * Holds purchase-card order data, validates and stores it, and writes it out in three forms: Visa
 * extension records, MasterCard extension records, or an XML aggregate that can be parsed back in.
 * sMI owns the order-level fields and a collection of sMT line items. Q picks the Visa or
 * MasterCard writer from the stored card type. Each writer fills the caller's record with a
 * header, shared fields and brand-specific fields, then adds it and one record per line item to
 * the caller's extension list. Lc and LR/LV use the same element names, so serialized data reads
 * back into the same setters. sMG holds swipe and track fields with length checks, and sMC is a
 * plain name/value pair.
 */
using System;

namespace quadeNex
{
	//************************************************************************
	//' VitalL2RequestData
	//' Holds purchase card (level II / level III) data for a transaction and
	//' writes it out as Visa or MasterCard extension records.
	//************************************************************************
	internal sealed class sMI : sse
	{
		/// <summary>
		/// Read in two places. In the Visa line items it switches the quantity layout, and in
		/// MasterCard line items it switches the trailing marker character. Lc writes it to XML
		/// only when it is true.
		/// </summary>
		public bool X; // Use fractional quantities
		private int processor;
		/// <summary>
		/// Assigned only through H, which accepts just 0 or 1. Q, R and Lc all branch on this
		/// value.
		/// </summary>
		private int cardType; // 0=Visa, 1=MasterCard
		private Nq totalAmount = new Nq();
		private Nq purchaseIdentifier = new Nq();
		private Nq localTax = new Nq();
		private Nq nationalTax = new Nq();
		private Nq purchaseOrder = new Nq();
		private Nq freightAmount = new Nq();
		private Nq dutyAmount = new Nq();
		private Nq destinationZip = new Nq();
		private Nq shipFromZip = new Nq();
		private Nq destinationCountry = new Nq();
		private Nq extensionCode = new Nq();
		private Nq extensionRecord1 = new Nq();
		private Nq extensionRecord2 = new Nq();
		private Nq extensionRecord3 = new Nq();
		private Nq extensionEntry = new Nq();
		private Nq merchantTaxId = new Nq();
		private Nq customerTaxId = new Nq();
		private Nq commodityCode = new Nq();
		private Nq discountAmount = new Nq();
		private Nq taxInvoiceNumber = new Nq();
		private Nq orderDate = new Nq();
		private Nq freightTaxAmount = new Nq();
		private Nq freightTaxRate = new Nq();
		/// <summary>
		/// Holds sMT objects. Every per-index accessor below casts E(index) to sMT, so anything
		/// else added through XK would fail that cast.
		/// </summary>
		private Io lineItems = new Io(); // Collection of line items
		private Nq alternateTaxAmount = new Nq();
		private Nq alternateTaxId = new Nq();
		public sMI()
		{
			// Any exception thrown by the reset is swallowed, so construction never fails here.
			try
			{
				XL();
			}
			catch (Exception)
			{
			}
		}
		
		public string DK()
		{ // Total Transaction Amount
			return totalAmount.H();
		}
		
		public string Da()
		{ // Purchase Identifier
			return purchaseIdentifier.H();
		}
		
		public string DG()
		{ // Local Tax Amount
			return localTax.H();
		}
		
		public string DL()
		{ // National Tax Amount
			return nationalTax.H();
		}
		
		public string DD()
		{ // Customer Purchase Order
			return purchaseOrder.H();
		}
		
		public string DX()
		{ // Order Freight Amount
			return freightAmount.H();
		}
		
		public string De()
		{ // Order Duty Amount
			return dutyAmount.H();
		}
		
		public string DI()
		{ // Destination Postal Code
			return destinationZip.H();
		}
		
		public string DY()
		{ // Ship From Postal Code
			return shipFromZip.H();
		}
		
		public string DT()
		{ // Destination Country Code
			return destinationCountry.H();
		}
		
		public int DS()
		{
			return cardType;
		}
		
		public string Dj()
		{
			return extensionCode.H();
		}

		public string Dh()
		{
			return extensionRecord1.H();
		}

		public string Dr()
		{
			return extensionRecord2.H();
		}

		public string Db()
		{
			return extensionRecord3.H();
		}

		public string DN()
		{
			return extensionEntry.H();
		}

		public int Dq()
		{
			return processor;
		}

		public int y(string value)
		{ // Total Transaction Amount = 12
			// Every width-limited setter passes the target field, the raw value, a width and a
			// third code to base.L.b, and returns its result unchanged. Each width matches the one
			// used when p or w writes the field, for example 12 here and 12 in WriteCommonFields.
			return base.L.b(totalAmount, value, 12, 2);
		}
		
		public int o(string value)
		{ // Purchase Identifier = 25
			return base.L.b(purchaseIdentifier, value, 25, 0);
		}
		
		public int f(string value)
		{ // Local Tax Amount = 12
			return base.L.b(localTax, value, 12, 0);
		}
		
		public int c(string value)
		{ // National Tax Amount = 12
			return base.L.b(nationalTax, value, 12, 2);
		}
		
		public int R(string value)
		{ // Purchase order number = 17
			return base.L.b(purchaseOrder, value, 17, 0);
		}
		
		public int V(string value)
		{ // Total Order Freight Amount = 12
			return base.L.b(freightAmount, value, 12, 2);
		}
		
		public int g(string value)
		{ // Total Order Duty Amount = 12
			return base.L.b(dutyAmount, value, 12, 2);
		}
		
		public int p(string value)
		{ // Destination Postal Code = 10
			return base.L.b(destinationZip, value, 10, 1);
		}
		
		public int x(string value)
		{ // Ship From Postal Code = 10
			return base.L.b(shipFromZip, value, 10, 1);
		}
		
		public int A(string value)
		{ // Destination Country Code = 3
			return base.L.b(destinationCountry, value, 3, 1);
		}
		
		public int H(int value)
		{ // 0=Visa, 1=MasterCard
			// Only 0 and 1 pass. For example, -1 or 2 throws Nl 503 and leaves cardType as it was.
			if (!(value < 0 ? false : value < 2))
				throw new Nl(503, "Invalid Card Type.");
			else 
				cardType = value;
			return 0;
		}
		
		public int d(string value)
		{
			// The extension code, records and entry are stored through Nq.i directly, with no
			// width passed, unlike the order fields above.
			return extensionCode.i(value);
		}
		
		public int m(string value)
		{
			return extensionRecord1.i(value);
		}
		
		public int z(string value)
		{
			return extensionRecord2.i(value);
		}
		
		public int yq(string value)
		{
			return extensionRecord3.i(value);
		}
		
		public int yy(string value)
		{
			return extensionEntry.i(value);
		}
		
		public int yL(int value)
		{
			// Uses the same 0..1 range check as the card type but a different message.
			if (!(value < 0 ? false : value < 2))
				throw new Nl(503, "Invalid Processor.");
			else 
				processor = value;
			return 0;
		}
		
		public string DW()
		{ // Merchant Tax Identifier
			return merchantTaxId.H();
		}

		public string DO()
		{ // Customer Tax Identifier
			return customerTaxId.H();
		}

		public string DC()
		{ // Commodity Code
			return commodityCode.H();
		}

		public string DP()
		{ // Order Discount Amount
			return discountAmount.H();
		}

		public string Dv()
		{ // Tax Invoice Number
			return taxInvoiceNumber.H();
		}

		public string Du()
		{ // Order Date
			return orderDate.H();
		}

		public string DZ()
		{ // Freight Tax Amount
			return freightTaxAmount.H();
		}

		public string XM()
		{ // Freight Tax Rate
			return freightTaxRate.H();
		}

		public int yj(string value)
		{
			return base.L.b(merchantTaxId, value, 20, 1);
		}

		public int yW(string value)
		{
			return base.L.b(customerTaxId, value, 13, 1);
		}

		public int yS(string value)
		{
			return base.L.b(commodityCode, value, 4, 1);
		}

		public int yo(string value)
		{
			return base.L.b(discountAmount, value, 12, 2);
		}

		public int yf(string value)
		{
			return base.L.b(taxInvoiceNumber, value, 15, 1);
		}

		public int yK(string value)
		{
			return base.L.b(orderDate, value, 6, 2);
		}

		public int yc(string value)
		{
			return base.L.b(freightTaxAmount, value, 12, 2);
		}

		public int yR(string value)
		{
			return base.L.b(freightTaxRate, value, 4, 2);
		}

		public string yN(int index)
		{
			return ((sMT)lineItems.E(index)).g();
		}

		public string yV(int index)
		{
			return ((sMT)lineItems.E(index)).l();
		}

		public string yb(int index)
		{
			return ((sMT)lineItems.E(index)).y();
		}

		public int yg(int index)
		{
			return ((sMT)lineItems.E(index)).i();
		}

		public string yT(int index)
		{
			return ((sMT)lineItems.E(index)).n();
		}

		public string yp(int index)
		{
			return ((sMT)lineItems.E(index)).R();
		}

		public string yu(int index)
		{
			return ((sMT)lineItems.E(index)).o();
		}

		public string ye(int index)
		{
			return ((sMT)lineItems.E(index)).m();
		}

		public string yx(int index)
		{
			return ((sMT)lineItems.E(index)).w();
		}

		public string yA(int index)
		{
			return ((sMT)lineItems.E(index)).s();
		}

		protected internal int yH(int count)
		{ // The number of line-items
			// A count of 0 empties the collection; any other count is passed to Io.n.
			if (count == 0)
				lineItems.Clear();
			else 
				lineItems.n(count);
			return 0;
		}

		protected internal int XF()
		{
			return lineItems.k();
		}

		/// <summary>
		/// Returns the live collection rather than a copy, so a caller's changes show up in p, w,
		/// Lc and XF.
		/// </summary>
		public Io XK()
		{
			return lineItems;
		}

		public string Xa()
		{ // Alternate Tax Amount
			return alternateTaxAmount.H();
		}

		public string XG()
		{ // Alternate Tax ID
			return alternateTaxId.H();
		}

		public int yI(string value)
		{
			return base.L.b(alternateTaxAmount, value, 9, 2);
		}

		public int yd(string value)
		{
			return base.L.b(alternateTaxId, value, 15, 1);
		}

		//' Line item methods
		public string ym(int index)
		{
			return ((sMT)lineItems.E(index)).c();
		}

		public string yz(int index)
		{
			return ((sMT)lineItems.E(index)).H();
		}

		public bool Ly(int index)
		{
			return ((sMT)lineItems.E(index)).A();
		}

		public string Lo(int index)
		{
			return ((sMT)lineItems.E(index)).t();
		}

		public int Q(rM record, NU extensions)
		{ // "record" - the transaction record, "extensions" - the associated extension list
			// H keeps cardType at 0 or 1, so the default branch is only a guard against an
			// out-of-range value.
			switch (DS())
			{
				case 0: 
					return this.p(record, extensions);
				case 1: 
					return w(record, extensions);
				default: 
					throw new Nl(605, "Invalid CardType.");
			}
		}
		
		public int R(int type, Nq header)
		{
			// Builds a 4-byte header as bit flags over a base of 64, which grows the header buffer
			// by four bytes. Only 0 (Visa) and 1 (MasterCard) are accepted; result stays 0.
			int result = 0, first, second, third, fourth;
			bool ak = type == 0 || type == 1;
			if (!(ak))
				throw new Nl(605, "Invalid CardType.");
			//'Extended data entry
			first = 64;
			// The first byte is always 64.
			header.c((byte)first); // 0
			ak = !(type == 0);
			if (!(ak))
				second = 66;
			else 
				second = 64;
			ak = s(Db()) > 0;
			if (ak)
			{
				// Visa starts at 66 and MasterCard at 64, and extension record 3 ORs in 80. For
				// example, Visa with record 3 gives 66|80 = 82.
				second = second | 80;
			}
			header.c((byte)second); // 1
			ak = s(Dh()) > 0;
			if (!(ak))
				third = 64;
			else 
				third = 66;
			ak = s(Dr()) > 0;
			if (ak)
			{
				// The third byte is 64, or 66 when record 1 is present, and ORs in 96 when record
				// 2 is present. With both present it gives 66|96 = 98.
				third = third | 96;
			}
			header.c((byte)third); // 2
			fourth = 65;
			ak = !(type == 0);
			if (!(ak))
				fourth = fourth | 66;
			else 
			{
				ak = !(type == 1);
				if (!(ak))
					fourth = fourth | 68;
			}
			// The fourth byte is 65 ORed with 66 for Visa, giving 67, or with 68 for MasterCard,
			// giving 69.
			header.c((byte)fourth); // 3
			return result;
		}
		
		public int p(rM record, NU extensions)
		{ // "record" - the transaction record, "extensions" - the associated extension list
			Nq header = new Nq();
			
			//' Visa Level II Extension
			R(0, header);
			// The header is built into a fresh buffer first because WriteCommonFields writes it as
			// the record's leading 4-character field.
			WriteCommonFields(record, header.H());
			
			//' Level II request fields
			base.L.u(record, DW(), 20);
			base.L.u(record, DO(), 13);
			base.L.u(record, DC(), 4);
			base.L.J(record, DP(), 12);
			WriteShippingFields(record);
			base.L.u(record, Dv(), 15);
			base.L.J(record, Du(), 6);
			base.L.J(record, DZ(), 12);
			base.L.J(record, this.XM(), 4);
			// The line-item count is written as a 3-wide number before the optional records. It
			// counts the same items the loop below emits.
			base.L.n(record, XF(), 3);
			
			// Extension records 1 and 2 are appended as they are, with no width, only when s
			// reports a positive value for them. Their presence also set flags in the header
			// bytes.
			if (s(Dh()) > 0)
			{
				record.y(Dh());
			}
			if (s(Dr()) > 0)
			{
				record.y(Dr());
			}
			// Only the Visa layout writes the literal "001" and the 2-wide extension code, and it
			// writes them before record 3.
			record.y("001");
			base.L.u(record, Dj(), 2);
			if (s(Db()) > 0)
			{
				record.y(Db());
			}
			// Each record, this one and every line item, ends with byte 23 and a call to L.E
			// before its V() and s() values go to extensions.B.
			base.L.Q(record, (byte)23);
			base.L.E(record);
			extensions.B(record.V(), record.s());
			if (s(DN()) > 0)
			{
				// The extension entry is added to the list as a separate entry, after the main
				// record and before any line items.
				extensions.B(extensionEntry.H(), extensionEntry.m());
			}
			//' Add the line item entries
			rM item = new rM();
			for (int index = 0; index < XF(); index++)
			{
				item.R();
				base.L.Q(item, (byte)2);
				base.L.m(item, 'K');
				base.L.m(item, '5');
				base.L.m(item, '.');
				base.L.m(item, 'Z');
				base.L.H(item, "L@@@@");
				base.L.H(item, "VISA");
				base.L.u(item, yN(index), 12);
				base.L.u(item, yV(index), 35);
				base.L.u(item, yb(index), 12);
				// Without fractional quantities the quantity takes 12 digits. With X it takes 8
				// digits followed by four zeros, so 5 becomes the 8-wide 5 plus "0000", keeping
				// the field 12 wide.
				if (!X)
				{
					base.L.n(item, yg(index), 12);
				}
				else 
				{
					base.L.n(item, yg(index), 8);
					base.L.n(item, 0, 4);
				}
				base.L.u(item, yT(index), 12);
				base.L.J(item, yp(index), 10);
				base.L.H(item, "00");
				base.L.J(item, yu(index), 12);
				base.L.J(item, ye(index), 4);
				base.L.J(item, yx(index), 12);
				base.L.J(item, yA(index), 12);
				base.L.Q(item, (byte)23);
				base.L.E(item);
				extensions.B(item.V(), item.s());
			}
			return 0;
		}
		
		public int w(rM record, NU extensions)
		{ // "record" - the transaction record, "extensions" - the associated extension list
			//' MasterCard Level II Extension
			
			// The alternate tax indicator is set when an alternate tax amount other than zero is present.
			char alternateTaxIndicator = (!alternateTaxAmount.J("") && !alternateTaxAmount.J("0")) ? 'Y' : 'N';
			// For example, an alternate tax amount of "" or "0" gives 'N', and "150" gives 'Y'.
			// The indicator is written just after the shipping block.
			Nq header = new Nq();
			R(1, header);
			WriteCommonFields(record, header.H());
			
			//' Level II request fields
			WriteShippingFields(record);
			base.L.m(record, alternateTaxIndicator);
			base.L.J(record, Xa(), 9);
			base.L.n(record, XF(), 3);
			
			if (s(Dh()) > 0)
			{
				record.y(Dh());
			}
			if (s(Dr()) > 0)
			{
				record.y(Dr());
			}
			// Unlike the Visa path, no "001" or extension code is written before record 3.
			if (s(Db()) > 0)
			{
				record.y(Db());
			}
			base.L.Q(record, (byte)23);
			base.L.E(record);
			extensions.B(record.V(), record.s());
			if (s(DN()) > 0)
			{
				extensions.B(extensionEntry.H(), extensionEntry.m());
			}
			//' Add the line item entries
			rM item = new rM();
			for (int index = 0; index < XF(); index++)
			{
				// Worked out per line with the same two tests as the national tax indicator: 'Y'
				// only when the discount string passes both the s and w checks against "0".
				char discountIndicator = (s(yx(index)) != 0 && w(yx(index), "0") != 0) ? 'Y' : 'N';
				item.R();
				base.L.Q(item, (byte)2);
				base.L.m(item, 'K');
				base.L.m(item, '5');
				base.L.m(item, '.');
				base.L.m(item, 'Z');
				base.L.H(item, "L@@@@");
				base.L.H(item, "MCRD");
				base.L.u(item, yV(index), 35);
				base.L.u(item, yb(index), 12);
				base.L.n(item, yg(index), 12);
				base.L.u(item, yT(index), 12);
				// The alternate tax ID is order-level, but it is repeated in every line-item
				// record.
				base.L.u(item, XG(), 15);
				base.L.J(item, ye(index), 4);
				base.L.u(item, ym(index), 4);
				base.L.J(item, yu(index), 12);
				base.L.m(item, discountIndicator);
				base.L.m(item, Ly(index) ? 'Y' : 'N');
				base.L.J(item, yA(index), 9);
				base.L.u(item, yz(index), 1);
				base.L.J(item, yx(index), 12);
				base.L.J(item, Lo(index), 5);
				// The quantity is always 12 wide here. X only changes this marker character, '4'
				// when false and a space when true, followed by one more space.
				if (!X)
				{
					base.L.m(item, '4');
				}
				else 
				{
					base.L.m(item, ' ');
				}
				base.L.m(item, ' ');
				base.L.Q(item, (byte)23);
				base.L.E(item);
				extensions.B(item.V(), item.s());
			}
			return 0;
		}
		
		private int WriteCommonFields(rM record, string header)
		{ // Determine whether the transaction is tax exempt.
			// '1' only when the national tax string passes both the s check and the w comparison
			// with "0"; otherwise '0'.
			char nationalTaxIndicator = (s(DL()) != 0 && w(DL(), "0") != 0) ? '1' : '0';
			char localTaxIndicator = '0';
			// "EXEMPT" gives '2'. Otherwise Nq.v() decides: 0 gives '0' and anything else gives
			// '1'.
			if (localTax.J("EXEMPT"))
				localTaxIndicator = '2';
			else 
				localTaxIndicator = localTax.v() == 0 ? '0' : '1';
			
			base.L.u(record, header, 4);
			base.L.J(record, DK(), 12);
			base.L.m(record, '1');
			base.L.u(record, Da(), 25);
			base.L.m(record, localTaxIndicator);
			// An exempt local tax sends "0" as the amount instead of the stored text "EXEMPT".
			base.L.J(record, localTaxIndicator == '2' ? "0" : DG(), 12);
			base.L.m(record, nationalTaxIndicator);
			base.L.J(record, DL(), 12);
			// The field order is header(4), total(12), a literal '1', purchase ID(25), local
			// indicator and amount(12), national indicator and amount(12), purchase order(17).
			base.L.u(record, DD(), 17);
			return 0;
		}
		
		private int WriteShippingFields(rM record)
		{
			// Shared by both brands. Freight and duty are 12 wide, the postal codes 10 and the
			// country 3, in the same order each time.
			base.L.J(record, DX(), 12);
			base.L.J(record, De(), 12);
			base.L.u(record, DI(), 10);
			base.L.u(record, DY(), 10);
			base.L.u(record, DT(), 3);
			return 0;
		}
		
		public int Lc(Nq buffer)
		{ // "buffer" - a string buffer into which the serialization will be copied.
			// Serializes the data in this object to XML and copies the generated stream to the
			// input string buffer provided.
			buffer.u();
			// The element names written here are the same paths LV reads, so Lc output parsed by
			// LR restores the same fields.
			buffer.W("<VitalModuleAggregate>\n<Level3Addendum>\n");
			base.L.p(buffer, "TotalAuthorizedAmount", DK());
			base.L.p(buffer, "PurchaseIdentifier", Da());
			base.L.p(buffer, "LocalTax", DG());
			base.L.p(buffer, "NationalTax", DL());
			base.L.p(buffer, "PurchaseOrder", DD());
			base.L.p(buffer, "FreightAmount", DX());
			base.L.p(buffer, "DutyAmount", De());
			base.L.p(buffer, "DestinationZip", DI());
			base.L.p(buffer, "ShipFromZip", DY());
			base.L.p(buffer, "DestinationCountry", DT());
			// Card type is written as a brand name rather than 0/1. LV maps "VISA" back to 0 and
			// any other text to 1.
			base.L.p(buffer, "CardType", DS() == 0 ? "VISA" : "MCRD");
			base.L.p(buffer, "MerchantTaxId", DW());
			base.L.p(buffer, "CustomerTaxId", DO());
			base.L.p(buffer, "CommodityCode", DC());
			base.L.p(buffer, "DiscountAmount", DP());
			base.L.p(buffer, "TaxInvoiceNumber", Dv());
			base.L.p(buffer, "OrderDate", Du());
			base.L.p(buffer, "FreightTaxAmount", DZ());
			base.L.p(buffer, "FreightTaxRate", XM());
			base.L.p(buffer, "AlternateTaxAmount", Xa());
			base.L.p(buffer, "AlternateTaxId", XG());
			if (X)
			{
				base.L.p(buffer, "UseFractionalQuantities", "1");
			}
			buffer.W("<LineItems>\n");
			// Now do the line items
			for (int index = 0; index < XF(); index++)
			{
				buffer.W("<LineItem>\n");
				base.L.p(buffer, "CommodityCode", yN(index));
				base.L.p(buffer, "Description", yV(index));
				base.L.p(buffer, "ProductCode", yb(index));
				// Quantity is the only element written through L.t with an int. LV converts it
				// back through base.m.
				base.L.t(buffer, "Quantity", yg(index));
				base.L.p(buffer, "Units", yT(index));
				base.L.p(buffer, "UnitCost", yp(index));
				base.L.p(buffer, "TaxAmount", yu(index));
				base.L.p(buffer, "TaxRate", ye(index));
				base.L.p(buffer, "DiscountAmount", yx(index));
				base.L.p(buffer, "Total", yA(index));
				base.L.p(buffer, "TaxType", ym(index));
				// Written as "True"/"False". LV checks it by comparing with "true" through R.
				base.L.p(buffer, "TaxIncluded", Ly(index) ? "True" : "False");
				base.L.p(buffer, "DebitCreditIndicator", yz(index));
				base.L.p(buffer, "DiscountRate", Lo(index));
				buffer.W("</LineItem>\n");
			}
			buffer.W("</LineItems>\n</Level3Addendum>\n</VitalModuleAggregate>");
			return 0;
		}
		
		public int LR(string xml)
		{ // "xml" - the input buffer containing the XML to parse.
			// Parses the XML input and persists the data into this object.
			XL();
			qH parser = new qH(this, new object());
			parser.V("AllowReservedCharacters=true");
			parser.cc(true);
			parser.cj(xml);
			try
			{
				// A missing root or Level3Addendum node makes the parser throw Nl, which is
				// replaced by Nl 592 with a specific message. Parsing stops before any field is
				// set.
				parser.cS("/VitalModuleAggregate");
			}
			catch (Nl)
			{
				throw new Nl(592, "This is not a Vital Module Aggregate.");
			}
			
			try
			{
				parser.cS("/VitalModuleAggregate/Level3Addendum");
			}
			catch (Nl)
			{
				throw new Nl(592, "Aggregate does not contain Level 3 data.");
			}
			
			return LV(parser);
		}
		
		public int LV(qH parser)
		{
			seI reader = new seI();
			
			// Each value goes through the same public setters callers use, so the same widths and
			// card-type check apply to parsed data.
			y(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/TotalAuthorizedAmount"));
			o(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/PurchaseIdentifier"));
			f(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/LocalTax"));
			c(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/NationalTax"));
			R(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/PurchaseOrder"));
			V(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/FreightAmount"));
			g(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/DutyAmount"));
			p(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/DestinationZip"));
			x(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/ShipFromZip"));
			A(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/DestinationCountry"));
			yj(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/MerchantTaxId"));
			yW(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/CustomerTaxId"));
			yS(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/CommodityCode"));
			yo(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/DiscountAmount"));
			yf(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/TaxInvoiceNumber"));
			yK(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/OrderDate"));
			yc(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/FreightTaxAmount"));
			yR(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/FreightTaxRate"));
			yI(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/AlternateTaxAmount"));
			yd(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/AlternateTaxId"));
			// Any CardType text other than one R matches with "VISA" becomes MasterCard (1).
			H(R(reader.i(parser, "/VitalModuleAggregate/Level3Addendum/CardType"), "VISA") == 0 ? 0 : 1);
			// X is true only when the element's text equals "1" exactly.
			X = reader.i(parser, "/VitalModuleAggregate/Level3Addendum/UseFractionalQuantities").Equals("1");
			
			//' Add the line items
			try
			{
				// Without a LineItems node, LV returns 0 right after the order fields. The
				// line-item clear below is skipped in that case.
				parser.cS("/VitalModuleAggregate/Level3Addendum/LineItems");
			}
			catch (Nl) // aggregate without line items
			{
				return 0;
			}
			
			// The item count is read from the parser after it is positioned on LineItems. Each
			// index fills the [%i] slot in the paths below.
			int count = parser.rN();
			sMT item;
			bool ak = !(lineItems == null);
			if (!(ak))
				lineItems = new Io();
			lineItems.Clear();
			for (int index = 0; index < count; index++)
			{
				item = new sMT();
				item.o(reader.w(parser, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/CommodityCode", index));
				item.k(reader.w(parser, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/Description", index));
				item.d(reader.w(parser, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/ProductCode", index));
				// Quantity arrives as text and is converted to int by base.m before sMT.p stores
				// it.
				item.p(base.m(reader.w(parser, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/Quantity", index)));
				item.f(reader.w(parser, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/Units", index));
				item.m(reader.w(parser, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/UnitCost", index));
				item.w(reader.w(parser, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/TaxAmount", index));
				item.n(reader.w(parser, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/TaxRate", index));
				item.g(reader.w(parser, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/DiscountAmount", index));
				item.c(reader.w(parser, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/Total", index));
				item.A(reader.w(parser, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/TaxType", index));
				item.E(reader.w(parser, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/DebitCreditIndicator", index));
				// TaxIncluded becomes true only when R reports a match with "true". Any other
				// text, including "True" if R compares by case, gives false.
				item.s(R(reader.w(parser, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/TaxIncluded", index), "true") == 0);
				item.R(reader.w(parser, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/DiscountRate", index));
				// A new sMT is built for each index, so items in the collection never share
				// instances.
				lineItems.Add(item);
			}
			
			return 0;
		}
		
		public int XL()
		{ // Clear or reset member variables
			d("");
			m("");
			z("");
			yq("");
			yy("");
			y("");
			o("");
			f("");
			c("");
			R("");
			V("");
			g("");
			p("");
			x("");
			A("");
			// Resets the card type to 0 (Visa). The reset order matches no dependency; each setter
			// only touches its own field.
			H(0);
			yj("");
			yW("");
			yS("");
			yo("");
			yf("");
			yK("");
			yc("");
			yR("");
			yI("");
			yd("");
			// yH(0) takes the Clear branch, so a reset object has no line items.
			yH(0);
			X = false;
			processor = 0;
			return 0;
		}
	}


	//************************************************************************
	//' VitalLineItem
	//' This class encapsulates information about a line item in the VITAL Level
	//' III Module.
	//************************************************************************
	internal sealed class sMT : System.ICloneable
	{
		private int quantity;
		private bool taxIncluded;
		/// <summary>
		/// MemberwiseClone is shallow: the clone shares the same Nq field objects, so changing a
		/// text field through either copy affects both.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
		private Nq commodityCode = new Nq();
		private Nq description = new Nq();
		private Nq discountAmount = new Nq();
		private Nq discountRate = new Nq();
		private Nq productCode = new Nq();
		private Nq taxAmount = new Nq();
		private Nq taxRate = new Nq();
		private Nq taxType = new Nq();
		private Nq debitCreditIndicator = new Nq();
		private Nq total = new Nq();
		private Nq unitCost = new Nq();
		private Nq units = new Nq();
		public sMT()
		{
			// Every field is given its default through the normal setters at construction.
			U();
		}
		public string g()
		{ // Commodity code
			return commodityCode.H();
		}
		public string l()
		{ // Description
			return description.H();
		}
		public string w()
		{ // Discount amount
			return discountAmount.H();
		}
		public string t()
		{ // Discount rate
			return discountRate.H();
		}
		public string y()
		{ // Product code
			return productCode.H();
		}
		public int i()
		{ // The number of goods units provided on a transaction
			return quantity;
		}
		public string o()
		{ // Tax amount
			return taxAmount.H();
		}
		public bool A()
		{ // Is tax included
			return taxIncluded;
		}
		public string m()
		{ // Tax rate
			return taxRate.H();
		}
		public string c()
		{ // Tax type
			return taxType.H();
		}
		public string H()
		{ // Debit or credit indicator
			return debitCreditIndicator.H();
		}
		public string s()
		{ // Total
			return total.H();
		}
		public string R()
		{ // Unit cost
			return unitCost.H();
		}
		public string n()
		{ // The unit of measurement
			return units.H();
		}
		public int o(string value)
		{ // "value" - The commodity code
			return commodityCode.i(value);
		}
		public int k(string value)
		{ // "value" - The description
			return description.i(value);
		}
		public int g(string value)
		{ // "value" - The discount amount
			return discountAmount.i(value);
		}
		public int R(string value)
		{ // "value" - The discount rate
			return discountRate.i(value);
		}
		public int d(string value)
		{ // "value" - The product code
			return productCode.i(value);
		}
		public int p(int value)
		{ // "value" - The number of goods units provided
			quantity = value;
			return 0;
		}
		public int w(string value)
		{ // "value" - Tax amount for the line item
			return taxAmount.i(value);
		}
		public int s(bool value)
		{ // "value" - Is tax included
			taxIncluded = value;
			return 0;
		}
		public int n(string value)
		{ // "value" - String representing the tax rate
			return taxRate.i(value);
		}
		public int A(string value)
		{ // "value" - The tax type
			return taxType.i(value);
		}
		public int E(string value)
		{ // "value" - Debit or credit indicator
			return debitCreditIndicator.i(value);
		}
		public int c(string value)
		{ // "value" - The total cost
			return total.i(value);
		}
		public int m(string value)
		{ // "value" - The unit cost
			return unitCost.i(value);
		}
		public int f(string value)
		{ // "value" - The unit of measurement
			return units.i(value);
		}
		public int U()
		{ // Clear or reset member variables
			o("");
			k("");
			g("");
			R("");
			d("");
			p(0);
			w("");
			s(false);
			n("");
			A("");
			// The debit/credit indicator defaults to "D", not empty, so MasterCard records write
			// "D" in its 1-wide slot unless E sets another value.
			E("D");
			c("");
			m("");
			f("");
			// Quantity resets to 0 and taxIncluded to false alongside the text fields.
			return 0;
		}
	}


	//************************************************************************
	//' VitalL2SwipeData
	//' Holds the track data and related fields used when a card is swiped
	//' for a transaction.
	//************************************************************************
	internal sealed class sMG : System.ICloneable
	{
		private string track1;
		private string track2;
		private string track3;
		private string acquirer;
		private string currency;
		private string avs;
		private string invoiceNumber;
		private string referenceNumber;
		private string tod;
		private string piAmount;
		private string piNumber;
		private string userNumber1;
		private string userNumber2;
		private string entryMode;
		private string cvv2;
		/// <summary>
		/// Shallow copy. All fields are strings, which are immutable, so the clone can be changed
		/// independently.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
		/// <summary>
		/// Defaults go through the checked setters, so each one must fit its field width: "840"
		/// fits the 3-wide currency and acquirer, "00" the 2-wide AVS and "705" the 3-wide entry
		/// mode.
		/// </summary>
		public sMG()
		{
			y("840");
			t("840");
			i("00");
			n("705");
			g("");
			l("");
			w("");
			o("");
			A("");
			m("");
			c("");
			H("");
			s("");
			R("");
			U("");
		}

		public string A()
		{ // track1
			return track1;
		}

		public string s()
		{ // track2
			return track2;
		}

		public string J()
		{ // track3
			return track3;
		}

		public string V()
		{ // acquirer
			return acquirer;
		}

		public string y()
		{ // currency
			return currency;
		}

		public string p()
		{ // avs
			return avs;
		}

		public string f()
		{ // refnum
			return referenceNumber;
		}

		public string o()
		{ // tod
			return tod;
		}

		public string U()
		{ // piamount
			return piAmount;
		}

		public string H()
		{ // pinum
			return piNumber;
		}

		public string l()
		{ // usernum1
			return userNumber1;
		}

		public string w()
		{ // usernum2
			return userNumber2;
		}

		public string z()
		{ // entrymode
			return entryMode;
		}

		public string sA()
		{ // cvv2
			return cvv2;
		}

		//' All tracks must be manually set and sent
		public void g(string value)
		{ // track1
			// Validation runs before assignment, so a rejected value throws Nl 501 and leaves the
			// previous track value in place.
			CheckLength(value, 6);
			track1 = value;
		}

		public void l(string value)
		{ // track2
			CheckLength(value, 4);
			track2 = value;
		}

		public void w(string value)
		{ // track3
			CheckLength(value, 13);
			track3 = value;
		}

		public void t(string value)
		{ // acquirer
			CheckLength(value, 3);
			acquirer = value;
		}

		public void y(string value)
		{ // currency
			CheckLength(value, 3);
			currency = value;
		}

		public void i(string value)
		{ // avs - 2
			CheckLength(value, 2);
			avs = value;
		}

		public void o(string value)
		{ // invoicenum - 13
			CheckLength(value, 13);
			invoiceNumber = value;
		}

		public void A(string value)
		{ // refnum - 25
			CheckLength(value, 25);
			referenceNumber = value;
		}

		public void m(string value)
		{ // tod - 12
			CheckLength(value, 12);
			tod = value;
		}

		public void c(string value)
		{ // piamount - 13
			CheckLength(value, 13);
			piAmount = value;
		}

		public void H(string value)
		{ // pinum - 2
			CheckLength(value, 2);
			piNumber = value;
		}

		public void s(string value)
		{ // usernum1 - 4
			CheckLength(value, 4);
			userNumber1 = value;
		}

		public void R(string value)
		{ // usernum2 - 4
			CheckLength(value, 4);
			userNumber2 = value;
		}

		public void n(string value)
		{ // entrymode - 3
			CheckLength(value, 3);
			entryMode = value;
		}

		public void U(string value)
		{ // cvv2, spaces and dashes removed
			Nq buffer = new Nq();
			seo helper = new seo();
			// Spaces and dashes are removed into buffer before the length check, so the
			// 9-character limit applies to the stripped text. For example, "12-34" becomes "1234",
			// length 4.
			helper.c(buffer, value, " -");
			CheckLength(buffer.H(), 9);
			cvv2 = buffer.H();
		}

		//' This method imposes length restrictions on the input string, which
		//' must be a string, and thus non-null. The length of the string must
		//' not exceed the maximum available space in the field.
		private void CheckLength(string value, int maxLength)
		{
			// A null value throws Nl 501. Empty strings are allowed and are how the constructor
			// clears fields.
			if ((object)value == null)
				throw new Nl(501, "Field cannot be set to null. Set to empty string instead.");
			
			// The limit is inclusive: a value exactly maxLength long passes, and one more
			// character throws Nl 501 with the limit in the message.
			if (value.Length > maxLength)
				throw new Nl(501, "Maximum length for this field is " + (object)maxLength);
		}
	}


	//************************************************************************
	//' TmCMessage
	//' A message made of a name and a value.
	//************************************************************************
	internal sealed class sMC : System.ICloneable
	{
		/// <summary>
		/// Both fields are strings, so this shallow copy is fully independent of the original.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
		private string name = "";
		private string value = "";
		public sMC()
		{
		}
		/// <summary>
		/// The value is set to "" explicitly, the same as the field initializer, so a name-only
		/// message never holds a null value.
		/// </summary>
		public sMC(string name) : this()
		{
			this.name = name;
			this.value = "";
		}

		/// <summary>
		/// Neither argument is checked, so null is stored as given.
		/// </summary>
		public sMC(string name, string value) : this()
		{
			this.name = name;
			this.value = value;
		}

		public string V()
		{
			return name;
		}

		public string l()
		{
			return value;
		}

		public void m(string newName)
		{
			name = newName;
		}

		public void y(string newValue)
		{
			value = newValue;
		}
	}
}
