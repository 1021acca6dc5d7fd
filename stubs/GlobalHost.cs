// Stand-in for the Global Payments gateway host (the .asmx web services the Global* components post to). The
// processor's host can't be had here; this class plays it on 127.0.0.1, over HTTP POST of form fields. Everything it
// reads and writes follows the engines' own code (calvirix WWC/WWL/WWu request building and response parsing, WWv
// validation calls, WWZ reporting calls, WWb batch calls, WWt/WWX EBT and debit calls):
//   * transact.asmx/ProcessCreditCard, ProcessDebitCard, ProcessEBTCard: the form is decoded and a <Response> is
//     computed from it: approved (Result 0) unless the amount in cents ends in 51 or the card number ends in 0002
//     (Result 12, Declined); reference transactions (Void, Reversal, Force/Return/RepeatSale/Adjustment by PNRef)
//     look up the transaction they name (Result 19 when it is unknown); PNRef is a counter, the approval code is
//     derived from the card and amount, the card type from the card number, ExtData carries CardType/InvNum pairs,
//     the batch number and the receipt data;
//   * transact.asmx/GetInfo: BatchInquiry / PreviousBatchInquiry (batch totals per payment type from the
//     transactions seen), StatusCheck, Setup (Name=Value pairs computed from the request);
//   * ProcessCreditCard with TransType CaptureAll closes the open batch (an empty batch is answered Result 1);
//   * validate.asmx: GetCardType, ValidMod10 (Luhn), ValidCardLength (per card type), ValidExpDate (MMYY not past),
//     IsCommercialCard, GetNetworkID, each answered with the root-element text the engine reads;
//   * reporting.asmx: the transaction and summary reports, built from the transactions seen, as a <string> whose
//     text is the report document; a begin or end date that is not a date gives an inner <ERROR>;
//   * an Amount that is not a decimal number, or an unknown method, is answered with a SOAP fault (HTTP 500).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Text;
using System.Web;

namespace Stubs
{
    [StandIn("global")]
    public sealed class GlobalHost : HttpStandInHost
    {
        sealed class Txn
        {
            public int PNRef;
            public string User = "", PaymentType = "Credit", TransType = "", Card = "", CardType = "", Amount = "0.00";
            public string AuthCode = "", Invoice = "", Name = "", Result = "0";
            public bool Approved, Voided;
            public int Batch;
            public bool Settled;
            public DateTime Date = DateTime.Now;
        }

        sealed class Merchant
        {
            public int Batch = 1;
            public int PreviousBatch;
            public string PreviousSettleDate = "";
        }

        readonly List<Txn> txns = new List<Txn>();
        readonly Dictionary<string, Merchant> merchants = new Dictionary<string, Merchant>();
        int nextPNRef = 1000;

