using System.Text;

namespace calvirix
{
    /// <summary>
    /// Level 2 (purchasing card) addendum builder of Tsyslevel2. It keeps the level 2 fields and
    /// writes them as an addendum aggregate (M) that goes with a detail record into the settlement
    /// (TSYSRecordType.AddendumAggregate); WFO reads it back. Errors go to the owning WEq.
    /// </summary>
    internal sealed class WFC : ty
    {
        private const char FS = (char)28;
        private WEq owner;
        private int cardType;
        private bool taxExempt;

        private string fACR = "";
        private string fACD = "";
        private string fAST = "";
        private string fASZ = "";
        private string fASN = "";
        private string fLST = "";
        private string fPO = "";

        public WFC(object c, object t)
            : base(t)
        {
            if (c is WEq)
            {
                owner = (WEq)c;
            }
        }

        public override void f(int c, string t)
        {
            if (owner != null)
            {
                owner.FireError(c, t);
            }
        }

        private static string Fit(string value, int max, string name)
        {
            if (value == null)
                value = "";
            if (value.Length > max)
                throw new ru(502, name + " cannot be longer than " + max + " characters.");
            return value;
        }

        // AmexCardholderReference (20 characters at most).
        public new string R()
        {
            return fACR;
        }
        public int J(string c)
        {
            fACR = Fit(c, 20, "AmexCardholderReference");
            return 0;
        }
        // AmexChargeDescriptor (23 characters at most).
        public string h()
        {
            return fACD;
        }
        public int L(string c)
        {
            fACD = Fit(c, 23, "AmexChargeDescriptor");
            return 0;
        }
        // AmexSalesTax (12 characters at most).
        public string d()
        {
            return fAST;
        }
        public int i(string c)
        {
            fAST = Fit(c, 12, "AmexSalesTax");
            return 0;
        }
        // AmexShippedToZip (9 characters at most).
        public string k()
        {
            return fASZ;
        }
        public int p(string c)
        {
            fASZ = Fit(c, 9, "AmexShippedToZip");
            return 0;
        }
        // AmexSupplierNumber (12 characters at most).
        public string J()
        {
            return fASN;
        }
        public int Y(string c)
        {
            fASN = Fit(c, 12, "AmexSupplierNumber");
            return 0;
        }
        // LocalSalesTax (12 characters at most).
        public string V()
        {
            return fLST;
        }
        public int T(string c)
        {
            fLST = Fit(c, 12, "LocalSalesTax");
            return 0;
        }
        // PurchaseOrderNumber (17 characters at most).
        public string i()
        {
            return fPO;
        }
        public int B(string c)
        {
            fPO = Fit(c, 17, "PurchaseOrderNumber");
            return 0;
        }
        // CardType: 0 Visa, 1 MasterCard, 2 American Express.
        public int w()
        {
            return cardType;
        }
        public int E(int c)
        {
            if (c < 0 || c > 2)
                throw new ru(502, "Invalid CardType.");
            cardType = c;
            return 0;
        }
        // IsTaxExempt.
        public bool s()
        {
            return taxExempt;
        }
        public int A(bool c)
        {
            taxExempt = c;
            return 0;
        }

        /// <summary>
        /// GetAddendum: the level 2 addendum aggregate. A tax-exempt purchase may not carry a local
        /// sales tax (593).
        /// </summary>
        public string M()
        {
            if (taxExempt && fLST.Length > 0 && fLST.TrimStart('0').Length > 0)
                throw new ru(593, "LocalSalesTax must be empty or zero when IsTaxExempt is true.");
            StringBuilder text = new StringBuilder("ADD=2");
            Put(text, "CT", cardType.ToString());
            Put(text, "TX", taxExempt ? "Y" : "N");
            Put(text, "ACR", fACR);
            Put(text, "ACD", fACD);
            Put(text, "AST", fAST);
            Put(text, "ASZ", fASZ);
            Put(text, "ASN", fASN);
            Put(text, "LST", fLST);
            Put(text, "PO", fPO);
            return text.ToString();
        }

        private static void Put(StringBuilder text, string tag, string value)
        {
            if (value.Length > 0)
                text.Append(FS).Append(tag).Append('=').Append(value);
        }

        /// <summary>
        /// Reset: clears every field.
        /// </summary>
        public int E()
        {
            cardType = 0;
            taxExempt = false;
            fACR = "";
            fACD = "";
            fAST = "";
            fASZ = "";
            fASN = "";
            fLST = "";
            fPO = "";
            return 0;
        }
    }
}
