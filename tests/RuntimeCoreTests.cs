using System;
using System.IO;
using calvirix;
using Xunit;

namespace IxraRa.SyneLio.Tests
{
    /// <summary>
    /// XML path reads as the engines parse host answers and aggregates with them (Cu through WEJ).
    /// </summary>
    public class XmlPathTests
    {
        private static Cu Load(string xml)
        {
            var doc = new Cu(null, new object());
            doc.vD(true);
            doc.vG(xml);
            return doc;
        }

        private const string Response =
            "<Response Version=\"3\"><Status StatusCode=\"OK\">fine &amp; dandy</Status>" +
            "<ServiceDiscoveryResponse><Service><URL>https://a</URL></Service><Note/><Service><URL>https://b</URL></Service></ServiceDiscoveryResponse>" +
            "<TransactionResponse><ReturnCode>000</ReturnCode><Payload><![CDATA[A<B]]></Payload></TransactionResponse></Response>";

        [Fact]
        public void PathsWalkFromTheRootAndCountChildrenFromOne()
        {
            var doc = Load(Response);
            var reader = new WEJ();

            Assert.Equal("000", reader.L(doc, "/Response/TransactionResponse/ReturnCode"));
            Assert.Equal("A<B", reader.L(doc, "/Response/TransactionResponse/Payload"));
            Assert.Equal("fine & dandy", reader.L(doc, "/Response/Status"));
            // "[n]" is the n-th child of any name, "Name[n]" the n-th child with that name.
            Assert.Equal("https://b", reader.F(doc, "/Response/ServiceDiscoveryResponse/[%i]/URL", 2));
            Assert.Equal("https://b", reader.L(doc, "/Response/ServiceDiscoveryResponse/Service[2]/URL"));
            Assert.Equal("", reader.F(doc, "/Response/ServiceDiscoveryResponse/[%i]/URL", 1));

            doc.vH("/Response/ServiceDiscoveryResponse/");
            Assert.Equal(3, doc.cl());
            Assert.Equal("Note", ((Cm)doc.cV()[1]).o());
            doc.vH("/");
            Assert.Equal("Response", doc.cE());
            // An element's text leaves out the text of its children.
            Assert.Equal("", doc.cW());
        }

        [Fact]
        public void MissingPathsReadEmptyAndSelectingOneThrows()
        {
            var doc = Load(Response);
            doc.vH("/Response/Status");

            Assert.False(doc.vY("/Response/Missing"));
            Assert.False(doc.vY("/Other/Status"));
            Assert.False(doc.vY("/Response/ServiceDiscoveryResponse/[4]"));
            Assert.Equal("", new WEJ().L(doc, "/Response/Missing/Deeper"));
            Assert.Equal(0, new WEJ().J(doc, "/Response/Missing"));

            var error = Assert.Throws<ru>(() => doc.vH("/Response/Missing"));
            Assert.Equal(102, error.u());
            // A failed select leaves the earlier selection in place.
            Assert.Equal("Status", doc.cE());
        }

        [Fact]
        public void AttributesAreReadByIndexWithoutNamespaceDeclarations()
        {
            var doc = Load("<Response xmlns=\"urn:x\"><Status xmlns:p=\"urn:p\" StatusCode=\"Retry\" p:Extra=\"1\">later</Status><Bare/></Response>");

            doc.vH("/Response/Status");
            Assert.Equal("StatusCode", doc.vc(0));
            Assert.Equal("Retry", doc.vf(0));
            Assert.Equal("Extra", doc.vc(1));
            Assert.Equal("1", doc.vf(1));
            Assert.Null(doc.vc(2));

            doc.vH("/Response/Bare");
            Assert.Null(doc.vc(0));
            Assert.Null(doc.vf(0));
        }

        [Fact]
        public void PrefixedElementsAreFoundByLocalName()
        {
            var doc = Load("<s:Envelope xmlns:s=\"urn:soap\"><s:Body><s:Fault><s:Reason><s:Text>Bad merchant</s:Text></s:Reason></s:Fault></s:Body></s:Envelope>");

            Assert.True(doc.vY("/Envelope/Body/Fault"));
            Assert.Equal("Bad merchant", new WEJ().L(doc, "/Envelope/Body/Fault/Reason/Text"));
        }

        [Fact]
        public void ElementMarkupParsesAgainUnderItsOwnName()
        {
            var doc = Load("<PaymentechAggregate><Level2Data><PurchaseId>P1</PurchaseId><SalesTax>1.00</SalesTax></Level2Data></PaymentechAggregate>");

            string part = new WEJ().p(doc, "/PaymentechAggregate/Level2Data");
            var inner = Load(part);
            Assert.Equal("1.00", new WEJ().L(inner, "/Level2Data/SalesTax"));
            doc.vH("/PaymentechAggregate/Level2Data");
            Assert.Equal(part, ((Ct)doc.h()[0]).k());
            Assert.Equal("", new WEJ().p(doc, "/PaymentechAggregate/HotelInfo"));
        }

