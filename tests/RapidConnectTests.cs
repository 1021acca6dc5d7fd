using System;
using System.Threading;
using Stubs;
using Xunit;

namespace IxraRa.SyneLio.Tests
{
    /// <summary>
    /// The FDMS Rapid Connect components and Emvkeymgr over the Datawire envelope against the stand-in Datawire host
    /// with its GMF handler (stubs/DatawireHost.cs, stubs/RapidConnectHost.cs), behind the licence check: each test sets
    /// the public properties, calls the engine method the public method calls after RTKCheck(), and reads the result
    /// through the public properties.
    /// </summary>
    public class RapidConnectTests : IDisposable
    {
        private readonly Listener host = Listener.Start("datawire", 0);

        // Each test runs on a terminal of its own, so the host's batches of the tests don't mix.
        private static int terminals;
        private readonly string terminal = (1000 + Interlocked.Increment(ref terminals)).ToString("D8");

        public void Dispose()
        {
            host.Dispose();
        }

        private string Url
        {
            get { return "http://127.0.0.1:" + host.Port + "/"; }
        }

        private Fdmsrcretail NewRetail(string amount, string card, string stan)
        {
            var retail = new Fdmsrcretail();
            retail.URL = Url;
            retail.DatawireId = "00010000000000000001";
            retail.GroupId = "10001";
            retail.MerchantId = "RCTST0000005001";
            retail.MerchantTerminalNumber = terminal;
            retail.TransactionNumber = "0000001V016XX0";
            retail.STAN = stan;
            retail.ReferenceNumber = stan;
            retail.TPPID = "RSO024";
            retail.Card = new CCCard(card, 12, 2030);
            retail.TransactionAmount = amount;
            return retail;
        }

        private static calvirix.WGJ EngineOf(Fdmsrcretail retail)
        {
            return (calvirix.WGJ)Engine.Of(retail);
        }

        // ---- one transaction per component ------------------------------------------------------------------------

