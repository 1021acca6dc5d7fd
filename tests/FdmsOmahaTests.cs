using System;
using Stubs;
using Xunit;

namespace IxraRa.SyneLio.Tests
{
    /// <summary>
    /// The FDMS Omaha components against the stand-in Omaha host (stubs/OmahaHost.cs), inside Datawire sessions
    /// (stubs/DatawireHost.cs) and over direct TCP, behind the licence check.
    /// </summary>
    public class FdmsOmahaTests : IDisposable
    {
        private readonly Listener datawire = Listener.Start("datawire", 0);
        private readonly Listener omaha = Listener.Start("omaha", 0);

        public void Dispose()
        {
            datawire.Dispose();
            omaha.Dispose();
        }

        private Fdmsomaharetail NewRetail(string amount, string card)
        {
            var retail = new Fdmsomaharetail();
            retail.URL = "http://127.0.0.1:" + datawire.Port + "/";
            retail.DatawireId = "00010000000000000001";
            retail.MerchantNumber = "123456789012";
            retail.MerchantTerminalID = "1234";
            retail.Card = new CCCard(card, 12, 2030);
            retail.TransactionAmount = amount;
            retail.InvoiceNumber = "INV1";
            retail.TransactionNumber = 1;
            return retail;
        }

        [Fact]
        public void RetailSaleInDatawireSessionIsApproved()
        {
            var retail = NewRetail("10.00", "4111111111111111");

            ((calvirix.WGE)Engine.Of(retail)).R();

            Assert.True(retail.Response.Approved);
            Assert.Equal(6, retail.Response.ApprovalCode.Length);
            Assert.Equal(15, retail.Response.TransactionId.Length);
        }

        [Fact]
        public void RetailSaleOverDirectTcpIsApproved()
        {
            var retail = NewRetail("10.00", "4111111111111111");
            retail.RemoteHost = "127.0.0.1";
            retail.RemotePort = omaha.Port;
            var engine = (calvirix.WGE)Engine.Of(retail);
            engine.j("TransportProtocol=1");

            engine.R();

            Assert.True(retail.Response.Approved);
        }

        [Fact]
        public void ECommerceSaleIsApproved()
        {
            var ecommerce = new Fdmsomahaecommerce();
            ecommerce.URL = "http://127.0.0.1:" + datawire.Port + "/";
            ecommerce.DatawireId = "00010000000000000001";
            ecommerce.MerchantNumber = "123456789012";
            ecommerce.MerchantTerminalID = "1234";
            ecommerce.Card = new CCCard("4111111111111111", 12, 2030);
            ecommerce.TransactionAmount = "10.00";
            ecommerce.InvoiceNumber = "INV2";
            ecommerce.TransactionNumber = 2;

            ((calvirix.WGn)Engine.Of(ecommerce)).k();

            Assert.True(ecommerce.Response.Approved);
        }

        [Fact]
        public void RestaurantSaleIsApproved()
        {
            var restaurant = new Fdmsomaharestaurant();
            restaurant.URL = "http://127.0.0.1:" + datawire.Port + "/";
            restaurant.DatawireId = "00010000000000000001";
            restaurant.MerchantNumber = "123456789012";
            restaurant.MerchantTerminalID = "1234";
            restaurant.Card = new CCCard("4111111111111111", 12, 2030);
            restaurant.TransactionAmount = "12.00";
            restaurant.TipAmount = "2.00";
            restaurant.InvoiceNumber = "INV3";
            restaurant.TransactionNumber = 3;

            ((calvirix.WGa)Engine.Of(restaurant)).Se();

            Assert.True(restaurant.Response.Approved);
        }

        [Fact]
        public void AmountEndingIn51IsDeclined()
        {
            var retail = NewRetail("10.51", "4111111111111111");

            ((calvirix.WGE)Engine.Of(retail)).R();

            Assert.False(retail.Response.Approved);
            Assert.Equal(51, retail.Response.ResponseCode);
        }
    }
}
