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

        // A component pointed at the stand-in Datawire host, with the merchant every request carries set through its
        // public properties (the components share no base type that declares them).
        private T OnHost<T>() where T : new()
        {
            var component = new T();
            Set(component, "URL", "http://127.0.0.1:" + datawire.Port + "/");
            Set(component, "DatawireId", "00010000000000000001");
            Set(component, "MerchantNumber", "123456789012");
            Set(component, "MerchantTerminalID", "1234");
            return component;
        }

        private static void Set(object component, string property, object value)
        {
            component.GetType().GetProperty(property).SetValue(component, value, null);
        }

        private Fdmsomaharetail NewRetail(string amount, string card)
        {
            var retail = OnHost<Fdmsomaharetail>();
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
        public void ECommerceSaleIsApproved()
        {
            var ecommerce = OnHost<Fdmsomahaecommerce>();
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
            var restaurant = OnHost<Fdmsomaharestaurant>();
            restaurant.Card = new CCCard("4111111111111111", 12, 2030);
            restaurant.TransactionAmount = "12.00";
            restaurant.TipAmount = "2.00";
            restaurant.InvoiceNumber = "INV3";
            restaurant.TransactionNumber = 3;

            ((calvirix.WGa)Engine.Of(restaurant)).Se();

            Assert.True(restaurant.Response.Approved);
        }

        [Fact]
        public void DetailRecordIsParsedBack()
        {
            var record = new Fdmsomahadetailrecord();
            record.Card = new CCCard("4111111111111111", 12, 2030);
            record.TransactionNumber = 7;
            record.BatchNumber = 1;
            record.InvoiceNumber = "INV7";
            record.AuthCode = "123456";
            record.TransactionId = "012345678901234";
            record.SettlementAmount = "11.50";
            record.TipAmount = "1.50";
            string aggregate = ((calvirix.WGy)Engine.Of(record)).F();

            var parsed = new Fdmsomahadetailrecord();
            ((calvirix.WGy)Engine.Of(parsed)).qp(aggregate);

            Assert.Equal("4111111111111111", parsed.Card.Number);
            Assert.Equal(7, parsed.TransactionNumber);
            Assert.Equal("123456", parsed.AuthCode);
            Assert.Equal("012345678901234", parsed.TransactionId);
            Assert.Equal("11.50", parsed.SettlementAmount);
            Assert.Equal("1.50", parsed.TipAmount);
        }

        [Fact]
        public void BatchCloseTotalsTheApprovedSales()
        {
            var batch = OnHost<Fdmsomahabatchmgr>();
            batch.MerchantNumber = "123456789099";
            for (int n = 1; n <= 2; n++)
            {
                var retail = NewRetail(n == 1 ? "10.00" : "2.50", "4111111111111111");
                retail.MerchantNumber = batch.MerchantNumber;
                retail.TransactionNumber = n;
                var engine = (calvirix.WGE)Engine.Of(retail);
                engine.R();
                batch.DetailRecords.Add(new FDMSOmahaRecordType { DetailAggregate = engine.B() });
            }
            batch.BatchNumber = 1;
            batch.TransactionNumber = 3;

            ((calvirix.ZD)Engine.Of(batch)).V();

            Assert.True(batch.Response.Approved);
            Assert.Equal("12.50", batch.Response.BatchAmount);
        }

        // An approved retail sale or auth-only for the batch manager's merchant; its engine gives the aggregate.
        private calvirix.WGE SaleFor(Fdmsomahabatchmgr batch, string amount, int number, bool authOnly = false)
        {
            var retail = NewRetail(amount, "4111111111111111");
            retail.MerchantNumber = batch.MerchantNumber;
            retail.TransactionNumber = number;
            var engine = (calvirix.WGE)Engine.Of(retail);
            if (authOnly) engine.C(); else engine.R();
            Assert.True(retail.Response.Approved);
            return engine;
        }

        [Fact]
        public void DepositInquiryReportsTheOpenBatchOnBothTransports()
        {
            foreach (bool tcp in new[] { false, true })
            {
                var batch = OnHost<Fdmsomahabatchmgr>();
                batch.MerchantNumber = "123456789098";
                var engine = (calvirix.ZD)Engine.Of(batch);
                if (tcp)
                {
                    batch.RemoteHost = "127.0.0.1";
                    batch.RemotePort = omaha.Port;
                    engine.j("TransportProtocol=1");
                }
                else SaleFor(batch, "10.00", 1);

                engine.i();

                Assert.True(batch.Response.Approved);
                Assert.Equal("10.00", batch.Response.BatchAmount);
            }
        }

        [Fact]
        public void BatchCloseAppliesVoidsCreditsAndAuthOnlys()
        {
            var batch = OnHost<Fdmsomahabatchmgr>();
            batch.MerchantNumber = "123456789097";
            string sale = SaleFor(batch, "10.00", 1).B();
            SaleFor(batch, "5.00", 0, authOnly: true);
            var voided = new Fdmsomahadetailrecord();
            ((calvirix.WGy)Engine.Of(voided)).qp(sale);
            voided.TransactionType = FdmsomahadetailrecordTransactionTypes.ottVoid;
            var credit = new Fdmsomahadetailrecord();
            credit.Card = new CCCard("5454545454545454", 12, 2030);
            credit.TransactionNumber = 2;
            credit.SettlementAmount = "1.25";
            credit.TransactionType = FdmsomahadetailrecordTransactionTypes.ottCredit;
            foreach (var record in new[] { voided, credit })
                batch.DetailRecords.Add(new FDMSOmahaRecordType { DetailAggregate = ((calvirix.WGy)Engine.Of(record)).F() });
            batch.TransactionNumber = 3;

            ((calvirix.ZD)Engine.Of(batch)).V();

            Assert.Equal("-1.25", batch.Response.BatchAmount);
            Assert.StartsWith("CLOSED 001", batch.Response.ResponseData);
        }

        [Fact]
        public void BatchCloseSendsANegativeTotalUnderADollarWithItsDollarDigit()
        {
            var batch = OnHost<Fdmsomahabatchmgr>();
            batch.MerchantNumber = "123456789096";
            var credit = new Fdmsomahadetailrecord();
            credit.Card = new CCCard("5454545454545454", 12, 2030);
            credit.TransactionNumber = 1;
            credit.SettlementAmount = "0.50";
            credit.TransactionType = FdmsomahadetailrecordTransactionTypes.ottCredit;
            batch.DetailRecords.Add(new FDMSOmahaRecordType { DetailAggregate = ((calvirix.WGy)Engine.Of(credit)).F() });
            batch.TransactionNumber = 2;
            string sent = "";
            batch.OnDataPacketOut += (sender, e) => sent += e.DataPacket;

            ((calvirix.ZD)Engine.Of(batch)).V();

            Assert.Contains("@00[FS]-0.50[FS]", sent);
        }

        [Fact]
        public void RestaurantTipRevisionGoesOutAsARevision()
        {
            var batch = OnHost<Fdmsomahabatchmgr>();
            batch.MerchantNumber = "123456789096";
            var restaurant = OnHost<Fdmsomaharestaurant>();
            restaurant.MerchantNumber = batch.MerchantNumber;
            restaurant.Card = new CCCard("4111111111111111", 12, 2030);
            restaurant.TransactionAmount = "12.00";
            restaurant.TipAmount = "2.00";
            restaurant.TransactionNumber = 1;
            var engine = (calvirix.WGa)Engine.Of(restaurant);
            engine.Se();
            var record = new Fdmsomahadetailrecord();
            ((calvirix.WGy)Engine.Of(record)).qp(engine.B());
            record.TransactionType = FdmsomahadetailrecordTransactionTypes.ottRevision;
            record.TipAmount = "3.00";
            record.SettlementAmount = "13.00";
            batch.DetailRecords.Add(new FDMSOmahaRecordType { DetailAggregate = ((calvirix.WGy)Engine.Of(record)).F() });
            batch.TransactionNumber = 2;

            ((calvirix.ZD)Engine.Of(batch)).V();

            // The host replaces the sale's 12.00 with the revision's amount.
            Assert.Equal("13.00", batch.Response.BatchAmount);
        }

        [Fact]
        public void SaleOverDirectTcpIsApprovedAndItsReplyWithABadLrcIsRefused()
        {
            var retail = NewRetail("10.00", "4111111111111111");
            retail.RemoteHost = "127.0.0.1";
            retail.RemotePort = omaha.Port;
            var engine = (calvirix.WGE)Engine.Of(retail);
            engine.j("TransportProtocol=1");

            engine.R();

            Assert.True(retail.Response.Approved);
            // The host's reply STX ... ETX LRC stays in the engine's receive buffer.
            byte[] reply = new byte[engine.b.i()];
            Array.Copy(engine.b.F(), reply, reply.Length);

            Assert.Equal(0, engine.w(reply, reply.Length));
            reply[reply.Length - 1] ^= 0x20;
            var e = Assert.Throws<calvirix.ru>(() => engine.w(reply, reply.Length));
            Assert.Equal(519, e.u());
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
