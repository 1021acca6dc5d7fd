/*
 * Stores, checks and encodes Level 3 line-item data for FDMS records. FDMSLevel3Data keeps
 * per-item values in twelve vt lists plus three arrays sized by the maximum item count, and
 * validates values as they are set. It copies that data to and from aggregate text under
 * FDMSModuleAggregate/Level3Addendum, and turns each item into a PCD record and, depending on card
 * type and tax data, a PCT record. FDMSRecordBuilder supplies the shared Formatter and the Append*
 * helpers that write tag, value and a 0x1b byte, and strips the final 0x1b. FDMSFieldValues
 * separately holds twelve strings, two ints and a flag.
 */
namespace landeRia
{
    using IxraRa.SyneLio;
    using System;
    using System.Runtime.CompilerServices;

    internal sealed class FDMSLevel3Data : FDMSRecordBuilder
    {
        /// <summary>
        /// Once set through SetCardType this is only 0, 1 or 2. Type 1 gets the stricter exponent
        /// check and the first PCD layout, and type 2 always gets a PCT record per item.
        /// </summary>
        private int cardType;
        /// <summary>
        /// When true, card types other than 2 get a PCT record for every item even without national
        /// or other tax. Reset clears it, and the aggregate text does not carry it.
        /// </summary>
        private bool alwaysSendTaxRecord;
        /// <summary>
        /// Sets the upper bound for SetLineItemCount and the length of the three arrays below.
        /// Reset sets it to 0x55 (85), and LoadAggregate raises it when the aggregate holds more
        /// items.
        /// </summary>
        protected internal int maxLineItems;
        private vj merchantTaxId;
        /// <summary>
        /// SetLineItemCount resizes the twelve vt lists together. The item count itself is read
        /// from itemTotals alone, so the lists have to stay the same length.
        /// </summary>
        private vt itemCommodityCodes;
        private vt itemDescriptions;
        private vt itemProductCodes;
        private vt itemUnits;
        private vt itemUnitCosts;
        private vt itemTotals;
        private vt itemDiscountAmounts;
        private vt itemTaxAmounts;
        private vt itemTaxRates;
        private vt itemNationalTaxes;
        private vt itemQuantityExponents;
        private vt itemOtherTaxes;
        /// <summary>
        /// These arrays hold per-item values at the same indexes as the lists. SetMaxLineItems
        /// replaces them with new arrays, discarding earlier values.
        /// </summary>
        private bool[] itemTaxIncluded;
        private int[] itemTaxTypes;
        private int[] itemQuantities;

        internal FDMSLevel3Data()
        {
            this.merchantTaxId = new vj();
            this.itemCommodityCodes = new vt();
            this.itemDescriptions = new vt();
            this.itemProductCodes = new vt();
            this.itemUnits = new vt();
            this.itemUnitCosts = new vt();
            this.itemTotals = new vt();
            this.itemDiscountAmounts = new vt();
            this.itemTaxAmounts = new vt();
            this.itemTaxRates = new vt();
            this.itemNationalTaxes = new vt();
            this.itemQuantityExponents = new vt();
            this.itemOtherTaxes = new vt();
            // Reset's call to SetMaxLineItems replaces these arrays again, so the sizes set here
            // only matter until Reset runs.
            this.itemTaxIncluded = new bool[0x55];
            this.itemTaxTypes = new int[0x55];
            this.itemQuantities = new int[0x55];
            this.Reset();
        }

        /// <summary>
        /// Maps 0–6 to "00"–"06", 7–9 to "10"–"12" and 20–22 to "20"–"22"; for example, 8 gives
        /// "11". Every other value, including 10–19 and 23, which SetItemTaxType accepts, yields
        /// two spaces.
        /// </summary>
        private string TaxTypeCode(int taxType)
        {
            switch (taxType)
            {
                case 0:
                    return "00";

                case 1:
                    return "01";

                case 2:
                    return "02";

                case 3:
                    return "03";

                case 4:
                    return "04";

                case 5:
                    return "05";

                case 6:
                    return "06";

                case 7:
                    return "10";

                case 8:
                    return "11";

                case 9:
                    return "12";

                case 20:
                    return "20";

                case 0x15:
                    return "21";

                case 0x16:
                    return "22";

                case 0x17:
                    return "  ";
            }
            return "  ";
        }

