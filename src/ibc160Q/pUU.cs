/*
 * Holds the data for a level 3 addendum and turns it into output records. It also defines a
 * line-item type and two small value classes, one for merchant settings and one for name/value
 * pairs. Level3Addendum keeps its header fields in Lt members and its items in a bd of
 * Level3LineItem, and BuildRecords picks the Visa or MasterCard layout from the card type. Each
 * builder writes four indicator bytes, a shared header and a shipping block into the mq buffer and
 * passes it to the Lq target through k. It then writes one record per line item. ExportAggregate,
 * ImportAggregate and ReadAggregate move the same fields to and from a tagged text under
 * VitalModuleAggregate/Level3Addendum, and MerchantSettings rejects null or over-length strings
 * before storing them.
 */
namespace ibc160Q
{
	/// <summary>
	/// Card type and processor can each hold only 0 or 1, because their setters throw bA 503 for
	/// anything else.
	/// </summary>
	internal sealed class Level3Addendum : psO
	{
		/// <summary>
		/// When true, Visa item records pass the quantity with 12 instead of 8 followed by a zero
		/// with 4. MasterCard item records end with '4' instead of a space, and ExportAggregate
		/// adds a UseFractionalQuantities element holding "1".
		/// </summary>
		public bool UseFractionalQuantities;

		private int processor;

		private int cardType;

		private Lt totalAuthorizedAmount = new Lt();

		private Lt purchaseIdentifier = new Lt();

		private Lt localTax = new Lt();

		private Lt nationalTax = new Lt();

		private Lt purchaseOrder = new Lt();

		private Lt freightAmount = new Lt();

		private Lt dutyAmount = new Lt();

		private Lt destinationZip = new Lt();

		private Lt shipFromZip = new Lt();

		private Lt destinationCountry = new Lt();

		/// <summary>
		/// recordCode, extensionData, trailingData and rawData are neither written by
		/// ExportAggregate nor read by ReadAggregate, so they do not survive an export/import round
		/// trip. The last three reach a record only when Y of them is positive.
		/// </summary>
		private Lt recordCode = new Lt();

		private Lt extensionData = new Lt();

		private Lt trailingData = new Lt();

		private Lt rawData = new Lt();

		private Lt merchantTaxId = new Lt();

		private Lt customerTaxId = new Lt();

		private Lt commodityCode = new Lt();

		private Lt discountAmount = new Lt();

		private Lt taxInvoiceNumber = new Lt();

		private Lt orderDate = new Lt();

		private Lt freightTaxAmount = new Lt();

		private Lt freightTaxRate = new Lt();

		/// <summary>
		/// Items here must be Level3LineItem, since every GetItem accessor casts what P returns for
		/// an index and any other element type throws InvalidCastException.
		/// </summary>
		private bd lineItems = new bd();

		private Lt alternateTaxAmount = new Lt();

		private Lt alternateTaxId = new Lt();

		/// <summary>
		/// Reset gives the fields their starting values. Any exception it raises is swallowed, so
		/// construction itself never throws.
		/// </summary>
		public Level3Addendum()
		{
			try
			{
				Reset();
			}
			catch (System.Exception)
			{
			}
		}

		public string GetTotalAuthorizedAmount()
		{
			return totalAuthorizedAmount.U();
		}

		public string GetPurchaseIdentifier()
		{
			return purchaseIdentifier.U();
		}

		public string GetLocalTax()
		{
			return localTax.U();
		}

		public string GetNationalTax()
		{
			return nationalTax.U();
		}

		public string GetPurchaseOrder()
		{
			return purchaseOrder.U();
		}

		public string GetFreightAmount()
		{
			return freightAmount.U();
		}

		public string GetDutyAmount()
		{
			return dutyAmount.U();
		}

		public string GetDestinationZip()
		{
			return destinationZip.U();
		}

		public string GetShipFromZip()
		{
			return shipFromZip.U();
		}

		public string GetDestinationCountry()
		{
			return destinationCountry.U();
		}

		public int GetCardType()
		{
			return cardType;
		}

		public string GetRecordCode()
		{
			return recordCode.U();
		}

		public string GetExtensionData()
		{
			return extensionData.U();
		}

		public string GetTrailingData()
		{
			return trailingData.U();
		}

		public string GetRawData()
		{
			return rawData.U();
		}

		public int GetProcessor()
		{
			return processor;
		}

		/// <summary>
		/// Each of these setters returns what y.k gives back for the target, the input and two
		/// numbers. The first number matches the one later passed when the field is written into a
		/// record, e.g. 12 here and 12 for this amount in WriteHeader.
		/// </summary>
		public int SetTotalAuthorizedAmount(string h)
		{
			return y.k(totalAuthorizedAmount, h, 12, 2);
		}

		public int SetPurchaseIdentifier(string h)
		{
			return y.k(purchaseIdentifier, h, 25, 0);
		}

		public int SetLocalTax(string h)
		{
			return y.k(localTax, h, 12, 0);
		}

		public int SetNationalTax(string h)
		{
			return y.k(nationalTax, h, 12, 2);
		}

		public int SetPurchaseOrder(string h)
		{
			return y.k(purchaseOrder, h, 17, 0);
		}

		public int SetFreightAmount(string h)
		{
			return y.k(freightAmount, h, 12, 2);
		}

