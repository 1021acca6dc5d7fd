using System;

namespace calvirix
{
    /// <summary>
    /// The rest of WGy: the short names by which Fdmsomahadetailrecord calls the revision members
    /// that WGy.cs holds under readable names. Several of them hide the WGb member of the same
    /// name, which the component reaches through a WGb reference where it means that one.
    /// </summary>
    internal sealed partial class WGy
    {
        public String L() { return GetRevisionAuthCode(); }
        public new String J() { return GetRevisionAuthorizedAmount(); }
        public String i() { return GetRevisionAVSResult(); }
        public String B() { return GetRevisionBeverageAmount(); }
        public Int32 n() { return GetRevisionDirectMarketingType(); }
        public String T() { return GetRevisionFoodAmount(); }
        public new Int32 p() { return GetIndustryType(); }
        public String Y() { return GetRevisionSettleAmount(); }
        public new String u() { return GetRevisionTipAmount(); }
        public new String E() { return GetRevisionTransactionId(); }
        public Int32 A() { return GetRevisionType(); }
        public new String F() { return GetXml(); }

        public new Int32 p(String toSet) { return SetRevisionAuthCode(toSet); }
        public Int32 w(String toSet) { return SetRevisionAVSResult(toSet); }
        public Int32 i(String toSet) { return SetRevisionBeverageAmount(toSet); }
        public Int32 A(Int32 toSet) { return SetRevisionDirectMarketingType(toSet); }
        public new Int32 x(String toSet) { return SetRevisionFoodAmount(toSet); }
        public Int32 o(Int32 toSet) { return SetIndustryType(toSet); }
        public new Int32 n(String toSet) { return SetRevisionSettleAmount(toSet); }
        public Int32 F(String toSet) { return SetRevisionTipAmount(toSet); }
        public new Int32 k(String toSet) { return SetRevisionTransactionId(toSet); }
        public Int32 s(Int32 toSet) { return SetRevisionType(toSet); }
        public Int32 qp(String ociXml) { return SetupXml(ociXml); }
    }
}
