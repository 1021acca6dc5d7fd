using calvirix;
using Xunit;

namespace IxraRa.SyneLio.Tests
{
    /// <summary>
    /// The text buffer rules the engines frame and parse with: ranges, search, padding, numbers and bytes.
    /// </summary>
    public class TextBufferTests
    {
        private static BitPad Of(string text)
        {
            var b = new BitPad();
            b.k(text);
            return b;
        }

        [Fact]
        public void RangesKeepAndDeleteTheRightCharacters()
        {
            var b = Of("12.34-");
            b.qj(b.J() - 1);                     // keep first n
            Assert.Equal("12.34", b.o());

            b.E(0, b.z("."));                    // keep [start, end)
            Assert.Equal("12", b.o());

            var c = Of("12.34");
            c.l(c.z(".") + 1);                   // keep from index
            Assert.Equal("34", c.o());

            var d = Of("%B4111^");
            d.qm(1);                             // delete first n
            Assert.Equal("B4111^", d.o());
            Assert.Equal("4111^", d.qc(1));
            Assert.Equal("", d.qc(99));
        }

        [Fact]
        public void SearchFindsFromTheGivenIndex()
        {
            var t = Of("B4111^DOE/JOHN^2512101");
            int first = t.qp('^');
            Assert.Equal(5, first);
            Assert.Equal(14, t.T('^', first + 1));
            Assert.Equal(-1, t.T('^', 15));
            Assert.Equal(14, t.qU('^'));
            Assert.Equal(-1, Of("a\r\nb").r("\r\n", 2));
            Assert.Equal(2, Of("AB\u001cCD").qq(28));
        }

        [Fact]
        public void SetFirstCharactersAndPadAppend()
        {
            var b = new BitPad();
            b.a("ABCDEF", 3);
            Assert.Equal("ABC", b.o());
            b.a("AB", 5);
            Assert.Equal("AB", b.o());

            var code = Of("A12");
            code.L(" ", 6 - code.J());           // pad an approval code to 6
            Assert.Equal("A12   ", code.o());
            code.L("12345", 2);
            Assert.Equal("A12   12", code.o());

            var id = new BitPad();
            id.p(3, '0');
            Assert.Equal("000", id.o());
        }

        [Fact]
        public void IntValueReadsSignAndLeadingDigits()
        {
            Assert.Equal(42, Of(" 42 ").C());
            Assert.Equal(-7, Of("-7").C());
            Assert.Equal(12, Of("12.50").C());
            Assert.Equal(0, Of("abc").C());
        }

        [Fact]
        public void CompareTrimAndCase()
        {
            Assert.True(Of("DEBIT 1.00").A("DEBIT"));
            Assert.True(Of("12.34-").F("-"));
            Assert.False(Of("abc").x("ABC"));
            Assert.True(Of("abc").i("ABC"));

            var t = Of("  True ");
            t.F();
            t.q();
            Assert.Equal("true", t.o());

            var r = Of("a-b-c");
            r.G("-", "");
            Assert.Equal("abc", r.o());
            r.qn('b');
            Assert.Equal("ac", r.o());
        }

        [Fact]
        public void BytesRoundTripAsLatin1()
        {
            var data = new byte[] { 0x02, 0x41, 0xFF, 0x80, 0x03 };
            var b = new BitPad();
            b.j(data);
            Assert.Equal(5, b.J());
            Assert.Equal((char)0xFF, b.qt(2));
            Assert.Equal(data, b.e());

            b.s(0x1C);
            Assert.Equal(6, b.e().Length);
            Assert.Equal(0x1C, b.e()[5]);
        }

        [Fact]
        public void Base64DecodeThenHexGivesTheFortyCharacterForm()
        {
            // A 28-character Base64 XID/CAVV becomes 40 hex characters.
            var b = Of("AAECAwQFBgcICQoLDA0ODxAREhM=");
            b.k();
            Assert.Equal(20, b.J());
            b.l();
            Assert.Equal("000102030405060708090A0B0C0D0E0F10111213", b.o());
        }
    }

