// Stand-in for the Paymentech NetConnect host. The processor's host can't be had here; this class plays it on
// 127.0.0.1 for the Ptech* components, over HTTP POST. Everything it reads and writes follows the engines' own code
// (calvirix WyZ request building and response parsing, WyD manual settlement, Wya Interac keys): the request record
// (UTF197/TCS body, Auth-* headers) is parsed, and the response record is computed from it:
//   * an authorization is approved unless the amount in cents ends in 51 or the card number ends in 0002 (declined);
//   * an unknown merchant (merchant number not all digits, or MID/TID that differ from the headers) gets an
//     error record;
//   * the sequence number is echoed, the approval code, retrieval number and transaction id are derived from the
//     request, the card type from the card number;
//   * a gift card (codes 70 to 83, WyL) keeps a balance per card number: activation (71, 75) sets it, add value
//     (70, 74) adds to it, redemption (73, 77) subtracts from it and is declined when the balance is short; a void
//     (78) undoes the approved request whose retrieval number it names (once; otherwise declined); a deactivated
//     card (82) declines add value and redemption until it is reactivated (83); every
//     gift answer carries B1 (balance after), B3 (balance before), B4 (change to the balance) and B5 (last four
//     digits of the card);
//   * a manual settlement (header records, detail records, trailer) is answered record by record with ACK (0x06);
//     the trailer gets the batch totals computed from the detail records. A batch number already settled for the
//     merchant is answered with that batch's stored trailer answer under the text DUP BATCH NUM (WyD's first-record
//     check reads it as error 602); a detail record whose card number fails the Luhn check gets an error record.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Stubs
{
    [StandIn("paymentech")]
    public sealed class PaymentechHost : HttpStandInHost
    {
        const char STX = '\u0002', ETX = '\u0003', FS = '\u001c', GS = '\u001d', ACK = '\u0006';

        // Settled batches per merchant ("MID/batch") with their trailer answer, and the batch being received per
        // merchant.
        readonly Dictionary<string, string> settled = new Dictionary<string, string>();
        // Gift card balances in cents per card number, the deactivated cards, and the change each approved gift
        // request made per retrieval number (what a void undoes).
        readonly Dictionary<string, long> balances = new Dictionary<string, long>();
        readonly HashSet<string> deactivated = new HashSet<string>();
        readonly Dictionary<string, long> changes = new Dictionary<string, long>();
        readonly Dictionary<string, Batch> open = new Dictionary<string, Batch>();

        sealed class Batch
        {
            public string Number = "";
            public int Count;
            public long NetCents;
            public DateTime Opened = DateTime.Now;
            public bool Rejected;
        }

        public override HttpAnswer Handle(HttpRequest request)
        {
            string body = request.Text;
            if (body.Length < 2 || body[0] != STX)
                return Answer(ErrorRecord("000000", "INVALID RECORD FORMAT", ""));

            string mid = request.Header("Auth-MID");
            if (mid.Length == 0 || request.Header("Auth-User").Length == 0)
                return Answer(ErrorRecord("000000", "INVALID LOGIN", ""));

            // Trailer record of a manual settlement: STX 000 000 F 00000000 55 ETX.
            if (body.TrimEnd(ETX) == STX + "000000F0000000055")
                return Answer(Trailer(mid));

            // Record prefix "K." or "L." + "A02000": authorization or settlement header.
            if (body.Length > 37 && (body[1] == 'K' || body[1] == 'L') && body[2] == '.' && body.Substring(3, 6) == "A02000")
            {
                string recordMid = body.Substring(13, 12).Trim();
                string tid = body.Substring(25, 3).Trim();
                string seq = body.Substring(29, 6);
                string code = body.Substring(36, 2);
                if (!IsDigits(recordMid) || recordMid != mid.Trim() || tid != request.Header("Auth-TID").Trim())
                    return Answer(ErrorRecord("000000", "INVALID MERCHANT OR TERMINAL", seq));
                // Settlement records are posted with Stateless-Transaction: false; the first header record also
                // carries Header-Record: true.
                if (request.Header("Stateless-Transaction").Equals("false", StringComparison.OrdinalIgnoreCase))
                    return Answer(SettleHeader(mid, body, request.Header("Header-Record").Equals("true", StringComparison.OrdinalIgnoreCase)));
                return Answer(Authorize(body, seq, code));
            }

            // Detail record of a manual settlement: STX sequence(6) F 00000000 code(2) ...
            if (body.Length > 17 && body[7] == 'F')
                return Answer(Detail(mid, body));

            return Answer(ErrorRecord("000000", "INVALID RECORD FORMAT", ""));
        }

        static HttpAnswer Answer(string record) => new HttpAnswer(200, "UTF197/TCS", record);

        // ---- authorizations -------------------------------------------------------------------------------------

        string Authorize(string body, string seq, string code)
        {
            string content = body.TrimEnd(ETX);
            string[] fields = content.Split(FS);
            var tags = new Dictionary<string, string>();
            foreach (var f in fields)
                if (f.Length >= 2 && char.IsLetter(f[0]) && char.IsLetterOrDigit(f[1]) && !tags.ContainsKey(f.Substring(0, 2)))
                    tags[f.Substring(0, 2)] = f.Substring(2);

            // Interac current key request: its own header layout (no approval code) and the CK token.
            if (code == "56")
                return KeyResponse(body, seq, tags);

            string card = CardNumber(fields, tags, code);
            string amount = Amount(fields, code);
            long cents = Cents(amount);

            bool declined = cents % 100 == 51 || card.EndsWith("0002");
            bool gift = string.CompareOrdinal(code, "70") >= 0 && string.CompareOrdinal(code, "83") <= 0;
            long before = 0, after = 0;
            string reference = Derive(body.Substring(13, 12) + seq + code + amount + card, 8);
            if (gift)
            {
                balances.TryGetValue(card, out before);
                long change = 0;
                bool voided = code == "78" && changes.TryGetValue(fields[1], out change);
                after = code == "71" || code == "75" ? cents : code == "70" || code == "74" ? before + cents
                      : code == "73" || code == "77" ? before - cents : voided ? before - change : before;
                declined |= after < 0 || (code == "78" && !voided)
                         || (deactivated.Contains(card) && (code == "70" || code == "74" || code == "73" || code == "77"));
                if (declined) after = before;
                else if (code == "78") changes.Remove(fields[1]);
                else if (code == "82") deactivated.Add(card);
                else if (code == "83") deactivated.Remove(card);
                else changes[reference] = after - before;
                balances[card] = after;
            }
            string approval = declined ? "      " : "A" + Derive(card + amount + seq, 5);
            string text = declined ? "DECLINED" : "APPROVED";
            string cardType = CardType(card);

            var sb = new StringBuilder();
            sb.Append(STX);
            sb.Append(declined ? 'E' : 'A');
            sb.Append(' ');
            sb.Append(approval);
            sb.Append(declined ? "000005" : "000000");
            sb.Append(reference);
            sb.Append(seq);
            sb.Append(text.PadRight(32).Substring(0, 32));
            sb.Append(cardType);
            sb.Append(FS);
            // First field: one flag character, then the network transaction identifier (15 for Visa, 9 for others).
            sb.Append('Y').Append(Derive(card + reference, cardType == "VI" ? 15 : 9));
            sb.Append(FS);
            // Second field: network id (2), authorization source (1), network reference (up to 9).
            sb.Append(cardType == "  " ? "00" : "01").Append('5').Append(Derive(reference + approval, 9));
            if (tags.ContainsKey("CV"))
                sb.Append(FS).Append("CVVR").Append(declined ? 'N' : 'M');
            if (gift)
                sb.Append(FS).Append("B1").Append(Money(after)).Append(FS).Append("B3").Append(Money(before))
                  .Append(FS).Append("B4").Append(Money(after - before))
                  .Append(FS).Append("B5").Append(card.Substring(Math.Max(0, card.Length - 4)));
            if (tags.ContainsKey("MC") || code == "27" || code == "28" || code == "29" || code == "44" || code == "45" || code == "47" || code == "48")
            {
                // Interac: the host's date/time and a MAC over the answer's fixed fields.
                sb.Append(FS).Append("DT").Append(DateTime.Now.ToString("MMddyyyyHHmmss", CultureInfo.InvariantCulture));
                sb.Append(FS).Append("MC").Append(Derive(reference + seq + approval, 8));
            }
            sb.Append(ETX);
            return sb.ToString();
        }

        string KeyResponse(string body, string seq, Dictionary<string, string> tags)
        {
            string pinpad = tags.TryGetValue("PP", out var pp) ? pp : "";
            string reference = Derive(body.Substring(13, 12) + seq + pinpad, 8);
            var sb = new StringBuilder();
            sb.Append(STX).Append('A');
            sb.Append("000000");
            sb.Append(reference);
            sb.Append(seq);
            sb.Append("KEYS CURRENT".PadRight(32));
            sb.Append(FS).Append("CK")
              .Append(Derive("PIN" + pinpad + seq, 16))
              .Append(Derive("MAC" + pinpad + seq, 16))
              .Append(int.Parse(seq, CultureInfo.InvariantCulture) % 2 == 1 ? '1' : '0');
            sb.Append(FS).Append("DT").Append(DateTime.Now.ToString("MMddyyyyHHmmss", CultureInfo.InvariantCulture));
            sb.Append(ETX);
            return sb.ToString();
        }

        // The card number: keyed (digits after the PIN capability and entry mode, offset 41 of the record, with the
        // MMYY in the next field), swiped (track data in the first field), the IN tag (Interac), or, for a void
        // (code 41, gift card 78), the field after the reference.
        static string CardNumber(string[] fields, Dictionary<string, string> tags, string code)
        {
            if (tags.TryGetValue("IN", out var account) && account.Length >= 19)
                return account.Substring(0, 19).Trim();
            if ((code == "41" || code == "78") && fields.Length > 2)
                return Digits(fields[2]);
            string first = fields[0].Length > 41 ? fields[0].Substring(41) : "";
            return Digits(first.TrimStart(';', '%', 'B', 'b'));
        }

        // The amount: the field just before the "00000000" fee field; for a full reversal (code 46), which has no fee
        // field, the field after the card number and expiry.
        static string Amount(string[] fields, string code)
        {
            for (int i = 1; i + 1 < fields.Length; i++)
                if (fields[i + 1] == "00000000" && fields[i].Length > 0)
                    return fields[i];
            if (code == "46")
            {
                bool keyed = fields.Length > 2 && fields[1].Length == 4 && IsDigits(fields[1]);
                int i = keyed ? 2 : 1;
                if (i < fields.Length) return fields[i];
            }
            return "0";
        }

        // ---- manual settlement ----------------------------------------------------------------------------------

        string SettleHeader(string mid, string body, bool first)
        {
            // After the 38-byte record prefix: batch number (6), "000", '0', detail count (6), batch total, FS, ...
            string batchNumber = body.Length >= 44 ? body.Substring(38, 6) : "";
            string key = mid + "/" + batchNumber;
            if (first)
            {
                if (settled.TryGetValue(key, out var earlier))
                {
                    // A batch number already settled: the previous batch's answer with the duplicate text.
                    return earlier.Substring(0, 29) + "DUP BATCH NUM".PadRight(32) + earlier.Substring(61);
                }
                open[mid] = new Batch { Number = batchNumber };
            }
            return ACK.ToString();
        }

        string Detail(string mid, string body)
        {
            if (!open.TryGetValue(mid, out var batch))
                return ErrorRecord("000000", "NO BATCH HEADER", "");
            string code = body.Substring(16, 2);
            char amountStatus = body.Length > 18 ? body[18] : ' ';
            string[] fields = body.TrimEnd(ETX).Split(FS);
            string card = Digits(fields[0].Length > 21 ? fields[0].Substring(21) : "");
            string amount = fields.Length > 1 && fields[1].Length > 4 ? fields[1].Substring(4) : "0";
            if (!Luhn(card) || (amountStatus != 'A' && amountStatus != 'C'))
            {
                batch.Rejected = true;
                return ErrorRecord("000912", "INVALID DETAIL RECORD " + body.Substring(1, 6), body.Substring(1, 6));
            }
            batch.Count++;
            batch.NetCents += code == "06" ? -Cents(amount) : Cents(amount);
            return ACK.ToString();
        }

        string Trailer(string mid)
        {
            if (!open.TryGetValue(mid, out var batch))
                return ErrorRecord("000000", "NO BATCH HEADER", "");
            open.Remove(mid);
            if (batch.Rejected)
                return ErrorRecord("000912", "BATCH REJECTED", "");
            var sb = new StringBuilder();
            sb.Append(STX).Append("A ").Append("000000").Append("000000");
            sb.Append(batch.Number.PadLeft(8, '0'));
            sb.Append(batch.Count.ToString("000000", CultureInfo.InvariantCulture));
            sb.Append("BATCH ACCEPTED".PadRight(32)).Append("  ");
            sb.Append(FS);
            // Batch field: 2 characters, open (10), close (10), count (6), net amount.
            sb.Append("00")
              .Append(batch.Opened.ToString("MMddyyHHmm", CultureInfo.InvariantCulture))
              .Append(DateTime.Now.ToString("MMddyyHHmm", CultureInfo.InvariantCulture))
              .Append(batch.Count.ToString("000000", CultureInfo.InvariantCulture))
              .Append(Money(batch.NetCents));
            sb.Append(ETX);
            return settled[mid + "/" + batch.Number] = sb.ToString();
        }

        // ---- helpers --------------------------------------------------------------------------------------------

        static string ErrorRecord(string code, string text, string seq)
        {
            return STX + "E " + "      " + code.PadLeft(6, '0').Substring(0, 6) + "00000000" + seq.PadLeft(6, '0').Substring(0, 6) +
                   text.PadRight(32).Substring(0, 32) + "  " + FS + ETX;
        }

        static string CardType(string card)
        {
            if (card.StartsWith("4")) return "VI";
            if (card.StartsWith("5") || card.StartsWith("2")) return "MC";
            if (card.StartsWith("34") || card.StartsWith("37")) return "AX";
            if (card.StartsWith("6")) return "DI";
            return "  ";
        }

        static long Cents(string amount)
        {
            string a = amount.Trim();
            bool negative = a.StartsWith("-");
            int dot = a.IndexOf('.');
            string whole = Digits(dot >= 0 ? a.Substring(0, dot) : a);
            string frac = dot >= 0 ? Digits(a.Substring(dot + 1)) : "";
            frac = (frac + "00").Substring(0, 2);
            long v = long.Parse((whole.Length == 0 ? "0" : whole) + frac, CultureInfo.InvariantCulture);
            return negative ? -v : v;
        }

        static string Digits(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c >= '0' && c <= '9') sb.Append(c);
                else if (sb.Length > 0) break;
            }
            return sb.ToString();
        }

        static bool IsDigits(string s)
        {
            foreach (char c in s) if (c < '0' || c > '9') return false;
            return s.Length > 0;
        }

        static bool Luhn(string card)
        {
            if (card.Length < 12) return false;
            int sum = 0;
            for (int i = 0; i < card.Length; i++)
            {
                int d = card[card.Length - 1 - i] - '0';
                if (i % 2 == 1) { d *= 2; if (d > 9) d -= 9; }
                sum += d;
            }
            return sum % 10 == 0;
        }

        // A digit string of the given length derived from the text (FNV-1a), so answers follow from the request.
        static string Derive(string text, int length)
        {
            var sb = new StringBuilder();
            uint h = 2166136261;
            int round = 0;
            while (sb.Length < length)
            {
                foreach (char c in text + round)
                {
                    h ^= c;
                    h *= 16777619;
                }
                sb.Append((h % 100000).ToString("00000", CultureInfo.InvariantCulture));
                round++;
            }
            return sb.ToString().Substring(0, length);
        }
    }
}
