using System;
using System.Collections.Generic;
using Stubs;
using Xunit;

namespace IxraRa.SyneLio.Tests
{
    /// <summary>
    /// The Global components against the stand-in Global host (stubs/GlobalHost.cs), behind the licence check: each
    /// test sets the public properties (Server pointing at the stand-in), calls the engine method the public method
    /// calls after RTKCheck(), and reads the result through the public properties and events. Cardvalidator works
    /// offline.
    /// </summary>
    public class GlobalTests : IDisposable
    {
        private readonly Listener host = Listener.Start("global", 0);

        public void Dispose()
        {
            host.Dispose();
        }

        private string Server
        {
            get { return "http://127.0.0.1:" + host.Port; }
        }

        // A component pointed at the stand-in and logged in as the given user (the stand-in keeps one batch per user),
        // set through its public properties (the components share no base type that declares them).
        private T OnHost<T>(string user) where T : new()
        {
            var component = new T();
            Set(component, "Server", Server);
            Set(component, "UserId", user);
            Set(component, "Password", "secret");
            return component;
        }

        private static void Set(object component, string property, object value)
        {
            component.GetType().GetProperty(property).SetValue(component, value, null);
        }

        private static CCCard Keyed(string number)
        {
            var card = new CCCard(number, 12, 2030);
            card.EntryDataSource = 4;
            return card;
        }

        private Globalcharge NewCharge(string user, string amount, string number)
        {
            var charge = OnHost<Globalcharge>(user);
            charge.Card = Keyed(number);
            charge.TransactionAmount = amount;
            charge.InvoiceNumber = "123";
            return charge;
        }

        private static calvirix.WWu EngineOf(Globalcharge charge)
        {
            return (calvirix.WWu)Engine.Of(charge);
        }

        // ---- one job per component ----------------------------------------------------------------------------------

        [Fact]
        public void ChargeSaleIsApproved()
        {
            var charge = NewCharge("charge", "10.00", "4111111111111111");

            EngineOf(charge).II();

            var response = charge.Response;
            Assert.Equal("0", response.Result);
            Assert.Equal("Approved", response.ResponseMessage);
            Assert.Equal(6, response.AuthCode.Length);
            Assert.NotEqual("", response.PNRef);
            Assert.Equal("VISA", response.CardType);
            Assert.Equal("123", response.InvoiceNumber);
            Assert.Equal("10.00", response.ApprovedAmount);
        }

        [Fact]
        public void CardValidatorAsksTheGateway()
        {
            var validator = OnHost<Globalcardvalidator>("validator");
            validator.CardNumber = "4111111111111111";
            validator.CardExpMonth = 12;
            validator.CardExpYear = 2030;

            ((calvirix.WWv)Engine.Of(validator)).qw();

            Assert.Equal(GlobalcardvalidatorCardTypes.vctVisa, validator.CardType);
            Assert.Equal("VISA", validator.CardTypeDescription);
            Assert.True(validator.DigitCheckPassed);
            Assert.True(validator.DateCheckPassed);
            Assert.True(validator.LengthCheckPassed);
        }

        [Fact]
        public void TransactionSearchFindsTheSale()
        {
            var sale = NewCharge("search", "12.00", "5454545454545454");
            EngineOf(sale).II();
            string pnRef = sale.Response.PNRef;

            var search = OnHost<Globaltransactionsearch>("search");
            search.SearchCriteria.PNRef = pnRef;

            ((calvirix.WWZ)Engine.Of(search)).h();

            Assert.Equal(1, search.SearchResults.Count);
            var row = search.SearchResults[0];
            Assert.Equal(pnRef, row.PNRef);
            Assert.Equal("Sale", row.TransactionType);
            Assert.Equal("12.00", row.Amount);
            Assert.Equal("MASTERCARD", row.CardType);
            Assert.False(row.Voided);
        }

        [Fact]
        public void BatchInquiryThenCaptureCloseTheBatch()
        {
            EngineOf(NewCharge("batch", "10.00", "4111111111111111")).II();
            EngineOf(NewCharge("batch", "5.25", "4111111111111111")).II();
            var batch = OnHost<Globalbatchmgr>("batch");
            var engine = (calvirix.WWb)Engine.Of(batch);

            engine.V();

            Assert.Equal("0", batch.BatchResponse.Code);
            Assert.Equal("1", batch.BatchResponse.BatchNumber);
            Assert.Equal(2, batch.BatchResponse.NetTransCount);
            Assert.Equal("15.25", batch.BatchResponse.NetTransAmount);
            Assert.Equal(2, batch.CreditTransactions.SaleCount);
            Assert.Equal(0, batch.DebitTransactions.SaleCount);

            engine.Ch();

            Assert.Equal("0", batch.BatchResponse.Code);
            Assert.Equal("1", batch.BatchResponse.BatchNumber);
            Assert.NotEqual("", batch.BatchResponse.SettleDate);

            batch.InquiryType = GlobalbatchmgrInquiryTypes.itCurrentBatch;
            engine.V();
            Assert.Equal("2", batch.BatchResponse.BatchNumber);
            Assert.Equal(0, batch.BatchResponse.NetTransCount);

            // The host refuses to capture the new, empty batch.
            engine.Ch();
            Assert.Equal("1", batch.BatchResponse.Code);
            Assert.Equal("Empty Batch", batch.BatchResponse.Message);
            Assert.Equal(0, batch.BatchResponse.NetTransCount);
        }

