// Stand-in for the TSYS HC gateway host. The processor's host can't be had here; this class plays it on 127.0.0.1
// for the Tsyshc* components, over HTTP POST. Everything it reads and writes follows the engines' own code (calvirix
// WFy framing and /SGRSP reads, WFW/WFn/WFK/WFr/WnO/WFE/WFt/WFv request building): the POSTed body is
// STX "H4." routing id (6) "<SGREQ>" tags "</SGREQ>" ETX LRC, and the answer is bare "<SGRSP>" XML computed from it:
//   * A83 is the response code ("200" success, "101" declined, "301" transaction not found, "400" bad request,
//     "401" bad GenKey or authentication code), A85 its text, A80 1 on success and 0 otherwise;
//   * device authentication (A10 "1") issues a new GenKey (A3) for the merchant, deactivation (A10 "2") withdraws
//     it; every other request must carry a GenKey issued to its merchant (A1);
//   * an authorization is approved unless the amount in cents ends in 51 or the card number ends in 0002; A15 and
//     A17 are echoed, the approval code (A84) is derived from them, the retrieval number (A86) is new, a token (A79)
//     is issued on "TKR", a balance inquiry gets the balance in A43;
//   * voids, adjustments, reversals, level 3 data and detail requests refer to a transaction the host approved
//     (by A86, or A17 of the same merchant); the amount (A15) must match it; details return what was stored.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Stubs
{
    [StandIn("tsyshc")]
    public sealed class TsysHcHost : HttpStandInHost
    {
        const char STX = '\u0002', ETX = '\u0003';

        readonly object sync = new object();
        // GenKey -> merchant id.
        readonly Dictionary<string, string> genKeys = new Dictionary<string, string>();
        // Retrieval number -> transaction; merchant + "/" + transaction number -> retrieval number.
        readonly Dictionary<string, Txn> byRetrieval = new Dictionary<string, Txn>();
        readonly Dictionary<string, string> byNumber = new Dictionary<string, string>();
        int issued;

        sealed class Txn
        {
            public string Merchant = "", Number = "", Code = "", Amount = "", Approval = "", Retrieval = "";
            public string Date = "", Time = "", Invoice = "", SettleAmount = "", Status = "OPEN", LastFour = "";
            public string TaxAmount = "", TaxIndicator = "", PurchaseOrder = "";
            public int LineItems;
        }

        public override HttpAnswer Handle(HttpRequest request)
        {
            Dictionary<string, XmlElement> tags;
            string error = Parse(request.Body, out tags);
            var answer = new Dictionary<string, string>();
            lock (sync)
            {
                if (error != null)
                    Fail(answer, "400", error);
                else
                    Dispatch(tags, answer);
            }
            var xml = new StringBuilder("<SGRSP>");
            foreach (var pair in answer)
            {
                if (pair.Key.StartsWith("<", StringComparison.Ordinal))
                    xml.Append(pair.Value);
                else
                    xml.Append('<').Append(pair.Key).Append('>').Append(Escape(pair.Value)).Append("</").Append(pair.Key).Append('>');
            }
            xml.Append("</SGRSP>");
            return new HttpAnswer(200, "text/xml", xml.ToString());
        }

        // ---- request --------------------------------------------------------------------------------------------

        // Checks the frame (STX "H4." routing id, SGREQ, ETX, LRC over everything after STX) and reads the tags.
        static string Parse(byte[] body, out Dictionary<string, XmlElement> tags)
        {
            tags = new Dictionary<string, XmlElement>();
            if (body.Length < 13 || body[0] != STX || body[body.Length - 2] != ETX)
                return "INVALID FRAME";
            int lrc = 0;
            for (int i = 1; i < body.Length - 1; i++)
                lrc ^= body[i];
            if (lrc != body[body.Length - 1])
                return "INVALID LRC";
            string text = Encoding.UTF8.GetString(body, 1, body.Length - 3);
            if (!text.StartsWith("H4.", StringComparison.Ordinal) || text.Length < 9 || !text.Substring(9).StartsWith("<SGREQ>", StringComparison.Ordinal))
                return "INVALID HEADER";
            var doc = new XmlDocument();
            try
            {
                doc.LoadXml(text.Substring(9));
            }
            catch (XmlException)
            {
                return "INVALID XML";
            }
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                var element = node as XmlElement;
                if (element != null)
                    tags[element.Name] = element;
            }
            return null;
        }

        static string Tag(Dictionary<string, XmlElement> tags, string name)
        {
            XmlElement element;
            return tags.TryGetValue(name, out element) ? element.InnerText : "";
        }

        static string Sub(Dictionary<string, XmlElement> tags, string name, string child)
        {
            XmlElement element;
            if (!tags.TryGetValue(name, out element))
                return "";
            var node = element[child];
            return node == null ? "" : node.InnerText;
        }

        // ---- answers --------------------------------------------------------------------------------------------

        static void Fail(Dictionary<string, string> answer, string code, string text)
        {
            answer["A80"] = "0";
            answer["A83"] = code;
            answer["A85"] = text;
        }

        static void Succeed(Dictionary<string, string> answer, string text)
        {
            answer["A80"] = "1";
            answer["A83"] = "200";
            answer["A85"] = text;
        }

        void Dispatch(Dictionary<string, XmlElement> tags, Dictionary<string, string> answer)
        {
            string merchant = Tag(tags, "A1");
            string op = Tag(tags, "A10");
            if (merchant.Length == 0)
            {
                Fail(answer, "400", "MISSING MERCHANT ID");
                return;
            }
            if (op == "1")
            {
                AuthenticateDevice(tags, merchant, answer);
                return;
            }
            string genKey = Tag(tags, "A3");
            string owner;
            if (!genKeys.TryGetValue(genKey, out owner) || owner != merchant)
            {
                Fail(answer, "401", "INVALID GENKEY");
                return;
            }
            switch (op)
            {
                case "2":
                    genKeys.Remove(genKey);
                    Succeed(answer, "DEVICE DEACTIVATED");
                    return;
                case "101":
                    Adjust(tags, merchant, answer);
                    return;
                case "103":
                    Void(tags, merchant, answer);
                    return;
                case "104":
                case "105":
                    Level3(tags, merchant, op, answer);
                    return;
                case "204":
                    Details(tags, merchant, answer);
                    return;
            }
            if (Tag(tags, "A13") == "RVR")
                Reverse(tags, merchant, answer);
            else if (op == "10" || op == "13" || op == "14" || op == "19" || op == "20" || op == "5T")
                Authorize(tags, merchant, op, answer);
            else
                Fail(answer, "400", "UNKNOWN TRANSACTION CODE");
        }

        void AuthenticateDevice(Dictionary<string, XmlElement> tags, string merchant, Dictionary<string, string> answer)
        {
            string code = Tag(tags, "A2");
            if (code.Length == 0 || !IsDigits(code))
            {
                Fail(answer, "401", "INVALID AUTHENTICATION CODE");
                return;
            }
            if (Sub(tags, "A4", "B1").Length == 0 && Sub(tags, "A4", "B2").Length == 0)
            {
                Fail(answer, "400", "MISSING MERCHANT ZIP OR PHONE");
                return;
            }
            issued++;
            string genKey = Hash(merchant + "|" + code + "|" + issued).Substring(0, 20);
            genKeys[genKey] = merchant;
            Succeed(answer, "DEVICE AUTHENTICATED");
            answer["A3"] = genKey;
        }

        void Authorize(Dictionary<string, XmlElement> tags, string merchant, string op, Dictionary<string, string> answer)
        {
            string number = Tag(tags, "A17");
            string amount = Tag(tags, "A15");
            string card = CardNumber(tags);
            string token = Tag(tags, "A79");
            answer["A15"] = amount;
            answer["A17"] = number;
            if (card.Length == 0 && (token.Length == 0 || token == "TKR"))
            {
                Fail(answer, "400", "MISSING CARD DATA");
                return;
            }
            if ((op != "14" && op != "5T" && op != "20" && Cents(amount) <= 0) || Cents(amount) % 100 == 51 || card.EndsWith("0002", StringComparison.Ordinal))
            {
                Fail(answer, "101", "DECLINED");
                Stamp(answer);
                return;
            }
            var txn = new Txn();
            txn.Merchant = merchant;
            txn.Number = number;
            txn.Code = op;
            txn.Amount = amount;
            txn.Invoice = Tag(tags, "A66");
            txn.TaxAmount = Tag(tags, "A61");
            txn.TaxIndicator = Tag(tags, "A62");
            txn.PurchaseOrder = Tag(tags, "A63");
            txn.LastFour = card.Length >= 4 ? card.Substring(card.Length - 4) : "";
            txn.Approval = ApprovalCode(number, amount);
            Stamp(answer);
            txn.Date = answer["A81"];
            txn.Time = answer["A82"];
            issued++;
            txn.Retrieval = "4" + issued.ToString("D11", CultureInfo.InvariantCulture);
            byRetrieval[txn.Retrieval] = txn;
            if (number.Length > 0)
                byNumber[merchant + "/" + number] = txn.Retrieval;

            Succeed(answer, op == "14" ? "BALANCE" : "APPROVAL " + txn.Approval);
            answer["A84"] = txn.Approval;
            answer["A86"] = txn.Retrieval;
            if (op == "14")
            {
                // Balance: the last four digits of the card number, in whole units.
                long balance = long.Parse(txn.LastFour.Length == 4 && IsDigits(txn.LastFour) ? txn.LastFour : "0", CultureInfo.InvariantCulture) * 100;
                answer["<A43>"] = "<A43><B1>40</B1><B2>01</B2><B4>C</B4><B5>" + balance.ToString(CultureInfo.InvariantCulture) + "</B5></A43>";
            }
            if (token == "TKR")
                answer["A79"] = "TK" + Hash(card).Substring(0, 14);
        }

        Txn Find(Dictionary<string, XmlElement> tags, string merchant)
        {
            string retrieval = Tag(tags, "A86");
            if (retrieval.Length == 0)
                byNumber.TryGetValue(merchant + "/" + Tag(tags, "A17"), out retrieval);
            Txn txn;
            if (retrieval == null || !byRetrieval.TryGetValue(retrieval, out txn) || txn.Merchant != merchant)
                return null;
            return txn;
        }

        // The referenced transaction, or null after writing the failure (unknown, or A15 not its amount).
        Txn Referenced(Dictionary<string, XmlElement> tags, string merchant, Dictionary<string, string> answer)
        {
            Txn txn = Find(tags, merchant);
            if (txn == null)
            {
                Fail(answer, "301", "TRANSACTION NOT FOUND");
                return null;
            }
            if (Cents(Tag(tags, "A15")) != Cents(txn.Amount))
            {
                Fail(answer, "400", "AMOUNT DOES NOT MATCH");
                return null;
            }
            if (txn.Status == "VOIDED" || txn.Status == "REVERSED")
            {
                Fail(answer, "400", "TRANSACTION " + txn.Status);
                return null;
            }
            answer["A15"] = txn.Amount;
            answer["A17"] = txn.Number;
            answer["A86"] = txn.Retrieval;
            return txn;
        }

        void Void(Dictionary<string, XmlElement> tags, string merchant, Dictionary<string, string> answer)
        {
            Txn txn = Referenced(tags, merchant, answer);
            if (txn == null)
                return;
            txn.Status = "VOIDED";
            Succeed(answer, "VOID ACCEPTED");
            answer["A84"] = txn.Approval;
            Stamp(answer);
        }

        void Reverse(Dictionary<string, XmlElement> tags, string merchant, Dictionary<string, string> answer)
        {
            Txn txn = Referenced(tags, merchant, answer);
            if (txn == null)
                return;
            string settle = Tag(tags, "A68");
            if (settle.Length > 0)
            {
                txn.SettleAmount = settle;
                txn.Status = "PARTIALLY REVERSED";
            }
            else
                txn.Status = "REVERSED";
            Succeed(answer, txn.Status);
            answer["A84"] = txn.Approval;
            Stamp(answer);
        }

        void Adjust(Dictionary<string, XmlElement> tags, string merchant, Dictionary<string, string> answer)
        {
            Txn txn = Referenced(tags, merchant, answer);
            if (txn == null)
                return;
            txn.SettleAmount = Tag(tags, "A68");
            if (Tag(tags, "A66").Length > 0)
                txn.Invoice = Tag(tags, "A66");
            if (Tag(tags, "A61").Length > 0 || Tag(tags, "A63").Length > 0)
            {
                txn.TaxAmount = Tag(tags, "A61");
                txn.TaxIndicator = Tag(tags, "A62");
                txn.PurchaseOrder = Tag(tags, "A63");
            }
            txn.Status = "ADJUSTED";
            Succeed(answer, "ADJUSTMENT ACCEPTED");
            answer["A84"] = txn.Approval;
            Stamp(answer);
        }

        void Level3(Dictionary<string, XmlElement> tags, string merchant, string op, Dictionary<string, string> answer)
        {
            Txn txn = Referenced(tags, merchant, answer);
            if (txn == null)
                return;
            if (op == "105")
            {
                // B2 carries the item's description.
                if (Sub(tags, "A105", "B2").Length == 0)
                {
                    Fail(answer, "400", "MISSING ITEM DESCRIPTION");
                    return;
                }
                txn.LineItems++;
                Succeed(answer, "LINE ITEM " + txn.LineItems + " ACCEPTED");
            }
            else
            {
                // B7 carries the number of line items the client sent before.
                if (Sub(tags, "A104", "B7") != txn.LineItems.ToString(CultureInfo.InvariantCulture))
                {
                    Fail(answer, "400", "LINE ITEM COUNT DOES NOT MATCH");
                    return;
                }
                Succeed(answer, "ENHANCED DATA ACCEPTED");
            }
            Stamp(answer);
        }

        void Details(Dictionary<string, XmlElement> tags, string merchant, Dictionary<string, string> answer)
        {
            Txn txn = Find(tags, merchant);
            if (txn == null)
            {
                Fail(answer, "301", "TRANSACTION NOT FOUND");
                return;
            }
            Succeed(answer, "TRANSACTION FOUND");
            answer["A81"] = txn.Date;
            answer["A82"] = txn.Time;
            answer["A84"] = txn.Approval;
            answer["A61"] = txn.TaxAmount;
            answer["A62"] = txn.TaxIndicator;
            answer["A63"] = txn.PurchaseOrder;
            answer["A66"] = txn.Invoice;
            answer["A68"] = txn.SettleAmount;
            answer["<A330>"] = "<A330><B1>" + Escape(txn.Number) + "</B1><B2>" + Escape(txn.Amount) + "</B2><B4>" + Escape(txn.LastFour)
                + "</B4><B5>" + Escape(txn.Code) + "</B5><B6>" + Escape(txn.Status) + "</B6></A330>";
        }

        // ---- helpers --------------------------------------------------------------------------------------------

        static void Stamp(Dictionary<string, string> answer)
        {
            DateTime now = DateTime.Now;
            answer["A81"] = now.ToString("MMddyy", CultureInfo.InvariantCulture);
            answer["A82"] = now.ToString("HHmmss", CultureInfo.InvariantCulture);
        }

        // The card number from A25, the token block A110, or the track data (A24, A108): the digits before '='
        // (track 2) or '^' (track 1).
        static string CardNumber(Dictionary<string, XmlElement> tags)
        {
            string number = Tag(tags, "A25");
            if (number.Length > 0)
                return number;
            string track = Tag(tags, "A24");
            if (track.Length == 0)
                track = Tag(tags, "A108");
            var digits = new StringBuilder();
            foreach (char c in track)
            {
                if (c == '=' || c == '^')
                    break;
                if (c >= '0' && c <= '9')
                    digits.Append(c);
            }
            return digits.ToString();
        }

        static string ApprovalCode(string number, string amount)
        {
            long n = 0;
            long.TryParse(number, NumberStyles.None, CultureInfo.InvariantCulture, out n);
            return ((n * 7919 + Cents(amount)) % 1000000).ToString("D6", CultureInfo.InvariantCulture);
        }

        // The amount in cents: "10.00" and "1000" are both 1000 (an amount without a point is in cents).
        static long Cents(string amount)
        {
            if (string.IsNullOrEmpty(amount))
                return 0;
            decimal value;
            if (!decimal.TryParse(amount, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
                return -1;
            return amount.IndexOf('.') >= 0 ? (long)(value * 100) : (long)value;
        }

        static bool IsDigits(string s)
        {
            foreach (char c in s)
                if (c < '0' || c > '9')
                    return false;
            return true;
        }

        static string Hash(string s)
        {
            using (var sha = SHA1.Create())
            {
                var sb = new StringBuilder();
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(s)))
                    sb.Append(b.ToString("X2", CultureInfo.InvariantCulture));
                return sb.ToString();
            }
        }

        static string Escape(string value)
        {
            return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }
    }
}
