// Stand-in for the processor's host: the Rapid Connect GMF payloads that come through the Datawire envelope
// (DatawireHost.cs, service ID 160). The processor's host can't be had here; this handler plays it on 127.0.0.1,
// written from the engines' own code: calvirix WGt (M builds the request, Dm parses the answer) and the engines on it
// (WGJ retail, WGu e-commerce, WGC healthcare, WGm debit, WGP benefit), and ZG (the EMV key file download):
//   * the payload is <GMF xmlns="com/fiserv/Merchant/gmfV12.04"><XRequest>...</XRequest></GMF> with X = Credit,
//     Debit, EBT, Prepaid, Reversal or Admin; the answer is <GMF><XResponse> with the request's CommonGrp echoed and
//     a RespGrp (RespCode, AuthID, AddtlRespData, SttlmDate);
//   * a request that can't be read (not XML, no CommonGrp, an element outside a group, an empty element, a missing
//     or malformed STAN, TermID, MerchID, GroupID, TPPID, TxnType, RefNum, TxnAmt or TxnCrncy, a Datawire Auth that
//     is not GroupID + MerchID|TermID, an AcctNum failing the Luhn check) gets a RejectResponse with RespCode 109 and
//     the fault in ErrorData;
//   * an authorization, sale, refund, completion, verification or balance inquiry is approved (000, a 6-digit AuthID
//     computed from the request, "APPROVAL") unless the amount in cents ends in 51 or the card number ends in 0002
//     (116, "DECLINE"); the brand group (VisaGrp TransID, MCGrp BanknetData, AmexGrp AmExTranID, DSGrp DiscNRID) and
//     the AVS/CCV results are computed from the request; EBT cards keep a balance (100.00 for a card not seen
//     before) answered in AddtlAmtGrp (BegBal, EndingBal, AvailBal);
//   * eWIC cards keep a quantity per category (PBCatCd: the first two digits of the item's UPCPLUData, PBSubCatCd: the
//     next three; 10 for a category not seen before): each EWICDetGrp sent is approved for as much as its category
//     has left, answered in an EWICDetGrp (UPCQty approved, OrigQty and OrigPrice as sent, ActionCd 00 as sent or 01
//     cut), and the card's categories after it in EWICBalInfoGrp (PBCatCd, PBSubCatCd, PBQty);
//   * a reversal finds its original by MerchID, TermID, OrigSTAN and OrigLocalDateTime: 000 with the original's
//     AuthID, or 116 "ORIGINAL NOT FOUND" / "ALREADY REVERSED" (a timeout reversal of an unknown original is 000);
//     the EBT balance (or eWIC quantities) the original moved is put back;
//   * host totals (AdminRequest, HostTotGrp) answer the count and net amount of the approved sales, completions and
//     refunds of the terminal in HostTotGrp and AddtlRespData; CloseBatch closes the batch, PrevDayRPT reports the
//     batch closed last; the password must be given;
//   * the key file download (AdminRequest, FileDLGrp, FileType EMV2KEY): FunCode R compares the terminal's file date,
//     size and CRC16 with the host's file (U: update, N: none); FunCode D answers the block at ReqFileOffset of at
//     most ReqFBMaxSize bytes, C when more follows, L with the file's date, size and CRC16 for the last one. Every
//     answer carries RespGrp 000 and ZG loops on the FunCode; a fault is FunCode E with RespCode 109 and ErrorData.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Stubs
{
    public sealed class RapidConnectPayloadHandler : DatawirePayloadHandler
    {
        public const string Approved = "000", Declined = "116", Rejected = "109";

        /// <summary>The key file the host serves: its creation date (MMddyyyyHHmmss, as ZG sends it back).</summary>
        public const string KeyFileDate = "03152026120000";

        /// <summary>The key file: a CA_KEYS header and one row per key (type, two dates, RID, index, modulus,
        /// exponent, SHA-1 checksum of RID + index + modulus + exponent).</summary>
        public static readonly string KeyFile = BuildKeyFile();

        sealed class Txn
        {
            public string AuthId, Type, Balance;
            public long Amount;
            public Dictionary<string, long> Items;
            public int Sign;
            public bool Reversed;
        }

        sealed class Totals
        {
            public int Count;
            public long Net;
        }

        readonly Dictionary<string, Txn> transactions = new Dictionary<string, Txn>();
        readonly Dictionary<string, Totals> openBatches = new Dictionary<string, Totals>();
        readonly Dictionary<string, Totals> closedBatches = new Dictionary<string, Totals>();
        readonly Dictionary<string, long> ebtBalances = new Dictionary<string, long>();
        readonly Dictionary<string, int> nextOffsets = new Dictionary<string, int>();
        int count;

        public override int Order => 20;

        public override bool Takes(DatawireCall call) => call.Session == null && call.Payload.Contains("<GMF");

        public override string Answer(DatawireCall call)
        {
            var doc = new XmlDocument();
            try
            {
                doc.LoadXml(call.Payload);
            }
            catch (XmlException e)
            {
                return Reject(null, "The request is not well-formed XML: " + e.Message);
            }
            var gmf = doc.DocumentElement;
            if (gmf.LocalName != "GMF") return Reject(null, "The root element is not GMF.");
            var request = Children(gmf).FirstOrDefault();
            if (request == null) return Reject(null, "GMF holds no request.");
            var common = Child(request, "CommonGrp");
            if (common == null) return Reject(null, request.LocalName + " holds no CommonGrp.");
            string fault = Check(call, request, common);
            lock (this)
            {
                if (request.LocalName == "AdminRequest" && Text(common, "TxnType") == "FileDownload")
                    return FileDownload(request, common, fault);
                if (fault != null) return Reject(common, fault);
                switch (request.LocalName)
                {
                    case "CreditRequest":
                    case "DebitRequest":
                    case "EBTRequest":
                    case "PrepaidRequest":
                        return Financial(request, common);
                    case "ReversalRequest":
                        return Reversal(request, common);
                    case "AdminRequest":
                        return HostTotals(request, common);
                }
                return Reject(common, request.LocalName + " is not served by this host.");
            }
        }

        // ----- the checks of every request -----

        static readonly string[] FinancialTypes = { "Authorization", "Sale", "Refund", "Completion", "Verification", "BalanceInquiry", "VoucherClear" };

        string Check(DatawireCall call, XmlElement request, XmlElement common)
        {
            foreach (var name in new[] { "TxnType", "STAN", "TermID", "MerchID", "GroupID", "TPPID" })
                if (Text(common, name).Length == 0) return "Missing " + name + " in CommonGrp.";
            if (!IsDigits(Text(common, "STAN"), 6)) return "STAN must be 6 digits.";
            string auth = Text(common, "GroupID") + Text(common, "MerchID") + "|" + Text(common, "TermID");
            if (call.Auth != auth) return "The Datawire Auth " + call.Auth + " does not match GroupID, MerchID and TermID.";
            string type = Text(common, "TxnType");
            bool admin = request.LocalName == "AdminRequest";
            if (admin ? type != "HostTotals" && type != "FileDownload" : Array.IndexOf(FinancialTypes, type) < 0)
                return "Unknown TxnType " + type + " in " + request.LocalName + ".";
            if (!admin && Text(common, "RefNum").Length == 0) return "Missing RefNum in CommonGrp.";
            if (!admin && !IsDigits(Text(common, "TxnAmt"), 0)) return "TxnAmt must be digits.";
            if (Child(common, "TxnCrncy") != null && !IsDigits(Text(common, "TxnCrncy"), 3)) return "TxnCrncy must be 3 digits.";
            // A request holds groups only, and a group holds no empty element.
            foreach (var group in Children(request))
            {
                if (!Children(group).Any()) return group.LocalName + " is not a group of " + request.LocalName + ".";
                if (group.LocalName == "EWICDetGrp" && !(IsDigits(Text(group, "UPCQty"), 0) && IsDigits(Text(group, "UPCPrice"), 0)))
                    return "UPCQty and UPCPrice must be digits in EWICDetGrp.";
                foreach (var field in group.GetElementsByTagName("*").OfType<XmlElement>())
                    if (!Children(field).Any() && field.InnerText.Trim().Length == 0) return "Empty " + field.LocalName + " in " + group.LocalName + ".";
            }
            string account = Text(Child(request, "CardGrp"), "AcctNum");
            if (account.Length > 0 && !Luhn(account)) return "AcctNum " + Mask(account) + " fails the check digit.";
            return null;
        }

        // ----- authorizations, sales, refunds, completions, verifications, balance inquiries -----

        string Financial(XmlElement request, XmlElement common)
        {
            string type = Text(common, "TxnType");
            string card = CardOf(request);
            string amountText = Text(common, "TxnAmt");
            long amount = long.Parse(amountText, CultureInfo.InvariantCulture);
            string currency = Text(common, "TxnCrncy");
            string responseName = request.LocalName.Replace("Request", "Response");
            int n = ++count;
            bool approved = !amountText.EndsWith("51") && !card.EndsWith("0002");
            string text = approved ? "APPROVAL" : "DECLINE";

            // EBT: the card's balance in the account of the EBTType.
            var balances = new StringBuilder();
            string ebtType = Text(Child(request, "EbtGrp"), "EBTType"), balance = null;
            Dictionary<string, long> items = null;
            if (request.LocalName == "EBTRequest" && ebtType == "eWIC") items = Ewic(request, card, approved, balances);
            else if (request.LocalName == "EBTRequest")
            {
                long begin;
                if (!ebtBalances.TryGetValue(ebtType + "/" + card, out begin)) begin = 10000;
                long end = begin;
                if (approved && (type == "Sale" || type == "VoucherClear"))
                {
                    if (amount > begin) { approved = false; text = "INSUFFICIENT FUNDS"; }
                    else end = begin - amount;
                }
                else if (approved && type == "Refund") end = begin + amount;
                ebtBalances[ebtType + "/" + card] = end;
                if (end != begin) balance = ebtType + "/" + card;
                string account = ebtType == "SNAP" ? "SNAP" : ebtType == "EBTCash" ? "CashBenefit" : "";
                if (account.Length > 0)
                    foreach (var b in new[] { Tuple.Create("BegBal", begin), Tuple.Create("EndingBal", end), Tuple.Create("AvailBal", end) })
                        balances.Append("<AddtlAmtGrp>").Append(El("AddAmt", b.Item2.ToString("D3"))).Append(El("AddAmtCrncy", currency))
                                .Append(El("AddAmtType", b.Item1)).Append(El("AddAmtAcctType", account)).Append("</AddtlAmtGrp>");
            }

            string authId = approved ? FdmsPayloadHandler.Digits(card + amountText + Text(common, "STAN") + n, 6) : "";
            string localDate = Text(common, "LocalDateTime");
            var sb = Open(responseName);
            sb.Append(Echo(common));
            sb.Append(RespGrp(approved ? Approved : Declined, authId, text, approved && localDate.Length >= 8 ? localDate.Substring(0, 8) : ""));
            sb.Append(balances);
            // The cash back asked for is answered as it was asked.
            foreach (var group in Children(request).Where(e => e.LocalName == "AddtlAmtGrp" && Text(e, "AddAmtType") == "Cashback"))
                sb.Append("<AddtlAmtGrp>").Append(El("AddAmt", Text(group, "AddAmt"))).Append(El("AddAmtCrncy", Text(group, "AddAmtCrncy"))).Append("</AddtlAmtGrp>");
            sb.Append(CardResults(request));
            if (request.LocalName == "CreditRequest") sb.Append(BrandGroup(request, card + amountText + Text(common, "STAN") + n));
            sb.Append(Close(responseName));

            if (approved)
            {
                int sign = type == "Sale" || type == "Completion" ? 1 : type == "Refund" ? -1 : 0;
                var txn = new Txn { AuthId = authId, Type = type, Amount = amount, Sign = sign, Balance = balance, Items = items };
                transactions[Key(common, Text(common, "STAN"), localDate)] = txn;
                if (sign != 0)
                {
                    Batch(common).Count++;
                    Batch(common).Net += sign * amount;
                }
            }
            return sb.ToString();
        }

        // eWIC: each item gets what its category on the card has left (nothing when declined); the answer holds the
        // items as approved and the card's categories after them. Returns the quantities taken per category.
        Dictionary<string, long> Ewic(XmlElement request, string card, bool approved, StringBuilder sb)
        {
            var taken = new Dictionary<string, long>();
            var details = new StringBuilder();
            foreach (var item in Children(request).Where(e => e.LocalName == "EWICDetGrp"))
            {
                string key = "eWIC/" + card + "/" + (Text(item, "UPCPLUData") + "00000").Substring(0, 5);
                long asked = long.Parse(Text(item, "UPCQty"), CultureInfo.InvariantCulture), left;
                if (!ebtBalances.TryGetValue(key, out left)) left = 10;
                long got = approved ? Math.Min(asked, left) : 0;
                ebtBalances[key] = left - got;
                taken[key] = (taken.ContainsKey(key) ? taken[key] : 0) + got;
                details.Append("<EWICDetGrp>").Append(El("UPCPLUInd", Text(item, "UPCPLUInd"))).Append(El("UPCPLUData", Text(item, "UPCPLUData")))
                       .Append(El("UPCPrice", Text(item, "UPCPrice"))).Append(El("UPCQty", got.ToString("D5"))).Append(El("ActionCd", got == asked ? "00" : "01"))
                       .Append(El("OrigPrice", Text(item, "UPCPrice"))).Append(El("OrigQty", Text(item, "UPCQty"))).Append("</EWICDetGrp>");
            }
            foreach (var category in ebtBalances.Where(b => b.Key.StartsWith("eWIC/" + card + "/")).OrderBy(b => b.Key))
            {
                string code = category.Key.Substring(category.Key.Length - 5);
                sb.Append("<EWICBalInfoGrp>").Append(El("PBCatCd", code.Substring(0, 2))).Append(El("PBSubCatCd", code.Substring(2)))
                  .Append(El("PBQty", category.Value.ToString("D5"))).Append("</EWICBalInfoGrp>");
            }
            sb.Append(details);
            return taken;
        }

        // AVS from the customer's address and postal code; CCV when the card code was given.
        static string CardResults(XmlElement request)
        {
            var sb = new StringBuilder();
            var customer = Child(request, "CustInfoGrp");
            bool address = Text(customer, "AVSBillingAddr").Length > 0, zip = Text(customer, "AVSBillingPostalCode").Length > 0;
            if (address || zip) sb.Append(El("AVSResultCode", address && zip ? "Y" : zip ? "Z" : "A"));
            if (Text(Child(request, "CardGrp"), "CCVData").Length > 0) sb.Append(El("CCVResultCode", "Match"));
            return sb.Length == 0 ? "" : "<CardGrp>" + sb + "</CardGrp>";
        }

        // The card brand's group with the network's transaction identifier computed from the request.
        static string BrandGroup(XmlElement request, string seed)
        {
            string brand = Text(Child(request, "CardGrp"), "CardType");
            switch (brand)
            {
                case "Visa":
                    string aci = Text(Child(request, "VisaGrp"), "ACI");
                    return "<VisaGrp>" + El("ACI", aci.Length > 0 ? aci : "N") + El("TransID", FdmsPayloadHandler.Digits(seed, 15)) + "</VisaGrp>";
                case "MasterCard":
                    return "<MCGrp>" + El("BanknetData", FdmsPayloadHandler.Digits(seed, 13)) + "</MCGrp>";
                case "Amex":
                    return "<AmexGrp>" + El("AmExTranID", FdmsPayloadHandler.Digits(seed, 15)) + "</AmexGrp>";
                case "Discover":
                case "Diners":
                case "JCB":
                    return "<DSGrp>" + El("DiscNRID", FdmsPayloadHandler.Digits(seed, 15)) + "</DSGrp>";
            }
            return "";
        }

        // ----- reversals -----

        string Reversal(XmlElement request, XmlElement common)
        {
            var original = Child(request, "OrigAuthGrp");
            string kind = Text(common, "ReversalInd");
            Txn txn;
            transactions.TryGetValue(Key(common, Text(original, "OrigSTAN"), Text(original, "OrigLocalDateTime")), out txn);
            string code = Approved, text = "REVERSED", authId = "";
            if (txn == null)
            {
                if (kind != "Timeout") { code = Declined; text = "ORIGINAL NOT FOUND"; }
            }
            else if (txn.Reversed)
            {
                code = Declined;
                text = "ALREADY REVERSED";
            }
            else
            {
                authId = txn.AuthId;
                // A partial reversal keeps the amount now asked for; the others take the whole original back.
                long remaining = kind == "Partial" ? long.Parse(Text(common, "TxnAmt"), CultureInfo.InvariantCulture) : 0;
                if (txn.Sign != 0)
                {
                    Batch(common).Net += txn.Sign * (remaining - txn.Amount);
                    if (remaining == 0) Batch(common).Count--;
                }
                // The card's EBT balance gets back what the original took (a partial reversal: the part no longer
                // asked for), eWIC categories the quantities taken.
                if (txn.Balance != null) ebtBalances[txn.Balance] += (txn.Type == "Refund" ? -1 : 1) * (txn.Amount - remaining);
                if (txn.Items != null && remaining == 0)
                    foreach (var item in txn.Items) ebtBalances[item.Key] += item.Value;
                txn.Amount = remaining;
                txn.Reversed = remaining == 0;
            }
            var sb = Open("ReversalResponse");
            sb.Append(Echo(common)).Append(RespGrp(code, authId, text, ""));
            return sb.Append(Close("ReversalResponse")).ToString();
        }

        // ----- host totals -----

        string HostTotals(XmlElement request, XmlElement common)
        {
            var group = Child(request, "HostTotGrp");
            if (Text(group, "Password").Length == 0) return Reject(common, "Missing Password in HostTotGrp.");
            string what = Text(group, "TotReqDate");
            string terminal = Terminal(common);
            Totals totals;
            if (what == "CloseBatch")
            {
                if (!openBatches.TryGetValue(terminal, out totals)) totals = new Totals();
                closedBatches[terminal] = totals;
                openBatches.Remove(terminal);
            }
            else if (what == "PrevDayRPT")
            {
                if (!closedBatches.TryGetValue(terminal, out totals)) totals = new Totals();
            }
            else return Reject(common, "Unknown TotReqDate " + what + " in HostTotGrp.");
            string net = (totals.Net < 0 ? "-" : "") + Math.Abs(totals.Net).ToString("D3");
            var sb = Open("AdminResponse");
            sb.Append(Echo(common));
            sb.Append("<HostTotGrp>").Append(El("TotReqDate", what)).Append(El("TxnCt", totals.Count.ToString())).Append(El("NetSettleAmt", net)).Append("</HostTotGrp>");
            sb.Append(RespGrp(Approved, "", "TOTALS " + totals.Count + " " + net, ""));
            return sb.Append(Close("AdminResponse")).ToString();
        }

        /// <summary>The open batch of the request's terminal.</summary>
        Totals Batch(XmlElement common)
        {
            Totals totals;
            if (!openBatches.TryGetValue(Terminal(common), out totals)) openBatches[Terminal(common)] = totals = new Totals();
            return totals;
        }

        // ----- the EMV key file download -----

        string FileDownload(XmlElement request, XmlElement common, string fault)
        {
            var group = Child(request, "FileDLGrp");
            string function = Text(group, "FunCode");
            if (fault == null && group == null) fault = "Missing FileDLGrp.";
            if (fault == null && Text(group, "FileType") != "EMV2KEY") fault = "Unknown FileType " + Text(group, "FileType") + ".";
            if (fault == null && function != "R" && function != "D") fault = "Unknown FunCode " + function + ".";
            byte[] file = HttpRequest.Latin1.GetBytes(KeyFile);
            string crc = Crc16(file).ToString("X4");
            var dl = new StringBuilder("<FileDLGrp>").Append(El("FileType", "EMV2KEY"));
            string terminal = Terminal(common);
            if (fault == null && function == "R")
            {
                bool same = Text(group, "CurrFileCreationDt") == KeyFileDate && Text(group, "FileSize") == file.Length.ToString()
                            && string.Equals(Text(group, "FileCRC16"), crc, StringComparison.OrdinalIgnoreCase);
                dl.Append(El("FunCode", same ? "N" : "U"));
                if (!same) dl.Append(El("CurrFileCreationDt", KeyFileDate)).Append(El("FileSize", file.Length.ToString())).Append(El("FileCRC16", crc));
            }
            else if (fault == null)
            {
                // The first block (FBSeq 0001) starts the file again; a terminal that sends no offset continues where
                // the last block ended.
                int offset, size;
                string sequence = Text(group, "FBSeq");
                if (!IsDigits(sequence, 4)) fault = "FBSeq must be 4 digits.";
                else
                {
                    if (!int.TryParse(Text(group, "ReqFileOffset"), out offset))
                        offset = sequence == "0001" || !nextOffsets.ContainsKey(terminal) ? 0 : nextOffsets[terminal];
                    if (!int.TryParse(Text(group, "ReqFBMaxSize"), out size)) size = 999;
                    if (offset < 0 || offset > file.Length) fault = "ReqFileOffset " + offset + " is outside the file (" + file.Length + " bytes).";
                    else if (size <= 0) fault = "ReqFBMaxSize must be positive.";
                    else
                    {
                        int length = Math.Min(size, file.Length - offset);
                        bool ends = offset + length >= file.Length;
                        nextOffsets[terminal] = offset + length;
                        dl.Append(El("FunCode", ends ? "L" : "C"));
                        dl.Append(El("FBSeq", sequence)).Append(El("NextFileDLOffset", (offset + length).ToString()));
                        dl.Append(El("FBData", KeyFile.Substring(offset, length)));
                        if (ends) dl.Append(El("CurrFileCreationDt", KeyFileDate)).Append(El("FileSize", file.Length.ToString())).Append(El("FileCRC16", crc));
                    }
                }
            }
            if (fault != null)
            {
                dl = new StringBuilder("<FileDLGrp>").Append(El("FunCode", "E"));
            }
            dl.Append("</FileDLGrp>");
            var sb = Open("AdminResponse");
            sb.Append(Echo(common)).Append(dl);
            sb.Append("<RespGrp>").Append(El("RespCode", fault == null ? Approved : Rejected));
            if (fault != null) sb.Append(El("ErrorData", fault));
            sb.Append("</RespGrp>");
            return sb.Append(Close("AdminResponse")).ToString();
        }

        static string BuildKeyFile()
        {
            var sb = new StringBuilder("CA_KEYS,3\n");
            foreach (var key in new[] { Tuple.Create("A000000003", "92"), Tuple.Create("A000000004", "F1"), Tuple.Create("A000000025", "C8") })
            {
                // The modulus (176 hex digits) is computed from the RID and index.
                var modulus = new StringBuilder();
                using (var sha = SHA256.Create())
                    for (int i = 0; modulus.Length < 176; i++)
                        modulus.Append(Hex(sha.ComputeHash(Encoding.ASCII.GetBytes(key.Item1 + key.Item2 + i))));
                string m = modulus.ToString(0, 176), exponent = "03";
                string checksum;
                using (var sha1 = SHA1.Create())
                    checksum = Hex(sha1.ComputeHash(Encoding.ASCII.GetBytes(key.Item1 + key.Item2 + m + exponent)));
                sb.Append("CA,20260101,20301231,").Append(key.Item1).Append(',').Append(key.Item2).Append(',').Append(m).Append(',')
                  .Append(exponent).Append(',').Append(checksum).Append('\n');
            }
            return sb.ToString();
        }

        /// <summary>CRC-16/CCITT (polynomial 0x1021, start 0xFFFF) of the file.</summary>
        public static int Crc16(byte[] data)
        {
            int crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b << 8;
                for (int i = 0; i < 8; i++) crc = (crc & 0x8000) != 0 ? ((crc << 1) ^ 0x1021) & 0xFFFF : (crc << 1) & 0xFFFF;
            }
            return crc;
        }

        // ----- the reject answer and the XML helpers -----

        static string Reject(XmlElement common, string fault)
        {
            var sb = Open("RejectResponse");
            if (common != null) sb.Append(Echo(common));
            sb.Append("<RespGrp>").Append(El("RespCode", Rejected)).Append(El("AddtlRespData", "REJECTED")).Append(El("ErrorData", fault)).Append("</RespGrp>");
            return sb.Append(Close("RejectResponse")).ToString();
        }

        static StringBuilder Open(string name) =>
            new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><GMF xmlns=\"com/fiserv/Merchant/gmfV12.04\"><").Append(name).Append('>');

        static string Close(string name) => "</" + name + "></GMF>";

        static string RespGrp(string code, string authId, string text, string settlementDate) =>
            "<RespGrp>" + El("RespCode", code) + (authId.Length > 0 ? El("AuthID", authId) : "") + El("AddtlRespData", text) +
            (settlementDate.Length > 0 ? El("SttlmDate", settlementDate) : "") + "</RespGrp>";

        static string Echo(XmlElement common)
        {
            var sb = new StringBuilder("<CommonGrp>");
            foreach (var e in Children(common)) sb.Append(El(e.LocalName, e.InnerText));
            return sb.Append("</CommonGrp>").ToString();
        }

        static string El(string name, string value) => "<" + name + ">" + DatawireHost.Escape(value ?? "") + "</" + name + ">";

        static IEnumerable<XmlElement> Children(XmlElement parent) => parent.ChildNodes.OfType<XmlElement>();

        static XmlElement Child(XmlElement parent, string name) => parent == null ? null : Children(parent).FirstOrDefault(e => e.LocalName == name);

        static string Text(XmlElement parent, string name) => Child(parent, name)?.InnerText.Trim() ?? "";

        static string Terminal(XmlElement common) => Text(common, "GroupID") + "/" + Text(common, "MerchID") + "/" + Text(common, "TermID");

        static string Key(XmlElement common, string stan, string localDate) => Terminal(common) + "/" + stan + "/" + localDate;

        /// <summary>The card number: AcctNum, or the number in Track2Data or Track1Data.</summary>
        static string CardOf(XmlElement request)
        {
            var card = Child(request, "CardGrp");
            string account = Text(card, "AcctNum");
            if (account.Length > 0) return account;
            return FdmsPayloadHandler.CardNumber(new[] { Text(card, "Track2Data"), Text(card, "Track1Data") });
        }

        static bool IsDigits(string s, int length) => s.Length > 0 && (length == 0 || s.Length == length) && s.All(c => c >= '0' && c <= '9');

        static bool Luhn(string number)
        {
            if (!IsDigits(number, 0)) return false;
            int sum = 0;
            for (int i = 0; i < number.Length; i++)
            {
                int d = number[number.Length - 1 - i] - '0';
                if (i % 2 == 1) d = d * 2 > 9 ? d * 2 - 9 : d * 2;
                sum += d;
            }
            return sum % 10 == 0;
        }

        static string Mask(string number) => number.Length > 4 ? new string('X', number.Length - 4) + number.Substring(number.Length - 4) : number;

        static string Hex(byte[] bytes) => string.Concat(bytes.Select(b => b.ToString("X2")));
    }
}
