// Stand-in for the processor's host: the TSYS host of the raw TCP engines (calvirix Wnm/Wnt/Wnu and their subclasses,
// WKy for settlement), written from what those engines send and parse. The processor's host can't be had here; this
// file plays it on 127.0.0.1 ([StandIn("tsys")], plain TCP: the components run with Config("SSLStartMode=3")):
//   * on connect it sends ENQ; every message it reads is STX ... ETX (or ETB) LRC with even parity on every byte; a
//     message with a parity or LRC fault is answered with NAK;
//   * an authorization, debit, EBT, gift card, reversal or terminal (TA/TD) request is answered with a reply in the
//     layout Wnt.cb/cK (and Wnu.cK for debit) read: approved with code 00 unless the amount in cents ends in 51 or the
//     card number ends in 0002 (code 05, DECLINED); the sequence number, store and terminal are echoed, the approval
//     code, retrieval number and transaction id are computed from the request; TA also returns a GenKey (group 049);
//   * it keeps a balance per card and account type (a new card opens with the last four digits of its number as
//     whole dollars): gift and prepaid activations set it to the amount, approved debit, EBT and gift card purchases
//     and gift cash outs take the amount off, returns and gift reloads put it on, and balance
//     inquiries get it in group 022 (available and ledger balance, the layout Wnu.cK/Wnb.cK read);
//   * the client's ACK after a reply is answered with EOT, a debit confirmation ("V0.") with ACK EOT;
//   * settlement: header and record packets (ending in ETB) are acknowledged alternately with ACK and BEL, the final
//     trailer packet (ending in ETX) is answered with the batch reply: GB with the trailer's record count, net deposit
//     and batch number, or RB (error in the trailer's net deposit field) when that net deposit in cents ends in 51;
//   * to exercise the client's checks, an amount in cents ending in 52 gets a host error text ("520 - ..."), 53 a
//     short reply, 54 a reply with a wrong LRC and 55 a reply with a parity fault; a request too short to hold the
//     header gets FORMAT ERROR.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Stubs
{
    [StandIn("tsys")]
    public sealed class TsysHost : StandInHost
    {
        public const byte STX = 0x02, ETX = 0x03, EOT = 0x04, ENQ = 0x05, ACK = 0x06, BEL = 0x07, NAK = 0x15, ETB = 0x17,
                          FS = 0x1C, GS = 0x1D;

        static int transactionIds;

        /// <summary>The balance in cents of each card and account type, moved by purchases and returns.</summary>
        readonly Dictionary<string, long> balances = new Dictionary<string, long>();

        public override void Serve(Stream stream)
        {
            Send(stream, new[] { WithParity(ENQ) });
            int settlementPackets = 0;
            while (true)
            {
                var message = Read(stream);
                if (message == null) return;
                if (message.Length == 1)
                {
                    // The client's ACK after a reply: the exchange ends with EOT.
                    if ((message[0] & 0x7F) == ACK) Send(stream, new[] { WithParity(EOT) });
                    continue;
                }
                if (!CheckParityAndLrc(message, out string text))
                {
                    Send(stream, new[] { WithParity(NAK) });
                    continue;
                }
                byte end = (byte)(message[message.Length - 2] & 0x7F);
                if (text.StartsWith("K"))
                {
                    if (end == ETB)
                    {
                        Send(stream, new[] { WithParity(settlementPackets % 2 == 0 ? ACK : BEL) });
                        settlementPackets++;
                    }
                    else
                    {
                        Send(stream, Frame(SettlementReply(text)));
                        settlementPackets = 0;
                    }
                }
                else if (text.StartsWith("V0."))
                    Send(stream, new[] { WithParity(ACK), WithParity(EOT) });
                else
                    Answer(stream, text);
            }
        }

        /// <summary>Reads one message: a lone control byte, or STX ... ETX/ETB followed by the LRC byte.</summary>
        static byte[] Read(Stream stream)
        {
            var bytes = new List<byte>();
            while (true)
            {
                int b = stream.ReadByte();
                if (b < 0) return null;
                bytes.Add((byte)b);
                int plain = b & 0x7F;
                if (bytes.Count == 1 && plain != STX) return bytes.ToArray();
                if (bytes.Count > 1 && (plain == ETX || plain == ETB))
                {
                    int lrc = stream.ReadByte();
                    if (lrc < 0) return null;
                    bytes.Add((byte)lrc);
                    return bytes.ToArray();
                }
            }
        }

        /// <summary>Every byte must have even parity; the LRC (XOR of the 7-bit bytes after STX up to and including
        /// ETX/ETB) must match. The text between STX and the end byte comes back 7-bit.</summary>
        static bool CheckParityAndLrc(byte[] message, out string text)
        {
            text = "";
            if (message.Any(b => !EvenParity(b))) return false;
            var plain = message.Select(b => (byte)(b & 0x7F)).ToArray();
            int lrc = 0;
            for (int k = 1; k < plain.Length - 1; k++) lrc ^= plain[k];
            if (lrc != plain[plain.Length - 1]) return false;
            text = Encoding.ASCII.GetString(plain, 1, plain.Length - 3);
            return true;
        }

        public static bool EvenParity(byte b)
        {
            int bits = 0;
            for (int k = 0; k < 8; k++) bits += (b >> k) & 1;
            return bits % 2 == 0;
        }

        public static byte WithParity(byte b)
        {
            b &= 0x7F;
            return EvenParity(b) ? b : (byte)(b | 0x80);
        }

        /// <summary>STX text ETX LRC, every byte with even parity.</summary>
        public static byte[] Frame(string text)
        {
            var plain = new List<byte> { STX };
            plain.AddRange(Encoding.ASCII.GetBytes(text));
            plain.Add(ETX);
            int lrc = 0;
            for (int k = 1; k < plain.Count; k++) lrc ^= plain[k];
            plain.Add((byte)lrc);
            return plain.Select(WithParity).ToArray();
        }

        static void Send(Stream stream, byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        static string Field(string text, int offset, int length) =>
            text.Length >= offset + length ? text.Substring(offset, length) : "";

        /// <summary>Answers an authorization-style request (text = the request without STX/ETX).</summary>
        void Answer(Stream stream, string request)
        {
            // Offsets are counted from STX = 0, so text index = offset - 1.
            if (request.Length < 64)
            {
                Send(stream, Frame("FORMAT ERROR" + new string(' ', 80)));
                return;
            }
            string store = Field(request, 21, 4), terminal = Field(request, 25, 4), sequence = Field(request, 56, 4);
            string code = Field(request, 60, 2);
            bool terminalRequest = code == "TA" || code == "TD";
            string pan = "", amount = "";
            if (!terminalRequest) ReadCardAndAmount(request.Substring(64), out pan, out amount);
            long cents = long.TryParse(amount, out long c) ? c : 0;
            string last2 = (cents % 100).ToString("00");

            if (!terminalRequest && last2 == "52")
            {
                // Host error text: not framed, no parity, ended by ETX so the client stops reading.
                var error = Encoding.ASCII.GetBytes("520 - HOST UNAVAILABLE").Concat(new[] { ETX }).ToArray();
                Send(stream, error);
                return;
            }
            bool declined = !terminalRequest && (last2 == "51" || pan.EndsWith("0002"));
            bool debit = request[1] == '4' && !terminalRequest;
            int seq = int.TryParse(sequence, out int s) ? s : 0;
            int id = System.Threading.Interlocked.Increment(ref transactionIds);
            DateTime now = DateTime.Now;
            string approval = declined ? "      " : "A" + ((seq * 7919 + cents) % 100000).ToString("00000");
            string responseText = declined ? "DECLINED" : terminalRequest ? "APPROVED " + code : "APPROVAL " + approval;
            var reply = new StringBuilder();
            reply.Append("E4.");
            reply.Append(declined ? 'N' : 'A');
            reply.Append(store.PadRight(4)).Append(terminal.PadRight(4));
            reply.Append('5');
            reply.Append(sequence.PadRight(4));
            reply.Append(declined ? "05" : "00");
            reply.Append(approval);
            reply.Append(now.ToString("MMddyy")).Append(now.ToString("HHmmss"));
            reply.Append(responseText.PadRight(16).Substring(0, 16));
            reply.Append('0');
            reply.Append((now.DayOfYear.ToString("000") + seq.ToString("0000") + id.ToString("00000")).Substring(0, 12));
            reply.Append(' ');
            reply.Append((now.ToString("yyMMdd") + id.ToString("000000000")).Substring(0, 15));
            reply.Append((char)FS);
            reply.Append(((seq + cents) % 10000).ToString("0000"));
            reply.Append((char)FS);
            if (code == "TA")
                reply.Append("049").Append("GK" + Field(request, 9, 12).Trim() + sequence).Append((char)FS);
            else if (debit)
            {
                // Debit block: trace 6, reference 8, approval 6, indicator 1, network 4.
                reply.Append("9" + ((seq * 31 + id) % 100000).ToString("00000"));
                reply.Append(now.ToString("MMdd") + seq.ToString("0000"));
                reply.Append(declined ? "      " : approval);
                reply.Append('A');
                reply.Append("0001");
                reply.Append((char)FS);
            }
            if (!declined && !terminalRequest)
                reply.Append(Balance(int.TryParse(code, out int type) ? type : 0, pan, cents, Field(request, 31, 3)));
            string text = reply.ToString();
            if (last2 == "53" && !terminalRequest) text = text.Substring(0, 40);
            byte[] framed = Frame(text);
            if (last2 == "54" && !terminalRequest) framed[framed.Length - 1] = WithParity((byte)(framed[framed.Length - 1] ^ 0x01));
            if (last2 == "55" && !terminalRequest) framed[5] ^= 0x80;
            Send(stream, framed);
        }

        /// <summary>Moves the card's balance for the debit, EBT and gift card types (the two-digit code at offset 61,
        /// Wnq.ta): activations (17 gift, 23 prepaid) set the balance to the amount, purchases (05 debit sale, 08 and
        /// 10 food stamp, 12 and 13 cash benefit, 15 gift, 21 prepaid) and gift cash out (19) take the amount off,
        /// returns (06, 09, 16, 22) and gift reload (18) put it on. Balance inquiries (07, 11, 14, 20, 24) get group 022
        /// in the layout Wnu.cK, Wnb.cK and Wnt.cK read: four slots of account type (2) FS amount type (2) FS currency
        /// (3, the request's) FS sign (C or D) FS amount (12) FS; here the available (01) and ledger (02) balance, then
        /// two empty slots; gift card answers (15-20) also carry group 200. Account 98 is food stamps (08-11), 96 cash
        /// benefits (12-14), 00 the rest. A card not seen
        /// before opens with the last four digits of its number as whole dollars.</summary>
        string Balance(int type, string pan, long cents, string currency)
        {
            string account = type >= 8 && type <= 11 ? "98" : type >= 12 && type <= 14 ? "96" : "00";
            long balance;
            lock (balances)
            {
                string key = pan + "/" + account;
                if (!balances.TryGetValue(key, out balance))
                    balance = long.Parse(("0000" + pan).Substring(pan.Length)) * 100;
                if (type == 17 || type == 23) balance = cents;
                else if (Array.IndexOf(new[] { 5, 8, 10, 12, 13, 15, 19, 21 }, type) >= 0) balance -= cents;
                else if (Array.IndexOf(new[] { 6, 9, 16, 18, 22 }, type) >= 0) balance += cents;
                balances[key] = balance;
            }
            // Gift cards (15-20) send group 200: its answer is the balance, then the amount authorized.
            string gift = type >= 15 && type <= 20 ? "200" + Math.Abs(balance).ToString("000000000000") + (char)FS + cents.ToString("000000000000") + (char)FS : "";
            if (Array.IndexOf(new[] { 7, 11, 14, 20, 24 }, type) < 0) return gift;
            string Entry(string amountType) => account + (char)FS + amountType + (char)FS + currency + (char)FS +
                (balance < 0 ? "D" : "C") + (char)FS + Math.Abs(balance).ToString("000000000000") + (char)FS;
            return gift + "022" + Entry("01") + Entry("02") + new string((char)FS, 10);
        }

        /// <summary>The card data starts at offset 65: "PAN FS MMYY FS ..." for a keyed card (the amount is then the 6th
        /// FS field), track data otherwise (the amount is the 4th).</summary>
        static void ReadCardAndAmount(string data, out string pan, out string amount)
        {
            int groups = data.IndexOf((char)GS);
            if (groups >= 0) data = data.Substring(0, groups);
            var fields = data.Split((char)FS);
            bool keyed = fields.Length > 1 && fields[0].Length > 0 && fields[0].All(char.IsDigit) && fields[1].Length == 4 && fields[1].All(char.IsDigit);
            if (keyed)
                pan = fields[0];
            else
            {
                string track = fields[0].TrimStart('%', ';', 'B');
                pan = new string(track.TakeWhile(char.IsDigit).ToArray());
            }
            int index = keyed ? 5 : 3;
            amount = fields.Length > index ? fields[index] : "";
        }

        /// <summary>The batch reply to the trailer record "K1.ZT@@@@" date(4) batch(3) count(9) hashing(16) cash back(16)
        /// net deposit(16).</summary>
        static string SettlementReply(string trailer)
        {
            string batch = Field(trailer, 13, 3), count = Field(trailer, 16, 9), netDeposit = Field(trailer, 57, 16);
            if (batch.Length == 0 || !(batch + count + netDeposit).All(char.IsDigit))
                return "K1.ZR@@@@" + new string('0', 25) + "RB00" + "000" + "U0000  UNREADABLE TRAILER".PadRight(25);
            var reply = new StringBuilder("K1.ZR@@@@");
            reply.Append(count).Append(netDeposit);
            if (netDeposit.EndsWith("51"))
            {
                // Rejected: the trailer (record number = its record count) has its net deposit (field 11) in error.
                reply.Append("RB00").Append(batch);
                reply.Append('F').Append(count.Substring(5, 4)).Append('N').Append("11");
                reply.Append("NET DEPOSIT MISMATCH".PadRight(17));
            }
            else
            {
                reply.Append("GB00").Append(batch);
                reply.Append("ACCEPTED".PadRight(25));
            }
            return reply.ToString();
        }
    }
}
