/*
 * Formatting, escaping, validation and parsing helpers for card-handling code, plus clock and file
 * utilities. SPv pads and truncates fixed-width fields into GF buffers and writes XML elements
 * into vj text. It also escapes and unescapes bytes as '|' codes, appends an XOR checksum, checks
 * property values against length and character rules, and pulls card numbers out of magnetic track
 * text. SPW holds one card's number, expiry, name and track data, and checks them against the
 * SPO.h prefix table, the Luhn digit and the current date. SPv.Y links the two classes by running
 * SPW's track parser to get a card type. SPj and SPU are smaller writers, SPE and SPn turn clock
 * ticks into Unix milliseconds and open encoded streams, and SPk wraps a file path, sending very
 * long paths to SPh.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
namespace landeRia {
    /// <summary>
    /// Bad input is reported by throwing vC with a numeric code. The two flags set through P(bool)
    /// and s(bool) change how Q and the name/value element overloads write their output.
    /// </summary>
    internal sealed class SPv {
        private bool appendNewLine;
        private bool includeEmpty;
        private bool escapeValues;
        public SPv() {
            appendNewLine = false;
            includeEmpty = false;
        }
        /// <summary>
        /// Controls whether Q ends each element with '\n'. Like most members here, it returns 0.
        /// </summary>
        public int P(bool value) {
            this.appendNewLine = value;
            return 0;
        }
        /// <summary>
        /// Sets the writeEmpty default used by s, q and x. When it is true, an empty value still
        /// produces an empty element instead of nothing.
        /// </summary>
        public int s(bool value) {
            this.includeEmpty = value;
            return 0;
        }
        /// <summary>
        /// These width-only overloads pad with '0' on the left (alignment 2), so numbers come out
        /// right-aligned. For example, 7 at width 3 gives "007".
        /// </summary>
        public int A(GF buffer, int value, int width) {
            return this.A(buffer, value, width, '0', 2);
        }
        public int W(GF buffer, string value, int width) {
            return this.d(buffer, value, width, '0', 2);
        }
        public int d(GF buffer, vj value, int width) {
            return this.U(buffer, value, width, '0', 2);
        }
        /// <summary>
        /// The long is turned into text by vj.TL and then padded like the int overloads.
        /// </summary>
        public int Y(GF buffer, long value, int width) {
            vj text = new vj();
            text.TL(value);
            return this.U(buffer, text, width, '0', 2);
        }
        /// <summary>
        /// TB, TX, Tv and Tr append with no padding and no width limit.
        /// </summary>
        public int TB(GF buffer, string value) {
            return buffer.P(value);
        }
        public int TX(GF buffer, char value) {
            return buffer.Y(value);
        }
        public int Tv(GF buffer, vj value) {
            return this.TB(buffer, value.K());
        }
        public int Tr(GF buffer, byte value) {
            return buffer.b(value);
        }
        public int A(GF buffer, int value, int width, char padChar, int alignment) {
            return this.W(buffer, (long)value, width, padChar, alignment);
        }
        public int W(GF buffer, long value, int width, char padChar, int alignment) {
            vj text = new vj();
            text.TL(value);
            return this.d(buffer, text.K(), width, padChar, alignment);
        }
        /// <summary>
        /// This is the padding routine that every fixed-width overload ends in. It never fails on a
        /// short width: width 0 writes nothing.
        /// </summary>
        public int d(GF buffer, string value, int width, char padChar, int alignment) {
            int i = 0;
            int length = this.F(value);
            // Alignment 2 writes the padding first. For example, "42" at width 5 with '0' gives
            // "00042".
            if (alignment == 2) {
                for (i = length; i < width; ++i) {
                    buffer.Y(padChar);
                }
            }
            // At most width characters are copied, so longer values lose their right end. For
            // example, "123456" at width 3 gives "123".
            for (i = 0; i < width && i < length; ++i) {
                buffer.Y(value[i]);
            }
            // Alignment 1 writes the padding after the text. Any alignment other than 1 or 2 adds
            // no padding and only truncates.
            if (alignment == 1) {
                for (i = length; i < width; ++i) {
                    buffer.Y(padChar);
                }
            }
            return 0;
        }
        public int U(GF buffer, vj value, int width, char padChar, int alignment) {
            return this.d(buffer, value.K(), width, padChar, alignment);
        }
        /// <summary>
        /// Text fields are padded with spaces on the right. For example, "AB" at width 4 gives "AB
        /// ".
        /// </summary>
        public int P(GF buffer, string value, int width) {
            return this.d(buffer, value, width, ' ', 1);
        }
        public int R(GF buffer, vj value, int width) {
            return this.P(buffer, value.K(), width);
        }
        public int V(GF buffer, GF value, int width) {
            return this.P(buffer, value.BI(), width);
        }
        /// <summary>
        /// s, q and x pass the includeEmpty flag as writeEmpty. The int in x is turned into text
        /// through vj.TJ.
        /// </summary>
        public int s(vj output, string name, vj value) {
            return this.P(output, name, value.K(), includeEmpty);
        }
        public int q(vj output, string name, string value) {
            return this.P(output, name, value, includeEmpty);
        }
        public int x(vj output, string name, int value) {
            vj text = new vj();
            text.TJ(value);
            return this.P(output, name, text.K(), includeEmpty);
        }
        public int P(vj output, string name, string value, bool writeEmpty) {
            return this.Y(output, name, value, writeEmpty, "");
        }
        public int Y(vj output, string name, string value, bool writeEmpty, string attributes) {
            return this.L(output, name, value, writeEmpty, "", "");
        }
        public int L(vj output, string name, string value, bool writeEmpty, string attributes, string prefix) {
            return this.Q(output, name, value, writeEmpty, attributes, prefix, true);
        }
        /// <summary>
        /// Builds &lt;prefix:name attributes&gt;value&lt;/prefix:name&gt; in output. Escaping
        /// through GT is used only when both the escapeValues field and the escape argument are
        /// true.
        /// </summary>
        public int Q(vj output, string name, string value, bool writeEmpty, string attributes, string prefix, bool escape) {
            vj prefixText = new vj();
            prefixText.TI(prefix);
            // A non-empty prefix gets ':' appended unless vj.Tp(":") already holds for it, so both
            // "ns" and "ns:" give "ns:name".
            if (prefixText.g() > 0 && !prefixText.Tp(":")) {
                prefixText.A(":");
            }
            // This check runs before anything is appended. An empty value with writeEmpty false
            // therefore leaves output unchanged.
            if (!writeEmpty && this.F(value) == 0) {
                return 0;
            }
            output.TX('<');
            if (prefixText.g() > 0) {
                output.A(prefixText.K());
            }
            output.A(name);
            if (this.F(attributes) > 0) {
                output.A(" ");
                output.A(attributes);
            }
            vj content = new vj();
            if (escapeValues && escape) {
                content.GT(value);
            }
            else {
                content.A(value);
            }
            output.TX('>');
            output.A(content.K());
            output.A("</");
            if (prefixText.g() > 0) {
                output.A(prefixText.K());
            }
            output.A(name);
            output.TX('>');
            if (appendNewLine) {
                output.TX('\n');
            }
            return 0;
        }
        /// <summary>
        /// Writes tag, then the value's length as three zero-padded digits, then the value. For
        /// example, tag "AB" with "hello" gives "AB005hello". An empty value writes nothing at all.
        /// </summary>
        public int F(GF buffer, string tag, string value) {
            if (this.F(value) == 0) {
                return 0;
            }
            buffer.P(tag);
            // The length goes through the '0'-padded int overload. A length over 999 would be cut
            // to its first three digits by d's truncation.
            this.A(buffer, this.F(value), 3);
            buffer.P(value);
            return 0;
        }
        /// <summary>
        /// Escapes data in place. Each byte outside 32..126, each of | &lt; &gt; &amp; " ', and '@'
        /// becomes '|' followed by vk.Iu's text for the byte in upper case. All other bytes are
        /// copied unchanged.
        /// </summary>
        public int C(GF data) {
            GF encoded = new GF();
            for (int i = 0; i < data.Bv(); ++i) {
                var value = (byte)data.PP(i);
                if (!(value >= 32 && value <= 126 && value != 124 && value != 60 && value != 62 && value != 38 && value != 34 && value != 39) || value == 64) {
                    encoded.Y('|');
                    // A byte below 16 gets a leading '0', so its code has two characters after
                    // '|'.
                    if (value < 16) {
                        encoded.Y('0');
                    }
                    encoded.P(vk.Iu(value).ToUpper(CultureInfo.InvariantCulture));
                }
                else {
                    encoded.b(value);
                }
            }
            return data.j(encoded);
        }
        /// <summary>
        /// Reverses C. Every '|' consumes the next two characters, which e turns back into one
        /// byte. All other characters are copied through.
        /// </summary>
        public int w(GF data) {
            GF decoded = new GF();
            for (int i = 0; i < data.Bv(); ++i) {
                if (data.PP(i) == '|') {
                    string hex = string.Concat(data.PP(++i).ToString(), data.PP(++i).ToString());
                    decoded.b((byte)this.e(hex));
                }
                else {
                    decoded.Y(data.PP(i));
                }
            }
            return data.j(decoded);
        }
        /// <summary>
        /// Appends one byte: the XOR of every byte from index 1 on. The first byte is left out of
        /// the sum. For data of length 1 or 0, the appended byte is 0.
        /// </summary>
        public int m(GF data) {
            byte checksum = 0;
            int i = 1;
            while (i < data.Bv()) {
                checksum = (byte)(checksum ^ data.PP(i));
                ++i;
            }
            return data.b(checksum);
        }
        /// <summary>
        /// Takes the card number out of track 1 text into cardNumber. Empty text returns 0 and
        /// leaves cardNumber alone.
        /// </summary>
        public int Tf(vj cardNumber, string track1) {
            int separator = 0;
            vj track = new vj();
            if (this.F(track1) == 0) {
                return 0;
            }
            track.TI(track1);
            // The text must begin with 'B'. That character is dropped by GJ(1) before the search
            // for '^', which marks where the number ends.
            if (!(track.TA(0) == 'B')) throw new vC(502, "Invalid Track1 Data. Cannot parse card number.");
            track.GJ(1);
            separator = track.TD('^');
            if (separator == -1) {
                throw new vC(502, "Invalid Track1 Data. Cannot parse card number.");
            }
            track.TZ(separator);
            return cardNumber.TI(track.K());
        }
        /// <summary>
        /// Track 2 variant of Tf. The number ends at '=' or, if there is no '=', at the first 'D'.
        /// Unlike Tf, there is no check of the leading character.
        /// </summary>
        public int Ty(vj cardNumber, string track2) {
            vj track = new vj();
            if (this.F(track2) == 0) {
                return 0;
            }
            track.TI(track2);
            int separator;
            if ((separator = track.TD('=')) == -1 && (separator = track.TD('D')) == -1) {
                throw new vC(502, "Invalid Track2 Data. Cannot parse card number.");
            }
            track.TZ(separator);
            return cardNumber.TI(track.K());
        }
        /// <summary>
        /// Cleans raw track 1 text into result. Text is rejected as track 2 if it starts with ';'
        /// or contains '='. A leading '%' is skipped, and the text is cut at the first '?' if there
        /// is one. Empty input gives an empty result.
        /// </summary>
        public int Tp(string trackData, vj result) {
            if (this.F(trackData) == 0) {
                return result.TI("");
            }
            vj track = new vj();
            track.TI(trackData);
            track.j();
            // The 78-character limit is checked after track.j() and before the sentinels are
            // stripped.
            if (track.g() > 78) throw new vC(501, "Track 1 data cannot exceed 78 characters in length.");
            int start = 0;
            if (track.TA(start) == ';') throw new vC(502, "This appears to be Track2 data.");
            if (!(track.TD('=') == -1)) throw new vC(502, "This appears to be Track2 data.");
            if (track.TA(start) == '%') {
                start++;
            }
            int end = track.TD('?');
            track.K(start, (end == -1) ? track.g() : end);
            return result.TI(track.K());
        }
        /// <summary>
        /// Track 2 counterpart of Tp, with a 40-character limit. Text is rejected if it starts with
        /// '%' or contains '^', and a leading ';' is skipped.
        /// </summary>
        public int TH(string trackData, vj result) {
            if (this.F(trackData) == 0) {
                return result.TI("");
            }
            vj track = new vj();
            track.TI(trackData);
            track.j();
            if (track.g() > 40) {
                throw new vC(501, "Track 2 data cannot exceed 40 characters in length.");
            }
            int start = 0;
            if (track.TA(start) == '%') throw new vC(502, "This appears to be Track1 data.");
            if (!(track.TD('^') == -1)) throw new vC(502, "This appears to be Track1 data.");
            if (track.TA(start) == ';') {
                start++;
            }
            int end;
            if ((end = track.TD('?')) == -1) {
                end = track.TD('\u000f');
            }
            track.K(start, (end == -1) ? track.g() : end);
            return result.TI(track.K());
        }
        /// <summary>
        /// Returns the card type code for a card. When card.O() is false and card.F() has text, the
        /// type comes from SPW's track parser. Otherwise it comes from the prefix table using
        /// card.N().
        /// </summary>
        protected internal int Y(SPy card) {
            int result = 0;
            try {
                if (!card.O() && this.F(card.F()) > 0) {
                    SPW parser = new SPW();
                    parser.a(card.F());
                    parser.ee();
                    result = parser.h();
                }
                else {
                    result = SPW.i(card.N());
                }
            }
            catch (vC) {
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// Validates value and stores it in slot index of properties. The index is checked only
        /// against the upper bound properties.P().
        /// </summary>
        public int P(vt properties, int index, string value, int maxLength, int format) {
            if (!(index < properties.P())) throw new vC(432, "Invalid Index (SetProp).");
            int length;
            // An empty value stores "" and skips the length and format checks.
            if ((length = this.F(value)) == 0) {
                return properties.y(index, "");
            }
            if (length > maxLength) {
                vj message = new vj();
                message.TI("Maximum length for this property is ");
                message.TJ(maxLength);
                throw new vC(501, message.K());
            }
            // Format codes: 1 means letters or digits, 2 means digits only, 3 means letters only,
            // 4 means a dollar amount with a point. Any other code stores the value with only the
            // length check.
            switch (format) {
                case 1:
                    if (!this.d(value)) throw new vC(502, "This property must be alphanumeric.");
                    break;
                case 2:
                    if (!this.b(value)) throw new vC(502, "This property must be numeric. (Dollar amounts must be formatted without a period).");
                    break;
                case 3:
                    if (!this.V(value)) throw new vC(502, "This property must contain only alpha-characters.");
                    break;
                case 4:
                    if (!this.j(value)) throw new vC(502, "This property must be formatted as a numeric dollar amount, including the decimal point.");
                    break;
            }
            return properties.y(index, value);
        }
        public int z(vj target, string value, int maxLength) {
            return this.s(target, value, maxLength, 0);
        }
        public int s(vj target, string value, int maxLength, int format) {
            return this.o(target, value, 0, maxLength, format);
        }
        /// <summary>
        /// Same rules as P, but the result goes into a vj. An empty value clears target and returns
        /// before the minimum-length check, so minLength never rejects empty input.
        /// </summary>
        public int o(vj target, string value, int minLength, int maxLength, int format) {
            int length;
            if ((length = this.F(value)) == 0) {
                target.A();
                return 0;
            }
            if (length > maxLength) {
                vj message = new vj();
                message.TI("Maximum length for this property is ");
                message.TJ(maxLength);
                throw new vC(501, message.K());
            }
            if (length < minLength) {
                vj message = new vj();
                message.TI("Minmum length for this property is ");
                message.TJ(minLength);
                throw new vC(501, message.K());
            }
            switch (format) {
                case 1:
                    if (!this.d(value)) throw new vC(502, "This property must be alphanumeric.");
                    break;
                case 2:
                    if (!this.b(value)) throw new vC(502, "This property must be numeric. (Dollar amounts must be formatted without a period).");
                    break;
                case 3:
                    if (!this.V(value)) throw new vC(502, "This property must contain only alpha-characters.");
                    break;
                case 4:
                    if (!this.j(value)) throw new vC(502, "This property must be formatted as a numeric dollar amount, including the decimal point.");
                    break;
            }
            return target.TI(value);
        }
        /// <summary>
        /// Accepts only 0 &lt;= value &lt; count. The target is cleared and then receives value as
        /// text.
        /// </summary>
        public int AT(vj target, int value, int count) {
            if (value < 0 || !(value < count)) throw new vC(502, "Invalid value for this property.");
            target.A();
            target.TJ(value);
            return 0;
        }
        /// <summary>
        /// Returns true when every character is a digit 0-9. An empty string passes.
        /// </summary>
        public bool b(string value) {
            for (int length = this.F(value), i = 0; i < length; ++i) {
                if (!this.t(value[i])) {
                    return false;
                }
            }
            return true;
        }
        public bool t(char ch) {
            return ch >= '0' && ch <= '9';
        }
        public bool N(char ch) {
            return (ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z');
        }
        public bool d(string value) {
            for (int length = this.F(value), i = 0; i < length; ++i) {
                if (!this.q(value[i])) {
                    return false;
                }
            }
            return true;
        }
        public bool V(string value) {
            for (int length = this.F(value), i = 0; i < length; ++i) {
                if (!this.N(value[i])) {
                    return false;
                }
            }
            return true;
        }
        public bool q(char ch) {
            return (ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z') || (ch >= '0' && ch <= '9');
        }
        /// <summary>
        /// Accepts digits with exactly one '.' followed by exactly two digits, or an empty string.
        /// For example, "12.50" passes (point at 2 = 5-3). "1250" fails (no point), "12.5" fails,
        /// and ".99" passes.
        /// </summary>
        public bool j(string value) {
            int length;
            if ((length = this.F(value)) == 0) {
                return true;
            }
            int pointIndex = -1;
            int i = 0;
            while (i < length) {
                char ch = value[i];
                if (ch == '.') {
                    if (pointIndex != -1) {
                        return false;
                    }
                    pointIndex = i;
                }
                else if (ch < '0' || ch > '9') {
                    return false;
                }
                ++i;
            }
            return pointIndex == length - 3;
        }
        /// <summary>
        /// Clears target and then appends each token Gx yields for input split by delimiters. No
        /// separator is inserted between tokens.
        /// </summary>
        public static int AA(vj target, string input, string delimiters) {
            target.A();
            var tokenizer = new Gx();
            tokenizer.R(input, delimiters);
            while (tokenizer.w()) {
                target.A(tokenizer.m());
            }
            return 0;
        }
        /// <summary>
        /// Unlike SPj.d, this reads Length directly, so a null string throws NullReferenceException
        /// in every validator that calls it.
        /// </summary>
        protected internal int F(string value) {
            return value.Length;
        }
        protected internal int R(string value) {
            if (value == null || value.Length == 0) {
                return 0;
            }
            // Parses an optional sign followed by leading digits and ignores the rest. For
            // example, "-12ab" gives -12. Any parse failure gives 0.
            int start = 0;
            int end = 0;
            if ('-' == value[0]) {
                start++;
            }
            else if ('+' == value[0]) {
                start++;
            }
            end = start;
            while (end < value.Length) {
                if (value[end] < '0' || value[end] > '9') {
                    break;
                }
                ++end;
            }
            // A sign with no digits, such as "-", or a digit run beyond the int range makes
            // int.Parse throw, and the result is 0.
            try {
                return int.Parse(vk.N(value, 0, end));
            }
            catch (Exception) {
                return 0;
            }
        }
        /// <summary>
        /// Converts only the first two characters of value through vk.Id. It is used by w for the
        /// pair that follows each '|'.
        /// </summary>
        protected internal long e(string value) {
            return vk.Id(vk.N(value, 0, 2));
        }
        /// <summary>
        /// PL through PI map small integer codes to fixed strings. Each unlisted input falls
        /// through to its last branch: "00" for PL, "UNKNOWN" for Ps, "" for the others.
        /// </summary>
        public static string PL(int value) {
            return (value == 0 || value == 1 || value == 9) ? "90" : ((value == 5 || value == 6) ? "91" : ((value == 2 || value == 3 || value == 4 || value == 7 || value == 8) ? "01" : "00"));
        }
        public static string PP(int value) {
            return (value == 0) ? "0" : ((value == 1) ? "1" : ((value == 2) ? "2" : ((value == 3) ? "9" : "")));
        }
        public static string Ps(int value) {
            return (value == 0 || value == 1) ? "MAGNETICSTRIPE" : ((value == 2 || value == 3 || value == 4) ? "MANUAL" : ((value == 5 || value == 6) ? "Contactless" : ((value == 8) ? "IVR" : ((value == 9) ? "KIOSK" : "UNKNOWN"))));
        }
        public static string PC(int value) {
            return (value == 0) ? "" : ((value == 1) ? "SUBMITTED" : ((value == 2) ? "ILLEGIBLE" : ((value == 3) ? "NOTPRESENT" : "")));
        }
        /// <summary>
        /// Codes 5 and 8 and above are unlisted here and give a single space.
        /// </summary>
        public static string Pw(int value) {
            return (value == 0) ? "H" : ((value == 1) ? "D" : ((value == 2) ? "X" : ((value == 3) ? "T" : ((value == 4) ? "@" : ((value == 7) ? "P" : ((value == 6) ? "S" : " "))))));
        }
        /// <summary>
        /// PG returns the same mapping as PP.
        /// </summary>
        public static string PG(int value) {
            return (value == 0) ? "0" : ((value == 1) ? "1" : ((value == 2) ? "2" : ((value == 3) ? "9" : "")));
        }
        public static string PI(int value) {
            return (value == 2 || value == 3 || value == 4) ? "02" : ((value == 1) ? "03" : ((value == 0) ? "04" : ((value == 5) ? "31" : ((value == 6) ? "32" : ((value == 7) ? "35" : "")))));
        }
    }
    /// <summary>
    /// State for one card. Setters reset the derived fields, eq validates the whole card, and ee
    /// fills the number, name and expiry from trackData. The expiry setters b and g enforce ranges,
    /// so every path that sets expiry can throw 505.
    /// </summary>
    internal sealed class SPW {
        private string cardNumber = "";
        private int expMonth = 1;
        private int expYear = 0;
        private string trackData = "";
        private int cardType = 0;
        private string cardTypeDescription = "";
        private bool isLuhnValid = false;
        private bool isDateValid = false;
        private int trackType = 0;
        private string cardholderName = "";
        /// <summary>
        /// Returns the index of the SPO.h entry whose prefix and length list both match number, or
        /// -1. Numbers shorter than 12 characters never match. Only the first 12 entries are
        /// scanned.
        /// </summary>
        private static int FindCardTypeIndex(string number) {
            int length = number.Length;
            if (length < 12) {
                return -1;
            }
            int found = -1;
            for (int i = 0; i < 12; i++) {
                string[] prefixes = SPO.h[i].dnx;
                foreach (string prefix in prefixes) {
                    // Each prefix list ends at the first null, and each length list ends at -1 or
                    // after 10 entries.
                    if (prefix == null) {
                        break;
                    }
                    if (!number.StartsWith(prefix, StringComparison.Ordinal)) continue;
                    int[] lengths = SPO.h[i].dny;
                    for (int k = 0; k < 10; k++) {
                        int cardLength = lengths[k];
                        if (cardLength == -1) {
                            break;
                        }
                        if (cardLength != length) continue;
                        if (found == -1) {
                            found = i;
                        }
                        else if (!(SPO.h[i].T < SPO.h[found].T)) {
                            found = i;
                        }
                    }
                }
            }
            return found;
        }
        public int q() {
            this.cardNumber = SPW.j(this.cardNumber);
            return 0;
        }
        /// <summary>
        /// Drops spaces and dashes and keeps the digits. For example, "4111-11 22" gives
        /// "41111122". Any other character throws 703.
        /// </summary>
        public static string j(string number) {
            string digits = "";
            for (int i = 0; i < number.Length; i++) {
                char ch = number[i];
                if (ch != ' ' && ch != '-') {
                    if (ch < '0' || ch > '9') {
                        throw new vC(703, "Invalid CardNumber format.");
                    }
                    digits += ch;
                }
            }
            return digits;
        }
        /// <summary>
        /// Returns the J code of the matching entry, or 0 when none matches. d does the same and
        /// also writes the entry's w text or "Unknown Card Type." into description.
        /// </summary>
        public static int i(string number) {
            int index = SPW.FindCardTypeIndex(number);
            return (index == -1) ? 0 : SPO.h[index].J;
        }
        public static int d(string number, vj description) {
            int index = SPW.FindCardTypeIndex(number);
            int result;
            if (index == -1) {
                description.TI("Unknown Card Type.");
                result = 0;
            }
            else {
                description.TI(SPO.h[index].w);
                result = SPO.h[index].J;
            }
            return result;
        }
        /// <summary>
        /// Luhn check from the rightmost digit, doubling every second digit. For example, "59": 9
        /// adds 9; 5 doubles to 10, which adds 1 and then 0; the sum 10 passes. The method throws
        /// 504 when the sum is not a multiple of 10.
        /// </summary>
        public static void C(string number) {
            int digit = 0;
            int length = number.Length;
            int sum = 0;
            bool doubleDigit = false;
            for (int i = length - 1; i >= 0; i--) {
                digit = number[i] - '0';
                if (doubleDigit) {
                    digit *= 2;
                    if (digit >= 10) {
                        sum++;
                    }
                }
                sum += digit % 10;
                doubleDigit = !doubleDigit;
            }
            if (sum % 10 != 0) {
                throw new vC(504, "Luhn digit check failed.");
            }
        }
        /// <summary>
        /// Year 2000–2099 is reduced to two digits. Any other value must already be 0–99. Month
        /// must be 1–12. Either failure throws 505.
        /// </summary>
        public static void j(int month, int year) {
            if (year >= 2000 && year <= 2099) {
                year -= 2000;
            }
            else if (year < 0 || year > 99) {
                throw new vC(505, "Card expiration year is invalid.");
            }
            if (month < 1 || month > 12) {
                throw new vC(505, "Card expiration month is invalid.");
            }
            // The comparison uses local time with two-digit years. A card whose month is the
            // current month still passes, and only earlier months or years throw 506.
            var now = DateTime.Now;
            int currentMonth = now.Month;
            int currentYear = now.Year % 100;
            if (currentYear > year) {
                throw new vC(506, "Card Expired.");
            }
            if (currentYear == year && month < currentMonth) {
                throw new vC(506, "Card Expired.");
            }
        }
        public string e() {
            return this.cardNumber;
        }
        public int O() {
            return this.expMonth;
        }
        public int w() {
            return this.expYear;
        }
        public string u() {
            return this.trackData;
        }
        public string s() {
            return this.cardTypeDescription;
        }
        public int h() {
            return this.cardType;
        }
        public bool a() {
            return this.isLuhnValid;
        }
        public bool i() {
            return this.isDateValid;
        }
        public int j() {
            return this.trackType;
        }
        public string C() {
            return this.cardholderName;
        }
        /// <summary>
        /// Sets a new number and clears the derived results and track data. The expiry month and
        /// year are kept.
        /// </summary>
        public void m(string number) {
            this.cardType = 0;
            this.cardTypeDescription = "";
            this.isLuhnValid = false;
            this.isDateValid = false;
            this.cardNumber = number;
            this.trackType = 0;
            this.trackData = "";
            this.cardholderName = "";
        }
        public void b(int month) {
            if (month < 1 || month > 12) {
                throw new vC(505, "Card expiration month is invalid.");
            }
            this.expMonth = month;
        }
        /// <summary>
        /// Accepts a two-digit year or a four-digit year in 2000–2099 and stores it unchanged. The
        /// conversion to two digits happens later, in j(month, year).
        /// </summary>
        public void g(int year) {
            if ((year >= 0 && year <= 99) || (year >= 2000 && year <= 2099)) {
                this.expYear = year;
                return;
            }
            throw new vC(505, "Card expiration year is invalid.");
        }
        /// <summary>
        /// Loads new track data and resets everything else. The expiry goes back to month 1, year 0
        /// through the range-checked setters.
        /// </summary>
        public void a(string track) {
            this.cardType = 0;
            this.cardTypeDescription = "";
            this.isLuhnValid = false;
            this.isDateValid = false;
            this.cardNumber = "";
            this.trackType = 0;
            this.b(1);
            this.g(0);
            this.cardholderName = "";
            this.trackData = track;
        }
        public void K() {
            this.cardType = 0;
            this.cardTypeDescription = "";
            this.isLuhnValid = false;
            this.isDateValid = false;
            this.cardNumber = "";
            this.expMonth = 1;
            this.expYear = 0;
            this.trackData = "";
            this.trackType = 0;
            this.cardholderName = "";
        }
        /// <summary>
        /// Full validation. It parses trackData if present, normalizes the number, looks up the
        /// type, and then runs the date and Luhn checks. Failures throw in this order: Luhn 504,
        /// then expiry 506, then unknown type 704. A bad number character throws 703 before any of
        /// these.
        /// </summary>
        public void eq() {
            this.cardType = 0;
            this.cardTypeDescription = "";
            this.isLuhnValid = false;
            this.isDateValid = false;
            this.trackType = 0;
            this.cardholderName = "";
            if (this.trackData.Length > 0) {
                this.ee();
            }
            this.cardNumber = SPW.j(this.cardNumber);
            var description = new vj();
            this.cardType = SPW.d(this.cardNumber, description);
            this.cardTypeDescription = description.K();
            try {
                // The flag is set before the call so that it stays true only when j returns
                // without throwing.
                this.isDateValid = true;
                SPW.j(this.O(), this.w());
            }
            catch (vC) {
                this.isDateValid = false;
            }
            try {
                this.isLuhnValid = true;
                SPW.C(this.cardNumber);
            }
            catch (vC) {
                this.isLuhnValid = false;
            }
            if (!this.isLuhnValid) {
                throw new vC(504, "Digit check failed.");
            }
            if (!this.isDateValid) {
                throw new vC(506, "Card is expired.");
            }
            if (this.cardType == 0) {
                throw new vC(704, "Unknown credit card type.");
            }
        }
        /// <summary>
        /// Parses trimmed trackData. Text starting with '%' or 'B' is read as track 1, and text
        /// starting with a digit or ';' is read as track 2. The card number and expiry are taken
        /// from it, and for track 1 the name as well. Empty text returns with nothing changed.
        /// </summary>
        public void ee() {
            this.trackData = this.trackData.Trim();
            if (this.trackData.Length == 0) {
                return;
            }
            switch (this.trackData[0]) {
                case '%':
                case 'B':
                    // Anything from the first ';' on is dropped, so appended track 2 text does not
                    // affect the track 1 fields.
                    if (this.trackData.IndexOf(';') != -1) {
                        this.trackData = vk.N(this.trackData, 0, this.trackData.IndexOf(';'));
                    }
                    try {
                        // For "%B..." the number starts at 2. For text starting with 'B',
                        // character 1 is already a digit, so the number starts at 1.
                        int start = (this.trackData[1] == 'B') ? 2 : 1;
                        int end = this.trackData.IndexOf('^');
                        this.cardNumber = vk.N(this.trackData, start, end);
                        start = end + 1;
                        end = this.trackData.IndexOf('^', start);
                        this.cardholderName = vk.N(this.trackData, start, end).Trim();
                        start = end + 1;
                        // The expiry is read as YYMM right after the second '^'. For example,
                        // "9911" gives year 99 and month 11.
                        this.g(int.Parse(vk.N(this.trackData, start, start + 2)));
                        this.b(int.Parse(vk.N(this.trackData, start + 2, start + 4)));
                        this.trackType = 1;
                    }
                    catch (vC ex) {
                        throw ex;
                    }
                    catch (Exception) {
                        throw new vC(705, "Corrupt Track1 data.");
                    }
                    break;
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                case ';':
                    try {
                        // The number ends at '=' or else at the first 'D'. The next four
                        // characters are YYMM. For example, ";1234=9911" gives number "1234", year
                        // 99, month 11.
                        int start = (this.trackData[0] == ';') ? 1 : 0;
                        int separator = this.trackData.IndexOf('=');
                        if (separator == -1) {
                            separator = this.trackData.IndexOf('D');
                        }
                        this.cardNumber = vk.N(this.trackData, start, separator);
                        start = separator + 1;
                        this.g(int.Parse(vk.N(this.trackData, start, start + 2)));
                        this.b(int.Parse(vk.N(this.trackData, start + 2, start + 4)));
                        this.trackType = 2;
                    }
                    catch (vC ex2) {
                        throw ex2;
                    }
                    catch (Exception) {
                        throw new vC(705, "Corrupt Track2 data.");
                    }
                    break;
                default:
                    throw new vC(705, "Unknown track data format.");
            }
            // The type lookup runs on the raw parsed number. No Luhn or date check is done here.
            var description = new vj();
            this.cardType = SPW.d(this.cardNumber, description);
            this.cardTypeDescription = description.K();
        }
    }
    /// <summary>
    /// Writes &lt;name&gt;value&lt;/name&gt; with no escaping, prefix or attributes. Null and empty
    /// values are skipped unless writeEmpty is true, in which case a null value is passed to vj.A.
    /// </summary>
    internal sealed class SPj {
        public static int a(vj output, string name, string value, bool writeEmpty) {
            if (!writeEmpty && (value == null || SPj.d(value) == 0)) {
                return 0;
            }
            output.TX('<');
            output.A(name);
            output.TX('>');
            output.A(value);
            output.A("</");
            output.A(name);
            output.A(">");
            return 0;
        }
        public static int E(vj output, string name, int value, bool writeEmpty) {
            return SPj.a(output, name, "" + value, writeEmpty);
        }
        public static int W(vj output, string name, string value) {
            return SPj.a(output, name, value, false);
        }
        public static int Q(vj output, string name, int value) {
            return SPj.E(output, name, value, false);
        }
        protected internal static int d(string value) {
            return (value == null) ? 0 : value.Length;
        }
    }
    /// <summary>
    /// A GF buffer that pads into itself. q writes the text and then padding, so it is
    /// left-aligned. O writes the padding and then the text, so it is right-aligned. Both cut the
    /// text to width first.
    /// </summary>
    internal sealed class SPU:GF {
        public int d(string value, int width) {
            return this.q(value, width, ' ');
        }
        public int q(string value, int width, char padChar) {
            int length = this.h(value);
            if (length > width) {
                length = width;
            }
            // Only the first length characters of value are added. For example, d("ABCDE", 3)
            // writes "ABC".
            this.TI(value, length);
            while (length < width) {
                this.Y(padChar);
                ++length;
            }
            return 0;
        }
        public int e(int value, int width, char padChar) {
            return this.O("" + value, width, padChar);
        }
        public int Y(string value, int width) {
            return this.O(value, width, ' ');
        }
        /// <summary>
        /// For example, Y("AB", 4) writes "  AB" and e(7, 3, '0') writes "007".
        /// </summary>
        public int O(string value, int width, char padChar) {
            int length = this.h(value);
            if (length > width) {
                length = width;
            }
            while (width > length) {
                this.Y(padChar);
                width--;
            }
            return this.TI(value, length);
        }
        public int h(string value) {
            return value.Length;
        }
    }
    internal sealed class SPE {
        /// <summary>
        /// The constant is the tick count from 0001-01-01 to 1970-01-01, so the result is UTC
        /// milliseconds since the Unix epoch.
        /// </summary>
        internal static long K() {
            return (long)(DateTime.UtcNow.Ticks - 621355968000000000L) / 10000L;
        }
        /// <summary>
        /// Zero and negative lengths skip Array.Copy, so a negative length does not reach it and
        /// throw.
        /// </summary>
        internal static void l(Array source, int sourceIndex, Array destination, int destinationIndex, int length) {
            if (length > 0) {
                Array.Copy(source, sourceIndex, destination, destinationIndex, length);
            }
        }
        /// <summary>
        /// With no encoding name, StreamWriter's default encoding is used. Otherwise the encoding
        /// is looked up by name.
        /// </summary>
        public static StreamWriter q(Stream stream, string encodingName) {
            if (string.IsNullOrEmpty(encodingName)) {
                return new StreamWriter(stream);
            }
            var encoding = Encoding.GetEncoding(encodingName);
            // When the lookup returns the same instance as Encoding.UTF8, Encoding.Unicode or
            // Encoding.BigEndianUnicode, it is swapped for an equal encoding that writes no byte
            // order mark.
            if (encoding == Encoding.UTF8) {
                encoding = new UTF8Encoding(false);
            }
            else if (encoding == Encoding.Unicode) {
                encoding = new UnicodeEncoding(false, false);
            }
            else if (encoding == Encoding.BigEndianUnicode) {
                encoding = new UnicodeEncoding(true, false);
            }
            return new StreamWriter(stream, encoding);
        }
        public static StreamReader e(Stream stream, string encodingName) {
            return string.IsNullOrEmpty(encodingName) ? new StreamReader(stream) : new StreamReader(stream, Encoding.GetEncoding(encodingName));
        }
    }
    internal sealed class SPn {
        private static long epochOffsetMillis;
        /// <summary>
        /// The ticks are treated as local time, converted to UTC, and returned as milliseconds
        /// since 1970-01-01. SPk.Y uses this for file times.
        /// </summary>
        public static long P(long ticks) {
            var dateTime = new DateTime(ticks);
            dateTime = dateTime.ToUniversalTime();
            return dateTime.Ticks / 10000L - SPn.epochOffsetMillis;
        }
        /// <summary>
        /// Computes the 1970 epoch offset once, in milliseconds from 0001-01-01, for P to subtract.
        /// </summary>
        static SPn() {
            var epoch = new DateTime(1970, 1, 1);
            var origin = new DateTime(1, 1, 1);
            SPn.epochOffsetMillis = (epoch - origin).Ticks / 10000L;
        }
    }
    /// <summary>
    /// Wraps one path. Paths whose full form exceeds 247 characters use SPh (longPath); others use
    /// FileInfo. Construction errors are stored in notFoundError and thrown later by j or d.
    /// </summary>
    internal sealed class SPk {
        private string filePath;

        private FileNotFoundException notFoundError = null;


        private FileInfo fileInfo = null;

        private SPh longPath = null;
        internal SPk(string path) {
            this.filePath = path;
            if (path.Equals("")) {
                this.fileInfo = null;
                this.notFoundError = new FileNotFoundException("File path is empty.");
            }
            else {
                try {
                    // If FileInfo or SPh throws, for example on an invalid path, both wrappers
                    // stay null and the message is kept for later.
                    if (SPk.C(path)) this.longPath = new SPh(path); else this.fileInfo = new FileInfo(path);
                }
                catch (Exception ex) {
                    this.fileInfo = null;
                    this.notFoundError = new FileNotFoundException("File " + path + " not found. Error: " + ex.Message);
                }
            }
        }
        /// <summary>
        /// True when the full path is longer than 247 characters, or when resolving it throws
        /// PathTooLongException.
        /// </summary>
        public static bool C(string path) {
            try {
                return Path.GetFullPath(path).Length > 247;
            }
            catch (PathTooLongException) {
                return true;
            }
        }
        /// <summary>
        /// Only the FileInfo case has a directory name. For a long path this returns "", and i()
        /// then wraps an empty path that carries the stored error.
        /// </summary>
        internal string C() {
            return (this.fileInfo != null) ? this.fileInfo.DirectoryName : "";
        }
        internal SPk i() {
            return new SPk(this.C());
        }
        internal string O() {
            if (this.fileInfo != null) {
                return this.fileInfo.Name;
            }
            if (this.longPath != null) {
                return this.longPath.Name;
            }
            return "";
        }
        /// <summary>
        /// Counts both files and directories as existing. Without any wrapper, it returns false.
        /// </summary>
        internal bool l() {
            return (this.fileInfo != null) ? (this.fileInfo.Exists || this.V()) : (this.longPath != null && this.longPath.Exists);
        }
        /// <summary>
        /// Deletes the file or the empty directory and reports whether it is gone. Any exception,
        /// such as for a non-empty directory, gives false.
        /// </summary>
        internal bool b() {
            try {
                if (this.longPath != null) {
                    this.longPath.Delete();
                    return !this.longPath.Exists;
                }
                if (this.V()) {
                    Directory.Delete(this.fileInfo.FullName);
                }
                else {
                    this.fileInfo.Delete();
                }
                this.fileInfo.Refresh();
                return !this.fileInfo.Exists;
            }
            catch (Exception) {
                return false;
            }
        }
        /// <summary>
        /// Returns the size in bytes, or 0 if reading it throws, for example on a missing file.
        /// </summary>
        internal long w() {
            try {
                return (this.longPath != null) ? this.longPath.P() : this.fileInfo.Length;
            }
            catch (Exception) {
                return 0L;
            }
        }
        /// <summary>
        /// Returns the last write time as Unix milliseconds by passing local-time ticks through
        /// SPn.P.
        /// </summary>
        internal long Y() {
            return (this.longPath != null) ? SPn.P(this.longPath.C().Ticks) : SPn.P(this.fileInfo.LastWriteTime.Ticks);
        }
        /// <summary>
        /// With no directory, Path.GetTempFileName creates an empty temp file and returns its path.
        /// Otherwise only a random name is joined to directory, and nothing is created.
        /// </summary>
        internal static SPk s(string directory) {
            var path = (string.IsNullOrEmpty(directory)) ? Path.GetTempFileName() : Path.Combine(directory, Path.GetRandomFileName());
            return new SPk(path);
        }
        /// <summary>
        /// Creates an empty file with FileMode.CreateNew. It returns true if this call created the
        /// file and false if the file already existed.
        /// </summary>
        internal bool j() {
            if (this.fileInfo == null && this.notFoundError != null) {
                throw this.notFoundError;
            }
            if (this.fileInfo.Exists) {
                return false;
            }
            try {
                var fileStream = new FileStream(this.fileInfo.FullName, FileMode.CreateNew);
                fileStream.Close();
                return true;
            }
            catch (IOException ex) {
                this.fileInfo.Refresh();
                if (this.fileInfo.Exists) {
                    return false;
                }
                throw ex;
            }
        }
        /// <summary>
        /// Returns the full path, or throws the stored construction error when neither wrapper
        /// exists. N instead falls back to the path as given.
        /// </summary>
        internal string d() {
            if (this.longPath != null) {
                return this.longPath.FullName;
            }
            if (this.fileInfo != null) {
                return this.fileInfo.FullName;
            }
            throw this.notFoundError;
        }
        internal string N() {
            return (this.fileInfo != null) ? this.fileInfo.FullName : this.filePath;
        }
        internal bool V() {
            return this.longPath != null ? this.longPath.w() : this.fileInfo != null && Directory.Exists(this.fileInfo.FullName);
        }
        internal bool x() {
            return this.P(true);
        }
        /// <summary>
        /// Creates directories and returns false on any exception. When isDirectory is false and
        /// the path has an extension, only its parent folder is created; otherwise the path itself
        /// becomes a directory.
        /// </summary>
        internal bool P(bool isDirectory) {
            try {
                if (this.longPath != null) {
                    this.longPath.m();
                    return true;
                }
                if (!isDirectory && Path.HasExtension(this.fileInfo.FullName)) { 
                    Directory.CreateDirectory(Path.GetDirectoryName(this.fileInfo.FullName));
                }
                else {
                    Directory.CreateDirectory(Path.GetFullPath(this.fileInfo.FullName));
                }
            }
            catch (Exception) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Opens a stream for path. For long paths, SPh's Xc is used in mode "r" for FileMode.Open
        /// and "rw" for every other mode, and access and share are not passed on.
        /// </summary>
        internal static Stream H(string path, FileMode mode, FileAccess access, FileShare share) {
            if (SPk.C(path)) {
                var file = new SPk(path);
                if (file.longPath != null) {
                    return (mode == FileMode.Open)
                        ? file.longPath.Xc("r")
                        : file.longPath.Xc("rw");
                }
            }
            // Normal paths, and long paths whose SPk could not be built, are opened as a
            // FileStream with all four arguments.
            return new FileStream(path, mode, access, share);
        }
    }
}
