using System;
using Stubs;
using Xunit;

namespace IxraRa.SyneLio.Tests
{
    /// <summary>
    /// The FDMS components over the Datawire envelope against the stand-in Datawire host (stubs/DatawireHost.cs), behind
    /// the licence check: each test sets the public properties, calls the engine method the public method calls after
    /// RTKCheck(), and reads the result through the public properties.
    /// </summary>
    public class FdmsTests : IDisposable
    {
        private readonly Listener host = Listener.Start("datawire", 0);

        public void Dispose()
        {
            host.Dispose();
        }

        private string Url
        {
            get { return "http://127.0.0.1:" + host.Port + "/"; }
        }

        private Fdmsretail NewRetail(string amount, string card)
        {
            var retail = new Fdmsretail();
            retail.URL = Url;
            retail.DatawireId = "00010000000000000001";
            retail.MerchantNumber = "000000012345";
            retail.MerchantTerminalNumber = "123456";
            retail.TransactionNumber = "0000001V016XX0";
            retail.Card = new CCCard(card, 12, 2030);
            retail.TransactionAmount = amount;
            retail.TPPID = "ABC123";
            retail.VisaIdentifier = "12345678901234567";
            return retail;
        }

        private static calvirix.WWF EngineOf(Fdmsretail retail)
        {
            return (calvirix.WWF)Engine.Of(retail);
        }

        // ---- one transaction per component ------------------------------------------------------------------------

        [Fact]
        public void RetailAuthorizeIsApproved()
        {
            var retail = NewRetail("1000", "4111111111111111");

            EngineOf(retail).Sv();

            Assert.True(retail.Response.Approved);
            Assert.Equal("000", retail.Response.Code);
            Assert.StartsWith("AP", retail.Response.ApprovalCode);
            Assert.Equal(15, retail.Response.TransactionId.Trim().Length);
        }

        [Fact]
        public void RegisterReturnsDidAndUrls()
        {
            var register = new Fdmsregister();
            register.URL = Url;
            register.MerchantNumber = "000000012345";
            register.MerchantTerminalNumber = "123456";
            register.TransactionNumber = "0000001V016XX0";

            ((calvirix.WWy)Engine.Of(register)).w();

            Assert.Equal(DatawireHost.DidOf("000000012345|123456"), register.DatawireId);
            Assert.StartsWith(Url.TrimEnd('/'), register.PrimaryDiscoveryURL);
            Assert.StartsWith(Url.TrimEnd('/'), register.SecondaryDiscoveryURL);
        }

        [Fact]
        public void GiftCardRedeemIsApproved()
        {
            var gift = new Fdmsgiftcard();
            gift.URL = Url;
            gift.DatawireId = "00010000000000000001";
            gift.MerchantNumber = "00000012345";
            gift.MerchantTerminalNumber = "123456";
            gift.TransactionNumber = "0000001";
            gift.AlternateMerchantId = "12345678901";
            gift.Card = new CCCard("7777000011112222", 12, 2030);
            gift.TransactionAmount = "1000";

            ((calvirix.Zv)Engine.Of(gift)).bd();

            Assert.Equal("00", gift.Response.Code);
            Assert.Equal(6, gift.Response.AuthorizationCode.Length);
        }

        [Fact]
        public void ReversalIsAccepted()
        {
            var reversal = new Fdmsreversal();
            reversal.URL = Url;
            reversal.DatawireId = "00010000000000000001";
            reversal.MerchantNumber = "000000012345";
            reversal.MerchantTerminalNumber = "123456";
            reversal.TransactionNumber = "0000002V016XX0";
            reversal.Card = new CCCard("4111111111111111", 12, 2030);
            reversal.AuthorizedAmount = "1000";
            reversal.ApprovalCode = "123456";

            ((calvirix.WWK)Engine.Of(reversal)).Li();

            Assert.True(reversal.Response.Approved);
        }

        // ---- rules ----------------------------------------------------------------------------------------------------

        [Fact]
        public void AmountEndingIn51IsDeclined()
        {
            var retail = NewRetail("1051", "4111111111111111");

            EngineOf(retail).Sv();

            Assert.False(retail.Response.Approved);
            Assert.Equal("", retail.Response.ApprovalCode);
        }

        [Fact]
        public void StatusOtherThanOkRaises530()
        {
            var retail = NewRetail("1000", "4111111111111111");
            retail.DatawireId = "";

            var e = Assert.Throws<calvirix.ru>(() => EngineOf(retail).Sv());

            Assert.Equal(530, e.u());
            Assert.Contains("AuthenticationError", e.F());
        }

        [Fact]
        public void ReturnCodeOtherThan000Raises531()
        {
            var retail = NewRetail("1000", "4111111111111111");
            EngineOf(retail).j("ServiceId=999");

            var e = Assert.Throws<calvirix.ru>(() => EngineOf(retail).Sv());

            Assert.Equal(531, e.u());
            Assert.Contains("unavailable", e.F());
        }

        [Fact]
        public void Base64PayloadIsAnsweredInBase64()
        {
            var retail = NewRetail("1000", "4111111111111111");
            EngineOf(retail).j("B64Payloads=true");

            EngineOf(retail).Sv();

            Assert.True(retail.Response.Approved);
            Assert.StartsWith("AP", retail.Response.ApprovalCode);
        }
    }
}