        [Fact]
        public void RetailSaleIsApproved()
        {
            var retail = NewRetail("1000", "4111111111111111", "000101");

            EngineOf(retail).vf();

            Assert.Equal("000", retail.Response.Code);
            Assert.Equal("APPROVAL", retail.Response.Text);
            Assert.Equal(6, retail.Response.ApprovalCode.Length);
            Assert.Equal("1000", retail.Response.AuthorizedAmount);
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), retail.Response.SettlementDate);
            Assert.Equal("OK", retail.Response.DatawireStatus);
        }

        [Fact]
        public void EcommerceMasterCardAuthOnlyIsApproved()
        {
            var ecommerce = new Fdmsrcecommerce();
            ecommerce.URL = Url;
            ecommerce.DatawireId = "00010000000000000001";
            ecommerce.GroupId = "10001";
            ecommerce.MerchantId = "RCTST0000005001";
            ecommerce.MerchantTerminalNumber = terminal;
            ecommerce.TransactionNumber = "0000002V016XX0";
            ecommerce.STAN = "000201";
            ecommerce.ReferenceNumber = "000201";
            ecommerce.OrderNumber = "ORD000201";
            ecommerce.MerchantURL = "shop.example.com";
            ecommerce.TPPID = "RSO024";
            ecommerce.Card = new CCCard("5454545454545454", 12, 2030);
            ecommerce.CustomerAddress = "1 Main St";
            ecommerce.CustomerZip = "12345";
            ecommerce.TransactionAmount = "2500";
            var engine = (calvirix.WGu)Engine.Of(ecommerce);
            engine.j("AuthorizationIndicator=1");

            engine.vw();

            Assert.Equal("000", ecommerce.Response.Code);
            Assert.Equal(6, ecommerce.Response.ApprovalCode.Length);
        }

        [Fact]
        public void HealthcareSaleIsApproved()
        {
            var healthcare = new Fdmsrchealthcare();
            healthcare.URL = Url;
            healthcare.DatawireId = "00010000000000000001";
            healthcare.GroupId = "10001";
            healthcare.MerchantId = "RCTST0000005001";
            healthcare.MerchantTerminalNumber = terminal;
            healthcare.TransactionNumber = "0000003V016XX0";
            healthcare.STAN = "000301";
            healthcare.ReferenceNumber = "000301";
            healthcare.TPPID = "RSO024";
            healthcare.Card = new CCCard("4111111111111111", 12, 2030);
            healthcare.TransactionAmount = "3000";
            healthcare.TotalMedicalAmount = "3000";
            healthcare.PrescriptionAmount = "3000";

            ((calvirix.WGC)Engine.Of(healthcare)).vf();

            Assert.Equal("000", healthcare.Response.Code);
            Assert.Equal(6, healthcare.Response.ApprovalCode.Length);
        }

        [Fact]
        public void DebitSaleWithPinIsApproved()
        {
            var debit = new Fdmsrcdebit();
            debit.URL = Url;
            debit.DatawireId = "00010000000000000001";
            debit.GroupId = "10001";
            debit.MerchantId = "RCTST0000005001";
            debit.MerchantTerminalNumber = terminal;
            debit.TransactionNumber = "0000004V016XX0";
            debit.STAN = "000401";
            debit.ReferenceNumber = "000401";
            debit.TPPID = "RSO024";
            debit.Card = new CCCard("4111111111111111=30121011000012345678", 1);
            debit.EncryptedPIN = "1234567890ABCDEF";
            debit.KSN = "FFFF9876543210E00001";
            debit.TransactionAmount = "4000";

            ((calvirix.WGm)Engine.Of(debit)).vf();

            Assert.Equal("000", debit.Response.Code);
            Assert.Equal("4000", debit.Response.AuthorizedAmount);
        }

        [Fact]
        public void BenefitSaleReportsTheBalances()
        {
            var benefit = new Fdmsrcbenefit();
            benefit.URL = Url;
            benefit.DatawireId = "00010000000000000001";
            benefit.GroupId = "10001";
            benefit.MerchantId = "RCTST0000005001";
            benefit.MerchantTerminalNumber = terminal;
            benefit.TransactionNumber = "0000005V016XX0";
            benefit.STAN = "000501";
            benefit.ReferenceNumber = "000501";
            benefit.TPPID = "RSO024";
            benefit.BenefitType = FdmsrcbenefitBenefitTypes.ebtSNAP;
            benefit.MerchantFNSNumber = "1234567";
            benefit.Card = new CCCard("5077" + terminal + "0006=30121011000012345678", 1);
            benefit.EncryptedPIN = "1234567890ABCDEF";
            benefit.KSN = "FFFF9876543210E00001";
            benefit.TransactionAmount = "1500";

            ((calvirix.WGP)Engine.Of(benefit)).vf();

            Assert.Equal("000", benefit.Response.Code);
            Assert.Equal("10000", benefit.Response.BeginningBalance);
            Assert.Equal("8500", benefit.Response.EndingBalance);
        }

        [Fact]
        public void DetailRecordAggregateIsParsedBack()
        {
            var record = new Fdmsrcdetailrecord();
            record.CardNumber = "4111111111111111";
            record.CardExpMonth = 12;
            record.CardExpYear = 2030;
            record.ApprovalCode = "123456";
            record.STAN = "000601";
            record.ReferenceNumber = "000601";
            record.SettlementAmount = "1234";
            record.IndustryType = FdmsrcdetailrecordIndustryTypes.fitRcRetail;
            string aggregate = ((calvirix.WGv)Engine.Of(record)).T();

            var parsed = new Fdmsrcdetailrecord();
            ((calvirix.WGv)Engine.Of(parsed)).E(aggregate);

            Assert.Equal("4111111111111111", parsed.CardNumber);
            Assert.Equal("123456", parsed.ApprovalCode);
            Assert.Equal("000601", parsed.STAN);
            Assert.Equal("000601", parsed.ReferenceNumber);
            Assert.Equal("1234", parsed.SettlementAmount);
        }

        [Fact]
        public void KeyManagerDownloadsTheKeysBlockByBlock()
        {
            var keys = NewKeyManager("0000007V016XX0", "000701");
            var engine = (calvirix.ZG)Engine.Of(keys);
            engine.j("KeyBlockSize=200");

            engine.Z();

            Assert.Equal(3, keys.KeyDetails.Count);
            Assert.Equal("A000000003", keys.KeyDetails[0].KeyId);
            Assert.Equal("92", keys.KeyDetails[0].KeyIndex);
            Assert.Equal(176, keys.KeyDetails[2].Modulus.Length);
            Assert.Equal("03", keys.KeyDetails[2].Exponent);
            Assert.Equal(RapidConnectPayloadHandler.KeyFileDate, keys.KeyFileDate);
            Assert.Equal(RapidConnectPayloadHandler.KeyFile.Length, keys.KeyFileSize);
            Assert.Equal(RapidConnectPayloadHandler.KeyFile, engine.j("KeyData"));
        }

        // ---- rules ----------------------------------------------------------------------------------------------------

        [Fact]
        public void AmountEndingIn51IsDeclined()
        {
            var retail = NewRetail("1051", "4111111111111111", "000801");

            EngineOf(retail).vf();

            Assert.Equal("116", retail.Response.Code);
            Assert.Equal("DECLINE", retail.Response.Text);
            Assert.Equal("", retail.Response.ApprovalCode);
        }

        [Fact]
        public void MalformedRequestGetsARejectResponse()
        {
            // A mistyped card number (check digit wrong): the host rejects the request, the engine raises its ErrorData.
            var retail = NewRetail("1000", "4111111111111112", "000901");

            var e = Assert.Throws<calvirix.ru>(() => EngineOf(retail).vf());

            Assert.Equal(519, e.u());
            Assert.Contains("check digit", e.F());
            Assert.Equal("109", retail.Response.Code);
        }

        [Fact]
        public void SaleIsReversedFromItsAggregateOnce()
        {
            var sale = NewRetail("1000", "4111111111111111", "001001");
            EngineOf(sale).vf();
            string aggregate = EngineOf(sale).vo();

            var reversal = NewRetail("", "4111111111111111", "001002");
            EngineOf(reversal).St(aggregate);
            reversal.ReversalTransactionType = FdmsrcretailReversalTransactionTypes.frttSale;
            EngineOf(reversal).vp();

            Assert.Equal("000", reversal.Response.Code);
            Assert.Equal(sale.Response.ApprovalCode, reversal.Response.ApprovalCode);

            reversal.STAN = "001003";
            EngineOf(reversal).vp();

            Assert.Equal("116", reversal.Response.Code);
            Assert.Equal("ALREADY REVERSED", reversal.Response.Text);
        }

        [Fact]
        public void HostTotalsCountTheBatchAndCloseIt()
        {
            EngineOf(NewRetail("1000", "4111111111111111", "001101")).vf();
            EngineOf(NewRetail("2500", "4111111111111111", "001102")).vf();
            EngineOf(NewRetail("1051", "4111111111111111", "001103")).vf();
            EngineOf(NewRetail("500", "4111111111111111", "001104")).vn();

            var totals = NewRetail("", "4111111111111111", "001105");
            EngineOf(totals).j("HostTotalsPassword=secret");
            EngineOf(totals).vB();

            Assert.Equal("000", totals.Response.Code);
            Assert.Equal("TOTALS 3 3000", totals.Response.Text);

            totals.STAN = "001106";
            EngineOf(totals).vB();

            Assert.Equal("TOTALS 0 000", totals.Response.Text);
        }

        [Fact]
        public void KeyManagerChecksForAnUpdateBeforeAndAfterTheDownload()
        {
            var keys = NewKeyManager("0000012V016XX0", "001201");
            var engine = (calvirix.ZG)Engine.Of(keys);

            engine.WG();
            Assert.True(keys.UpdateAvailable);

            keys.STAN = "001202";
            engine.Z();
            Assert.Equal(3, keys.KeyDetails.Count);

            keys.STAN = "001203";
            engine.WG();
            Assert.False(keys.UpdateAvailable);
        }

        [Fact]
        public void KeyDownloadFaultRaises801()
        {
            var keys = NewKeyManager("0000013V016XX0", "001301");
            keys.TPPID = "";

            var e = Assert.Throws<calvirix.ru>(() => ((calvirix.ZG)Engine.Of(keys)).Z());

            Assert.Equal(801, e.u());
            Assert.Contains("TPPID", e.F());
        }

        private Emvkeymgr NewKeyManager(string transactionNumber, string stan)
        {
            var keys = new Emvkeymgr();
            keys.URL = Url;
            keys.DatawireId = "00010000000000000001";
            keys.GroupId = "10001";
            keys.MerchantId = "RCTST0000005001";
            keys.MerchantTerminalNumber = terminal;
            keys.TransactionNumber = transactionNumber;
            keys.STAN = stan;
            keys.TPPID = "RSO024";
            return keys;
        }
    }
}