		public int SetDutyAmount(string h)
		{
			return y.k(dutyAmount, h, 12, 2);
		}

		/// <summary>
		/// Both zip fields use 10, the same number WriteShipping passes when writing them.
		/// </summary>
		public int SetDestinationZip(string h)
		{
			return y.k(destinationZip, h, 10, 1);
		}

		public int SetShipFromZip(string h)
		{
			return y.k(shipFromZip, h, 10, 1);
		}

		public int SetDestinationCountry(string h)
		{
			return y.k(destinationCountry, h, 3, 1);
		}

		/// <summary>
		/// A rejected value throws bA 503 before the assignment, so the previous card type stays in
		/// place.
		/// </summary>
		public int SetCardType(int h)
		{
			if (h < 0 || h >= 2)
			{
				throw new bA(503, "Invalid Card Type.");
			}
			cardType = h;
			return 0;
		}

		/// <summary>
		/// These four setters store through Lt.m directly, with no y.k step and no numbers.
		/// </summary>
		public int SetRecordCode(string h)
		{
			return recordCode.m(h);
		}

		public int SetExtensionData(string h)
		{
			return extensionData.m(h);
		}

		public int SetTrailingData(string h)
		{
			return trailingData.m(h);
		}

		public int SetRawData(string h)
		{
			return rawData.m(h);
		}

		/// <summary>
		/// Processor accepts only 0 or 1, and it is cleared to 0 by Reset.
		/// </summary>
		public int SetProcessor(int h)
		{
			if (h < 0 || h >= 2)
			{
				throw new bA(503, "Invalid Processor.");
			}
			processor = h;
			return 0;
		}

		public string GetMerchantTaxId()
		{
			return merchantTaxId.U();
		}

		public string GetCustomerTaxId()
		{
			return customerTaxId.U();
		}

		public string GetCommodityCode()
		{
			return commodityCode.U();
		}

		public string GetDiscountAmount()
		{
			return discountAmount.U();
		}

		public string GetTaxInvoiceNumber()
		{
			return taxInvoiceNumber.U();
		}

		public string GetOrderDate()
		{
			return orderDate.U();
		}

		public string GetFreightTaxAmount()
		{
			return freightTaxAmount.U();
		}

		public string GetFreightTaxRate()
		{
			return freightTaxRate.U();
		}

		/// <summary>
		/// Used only by the Visa layout, which writes it with the same 20.
		/// </summary>
		public int SetMerchantTaxId(string h)
		{
			return y.k(merchantTaxId, h, 20, 1);
		}

		public int SetCustomerTaxId(string h)
		{
			return y.k(customerTaxId, h, 13, 1);
		}

		public int SetCommodityCode(string h)
		{
			return y.k(commodityCode, h, 4, 1);
		}

		public int SetDiscountAmount(string h)
		{
			return y.k(discountAmount, h, 12, 2);
		}

		public int SetTaxInvoiceNumber(string h)
		{
			return y.k(taxInvoiceNumber, h, 15, 1);
		}

		/// <summary>
		/// Order date uses 6 here and 6 again when BuildVisaRecords writes it with y.A.
		/// </summary>
		public int SetOrderDate(string h)
		{
			return y.k(orderDate, h, 6, 2);
		}

		public int SetFreightTaxAmount(string h)
		{
			return y.k(freightTaxAmount, h, 12, 2);
		}

		public int SetFreightTaxRate(string h)
		{
			return y.k(freightTaxRate, h, 4, 2);
		}

		/// <summary>
		/// Each item accessor takes a zero-based index and reads from the item at that position in
		/// lineItems.
		/// </summary>
		public string GetItemCommodityCode(int h)
		{
			return ((Level3LineItem)lineItems.P(h)).GetCommodityCode();
		}

		public string GetItemDescription(int h)
		{
			return ((Level3LineItem)lineItems.P(h)).GetDescription();
		}

		public string GetItemProductCode(int h)
		{
			return ((Level3LineItem)lineItems.P(h)).GetProductCode();
		}

		public int GetItemQuantity(int h)
		{
			return ((Level3LineItem)lineItems.P(h)).GetQuantity();
		}

		public string GetItemUnits(int h)
		{
			return ((Level3LineItem)lineItems.P(h)).GetUnits();
		}

		public string GetItemUnitCost(int h)
		{
			return ((Level3LineItem)lineItems.P(h)).GetUnitCost();
		}

		public string GetItemTaxAmount(int h)
		{
			return ((Level3LineItem)lineItems.P(h)).GetTaxAmount();
		}

		public string GetItemTaxRate(int h)
		{
			return ((Level3LineItem)lineItems.P(h)).GetTaxRate();
		}

		public string GetItemDiscountAmount(int h)
		{
			return ((Level3LineItem)lineItems.P(h)).GetDiscountAmount();
		}

		public string GetItemTotal(int h)
		{
			return ((Level3LineItem)lineItems.P(h)).GetTotal();
		}

		/// <summary>
		/// Zero clears the collection. Any other count goes to lineItems.o, and 0 is returned in
		/// both cases.
		/// </summary>
		protected internal int SetItemCount(int h)
		{
			if (h == 0)
			{
				lineItems.Clear();
			}
			else
			{
				lineItems.o(h);
			}
			return 0;
		}

		/// <summary>
		/// This count bounds the item loops in both builders and in ExportAggregate, and each
		/// header writes it with 3.
		/// </summary>
		protected internal int GetItemCount()
		{
			return lineItems.n();
		}