        /// <summary>
        /// Any vC raised by the three setters is swallowed, so Reset always returns 0.
        /// SetMaxLineItems(0x55) runs last and reallocates the arrays to 85 zeroed entries,
        /// clearing every per-item flag, type and quantity.
        /// </summary>
        public int Reset()
        {
            try
            {
                this.SetCardType(0);
                this.SetLineItemCount(0);
                this.SetMerchantTaxId("");
            }
            catch (vC)
            {
            }
            this.alwaysSendTaxRecord = false;
            this.SetMaxLineItems(0x55);
            return 0;
        }

        public int GetCardType()
        {
            return this.cardType;
        }

        /// <summary>
        /// The count comes from itemTotals only; the other lists match it only if SetLineItemCount
        /// or LoadAggregate kept them in step.
        /// </summary>
        public int GetLineItemCount()
        {
            return this.itemTotals.P();
        }

        public string GetMerchantTaxId()
        {
            return this.merchantTaxId.K();
        }

        public int GetMaxLineItems()
        {
            return this.maxLineItems;
        }

        /// <summary>
        /// The index getters do no range check of their own. The arrays throw
        /// IndexOutOfRangeException only past their length, which is the maximum item count, not
        /// the current count.
        /// </summary>
        public bool GetItemTaxIncluded(int index)
        {
            return this.itemTaxIncluded[index];
        }

        public string GetItemOtherTax(int index)
        {
            return this.itemOtherTaxes.s(index);
        }

        public string GetItemNationalTax(int index)
        {
            return this.itemNationalTaxes.s(index);
        }

        public string GetItemCommodityCode(int index)
        {
            return this.itemCommodityCodes.s(index);
        }

        public string GetItemDescription(int index)
        {
            return this.itemDescriptions.s(index);
        }

        public string GetItemProductCode(int index)
        {
            return this.itemProductCodes.s(index);
        }

        public int GetItemQuantity(int index)
        {
            return this.itemQuantities[index];
        }

        public string GetItemQuantityExponent(int index)
        {
            return this.itemQuantityExponents.s(index);
        }

        public string GetItemUnits(int index)
        {
            return this.itemUnits.s(index);
        }

        public string GetItemUnitCost(int index)
        {
            return this.itemUnitCosts.s(index);
        }

        public string GetItemTotal(int index)
        {
            return this.itemTotals.s(index);
        }

        public string GetItemDiscountAmount(int index)
        {
            return this.itemDiscountAmounts.s(index);
        }

        public string GetItemTaxAmount(int index)
        {
            return this.itemTaxAmounts.s(index);
        }

        public string GetItemTaxRate(int index)
        {
            return this.itemTaxRates.s(index);
        }

        public int GetItemTaxType(int index)
        {
            return this.itemTaxTypes[index];
        }

        /// <summary>
        /// Accepts 0, 1 or 2. A value of 3 is rejected with its own message and any other value
        /// with "Invalid CardType"; both throw vC before the field changes.
        /// </summary>
        public int SetCardType(int cardType)
        {
            if (cardType == 3)
            {
                throw new vC(0x251, "Level 3 data is unsupported for American Express.");
            }
            if ((cardType != 0) && (cardType != 1) && (cardType != 2))
            {
                throw new vC(0x251, "Invalid CardType.");
            }
            this.cardType = cardType;
            return 0;
        }

        /// <summary>
        /// The length 20 passed to Formatter.z matches the length used for tag "05" of the PCT
        /// record.
        /// </summary>
        public int SetMerchantTaxId(string value)
        {
            return base.Formatter.z(this.merchantTaxId, value, 20);
        }

