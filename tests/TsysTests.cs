using System;
using System.Collections.Generic;
using Stubs;
using Xunit;

namespace IxraRa.SyneLio.Tests
{
    /// <summary>
    /// The TSYS components against the stand-in TSYS host (stubs/TsysHost.cs) over plain TCP, behind the licence
    /// check: each test builds the public component, sets its public properties, points the engine at the stand-in
    /// through its Server/Port/SSLStartMode settings and calls the engine method the public method calls after
    /// RTKCheck().
    /// </summary>
    public class TsysTests : IDisposable
    {
        private const string Visa = "4111111111111111";
        private const string Track2 = "4111111111111111=30121010000000000000";
        private readonly Listener host = Listener.Start("tsys", 0);

        public void Dispose()
        {
            host.Dispose();
        }

        private static TSYSMerchant Merchant()
        {
            var merchant = new TSYSMerchant();
            merchant.BankId = "999995";
            merchant.Number = "888000000001";
            merchant.StoreNumber = "0001";
            merchant.TerminalNumber = "0001";
            merchant.CategoryCode = "5999";
            merchant.Zip = "30301";
            merchant.Name = "TEST MERCHANT";
            merchant.City = "ATLANTA";
            merchant.State = "GA";
            merchant.ServicePhone = "8005551212";
            return merchant;
        }

        private T PointAtHost<T>(T engine) where T : calvirix.ty
        {
            engine.j("Server=127.0.0.1");
            engine.j("Port=" + host.Port);
            engine.j("SSLStartMode=3");
            return engine;
        }

        private Tsysecommerce Ecommerce(string amount, string card = Visa)
        {
            var ecommerce = new Tsysecommerce();
            ecommerce.Merchant = Merchant();
            ecommerce.Card = new CCCard(card, 12, 2030);
            ecommerce.TransactionAmount = amount;
            ecommerce.TransactionNumber = 42;
            PointAtHost((calvirix.WnX)Engine.Of(ecommerce));
            return ecommerce;
        }

        private static calvirix.ru Fails(Action action)
        {
            return Assert.Throws<calvirix.ru>(action);
        }

        // ---- one transaction per component ----

        [Fact]
        public void EcommerceAuthorizationIsApproved()
        {
            var ecommerce = Ecommerce("1000");
            var events = new List<string>();
            ecommerce.OnConnected += (s, e) => events.Add("connected");
            ecommerce.OnDisconnected += (s, e) => events.Add("disconnected");

            ((calvirix.WnX)Engine.Of(ecommerce)).T();

            Assert.Equal("00", ecommerce.Response.ResponseCode);
            Assert.Equal(6, ecommerce.Response.ApprovalCode.Length);
            Assert.StartsWith("APPROVAL", ecommerce.Response.ResponseText);
            Assert.Equal("0042", ecommerce.Response.TransactionNumber);
            Assert.Equal(15, ecommerce.Response.TransactionId.Length);
            Assert.Equal(new[] { "connected", "disconnected" }, events);
        }

        [Fact]
        public void RetailSwipedAuthorizationIsApproved()
        {
            var retail = new Tsysretail();
            retail.Merchant = Merchant();
            retail.Card = new CCCard(Track2, 1);
            retail.TransactionAmount = "2500";
            retail.TransactionNumber = 7;
            var engine = PointAtHost((calvirix.WKG)Engine.Of(retail));

            engine.cv();

            Assert.Equal("00", retail.Response.ResponseCode);
            Assert.Equal("0007", retail.Response.TransactionNumber);

            // Settled, the detail record carries the track's account number, not the whole track.
            var settle = Settle(new TSYSRecordType(engine.ct()));
            var settleEngine = (calvirix.WKy)Engine.Of(settle);
            settleEngine.j("FriendlyEvents=true");
            var sent = new List<string>();
            settle.OnDataPacketOut += (s, e) => sent.Add(e.DataPacket);
            settleEngine.settle();

            Assert.Equal("GB", settle.Response.Code);
            Assert.Contains(sent, packet => packet.Contains(Visa.PadRight(22)));
        }

