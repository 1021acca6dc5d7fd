using System;
using System.Linq;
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

        // A component of the family pointed at the stand-in, with the settings every request carries set through its
        // public properties (the components share no base type that declares them; Emvkeymgr has no ReferenceNumber).
        private T OnHost<T>(string stan) where T : new()
        {
            var component = new T();
            Set(component, "URL", Url);
            Set(component, "DatawireId", "00010000000000000001");
            Set(component, "GroupId", "10001");
            Set(component, "MerchantId", "RCTST0000005001");
            Set(component, "MerchantTerminalNumber", terminal);
            Set(component, "TransactionNumber", "0000001V016XX0");
            Set(component, "STAN", stan);
            Set(component, "TPPID", "RSO024");
            if (typeof(T).GetProperty("ReferenceNumber") != null)
                Set(component, "ReferenceNumber", stan);
            return component;
        }

        private static void Set(object component, string property, object value)
        {
            component.GetType().GetProperty(property).SetValue(component, value, null);
        }

        private Fdmsrcretail NewRetail(string amount, string card, string stan)
        {
            var retail = OnHost<Fdmsrcretail>(stan);
            retail.Card = new CCCard(card, 12, 2030);
            retail.TransactionAmount = amount;
            return retail;
        }

        // The number with its Luhn check digit appended, so any terminal number gives a valid card.
        private static string WithCheckDigit(string number)
        {
            int sum = 0;
            for (int i = 0; i < number.Length; i++)
            {
                int d = number[number.Length - 1 - i] - '0';
                sum += i % 2 == 0 ? (d * 2 > 9 ? d * 2 - 9 : d * 2) : d;
            }
            return number + (10 - sum % 10) % 10;
        }

        // A benefit component on a card of this test's terminal, with its PIN.
        private Fdmsrcbenefit NewBenefit(FdmsrcbenefitBenefitTypes type, string amount, string stan)
        {
            var benefit = OnHost<Fdmsrcbenefit>(stan);
            benefit.BenefitType = type;
            benefit.MerchantFNSNumber = "1234567";
            benefit.Card = new CCCard(WithCheckDigit("5077" + terminal + "000") + "=30121011000012345678", 1);
            benefit.EncryptedPIN = "1234567890ABCDEF";
            benefit.KSN = "FFFF9876543210E00001";
            benefit.TransactionAmount = amount;
            return benefit;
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
            var ecommerce = OnHost<Fdmsrcecommerce>("000201");
            ecommerce.OrderNumber = "ORD000201";
            ecommerce.MerchantURL = "shop.example.com";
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
            var healthcare = OnHost<Fdmsrchealthcare>("000301");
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
            var debit = OnHost<Fdmsrcdebit>("000401");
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
            var benefit = NewBenefit(FdmsrcbenefitBenefitTypes.ebtSNAP, "1500", "000501");

            ((calvirix.WGP)Engine.Of(benefit)).vf();

            Assert.Equal("000", benefit.Response.Code);
            Assert.Equal("10000", benefit.Response.BeginningBalance);
            Assert.Equal("8500", benefit.Response.EndingBalance);
        }

        [Fact]
        public void EwicPurchaseAnswersTheItemsAndTheCategoriesLeft()
        {
            var benefit = NewBenefit(FdmsrcbenefitBenefitTypes.ebteWIC, "3000", "000511");
            // Two items of category 07/003 (10 left: the second is cut to 6) and one of 40/110.
            foreach (var item in new[] { "070038000563:4", "070038111112:8", "4011:2" })
                benefit.EWICDetails.Add(new FDMSRcEWICDetail { UpcPluData = item.Split(':')[0], UpcQuantity = item.Split(':')[1], UpcItemPrice = "250" });

            ((calvirix.WGP)Engine.Of(benefit)).vf();

            Assert.Equal("000", benefit.Response.Code);
            Assert.Equal(new[] { "00004:00004:00", "00006:00008:01", "00002:00002:00" },
                benefit.ResponseEWICDetails.Select(d => d.UpcQuantity + ":" + d.OriginalQuantity + ":" + d.ActionCode));
            Assert.Equal(new[] { "07/003:00000", "40/110:00008" },
                benefit.ResponseEWICBalanceInfo.Select(b => b.CategoryCode + "/" + b.SubCategoryCode + ":" + b.Quantity));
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
            record.LodgingPhoneNumber = "5551234567";
            record.HotelNoShow = true;
            string aggregate = ((calvirix.WGv)Engine.Of(record)).T();

            var parsed = new Fdmsrcdetailrecord();
            ((calvirix.WGv)Engine.Of(parsed)).E(aggregate);

            Assert.Equal("4111111111111111", parsed.CardNumber);
            Assert.Equal("123456", parsed.ApprovalCode);
            Assert.Equal("000601", parsed.STAN);
            Assert.Equal("000601", parsed.ReferenceNumber);
            Assert.Equal("1234", parsed.SettlementAmount);
            Assert.Equal("5551234567", parsed.LodgingPhoneNumber);
            Assert.True(parsed.HotelNoShow);
        }

        [Fact]
        public void KeyManagerDownloadsTheKeysBlockByBlock()
        {
            var keys = OnHost<Emvkeymgr>("000701");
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

            // A second download replaces the keys of the first.
            keys.STAN = "000702";
            engine.Z();
            Assert.Equal(3, keys.KeyDetails.Count);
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
            EngineOf(sale).j("AltMerchantName=BEN & JERRY");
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
        public void EbtSaleReversalPutsTheBalanceBack()
        {
            var sale = NewBenefit(FdmsrcbenefitBenefitTypes.ebtSNAP, "2000", "001051");
            ((calvirix.WGP)Engine.Of(sale)).vf();
            Assert.Equal("8000", sale.Response.EndingBalance);

            var reversal = NewBenefit(FdmsrcbenefitBenefitTypes.ebtSNAP, "2000", "001052");
            ((calvirix.WGP)Engine.Of(reversal)).St(((calvirix.WGP)Engine.Of(sale)).vo());
            reversal.ReversalTransactionType = FdmsrcbenefitReversalTransactionTypes.frttSale;
            ((calvirix.WGP)Engine.Of(reversal)).vp();
            Assert.Equal("000", reversal.Response.Code);

            var inquiry = NewBenefit(FdmsrcbenefitBenefitTypes.ebtSNAP, "", "001053");
            ((calvirix.WGP)Engine.Of(inquiry)).vS();
            Assert.Equal("10000", inquiry.Response.EndingBalance);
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
            var keys = OnHost<Emvkeymgr>("001201");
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
            var keys = OnHost<Emvkeymgr>("001301");
            keys.TPPID = "";

            var e = Assert.Throws<calvirix.ru>(() => ((calvirix.ZG)Engine.Of(keys)).Z());

            Assert.Equal(801, e.u());
            Assert.Contains("TPPID", e.F());

            // Platform 1 (Paymentech): a reply without a more-data or final status record (the stand-in answers it like
            // an authorization) ends the download instead of resending the request forever.
            using (var paymentech = Listener.Start("paymentech", 0))
            {
                keys = new Emvkeymgr();
                keys.URL = "http://127.0.0.1:" + paymentech.Port + "/NetConnect/controller";
                keys.MerchantId = "700000001234";
                keys.MerchantTerminalNumber = "001";
                keys.ClientNumber = "0002";
                keys.UserId = "user";
                keys.Password = "secret";
                var engine = (calvirix.ZG)Engine.Of(keys);
                engine.u(1);

                Assert.True(System.Threading.Tasks.Task.Run(() => engine.Z()).Wait(10000));
                Assert.Empty(keys.KeyDetails);
            }
        }
    }
}
