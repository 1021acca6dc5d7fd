namespace calvirix
{
    /// <summary>
    /// Level 3 addendum builder of Tsyslevel3: forwards the order fields and the line items to a
    /// WFO and writes them as an addendum aggregate (vq) for a settlement detail record. Errors go
    /// to the owning WEC.
    /// </summary>
    internal sealed class WFh : ty
    {
        private WEC owner;
        private WFO data = new WFO();
        private int cardType;

        public WFh(object c, object t)
            : base(t)
        {
            if (c is WEC)
            {
                owner = (WEC)c;
            }
        }

        public override void f(int c, string t)
        {
            if (owner != null)
            {
                owner.FireError(c, t);
            }
        }

        // AlternateTaxAmount.
        public string vM()
        {
            return data.EN();
        }
        public int bo(string c)
        {
            return data.ih(c);
        }
        // AlternateTaxId.
        public string vo()
        {
            return data.Ey();
        }
        public int bj(string c)
        {
            return data.ix(c);
        }
        // CommodityCode.
        public string J()
        {
            return data.Ep();
        }
        public int w(string c)
        {
            return data.ii(c);
        }
        // CustomerTaxId.
        public string s()
        {
            return data.EG();
        }
        public int p(string c)
        {
            return data.iM(c);
        }
        // DestinationCountry.
        public string d()
        {
            return data.Ef();
        }
        public int L(string c)
        {
            return data.n(c);
        }
        // DestinationZip.
        public string L()
        {
            return data.h();
        }
        public int g(string c)
        {
            return data.C(c);
        }
        // DiscountAmount.
        public new string Z()
        {
            return data.EU();
        }
        public int R(string c)
        {
            return data.id(c);
        }
        // DutyAmount.
        public string g()
        {
            return data.k();
        }
        public int h(string c)
        {
            return data.p(c);
        }
        // FreightAmount.
        public new string p()
        {
            return data.R();
        }
        public int d(string c)
        {
            return data.Y(c);
        }
        // FreightTaxAmount.
        public string vB()
        {
            return data.Ev();
        }
        public int bn(string c)
        {
            return data.iq(c);
        }
        // FreightTaxRate.
        public string vF()
        {
            return data.EI();
        }
        public int bb(string c)
        {
            return data.ia(c);
        }
        // MerchantTaxId.
        public string A()
        {
            return data.EM();
        }
        public int k(string c)
        {
            return data.Z(c);
        }
        // NationalTax.
        public string o()
        {
            return data.M();
        }
        public new int E(string c)
        {
            return data.g(c);
        }
        // OrderDate.
        public string vv()
        {
            return data.Ea();
        }
        public int Z(string c)
        {
            return data.it(c);
        }
        // ShipFromZip.
        public new string R()
        {
            return data.Z();
        }
        public int s(string c)
        {
            return data.k(c);
        }
        // TaxInvoiceNumber.
        public string vK()
        {
            return data.El();
        }
        public int Y(string c)
        {
            return data.ig(c);
        }
        // LocalTax.
        public string M()
        {
            return data.Ez("LTX");
        }
        public int o(string c)
        {
            return data.Ez("LTX", c);
        }
        // PurchaseIdentifier.
        public string F()
        {
            return data.Ez("PID");
        }
        public new int n(string c)
        {
            return data.Ez("PID", c);
        }
        // PurchaseOrder.
        public string x()
        {
            return data.Ez("PO");
        }
        public int A(string c)
        {
            return data.Ez("PO", c);
        }
        // CardType: 0 Visa, 1 MasterCard.
        public int T()
        {
            return cardType;
        }
        public int T(int c)
        {
            if (c < 0 || c > 1)
                throw new ru(502, "Invalid CardType.");
            cardType = c;
            return 0;
        }

        /// <summary>
        /// LineItems: the list of WFl the public TSYSLineItemList wraps.
        /// </summary>
        public new Wbm B()
        {
            return data.EX();
        }

        /// <summary>
        /// GetAddendum: the level 3 addendum aggregate. Each line item needs a description and a
        /// positive quantity (593).
        /// </summary>
        public string vq()
        {
            Wbm items = data.EX();
            for (int index = 0; index < items.Count; index++)
            {
                WFl item = items[index] as WFl;
                if (item == null || item.iL().Length == 0 || item.ip() <= 0)
                    throw new ru(593, "Line item " + index + " needs a Description and a Quantity above 0.");
            }
            data.Ez("CT", cardType.ToString());
            return data.EW();
        }

        /// <summary>
        /// Reset: clears every field and the line items.
        /// </summary>
        public int vx()
        {
            cardType = 0;
            return data.ER();
        }
    }
}
