using System;
using System.Collections.Generic;
using Stubs;
using Xunit;

namespace IxraRa.SyneLio.Tests
{
    /// <summary>
    /// The Paymentech components against the stand-in Paymentech host (stubs/PaymentechHost.cs), behind the licence
    /// check: each test sets the public properties, calls the engine method the public method calls after RTKCheck(),
    /// and reads the result through the public properties and events.
    /// </summary>
    public class PaymentechTests : IDisposable
    {
        private const char FS = '\u001c';
        private readonly Listener host = Listener.Start("paymentech", 0);

        public void Dispose()
        {
            host.Dispose();
        }

        private string Url
        {
            get { return "http://127.0.0.1:" + host.Port + "/NetConnect/controller"; }
        }

        private static string Text(byte[] packet)
        {
            return System.Text.Encoding.GetEncoding(28591).GetString(packet);
        }

        // A component pointed at the stand-in, with the merchant and login every request carries set through its
        // public properties (the components share no base type that declares them).
        private T OnHost<T>() where T : new()
        {
            var component = new T();
            Set(component, "Server", Url);
            Set(component, "MerchantNumber", "700000001234");
            Set(component, "TerminalNumber", "001");
            Set(component, "ClientNumber", "0002");
            Set(component, "UserId", "user");
            Set(component, "Password", "secret");
            return component;
        }

        private static void Set(object component, string property, object value)
        {
            component.GetType().GetProperty(property).SetValue(component, value, null);
        }

        private Ptechcharge NewCharge(string amount, string card)
        {
            var charge = OnHost<Ptechcharge>();
            charge.Card = new CCCard(card, 12, 2030);
            charge.TransactionAmount = amount;
            charge.InvoiceNumber = "123";
            return charge;
        }

        // ---- one transaction per component ------------------------------------------------------------------------

        [Fact]
        public void ChargeSaleIsApproved()
        {
            var charge = NewCharge("10.00", "4111111111111111");
            charge.SequenceNumber = 12;
            var sent = new List<string>();
            charge.OnDataPacketOut += (s, e) => sent.Add(Text(e.DataPacketB));

            ((calvirix.Wyb)Engine.Of(charge)).Rb();

            var response = charge.Response;
            Assert.Equal("A", response.ActionCode);
            Assert.StartsWith("APPROVED", response.Text);
            Assert.Equal(6, response.ApprovalCode.Length);
            Assert.Equal("VI", response.CardType);
            Assert.Equal(8, response.RetrievalNumber.Length);
            Assert.Equal(15, response.TransactionId.Length);
            Assert.Single(sent);
            Assert.Equal("L.A020000002700000001234001" + "1000012F", sent[0].Substring(1, 35));
            Assert.Contains(FS + "10.00" + FS + "00000000" + FS, sent[0]);
        }

        [Fact]
        public void DebitSaleIsApproved()
        {
            var debit = OnHost<Ptechdebit>();
            debit.CardMagneticStripe = "4055011111111111=30121010000012300000";
            debit.DebitPIN = "0123456789ABCDEF";
            debit.DebitKSN = "FFFF9876543210E0";
            debit.TransactionAmount = "25.00";
            debit.SequenceNumber = 1;

            ((calvirix.Wyr)Engine.Of(debit)).Rb();

            Assert.Equal("A", debit.Response.ActionCode);
            Assert.StartsWith("APPROVED", debit.Response.Text);
        }

        [Fact]
        public void ECommerceSaleIsApproved()
        {
            var shop = OnHost<Ptechecommerce>();
            shop.Card = new CCCard("5454545454545454", 11, 2029);
            shop.TransactionAmount = "7.25";
            shop.InvoiceNumber = "ORDER-1";

            ((calvirix.Wyv)Engine.Of(shop)).Rb();

            Assert.Equal("A", shop.Response.ActionCode);
            Assert.Equal("MC", shop.Response.CardType);
            Assert.Equal(9, shop.Response.TransactionId.Length);
        }