        [Fact]
        public void DebitSaleReadsTheDebitBlock()
        {
            var debit = Debit();
            var engine = (calvirix.Wnv)Engine.Of(debit);

            engine.C();

            Assert.Equal("00", debit.Response.ResponseCode);
            Assert.Equal("0001", debit.Response.DebitNetwork);
            Assert.Equal(debit.Response.ApprovalCode, debit.Response.DebitApproval);
        }

        [Fact]
        public void BenefitFoodStampPurchaseIsApproved()
        {
            var benefit = Benefit();
            var engine = (calvirix.Wnb)Engine.Of(benefit);

            engine.Y();

            Assert.Equal("00", benefit.Response.ResponseCode);
            Assert.Equal(TsysbenefitTransactionTypes.ettFoodStampPurchase, benefit.TransactionType);
        }

        [Fact]
        public void GiftCardPurchaseIsConfirmed()
        {
            var gift = Gift();
            var engine = (calvirix.Wnh)Engine.Of(gift);

            engine.k();

            Assert.Equal("00", gift.Response.ResponseCode);
            Assert.Equal(6, gift.Response.DebitApproval.Length);
        }

        [Fact]
        public void ReversalOfAnAuthorizationReadsItsDetailAggregate()
        {
            var ecommerce = Ecommerce("3000");
            ((calvirix.WnX)Engine.Of(ecommerce)).T();
            string aggregate = ((calvirix.WnX)Engine.Of(ecommerce)).ct();

            var reversal = new Tsysreversal();
            reversal.Merchant = Merchant();
            reversal.Card = new CCCard(Visa, 12, 2030);
            reversal.TransactionNumber = 43;
            var engine = PointAtHost((calvirix.WKW)Engine.Of(reversal));
            engine.x(aggregate);

            Assert.Equal(ecommerce.Response.ApprovalCode, reversal.ApprovalCode);
            Assert.Equal(ecommerce.Response.TransactionId, reversal.TransactionId);

            engine.vs();

            Assert.Equal("00", reversal.Response.ResponseCode);
        }

        [Fact]
        public void TerminalIsAuthenticatedAndDeactivated()
        {
            var terminal = new Tsysterminalmgr();
            terminal.Merchant = Merchant();
            terminal.AuthenticationCode = "AUTH1234";
            terminal.TransactionNumber = 11;
            var engine = PointAtHost((calvirix.SocketConnection)Engine.Of(terminal));

            engine.Open();

            Assert.Equal("00", terminal.Response.ResponseCode);
            Assert.Equal("GK8880000000010011", terminal.GenKey);

            engine.Close();

            Assert.Equal("00", terminal.Response.ResponseCode);
            Assert.Equal("APPROVED TD", terminal.Response.ResponseText.Trim());
        }

        [Fact]
        public void HealthCareAuthorizationIsApproved()
        {
            var health = new Tsyshealthcare();
            health.Merchant = Merchant();
            health.Card = new CCCard(Track2, 1);
            health.TransactionAmount = "5000";
            health.TotalMedicalAmount = "4000";
            health.PrescriptionAmount = "3000";
            health.VisionAmount = "1000";
            health.TransactionNumber = 12;
            var engine = PointAtHost((calvirix.WKH)Engine.Of(health));
            // Friendly events log the request before the parity bits are set.
            engine.j("FriendlyEvents=true");
            var sent = new List<string>();
            health.OnDataPacketOut += (s, e) => sent.Add(e.DataPacket);

            engine.cv();

            Assert.Equal("00", health.Response.ResponseCode);
            Assert.Contains(sent, packet => packet.Contains("HCA000000004000000000003000000000001000"));
        }

