/*
 * Holds level-2 purchasing-card addendum fields as length-limited BitPad values, plus card type,
 * commercial card type and addendum sequence. Setters pass each value to base.E.m with a per-field
 * limit. eP resets every field and is run by the constructor and by Wb, so parsing starts from
 * defaults. Data leaves in two forms: E validates and appends a tagged "PC2" record to a
 * StringList, and WP writes an XML aggregate that Wb can read back.
 */
namespace calvirix
{
	internal sealed class ZX : Zi
	{
		/// <summary>
		/// Selects the record layout in E: 1, 2 and 3 have layouts, and 0 (the default) is rejected
		/// there.
		/// </summary>
		private int cardType;

		/// <summary>
		/// Written as field "19" in E only when greater than zero.
		/// </summary>
		private int commercialCardType;

		/// <summary>
		/// Used only by card type 2, where E writes it plus one as a two-digit value.
		/// </summary>
		private int addendumSequence;

		private BitPad taxAmount = new BitPad();

		private BitPad purchaseIdentifier = new BitPad();

		private BitPad shipToZip = new BitPad();

		private BitPad freightAmount = new BitPad();

		private BitPad dutyAmount = new BitPad();

		private BitPad shipFromZip = new BitPad();

		private BitPad destinationCountry = new BitPad();

		private BitPad merchantType = new BitPad();

		private BitPad merchantTaxId = new BitPad();

		private BitPad destinationState = new BitPad();

		private BitPad merchantReference = new BitPad();

		private BitPad orderDate = new BitPad();

		private BitPad freightTaxAmount = new BitPad();

		private BitPad freightTaxRate = new BitPad();

		private BitPad customerCode = new BitPad();

		private BitPad discountAmount = new BitPad();

		/// <summary>
		/// Calls eP so a new instance already carries default values, including merchant type
		/// "0000".
		/// </summary>
		internal ZX()
		{
			eP();
		}

		public int o()
		{
			return addendumSequence;
		}

		public int n(int a)
		{
			addendumSequence = a;
			return 0;
		}

		public string J()
		{
			return orderDate.o();
		}

		public string F()
		{
			return freightTaxAmount.o();
		}

		public string x()
		{
			return freightTaxRate.o();
		}

		public string g()
		{
			return customerCode.o();
		}

		public string C()
		{
			return discountAmount.o();
		}

		public int k()
		{
			return cardType;
		}

		public string u()
		{
			return merchantReference.o();
		}

		public string s()
		{
			return taxAmount.o();
		}

		public string w()
		{
			return purchaseIdentifier.o();
		}

		public string eo()
		{
			return shipToZip.o();
		}

		public string ee()
		{
			return freightAmount.o();
		}

		public string eN()
		{
			return dutyAmount.o();
		}

		public string eJ()
		{
			return shipFromZip.o();
		}

		public string eF()
		{
			return destinationCountry.o();
		}

		public string ex()
		{
			return merchantType.o();
		}

		public string ev()
		{
			return merchantTaxId.o();
		}

		public string eg()
		{
			return destinationState.o();
		}

		public int eq()
		{
			return commercialCardType;
		}

		/// <summary>
		/// Each string setter delegates to base.E.m with the field's limit as the third argument,
		/// for example 9 for the tax amount here and 25 for the purchase identifier.
		/// </summary>
		public int F(string a)
		{
			return base.E.m(taxAmount, a, 9);
		}

		public int E(string a)
		{
			return base.E.m(purchaseIdentifier, a, 25);
		}

		public int u(string a)
		{
			return base.E.m(shipToZip, a, 10);
		}

		public int L(string a)
		{
			return base.E.m(freightAmount, a, 12);
		}

		public int C(string a)
		{
			return base.E.m(dutyAmount, a, 12);
		}

		public int h(string a)
		{
			return base.E.m(shipFromZip, a, 10);
		}

		public int s(string a)
		{
			return base.E.m(destinationCountry, a, 3);
		}

		public int i(string a)
		{
			return base.E.m(merchantType, a, 4);
		}

		public int J(string a)
		{
			return base.E.m(merchantTaxId, a, 15);
		}

		public int Z(string a)
		{
			return base.E.m(destinationState, a, 3);
		}

		public int WG(string a)
		{
			return base.E.m(merchantReference, a, 17);
		}

		public int WW(string a)
		{
			return base.E.m(orderDate, a, 6);
		}

		public int Wy(string a)
		{
			return base.E.m(freightTaxAmount, a, 12);
		}

		public int Wn(string a)
		{
			return base.E.m(freightTaxRate, a, 4);
		}