        [Fact]
        public void GiftCardBalanceFollowsActivateAddValueAndRedeem()
        {
            var gift = OnHost<Ptechgiftcard>();
            gift.Card = new CCCard("6011000990139424", 1, 2031);
            var engine = (calvirix.WyL)Engine.Of(gift);

            gift.TransactionAmount = "20.00";
            engine.eF();
            gift.TransactionAmount = "5.50";
            engine.eN();
            gift.TransactionAmount = "10.00";
            engine.eJ();
            Assert.Equal("A", gift.Response.ActionCode);
            engine.SH();
            Assert.StartsWith("APPROVED", gift.Response.Text);
            Assert.Equal("15.50", gift.Response.ResponseB1);

            // Redeeming more than the balance is declined and leaves the balance as it was.
            gift.TransactionAmount = "16.00";
            engine.eJ();
            Assert.Equal("E", gift.Response.ActionCode);
            Assert.Equal("15.50", gift.Response.ResponseB1);
        }

        [Fact]
        public void GiftCardVoidUndoesItsOriginalAndADeactivatedCardRefuses()
        {
            var gift = OnHost<Ptechgiftcard>();
            gift.Card = new CCCard("6011000990139424", 1, 2031);
            var engine = (calvirix.WyL)Engine.Of(gift);
            gift.TransactionAmount = "50.00";
            engine.eF();
            gift.TransactionAmount = "12.30";
            engine.eJ();
            string redemption = gift.Response.RetrievalNumber;
            gift.TransactionAmount = "5.00";
            engine.eN();
            Assert.Equal("42.70", gift.Response.ResponseB1);

            engine.d(redemption, gift.Response.RetrievalNumber);
            Assert.Equal("A", gift.Response.ActionCode);
            Assert.Equal("55.00", gift.Response.ResponseB1);
            engine.d(redemption, gift.Response.RetrievalNumber);
            Assert.Equal("E", gift.Response.ActionCode);

            engine.ex();
            gift.TransactionAmount = "1.00";
            engine.eJ();
            Assert.Equal("E", gift.Response.ActionCode);
            Assert.Equal("55.00", gift.Response.ResponseB1);
            engine.ev();
            engine.eJ();
            Assert.Equal("A", gift.Response.ActionCode);
            Assert.Equal("54.00", gift.Response.ResponseB1);
        }

        [Fact]
        public void HotelSaleInTerminalCaptureIsApproved()
        {
            var hotel = OnHost<Ptechhotel>();
            hotel.Card = new CCCard("4111111111111111", 12, 2030);
            hotel.TransactionAmount = "120.00";
            hotel.InvoiceNumber = "77";
            hotel.SequenceNumber = 3;
            var info = hotel.Hotel;
            info.ArrivalDate = "010124";
            info.DepartureDate = "010324";
            info.Duration = 2;
            hotel.Hotel = info;
            var sent = new List<string>();
            hotel.OnDataPacketOut += (s, e) => sent.Add(Text(e.DataPacketB));

            ((calvirix.WyO)Engine.Of(hotel)).Rb();

            Assert.Equal("A", hotel.Response.ActionCode);
            Assert.Equal("K.", sent[0].Substring(1, 2));
            Assert.Contains("003000077", sent[0]);
        }

        [Fact]
        public void FullReversalIsAccepted()
        {
            var reversal = OnHost<Ptechreversal>();
            reversal.CardNumber = "4111111111111111";
            reversal.CardExpMonth = 12;
            reversal.CardExpYear = 30;
            reversal.OriginalTransactionAmount = "10.00";
            reversal.POSRetrievalNumber = "12345678";
            var sent = new List<string>();
            reversal.OnDataPacketOut += (s, e) => sent.Add(Text(e.DataPacketB));

            ((calvirix.Wnn)Engine.Of(reversal)).Y();

            Assert.Equal("46", sent[0].Substring(36, 2));
            // The amount, then ten empty fields before the original transaction code.
            Assert.Contains("\u001c10.00" + new string('\u001c', 10) + "TC", sent[0]);
            Assert.Contains("RN12345678", sent[0]);
            Assert.Equal("A", reversal.Response.ActionCode);
        }

        [Fact]
        public void CanadianDebitSaleCarriesMacData()
        {
            var interac = NewInterac();
            interac.InteracTransactionType = PtechcanadiandebitInteracTransactionTypes.ittSale;
            interac.SequenceNumber = 5;
            interac.TransactionAmount = "12.34";
            var engine = (calvirix.Wya)Engine.Of(interac);

            string macRequest = engine.je();

            // MID (12), TID (3), transaction code, card number (19), amount (9), sequence (6), account type.
            Assert.Equal(12 + 3 + 2 + 19 + 9 + 6 + 1, macRequest.Length);
            Assert.StartsWith("700000001234001" + "27", macRequest);
            Assert.EndsWith("000005" + "1", macRequest);

            engine.Sj();

            var response = interac.Response;
            Assert.Equal("A", response.ActionCode);
            string macResponse = engine.jR();
            Assert.Equal(60, macResponse.Length);
            Assert.StartsWith(response.RetrievalNumber + "000005" + response.ApprovalCode, macResponse);
        }