        [Fact]
        public void SettlementOfTwoAuthorizationsIsAccepted()
        {
            var settle = Settle(new TSYSRecordType(Authorized("1000")), new TSYSRecordType(Authorized("2000")));

            ((calvirix.WKy)Engine.Of(settle)).settle();

            Assert.Equal("GB", settle.Response.Code);
            Assert.Equal(5, settle.Batch.RecordCount);
            Assert.Equal(settle.Batch.RecordCount, settle.Response.RecordCount);
            Assert.Equal("0000000000003000", settle.Batch.NetDeposit);
            Assert.Equal(12, settle.Response.BatchNumber);
        }

        [Fact]
        public void DetailRecordIsBuiltAndParsedBack()
        {
            var record = new Tsysdetailrecord();
            record.TransactionType = TsysdetailrecordTransactionTypes.dttCardPresent;
            record.SettlementAmount = "1234";
            record.AuthorizedAmount = "1234";
            record.ResponseApprovalCode = "A12345";
            record.TransactionId = "123456789012345";
            record.IndustryType = TsysdetailrecordIndustryTypes.sitHotel;
            record.RenterName = "JANE DOE";
            string aggregate = ((calvirix.WnC)Engine.Of(record)).oY();

            var parsed = new Tsysdetailrecord();
            ((calvirix.WnC)Engine.Of(parsed)).Nl(aggregate);

            Assert.Equal("1234", parsed.SettlementAmount);
            Assert.Equal("A12345", parsed.ResponseApprovalCode);
            Assert.Equal("JANE DOE", parsed.RenterName);
            Assert.Equal(TsysdetailrecordIndustryTypes.sitHotel, parsed.IndustryType);
            Assert.Equal(TsysdetailrecordTransactionTypes.dttCardPresent, parsed.TransactionType);
        }

        [Fact]
        public void Level2AddendumGoesWithItsDetailIntoTheSettlement()
        {
            var level2 = new Tsyslevel2();
            level2.PurchaseOrderNumber = "PO-77";
            level2.LocalSalesTax = "125";
            string addendum = ((calvirix.WFC)Engine.Of(level2)).M();

            var settle = Settle(new TSYSRecordType(Authorized("1000"), addendum));
            ((calvirix.WKy)Engine.Of(settle)).settle();

            // Header, parameter, detail, its level 2 record and the trailer.
            Assert.Equal(5, settle.Batch.RecordCount);
            Assert.Equal("GB", settle.Response.Code);
        }

        [Fact]
        public void Level3AddendumCarriesItsLineItems()
        {
            var level3 = new Tsyslevel3();
            level3.PurchaseOrder = "PO-78";
            var item = new TSYSLineItem();
            item.Description = "Widgets";
            item.Quantity = 3;
            item.UnitCost = "100";
            level3.LineItems.Add(item);
            level3.LineItems.Add(new TSYSLineItem { Description = "Gadget", Quantity = 1, UnitCost = "50" });
            string addendum = ((calvirix.WFh)Engine.Of(level3)).vq();

            var data = new calvirix.WFO();
            data.dM(addendum);
            Assert.Equal(2, data.ED());
            Assert.Equal("Gadget", data.iL(1));

            var settle = Settle(new TSYSRecordType(Authorized("1000"), addendum));
            ((calvirix.WKy)Engine.Of(settle)).settle();

            // Header, parameter, detail, one record per line item and the trailer.
            Assert.Equal(6, settle.Batch.RecordCount);
            Assert.Equal("GB", settle.Response.Code);
        }

        [Fact]
        public void DebitBalanceInquiryFollowsASale()
        {
            var debit = Debit();
            var engine = (calvirix.Wnv)Engine.Of(debit);

            engine.L();
            long before = long.Parse(debit.Response.Balance);
            debit.TransactionAmount = "1500";
            engine.C();
            engine.L();

            Assert.Equal("00", debit.Response.ResponseCode);
            Assert.Equal(before - 1500, long.Parse(debit.Response.Balance));
        }

