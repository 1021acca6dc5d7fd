using System;

namespace calvirix
{
    /// <summary>
    /// The rest of WGn: the short names by which Fdmsomahaecommerce calls the members that WGn.cs
    /// holds under readable names.
    /// </summary>
    sealed internal partial class WGn
    {
        /// <summary>DirectMarketingType.</summary>
        public new Int32 h() { return GetDirectMarketingType(); }
        public Int32 d(Int32 toSet) { return SetDirectMarketingType(toSet); }

        public new Int32 E() { return AuthOnly(); }
        public new Int32 k() { return AuthSale(); }
        public Int32 Q() { return OnlineRefund(); }
        public Int32 V(String savedXml) { return OnlineVoid(savedXml); }
    }
}
