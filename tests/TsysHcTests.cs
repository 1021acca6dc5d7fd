using System;
using Stubs;
using Xunit;

namespace IxraRa.SyneLio.Tests
{
    /// <summary>
    /// The TSYS HC components against the stand-in TSYS HC gateway (stubs/TsysHcHost.cs), behind the licence check:
    /// each test sets the public properties, points the engine at the stand-in through its ServerURL setting, calls
    /// the engine method the public method calls after RTKCheck(), and reads the result through the public properties.
    /// </summary>
    public class TsysHcTests : IDisposable
    {
        private const string Merchant = "888000002200";
        private const string Routing = "RT0001";
        private readonly Listener host = Listener.Start("tsyshc", 0);

        public void Dispose()
        {
            host.Dispose();
        }

        private void PointAtHost(object component)
        {
            ((calvirix.ty)Engine.Of(component)).j("ServerURL=http://127.0.0.1:" + host.Port + "/scripts/gateway.dll?transact");
        }

        // A gateway component pointed at the stand-in, with the merchant, the routing id and the GenKey set through
        // its public properties (the components share no base type that declares them).
        private T NewOnHost<T>(string genKey) where T : new()
        {
            return OnHost(new T(), genKey);
        }

        private T OnHost<T>(T component, string genKey)
        {
            PointAtHost(component);
            typeof(T).GetProperty("MerchantId").SetValue(component, Merchant, null);
            typeof(T).GetProperty("RoutingId").SetValue(component, Routing, null);
            typeof(T).GetProperty("GenKey").SetValue(component, genKey, null);
            return component;
        }

        private Tsyshcterminalmgr NewTerminalMgr()
        {
            var mgr = new Tsyshcterminalmgr();
            PointAtHost(mgr);
            mgr.MerchantId = Merchant;
            mgr.RoutingId = Routing;
            mgr.AuthenticationCode = "123456";
            mgr.MerchantZip = "30301";
            return mgr;
        }

        private string NewGenKey()
        {
            var mgr = NewTerminalMgr();
            ((calvirix.WFt)Engine.Of(mgr)).o();
            return mgr.Response.GenKey;
        }

        private Tsyshcecommerce NewEcommerce(string genKey, string amount, int number)
        {
            var ecommerce = NewOnHost<Tsyshcecommerce>(genKey);
            ecommerce.Card = new CCCard("4111111111111111", 12, 2030);
            ecommerce.TransactionAmount = amount;
            ecommerce.TransactionNumber = number;
            return ecommerce;
        }

        // An approved e-commerce sale; returns its response.
        private TSYSHCResponse Sale(string genKey, string amount, int number)
        {
            var ecommerce = NewEcommerce(genKey, amount, number);
            ecommerce.InvoiceNumber = "INV" + number;
            ((calvirix.WFK)Engine.Of(ecommerce)).n();
            Assert.Equal("200", ecommerce.Response.ResponseCode);
            return ecommerce.Response;
        }

        // ---- one transaction per component ------------------------------------------------------------------------

        [Fact]
        public void TerminalMgrAuthenticatesTheDeviceAndDeactivatesIt()
        {
            var mgr = NewTerminalMgr();
            var engine = (calvirix.WFt)Engine.Of(mgr);

            engine.o();

            string genKey = mgr.Response.GenKey;
            Assert.Equal("200", mgr.Response.ResponseCode);
            Assert.Equal("DEVICE AUTHENTICATED", mgr.Response.ResponseText);
            Assert.Equal(1, mgr.Response.Status);
            Assert.Equal(20, genKey.Length);

            engine.u(genKey);

            Assert.Equal("200", mgr.Response.ResponseCode);
            Assert.Equal("DEVICE DEACTIVATED", mgr.Response.ResponseText);
            Assert.Equal("", mgr.Response.GenKey);
        }

        [Fact]
        public void DebitSaleIsApproved()
        {
            var debit = NewOnHost<Tsyshcdebit>(NewGenKey());
            debit.CardTrack2Data = "4761739001010010=25121011000012345678";
            debit.DebitPIN = "1234567890ABCDEF";
            debit.DebitKSN = "FFFF9876543210E00001";
            debit.TransactionAmount = "1000";
            debit.TransactionNumber = 7;

            ((calvirix.WFn)Engine.Of(debit)).n();

            var response = debit.Response;
            Assert.Equal("200", response.ResponseCode);
            Assert.Equal(1, response.Status);
            Assert.Equal("1000", response.Amount);
            Assert.Equal("7", response.TransactionNumber);
            Assert.Matches("^[0-9]{6}$", response.ApprovalCode);
            Assert.Equal("APPROVAL " + response.ApprovalCode, response.ResponseText);
            Assert.Equal(12, response.RetrievalNumber.Length);
            Assert.Equal(6, response.TransactionDate.Length);
            Assert.Equal("", response.AdditionalAmount);
        }

