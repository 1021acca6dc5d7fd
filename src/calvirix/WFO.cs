using System.Collections.Generic;
using System.Text;

namespace calvirix
{
    /// <summary>
    /// Level 2/3 addendum data: the order fields (held under three-letter tags) and the line items
    /// (WFl). WFh (Tsyslevel3) and WFE (Tsyshclevel3) edit it; EW() writes it as an addendum
    /// aggregate and dM() reads one back (also a level 2 one from WFC). WKy and Wnq use ED() and
    /// EZ() for the addendum records of a settlement detail.
    /// <para>The addendum aggregate is "ADD=2" or "ADD=3" followed by "TAG=value" pairs and, for
    /// each line item n, "In.XX=value" pairs, all separated by FS (0x1C).</para>
    /// </summary>
    internal sealed class WFO
    {
        private const char FS = (char)28;
        private readonly SortedDictionary<string, string> f = new SortedDictionary<string, string>(System.StringComparer.Ordinal);
        private Wbm items = new Wbm();
        private int level = 0;

        public WFO()
        {
        }

        private int S(string tag, string value)
        {
            if (value == null || value.Length == 0)
                f.Remove(tag);
            else
                f[tag] = value;
            return 0;
        }

        private string G(string tag)
        {
            string value;
            return f.TryGetValue(tag, out value) ? value : "";
        }

        /// <summary>
        /// Sets an order field by tag (used by WFh for the fields only it has).
        /// </summary>
        public int Ez(string tag, string value)
        {
            return S(tag, value);
        }

        public string Ez(string tag)
        {
            return G(tag);
        }

        // AlternateTaxAmount.
        public int ih(string value)
        {
            return S("ATA", value);
        }
        public string EN()
        {
            return G("ATA");
        }
        // AlternateTaxId.
        public int ix(string value)
        {
            return S("ATI", value);
        }
        public string Ey()
        {
            return G("ATI");
        }
        // CommodityCode.
        public int ii(string value)
        {
            return S("CMC", value);
        }
        public string Ep()
        {
            return G("CMC");
        }
        // CustomerTaxId.
        public int iM(string value)
        {
            return S("CTI", value);
        }
        public string EG()
        {
            return G("CTI");
        }
        // DestinationCountry.
        public int n(string value)
        {
            return S("DCO", value);
        }
        public string Ef()
        {
            return G("DCO");
        }
        // DestinationZip.
        public int C(string value)
        {
            return S("DZP", value);
        }
        public string h()
        {
            return G("DZP");
        }
        // DiscountAmount.
        public int id(string value)
        {
            return S("DSC", value);
        }
        public string EU()
        {
            return G("DSC");
        }
        // DutyAmount.
        public int p(string value)
        {
            return S("DUT", value);
        }
        public string k()
        {
            return G("DUT");
        }
        // FreightAmount.
        public int Y(string value)
        {
            return S("FRT", value);
        }
        public string R()
        {
            return G("FRT");
        }
        // FreightTaxAmount.
        public int iq(string value)
        {
            return S("FTA", value);
        }
        public string Ev()
        {
            return G("FTA");
        }
        // FreightTaxRate.
        public int ia(string value)
        {
            return S("FTR", value);
        }
        public string EI()
        {
            return G("FTR");
        }
        // MerchantTaxId.
        public int Z(string value)
        {
            return S("MTI", value);
        }
        public string EM()
        {
            return G("MTI");
        }
        // NationalTax.
        public int g(string value)
        {
            return S("NTX", value);
        }
        public string M()
        {
            return G("NTX");
        }
        // OrderDate.
        public int it(string value)
        {
            return S("ODT", value);
        }
        public string Ea()
        {
            return G("ODT");
        }
        // ShipFromZip.
        public int k(string value)
        {
            return S("SFZ", value);
        }
        public string Z()
        {
            return G("SFZ");
        }
        // TaxInvoiceNumber.
        public int ig(string value)
        {
            return S("TIN", value);
        }
        public string El()
        {
            return G("TIN");
        }
        // OriginalAmount.
        public int M(string value)
        {
            return S("OAM", value);
        }
        public string E()
        {
            return G("OAM");
        }

