namespace calvirix
{
    /// <summary>
    /// Splits the DeveloperInfo setting (Wnm.o, WFW.dM) into the developer id (6 characters) and
    /// the version (4 characters), e.g. "002850B002" or "002850,B002".
    /// </summary>
    internal static class WKK
    {
        /// <summary>
        /// Fills ad with the id and ae with the version and returns true; returns false, leaving
        /// both untouched, when the value has no such two parts.
        /// </summary>
        public static bool F(string ac, BitPad ad, BitPad ae)
        {
            if (ac == null)
                return false;
            string value = ac.Trim();
            string id;
            string version;
            int separator = value.IndexOfAny(new char[] { ',', ';', ':', '|', ' ', '-' });
            if (separator >= 0)
            {
                id = value.Substring(0, separator).Trim();
                version = value.Substring(separator + 1).Trim();
            }
            else if (value.Length == 10)
            {
                id = value.Substring(0, 6);
                version = value.Substring(6);
            }
            else
                return false;
            if (id.Length == 0 || id.Length > 6 || version.Length == 0 || version.Length > 4)
                return false;
            ad.k(id);
            ae.k(version);
            return true;
        }
    }
}