		public int WF(string a)
		{
			return base.E.m(customerCode, a, 17);
		}

		public int WK(string a)
		{
			return base.E.m(discountAmount, a, 12);
		}

		public int Wa(int a)
		{
			// Accepts 0 to 3 only; anything else throws 593 and leaves cardType unchanged.
			if ((a < 0) || (a >= 4))
			{
				throw new ru(593, "Invalid CardType.");
			}
			cardType = a;
			return 0;
		}

		public int WE(int a)
		{
			// Accepts 0 to 4 only; anything else throws 593.
			if ((a < 0) || (a >= 5))
			{
				throw new ru(593, "Invalid Commercial Card Type.");
			}
			commercialCardType = a;
			return 0;
		}

		/// <summary>
		/// Runs before any record is built, so a missing purchase identifier fails for every card
		/// type, including type 0. Type 3 also needs tax amount and ship-to zip, and type 2 needs
		/// tax amount, merchant type and merchant tax id.
		/// </summary>
		private int ValidateRequired()
		{
			if (purchaseIdentifier.J() == 0)
			{
				throw new ru(593, "PurchaseIdentifier is a required property for all Purchasing card transactions.");
			}
			switch (k())
			{
				case 3:
				{
					if (taxAmount.J() == 0)
					{
						throw new ru(593, "TaxAmount is a required property for American Express Purchasing card transactions.");
					}
					if (shipToZip.J() == 0)
					{
						throw new ru(593, "DestinationZip is a required property for American Express Purchasing card transactions.");
					}
					break;
				}

				case 2:
				{
					if (taxAmount.J() == 0)
					{
						throw new ru(593, "TaxAmount is a required property for MasterCard Purchasing card transactions.");
					}
					if (merchantType.J() == 0)
					{
						throw new ru(593, "MerchantType is a required property for MasterCard Purchasing card transactions.");
					}
					if (merchantTaxId.J() == 0)
					{
						throw new ru(593, "MerchantTaxId is a required property for MasterCard Purchasing card transactions.");
					}
					break;
				}
			}
			return 0;
		}

		/// <summary>
		/// The record starts with "G.96", "PC2" and f formatted to 4 places through base.E.u. Type
		/// 2 adds the sequence as o() + 1, left-padded to two digits: sequence 4 gives "05", and
		/// sequence 9 gives "10" with no pad. Other types use "00".
		/// </summary>
		public int E(StringList a, int f)
		{
			FieldList record = new FieldList();
			string taxIndicator = "";
			ValidateRequired();
			record.x("G.96");
			record.x("PC2");
			base.E.u(record, f, 4);
			if (k() == 2)
			{
				if (o() < 9)
				{
					record.w('0');
				}
				record.o(o() + 1);
			}
			else 
				record.x("00");
			switch (k())
			{
				case 3:
				{
					G(record, "05", s(), 12, true);
					G(record, "08", w(), 25, true);
					G(record, "13", eo(), 10, true);
					break;
				}

				case 1:
				{
					G(record, "01", u(), 15, false);
					G(record, "02", J(), 6, false);
					n(record, "03", F(), 12, false);
					n(record, "04", x(), 4, false);
					// A tax amount of "EXEMPT" is sent as amount "0" with indicator "2". Otherwise
					// the indicator is "0" when taxAmount.C() returns 0, and "1" if not.
					if (taxAmount.x("EXEMPT"))
					{
						n(record, "05", "0", 12, false);
						taxIndicator = "2";
					}
					else
					{
						n(record, "05", s(), 12, false);
						taxIndicator = (taxAmount.C() == 0) ? "0" : "1";
					}
					G(record, "06", taxIndicator, 1, true);
					G(record, "07", "1", 1, true);
					G(record, "08", w(), 25, true);
					G(record, "09", g(), 17, false);
					n(record, "10", C(), 12, false);
					n(record, "11", ee(), 12, false);
					n(record, "12", eN(), 12, false);
					G(record, "13", eo(), 10, false);
					G(record, "14", eJ(), 10, false);
					G(record, "15", eF(), 3, false);
					if (eq() > 0)
					{
						F(record, "19", eq(), 2, false);
					}
					break;
				}

				case 2:
				{
					G(record, "01", u(), 17, false);
					n(record, "05", s(), 9, true);
					// Type 2 sends the tax indicator as one character, 'N' or 'Y', through g
					// rather than as a G field.
					g(record, "06", (taxAmount.C() == 0) ? 'N' : 'Y');
					G(record, "08", w(), 25, true);
					n(record, "11", ee(), 12, false);
					n(record, "12", eN(), 12, false);
					G(record, "13", eo(), 10, false);
					G(record, "14", eJ(), 10, false);
					G(record, "15", eF(), 3, false);
					G(record, "16", ex(), 4, true);
					G(record, "17", ev(), 15, true);
					G(record, "18", eg(), 3, false);
					if (eq() > 0)
					{
						F(record, "19", eq(), 2, false);
					}
					break;
				}

				default:
				{
					// Reached for card type 0, because Wa admits only 0 to 3.
					throw new ru(593, "Invalid CardType.");
				}
			}
			// The record is finished by k and then appended to a; the result of a.F is returned.
			k(record);
			return a.F(record.u(), record.i());
		}