        [Fact]
        public void EcommerceSaleIsApprovedAndReturnsARequestedToken()
        {
            var ecommerce = NewEcommerce(NewGenKey(), "2500", 11);
            ((calvirix.ty)Engine.Of(ecommerce)).j("RequestToken=True");

            ((calvirix.WFK)Engine.Of(ecommerce)).n();

            var response = ecommerce.Response;
            Assert.Equal("200", response.ResponseCode);
            Assert.Equal("2500", response.Amount);
            Assert.Equal("11", response.TransactionNumber);
            Assert.Matches("^[0-9]{6}$", response.ApprovalCode);
            // The returned token is stored as the token input, so the next request sends it.
            Assert.StartsWith("TK", ((calvirix.WFW)Engine.Of(ecommerce)).ii());
        }

        [Fact]
        public void ReversalReversesAnApprovedSale()
        {
            string genKey = NewGenKey();
            var sale = Sale(genKey, "3000", 21);
            var reversal = NewOnHost<Tsyshcreversal>(genKey);
            reversal.RetrievalNumber = sale.RetrievalNumber;
            reversal.TransactionAmount = "3000";
            reversal.SettleAmount = "1000";

            ((calvirix.WFr)Engine.Of(reversal)).n();

            Assert.Equal("200", reversal.Response.ResponseCode);
            Assert.Equal("PARTIALLY REVERSED", reversal.Response.ResponseText);
            Assert.Equal(sale.RetrievalNumber, reversal.Response.RetrievalNumber);
            Assert.Equal(sale.ApprovalCode, reversal.Response.ApprovalCode);
        }

        [Fact]
        public void AdjustmentSetsTheSettleAmountOfAnApprovedSale()
        {
            string genKey = NewGenKey();
            var sale = Sale(genKey, "4000", 31);
            var adjustment = NewOnHost<Tsyshcadjustment>(genKey);
            adjustment.RetrievalNumber = sale.RetrievalNumber;
            adjustment.OriginalAmount = "4000";
            adjustment.SettleAmount = "4500";

            ((calvirix.WnO)Engine.Of(adjustment)).x();

            Assert.Equal("200", adjustment.Response.ResponseCode);
            Assert.Equal("ADJUSTMENT ACCEPTED", adjustment.Response.ResponseText);
            Assert.Equal("31", adjustment.Response.TransactionNumber);
            Assert.Equal(TsyshcadjustmentCaptureModes.cmNormal, adjustment.CaptureMode);
        }

        [Fact]
        public void Level3SendsEachLineItemAndThenTheEnhancedData()
        {
            string genKey = NewGenKey();
            var sale = Sale(genKey, "5000", 41);
            var level3 = NewOnHost<Tsyshclevel3>(genKey);
            level3.RetrievalNumber = sale.RetrievalNumber;
            level3.OriginalAmount = "5000";
            level3.DestinationZip = "30301";
            var item = new TSYSLineItem();
            item.Description = "Glucose test strips";
            item.Quantity = 2;
            item.UnitCost = "2500";
            level3.LineItems.Add(item);
            var second = new TSYSLineItem();
            second.Description = "Lancets";
            level3.LineItems.Add(second);

            ((calvirix.WFE)Engine.Of(level3)).wV();

            Assert.Equal("200", level3.Response.ResponseCode);
            Assert.Equal("ENHANCED DATA ACCEPTED", level3.Response.ResponseText);
            // The raw response log holds one section per line item plus the enhanced data.
            Assert.Contains("LINE ITEM 2 ACCEPTED", ((calvirix.WFy)Engine.Of(level3)).o());
        }

        [Fact]
        public void TransactionDetailsReturnsTheStoredTransaction()
        {
            string genKey = NewGenKey();
            var sale = Sale(genKey, "6000", 51);
            var details = NewOnHost<Tsyshctransactiondetails>(genKey);
            details.TransactionNumber = 51;

            ((calvirix.WFv)Engine.Of(details)).u();

            var result = details.Response;
            Assert.Equal("200", result.ResponseCode);
            Assert.Equal(sale.ApprovalCode, result.ApprovalCode);
            Assert.Equal(sale.TransactionDate, result.TransactionDate);
            Assert.Equal("INV51", result.InvoiceNumber);
            Assert.Equal(51, result.ItemB1);
            Assert.Equal("6000", result.ItemB2);
            Assert.Equal(1, result.ItemTransactionType);
            Assert.Equal("OPEN", result.ItemB6);
        }

        // ---- rules ------------------------------------------------------------------------------------------------