        public override HttpAnswer Handle(HttpRequest request)
        {
            lock (txns)
            {
                NameValueCollection form = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(request.Body), Encoding.UTF8);
                int q = request.Path.IndexOf('?');
                if (q >= 0)
                {
                    NameValueCollection query = HttpUtility.ParseQueryString(request.Path.Substring(q + 1), Encoding.UTF8);
                    foreach (string key in query.AllKeys)
                        if (key != null && form[key] == null) form[key] = query[key];
                }
                string path = (q >= 0 ? request.Path.Substring(0, q) : request.Path).Trim('/');
                string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                string service = parts.Length >= 2 ? parts[parts.Length - 2].ToLowerInvariant() : "";
                string method = parts.Length >= 1 ? parts[parts.Length - 1] : "";

                string amount = F(form, "Amount");
                if (amount.Length > 0 && !decimal.TryParse(amount, NumberStyles.Number, CultureInfo.InvariantCulture, out _))
                    return Fault("Cannot convert " + amount + " to System.Decimal. Parameter name: Amount");

                switch (service + "/" + method)
                {
                    case "transact.asmx/ProcessCreditCard":
                        return F(form, "TransType") == "CaptureAll" ? Capture(form) : Transaction(form, "Credit");
                    case "transact.asmx/ProcessDebitCard":
                        return Transaction(form, "Debit");
                    case "transact.asmx/ProcessEBTCard":
                        return Transaction(form, "EBT");
                    case "transact.asmx/GetInfo":
                        return Info(form);
                    case "validate.asmx/GetCardType":
                        return Text("string", CardType(F(form, "CardNumber")));
                    case "validate.asmx/ValidMod10":
                        return Text("boolean", Luhn(F(form, "CardNumber")) ? "true" : "false");
                    case "validate.asmx/ValidCardLength":
                        return Text("boolean", ValidLength(F(form, "CardNumber")) ? "true" : "false");
                    case "validate.asmx/ValidExpDate":
                        return Text("boolean", ValidExpiry(F(form, "ExpDate")) ? "true" : "false");
                    case "validate.asmx/IsCommercialCard":
                        return Text("boolean", Commercial(F(form, "CardNumber")) ? "true" : "false");
                    case "validate.asmx/GetNetworkID":
                        return NetworkId(form);
                    case "reporting.asmx/GetTransactionCredit":
                        return Report(form, "Credit", false);
                    case "reporting.asmx/GetTransactionDebit":
                        return Report(form, "Debit", false);
                    case "reporting.asmx/GetTransactionEBT":
                        return Report(form, "EBT", false);
                    case "reporting.asmx/GetTransactionCreditSummary":
                        return Report(form, "Credit", true);
                    case "reporting.asmx/GetTransactionDebitSummary":
                        return Report(form, "Debit", true);
                    case "reporting.asmx/GetTransactionEBTSummary":
                        return Report(form, "EBT", true);
                    case "reporting.asmx/GetBatchSummary":
                        return BatchSummary(form);
                    default:
                        return Fault("Unknown web method " + method + ".");
                }
            }
        }

        // ---- transactions -------------------------------------------------------------------------------------

        HttpAnswer Transaction(NameValueCollection form, string paymentType)
        {
            string user = F(form, "GlobalUserName");
            string transType = F(form, "TransType");
            string pnRef = F(form, "PNRef");
            string card = F(form, "CardNum");
            if (card.Length == 0) card = TrackCard(F(form, "MagData"));
            string amount = F(form, "Amount");
            string ext = F(form, "ExtData");
            Merchant merchant = MerchantOf(user);

            Txn original = null;
            bool byReference = pnRef.Length > 0 && (transType == "Void" || transType == "Reversal" || transType == "RepeatSale"
                || transType == "Adjustment" || (transType == "Force" && card.Length == 0) || (transType == "Return" && card.Length == 0));
            if (byReference)
            {
                original = txns.FirstOrDefault(t => t.PNRef.ToString(CultureInfo.InvariantCulture) == pnRef && t.User == user);
                if (original == null)
                    return Response("19", "Original Transaction ID Not Found", "", "", "", "");
                card = original.Card;
                if (amount.Length == 0 || Cents(amount) == 0) amount = original.Amount;
            }

            Txn txn = new Txn
            {
                PNRef = nextPNRef++,
                User = user,
                PaymentType = paymentType,
                TransType = transType,
                Card = card,
                CardType = CardType(card),
                Amount = amount.Length > 0 ? amount : "0.00",
                Invoice = F(form, "InvNum"),
                Name = F(form, "NameOnCard"),
                Batch = merchant.Batch,
            };

            long cents = Cents(txn.Amount);
            bool declined = cents % 100 == 51 || card.EndsWith("0002", StringComparison.Ordinal);
            if (paymentType == "Debit" && F(form, "PIN").Length == 0 && transType == "Sale")
                return Response("23", "Invalid PIN", "", "", "", "");
            if (declined)
            {
                txn.Result = "12";
                txns.Add(txn);
                return Response("12", "Declined", "", txn.PNRef.ToString(CultureInfo.InvariantCulture), ExtData(txn, merchant, ""), "");
            }

            txn.Approved = transType != "AVSOnly" && transType != "CardVerify" && transType != "Inquire";
            txn.AuthCode = transType == "Force" && Element(ext, "AuthCode").Length > 0 ? Element(ext, "AuthCode") : AuthCode(card, txn.Amount);
            if ((transType == "Void" || transType == "Reversal") && original != null)
            {
                original.Voided = true;
                txn.Approved = false;
            }
            if (transType == "Adjustment" && original != null)
            {
                txn.Approved = false;
                original.Amount = Money(Cents(original.Amount) + Cents(Element(ext, "TipAmt")));
            }
            txns.Add(txn);

            string extra = "";
            if (transType == "Inquire")
                extra = "<BalanceAmount>" + Balance(card) + "</BalanceAmount>";
            string avs = F(form, "Zip").Length > 0 ? (F(form, "Street").Length > 0 ? "Y" : "Z") : "";
            string cv = F(form, "CVNum").Length > 0 ? "M" : "";
            return Response("0", "Approved", txn.AuthCode, txn.PNRef.ToString(CultureInfo.InvariantCulture), ExtData(txn, merchant, extra),
                "<GetAVSResult>" + avs + "</GetAVSResult><GetCVResult>" + cv + "</GetCVResult><GetCommercialCard>" + (Commercial(card) ? "True" : "False") + "</GetCommercialCard>");
        }

