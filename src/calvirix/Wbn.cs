using System;
using System.Globalization;
using System.Text;

namespace calvirix
{
    /// <summary>
    /// Field helper of the engines: checked setters for field values, fixed-width writers for packet
    /// fields, XML element writers, payload escaping, track data and LRC, and the code tables that
    /// turn a card's entry data source or CVV presence into a processor code.
    /// Padding modes: 0 = none (only cut to width), 1 = left-justified (pad on the right),
    /// 2 = right-justified (pad on the left). Character classes: 0 = any, 1 = letters and digits,
    /// 2 = digits.
    /// </summary>
    internal class Wbn
    {
        /// <summary>When set, the element writers leave out elements whose value is empty.</summary>
        private bool skipEmpty;

        public void h(bool skipEmptyElements)
        {
            skipEmpty = skipEmptyElements;
        }

        /// <summary>Resets the writer state (empty elements are written again).</summary>
        public void R(bool reset)
        {
            if (reset)
                skipEmpty = false;
        }

        // ---- checks ----

        /// <summary>Null-safe length.</summary>
        public int Z(string value)
        {
            return value == null ? 0 : value.Length;
        }

        /// <summary>The value as an int (0 when it is empty or not a number).</summary>
        public int lq(string value)
        {
            BitPad t = new BitPad();
            t.k(value);
            return t.C();
        }

        /// <summary>True when value is a dollar amount: digits with one decimal point.</summary>
        public bool Y(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            int points = 0;
            foreach (char c in value)
            {
                if (c == '.')
                    points++;
                else if (c < '0' || c > '9')
                    return false;
            }
            return points == 1;
        }

        /// <summary>True when value is a non-empty string of digits.</summary>
        public bool s(string value)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            foreach (char c in value)
            {
                if (c < '0' || c > '9')
                    return false;
            }
            return true;
        }