        [Fact]
        public void CanadianDebitCurrentKeyRequestReturnsKeys()
        {
            var interac = NewInterac();
            interac.SequenceNumber = 7;
            var engine = (calvirix.Wya)Engine.Of(interac);

            engine.jL();

            var response = interac.Response;
            Assert.Equal(16, response.PINKey.Length);
            Assert.Equal(16, response.MACKey.Length);
            Assert.True(response.KeysChanged);
            Assert.Equal(response.PINKey + response.MACKey, engine.jR());
        }

        private Ptechcanadiandebit NewInterac()
        {
            var interac = OnHost<Ptechcanadiandebit>();
            interac.PinPadSerialNumber = "PP123456";
            interac.AccountType = PtechcanadiandebitAccountTypes.acctChecking;
            interac.CardTrack2Data = "4506441234567890=30121011234567";
            interac.EncryptedPIN = "0123456789ABCDEF";
            interac.MACValue = "1A2B3C4D";
            return interac;
        }

        [Fact]
        public void DetailRecordAggregateIsBuiltAndParsedBack()
        {
            var record = new Ptechdetailrecord();
            record.CardNumber = "4111111111111111";
            record.CardExpMonth = 12;
            record.CardExpYear = 30;
            record.ApprovalCode = "A12345";
            record.SettlementAmount = "10.00";
            record.TransactionType = PtechdetailrecordTransactionTypes.dttSale;
            record.InvoiceNumber = "123";
            var engine = (calvirix.Wym)Engine.Of(record);

            string aggregate = engine.o();

            Assert.Contains("<CardNumber>4111111111111111</CardNumber>", aggregate);
            Assert.Contains("<CardType>VI</CardType>", aggregate);
            var copy = new Ptechdetailrecord();
            ((calvirix.Wym)Engine.Of(copy)).C(aggregate);
            Assert.Equal("4111111111111111", copy.CardNumber);
            Assert.Equal("A12345", copy.ApprovalCode);
            Assert.Equal("10.00", copy.SettlementAmount);
            Assert.Equal(PtechdetailrecordTransactionTypes.dttSale, copy.TransactionType);
            Assert.Equal(aggregate, ((calvirix.Wym)Engine.Of(copy)).o());
        }

        [Fact]
        public void ManualSettlementIsAccepted()
        {
            var settle = NewSettle(4);
            settle.DetailRecords.Add(new PTechRecordType(Detail("4111111111111111", "10.25", PtechdetailrecordTransactionTypes.dttSale)));
            settle.DetailRecords.Add(new PTechRecordType(Detail("5454545454545454", "3.00", PtechdetailrecordTransactionTypes.dttCredit)));

            ((calvirix.WyD)Engine.Of(settle)).A();

            Assert.Equal("7.25", settle.NetAmount);
            Assert.Equal(2, settle.Response.TransactionCount);
            Assert.Equal("7.25", settle.Response.NetAmount);
        }

        [Fact]
        public void HealthCareSaleIsApproved()
        {
            var care = OnHost<Ptechhealthcare>();
            care.Card = new CCCard("4111111111111111", 12, 2030);
            care.TransactionAmount = "40.00";
            care.InvoiceNumber = "9";
            care.TotalMedicalAmount = "40.00";
            care.PrescriptionAmount = "30.00";
            var sent = new List<string>();
            care.OnDataPacketOut += (s, e) => sent.Add(Text(e.DataPacketB));

            ((calvirix.WyC)Engine.Of(care)).Rb();

            Assert.Equal("A", care.Response.ActionCode);
            Assert.Contains(FS + "M" + FS, sent[0]);
        }

        // ---- rules --------------------------------------------------------------------------------------------------

        [Fact]
        public void AmountEndingIn51IsDeclined()
        {
            var charge = NewCharge("10.51", "4111111111111111");

            ((calvirix.Wyb)Engine.Of(charge)).Rb();

            Assert.Equal("E", charge.Response.ActionCode);
            Assert.StartsWith("DECLINED", charge.Response.Text);
            Assert.Equal("      ", charge.Response.ApprovalCode);
        }