		/// <summary>
		/// Setter exceptions are swallowed so a reset cannot fail part-way out to the caller. All
		/// string fields are emptied except merchant type, which becomes "0000".
		/// </summary>
		public int eP()
		{
			try
			{
				WW("");
				Wy("");
				Wn("");
				WF("");
				WK("");
				Wa(0);
				WG("");
				F("");
				E("");
				u("");
				L("");
				C("");
				h("");
				s("");
				i("0000");
				J("");
				Z("");
				WE(0);
				n(0);
			}
			catch (ru)
			{
			}
			return 0;
		}

		/// <summary>
		/// Clears all fields first, then requires the FDMSModuleAggregate root and its
		/// Level2Addendum node; a missing node throws 592. The card type values are converted
		/// through Y and pass the same range checks as the setters, so an out-of-range value throws
		/// 593.
		/// </summary>
		public int Wb(string a)
		{
			eP();
			Cu parser = new Cu(this, new object());
			parser.vD(true);
			parser.vW(a);
			WEJ reader;
			try
			{
				parser.vH("/FDMSModuleAggregate");
			}
			catch (ru)
			{
				throw new ru(592, "This is not an FDMS Module Aggregate.");
			}
			try
			{
				parser.vH("/FDMSModuleAggregate/Level2Addendum");
			}
			catch (ru)
			{
				throw new ru(592, "Aggregate does not contain Level 2 data.");
			}
			reader = new WEJ();
			Wa(Y(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/CardType")));
			WE(Y(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/CommercialCardType")));
			WW(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/OrderDate"));
			Wy(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/FreightTaxAmount"));
			Wn(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/FreightTaxRate"));
			WF(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/CustomerCode"));
			WK(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/DiscountAmount"));
			WG(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/MerchantReference"));
			F(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/TaxAmount"));
			E(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/PurchaseIdentifier"));
			u(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/ShipToZip"));
			L(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/FreightAmount"));
			C(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/DutyAmount"));
			h(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/ShipFromZip"));
			s(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/DestinationCountry"));
			// DestinationCountry wins when present; the ShipToCountry tag is read only when that
			// value is empty.
			if (eF().Length == 0)
			{
				s(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/ShipToCountry"));
			}
			i(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/MerchantType"));
			J(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/MerchantTaxId"));
			Z(reader.L(parser, "/FDMSModuleAggregate/Level2Addendum/DestinationState"));
			return 0;
		}

		public int WP(BitPad a)
		{
			// Opening and closing tags are written as literal text around the field elements, so
			// output is one FDMSModuleAggregate element.
			base.E.h(false);
			a.p("<FDMSModuleAggregate><Level2Addendum>");
			base.E.J(a, "OrderDate", J());
			base.E.J(a, "FreightTaxAmount", F());
			base.E.J(a, "FreightTaxRate", x());
			base.E.J(a, "CustomerCode", g());
			base.E.J(a, "DiscountAmount", C());
			base.E.Q(a, "CardType", k());
			base.E.J(a, "MerchantReference", u());
			base.E.J(a, "TaxAmount", s());
			base.E.J(a, "PurchaseIdentifier", w());
			base.E.J(a, "ShipToZip", eo());
			base.E.J(a, "FreightAmount", ee());
			base.E.J(a, "DutyAmount", eN());
			base.E.J(a, "ShipFromZip", eJ());
			// The destinationCountry value is written under the tag "ShipToCountry"; Wb reads
			// "DestinationCountry" and falls back to "ShipToCountry", so this value survives a write and read back.
			base.E.J(a, "ShipToCountry", eF());
			base.E.J(a, "MerchantType", ex());
			base.E.J(a, "MerchantTaxId", ev());
			base.E.J(a, "DestinationState", eg());
			base.E.Q(a, "CommercialCardType", eq());
			a.p("</Level2Addendum></FDMSModuleAggregate>");
			return 0;
		}
	}
}