		public bd GetLineItems()
		{
			return lineItems;
		}

		public string GetAlternateTaxAmount()
		{
			return alternateTaxAmount.U();
		}

		public string GetAlternateTaxId()
		{
			return alternateTaxId.U();
		}

		public int SetAlternateTaxAmount(string h)
		{
			return y.k(alternateTaxAmount, h, 9, 2);
		}

		public int SetAlternateTaxId(string h)
		{
			return y.k(alternateTaxId, h, 15, 1);
		}

		public string GetItemTaxType(int h)
		{
			return ((Level3LineItem)lineItems.P(h)).GetTaxType();
		}

		public string GetItemDebitCreditIndicator(int h)
		{
			return ((Level3LineItem)lineItems.P(h)).GetDebitCreditIndicator();
		}

		public bool GetItemTaxIncluded(int h)
		{
			return ((Level3LineItem)lineItems.P(h)).GetTaxIncluded();
		}

		public string GetItemDiscountRate(int h)
		{
			return ((Level3LineItem)lineItems.P(h)).GetDiscountRate();
		}

		/// <summary>
		/// Card type 0 builds Visa records and 1 builds MasterCard records, and the chosen
		/// builder's result is returned.
		/// </summary>
		public int BuildRecords(mq h, Lq p)
		{
			int result = default(int);
			switch (GetCardType())
			{
			case 0:
				result = BuildVisaRecords(h, p);
				break;
			case 1:
				result = BuildMasterCardRecords(h, p);
				break;
			default:
				throw new bA(605, "Invalid CardType.");
			}
			return result;
		}

		/// <summary>
		/// Appends four bytes to p and returns 0. A card type other than 0 or 1 throws bA 605
		/// before anything is written. For Visa with trailing and extension data the bytes are 64,
		/// 82, 66, 67. For MasterCard with neither they are 64, 64, 64, 69.
		/// </summary>
		public int WriteIndicators(int h, Lt p)
		{
			int result = default(int);
			bool condition = h == 0 || h == 1;
			int first = default(int);
			int second = default(int);
			int third = default(int);
			int fourth = default(int);
			if (!condition)
			{
				throw new bA(605, "Invalid CardType.");
			}
			first = 64;
			p.h((byte)first);
			condition = h == 0;
			// The second byte starts at 66 for Visa and 64 for MasterCard.
			second = (condition ? 66 : 64);
			// Trailing data ORs in 0x50, so 66 becomes 82 and 64 becomes 80.
			condition = Y(GetTrailingData()) > 0;
			if (condition)
			{
				second |= 0x50;
			}
			p.h((byte)second);
			condition = Y(GetExtensionData()) > 0;
			// The third byte depends only on extension data: 66 when Y of it is positive,
			// otherwise 64.
			third = (condition ? 66 : 64);
			p.h((byte)third);
			// The fourth byte starts at 65. Visa ORs 0x42 to give 67, and MasterCard ORs 0x44 to
			// give 69.
			fourth = 65;
			condition = h != 0;
			if (!condition)
			{
				fourth = (byte)(fourth | 0x42u);
			}
			else
			{
				condition = h == 1;
				if (condition)
				{
					fourth = (byte)(fourth | 0x44u);
				}
			}
			p.h((byte)fourth);
			return result;
		}

		/// <summary>
		/// Builds the Visa header into h, sends it to p, then sends one record per line item. It
		/// always returns 0.
		/// </summary>
		public int BuildVisaRecords(mq h, Lq p)
		{
			// The indicator bytes are gathered in their own Lt and passed with 4 as the first
			// thing in the header.
			Lt indicators = new Lt();
			WriteIndicators(0, indicators);
			WriteHeader(h, indicators.U());
			// The tax ids, commodity code and discount sit between the header and the shipping
			// block only in the Visa layout.
			y.v(h, GetMerchantTaxId(), 20);
			y.v(h, GetCustomerTaxId(), 13);
			y.v(h, GetCommodityCode(), 4);
			y.A(h, GetDiscountAmount(), 12);
			WriteShipping(h);
			y.v(h, GetTaxInvoiceNumber(), 15);
			y.A(h, GetOrderDate(), 6);
			y.A(h, GetFreightTaxAmount(), 12);
			y.A(h, GetFreightTaxRate(), 4);
			y.d(h, GetItemCount(), 3);
			// Extension data goes before the literal "001" and record code, and trailing data goes
			// after them. Each is written only when Y of it is positive.
			bool hasData = Y(GetExtensionData()) > 0;
			if (hasData)
			{
				h.G(GetExtensionData());
			}
			h.G("001");
			y.v(h, GetRecordCode(), 2);
			hasData = Y(GetTrailingData()) > 0;
			if (hasData)
			{
				h.G(GetTrailingData());
			}
			// y.l with 23 and then y.x run before h's F() and d() go to p.k, and each item record
			// is closed the same way.
			y.l(h, 23);
			y.x(h);
			p.k(h.F(), h.d());
			// Raw data, when present, reaches p as a separate k call right after the header and
			// ahead of every item record.
			hasData = Y(GetRawData()) > 0;
			if (hasData)
			{
				p.k(rawData.U(), rawData.W());
			}
			// One mq is reused for all items, and W is called on it at the start of each pass
			// before the item is written.
			mq record = new mq();
			for (int i = 0; i < GetItemCount(); i++)
			{
				record.W();
				// Visa and MasterCard item records share this opening up to the card tag string.
				y.l(record, 2);
				y.t(record, 'K');
				y.t(record, '5');
				y.t(record, '.');
				y.t(record, 'Z');
				y.J(record, "L@@@@");
				y.J(record, "VISA");
				y.v(record, GetItemCommodityCode(i), 12);
				y.v(record, GetItemDescription(i), 35);
				y.v(record, GetItemProductCode(i), 12);
				// The numbers passed add up to 12 either way (12, or 8 + 4), so the fields that
				// follow start at the same place in both branches.
				if (UseFractionalQuantities)
				{
					y.d(record, GetItemQuantity(i), 12);
				}
				else
				{
					y.d(record, GetItemQuantity(i), 8);
					y.d(record, 0, 4);
				}
				y.v(record, GetItemUnits(i), 12);
				y.A(record, GetItemUnitCost(i), 10);
				y.J(record, "00");
				y.A(record, GetItemTaxAmount(i), 12);
				y.A(record, GetItemTaxRate(i), 4);
				y.A(record, GetItemDiscountAmount(i), 12);
				y.A(record, GetItemTotal(i), 12);
				y.l(record, 23);
				y.x(record);
				p.k(record.F(), record.d());
			}
			return 0;
		}