        [Fact]
        public void UnknownMerchantGetsAnErrorRecord()
        {
            var charge = NewCharge("10.00", "4111111111111111");
            charge.MerchantNumber = "70000000ABCD";

            ((calvirix.Wyb)Engine.Of(charge)).Rb();

            Assert.Equal("E", charge.Response.ActionCode);
            Assert.StartsWith("INVALID MERCHANT OR TERMINAL", charge.Response.Text);
        }

        [Fact]
        public void DuplicateSettlementIsRejected()
        {
            var first = NewSettle(9);
            first.DetailRecords.Add(new PTechRecordType(Detail("4111111111111111", "1.00", PtechdetailrecordTransactionTypes.dttSale)));
            ((calvirix.WyD)Engine.Of(first)).A();

            var again = NewSettle(9);
            again.DetailRecords.Add(new PTechRecordType(Detail("4111111111111111", "1.00", PtechdetailrecordTransactionTypes.dttSale)));
            var engine = (calvirix.WyD)Engine.Of(again);
            var ex = Assert.Throws<calvirix.ru>(() => engine.A());

            Assert.Equal(602, ex.u());
            // The 602 path reads the header of the earlier batch's answer into the Response; the rest of that answer
            // is parsed through the ParseBatchResponse setting.
            Assert.Equal(9, again.Response.BatchNumber);
            engine.j("ParseBatchResponse=" + engine.dpq.u());
            Assert.Equal(1, again.Response.TransactionCount);
            Assert.Equal("1.00", again.Response.NetAmount);
        }

        [Fact]
        public void SettlementWithABadDetailRecordGetsAnErrorRecord()
        {
            var settle = NewSettle(5);
            settle.DetailRecords.Add(new PTechRecordType(Detail("4111111111111112", "1.00", PtechdetailrecordTransactionTypes.dttSale)));

            var ex = Assert.Throws<calvirix.ru>(() => ((calvirix.WyD)Engine.Of(settle)).A());

            Assert.Equal(601, ex.u());
            Assert.Contains("INVALID DETAIL RECORD", ex.F());
        }

        [Fact]
        public void MalformedResponseLeavesFieldsEmpty()
        {
            var charge = NewCharge("10.00", "4111111111111111");
            var engine = (calvirix.Wyb)Engine.Of(charge);

            // A truncated answer: the header stops inside the approval code and there is no field separator.
            engine.dpq.V("\u0002A 12");
            engine.Sm();

            Assert.Equal("A", charge.Response.ActionCode);
            Assert.Equal("12", charge.Response.ApprovalCode);
            Assert.Equal("", charge.Response.RetrievalNumber);
            Assert.Equal("", charge.Response.Text);
        }

        // Runs each posted callback on a thread of its own, as a UI thread would, and keeps what escapes it.
        private sealed class OtherThreadContext : System.Threading.SynchronizationContext
        {
            public Exception Escaped;

            public override void Post(System.Threading.SendOrPostCallback d, object state)
            {
                new System.Threading.Thread(() => { try { d(state); } catch (Exception e) { Escaped = e; } }).Start();
            }
        }

        [Fact]
        public void HandlerErrorThroughInvokeThroughIsReportedAsOnError()
        {
            var context = new OtherThreadContext();
            var charge = NewCharge("10.00", "4111111111111111");
            charge.InvokeThrough = context;
            var errors = new List<string>();
            charge.OnError += (s, e) => errors.Add(e.Description);
            charge.OnDataPacketOut += (s, e) => { throw new InvalidOperationException("handler failed"); };

            var ex = Assert.Throws<calvirix.ru>(() => ((calvirix.Wyb)Engine.Of(charge)).Rb());

            Assert.Contains("handler failed", ex.F());
            Assert.Null(context.Escaped);
            Assert.Contains(errors, d => d.Contains("handler failed"));
        }

        private Ptechmanualsettle NewSettle(int batch)
        {
            var settle = OnHost<Ptechmanualsettle>();
            settle.MerchantNumber = "700000009999";
            settle.BatchNumber = batch;
            return settle;
        }

        private static string Detail(string card, string amount, PtechdetailrecordTransactionTypes type)
        {
            var record = new Ptechdetailrecord();
            record.CardNumber = card;
            record.CardExpMonth = 12;
            record.CardExpYear = 30;
            record.ApprovalCode = "A00001";
            record.SettlementAmount = amount;
            record.TransactionType = type;
            record.InvoiceNumber = "1";
            return ((calvirix.Wym)Engine.Of(record)).o();
        }
    }
}