        HttpAnswer Capture(NameValueCollection form)
        {
            string user = F(form, "GlobalUserName");
            Merchant merchant = MerchantOf(user);
            List<Txn> open = OpenBatch(user, merchant.Batch);
            if (open.Count == 0)
                return Response("1", "Empty Batch", "", "", Escape("<BatchNum>" + merchant.Batch + "</BatchNum>"), "");
            string totals = Totals(open, merchant.Batch, DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            foreach (Txn t in open) t.Settled = true;
            merchant.PreviousBatch = merchant.Batch;
            merchant.PreviousSettleDate = DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            merchant.Batch++;
            return Response("0", "Batch Closed", AuthCode(user, merchant.PreviousBatch.ToString(CultureInfo.InvariantCulture)), "", totals, "");
        }

        HttpAnswer Info(NameValueCollection form)
        {
            string user = F(form, "GlobalUserName");
            Merchant merchant = MerchantOf(user);
            string ext = F(form, "ExtData");
            switch (F(form, "TransType"))
            {
                case "BatchInquiry":
                    return Response("0", "Open Batch", "", "", Totals(OpenBatch(user, merchant.Batch), merchant.Batch, ""), "");
                case "PreviousBatchInquiry":
                    if (merchant.PreviousBatch == 0)
                        return Response("1", "No Previous Batch", "", "", "", "");
                    return Response("0", "Previous Batch", "", "", Totals(OpenBatch(user, merchant.PreviousBatch), merchant.PreviousBatch, merchant.PreviousSettleDate), "");
                case "StatusCheck":
                    return Response("0", "OK", "", "", "", "");
                case "Setup":
                    string setup = "UserName=" + user + ",TermType=" + Element(ext, "TermType") + ",RPNum=" + Element(ext, "RPNum")
                        + ",OpenBatch=" + merchant.Batch + ",PaymentTypes=Credit;Debit;EBT";
                    return Response("0", "OK", "", "", Escape(setup), "");
                default:
                    return Response("23", "Invalid TransType", "", "", "", "");
            }
        }

        List<Txn> OpenBatch(string user, int batch) => txns.Where(t => t.User == user && t.Batch == batch && t.Approved && !t.Voided).ToList();

        static string Totals(List<Txn> batch, int number, string settleDate)
        {
            StringBuilder s = new StringBuilder();
            long net = 0;
            foreach (string type in new[] { "Credit", "Debit", "EBT", "Check" })
            {
                var sales = batch.Where(t => t.PaymentType == type && t.TransType != "Return").ToList();
                var returns = batch.Where(t => t.PaymentType == type && t.TransType == "Return").ToList();
                long saleCents = sales.Sum(t => Cents(t.Amount)), returnCents = returns.Sum(t => Cents(t.Amount));
                net += saleCents - returnCents;
                s.Append("<" + type + "><SaleCount>" + sales.Count + "</SaleCount><SaleAmount>" + Money(saleCents) + "</SaleAmount><ReturnCount>"
                    + returns.Count + "</ReturnCount><ReturnAmount>" + Money(returnCents) + "</ReturnAmount></" + type + ">");
            }
            return Escape("<BatchNum>" + number + "</BatchNum><NetTransAmount>" + Money(net) + "</NetTransAmount><NetTransCount>" + batch.Count
                + "</NetTransCount><SettleDate>" + settleDate + "</SettleDate>" + s);
        }

        static string ExtData(Txn txn, Merchant merchant, string extra)
        {
            return Escape("CardType=" + txn.CardType + ",InvNum=" + txn.Invoice + "<BatchNum>" + merchant.Batch + "</BatchNum>"
                + (txn.Approved ? "<ApprovedAmount>" + txn.Amount + "</ApprovedAmount>" : "") + extra
                + "<ReceiptData><MID>" + SecurityElement.Escape(txn.User) + "</MID><Trans_Id>" + txn.PNRef + "</Trans_Id><Val_Code>"
                + AuthCode(txn.Card, txn.PNRef.ToString(CultureInfo.InvariantCulture)).Substring(0, 4) + "</Val_Code></ReceiptData>");
        }

        HttpAnswer NetworkId(NameValueCollection form)
        {
            string card = F(form, "CardNumber");
            string type = CardType(card);
            bool known = type != "UNKNOWN";
            return Xml("<Response xmlns=\"GlobalPayments\"><Result>" + (known ? "0" : "1") + "</Result><RespMSG>" + (known ? "Approved" : "Unknown Card")
                + "</RespMSG><AuthCode>" + (known ? AuthCode(card, "0") : "") + "</AuthCode><HostCode>" + (known ? type.Substring(0, 2) + Digits(card).Length : "")
                + "</HostCode><Message>" + type + "</Message><Message2>OfflineSupported=" + (type == "VISA" || type == "MASTERCARD" ? "Y" : "N") + "</Message2></Response>");
        }

        // ---- reporting ----------------------------------------------------------------------------------------

        HttpAnswer Report(NameValueCollection form, string paymentType, bool summary)
        {
            string user = F(form, "GlobalUserName");
            string begin = F(form, "BeginDt"), end = F(form, "EndDt");
            if (!DateOk(begin, out DateTime from))
                return Inner("<ERROR>Invalid BeginDt: " + SecurityElement.Escape(begin) + "</ERROR>");
            if (!DateOk(end, out DateTime to))
                return Inner("<ERROR>Invalid EndDt: " + SecurityElement.Escape(end) + "</ERROR>");
            var rows = txns.Where(t => t.User == user && t.PaymentType == paymentType && t.TransType != "Void" && t.TransType != "Reversal"
                && (begin.Length == 0 || t.Date >= from) && (end.Length == 0 || t.Date < to.AddDays(1))).ToList();
            StringBuilder s = new StringBuilder("<Reporting>");
            if (summary)
            {
                bool breakdown = F(form, "CardBreakdown") == "TRUE";
                foreach (var g in rows.GroupBy(t => (breakdown ? t.CardType : "") + "|" + t.TransType))
                {
                    s.Append("<Row>");
                    if (breakdown) s.Append("<CardType>" + g.First().CardType + "</CardType>");
                    s.Append("<TransactionType>" + g.First().TransType + "</TransactionType><AuthAmount>" + Money(g.Sum(t => Cents(t.Amount)))
                        + "</AuthAmount><TransactionCount>" + g.Count() + "</TransactionCount><SettleAmount>" + Money(g.Where(t => t.Settled).Sum(t => Cents(t.Amount)))
                        + "</SettleAmount><SettleCount>" + g.Count(t => t.Settled) + "</SettleCount></Row>");
                }
            }
            else
            {
                string pnRef = F(form, "PNRef");
                List<string> types = Quoted(F(form, "TransactionType"));
                bool withVoided = F(form, "IncludeVoidedTransactions") != "FALSE";
                bool withOpen = F(form, "IncludeNonSettledTransactions") != "FALSE";
                foreach (Txn t in rows)
                {
                    if (pnRef.Length > 0 && t.PNRef.ToString(CultureInfo.InvariantCulture) != pnRef) continue;
                    if (types.Count > 0 && !types.Contains(t.TransType)) continue;
                    if (!withVoided && t.Voided) continue;
                    if (!withOpen && !t.Settled) continue;
                    string masked = t.Card.Length > 4 ? new string('*', t.Card.Length - 4) + t.Card.Substring(t.Card.Length - 4) : t.Card;
                    s.Append("<Row><PNRef>" + t.PNRef + "</PNRef><TransactionType>" + t.TransType + "</TransactionType><CardType>" + t.CardType
                        + "</CardType><CardNumber>" + masked + "</CardNumber><ApprovalCode>" + t.AuthCode + "</ApprovalCode><Result>" + t.Result
                        + "</Result><ResultCode>" + (t.Result == "0" ? "Approved" : "Declined") + "</ResultCode><AuthAmount>" + t.Amount + "</AuthAmount>"
                        + (paymentType == "Credit" ? "<SettleAmount>" + t.Amount + "</SettleAmount>" : "<Amount>" + t.Amount + "</Amount>")
                        + "<BatchNumber>" + t.Batch + "</BatchNumber><Invoice>" + SecurityElement.Escape(t.Invoice) + "</Invoice><Name>" + SecurityElement.Escape(t.Name)
                        + "</Name><Settled>" + (t.Settled ? "True" : "False") + "</Settled><Voided>" + (t.Voided ? "True" : "False") + "</Voided><EntryMode>"
                        + (t.Card.Length > 0 ? "Manual" : "Swipe") + "</EntryMode><Username>" + SecurityElement.Escape(t.User) + "</Username><CreateDate>"
                        + t.Date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "</CreateDate></Row>");
                }
            }
            s.Append("</Reporting>");
            return Inner(s.ToString());
        }

        HttpAnswer BatchSummary(NameValueCollection form)
        {
            string user = F(form, "GlobalUserName");
            string begin = F(form, "BeginDt"), end = F(form, "EndDt");
            if (!DateOk(begin, out DateTime from))
                return Inner("<ERROR>Invalid BeginDt: " + SecurityElement.Escape(begin) + "</ERROR>");
            if (!DateOk(end, out DateTime to))
                return Inner("<ERROR>Invalid EndDt: " + SecurityElement.Escape(end) + "</ERROR>");
            Merchant merchant = MerchantOf(user);
            var rows = OpenBatch(user, merchant.Batch).Where(t => (begin.Length == 0 || t.Date >= from) && (end.Length == 0 || t.Date < to.AddDays(1)));
            StringBuilder s = new StringBuilder("<Reporting>");
            foreach (var g in rows.GroupBy(t => t.PaymentType + "|" + t.TransType))
                s.Append("<Row><PaymentType>" + g.First().PaymentType + "</PaymentType><TransactionType>" + g.First().TransType + "</TransactionType><AuthAmount>"
                    + Money(g.Sum(t => Cents(t.Amount))) + "</AuthAmount><TransactionCount>" + g.Count() + "</TransactionCount><SettleAmount>0.00</SettleAmount><SettleCount>0</SettleCount></Row>");
            s.Append("</Reporting>");
            return Inner(s.ToString());
        }

        // ---- answers ------------------------------------------------------------------------------------------

        static HttpAnswer Response(string result, string message, string authCode, string pnRef, string extData, string more)
        {
            return Xml("<Response xmlns=\"GlobalPayments\"><Result>" + result + "</Result><RespMSG>" + message + "</RespMSG><Message>" + message
                + "</Message><AuthCode>" + authCode + "</AuthCode><PNRef>" + pnRef + "</PNRef><HostCode>" + (pnRef.Length > 0 ? "H" + pnRef : "")
                + "</HostCode>" + more + "<ExtData>" + extData + "</ExtData></Response>");
        }

        static HttpAnswer Text(string root, string text) => Xml("<" + root + " xmlns=\"GlobalPayments\">" + SecurityElement.Escape(text) + "</" + root + ">");

        static HttpAnswer Inner(string document) => Text("string", document);

        static HttpAnswer Xml(string body) => new HttpAnswer(200, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" + body);

        static HttpAnswer Fault(string reason)
        {
            return new HttpAnswer(500, "application/soap+xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\"><soap:Body><soap:Fault><soap:Code><soap:Value>soap:Receiver</soap:Value></soap:Code>"
                + "<soap:Reason><soap:Text xml:lang=\"en\">" + SecurityElement.Escape(reason) + "</soap:Text></soap:Reason><soap:Detail /></soap:Fault></soap:Body></soap:Envelope>");
        }

        // ---- helpers ------------------------------------------------------------------------------------------

        Merchant MerchantOf(string user)
        {
            if (!merchants.TryGetValue(user, out Merchant m)) merchants[user] = m = new Merchant();
            return m;
        }

        static string F(NameValueCollection form, string name) => form[name] ?? "";

        static string Escape(string xml) => SecurityElement.Escape(xml);

        static string Element(string xml, string name)
        {
            int a = xml.IndexOf("<" + name + ">", StringComparison.Ordinal);
            if (a < 0) return "";
            a += name.Length + 2;
            int b = xml.IndexOf("</" + name + ">", a, StringComparison.Ordinal);
            return b < 0 ? "" : xml.Substring(a, b - a);
        }

        static string Digits(string s) => new string((s ?? "").Where(char.IsDigit).ToArray());

        static string TrackCard(string track)
        {
            if (track.Length == 0) return "";
            string t = track.TrimStart('%', ';', 'B');
            int end = t.IndexOfAny(new[] { '^', '=' });
            return Digits(end >= 0 ? t.Substring(0, end) : t);
        }

        static long Cents(string amount)
        {
            decimal d;
            return decimal.TryParse(amount, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? (long)Math.Round(d * 100m) : 0;
        }

        static string AuthCode(string card, string salt)
        {
            int h = 17;
            foreach (char c in card + "|" + salt) h = unchecked(h * 31 + c);
            return (Math.Abs(h % 900000) + 100000).ToString(CultureInfo.InvariantCulture);
        }

        static string Balance(string card)
        {
            string d = Digits(card);
            return d.Length >= 4 ? Money(long.Parse(d.Substring(d.Length - 4), CultureInfo.InvariantCulture)) : "0.00";
        }

        static string CardType(string number)
        {
            string d = Digits(number);
            if (d.Length == 0) return "UNKNOWN";
            int two = d.Length >= 2 ? int.Parse(d.Substring(0, 2), CultureInfo.InvariantCulture) : 0;
            int four = d.Length >= 4 ? int.Parse(d.Substring(0, 4), CultureInfo.InvariantCulture) : 0;
            if (d[0] == '4') return "VISA";
            if ((two >= 51 && two <= 55) || (four >= 2221 && four <= 2720)) return "MASTERCARD";
            if (two == 34 || two == 37) return "AMEX";
            if (four == 6011 || two == 65) return "DISCOVER";
            if (two == 36 || two == 38 || (d.Length >= 3 && int.Parse(d.Substring(0, 3), CultureInfo.InvariantCulture) >= 300 && int.Parse(d.Substring(0, 3), CultureInfo.InvariantCulture) <= 305)) return "DINERS";
            if (two == 35) return "JCB";
            return "UNKNOWN";
        }

        static bool ValidLength(string number)
        {
            int n = Digits(number).Length;
            switch (CardType(number))
            {
                case "VISA": return n == 13 || n == 16 || n == 19;
                case "AMEX": return n == 15;
                case "DINERS": return n == 14;
                case "UNKNOWN": return false;
                default: return n == 16;
            }
        }

        static bool Luhn(string number)
        {
            string d = Digits(number);
            if (d.Length < 2) return false;
            int sum = 0;
            for (int i = 0; i < d.Length; i++)
            {
                int v = d[d.Length - 1 - i] - '0';
                if (i % 2 == 1) { v *= 2; if (v > 9) v -= 9; }
                sum += v;
            }
            return sum % 10 == 0;
        }

        // A commercial card here: a Visa or MasterCard whose sixth digit is 9.
        static bool Commercial(string number)
        {
            string d = Digits(number);
            string type = CardType(d);
            return (type == "VISA" || type == "MASTERCARD") && d.Length >= 6 && d[5] == '9';
        }

        static bool ValidExpiry(string mmyy)
        {
            if (mmyy.Length != 4 || !int.TryParse(mmyy.Substring(0, 2), out int month) || !int.TryParse(mmyy.Substring(2), out int year) || month < 1 || month > 12)
                return false;
            DateTime endOfMonth = new DateTime(2000 + year, month, 1).AddMonths(1);
            return endOfMonth > DateTime.Today;
        }

        static bool DateOk(string text, out DateTime date)
        {
            date = DateTime.MinValue;
            return text.Length == 0 || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        static List<string> Quoted(string list) =>
            list.Split(new[] { ',', '\'', '"', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
    }
}