        /// <summary>
        /// Throws when count exceeds the maximum. When growing, only the new slots of the three
        /// arrays are cleared: going from 2 to 5 resets indexes 2, 3 and 4. Every vt list is then
        /// passed the same count through m, whether it grows or shrinks.
        /// </summary>
        public int SetLineItemCount(int count)
        {
            if (count > this.maxLineItems)
            {
                throw new vC(0x251, "Value exceeds maximum number of allowed line items.");
            }
            if (count > this.GetLineItemCount())
            {
                for (int i = this.GetLineItemCount(); i < count; i++)
                {
                    this.itemTaxIncluded[i] = false;
                    this.itemTaxTypes[i] = 0;
                    this.itemQuantities[i] = 0;
                }
            }
            this.itemQuantityExponents.m(count);
            this.itemCommodityCodes.m(count);
            this.itemDescriptions.m(count);
            this.itemProductCodes.m(count);
            this.itemUnits.m(count);
            this.itemUnitCosts.m(count);
            this.itemTotals.m(count);
            this.itemDiscountAmounts.m(count);
            this.itemTaxAmounts.m(count);
            this.itemTaxRates.m(count);
            this.itemNationalTaxes.m(count);
            this.itemOtherTaxes.m(count);
            return 0;
        }

        public int SetAlwaysSendTaxRecord(bool value)
        {
            this.alwaysSendTaxRecord = value;
            return 0;
        }

        public int SetItemTaxIncluded(int index, bool value)
        {
            this.itemTaxIncluded[index] = value;
            return 0;
        }

        /// <summary>
        /// Each Formatter.P call passes a length and a second number; the amount setters pass 2,
        /// while the code and text setters pass 0.
        /// </summary>
        public int SetItemOtherTax(int index, string value)
        {
            return base.Formatter.P(this.itemOtherTaxes, index, value, 12, 2);
        }

        public int SetItemNationalTax(int index, string value)
        {
            return base.Formatter.P(this.itemNationalTaxes, index, value, 12, 2);
        }

        public int SetItemCommodityCode(int index, string value)
        {
            return base.Formatter.P(this.itemCommodityCodes, index, value, 12, 0);
        }

        public int SetItemDescription(int index, string value)
        {
            return base.Formatter.P(this.itemDescriptions, index, value, 0x1a, 0);
        }

        public int SetItemProductCode(int index, string value)
        {
            return base.Formatter.P(this.itemProductCodes, index, value, 12, 0);
        }

        public int SetItemUnits(int index, string value)
        {
            return base.Formatter.P(this.itemUnits, index, value, 12, 0);
        }

        public int SetItemUnitCost(int index, string value)
        {
            return base.Formatter.P(this.itemUnitCosts, index, value, 10, 2);
        }

        public int SetItemTotal(int index, string value)
        {
            return base.Formatter.P(this.itemTotals, index, value, 12, 2);
        }

        public int SetItemDiscountAmount(int index, string value)
        {
            return base.Formatter.P(this.itemDiscountAmounts, index, value, 12, 2);
        }

        public int SetItemTaxAmount(int index, string value)
        {
            return base.Formatter.P(this.itemTaxAmounts, index, value, 12, 2);
        }

        /// <summary>
        /// The value is read into a vj so that h() can be range-checked: card type 1 accepts 0–4
        /// and other types accept 0–5. Example: "5" passes for card type 2 but throws for card type
        /// 1. The original text is what gets stored.
        /// </summary>
        public int SetItemQuantityExponent(int index, string value)
        {
            vj exponent = new vj();
            exponent.TI(value);
            if ((this.GetCardType() == 1) && (exponent.h() > 4))
            {
                throw new vC(0x251, "Invalid ItemQuantityExponent for Visa card. Must be between 0 and 4.");
            }
            if ((exponent.h() < 0) || (exponent.h() > 5))
            {
                throw new vC(0x251, "Invalid ItemQuantityExponent. Must be between 0 and 5.");
            }
            return base.Formatter.P(this.itemQuantityExponents, index, value, 1, 2);
        }