    /// <summary>
    /// The packet buffer: byte search, cutting a message out of a receive buffer, Base64 and hex.
    /// </summary>
    public class PacketBufferTests
    {
        [Fact]
        public void CutsOneFrameOutOfTheReceiveBuffer()
        {
            var received = new FieldList();
            received.E(2);
            received.x("00APPROVED");
            received.E(3);
            received.E(0x55);                    // LRC
            received.x("NEXT");

            int etx = received.n(3);
            Assert.Equal(11, etx);
            Assert.Equal(-1, received.w((byte)3, etx + 1));

            var frame = new FieldList();
            frame.Y(received);
            frame.J(0, etx + 2);
            received.Ql(etx + 2);

            Assert.Equal(13, frame.i());
            Assert.Equal(0x55, frame.Qx(12));
            Assert.Equal("NEXT", received.u());
        }

        [Fact]
        public void FieldReadsAndFixedAppends()
        {
            var p = new FieldList();
            p.x("200");
            p.o(7);
            p.s(3, 'F');
            Assert.Equal("2007FFF", p.u());
            Assert.True(p.p("200"));
            Assert.Equal("7FFF", p.Z(3));

            p.QQ(3);
            Assert.Equal("200", p.u());
            Assert.Equal(200, p.s());
            Assert.True(p.s("200"));
        }

        [Fact]
        public void Base64AndHexConvertInPlace()
        {
            var raw = new FieldList();
            raw.E(0x00);
            raw.E(0xFF);
            raw.x("A");

            var encoded = new FieldList();
            encoded.i(raw.F(), raw.i());
            Assert.Equal("AP9B", encoded.u());

            encoded.J();                         // Base64 decode
            Assert.Equal(raw.F(), encoded.F());

            encoded.Q();                         // hex
            Assert.Equal("00FF41", encoded.u());
        }
    }

    /// <summary>
    /// The field helper: packet fields, checked setters, LRC, payload escaping and XML elements.
    /// </summary>
    public class FieldHelperTests
    {
        [Fact]
        public void FixedWidthFieldsPadAndCut()
        {
            var f = new Wbn();
            var p = new FieldList();
            f.F(p, "123", 6);                    // numeric: zeros on the left
            f.g(p, "AB", 4);                     // text: spaces on the right
            f.u(p, 7, 2);
            f.m(p, "TOOLONG", 3, ' ', 1);        // cut to width
            Assert.Equal("000123AB  07TOO", p.u());
        }

        [Fact]
        public void CheckedSettersRefuseLongOrWrongValuesAndAcceptEmpty()
        {
            var f = new Wbn();
            var target = new BitPad();
            Assert.Equal(0, f.m(target, "1234", 4));
            Assert.Equal("1234", target.o());
            Assert.Throws<ru>(() => f.m(target, "12345", 4));
            Assert.Throws<ru>(() => f.n(target, "12A", 3, 3, 2));
            Assert.Throws<ru>(() => f.n(target, "12", 3, 3, 2));
            f.n(target, "", 3, 3, 2);
            Assert.Equal("", target.o());
        }

        [Fact]
        public void LrcIsXorOfEverythingAfterStx()
        {
            var p = new FieldList();
            p.E(2);
            p.x("AB");
            p.E(3);
            new Wbn().J(p);
            Assert.Equal('A' ^ 'B' ^ 3, p.Qx(p.i() - 1));
        }

        [Fact]
        public void PayloadEscapingRoundTrips()
        {
            var f = new Wbn();
            var payload = new FieldList();
            payload.x("A<&>\"'");
            payload.E(28);
            payload.x("B");
            var original = payload.F();

            f.d(payload);
            Assert.Equal("A&lt;&amp;&gt;&quot;&apos;&#28;B", payload.u());

            f.k(payload);
            Assert.Equal(original, payload.F());

            payload.V("&#x1C;x&unknown;");
            f.k(payload);
            Assert.Equal("\u001cx&unknown;", payload.u());
        }

