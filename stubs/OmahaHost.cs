// Stand-in for the processor's host: the FDMS Omaha host, reached in both transports the engines offer (calvirix
// WGG/ZZ, WGb request building, ZZ.Dm and ZD.Dm reply parsing). The processor's host can't be had here; this file plays
// it on 127.0.0.1:
//   * inside Datawire sessions (OmahaPayloadHandler, taken by DatawireHost): each session transaction carries one link
//     message: a request STX...ETX LRC is answered by ACK (NAK when its LRC is wrong), EOT by the reply to the last
//     request (STX...ETX LRC), ACK by EOT;
//   * over direct TCP ([StandIn("omaha")], TransportProtocol=1): ENQ first, then the same exchange on the socket.
// A batch close ("@00") is answered at once with the batch reply; a deposit inquiry ("@09") goes like a request (ACK,
// then the batch reply on EOT). Authorizations are approved unless the amount in cents ends in 51 or the card number
// ends in 0002; the approval code and the transaction id are computed from the request. The batch totals come from
// the merchant's open batch: the authorizations this host approved and the detail records of the close session
// (stage 2, or 4 for a revision), each kept under its batch and transaction number.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Stubs
{
    /// <summary>The Omaha message rules shared by both transports.</summary>
    public static class Omaha
    {
        public const char STX = '\u0002', ETX = '\u0003', EOT = '\u0004', ENQ = '\u0005', ACK = '\u0006', NAK = '\u0015',
                          FS = '\u001c', US = '\u001f';

        /// <summary>The open batch per merchant since its last close: each item's batch and transaction number and its
        /// signed amount in cents.</summary>
        static readonly Dictionary<string, List<KeyValuePair<string, long>>> batches =
            new Dictionary<string, List<KeyValuePair<string, long>>>();
        static int sequence;

        /// <summary>The LRC: XOR of every byte after the leading STX, through ETX.</summary>
        public static char Lrc(string body)
        {
            int lrc = 0;
            for (int i = body.Length > 0 && body[0] == STX ? 1 : 0; i < body.Length; i++) lrc ^= body[i];
            return (char)lrc;
        }

        /// <summary>Whether <paramref name="message"/> (STX ... ETX LRC) carries a correct LRC.</summary>
        public static bool LrcOk(string message)
        {
            int etx = message.IndexOf(ETX);
            return etx > 0 && etx + 1 < message.Length && Lrc(message.Substring(0, etx + 1)) == message[etx + 1];
        }

        public static string Frame(string body) => STX + body + ETX + Lrc(STX + body + ETX).ToString();

        /// <summary>The link answer to one message; <paramref name="pending"/> keeps the request awaiting EOT.</summary>
        public static string Answer(string message, ref string pending)
        {
            if (message.Length == 0) return "";
            if (message[0] == EOT)
            {
                var p = pending?.Split(FS);
                string reply = p == null ? "" : p.Length > 1 && p[1] == "@09" ? BatchReply(p) : Reply(pending);
                pending = null;
                return reply;
            }
            if (message[0] == ACK) return EOT.ToString();
            if (message[0] != STX || !LrcOk(message)) return NAK.ToString();
            string body = message.Substring(1, message.IndexOf(ETX) - 1);
            var f = body.Split(FS);
            if (f.Length > 1 && f[1] == "@00") return BatchReply(f);
            // A detail record of the close session: entry mode, stage 2 (or 4 for a revision), transaction code, US.
            if (f.Length > 1 && f[1].Length > 3 && f[1][3] == US && (f[1][1] == '2' || f[1][1] == '4'))
            {
                string key = Fields(f, out _, out var cents);
                Apply(Merchant(f[0]), f[1][1], f[1][2], key, cents);
            }
            pending = body;
            return ACK.ToString();
        }

        static string Merchant(string header)
        {
            // "*" + format + routing "." + MID ["#" + TID]
            int dot = header.IndexOf('.');
            string rest = dot >= 0 ? header.Substring(dot + 1) : header;
            int hash = rest.IndexOf('#');
            return hash >= 0 ? rest.Substring(0, hash) : rest;
        }

        /// <summary>The authorization reply (ZZ.Dm): the EMV field, the status field, the reply text with AVS and card
        /// code results, the ACI, the transaction id.</summary>
        static string Reply(string body)
        {
            var f = body.Split(FS);
            string key = Fields(f, out var card, out var cents);
            string amount = cents.ToString();
            bool ok = card.Length > 0 && !amount.EndsWith("51") && !card.EndsWith("0002");
            int n = System.Threading.Interlocked.Increment(ref sequence);
            string approval = FdmsPayloadHandler.Digits(card + amount + n, 6);
            if (ok && f.Length > 1 && f[1].Length > 2) Apply(Merchant(f[0]), f[1][1], f[1][2], key, cents);
            var sb = new StringBuilder();
            sb.Append(STX).Append(US).Append(US).Append(US).Append(FS);
            sb.Append('A').Append(ok ? '0' : '1').Append('1').Append(ok ? "000" : "051").Append('0').Append(FS);
            sb.Append(ok ? "APPROVED  " + approval : "DECLINED".PadRight(16)).Append(ok ? 'Y' : 'N').Append(ok ? 'M' : 'N').Append(FS);
            sb.Append(ok ? 'A' : 'N').Append(FS);
            sb.Append(FdmsPayloadHandler.Digits(body + n, 15)).Append(FS);
            sb.Append(ETX);
            return sb.ToString() + Lrc(sb.ToString());
        }

        /// <summary>The card, the amount in cents and (returned) the batch and transaction number of a request: the
        /// card field, then the amount (after the expiry of a keyed card), the invoice, the numbers.</summary>
        static string Fields(string[] f, out string card, out long cents)
        {
            card = "";
            int cardField = -1;
            for (int i = 2; i < f.Length && cardField < 0; i++)
            {
                var m = Regex.Match(f[i], @"^(?:%?B|;)?(\d{12,19})(?:$|[=^\u001f])");
                if (m.Success) { card = m.Groups[1].Value; cardField = i; }
            }
            int amountField = cardField + 1;
            if (cardField > 0 && amountField < f.Length && f[cardField].IndexOfAny(new[] { '=', '^' }) < 0 &&
                Regex.IsMatch(f[amountField], @"^\d{4}$")) amountField++;
            string amount = amountField > 0 && amountField < f.Length ? f[amountField] : "";
            string digits = new string(amount.Where(char.IsDigit).ToArray());
            cents = amount.Contains(".") ? ToCents(amount) : long.TryParse(digits, out var c) ? c : 0;
            string numbers = amountField > 0 && amountField + 2 < f.Length ? f[amountField + 2] : "";
            return numbers.Length > 4 ? numbers.Substring(0, 4) : numbers;
        }

        /// <summary>One transaction on the merchant's open batch (codes as ZD.TallyAmount reads them): a sale or
        /// capture (1, 3) adds its amount, a credit (2) subtracts it, a revision (stage 4) replaces the amount of its
        /// item, a void of a sale or capture (5, 7) or of a credit (6) removes its item; an auth-only (4), its void
        /// (8) and the rest count nothing.</summary>
        static void Apply(string mid, char stage, char code, string key, long cents)
        {
            int sign = code == '1' || code == '3' || code == '5' || code == '7' ? 1 : code == '2' || code == '6' ? -1 : 0;
            if (sign == 0) return;
            bool isVoid = code >= '5';
            lock (batches)
            {
                if (!batches.TryGetValue(mid, out var items)) batches[mid] = items = new List<KeyValuePair<string, long>>();
                int i = items.FindLastIndex(t => t.Key == key && Math.Sign(t.Value) == sign);
                if ((isVoid || stage == '4') && i >= 0) items.RemoveAt(i);
                if (!isVoid) items.Add(new KeyValuePair<string, long>(key, sign * cents));
            }
        }

        /// <summary>The batch reply (ZD.Dm): status field, "CLOSE amount" or "DEP amount" (a trailing minus when
        /// negative), the count field. The close empties the merchant's batch.</summary>
        static string BatchReply(string[] f)
        {
            string mid = Merchant(f[0]);
            List<KeyValuePair<string, long>> items;
            lock (batches)
            {
                batches.TryGetValue(mid, out items);
                items = items?.ToList() ?? new List<KeyValuePair<string, long>>();
                if (f[1] == "@00") batches.Remove(mid);
            }
            long total = items.Sum(t => t.Value), abs = Math.Abs(total);
            string text = (f[1] == "@00" ? "CLOSE " : "DEP ") + (abs / 100) + "." + (abs % 100).ToString("D2") + (total < 0 ? "-" : "");
            string count = (f[1] == "@00" ? "CLOSED " : "ITEMS ") + items.Count.ToString("D3");
            var sb = new StringBuilder();
            sb.Append(STX).Append('B').Append('0').Append('0').Append('0').Append("000").Append(FS);
            sb.Append(text.PadRight(16).Substring(0, 16)).Append(FS);
            sb.Append(count.PadRight(18).Substring(0, 18)).Append(FS);
            sb.Append(ETX);
            return sb.ToString() + Lrc(sb.ToString());
        }

        public static long ToCents(string amount)
        {
            var parts = amount.Trim().Split('.');
            long.TryParse(parts[0].Length == 0 ? "0" : parts[0], out var whole);
            string frac = parts.Length > 1 ? (parts[1] + "00").Substring(0, 2) : "00";
            return whole * 100 + long.Parse(frac);
        }
    }

    /// <summary>Omaha inside Datawire sessions: one link message per session transaction.</summary>
    public sealed class OmahaPayloadHandler : DatawirePayloadHandler
    {
        public override int Order => 10;

        public override bool Takes(DatawireCall call)
        {
            string p = call.Payload;
            return p.Length > 0 && (p[0] == Omaha.STX || (call.Session != null && (p[0] == Omaha.EOT || p[0] == Omaha.ACK)));
        }

        public override string Answer(DatawireCall call)
        {
            string pending = null;
            if (call.Session != null && call.Session.State.TryGetValue("omaha", out var p)) pending = (string)p;
            string answer = Omaha.Answer(call.Payload, ref pending);
            if (call.Session != null) call.Session.State["omaha"] = pending;
            return answer;
        }
    }

    /// <summary>Omaha over direct TCP (TransportProtocol=1): ENQ, then the link exchange.</summary>
    [StandIn("omaha")]
    public sealed class OmahaHost : StandInHost
    {
        public override void Serve(Stream stream)
        {
            Write(stream, Omaha.ENQ.ToString());
            string pending = null;
            while (true)
            {
                string message = ReadMessage(stream);
                if (message == null) return;
                string answer = Omaha.Answer(message, ref pending);
                if (answer.Length > 0) Write(stream, answer);
            }
        }

        /// <summary>One message: a single control byte, or STX ... ETX plus the LRC byte.</summary>
        static string ReadMessage(Stream s)
        {
            int b = s.ReadByte();
            if (b < 0) return null;
            if (b != Omaha.STX) return ((char)b).ToString();
            var sb = new StringBuilder().Append((char)b);
            while ((b = s.ReadByte()) >= 0)
            {
                sb.Append((char)b);
                if (b == Omaha.ETX)
                {
                    int lrc = s.ReadByte();
                    if (lrc >= 0) sb.Append((char)lrc);
                    break;
                }
            }
            return sb.ToString();
        }

        static void Write(Stream s, string text)
        {
            var bytes = HttpRequest.Latin1.GetBytes(text);
            s.Write(bytes, 0, bytes.Length);
            s.Flush();
        }
    }
}
