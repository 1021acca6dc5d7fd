namespace calvirix
{
    /// <summary>
    /// One settlement detail record (public wrapper TSYSRecordType): the detail aggregate that a
    /// transaction returned, and the optional addendum aggregate (level 2/3 data). WKy reads them
    /// through n() and F().
    /// </summary>
    internal class WFJ : System.ICloneable
    {
        private string detailAggregate = "";
        private string addendumAggregate = "";

        public WFJ()
        {
        }

        public WFJ(string detail)
        {
            n(detail);
        }

        public WFJ(string detail, string addendum)
        {
            n(detail);
            F(addendum);
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public string n()
        {
            return detailAggregate;
        }

        public void n(string value)
        {
            detailAggregate = value ?? "";
        }

        public string F()
        {
            return addendumAggregate;
        }

        public void F(string value)
        {
            addendumAggregate = value ?? "";
        }
    }
}