        [Fact]
        public void BenefitFoodStampAndCashBalancesAreReturned()
        {
            var benefit = Benefit();
            var engine = (calvirix.Wnb)Engine.Of(benefit);

            benefit.TransactionType = TsysbenefitTransactionTypes.ettFoodStampBalanceInquiry;
            engine.Y();
            Assert.NotEqual("", benefit.Response.FoodStampBalance);
            Assert.Equal(benefit.Response.FoodStampBalance, benefit.Response.FoodStampLedgerBalance);

            benefit.TransactionType = TsysbenefitTransactionTypes.ettBalanceInquiry;
            engine.Y();
            Assert.NotEqual("", benefit.Response.CashBenefitBalance);
            Assert.Equal(benefit.Response.CashBenefitBalance, benefit.Response.CashBenefitLedgerBalance);
        }

        [Fact]
        public void GiftCardActivationReloadAndCashOutMoveTheBalance()
        {
            var gift = Gift();
            var engine = (calvirix.Wnh)Engine.Of(gift);
            var steps = new[]
            {
                (TsysgiftcardTransactionTypes.ttGiftCardActivation, "2000", 2000),
                (TsysgiftcardTransactionTypes.ttGiftCardReload, "1000", 3000),
                (TsysgiftcardTransactionTypes.ttGiftCardPurchase, "700", 2300),
                (TsysgiftcardTransactionTypes.ttGiftCardCashOut, "2300", 0),
                (TsysgiftcardTransactionTypes.ttGiftCardBalanceInquiry, "500", 0),
            };
            foreach (var (type, amount, balance) in steps)
            {
                gift.TransactionType = type;
                gift.TransactionAmount = amount;
                engine.k();
                Assert.Equal("00", gift.Response.ResponseCode);
                Assert.Equal(balance, long.Parse(gift.Response.Balance));
            }

            // A prepaid activation answers without a balance; the inquiry after it reads the amount activated.
            gift.TransactionType = TsysgiftcardTransactionTypes.ttPrepaidActivation;
            gift.TransactionAmount = "900";
            engine.k();
            gift.TransactionType = TsysgiftcardTransactionTypes.ttPrepaidBalanceInquiry;
            engine.k();
            Assert.Equal(900, long.Parse(gift.Response.Balance));
        }

        [Fact]
        public void GiftCardBalanceIsReturned()
        {
            var gift = Gift();
            var engine = (calvirix.Wnh)Engine.Of(gift);

            gift.TransactionType = TsysgiftcardTransactionTypes.ttGiftCardBalanceInquiry;
            engine.k();

            Assert.Equal("00", gift.Response.ResponseCode);
            // A gift card's balance comes in group 200, the balance list in group 022; a prepaid card's 022 balance
            // also goes into Balance.
            Assert.Equal("000000789000", gift.Response.Balance);
            Assert.NotEqual("", engine.j("ResponseBalanceAmount[0]"));
            gift.TransactionType = TsysgiftcardTransactionTypes.ttPrepaidBalanceInquiry;
            engine.k();
            Assert.Equal(engine.j("ResponseBalanceAmount[0]"), gift.Response.Balance);
            Assert.NotEqual("", gift.Response.Balance);
        }

        // ---- rules ----

        [Fact]
        public void RefusedTokenRequestLeavesTheComponentFree()
        {
            var ecommerce = Ecommerce("1000");
            var engine = (calvirix.WnX)Engine.Of(ecommerce);

            Assert.Equal(593, Fails(() => engine.j("RetrieveToken")).u());
            engine.T();

            Assert.Equal("00", ecommerce.Response.ResponseCode);
        }

