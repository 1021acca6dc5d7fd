namespace calvirix
{
    /// <summary>
    /// Time helper: B turns .NET ticks into milliseconds since 1 January 1970 (UTC ticks assumed),
    /// the time stamp Wnu takes the digits of a retrieval number from.
    /// </summary>
    internal static class WbP
    {
        private const long EpochTicks = 621355968000000000L;

        public static long B(long ac)
        {
            return (ac - EpochTicks) / 10000L;
        }
    }
}