        /// <summary>
        /// The line items (WFl); the public TSYSLineItemList wraps this list.
        /// </summary>
        public Wbm EX()
        {
            return items;
        }

        private WFl Item(int index)
        {
            if (index < 0 || index >= items.Count)
                throw new ru(432, "Invalid line item index.");
            WFl item = items[index] as WFl;
            if (item == null)
                throw new ru(432, "Line item " + index + " is empty.");
            return item;
        }

        public string ib(int index)
        {
            return Item(index).ib();
        }
        public string iL(int index)
        {
            return Item(index).iL();
        }
        public string iY(int index)
        {
            return Item(index).iY();
        }
        public int ip(int index)
        {
            return Item(index).ip();
        }
        public string iC(int index)
        {
            return Item(index).iC();
        }
        public string ik(int index)
        {
            return Item(index).ik();
        }
        public string iv(int index)
        {
            return Item(index).iv();
        }
        public string iu(int index)
        {
            return Item(index).iu();
        }
        public string @in(int index)
        {
            return Item(index).@in();
        }
        public string iF(int index)
        {
            return Item(index).iF();
        }
        public string iO(int index)
        {
            return Item(index).iO();
        }
        public bool ij(int index)
        {
            return Item(index).ij();
        }
        public string iW(int index)
        {
            return Item(index).iW();
        }
        public string iE(int index)
        {
            return Item(index).iE();
        }

        /// <summary>
        /// Clears the order fields and the line items.
        /// </summary>
        public int ER()
        {
            f.Clear();
            items = new Wbm();
            level = 0;
            return 0;
        }

        /// <summary>
        /// The number of line items; a level 2 addendum counts as one. This is also the number of
        /// addendum records a settlement detail gets from it (EZ).
        /// </summary>
        public int ED()
        {
            if (level == 2)
                return 1;
            return items.Count;
        }

        /// <summary>
        /// Writes the fields and line items as a level 3 addendum aggregate.
        /// </summary>
        public string EW()
        {
            StringBuilder text = new StringBuilder("ADD=3");
            foreach (KeyValuePair<string, string> field in f)
                text.Append(FS).Append(field.Key).Append('=').Append(field.Value);
            for (int n = 0; n < items.Count; n++)
            {
                WFl item = items[n] as WFl;
                if (item == null)
                    continue;
                string p = "I" + n + ".";
                Put(text, p + "CC", item.ib());
                Put(text, p + "DS", item.iL());
                Put(text, p + "PC", item.iY());
                Put(text, p + "QT", item.ip().ToString());
                Put(text, p + "UM", item.iC());
                Put(text, p + "UC", item.ik());
                Put(text, p + "TA", item.iv());
                Put(text, p + "TR", item.iu());
                Put(text, p + "DA", item.@in());
                Put(text, p + "TT", item.iF());
                Put(text, p + "TY", item.iO());
                Put(text, p + "DI", item.ij() ? "Y" : "");
                Put(text, p + "DR", item.iW());
                Put(text, p + "EA", item.iE());
            }
            return text.ToString();
        }

        private static void Put(StringBuilder text, string tag, string value)
        {
            if (value != null && value.Length > 0)
                text.Append(FS).Append(tag).Append('=').Append(value);
        }