        [Fact]
        public void HeartlandDeviceIdGoesInItsOwnGroup()
        {
            var ecommerce = Ecommerce("1000");
            var engine = (calvirix.WnX)Engine.Of(ecommerce);
            var reversal = new Tsysreversal();
            reversal.Merchant = Merchant();
            reversal.Card = new CCCard(Visa, 12, 2030);
            reversal.TransactionNumber = 43;
            var reversalEngine = (calvirix.WKW)Engine.Of(reversal);
            var sent = new List<string>();
            foreach (calvirix.Wnt one in new calvirix.Wnt[] { engine, reversalEngine })
            {
                // The processor setting picks its own host, so the stand-in is set after it.
                one.j("Processor=1");
                PointAtHost(one).j("FriendlyEvents=true");
                one.j("HeartlandDeviceId=D123");
            }
            ecommerce.OnDataPacketOut += (s, e) => sent.Add(e.DataPacket);
            reversal.OnDataPacketOut += (s, e) => sent.Add(e.DataPacket);

            engine.T();
            reversalEngine.x(engine.ct());
            reversalEngine.vs();

            Assert.Equal(2, sent.FindAll(packet => packet.Contains("[GS]062002D123")).Count);
        }

        [Fact]
        public void ReplyGroupsAreReadUpToTheirEnd()
        {
            var engine = (calvirix.WnX)Engine.Of(Ecommerce("1000"));
            string head = new string('0', 68) + "TID\u001cVC\u001c";
            string entry = "00\u001c10\u001c840\u001cC\u001c000000001000\u001c";

            // Group 022 followed by another group, and group 055 ended by ETX alone.
            engine.cK(Reply(head + "022" + entry + "\u001d055E1\u0003L"));
            Assert.Equal("E1", engine.MZ());
            // Group 062 with all three sub-fields followed by another group, then group 022 ended by ETX.
            engine.cK(Reply(head + "062AB\u001c1234\u001cX\u001c\u001d055E2\u001d022" + entry + "\u0003L"));
            Assert.Equal("E2", engine.MZ());
            // The next transaction's reply has no group 055.
            engine.T();
            Assert.Equal("", engine.MZ());
        }

        [Fact]
        public void AmountEndingIn51IsDeclined()
        {
            var ecommerce = Ecommerce("1051");

            ((calvirix.WnX)Engine.Of(ecommerce)).T();

            Assert.Equal("05", ecommerce.Response.ResponseCode);
            Assert.Equal("DECLINED", ecommerce.Response.ResponseText.Trim());
            Assert.Equal("", ecommerce.Response.ApprovalCode.Trim());
        }

        [Fact]
        public void HostErrorTextBecomesError527()
        {
            var ecommerce = Ecommerce("1052");

            var error = Fails(() => ((calvirix.WnX)Engine.Of(ecommerce)).T());

            Assert.Equal(527, error.u());
            Assert.Contains("HOST UNAVAILABLE", error.Message);
        }

        [Fact]
        public void ReplyWithBadLrcOrParityIsRefused()
        {
            var badLrc = Fails(() => ((calvirix.WnX)Engine.Of(Ecommerce("1054"))).T());
            var badParity = Fails(() => ((calvirix.WnX)Engine.Of(Ecommerce("1055"))).T());

            Assert.Equal(519, badLrc.u());
            Assert.Equal(524, badParity.u());
        }

        [Fact]
        public void ShortReplyIsRefused()
        {
            var error = Fails(() => ((calvirix.WnX)Engine.Of(Ecommerce("1053"))).T());

            Assert.Equal(512, error.u());
        }

        [Fact]
        public void LrcAndParityRulesOfTheFraming()
        {
            var engine = (calvirix.Wnm)Engine.Of(new Tsysecommerce());
            byte[] framed = { 0x02, (byte)'A', (byte)'B', 0x03, (byte)('A' ^ 'B' ^ 0x03) };

            Assert.Equal(0, engine.h(framed, framed.Length));
            framed[4] ^= 1;
            Assert.Equal(519, Fails(() => engine.h(framed, framed.Length)).u());
            Assert.Equal(519, engine.h(new byte[] { 0x41, 0x03, 0x42 }, 3));

            byte[] data = { 0x01, 0x03, 0x07 };
            engine.k(data, data.Length);
            Assert.Equal(new byte[] { 0x81, 0x03, 0x87 }, data);
            Assert.True(engine.cV(0x81));
            Assert.Equal(524, Fails(() => engine.J(new byte[] { 0x01 }, 1)).u());
        }