        [Fact]
        public void TextThatIsNotXmlThrowsAndResetNeedsTheDomAgain()
        {
            var doc = new Cu(null, new object());
            doc.vD(true);
            Assert.Equal(101, Assert.Throws<ru>(() => doc.vG("<Response><Status>")).u());
            Assert.Equal(101, Assert.Throws<ru>(() => doc.vG("")).u());

            doc.vW("<string>&lt;ERROR&gt;Denied&lt;/ERROR&gt;</string>");
            doc.vH("/string");
            string inner = doc.cW();
            Assert.Equal("<ERROR>Denied</ERROR>", inner);

            // i() drops the document and the settings: without vD(true) nothing can be selected.
            doc.i();
            doc.vW(inner);
            Assert.False(doc.vY("/ERROR"));
            doc.vD(true);
            doc.vW(inner);
            Assert.True(doc.vY("/ERROR"));
        }
    }

    /// <summary>
    /// The Config("name[=value]") argument that the engines' j(FunctionArguments) overrides read.
    /// </summary>
    public class ConfigArgumentTests
    {
        [Fact]
        public void NameAloneReadsAndNameWithValueWrites()
        {
            var read = new FunctionArguments("  firewallHost ");
            Assert.True(read.e());
            Assert.True(read.E("FirewallHost"));
            Assert.False(read.E("Firewall"));

            var write = new FunctionArguments("FirewallPassword= se=cret ");
            Assert.False(write.e());
            Assert.True(write.E("FirewallPassword"));
            // The value is everything after the first '='; F() trims it, x() keeps it as written.
            Assert.Equal("se=cret", write.F());
            Assert.Equal(" se=cret ", write.x());

            var empty = new FunctionArguments("Server=");
            Assert.False(empty.e());
            Assert.Equal("", empty.F());
        }

        [Theory]
        [InlineData("Timeout=1", 1, true)]
        [InlineData("Timeout=45", 45, false)]
        [InlineData("Timeout=-7s", -7, false)]
        [InlineData("Timeout=abc", 0, false)]
        [InlineData("Timeout=Yes", 0, true)]
        [InlineData("Timeout=false", 0, false)]
        public void ValuesReadAsNumbersAndFlags(string text, int number, bool flag)
        {
            var arg = new FunctionArguments(text);
            Assert.Equal(number, arg.q());
            Assert.Equal((long)number, arg.C());
            Assert.Equal(flag, arg.g());
        }

        [Fact]
        public void IndexInBracketsIsSplitFromTheName()
        {
            var arg = new FunctionArguments("ResponseBalanceAmount[2]");
            Assert.True(arg.E("ResponseBalanceAmount"));
            Assert.Equal(2, arg.o());
            Assert.Equal(0, new FunctionArguments("ResponseBalanceAmount").o());
            Assert.Equal(4000000000L, new FunctionArguments("TransferredDataLimit=4000000000").C());
        }
    }

    /// <summary>
    /// The coded error that every engine throws and the components turn into their exceptions.
    /// </summary>
    public class ErrorTests
    {
        [Fact]
        public void WrappingKeepsAnErrorsCodeAndGivesOthersMinusOne()
        {
            var inner = new ru(151, "Cannot retrieve HTTP response: refused");
            var again = new ru(inner);
            Assert.Equal(151, again.u());
            Assert.Equal(inner.F(), again.F());
            Assert.Same(inner, again.InnerException);

            var io = new IOException("pipe closed");
            var wrapped = new ru(io);
            Assert.Equal(-1, wrapped.u());
            Assert.Equal("pipe closed", wrapped.F());

            var described = new ru(io, 151, "Cannot upload data: " + ru.F(io));
            Assert.Equal("Cannot upload data: pipe closed", described.F());
            Assert.Equal("", ru.F(null));
        }
    }

    /// <summary>
    /// The tokenizer the engines split host answers and setting lists with.
    /// </summary>
    public class TokenizerTests
    {
        private static readonly byte[] FsEsc = { 28, 27 };

        [Fact]
        public void FixedFieldsKeepTheirPlaceAfterFalse()
        {
            var t = new JL();
            t.g("1\u001c\u001c0900\u001cA049M\u001c", FsEsc);
            t.F(false);
            Assert.Equal("1", t.F());
            Assert.Equal("", t.F());          // an empty field is returned, not skipped
            Assert.Equal("0900", t.F());
            t.F(true);
            Assert.Equal(1, t.C());           // counting does not use tokens up
            Assert.Equal("A049M", t.L());
            Assert.False(t.u());
            Assert.Equal("", t.F());
        }

        [Fact]
        public void ByDefaultRunsOfDelimitersCountAsOne()
        {
            var t = new JL();
            t.T("CardInputCap=1;;CardholderAuthCap=2;", ";");
            Assert.Equal(2, t.C());
            Assert.Equal("CardInputCap=1", t.F());
            Assert.Equal("CardholderAuthCap=2", t.F());
            Assert.False(t.u());

            var lengthLimited = new JL();
            lengthLimited.g("AB\u001dCD\u0003tail", 5, new byte[] { 29, 3 });
            Assert.Equal("AB", lengthLimited.F());
            Assert.Equal("CD", lengthLimited.F());
            Assert.False(lengthLimited.u());
        }

        [Fact]
        public void DelimitersCanChangeForTheNextToken()
        {
            var t = new JL();
            t.g("HDR\u001cA\u001dB\u001cC", new byte[] { 28 });
            Assert.Equal("HDR", t.F());
            Assert.Equal("A", t.C(new byte[] { 28, 29 }));
            Assert.Equal("B", t.F());
            Assert.Equal("C", t.F());
        }
    }
}