        [Fact]
        public void AnAmountEndingIn51IsDeclinedAndTheMissingTagsReadAsEmpty()
        {
            var ecommerce = NewEcommerce(NewGenKey(), "1051", 61);

            ((calvirix.WFK)Engine.Of(ecommerce)).n();

            var response = ecommerce.Response;
            Assert.Equal("101", response.ResponseCode);
            Assert.Equal("DECLINED", response.ResponseText);
            Assert.Equal(0, response.Status);
            Assert.Equal("1051", response.Amount);
            Assert.Equal("", response.ApprovalCode);
            Assert.Equal("", response.RetrievalNumber);
            Assert.Equal(0, response.CommercialCardType);
        }

        [Fact]
        public void DetailsOfAnUnknownTransactionAreAGatewayError()
        {
            var details = NewOnHost<Tsyshctransactiondetails>(NewGenKey());
            details.RetrievalNumber = "999999999999";

            ((calvirix.WFv)Engine.Of(details)).u();

            Assert.Equal("301", details.Response.ResponseCode);
            Assert.Equal("", details.Response.ApprovalCode);
            Assert.Equal(0, details.Response.ItemB1);
        }

        [Fact]
        public void ALineItemTheGatewayRefusesStopsTheLevel3Request()
        {
            string genKey = NewGenKey();
            var sale = Sale(genKey, "7000", 81);
            var level3 = NewOnHost<Tsyshclevel3>(genKey);
            level3.RetrievalNumber = sale.RetrievalNumber;
            level3.OriginalAmount = "7000";
            level3.LineItems.Add(new TSYSLineItem());

            var error = Assert.Throws<calvirix.ru>(() => ((calvirix.WFE)Engine.Of(level3)).wV());

            Assert.Equal(610, error.u());
            Assert.Equal("400", level3.Response.ResponseCode);
            Assert.Equal("MISSING ITEM DESCRIPTION", level3.Response.ResponseText);
        }

        [Fact]
        public void DebitBalanceInquiryReadsTheBalanceFromTheAdditionalAmounts()
        {
            var debit = NewOnHost<Tsyshcdebit>(NewGenKey());
            debit.CardTrack2Data = "4761739001010010=25121011000012345678";
            debit.TransactionNumber = 8;

            ((calvirix.WFn)Engine.Of(debit)).p();

            Assert.Equal("200", debit.Response.ResponseCode);
            Assert.Equal("1000", debit.Response.AdditionalAmount);
        }

        [Fact]
        public void AfterAResetTheNextSaleSendsNoTipOrInvoiceOfTheSaleBefore()
        {
            string genKey = NewGenKey();
            var debit = NewOnHost<Tsyshcdebit>(genKey);
            var engine = (calvirix.WFn)Engine.Of(debit);
            Func<int, string> debitSale = number =>
            {
                debit.CardTrack2Data = "4761739001010010=25121011000012345678";
                debit.DebitPIN = "1234567890ABCDEF";
                debit.DebitKSN = "FFFF9876543210E00001";
                debit.TransactionAmount = "1000";
                debit.TransactionNumber = number;
                engine.n();
                Assert.Equal("200", debit.Response.ResponseCode);
                return ((calvirix.WFy)engine).h();
            };
            debit.GratuityAmount = "150";
            Assert.Contains("<A60>150</A60>", debitSale(91));
            engine.z();
            OnHost(debit, genKey);
            Assert.Contains("<A60></A60>", debitSale(92));

            var ecommerce = NewEcommerce(genKey, "2500", 93);
            ecommerce.InvoiceNumber = "INV93";
            var shop = (calvirix.WFK)Engine.Of(ecommerce);
            shop.n();
            shop.z();
            OnHost(ecommerce, genKey);
            ecommerce.Card = new CCCard("4111111111111111", 12, 2030);
            ecommerce.TransactionAmount = "2500";
            ecommerce.TransactionNumber = 94;
            shop.n();
            Assert.Equal("200", ecommerce.Response.ResponseCode);
            Assert.Contains("<A66></A66>", ((calvirix.WFy)shop).h());
        }

        [Fact]
        public void RequestsAreCheckedBeforeAnythingIsSent()
        {
            var reversal = NewOnHost<Tsyshcreversal>("GENKEY");
            reversal.RetrievalNumber = "400000000001";
            reversal.TransactionAmount = "1000";
            reversal.SettleAmount = "2000";
            var tooLarge = Assert.Throws<calvirix.ru>(() => ((calvirix.WFr)Engine.Of(reversal)).n());
            Assert.Equal(593, tooLarge.u());

            var noRouting = NewEcommerce("GENKEY", "1000", 1);
            noRouting.RoutingId = "";
            var missing = Assert.Throws<calvirix.ru>(() => ((calvirix.WFK)Engine.Of(noRouting)).n());
            Assert.Equal(593, missing.u());
            Assert.Throws<SyneLioTsyshcecommerceException>(() => noRouting.RoutingId = "ABC");
        }
    }
}