        [Fact]
        public void ElementsAreEscapedAndEmptyOnesSkippedOnRequest()
        {
            var f = new Wbn();
            var xml = new BitPad();
            f.J(xml, "Name", "A&B");
            f.J(xml, "DID", "");
            Assert.Equal("<Name>A&amp;B</Name>\n<DID></DID>\n", xml.o());

            xml.N();
            f.h(true);
            f.J(xml, "DID", "");
            Assert.Equal("", xml.o());
            f.R(true);
            f.J(xml, "DID", "");
            Assert.Equal("<DID></DID>\n", xml.o());
        }

        [Fact]
        public void TrackDataLosesItsSentinels()
        {
            var f = new Wbn();
            var track = new BitPad();
            f.s("%B4111111111111111^DOE/J^2512101?7", track);
            Assert.Equal("B4111111111111111^DOE/J^2512101", track.o());
            f.J(";4111111111111111=2512101?", track);
            Assert.Equal("4111111111111111=2512101", track.o());
        }

        [Fact]
        public void RemovesListedCharacters()
        {
            var digits = new BitPad();
            Wbn.Z(digits, "555-123 4567", " -");
            Assert.Equal("5551234567", digits.o());
        }
    }

    /// <summary>
    /// The tag writer, string list and string helpers.
    /// </summary>
    public class RuntimeHelperTests
    {
        [Fact]
        public void TagWriterWritesEscapedElements()
        {
            var request = new BitPad();
            WbK.q(request, "A1", "M<1>");
            WbK.h(request, "A17", 42);
            WbK.q(request, "A79", "");
            Assert.Equal("<A1>M&lt;1&gt;</A1><A17>42</A17><A79></A79>", request.o());
        }

        [Fact]
        public void StringListGrowsOnSetAndReportsItemLengths()
        {
            var list = new StringList();
            list.C(2, "ABC");
            Assert.Equal(3, list.j());
            Assert.Equal("", list.o(0));
            Assert.Equal(3, list.g(2));
            Assert.Equal(0, list.g(7));
            list.m(15, 0);
            Assert.Equal(15, list.x(0));
            list.F("ABCDEF", 2);
            Assert.Equal("AB", list.o(3));
            list.F(1);
            Assert.Equal(1, list.j());
        }

        [Fact]
        public void SubstringEncodeAndDecode()
        {
            Assert.Equal("0315", rm.h("20240315", 4, 8));
            Assert.Equal("", rm.h("ab", 3, 5));
            Assert.Equal("ff", rm.bs(255));
            Assert.Equal("dXNlcjpwYXNz", rm.E(1, "user:pass"));
            var hex = rm.I(8, new byte[] { 0x0A, 0xBC });
            Assert.Equal("0abc", rm.bc(hex));
            Assert.Equal(new byte[] { 0x0A, 0xBC }, rm.b(8, hex));
            Assert.Equal(0x0102, rm.bX(new byte[] { 1, 2 }));
        }

        [Fact]
        public void UrlSplitsIntoPartsAndKeepsServerOnRelativeRedirect()
        {
            string[] scheme = { "" }, server = { "" }, path = { "" }, query = { "" }, user = { "" }, pass = { "" };
            int[] port = { 0 };
            bool[] ssl = { false };
            rm.f("https://u:p@host.example:8443/a/b?x=1", scheme, server, path, query, user, pass, port, ssl,
                false, true, false, false, "HTTP", 80, "HTTPS", 443, "", null);
            Assert.Equal(new[] { "https", "host.example", "/a/b", "x=1", "u", "p" },
                new[] { scheme[0], server[0], path[0], query[0], user[0], pass[0] });
            Assert.Equal(8443, port[0]);
            Assert.True(ssl[0]);

            rm.f("/next", scheme, server, path, query, user, pass, port, ssl,
                true, true, false, false, "HTTP", 80, "HTTPS", 443, "", null);
            Assert.Equal("host.example", server[0]);
            Assert.Equal(8443, port[0]);
            Assert.Equal("/next", path[0]);

            rm.f("http://h", scheme, server, path, query, user, pass, port, ssl,
                false, true, false, false, "HTTP", 80, "HTTPS", 443, "", null);
            Assert.Equal(80, port[0]);
            Assert.Equal("/", path[0]);
            Assert.False(ssl[0]);
        }
    }
}
