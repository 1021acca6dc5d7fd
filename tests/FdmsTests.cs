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

        // A component pointed at the stand-in, with the settings every request carries set through its public
        // properties (the components share no base type that declares them).
        private T OnHost<T>() where T : new()
        {
            var component = new T();
            Set(component, "URL", Url);
            Set(component, "DatawireId", "00010000000000000001");
            Set(component, "MerchantNumber", "000000012345");
            Set(component, "MerchantTerminalNumber", "123456");
            Set(component, "TransactionNumber", "0000001V016XX0");
            return component;
        }

        private static void Set(object component, string property, object value)
        {
            component.GetType().GetProperty(property).SetValue(component, value, null);
        }

        private Fdmsretail NewRetail(string amount, string card)
        {
            var retail = OnHost<Fdmsretail>();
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
            // Reply field 1 is the approval code (ZF.SD settles it as such); ZF.E() puts it in Code.
            Assert.StartsWith("AP", retail.Response.Code);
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
        public void GiftCardActivateLoadRedeemVoidMoveTheBalance()
        {
            var gift = new Fdmsgiftcard();
            gift.URL = Url;
            gift.DatawireId = "00010000000000000001";
            gift.MerchantNumber = "00000012345";
            gift.MerchantTerminalNumber = "123456";
            gift.TransactionNumber = "0000001";
            gift.AlternateMerchantId = "12345678901";
            gift.Card = new CCCard("7777000011112222", 12, 2030);
            var engine = (calvirix.Zv)Engine.Of(gift);

            gift.TransactionAmount = "5000";
            engine.bo();
            gift.TransactionAmount = "2000";
            engine.bA();
            gift.TransactionAmount = "3000";
            engine.bd();
            Assert.Equal("00", gift.Response.Code);
            Assert.Equal(6, gift.Response.AuthorizationCode.Length);
            Assert.Equal(4000, long.Parse(gift.Response.AccountBalance));
            var kept = (FDMSGiftResponse)gift.Response.Clone();
            // The reversal carries the last request (the redemption) and undoes it, as a void does.
            engine.bv();
            Assert.Equal(7000, long.Parse(gift.Response.AccountBalance));
            Assert.Equal(4000, long.Parse(kept.AccountBalance));
            engine.bd();
            engine.bh();

            Assert.Equal(7000, long.Parse(gift.Response.AccountBalance));

            // A partial redemption goes out as 600 without an amount and takes all that is left.
            gift.RedemptionType = FdmsgiftcardRedemptionTypes.rtPartialRedemption;
            engine.bd();
            Assert.Equal("00", gift.Response.Code);
            Assert.Equal(0, long.Parse(gift.Response.AccountBalance));
        }

        [Fact]
        public void ReversalIsAccepted()
        {
            var reversal = OnHost<Fdmsreversal>();
            reversal.Card = new CCCard("4111111111111111", 12, 2030);
            reversal.AuthorizedAmount = "1000";
            reversal.ApprovalCode = "123456";

            ((calvirix.WWK)Engine.Of(reversal)).Li();

            Assert.True(reversal.Response.Approved);
        }

        [Fact]
        public void DebitSaleIsApproved()
        {
            var debit = OnHost<Fdmsdebit>();
            debit.Card = new CCCard("4111111111111111=30121010000012300000", 1);
            debit.TransactionAmount = "2500";
            debit.ReceiptNumber = "000001";
            debit.EncryptedPIN = "0123456789ABCDEF";
            debit.KSN = "FFFF9876543210E00001";

            ((calvirix.ZE)Engine.Of(debit)).R();

            Assert.True(debit.Response.Approved);
            Assert.StartsWith("AP", debit.Response.Code);
        }

        [Fact]
        public void BenefitCashSaleIsApproved()
        {
            var benefit = OnHost<Fdmsbenefit>();
            benefit.BenefitType = FdmsbenefitBenefitTypes.btCashBenefit;
            benefit.Card = new CCCard("5076800000000001=30121010000012300000", 1);
            benefit.TransactionAmount = "2000";
            benefit.CashBack = "500";
            benefit.ReceiptNumber = "000002";
            benefit.EncryptedPIN = "0123456789ABCDEF";
            benefit.KSN = "FFFF9876543210E00002";

            ((calvirix.Zy)Engine.Of(benefit)).i();

            Assert.True(benefit.Response.Approved);
        }

        [Fact]
        public void ECommerceAuthorizeIsApproved()
        {
            var ecommerce = OnHost<Fdmsecommerce>();
            ecommerce.Card = new CCCard("4111111111111111", 12, 2030);
            ecommerce.TransactionAmount = "3000";
            ecommerce.CustomerAddress = "1 Main St";
            ecommerce.CustomerZip = "27713";
            ecommerce.PurchaseIdentifier = "ORDER5";
            ecommerce.TPPID = "ABC123";
            ecommerce.VisaIdentifier = "12345678901234567";

            ((calvirix.Zm)Engine.Of(ecommerce)).J();

            Assert.True(ecommerce.Response.Approved);
        }

        [Fact]
        public void HotelAuthorizeIsApproved()
        {
            var hotel = OnHost<Fdmshotel>();
            hotel.Card = new CCCard("4111111111111111", 12, 2030);
            hotel.CardholderName = "ANN LEE";
            hotel.TransactionAmount = "30000";
            hotel.ArrivalDate = "0601";
            hotel.DepartureDate = "0603";
            hotel.StayDuration = 2;
            hotel.RoomRate = "15000";
            hotel.TPPID = "ABC123";
            hotel.VisaIdentifier = "12345678901234567";

            ((calvirix.Zq)Engine.Of(hotel)).Sv();

            Assert.True(hotel.Response.Approved);
            Assert.Contains("<StayDuration>2</StayDuration>", ((calvirix.Zq)Engine.Of(hotel)).bb());
        }

        [Fact]
        public void HealthcareAuthorizeIsApproved()
        {
            var healthcare = OnHost<Fdmshealthcare>();
            healthcare.Card = new CCCard("4111111111111111", 12, 2030);
            healthcare.TransactionAmount = "4000";
            healthcare.TotalMedicalAmount = "4000";
            healthcare.PrescriptionAmount = "4000";
            healthcare.TPPID = "ABC123";
            healthcare.VisaIdentifier = "12345678901234567";

            ((calvirix.ZL)Engine.Of(healthcare)).Y();

            Assert.True(healthcare.Response.Approved);
        }

        [Fact]
        public void Level3AddendumIsParsedBack()
        {
            var level3 = new Fdmslevel3();
            level3.CardType = Fdmslevel3CardTypes.fctVisa;
            level3.MerchantTaxId = "TAX99";
            var item = new FDMSLineItem();
            item.Description = "Widget";
            item.ProductCode = "W1";
            item.Quantity = 2;
            item.UnitCost = "500";
            item.Total = "1000";
            level3.LineItems.Add(item);
            string addendum = ((calvirix.Zh)Engine.Of(level3)).F();

            var parsed = new Fdmslevel3();
            ((calvirix.Zh)Engine.Of(parsed)).j("ParseAggregate=" + addendum);

            Assert.Contains("<ItemDescription>Widget</ItemDescription>", addendum);
            Assert.Equal("TAX99", parsed.MerchantTaxId);
            Assert.Equal(Fdmslevel3CardTypes.fctVisa, parsed.CardType);
        }

        [Fact]
        public void AvsAndCvvOnlyReturnsAvsResult()
        {
            var retail = NewRetail("0", "4111111111111111");
            retail.CustomerAddress = "1 Main St";
            retail.CustomerZip = "27713";

            EngineOf(retail).Sb();

            Assert.True(retail.Response.Approved);
            // With cvr 4 ZF.Dm reads the AVS result as the second field; ZF.E() puts it in ApprovalCode.
            Assert.Equal("Y", retail.Response.ApprovalCode);
        }

        [Fact]
        public void BalanceInquiryShowsDebitSale()
        {
            var retail = NewRetail("0", "4111111111111111");
            EngineOf(retail).SW();
            long before = long.Parse(retail.Response.BalanceAmount);

            var debit = OnHost<Fdmsdebit>();
            debit.Card = new CCCard("4111111111111111=30121010000012300000", 1);
            debit.TransactionAmount = "2500";
            debit.ReceiptNumber = "000003";
            debit.EncryptedPIN = "0123456789ABCDEF";
            debit.KSN = "FFFF9876543210E00001";
            ((calvirix.ZE)Engine.Of(debit)).R();
            EngineOf(retail).SW();

            Assert.Equal("840", retail.Response.BalanceCurrency);
            Assert.Equal(before - 2500, long.Parse(retail.Response.BalanceAmount));
        }

        [Fact]
        public void BenefitBalanceInquiryShowsSale()
        {
            var benefit = OnHost<Fdmsbenefit>();
            benefit.BenefitType = FdmsbenefitBenefitTypes.btFoodStamps;
            benefit.Card = new CCCard("5076800000000001=30121010000012300000", 1);
            benefit.EncryptedPIN = "0123456789ABCDEF";
            benefit.KSN = "FFFF9876543210E00002";
            var engine = (calvirix.Zy)Engine.Of(benefit);
            engine.s();
            long before = long.Parse(benefit.Response.FoodStampAvailableBalance);

            benefit.TransactionAmount = "1500";
            engine.i();
            engine.s();

            Assert.Equal(before - 1500, long.Parse(benefit.Response.FoodStampAvailableBalance));
            Assert.Equal(benefit.Response.FoodStampAvailableBalance, benefit.Response.FoodStampLedgerBalance);
        }

        // ---- rules ----------------------------------------------------------------------------------------------------

        [Fact]
        public void AmountEndingIn51IsDeclined()
        {
            var retail = NewRetail("1051", "4111111111111111");

            EngineOf(retail).Sv();

            Assert.False(retail.Response.Approved);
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
            Assert.StartsWith("AP", retail.Response.Code);
        }

        // ---- settlement ---------------------------------------------------------------------------------------------

        // A detail record loaded from an approved retail authorization of the amount.
        private Fdmsdetailrecord DetailOf(string amount)
        {
            var retail = NewRetail(amount, "4111111111111111");
            EngineOf(retail).Sv();
            var record = new Fdmsdetailrecord();
            ((calvirix.Zt)Engine.Of(record)).L(EngineOf(retail).SD());
            record.Gratuity = "0";
            return record;
        }

        private static string Aggregate(Fdmsdetailrecord record) => ((calvirix.Zt)Engine.Of(record)).B();

        private static string Level2(Fdmslevel2CardTypes cardType)
        {
            var level2 = new Fdmslevel2();
            level2.CardType = cardType;
            level2.TaxAmount = "80";
            level2.PurchaseIdentifier = "PO1";
            return ((calvirix.ZC)Engine.Of(level2)).R();
        }

        private static string Level3(Fdmslevel3CardTypes cardType)
        {
            var level3 = new Fdmslevel3();
            level3.CardType = cardType;
            level3.LineItems.Add(new FDMSLineItem { Description = "Widget", ProductCode = "W1", Quantity = 2, UnitCost = "500", Total = "1000" });
            return ((calvirix.Zh)Engine.Of(level3)).F();
        }

        private Fdmssettle NewSettle(params FDMSRecordType[] records)
        {
            var settle = new Fdmssettle();
            settle.URL = Url;
            settle.DatawireId = "00010000000000000001";
            settle.MerchantNumber = "000000054321";
            settle.MerchantTerminalNumber = "123456";
            settle.BatchSequenceNumber = "1";
            foreach (var record in records) settle.DetailRecords.Add(record);
            return settle;
        }

        [Fact]
        public void SettlementWithBothAddendaAndAVoidIsAccepted()
        {
            var record = DetailOf("1150");
            Assert.Equal("1150", record.SettlementAmount);
            record.IndustryType = FdmsdetailrecordIndustryTypes.fitECommerce;
            string sale = Aggregate(record);
            record.TransactionType = FdmsdetailrecordTransactionTypes.fttVoid;
            record.SettlementAmount = "2575";
            var settle = NewSettle(new FDMSRecordType(sale, Level2(Fdmslevel2CardTypes.fctVisa) + Level3(Fdmslevel3CardTypes.fctVisa)),
                                   new FDMSRecordType(Aggregate(record)));
            settle.IndustryType = FdmssettleIndustryTypes.fitECommerce;
            settle.ApiVersion = "017XX1";
            settle.MerchantServiceNumber = "8005551234";
            string sent = "";
            settle.OnDataPacketOut += (sender, e) => sent += e.DataPacket;

            ((calvirix.WWa)Engine.Of(settle)).V();

            // The host accepts the trailer only if its count and net (11.50: the void adds nothing) match what it got.
            Assert.Equal("ACCEPTED", settle.Response.BatchStatus);
            Assert.Equal("000001", settle.Response.BatchNumber);
            Assert.Contains("<ClientRef>0000001V017XX1</ClientRef>", sent);
            Assert.Contains("<ClientRef>0000002V017XX1</ClientRef>", sent);
            Assert.Contains("G.96PC2", sent);
            Assert.Contains("G.96PCD", sent);
            // The direct marketing record D01 carries the merchant service number.
            Assert.Matches("G.96D01[^<]*8005551234", sent);
        }

        [Fact]
        public void SettlementRefusesBadBatches()
        {
            string sale = Aggregate(DetailOf("1000"));
            void Refused(Fdmssettle settle, int code, string text)
            {
                var e = Assert.Throws<calvirix.ru>(() => ((calvirix.WWa)Engine.Of(settle)).V());
                Assert.Equal(code, e.u());
                Assert.Contains(text, e.F());
            }
            var noVersion = NewSettle(new FDMSRecordType(sale));
            noVersion.ApiVersion = "";
            Refused(noVersion, 593, "ApiVersion");
            Refused(NewSettle(new FDMSRecordType(sale, Level3(Fdmslevel3CardTypes.fctVisa))), 593, "without also presenting Level2");
            Refused(NewSettle(new FDMSRecordType(sale, Level2(Fdmslevel2CardTypes.fctVisa) + Level3(Fdmslevel3CardTypes.fctMasterCard))), 593, "CardTypes do not match");
            var hotel = NewSettle(new FDMSRecordType(sale));
            hotel.IndustryType = FdmssettleIndustryTypes.fitHotel;
            Refused(hotel, 602, "industry type");
        }
    }
}