		/// <summary>
		/// Builds the MasterCard header and item records in the same order as the Visa builder, but
		/// with a different field set. It always returns 0.
		/// </summary>
		public int BuildMasterCardRecords(mq h, Lq p)
		{
			// The flag is 'N' when alternateTaxAmount.P is true for "" or for "0", and 'Y'
			// otherwise. It is written just before the alternate tax amount.
			char flag = ((alternateTaxAmount.P("") || alternateTaxAmount.P("0")) ? 'N' : 'Y');
			Lt indicators = new Lt();
			WriteIndicators(1, indicators);
			WriteHeader(h, indicators.U());
			// Here the shipping block follows the header directly, and no "001" or record code is
			// written.
			WriteShipping(h);
			y.t(h, flag);
			y.A(h, GetAlternateTaxAmount(), 9);
			y.d(h, GetItemCount(), 3);
			bool hasData = Y(GetExtensionData()) > 0;
			if (hasData)
			{
				h.G(GetExtensionData());
			}
			hasData = Y(GetTrailingData()) > 0;
			if (hasData)
			{
				h.G(GetTrailingData());
			}
			y.l(h, 23);
			y.x(h);
			p.k(h.F(), h.d());
			hasData = Y(GetRawData()) > 0;
			if (hasData)
			{
				p.k(rawData.U(), rawData.W());
			}
			mq record = new mq();
			for (int i = 0; i < GetItemCount(); i++)
			{
				// Per item the flag is 'Y' only when Y of the discount is nonzero and J of it
				// against "0" is nonzero. The variable is reused from the header flag.
				flag = ((Y(GetItemDiscountAmount(i)) != 0 && J(GetItemDiscountAmount(i), "0") != 0) ? 'Y' : 'N');
				record.W();
				y.l(record, 2);
				y.t(record, 'K');
				y.t(record, '5');
				y.t(record, '.');
				y.t(record, 'Z');
				y.J(record, "L@@@@");
				y.J(record, "MCRD");
				y.v(record, GetItemDescription(i), 35);
				y.v(record, GetItemProductCode(i), 12);
				y.d(record, GetItemQuantity(i), 12);
				y.v(record, GetItemUnits(i), 12);
				// The addendum-level alternate tax id is repeated in every item record.
				y.v(record, GetAlternateTaxId(), 15);
				y.A(record, GetItemTaxRate(i), 4);
				y.v(record, GetItemTaxType(i), 4);
				y.A(record, GetItemTaxAmount(i), 12);
				y.t(record, flag);
				// The tax-included flag becomes 'Y' or 'N' from the item's bool.
				y.t(record, GetItemTaxIncluded(i) ? 'Y' : 'N');
				y.A(record, GetItemTotal(i), 9);
				y.v(record, GetItemDebitCreditIndicator(i), 1);
				y.A(record, GetItemDiscountAmount(i), 12);
				y.A(record, GetItemDiscountRate(i), 5);
				if (UseFractionalQuantities)
				{
					y.t(record, '4');
				}
				else
				{
					y.t(record, ' ');
				}
				y.t(record, ' ');
				y.l(record, 23);
				y.x(record);
				p.k(record.F(), record.d());
			}
			return 0;
		}

		/// <summary>
		/// Writes the part common to both layouts: indicators, total authorized amount, a fixed
		/// '1', purchase id, then a flag and an amount for local and for national tax, then the
		/// purchase order. It returns 0.
		/// </summary>
		private int WriteHeader(mq h, string p)
		{
			// National tax is flagged '1' only when Y of it is nonzero and J of it against "0" is
			// nonzero. Otherwise it is '0'.
			char nationalTaxFlag = ((Y(GetNationalTax()) != 0 && J(GetNationalTax(), "0") != 0) ? '1' : '0');
			char c = '0';
			// Local tax is '2' when it P-matches "EXEMPT", '1' when localTax.Y() is nonzero, and
			// '0' otherwise.
			c = (localTax.P("EXEMPT") ? '2' : ((localTax.Y() != 0) ? '1' : '0'));
			y.v(h, p, 4);
			y.A(h, GetTotalAuthorizedAmount(), 12);
			y.t(h, '1');
			y.v(h, GetPurchaseIdentifier(), 25);
			y.t(h, c);
			// For an exempt local tax, "0" goes in the amount slot instead of the stored "EXEMPT"
			// text.
			y.A(h, c == '2' ? "0" : GetLocalTax(), 12);
			y.t(h, nationalTaxFlag);
			y.A(h, GetNationalTax(), 12);
			y.v(h, GetPurchaseOrder(), 17);
			return 0;
		}