        public bool p(char c)
        {
            return (c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z');
        }

        public bool V(char c)
        {
            return c >= '0' && c <= '9';
        }

        private static bool Fits(string value, int kind)
        {
            foreach (char c in value)
            {
                if (kind == 2 && (c < '0' || c > '9'))
                    return false;
                // Kind 1 is the free-text class (names, reference and invoice numbers): printable characters.
                if (kind == 1 && (c < ' ' || c > '~'))
                    return false;
            }
            return true;
        }

        private static void Check(string value, int min, int max, int kind)
        {
            if (value.Length == 0)
                return;
            if (value.Length > max)
                throw new ru(593, "Value exceeds the maximum length of " + max + ": " + value);
            if (value.Length < min)
                throw new ru(593, "Value is shorter than the minimum length of " + min + ": " + value);
            if (!Fits(value, kind))
                throw new ru(593, (kind == 2 ? "Value must be numeric: " : "Value must be printable text: ") + value);
        }

        // ---- checked setters ----

        /// <summary>Stores value in target after checking that it is at most max characters long.</summary>
        public int m(BitPad target, string value, int max)
        {
            value = value ?? "";
            Check(value, 0, max, 0);
            return target.k(value);
        }

        /// <summary>Stores value after checking its length (at most max) and character class.</summary>
        public int F(BitPad target, string value, int max, int kind)
        {
            value = value ?? "";
            Check(value, 0, max, kind);
            return target.k(value);
        }

        /// <summary>Stores value after checking its length (empty, or min to max) and character class.</summary>
        public int n(BitPad target, string value, int min, int max, int kind)
        {
            value = value ?? "";
            Check(value, min, max, kind);
            return target.k(value);
        }

        /// <summary>Sets item index of list after checking the value as F does.</summary>
        public int L(StringList list, int index, string value, int max, int kind)
        {
            value = value ?? "";
            Check(value, 0, max, kind);
            return list.C(index, value);
        }

        /// <summary>Stores the decimal text of value after checking that 0 &lt;= value &lt;= max.</summary>
        public int V(BitPad target, int value, int max)
        {
            if (value < 0 || value > max)
                throw new ru(593, "Value out of range (0 to " + max + "): " + value);
            return target.k(value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>Stores the decimal text of value after checking that it is at most max characters long.</summary>
        public int i(BitPad target, long value, int max)
        {
            return m(target, value.ToString(CultureInfo.InvariantCulture), max);
        }

        /// <summary>Stores the decimal text of value padded to width.</summary>
        public int C(BitPad target, long value, int width, char pad, int mode)
        {
            return target.k(Pad(value.ToString(CultureInfo.InvariantCulture), width, pad, mode));
        }

        /// <summary>Appends the decimal text of value padded to width.</summary>
        public int C(FieldList target, long value, int width, char pad, int mode)
        {
            target.x(Pad(value.ToString(CultureInfo.InvariantCulture), width, pad, mode));
            return 0;
        }

        /// <summary>Appends the decimal text of value after checking that it is at most max characters long.</summary>
        public int i(FieldList target, long value, int max)
        {
            string text = value.ToString(CultureInfo.InvariantCulture);
            Check(text, 0, max, 0);
            return target.x(text);
        }

        /// <summary>Stores value padded to width.</summary>
        public int m(BitPad target, string value, int width, char pad, int mode)
        {
            return target.k(Pad(value, width, pad, mode));
        }

        /// <summary>Copies value into target without the characters listed in remove.</summary>
        public static int Z(BitPad target, string value, string remove)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value ?? "")
            {
                if ((remove ?? "").IndexOf(c) < 0)
                    sb.Append(c);
            }
            return target.k(sb.ToString());
        }

        // ---- fixed-width packet fields ----

        internal static string Pad(string value, int width, char pad, int mode)
        {
            value = value ?? "";
            if (value.Length > width)
                return value.Substring(0, width);
            if (mode == 1)
                return value.PadRight(width, pad);
            if (mode == 2)
                return value.PadLeft(width, pad);
            return value;
        }

        public void u(FieldList packet, string value)
        {
            packet.x(value ?? "");
        }

        /// <summary>Appends value as a number, '0'-filled on the left to width.</summary>
        public void u(FieldList packet, int value, int width)
        {
            packet.x(Pad(value.ToString(CultureInfo.InvariantCulture), width, '0', 2));
        }

        /// <summary>Appends value '0'-filled on the left to width.</summary>
        public void u(FieldList packet, string value, int width)
        {
            packet.x(Pad(value, width, '0', 2));
        }

        /// <summary>
        /// Appends a tagged field: the tag, the value's length in 3 digits, then the value (as
        /// "A0VI004CR.."). Nothing is written for an empty value.
        /// </summary>
        public void p(FieldList packet, string tag, string value)
        {
            if (string.IsNullOrEmpty(value))
                return;
            packet.x(tag);
            packet.x(Pad(value.Length.ToString(CultureInfo.InvariantCulture), 3, '0', 2));
            packet.x(value);
        }

        public void i(FieldList packet, byte value)
        {
            packet.E(value);
        }

        public void F(FieldList packet, char value)
        {
            packet.w(value);
        }

        /// <summary>Appends a numeric field: '0'-filled on the left to width.</summary>
        public void F(FieldList packet, string value, int width)
        {
            packet.x(Pad(value, width, '0', 2));
        }

        public void F(FieldList packet, string value, int width, char pad, int mode)
        {
            packet.x(Pad(value, width, pad, mode));
        }

        public void F(FieldList packet, int value, int width, char pad, int mode)
        {
            packet.x(Pad(value.ToString(CultureInfo.InvariantCulture), width, pad, mode));
        }

        /// <summary>Appends a text field: space-filled on the right to width.</summary>
        public void g(FieldList packet, string value, int width)
        {
            packet.x(Pad(value, width, ' ', 1));
        }

        /// <summary>Appends the buffer's text space-filled on the right to width.</summary>
        public void w(FieldList packet, BitPad value, int width)
        {
            packet.x(Pad(value.o(), width, ' ', 1));
        }

        public void m(FieldList packet, string value, int width, char pad, int mode)
        {
            packet.x(Pad(value, width, pad, mode));
        }

        /// <summary>Appends an amount: '0'-filled on the left to width.</summary>
        public void h(FieldList packet, BitPad amount, int width)
        {
            packet.x(Pad(amount.o(), width, '0', 2));
        }

        public void h(FieldList packet, string value, int width, char pad, int mode)
        {
            packet.x(Pad(value, width, pad, mode));
        }

        public void h(FieldList packet, BitPad value, int width, char pad, int mode)
        {
            packet.x(Pad(value.o(), width, pad, mode));
        }

        public void h(FieldList packet, BitPad value)
        {
            packet.x(value.o());
        }

        /// <summary>
        /// Appends the LRC: the XOR of every byte after the leading STX (all bytes when there is none).
        /// </summary>
        public int J(FieldList packet)
        {
            int lrc = 0;
            int start = packet.i() > 0 && packet.Qx(0) == 2 ? 1 : 0;
            for (int k = start; k < packet.i(); k++)
                lrc ^= packet.Qx(k);
            packet.E((byte)lrc);
            return 0;
        }

        // ---- card and track data ----

        /// <summary>The card type from the card number: 1 Visa, 2 MasterCard, 3 Amex, 4 Discover, 5 Diners, 6 JCB, 9 UnionPay, 0 unknown.</summary>
        public int w(Wby card)
        {
            string number = card.C() ?? "";
            if (number.Length == 0)
            {
                BitPad track = new BitPad();
                J(card.p(), track);
                int sep = track.qp('=');
                if (sep < 0)
                {
                    s(card.p(), track);
                    number = track.J() > 1 && track.qp('^') > 1 ? track.o().Substring(1, track.qp('^') - 1) : "";
                }
                else
                {
                    number = track.o().Substring(0, sep);
                }
            }
            return CardType(number);
        }

        internal static int CardType(string number)
        {
            if (number.StartsWith("4", StringComparison.Ordinal))
                return 1;
            if (number.Length >= 2)
            {
                int two = int.Parse(number.Substring(0, 2), CultureInfo.InvariantCulture);
                if (two >= 51 && two <= 55)
                    return 2;
                if (number.Length >= 4)
                {
                    int four = int.Parse(number.Substring(0, 4), CultureInfo.InvariantCulture);
                    if (four >= 2221 && four <= 2720)
                        return 2;
                    if (four == 6011 || two == 65 || (four >= 6440 && four <= 6499))
                        return 4;
                    if (four >= 3528 && four <= 3589)
                        return 6;
                }
                if (two == 34 || two == 37)
                    return 3;
                if (two == 36 || two == 38 || (two == 30))
                    return 5;
                if (two == 62)
                    return 9;
            }
            return 0;
        }

        /// <summary>Track 1 data without its sentinels ('%' before, '?' and the LRC after).</summary>
        public void s(string data, BitPad track)
        {
            track.k(StripTrack(data, '%'));
        }

        /// <summary>Track 2 data without its sentinels (';' before, '?' and the LRC after).</summary>
        public void J(string data, BitPad track)
        {
            track.k(StripTrack(data, ';'));
        }

        /// <summary>The account number of track 1 data (between the format code and the first '^'), into number.</summary>
        public void g(BitPad number, string data)
        {
            s(data, number);
            int sep = number.qp('^');
            number.k(sep > 1 ? number.o().Substring(1, sep - 1) : "");
        }

        /// <summary>The account number of track 2 data (before the '='), into number.</summary>
        public void w(BitPad number, string data)
        {
            J(data, number);
            int sep = number.qp('=');
            if (sep >= 0)
                number.k(number.o().Substring(0, sep));
        }

        private static string StripTrack(string data, char start)
        {
            string s = (data ?? "").Trim();
            if (s.Length > 0 && s[0] == start)
                s = s.Substring(1);
            int end = s.IndexOf('?');
            return end >= 0 ? s.Substring(0, end) : s;
        }

        // ---- XML elements ----

        /// <summary>Appends &lt;tag&gt;value&lt;/tag&gt; and a line feed, the value XML-escaped.</summary>
        public void J(BitPad output, string tag, string value)
        {
            value = value ?? "";
            if (skipEmpty && value.Length == 0)
                return;
            output.p("<");
            output.p(tag);
            output.p(">");
            output.p(Escape(value));
            output.p("</");
            output.p(tag);
            output.p(">\n");
        }

        /// <summary>Like J; with always set the element is written even when empty elements are skipped.</summary>
        public void u(BitPad output, string tag, string value, bool always)
        {
            bool skip = skipEmpty;
            if (always)
                skipEmpty = false;
            J(output, tag, value);
            skipEmpty = skip;
        }

        public void a(BitPad output, string tag, BitPad value)
        {
            J(output, tag, value.o());
        }

        public void Q(BitPad output, string tag, int value)
        {
            J(output, tag, value.ToString(CultureInfo.InvariantCulture));
        }

        private static string Escape(string value)
        {
            return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }

        // ---- payload escaping ----

        /// <summary>
        /// Escapes a payload in place for an XML text node: the five XML characters become entities
        /// and every byte outside 0x20..0x7E becomes a decimal character reference (&amp;#28; for FS).
        /// </summary>
        public int d(FieldList payload)
        {
            StringBuilder sb = new StringBuilder();
            for (int k = 0; k < payload.i(); k++)
            {
                int c = payload.Qx(k);
                switch (c)
                {
                    case '&': sb.Append("&amp;"); break;
                    case '<': sb.Append("&lt;"); break;
                    case '>': sb.Append("&gt;"); break;
                    case '"': sb.Append("&quot;"); break;
                    case '\'': sb.Append("&apos;"); break;
                    default:
                        if (c < 0x20 || c > 0x7E)
                            sb.Append("&#").Append(c.ToString(CultureInfo.InvariantCulture)).Append(';');
                        else
                            sb.Append((char)c);
                        break;
                }
            }
            payload.V(sb.ToString());
            return 0;
        }

        /// <summary>Reverses d: entities and decimal or hex character references become their bytes.</summary>
        public int k(FieldList payload)
        {
            string text = payload.u();
            StringBuilder sb = new StringBuilder();
            int pos = 0;
            while (pos < text.Length)
            {
                char c = text[pos];
                int semi = c == '&' ? text.IndexOf(';', pos) : -1;
                if (semi < 0)
                {
                    sb.Append(c);
                    pos++;
                    continue;
                }
                string name = text.Substring(pos + 1, semi - pos - 1);
                string repl = null;
                switch (name)
                {
                    case "amp": repl = "&"; break;
                    case "lt": repl = "<"; break;
                    case "gt": repl = ">"; break;
                    case "quot": repl = "\""; break;
                    case "apos": repl = "'"; break;
                    default:
                        int code;
                        if (name.StartsWith("#x", StringComparison.OrdinalIgnoreCase) && int.TryParse(name.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
                            repl = ((char)code).ToString();
                        else if (name.StartsWith("#", StringComparison.Ordinal) && int.TryParse(name.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture, out code))
                            repl = ((char)code).ToString();
                        break;
                }
                if (repl == null)
                {
                    sb.Append(c);
                    pos++;
                }
                else
                {
                    sb.Append(repl);
                    pos = semi + 1;
                }
            }
            payload.V(sb.ToString());
            return 0;
        }

        // ---- code tables (entry data source 0..9, CVV presence 0..3) ----
        // Entry data source: 0 track 1, 1 track 2, 2 manual (track 1 capable), 3 manual (track 2
        // capable), 4 manual (no reader), 5 contactless track 1, 6 contactless track 2, 7 manual
        // (contactless capable), 8 IVR, 9 kiosk.
        // CVV presence: 0 not provided, 1 provided, 2 illegible, 3 not on the card.

        private static bool Swiped(int entryDataSource)
        {
            return entryDataSource == 0 || entryDataSource == 1;
        }

        private static bool Contactless(int entryDataSource)
        {
            return entryDataSource == 5 || entryDataSource == 6;
        }

        /// <summary>Two-digit POS entry mode (Rapid Connect): 90 swiped, 91 contactless, 01 keyed.</summary>
        public static string lO(int entryDataSource)
        {
            return Swiped(entryDataSource) ? "90" : Contactless(entryDataSource) ? "91" : "01";
        }

        /// <summary>Two-digit entry mode (Paymentech), with the same codes as lO.</summary>
        public static string lN(int entryDataSource)
        {
            return lO(entryDataSource);
        }

        /// <summary>One-character account data source (TSYS); X, T and @ as the engines write them.</summary>
        public static string ld(int entryDataSource)
        {
            switch (entryDataSource)
            {
                case 0: return "H";
                case 1: return "D";
                case 2: return "X";
                case 3: return "T";
                case 5: return "R";
                case 6: return "Q";
                default: return "@";
            }
        }

        /// <summary>Entry mode text (Global).</summary>
        public static string lR(int entryDataSource)
        {
            return Swiped(entryDataSource) || Contactless(entryDataSource) ? "MagneticStripe" : "Manual";
        }

        /// <summary>CVV presence text (Global).</summary>
        public static string lt(int cvvPresence)
        {
            switch (cvvPresence)
            {
                case 1: return "Submitted";
                case 2: return "Illegible";
                case 3: return "NotPresent";
                default: return "NotSubmitted";
            }
        }

        /// <summary>One-digit CVV presence indicator: 0, 1, 2, or 9 for not on the card.</summary>
        public static string lf(int cvvPresence)
        {
            return cvvPresence == 3 ? "9" : cvvPresence >= 0 && cvvPresence <= 2 ? cvvPresence.ToString(CultureInfo.InvariantCulture) : "0";
        }

        /// <summary>One-digit CVV presence indicator for the FDMS A049 field (as lf).</summary>
        public static string lh(int cvvPresence)
        {
            return lf(cvvPresence);
        }
    }
}