        [Fact]
        public void SettlementWithARejectedBatchReportsTheTrailerField()
        {
            var settle = Settle(new TSYSRecordType(Authorized("1051")));

            var error = Fails(() => ((calvirix.WKy)Engine.Of(settle)).settle());

            Assert.Equal(527, error.u());
            Assert.Contains("BatchNetDeposit", error.Message);
            Assert.Equal("RB", settle.Response.Code);
            Assert.Equal(11, settle.Error.FieldNumber);
            Assert.Equal(settle.Batch.RecordCount, settle.Error.RecordNumber);
        }

        [Fact]
        public void SettlementWithoutDetailRecordsIsRefusedBeforeSending()
        {
            var settle = Settle();

            Assert.Equal(606, Fails(() => ((calvirix.WKy)Engine.Of(settle)).settle()).u());
        }

        // ---- helpers ----

        private static calvirix.FieldList Reply(string text)
        {
            var reply = new calvirix.FieldList();
            reply.x(text);
            return reply;
        }

        /// <summary>The detail aggregate of an approved authorization (the stand-in declines amounts ending in 51,
        /// so those are made from a detail record instead).</summary>
        private string Authorized(string amount)
        {
            if (amount.EndsWith("51"))
            {
                var record = new Tsysdetailrecord();
                record.TransactionType = TsysdetailrecordTransactionTypes.dttCardNotPresent;
                record.SettlementAmount = amount;
                record.AuthorizedAmount = amount;
                record.ResponseApprovalCode = "A00001";
                return ((calvirix.WnC)Engine.Of(record)).oY();
            }
            var ecommerce = Ecommerce(amount);
            var engine = (calvirix.WnX)Engine.Of(ecommerce);
            engine.T();
            return engine.ct();
        }

        private Tsysdebit Debit()
        {
            var debit = new Tsysdebit();
            debit.Merchant = Merchant();
            debit.CardTrack2Data = Track2;
            debit.DebitPIN = "1234567890ABCDEF";
            debit.DebitKSN = "FFFF9876543210E0";
            debit.MerchantSettlementAgent = "V001";
            debit.MerchantABANumber = "123456789";
            debit.SharingGroup = "GV";
            debit.TransactionAmount = "1500";
            debit.TransactionNumber = 8;
            PointAtHost((calvirix.Wnv)Engine.Of(debit));
            return debit;
        }

        private Tsysbenefit Benefit()
        {
            var benefit = new Tsysbenefit();
            benefit.Merchant = Merchant();
            benefit.Card = new CCCard(Track2, 1);
            benefit.DebitPIN = "1234567890ABCDEF";
            benefit.DebitKSN = "FFFF9876543210E0";
            benefit.MerchantFCSId = "1234567";
            benefit.MerchantSettlementAgent = "V001";
            benefit.MerchantABANumber = "123456789";
            benefit.TransactionAmount = "1200";
            benefit.TransactionNumber = 9;
            PointAtHost((calvirix.Wnb)Engine.Of(benefit));
            return benefit;
        }

        private Tsysgiftcard Gift()
        {
            var gift = new Tsysgiftcard();
            gift.Merchant = Merchant();
            gift.Card = new CCCard("6006491234567890", 12, 2030);
            gift.MerchantSettlementAgent = "V001";
            gift.MerchantABANumber = "123456789";
            gift.TransactionAmount = "500";
            gift.TransactionNumber = 10;
            PointAtHost((calvirix.Wnh)Engine.Of(gift));
            return gift;
        }

        private Tsyssettle Settle(params TSYSRecordType[] records)
        {
            var settle = new Tsyssettle();
            settle.Merchant = Merchant();
            settle.BatchNumber = 12;
            foreach (var record in records)
                settle.DetailRecords.Add(record);
            PointAtHost((calvirix.WKy)Engine.Of(settle));
            return settle;
        }
    }
}