		private int WriteShipping(mq h)
		{
			y.A(h, GetFreightAmount(), 12);
			y.A(h, GetDutyAmount(), 12);
			y.v(h, GetDestinationZip(), 10);
			y.v(h, GetShipFromZip(), 10);
			y.v(h, GetDestinationCountry(), 3);
			return 0;
		}

		/// <summary>
		/// Calls h.h() first and then writes the fixed opening tags, the header fields through y.P,
		/// and a LineItems block with one LineItem per item. It closes the three tags and returns
		/// 0. Processor and the four raw-data fields are not written.
		/// </summary>
		public int ExportAggregate(Lt h)
		{
			h.h();
			h.Q("<VitalModuleAggregate>\n<Level3Addendum>\n");
			y.P(h, "TotalAuthorizedAmount", GetTotalAuthorizedAmount());
			y.P(h, "PurchaseIdentifier", GetPurchaseIdentifier());
			y.P(h, "LocalTax", GetLocalTax());
			y.P(h, "NationalTax", GetNationalTax());
			y.P(h, "PurchaseOrder", GetPurchaseOrder());
			y.P(h, "FreightAmount", GetFreightAmount());
			y.P(h, "DutyAmount", GetDutyAmount());
			y.P(h, "DestinationZip", GetDestinationZip());
			y.P(h, "ShipFromZip", GetShipFromZip());
			y.P(h, "DestinationCountry", GetDestinationCountry());
			// Any card type other than 0 is written as "MCRD".
			y.P(h, "CardType", (GetCardType() != 0) ? "MCRD" : "VISA");
			y.P(h, "MerchantTaxId", GetMerchantTaxId());
			y.P(h, "CustomerTaxId", GetCustomerTaxId());
			y.P(h, "CommodityCode", GetCommodityCode());
			y.P(h, "DiscountAmount", GetDiscountAmount());
			y.P(h, "TaxInvoiceNumber", GetTaxInvoiceNumber());
			y.P(h, "OrderDate", GetOrderDate());
			y.P(h, "FreightTaxAmount", GetFreightTaxAmount());
			y.P(h, "FreightTaxRate", GetFreightTaxRate());
			y.P(h, "AlternateTaxAmount", GetAlternateTaxAmount());
			y.P(h, "AlternateTaxId", GetAlternateTaxId());
			// The element appears only when the flag is true. On import, anything but exactly "1"
			// reads back as false.
			if (UseFractionalQuantities)
			{
				y.P(h, "UseFractionalQuantities", "1");
			}
			h.Q("<LineItems>\n");
			for (int i = 0; i < GetItemCount(); i++)
			{
				h.Q("<LineItem>\n");
				y.P(h, "CommodityCode", GetItemCommodityCode(i));
				y.P(h, "Description", GetItemDescription(i));
				y.P(h, "ProductCode", GetItemProductCode(i));
				// Quantity goes through y.r because it is an int, while the other item fields are
				// strings.
				y.r(h, "Quantity", GetItemQuantity(i));
				y.P(h, "Units", GetItemUnits(i));
				y.P(h, "UnitCost", GetItemUnitCost(i));
				y.P(h, "TaxAmount", GetItemTaxAmount(i));
				y.P(h, "TaxRate", GetItemTaxRate(i));
				y.P(h, "DiscountAmount", GetItemDiscountAmount(i));
				y.P(h, "Total", GetItemTotal(i));
				y.P(h, "TaxType", GetItemTaxType(i));
				// TaxIncluded is written as "True" or "False".
				y.P(h, "TaxIncluded", GetItemTaxIncluded(i) ? "True" : "False");
				y.P(h, "DebitCreditIndicator", GetItemDebitCreditIndicator(i));
				y.P(h, "DiscountRate", GetItemDiscountRate(i));
				h.Q("</LineItem>\n");
			}
			h.Q("</LineItems>\n</Level3Addendum>\n</VitalModuleAggregate>");
			return 0;
		}

		/// <summary>
		/// Resets every field, parses h with GH, and checks the root and then the Level3Addendum
		/// node before reading. A bA from either check is replaced by bA 592 with a message naming
		/// the level that was missing.
		/// </summary>
		public int ImportAggregate(string h)
		{
			// Resetting first means values not in the aggregate, including processor and the
			// raw-data fields, come back empty instead of keeping the old state.
			Reset();
			GH parser = new GH(this, new object());
			parser.b(value: true);
			parser.dO(h);
			try
			{
				parser.dc("/VitalModuleAggregate");
			}
			catch (bA)
			{
				throw new bA(592, "This is not a Vital Module Aggregate.");
			}
			try
			{
				parser.dc("/VitalModuleAggregate/Level3Addendum");
			}
			catch (bA)
			{
				throw new bA(592, "Aggregate does not contain Level 3 data.");
			}
			return ReadAggregate(parser);
		}