        /// <summary>
        /// Reads an addendum aggregate (level 2 or 3). An empty string clears the data; anything
        /// that does not start with ADD=2 or ADD=3 throws 605.
        /// </summary>
        public int dM(string ac)
        {
            ER();
            if (ac == null || ac.Length == 0)
                return 0;
            string[] pieces = ac.Split(FS);
            if (pieces[0] == "ADD=2")
                level = 2;
            else if (pieces[0] == "ADD=3")
                level = 3;
            else
                throw new ru(605, "Invalid addendum aggregate.");
            for (int k = 1; k < pieces.Length; k++)
            {
                string piece = pieces[k];
                int eq = piece.IndexOf('=');
                if (eq <= 0)
                    throw new ru(605, "Invalid addendum aggregate.");
                string tag = piece.Substring(0, eq);
                string value = piece.Substring(eq + 1);
                int dot = tag.IndexOf('.');
                int n;
                if (tag.Length > 1 && tag[0] == 'I' && dot > 1 && int.TryParse(tag.Substring(1, dot - 1), out n) && n >= 0 && n < 1000)
                {
                    while (items.Count <= n)
                        items.Add(new WFl());
                    SetItem((WFl)items[n], tag.Substring(dot + 1), value);
                }
                else
                    f[tag] = value;
            }
            return 0;
        }

        private static void SetItem(WFl item, string tag, string value)
        {
            switch (tag)
            {
                case "CC":
                    item.ib(value);
                    break;
                case "DS":
                    item.iL(value);
                    break;
                case "PC":
                    item.iY(value);
                    break;
                case "QT":
                    int number;
                    item.ip(int.TryParse(value, out number) ? number : 0);
                    break;
                case "UM":
                    item.iC(value);
                    break;
                case "UC":
                    item.ik(value);
                    break;
                case "TA":
                    item.iv(value);
                    break;
                case "TR":
                    item.iu(value);
                    break;
                case "DA":
                    item.@in(value);
                    break;
                case "TT":
                    item.iF(value);
                    break;
                case "TY":
                    item.iO(value);
                    break;
                case "DI":
                    item.ij(value == "Y");
                    break;
                case "DR":
                    item.iW(value);
                    break;
                case "EA":
                    item.iE(value);
                    break;
            }
        }

        /// <summary>
        /// The bodies of the addendum records (after "K1.Z"): "A2" with the level 2 fields, or one
        /// "A3" record per line item with the order fields and the item's fields.
        /// </summary>
        public string[] EZ()
        {
            List<string> records = new List<string>();
            if (level == 2)
            {
                StringBuilder r = new StringBuilder("A2");
                Fix(r, G("CT"), 1);
                Fix(r, G("PO"), 17);
                Fix(r, G("TX") == "Y" ? "Y" : "N", 1);
                Fix(r, G("LST"), 12);
                Fix(r, G("ACR"), 20);
                Fix(r, G("ACD"), 23);
                Fix(r, G("AST"), 12);
                Fix(r, G("ASZ"), 9);
                Fix(r, G("ASN"), 12);
                records.Add(r.ToString());
            }
            else
            {
                for (int n = 0; n < items.Count; n++)
                {
                    WFl item = items[n] as WFl ?? new WFl();
                    StringBuilder r = new StringBuilder("A3");
                    Fix(r, G("CT"), 1);
                    Fix(r, G("PO"), 17);
                    Fix(r, G("PID"), 25);
                    Fix(r, G("LTX"), 12);
                    Fix(r, G("NTX"), 12);
                    Fix(r, G("FRT"), 12);
                    Fix(r, G("DUT"), 12);
                    Fix(r, G("DSC"), 12);
                    Fix(r, G("DZP"), 9);
                    Fix(r, G("SFZ"), 9);
                    Fix(r, G("DCO"), 3);
                    Fix(r, G("ODT"), 6);
                    Fix(r, item.ib(), 12);
                    Fix(r, item.iL(), 26);
                    Fix(r, item.iY(), 12);
                    Fix(r, item.ip().ToString(), 5);
                    Fix(r, item.iC(), 12);
                    Fix(r, item.ik(), 12);
                    Fix(r, item.iv(), 12);
                    Fix(r, item.iF(), 12);
                    Fix(r, item.ij() ? "D" : "C", 1);
                    records.Add(r.ToString());
                }
            }
            return records.ToArray();
        }

        private static void Fix(StringBuilder record, string value, int width)
        {
            value = value ?? "";
            if (value.Length > width)
                value = value.Substring(0, width);
            record.Append(value.PadRight(width, ' '));
        }
    }
}