        public int SetItemTaxRate(int index, string value)
        {
            return base.Formatter.P(this.itemTaxRates, index, value, 4, 2);
        }

        public int SetItemQuantity(int index, int value)
        {
            this.itemQuantities[index] = value;
            return 0;
        }

        /// <summary>
        /// Accepts 0 through 23 (below 0x18); TaxTypeCode decides which of these produce a real
        /// code rather than two spaces.
        /// </summary>
        public int SetItemTaxType(int index, int value)
        {
            if ((value < 0) || (value >= 0x18))
            {
                throw new vC(0x251, "Invalid ItemTaxType.");
            }
            this.itemTaxTypes[index] = value;
            return 0;
        }

        /// <summary>
        /// Does not touch the vt lists or the current item count. The new arrays start zeroed, so
        /// set the maximum before filling per-item values.
        /// </summary>
        public int SetMaxLineItems(int count)
        {
            this.maxLineItems = count;
            this.itemTaxIncluded = new bool[count];
            this.itemTaxTypes = new int[count];
            this.itemQuantities = new int[count];
            return 0;
        }

        /// <summary>
        /// Reset runs first, so after a failed load the object holds reset or partly loaded values,
        /// never values from before the call.
        /// </summary>
        public int LoadAggregate(string aggregate)
        {
            this.Reset();
            ki reader = new ki(this, new object());
            // A missing root or Level3Addendum node is rethrown as vC 0x250 with a specific
            // message.
            reader.Wd(true);
            reader.We(aggregate);
            try
            {
                reader.Wk("/FDMSModuleAggregate");
            }
            catch (vC)
            {
                throw new vC(0x250, "This is not an FDMS Module Aggregate.");
            }
            try
            {
                reader.Wk("/FDMSModuleAggregate/Level3Addendum");
            }
            catch (vC)
            {
                throw new vC(0x250, "Aggregate does not contain Level 3 data.");
            }
            SPb parser = new SPb();
            this.SetCardType(base.ToInt(parser.P(reader, "/FDMSModuleAggregate/Level3Addendum/CardType")));
            this.SetMerchantTaxId(parser.P(reader, "/FDMSModuleAggregate/Level3Addendum/MerchantTaxId"));
            // This Wk call is not wrapped, so a missing LineItems node lets the reader's own vC
            // propagate.
            reader.Wk("/FDMSModuleAggregate/Level3Addendum/LineItems");
            int length = reader.IE();
            // Grows the arrays only beyond the 85 that Reset just set, since a smaller count fits
            // already. The vt lists get one t call per item, so their length follows the aggregate
            // rather than SetLineItemCount.
            if (length > 0x55)
            {
                this.SetMaxLineItems(length);
            }
            for (int i = 0; i < length; i++)
            {
                this.itemQuantities[i] = base.ToInt(parser.P(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemQuantity", new object[] { i }));
                // Only the exact string "True" sets the flag; "true" or any other text reads as
                // false. Item tax types are not read, so each stays at the 0 set by Reset.
                this.itemTaxIncluded[i] = parser.P(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemTaxIncluded", new object[] { i }).Equals("True");
                this.itemOtherTaxes.t(parser.P(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemOtherTax", new object[] { i }));
                this.itemNationalTaxes.t(parser.P(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemNationalTax", new object[] { i }));
                this.itemCommodityCodes.t(parser.P(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemCommodityCode", new object[] { i }));
                this.itemDescriptions.t(parser.P(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemDescription", new object[] { i }));
                this.itemProductCodes.t(parser.P(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemProductCode", new object[] { i }));
                this.itemQuantityExponents.t(parser.P(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemQuantityExponent", new object[] { i }));
                this.itemUnits.t(parser.P(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemUnits", new object[] { i }));
                this.itemUnitCosts.t(parser.P(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemUnitCost", new object[] { i }));
                this.itemTotals.t(parser.P(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemTotal", new object[] { i }));
                this.itemDiscountAmounts.t(parser.P(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemDiscountAmount", new object[] { i }));
                this.itemTaxAmounts.t(parser.P(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemTaxAmount", new object[] { i }));
                this.itemTaxRates.t(parser.P(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemTaxRate", new object[] { i }));
            }
            return 0;
        }

        /// <summary>
        /// Writes the same element paths that LoadAggregate reads, apart from item tax types, which
        /// are not written. Tax-included is written as "True" or "False" to match the exact
        /// comparison on load.
        /// </summary>
        public int WriteAggregate(vj output)
        {
            base.Formatter.P(false);
            output.A("<FDMSModuleAggregate><Level3Addendum>");
            base.Formatter.x(output, "CardType", this.GetCardType());
            base.Formatter.q(output, "MerchantTaxId", this.GetMerchantTaxId());
            output.A("<LineItems>");
            // The loop runs to GetLineItemCount, which is the length of itemTotals.
            for (int i = 0; i < this.GetLineItemCount(); i++)
            {
                output.A("<LineItem>");
                base.Formatter.q(output, "ItemTaxIncluded", this.GetItemTaxIncluded(i) ? "True" : "False");
                base.Formatter.q(output, "ItemOtherTax", this.GetItemOtherTax(i));
                base.Formatter.q(output, "ItemNationalTax", this.GetItemNationalTax(i));
                base.Formatter.q(output, "ItemCommodityCode", this.GetItemCommodityCode(i));
                base.Formatter.q(output, "ItemDescription", this.GetItemDescription(i));
                base.Formatter.q(output, "ItemProductCode", this.GetItemProductCode(i));
                base.Formatter.x(output, "ItemQuantity", this.GetItemQuantity(i));
                base.Formatter.q(output, "ItemQuantityExponent", this.GetItemQuantityExponent(i));
                base.Formatter.q(output, "ItemUnits", this.GetItemUnits(i));
                base.Formatter.q(output, "ItemUnitCost", this.GetItemUnitCost(i));
                base.Formatter.q(output, "ItemTotal", this.GetItemTotal(i));
                base.Formatter.q(output, "ItemDiscountAmount", this.GetItemDiscountAmount(i));
                base.Formatter.q(output, "ItemTaxAmount", this.GetItemTaxAmount(i));
                base.Formatter.q(output, "ItemTaxRate", this.GetItemTaxRate(i));
                output.A("</LineItem>");
            }
            output.A("</LineItems></Level3Addendum></FDMSModuleAggregate>");
            return 0;
        }

        /// <summary>
        /// For each item, builds one PCD record and passes its text and length to records.C, then
        /// may build one PCT record the same way. BX clears the record buffer before each record,
        /// and both records carry recordNumber formatted with length 4.
        /// </summary>
        public int BuildLineItemRecords(vt records, int recordNumber)
        {
            if (this.GetCardType() == 3)
            {
                throw new vC(0x251, "American Express cards are unsupported.");
            }
            GF record = new GF();
            vj exponent = new vj();
            GF buffer = new GF();
            for (int i = 0; i < this.GetLineItemCount(); i++)
            {
                record.BX();
                exponent.TI(this.GetItemQuantityExponent(i));
                record.P("G.96");
                record.P("PCD");
                base.Formatter.A(record, recordNumber, 4);
                // In the card type 1 layout, the three-digit field holds line count plus 2 for
                // every item, and field 17 is '1' only on the last item. Example: with 3 items,
                // each PCD carries 5 and field 17 reads 0, 0, 1.
                if (this.GetCardType() == 1)
                {
                    base.Formatter.A(record, this.GetLineItemCount() + 2, 3);
                    this.AppendNumberField(record, "01", this.GetItemCommodityCode(i), 12, false);
                    this.AppendTextField(record, "02", this.GetItemDescription(i), 0x1a, false);
                    this.AppendTextField(record, "03", this.GetItemProductCode(i), 12, false);
                    // An empty exponent scales the quantity by 0x2710 (10000); otherwise
                    // QuantityMultiplier supplies the factor. Example: quantity 3 with exponent
                    // "2" gives 300; quantity 3 with no exponent gives 30000.
                    this.AppendIntField(record, "04", (base.TextLength(this.GetItemQuantityExponent(i)) == 0) ? (this.GetItemQuantity(i) * 0x2710) : (this.GetItemQuantity(i) * this.QuantityMultiplier(exponent.h())), 12, true);
                    this.AppendTextField(record, "07", this.GetItemUnits(i), 12, false);
                    // The unit cost is loaded into the buffer and buffer.P("00") is called before
                    // it is written as required field 09.
                    buffer.w(this.GetItemUnitCost(i));
                    buffer.P("00");
                    this.AppendNumberField(record, "09", buffer.BI(), 12, true);
                    this.AppendNumberField(record, "11", this.GetItemTotal(i), 12, false);
                    this.AppendNumberField(record, "13", this.GetItemDiscountAmount(i), 12, false);
                    this.AppendNumberField(record, "15", this.GetItemTaxAmount(i), 12, false);
                    this.AppendNumberField(record, "16", this.GetItemTaxRate(i), 4, false);
                    this.AppendCharField(record, "17", (i == (this.GetLineItemCount() - 1)) ? '1' : '0');
                }
                else
                {
                    // Other card types put the item index plus 2 in the three-digit field, so the
                    // first item carries 2.
                    base.Formatter.A(record, i + 2, 3);
                    this.AppendTextField(record, "02", this.GetItemDescription(i), 0x1a, true);
                    this.AppendTextField(record, "03", this.GetItemProductCode(i), 12, true);
                    this.AppendIntField(record, "05", this.GetItemQuantity(i), 5, true);
                    this.AppendTextField(record, "06", (base.TextLength(this.GetItemQuantityExponent(i)) == 0) ? "0" : this.GetItemQuantityExponent(i), 1, true);
                    this.AppendTextField(record, "08", this.GetItemUnits(i), 3, true);
                    this.AppendNumberField(record, "09", this.GetItemUnitCost(i), 12, false);
                    this.AppendTextField(record, "10", (base.TextLength(this.GetItemUnitCost(0)) == 0) ? "" : "2", 1, false);
                    // A total beginning with '-' marks a credit, so field 14 becomes 'C' instead
                    // of 'D'; buffer.PC(1) is called before field 11 is written.
                    bool isCredit = false;
                    buffer.w(this.GetItemTotal(i));
                    buffer.Bf();
                    if (buffer.PP(0) == '-')
                    {
                        isCredit = true;
                        buffer.PC(1);
                    }
                    this.AppendNumberField(record, "11", buffer.BI(), 12, true);
                    // Fields 12 and 13 are written only when the discount's ToInt value is above
                    // 0.
                    if (base.ToInt(this.GetItemDiscountAmount(i)) > 0)
                    {
                        this.AppendNumberField(record, "12", "Y", 1, false);
                        this.AppendNumberField(record, "13", this.GetItemDiscountAmount(i), 12, false);
                    }
                    this.AppendCharField(record, "14", isCredit ? 'C' : 'D');
                    this.AppendTextField(record, "18", "1", 1, true);
                }
                // Each Append* call ended with 0x1b, so the last one is removed before the record
                // is stored.
                this.RemoveTrailingSeparator(record);
                records.C(record.BI(), record.Bv());
                record.BX();
                // Card type 2 always gets a PCT record with the tax-included flag, rate, amount
                // and the TaxTypeCode of the item's type. Other card types get one only when
                // alwaysSendTaxRecord is set or the item has national or other tax text.
                if (this.GetCardType() == 2)
                {
                    record.P("G.96");
                    record.P("PCT");
                    base.Formatter.A(record, recordNumber, 4);
                    this.AppendCharField(record, "01", this.GetItemTaxIncluded(i) ? 'Y' : 'N');
                    this.AppendNumberField(record, "02", this.GetItemTaxRate(i), 5, true);
                    this.AppendNumberField(record, "09", this.GetItemTaxAmount(i), 9, true);
                    this.AppendTextField(record, "10", "2", 1, true);
                    this.AppendNumberField(record, "11", this.TaxTypeCode(this.GetItemTaxType(i)), 2, true);
                    this.RemoveTrailingSeparator(record);
                    records.C(record.BI(), record.Bv());
                }
                else if (this.alwaysSendTaxRecord || (base.TextLength(this.GetItemNationalTax(i)) > 0) || (base.TextLength(this.GetItemOtherTax(i)) > 0))
                {
                    record.P("G.96");
                    record.P("PCT");
                    base.Formatter.A(record, recordNumber, 4);
                    this.AppendNumberField(record, "03", this.GetItemNationalTax(i), 12, false);
                    // Field 04 is '1' when national tax text is present and '0' otherwise, so it
                    // is always written even when field 03 was skipped.
                    this.AppendCharField(record, "04", (base.TextLength(this.GetItemNationalTax(i)) > 0) ? '1' : '0');
                    this.AppendTextField(record, "05", this.GetMerchantTaxId(), 20, false);
                    this.AppendNumberField(record, "07", this.GetItemOtherTax(i), 12, false);
                    this.RemoveTrailingSeparator(record);
                    records.C(record.BI(), record.Bv());
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns 10 to the power (4 − exponent): 0 gives 10000, 2 gives 100 and 4 gives 1. Any
        /// value outside 0–4 falls back to 10000, the same as exponent 0.
        /// </summary>
        public int QuantityMultiplier(int exponent)
        {
            switch (exponent)
            {
                case 0:
                    return 0x2710;

                case 1:
                    return 0x3e8;

                case 2:
                    return 100;

                case 3:
                    return 10;

                case 4:
                    return 1;
            }
            return 0x2710;
        }
    }

    /// <summary>
    /// Holds twelve strings, two ints and a flag behind plain get/set pairs, with no validation or
    /// range checks.
    /// </summary>
    internal sealed class FDMSFieldValues : ICloneable
    {
        private string text12;
        private string text3;
        private string text4;
        private string text6;
        private int number1;
        private string text11;
        private string text7;
        private string text10;
        private string text1 = "";
        private string text9 = "";
        private string text2 = "";
        private string text8 = "";
        private string text5 = "";
        private int number2 = 0;
        private bool flag = false;

        /// <summary>
        /// The chained assignment sets every string field to "" and both numbers to 0, so no getter
        /// returns null on a new instance.
        /// </summary>
        public FDMSFieldValues()
        {
            string str;
            this.text12 = str = "";
            this.text11 = str = str;
            this.text10 = str = str;
            this.text9 = str = str;
            this.text8 = str = str;
            this.text7 = str = str;
            this.text6 = str = str;
            this.text4 = str = str;
            this.text3 = str = str;
            this.text5 = str = str;
            this.text2 = str = str;
            this.text1 = str;
            this.number2 = this.number1 = 0;
            this.flag = false;
        }

        /// <summary>
        /// MemberwiseClone copies every field. Since all fields are strings, ints or a bool,
        /// setters on the copy never affect the original.
        /// </summary>
        public object Clone()
        {
            return base.MemberwiseClone();
        }

        public string GetText1()
        {
            return this.text1;
        }

        public string GetText2()
        {
            return this.text2;
        }

        public string GetText3()
        {
            return this.text3;
        }

        public string GetText4()
        {
            return this.text4;
        }

        public int GetNumber1()
        {
            return this.number1;
        }

        public string GetText5()
        {
            return this.text5;
        }

        public string GetText6()
        {
            return this.text6;
        }

        public bool GetFlag()
        {
            return this.flag;
        }

        public string GetText7()
        {
            return this.text7;
        }

        public int GetNumber2()
        {
            return this.number2;
        }

        public string GetText8()
        {
            return this.text8;
        }

        public string GetText9()
        {
            return this.text9;
        }

        public string GetText10()
        {
            return this.text10;
        }

        public string GetText11()
        {
            return this.text11;
        }

        public string GetText12()
        {
            return this.text12;
        }

        public void SetText1(string value)
        {
            this.text1 = value;
        }

        public void SetText2(string value)
        {
            this.text2 = value;
        }

        public void SetText3(string value)
        {
            this.text3 = value;
        }

        public void SetText4(string value)
        {
            this.text4 = value;
        }

        public void SetNumber1(int value)
        {
            this.number1 = value;
        }

        public void SetText5(string value)
        {
            this.text5 = value;
        }

        public void SetText6(string value)
        {
            this.text6 = value;
        }

        public void SetFlag(bool value)
        {
            this.flag = value;
        }

        public void SetText7(string value)
        {
            this.text7 = value;
        }

        public void SetNumber2(int value)
        {
            this.number2 = value;
        }

        public void SetText8(string value)
        {
            this.text8 = value;
        }

        public void SetText9(string value)
        {
            this.text9 = value;
        }

        public void SetText10(string value)
        {
            this.text10 = value;
        }

        public void SetText11(string value)
        {
            this.text11 = value;
        }

        public void SetText12(string value)
        {
            this.text12 = value;
        }
    }

    /// <summary>
    /// Base class for record building; each helper returns 0, and errors surface only as exceptions
    /// from Formatter or the record.
    /// </summary>
    internal class FDMSRecordBuilder
    {
        /// <summary>
        /// Subclasses and every Append* call share this one SPv instance for field formatting.
        /// </summary>
        public SPv Formatter = new SPv();

        public int  TextLength(string value)
        {
            return this.Formatter.F(value);
        }

        public int  ToInt(string value)
        {
            return this.Formatter.R(value);
        }

        /// <summary>
        /// When the field is optional and the text is empty, it is skipped entirely, tag included.
        /// Otherwise the tag, the value formatted by Formatter.P to the given length, and the 0x1b
        /// byte are added in that order.
        /// </summary>
        public int AppendTextField(GF record, string tag, string value, int length, bool required)
        {
            if (!required && (this.TextLength(value) == 0))
            {
                return 0;
            }
            record.P(tag);
            this.Formatter.P(record, value, length);
            record.b(0x1b);
            return 0;
        }

        /// <summary>
        /// Follows the same skip rule as AppendTextField, but formats the value with Formatter.W
        /// instead.
        /// </summary>
        public int AppendNumberField(GF record, string tag, string value, int length, bool required)
        {
            if (!required && (this.TextLength(value) == 0))
            {
                return 0;
            }
            record.P(tag);
            this.Formatter.W(record, value, length);
            record.b(0x1b);
            return 0;
        }

        /// <summary>
        /// Has no required check, so a char field is never omitted.
        /// </summary>
        public int AppendCharField(GF record, string tag, char value)
        {
            record.P(tag);
            record.Y(value);
            record.b(0x1b);
            return 0;
        }

        /// <summary>
        /// Converts the int to text through a vj and reuses AppendNumberField, so the skip rule
        /// applies to that text.
        /// </summary>
        public int AppendIntField(GF record, string tag, int value, int length, bool required)
        {
            vj text = new vj();
            text.TJ(value);
            return this.AppendNumberField(record, tag, text.K(), length, required);
        }

        /// <summary>
        /// Removes at most one 0x1b, and only when it is the last character; records without a
        /// trailing separator stay unchanged.
        /// </summary>
        public int  RemoveTrailingSeparator(GF record)
        {
            int length = record.Bv();
            if (record.PP(length - 1) == 0x1b)
            {
                record.Ps(length - 1);
            }
            return 0;
        }
    }
}