		/// <summary>
		/// Reads every exported header field back through its setter and then rebuilds the item
		/// list, returning 0. Setter results are ignored. It does not reset anything, so a direct
		/// call keeps processor and the four raw-data fields as they were.
		/// </summary>
		public int ReadAggregate(GH h)
		{
			pcL reader = new pcL();
			SetTotalAuthorizedAmount(reader.G(h, "/VitalModuleAggregate/Level3Addendum/TotalAuthorizedAmount"));
			SetPurchaseIdentifier(reader.G(h, "/VitalModuleAggregate/Level3Addendum/PurchaseIdentifier"));
			SetLocalTax(reader.G(h, "/VitalModuleAggregate/Level3Addendum/LocalTax"));
			SetNationalTax(reader.G(h, "/VitalModuleAggregate/Level3Addendum/NationalTax"));
			SetPurchaseOrder(reader.G(h, "/VitalModuleAggregate/Level3Addendum/PurchaseOrder"));
			SetFreightAmount(reader.G(h, "/VitalModuleAggregate/Level3Addendum/FreightAmount"));
			SetDutyAmount(reader.G(h, "/VitalModuleAggregate/Level3Addendum/DutyAmount"));
			SetDestinationZip(reader.G(h, "/VitalModuleAggregate/Level3Addendum/DestinationZip"));
			SetShipFromZip(reader.G(h, "/VitalModuleAggregate/Level3Addendum/ShipFromZip"));
			SetDestinationCountry(reader.G(h, "/VitalModuleAggregate/Level3Addendum/DestinationCountry"));
			SetMerchantTaxId(reader.G(h, "/VitalModuleAggregate/Level3Addendum/MerchantTaxId"));
			SetCustomerTaxId(reader.G(h, "/VitalModuleAggregate/Level3Addendum/CustomerTaxId"));
			SetCommodityCode(reader.G(h, "/VitalModuleAggregate/Level3Addendum/CommodityCode"));
			SetDiscountAmount(reader.G(h, "/VitalModuleAggregate/Level3Addendum/DiscountAmount"));
			SetTaxInvoiceNumber(reader.G(h, "/VitalModuleAggregate/Level3Addendum/TaxInvoiceNumber"));
			SetOrderDate(reader.G(h, "/VitalModuleAggregate/Level3Addendum/OrderDate"));
			SetFreightTaxAmount(reader.G(h, "/VitalModuleAggregate/Level3Addendum/FreightTaxAmount"));
			SetFreightTaxRate(reader.G(h, "/VitalModuleAggregate/Level3Addendum/FreightTaxRate"));
			SetAlternateTaxAmount(reader.G(h, "/VitalModuleAggregate/Level3Addendum/AlternateTaxAmount"));
			SetAlternateTaxId(reader.G(h, "/VitalModuleAggregate/Level3Addendum/AlternateTaxId"));
			// Card type becomes 0 when t of the stored text against "VISA" returns zero, and 1 for
			// anything else.
			SetCardType((t(reader.G(h, "/VitalModuleAggregate/Level3Addendum/CardType"), "VISA") != 0) ? 1 : 0);
			UseFractionalQuantities = reader.G(h, "/VitalModuleAggregate/Level3Addendum/UseFractionalQuantities").Equals("1");
			// With no LineItems node the method returns 0 before touching lineItems. After
			// ImportAggregate's Reset that leaves the list empty.
			try
			{
				h.dc("/VitalModuleAggregate/Level3Addendum/LineItems");
			}
			catch (bA)
			{
				return 0;
			}
			// The item count comes from NV on the parser after dc has moved to LineItems.
			int count = h.NV();
			if (lineItems == null)
			{
				lineItems = new bd();
			}
			lineItems.Clear();
			for (int i = 0; i < count; i++)
			{
				Level3LineItem item = new Level3LineItem();
				// Each path carries a [%i] marker, and reader.x is given the index i with it.
				item.SetCommodityCode(reader.x(h, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/CommodityCode", i));
				item.SetDescription(reader.x(h, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/Description", i));
				item.SetProductCode(reader.x(h, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/ProductCode", i));
				// The quantity text is converted through r before SetQuantity, since the item
				// stores an int.
				item.SetQuantity(r(reader.x(h, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/Quantity", i)));
				item.SetUnits(reader.x(h, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/Units", i));
				item.SetUnitCost(reader.x(h, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/UnitCost", i));
				item.SetTaxAmount(reader.x(h, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/TaxAmount", i));
				item.SetTaxRate(reader.x(h, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/TaxRate", i));
				item.SetDiscountAmount(reader.x(h, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/DiscountAmount", i));
				item.SetTotal(reader.x(h, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/Total", i));
				item.SetTaxType(reader.x(h, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/TaxType", i));
				item.SetDebitCreditIndicator(reader.x(h, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/DebitCreditIndicator", i));
				Level3LineItem target = item;
				int taxIncluded;
				// TaxIncluded is false when t of the text against "true" is nonzero, and true when
				// it returns zero.
				if (t(reader.x(h, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/TaxIncluded", i), "true") != 0)
				{
					taxIncluded = 0;
				}
				else
				{
					taxIncluded = 1;
				}
				target.SetTaxIncluded(taxIncluded != 0);
				item.SetDiscountRate(reader.x(h, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/DiscountRate", i));
				// Items are appended in aggregate order, so index i here matches index i in the
				// build and export loops.
				lineItems.Add(item);
			}
			return 0;
		}

		/// <summary>
		/// Puts every setter-backed header field back to "", card type to 0 and the item list to
		/// empty. It also clears the fractional flag and sets processor to 0 directly, then returns
		/// 0.
		/// </summary>
		public int Reset()
		{
			SetRecordCode("");
			SetExtensionData("");
			SetTrailingData("");
			SetRawData("");
			SetTotalAuthorizedAmount("");
			SetPurchaseIdentifier("");
			SetLocalTax("");
			SetNationalTax("");
			SetPurchaseOrder("");
			SetFreightAmount("");
			SetDutyAmount("");
			SetDestinationZip("");
			SetShipFromZip("");
			SetDestinationCountry("");
			SetCardType(0);
			SetMerchantTaxId("");
			SetCustomerTaxId("");
			SetCommodityCode("");
			SetDiscountAmount("");
			SetTaxInvoiceNumber("");
			SetOrderDate("");
			SetFreightTaxAmount("");
			SetFreightTaxRate("");
			SetAlternateTaxAmount("");
			SetAlternateTaxId("");
			SetItemCount(0);
			UseFractionalQuantities = false;
			processor = 0;
			return 0;
		}
	}
	/// <summary>
	/// Holds one line item. Its string setters store through Lt.m with no y.k numbers, and quantity
	/// and tax-included are stored as given.
	/// </summary>
	internal sealed class Level3LineItem : System.ICloneable
	{
		private int quantity;

		private bool taxIncluded;

		/// <summary>
		/// MemberwiseClone makes a shallow copy, so any reference-type fields are shared with the
		/// original.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		private Lt commodityCode = new Lt();

		private Lt description = new Lt();

		private Lt discountAmount = new Lt();

		private Lt discountRate = new Lt();

		private Lt productCode = new Lt();

		private Lt taxAmount = new Lt();

		private Lt taxRate = new Lt();

		private Lt taxType = new Lt();

		private Lt debitCreditIndicator = new Lt();

		private Lt total = new Lt();

		private Lt unitCost = new Lt();

		private Lt units = new Lt();

		public Level3LineItem()
		{
			Reset();
		}

		public string GetCommodityCode()
		{
			return commodityCode.U();
		}

		public string GetDescription()
		{
			return description.U();
		}

		public string GetDiscountAmount()
		{
			return discountAmount.U();
		}

		public string GetDiscountRate()
		{
			return discountRate.U();
		}

		public string GetProductCode()
		{
			return productCode.U();
		}

		public int GetQuantity()
		{
			return quantity;
		}

		public string GetTaxAmount()
		{
			return taxAmount.U();
		}

		public bool GetTaxIncluded()
		{
			return taxIncluded;
		}

		public string GetTaxRate()
		{
			return taxRate.U();
		}

		public string GetTaxType()
		{
			return taxType.U();
		}

		public string GetDebitCreditIndicator()
		{
			return debitCreditIndicator.U();
		}

		public string GetTotal()
		{
			return total.U();
		}

		public string GetUnitCost()
		{
			return unitCost.U();
		}

		public string GetUnits()
		{
			return units.U();
		}

		public int SetCommodityCode(string a)
		{
			return commodityCode.m(a);
		}

		public int SetDescription(string a)
		{
			return description.m(a);
		}

		public int SetDiscountAmount(string a)
		{
			return discountAmount.m(a);
		}

		public int SetDiscountRate(string a)
		{
			return discountRate.m(a);
		}

		public int SetProductCode(string a)
		{
			return productCode.m(a);
		}

		public int SetQuantity(int a)
		{
			quantity = a;
			return 0;
		}

		public int SetTaxAmount(string a)
		{
			return taxAmount.m(a);
		}

		public int SetTaxIncluded(bool a)
		{
			taxIncluded = a;
			return 0;
		}

		public int SetTaxRate(string a)
		{
			return taxRate.m(a);
		}

		public int SetTaxType(string a)
		{
			return taxType.m(a);
		}

		public int SetDebitCreditIndicator(string a)
		{
			return debitCreditIndicator.m(a);
		}

		public int SetTotal(string a)
		{
			return total.m(a);
		}

		public int SetUnitCost(string a)
		{
			return unitCost.m(a);
		}

		public int SetUnits(string a)
		{
			return units.m(a);
		}

		public int Reset()
		{
			SetCommodityCode("");
			SetDescription("");
			SetDiscountAmount("");
			SetDiscountRate("");
			SetProductCode("");
			SetQuantity(0);
			SetTaxAmount("");
			SetTaxIncluded(false);
			SetTaxRate("");
			SetTaxType("");
			// The debit/credit indicator starts as "D" rather than empty, so a fresh item writes
			// "D" in that MasterCard slot.
			SetDebitCreditIndicator("D");
			SetTotal("");
			SetUnitCost("");
			SetUnits("");
			return 0;
		}
	}
	/// <summary>
	/// Each setter runs CheckLength before assigning, so a rejected value throws bA 501 and leaves
	/// the earlier value in place.
	/// </summary>
	internal sealed class MerchantSettings : System.ICloneable
	{
		private string bin;

		private string storeNumber;

		private string merchantCity;

		private string countryCode;

		private string currencyCode;

		private string languageIndicator;

		private string merchantPhone;

		private string merchantName;

		private string merchantNumber;

		private string customerServicePhone;

		private string merchantState;

		private string categoryCode;

		private string terminalNumber;

		private string timeZone;

		private string merchantZip;

		public object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// Currency, country, language and time zone get fixed defaults, and every other field
		/// starts as "".
		/// </summary>
		public MerchantSettings()
		{
			SetCurrencyCode("840");
			SetCountryCode("840");
			SetLanguageIndicator("00");
			SetTimeZone("705");
			SetBin("");
			SetStoreNumber("");
			SetMerchantCity("");
			SetMerchantPhone("");
			SetMerchantName("");
			SetMerchantNumber("");
			SetCustomerServicePhone("");
			SetMerchantState("");
			SetCategoryCode("");
			SetTerminalNumber("");
			SetMerchantZip("");
		}

		public string GetBin()
		{
			return bin;
		}

		public string GetStoreNumber()
		{
			return storeNumber;
		}

		public string GetMerchantCity()
		{
			return merchantCity;
		}

		public string GetCountryCode()
		{
			return countryCode;
		}

		public string GetCurrencyCode()
		{
			return currencyCode;
		}

		public string GetLanguageIndicator()
		{
			return languageIndicator;
		}

		public string GetMerchantName()
		{
			return merchantName;
		}

		public string GetMerchantNumber()
		{
			return merchantNumber;
		}

		public string GetCustomerServicePhone()
		{
			return customerServicePhone;
		}

		public string GetMerchantState()
		{
			return merchantState;
		}

		public string GetCategoryCode()
		{
			return categoryCode;
		}

		public string GetTerminalNumber()
		{
			return terminalNumber;
		}

		public string GetTimeZone()
		{
			return timeZone;
		}

		public string GetMerchantZip()
		{
			return merchantZip;
		}

		public void SetBin(string a)
		{
			CheckLength(a, 6);
			bin = a;
		}

		public void SetStoreNumber(string a)
		{
			CheckLength(a, 4);
			storeNumber = a;
		}

		public void SetMerchantCity(string a)
		{
			CheckLength(a, 13);
			merchantCity = a;
		}

		public void SetCountryCode(string a)
		{
			CheckLength(a, 3);
			countryCode = a;
		}

		public void SetCurrencyCode(string a)
		{
			CheckLength(a, 3);
			currencyCode = a;
		}

		public void SetLanguageIndicator(string a)
		{
			CheckLength(a, 2);
			languageIndicator = a;
		}

		public void SetMerchantPhone(string a)
		{
			CheckLength(a, 13);
			merchantPhone = a;
		}

		public void SetMerchantName(string a)
		{
			CheckLength(a, 25);
			merchantName = a;
		}

		public void SetMerchantNumber(string a)
		{
			CheckLength(a, 12);
			merchantNumber = a;
		}

		public void SetCustomerServicePhone(string a)
		{
			CheckLength(a, 13);
			customerServicePhone = a;
		}

		public void SetMerchantState(string a)
		{
			CheckLength(a, 2);
			merchantState = a;
		}

		public void SetCategoryCode(string a)
		{
			CheckLength(a, 4);
			categoryCode = a;
		}

		public void SetTerminalNumber(string a)
		{
			CheckLength(a, 4);
			terminalNumber = a;
		}

		public void SetTimeZone(string a)
		{
			CheckLength(a, 3);
			timeZone = a;
		}

		/// <summary>
		/// pcc.G fills stripped from a and the characters space and hyphen. The 9-character limit
		/// and the stored value both apply to that result, not to a.
		/// </summary>
		public void SetMerchantZip(string a)
		{
			Lt stripped = new Lt();
			pcA helper = new pcA();
			pcc.G(stripped, a, " -");
			CheckLength(stripped.U(), 9);
			merchantZip = stripped.U();
		}

		/// <summary>
		/// Throws bA 501 for null or for a string longer than c, and a string of exactly c
		/// characters passes. With c = 6 a 6-character bin is accepted and a 7-character one
		/// throws.
		/// </summary>
		private void CheckLength(string a, int c)
		{
			bool invalid = a == null;
			if (invalid)
			{
				throw new bA(501, "Field cannot be set to null. Set to empty string instead.");
			}
			invalid = a.Length > c;
			if (invalid)
			{
				throw new bA(501, "Maximum length for this field is " + c);
			}
		}
	}
	/// <summary>
	/// Stores a name and a value with no checks, so null can be set through either setter. The
	/// one-argument constructor leaves the value as "".
	/// </summary>
	internal sealed class NameValue : System.ICloneable
	{
		/// <summary>
		/// Both fields are strings, so a clone's later SetName or SetValue calls do not affect the
		/// original.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		private string name = "";

		private string value = "";

		public NameValue()
		{
		}

		public NameValue(string a)
		{
			name = a;
			value = "";
		}

		public NameValue(string a, string c)
		{
			name = a;
			value = c;
		}

		public string GetName()
		{
			return name;
		}

		public string GetValue()
		{
			return value;
		}

		public void SetName(string a)
		{
			name = a;
		}

		public void SetValue(string a)
		{
			value = a;
		}
	}
}
