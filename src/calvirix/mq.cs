using System;
using System.Globalization;

namespace calvirix
{
    /// <summary>
    /// A reading of the clock, taken when the object is made.
    /// </summary>
    internal class mq
    {
        private readonly DateTime local;
        private readonly DateTime utc;

        public mq()
        {
            utc = DateTime.UtcNow;
            local = utc.ToLocalTime();
        }

        public static mq F()
        {
            return new mq();
        }

        /// <summary>Local time in format (yyyyMMddHHmmss when format is empty).</summary>
        public string h(string format)
        {
            return local.ToString(string.IsNullOrEmpty(format) ? "yyyyMMddHHmmss" : format, CultureInfo.InvariantCulture);
        }

        /// <summary>UTC time in format (yyyyMMddHHmmss when format is empty).</summary>
        public string i(string format)
        {
            return utc.ToString(string.IsNullOrEmpty(format) ? "yyyyMMddHHmmss" : format, CultureInfo.InvariantCulture);
        }

        public int Y() { return local.Year; }

        public int J() { return local.Month; }

        public int h() { return local.Day; }

        public int L() { return local.DayOfYear; }

        public int n() { return local.Hour; }

        public int T() { return local.Minute; }

        public int g() { return local.Second; }
    }
}
