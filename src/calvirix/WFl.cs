namespace calvirix
{
    /// <summary>
    /// One level 3 line item (public wrapper TSYSLineItem). WFO reads its fields by index through
    /// the getters; each setter of the same name stores a value.
    /// </summary>
    internal sealed class WFl : System.ICloneable
    {
        private string commodityCode = "";
        private string description = "";
        private string productCode = "";
        private int quantity = 1;
        private string unitOfMeasure = "";
        private string unitCost = "";
        private string taxAmount = "";
        private string taxRate = "";
        private string discountAmount = "";
        private string totalAmount = "";
        private string taxType = "";
        private bool debitIndicator = false;
        private string discountRate = "";
        private string extendedAmount = "";

        public WFl()
        {
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        // CommodityCode.
        public string ib()
        {
            return commodityCode;
        }
        public void ib(string value)
        {
            commodityCode = value ?? "";
        }
        // Description.
        public string iL()
        {
            return description;
        }
        public void iL(string value)
        {
            description = value ?? "";
        }
        // ProductCode.
        public string iY()
        {
            return productCode;
        }
        public void iY(string value)
        {
            productCode = value ?? "";
        }
        // Quantity.
        public int ip()
        {
            return quantity;
        }
        public void ip(int value)
        {
            quantity = value;
        }
        // UnitOfMeasure.
        public string iC()
        {
            return unitOfMeasure;
        }
        public void iC(string value)
        {
            unitOfMeasure = value ?? "";
        }
        // UnitCost.
        public string ik()
        {
            return unitCost;
        }
        public void ik(string value)
        {
            unitCost = value ?? "";
        }
        // TaxAmount.
        public string iv()
        {
            return taxAmount;
        }
        public void iv(string value)
        {
            taxAmount = value ?? "";
        }
        // TaxRate.
        public string iu()
        {
            return taxRate;
        }
        public void iu(string value)
        {
            taxRate = value ?? "";
        }
        // DiscountAmount.
        public string @in()
        {
            return discountAmount;
        }
        public void @in(string value)
        {
            discountAmount = value ?? "";
        }
        // TotalAmount.
        public string iF()
        {
            return totalAmount;
        }
        public void iF(string value)
        {
            totalAmount = value ?? "";
        }
        // TaxType.
        public string iO()
        {
            return taxType;
        }
        public void iO(string value)
        {
            taxType = value ?? "";
        }
        // DebitIndicator.
        public bool ij()
        {
            return debitIndicator;
        }
        public void ij(bool value)
        {
            debitIndicator = value;
        }
        // DiscountRate.
        public string iW()
        {
            return discountRate;
        }
        public void iW(string value)
        {
            discountRate = value ?? "";
        }
        // ExtendedAmount.
        public string iE()
        {
            return extendedAmount;
        }
        public void iE(string value)
        {
            extendedAmount = value ?? "";
        }
    }
}
