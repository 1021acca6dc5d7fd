using System;

namespace calvirix
{
    /// <summary>
    /// Root of every engine and record: the object to synchronize on, the product name and
    /// build, the charset the events decode bytes with, the error reported from an event
    /// handler, and the small string helpers (null-safe length, integer parse, comparisons)
    /// that the subclasses call unqualified.
    /// </summary>
    internal abstract class rP
    {
        /// <summary>
        /// Empty data: posted when there is nothing to post, passed when an event has no bytes.
        /// </summary>
        public static readonly byte[] W = new byte[0];

        /// <summary>
        /// The line terminator CR LF.
        /// </summary>
        public static readonly byte[] i = new byte[] { 13, 10 };

        /// <summary>
        /// UseFIPSCompliantAPI: set through any engine's Config (see ty.j(FunctionArguments)); shared by all.
        /// </summary>
        public static bool bfr = false;

        private object syncRoot;

        private string productName = "";

        private string build = "";

        private Exception eventError = null;

        public rP(object sync)
        {
            syncRoot = sync != null ? sync : new object();
        }

        /// <summary>
        /// True on Windows, where the system proxy settings and the native helpers can be used.
        /// </summary>
        public static bool E()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT;
        }

        /// <summary>
        /// SyncRoot.
        /// </summary>
        public object R()
        {
            return syncRoot;
        }

        public void I(object sync)
        {
            syncRoot = sync != null ? sync : new object();
        }

        /// <summary>
        /// Records an error thrown by an event handler; the last one wins, null clears it.
        /// </summary>
        public void Q(Exception error)
        {
            eventError = error;
        }

        /// <summary>
        /// The error an event handler threw, when it is the library's own.
        /// </summary>
        protected internal ru bfw
        {
            get { return eventError as ru; }
        }

        /// <summary>
        /// The charset that event data is decoded with: bytes are characters one to one.
        /// </summary>
        public string Z()
        {
            return "iso-8859-1";
        }

        /// <summary>
        /// Product name.
        /// </summary>
        public void V(string name)
        {
            productName = name != null ? name : "";
        }

        public string p()
        {
            return productName;
        }

        /// <summary>
        /// Build number.
        /// </summary>
        public void E(string value)
        {
            build = value != null ? value : "";
        }

        /// <summary>
        /// Length of s; 0 for null.
        /// </summary>
        public virtual int q(string s)
        {
            return s == null ? 0 : s.Length;
        }

        /// <summary>
        /// The integer at the start of s, after leading blanks and an optional sign; 0 when s
        /// is null or does not start with a digit. Digits past the int range are ignored.
        /// </summary>
        public int n(string s)
        {
            if (s == null)
                return 0;
            int pos = 0;
            while (pos < s.Length && (s[pos] == ' ' || s[pos] == '\t'))
                pos++;
            bool negative = false;
            if (pos < s.Length && (s[pos] == '-' || s[pos] == '+'))
            {
                negative = s[pos] == '-';
                pos++;
            }
            long value = 0;
            while (pos < s.Length && s[pos] >= '0' && s[pos] <= '9')
            {
                value = value * 10 + (s[pos] - '0');
                if (value > int.MaxValue)
                    break;
                pos++;
            }
            if (value > int.MaxValue)
                value = negative ? -(long)int.MinValue : int.MaxValue;
            return (int)(negative ? -value : value);
        }

        /// <summary>
        /// Ordinal comparison (null as ""): 0 when equal, negative or positive otherwise.
        /// </summary>
        public int B(string a, string b)
        {
            return Math.Sign(string.CompareOrdinal(a ?? "", b ?? ""));
        }

        /// <summary>
        /// Comparison ignoring case (null as ""): 0 when equal.
        /// </summary>
        public int F(string a, string b)
        {
            return Math.Sign(string.Compare(a ?? "", b ?? "", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Ordinal comparison of the first count characters (null as ""): 0 when equal.
        /// </summary>
        public int e(string a, string b, int count)
        {
            return Math.Sign(string.CompareOrdinal(a ?? "", 0, b ?? "", 0, count));
        }
    }
}