        [Fact]
        public void BenefitSaleIsApproved()
        {
            var benefit = OnHost<Globalbenefit>("benefit");
            benefit.Card = Keyed("6011000990139424");
            benefit.TransactionAmount = "20.00";
            benefit.BenefitType = GlobalbenefitBenefitTypes.btFoodStamps;
            benefit.EncryptedPIN = "1234567890ABCDEF";
            benefit.KSN = "FFFF9876543210E00001";

            ((calvirix.WWt)Engine.Of(benefit)).R();

            Assert.Equal("0", benefit.Response.Result);
            Assert.Equal("DISCOVER", benefit.Response.CardType);
        }

        [Fact]
        public void CardValidatorChecksNumbersAndTracksOffline()
        {
            var validator = new Cardvalidator();
            var engine = (calvirix.WbW)Engine.Of(validator);

            validator.CardNumber = "378282246310005";
            validator.CardExpMonth = 12;
            validator.CardExpYear = 2030;
            engine.R();
            Assert.Equal(CardvalidatorCardTypes.vctAmex, validator.CardType);
            Assert.True(validator.DigitCheckPassed);
            Assert.True(validator.DateCheckPassed);

            validator.CardNumber = "4111111111111112";
            Assert.Throws<calvirix.ru>(() => engine.R());
            Assert.False(validator.DigitCheckPassed);

            validator.CardNumber = "";
            validator.TrackData = "5555555555554444=30121010000000000000";
            engine.R();
            Assert.Equal(CardvalidatorTrackTypes.ttTrack2, validator.TrackType);
            Assert.Equal(CardvalidatorCardTypes.vctMasterCard, validator.CardType);
            Assert.Equal("5555555555554444", validator.CardNumber);

            // A keyed number after a track: the track's type and name do not stay.
            validator.TrackData = "";
            validator.CardNumber = "4111111111111111";
            engine.R();
            Assert.Equal(CardvalidatorTrackTypes.ttUnknown, validator.TrackType);
        }

        [Fact]
        public void ChargeSaleRunsOverTls()
        {
            using (var tls = Listener.Start("global", 0, TestCertificate.Create()))
            {
                var charge = NewCharge("tls", "10.00", "4111111111111111");
                charge.Server = "https://127.0.0.1:" + tls.Port;
                var subjects = new List<string>();
                charge.OnSSLServerAuthentication += (s, e) =>
                {
                    subjects.Add(e.CertSubject);
                    e.Accept = true;
                };

                EngineOf(charge).II();

                Assert.Contains("localhost", Assert.Single(subjects));
                Assert.Equal("0", charge.Response.Result);
                Assert.Equal("Approved", charge.Response.ResponseMessage);
            }
        }

        // ---- rules --------------------------------------------------------------------------------------------------

        [Fact]
        public void AmountEndingIn51IsDeclined()
        {
            var charge = NewCharge("decline", "10.51", "4111111111111111");

            EngineOf(charge).II();

            Assert.Equal("12", charge.Response.Result);
            Assert.Equal("Declined", charge.Response.ResponseMessage);
            Assert.Equal("", charge.Response.AuthCode);
        }

        [Fact]
        public void SoapFaultBecomesTheErrorMessage()
        {
            var charge = NewCharge("fault", "10.x0", "4111111111111111");

            var ex = Assert.Throws<calvirix.ru>(() => EngineOf(charge).II());

            Assert.Contains("Parameter name: Amount", ex.F());
        }

        [Fact]
        public void VoidOfAnUnknownPNRefIsRefusedAndAKnownOneVoids()
        {
            var charge = NewCharge("void", "8.00", "4111111111111111");
            EngineOf(charge).II();
            string pnRef = charge.Response.PNRef;

            EngineOf(charge).xF("999999");
            Assert.Equal("19", charge.Response.Result);

            EngineOf(charge).xF(pnRef);
            Assert.Equal("0", charge.Response.Result);

            var search = OnHost<Globaltransactionsearch>("void");
            search.SearchCriteria.PNRef = pnRef;
            ((calvirix.WWZ)Engine.Of(search)).h();
            Assert.True(search.SearchResults[0].Voided);
        }

        [Fact]
        public void ReportingErrorIsThrown()
        {
            var search = OnHost<Globaltransactionsearch>("report");
            search.SearchCriteria.BeginDate = "not a date";

            var ex = Assert.Throws<calvirix.ru>(() => ((calvirix.WWZ)Engine.Of(search)).h());

            Assert.Contains("Invalid BeginDt", ex.F());
            Assert.Equal(0, search.SearchResults.Count);
        }

        [Fact]
        public void AfterAResetTheNextSaleSendsNoTipTaxPONumberOrCustomerIdOfTheSaleBefore()
        {
            var charge = NewCharge("reset", "10.00", "4111111111111111");
            charge.GratuityAmount = "3.33";
            charge.TaxAmount = "4.44";
            charge.PurchaseOrderNum = "PO777";
            charge.CustomerId = "CUST9";
            var engine = EngineOf(charge);
            engine.II();
            Assert.Contains("PO777", engine.j("RawRequest"));

            engine.z();
            charge.Server = Server;
            charge.UserId = "reset";
            charge.Password = "secret";
            charge.Card = Keyed("4111111111111111");
            charge.TransactionAmount = "10.00";
            engine.II();

            Assert.Equal("0", charge.Response.Result);
            string sent = engine.j("RawRequest");
            foreach (string stale in new[] { "3.33", "4.44", "PO777", "CUST9" })
                Assert.DoesNotContain(stale, sent);
        }

        [Fact]
        public void MissingUserIdIsRefusedBeforeSending()
        {
            var charge = NewCharge("", "10.00", "4111111111111111");

            var ex = Assert.Throws<calvirix.ru>(() => EngineOf(charge).II());

            Assert.Equal(593, ex.u());
            Assert.Equal("", charge.Response.Result);
        }
    }
}
