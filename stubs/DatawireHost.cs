// Stand-in for the processor's host: the Datawire HTTP envelope service that the FDMS, FDMS Omaha and Rapid Connect
// engines post to. The processor's host can't be had here; this class plays it on 127.0.0.1, written from the
// engines' own code (calvirix Za/ZK envelope building and parsing, WWy registration, ZF/ZE/Zy/Zv/WWK payloads, WWa
// settlement sessions):
//   * the request is the XML envelope <Request><ReqClientID>{DID, App, Auth, ClientRef}</ReqClientID> followed by
//     <Transaction>, <InitiateSession>, <SessionTransaction>, <TerminateSession>, <Registration>, <Activation> or
//     <Ping>; a GET is a service discovery. The payload is XML-escaped or base64 (Encoding="base64", quoted as XML
//     asks; answered the same way);
//   * the answer is <Response><Status StatusCode="..."> (the first attribute) and <TransactionResponse> or the session
//     answers, each with <ReturnCode> and <Payload>;
//   * a request without a DID or without a merchant in Auth gets the status "AuthenticationError"; a ServiceID the
//     host does not serve gets the return code 201 (host unavailable); a session context the host does not know gets
//     the return code 006 (session timeout); a payload no handler takes gets 204;
//   * the payload is handed to the first handler (DatawirePayloadHandler, found in this program by reflection or
//     added with DatawireHost.Register) that takes it; in a session the handler that took the first payload keeps the
//     session. This file holds the FDMS FS-separated handler (credit, debit, benefit, gift, reversal, settlement);
//     OmahaHost.cs and RapidConnectHost.cs add theirs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Stubs
{
    /// <summary>One payload received through the envelope, with what the handler sets for the answer.</summary>
    public sealed class DatawireCall
    {
        /// <summary>"Transaction", "SessionTransaction", "InitiateSession" or "TerminateSession".</summary>
        public string Kind = "";
        public string ServiceId = "", Did = "", App = "", Auth = "", ClientRef = "";
        /// <summary>The decoded payload, one char per byte (empty for an initiate or terminate without one).</summary>
        public string Payload = "";
        /// <summary>The session the call belongs to (null for a single transaction).</summary>
        public DatawireSession Session;
        /// <summary>The return code put into the answer; a handler may change it.</summary>
        public string ReturnCode = "000";

        /// <summary>The merchant number: the part of Auth before '|', without a leading GroupID for platform 3
        /// ("GroupID" + "MID|TID" arrive joined; the MID is taken as it stands).</summary>
        public string Merchant => Auth.Split('|')[0];
        public string Terminal => Auth.Contains("|") ? Auth.Substring(Auth.IndexOf('|') + 1) : "";
    }

    /// <summary>A Datawire session: opened by InitiateSession, kept until TerminateSession.</summary>
    public sealed class DatawireSession
    {
        public string Context = "", ServiceId = "", Auth = "";
        /// <summary>The handler that took the first payload of the session.</summary>
        public DatawirePayloadHandler Handler;
        /// <summary>What the handler keeps between the calls of the session.</summary>
        public readonly Dictionary<string, object> State = new Dictionary<string, object>();
    }

    /// <summary>A payload handler: says whether it takes a payload, and computes the answer payload.</summary>
    public abstract class DatawirePayloadHandler
    {
        /// <summary>Handlers are asked in ascending order; a catch-all handler has a high order.</summary>
        public virtual int Order => 0;

        /// <summary>Whether this handler takes the payload of <paramref name="call"/>.</summary>
        public abstract bool Takes(DatawireCall call);

        /// <summary>The answer payload (one char per byte); it may set <see cref="DatawireCall.ReturnCode"/>.</summary>
        public abstract string Answer(DatawireCall call);

        /// <summary>Called when a session this handler kept is terminated; the answer payload (may be empty).</summary>
        public virtual string Terminate(DatawireCall call) => "";
    }

    [StandIn("datawire")]
    public sealed class DatawireHost : HttpStandInHost
    {
        /// <summary>The service IDs this host serves (FDMS platforms 104, 116, 111, 160).</summary>
        public static readonly HashSet<string> ServiceIds = new HashSet<string> { "104", "116", "111", "160" };

        static readonly List<DatawirePayloadHandler> handlers = new List<DatawirePayloadHandler>();
        static bool discovered;

        /// <summary>The payload handlers: every DatawirePayloadHandler of this program, plus those registered.</summary>
        public static IList<DatawirePayloadHandler> Handlers
        {
            get
            {
                lock (handlers)
                {
                    if (!discovered)
                    {
                        discovered = true;
                        foreach (var t in typeof(DatawireHost).Assembly.GetTypes())
                            if (!t.IsAbstract && typeof(DatawirePayloadHandler).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null
                                && !handlers.Any(h => h.GetType() == t))
                                handlers.Add((DatawirePayloadHandler)Activator.CreateInstance(t));
                    }
                    return handlers.OrderBy(h => h.Order).ToList();
                }
            }
        }

        /// <summary>Adds a handler (in place of one of the same type found by reflection).</summary>
        public static void Register(DatawirePayloadHandler handler)
        {
            lock (handlers)
            {
                var found = Handlers;
                handlers.RemoveAll(h => h.GetType() == handler.GetType());
                handlers.Add(handler);
            }
        }

        readonly Dictionary<string, DatawireSession> sessions = new Dictionary<string, DatawireSession>();
        readonly Dictionary<string, string> registered = new Dictionary<string, string>();
        int sessionCount;

        public override HttpAnswer Handle(HttpRequest request)
        {
            string self = "http://" + (request.Header("Host").Length > 0 ? request.Header("Host") : "127.0.0.1");
            if (request.Method == "GET")
                return ServiceDiscovery(request.Path, self);

            string body = request.Text;
            var client = Element(body, "ReqClientID") ?? "";
            var call = new DatawireCall
            {
                Did = Text(Element(client, "DID")),
                App = Text(Element(client, "App")),
                Auth = Text(Element(client, "Auth")),
                ClientRef = Text(Element(client, "ClientRef")),
            };

            string registration = Element(body, "Registration");
            if (registration != null) return Register(call, Text(Element(registration, "ServiceID")), self);
            string activation = Element(body, "Activation");
            if (activation != null) return Activate(call, Text(Element(activation, "ServiceID")));
            string ping = Element(body, "Ping");
            if (ping != null) return Ping(call, Text(Element(ping, "ServiceID")));

            foreach (var kind in new[] { "Transaction", "InitiateSession", "SessionTransaction", "TerminateSession" })
            {
                string part = Element(body, kind);
                if (part == null) continue;
                call.Kind = kind;
                bool base64 = Regex.IsMatch(part, @"<Payload[^>]*Encoding\s*=\s*['""]base64", RegexOptions.IgnoreCase);
                string payload = Element(part, "Payload");
                call.Payload = payload == null ? "" : base64 ? DecodeBase64(payload) : Unescape(payload);
                call.ServiceId = Text(Element(part, "ServiceID"));
                if (call.Did.Length == 0 || call.Merchant.Length == 0)
                    return Envelope("AuthenticationError", "Missing DID or merchant in ReqClientID.", "");
                string answer = kind == "Transaction" ? Transaction(call)
                              : kind == "InitiateSession" ? Initiate(call)
                              : kind == "SessionTransaction" ? InSession(call, Text(Element(part, "SessionContext")))
                              : Terminate(call, Text(Element(part, "SessionContext")));
                string inner = "<ReturnCode>" + call.ReturnCode + "</ReturnCode>";
                if (kind == "InitiateSession" && call.Session != null)
                    inner += "<SessionContext>" + Escape(call.Session.Context) + "</SessionContext>";
                if (answer.Length > 0)
                    inner += "<Payload" + (base64 ? " Encoding=\"base64\"" : "") + ">" + (base64 ? EncodeBase64(answer) : Escape(answer)) + "</Payload>";
                return Envelope("OK", "", "<" + kind + "Response>" + inner + "</" + kind + "Response>");
            }
            return Envelope("XMLError", "Unknown request.", "");
        }

        string Transaction(DatawireCall call)
        {
            if (!ServiceIds.Contains(call.ServiceId)) { call.ReturnCode = "201"; return ""; }
            var handler = Handlers.FirstOrDefault(h => h.Takes(call));
            if (handler == null) { call.ReturnCode = "204"; return ""; }
            return handler.Answer(call);
        }

        string Initiate(DatawireCall call)
        {
            if (!ServiceIds.Contains(call.ServiceId)) { call.ReturnCode = "201"; return ""; }
            var session = new DatawireSession { ServiceId = call.ServiceId, Auth = call.Auth };
            lock (sessions)
            {
                session.Context = "S" + (++sessionCount).ToString("D6") + "-" + Math.Abs((call.Auth + call.ClientRef).GetHashCode()).ToString("D10");
                sessions[session.Context] = session;
            }
            call.Session = session;
            if (call.Payload.Length == 0) return "";
            return InSession(call, session.Context);
        }

        string InSession(DatawireCall call, string context)
        {
            DatawireSession session;
            lock (sessions) sessions.TryGetValue(context, out session);
            if (session == null || session.Auth != call.Auth) { call.ReturnCode = "006"; return ""; }
            call.Session = session;
            call.ServiceId = session.ServiceId;
            if (session.Handler == null)
            {
                session.Handler = Handlers.FirstOrDefault(h => h.Takes(call));
                if (session.Handler == null) { call.ReturnCode = "204"; return ""; }
            }
            return session.Handler.Answer(call);
        }

        string Terminate(DatawireCall call, string context)
        {
            DatawireSession session;
            lock (sessions)
            {
                sessions.TryGetValue(context, out session);
                if (session != null && session.Auth == call.Auth) sessions.Remove(context);
            }
            if (session == null || session.Auth != call.Auth) { call.ReturnCode = "006"; return ""; }
            call.Session = session;
            call.ServiceId = session.ServiceId;
            return session.Handler == null ? "" : session.Handler.Terminate(call);
        }

        // Registration: the DID is computed from the merchant and terminal; the URLs point at this host.
        HttpAnswer Register(DatawireCall call, string serviceId, string self)
        {
            if (call.Merchant.Length == 0 || call.Terminal.Length == 0)
                return Envelope("AuthenticationError", "Missing merchant or terminal in Auth.", "");
            if (!ServiceIds.Contains(serviceId))
                return Envelope("XMLError", "Unknown ServiceID " + serviceId + ".", "");
            string did = DidOf(call.Auth);
            lock (registered) registered[did] = call.Auth;
            return Envelope("OK", "", "<RegistrationResponse><DID>" + did + "</DID><URL>" + self + "/primary</URL><URL>" + self +
                                      "/secondary</URL></RegistrationResponse>");
        }

        // Activation: only a DID this host registered for the same merchant and terminal is activated.
        HttpAnswer Activate(DatawireCall call, string serviceId)
        {
            string auth;
            lock (registered) registered.TryGetValue(call.Did, out auth);
            if (auth == null || auth != call.Auth)
                return Envelope("AuthenticationError", "DID " + call.Did + " is not registered for " + call.Auth + ".", "");
            return Envelope("OK", "", "<ActivationResponse/>");
        }

        HttpAnswer Ping(DatawireCall call, string serviceId)
        {
            var started = DateTime.Now;
            string cost = ServiceIds.Contains(serviceId)
                ? "<ServiceCost><ServiceId>" + serviceId + "</ServiceId><TransactionTimeMs>" + (int)(DateTime.Now - started).TotalMilliseconds + "</TransactionTimeMs></ServiceCost>"
                : "";
            return Envelope("OK", "", "<RespClientID><DID>" + Escape(call.Did) + "</DID><ClientRef>" + Escape(call.ClientRef) + "</ClientRef></RespClientID>" +
                                      "<PingResponse>" + cost + "</PingResponse>");
        }

        // Service discovery: GET base/ServiceID (or the URL as it stands for 160); the service URLs of this host.
        HttpAnswer ServiceDiscovery(string path, string self)
        {
            string last = path.TrimEnd('/');
            last = last.Substring(last.LastIndexOf('/') + 1);
            string service = ServiceIds.Contains(last) ? last : "160";
            var urls = new StringBuilder();
            foreach (var n in new[] { "1", "2" })
                urls.Append("<ServiceProvider><URL>" + self + "/service/" + service + "/" + n + "</URL></ServiceProvider>");
            return Envelope("OK", "", "<ServiceDiscoveryResponse>" + urls + "</ServiceDiscoveryResponse>");
        }

        /// <summary>A 20-digit DID computed from "MID|TID".</summary>
        public static string DidOf(string auth)
        {
            long h = 17;
            foreach (char c in auth) h = (h * 31 + c) % 100000000000L;
            return "0000" + h.ToString("D11") + auth.Length.ToString("D5");
        }

        static HttpAnswer Envelope(string status, string statusText, string inner)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<Response Version=\"3\"><Status StatusCode=\"" + status + "\">" +
                         Escape(statusText) + "</Status>" + inner + "</Response>";
            return new HttpAnswer(200, "text/xml", xml);
        }

        // ----- envelope text helpers -----

        /// <summary>The inner text of the first element <paramref name="name"/> (null when there is none).</summary>
        public static string Element(string xml, string name)
        {
            if (xml == null) return null;
            var m = Regex.Match(xml, "<" + name + @"(\s[^>]*)?(/>|>(.*?)</" + name + @"\s*>)", RegexOptions.Singleline);
            return m.Success ? m.Groups[3].Value : null;
        }

        static string Text(string inner) => inner == null ? "" : Unescape(inner.Trim());

        /// <summary>Decodes the five XML entities and numeric references (&amp;#NN; and &amp;#xNN;).</summary>
        public static string Unescape(string text)
        {
            return Regex.Replace(text, @"&(#x[0-9A-Fa-f]+|#[0-9]+|lt|gt|amp|quot|apos);", m =>
            {
                string e = m.Groups[1].Value;
                switch (e)
                {
                    case "lt": return "<";
                    case "gt": return ">";
                    case "amp": return "&";
                    case "quot": return "\"";
                    case "apos": return "'";
                }
                int code = e[1] == 'x' ? int.Parse(e.Substring(2), NumberStyles.HexNumber) : int.Parse(e.Substring(1));
                return ((char)code).ToString();
            });
        }

        /// <summary>Escapes the five XML specials, and control bytes as numeric references.</summary>
        public static string Escape(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text)
            {
                switch (c)
                {
                    case '<': sb.Append("&lt;"); break;
                    case '>': sb.Append("&gt;"); break;
                    case '&': sb.Append("&amp;"); break;
                    case '"': sb.Append("&quot;"); break;
                    case '\'': sb.Append("&apos;"); break;
                    default:
                        if (c < 0x20) sb.Append("&#").Append((int)c).Append(';');
                        else sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        public static string DecodeBase64(string text) => HttpRequest.Latin1.GetString(Convert.FromBase64String(Regex.Replace(text, @"\s", "")));

        public static string EncodeBase64(string text) => Convert.ToBase64String(HttpRequest.Latin1.GetBytes(text));
    }

    /// <summary>
    /// The FDMS FS-separated payloads (calvirix ZF credit, ZE debit, Zy benefit, WWK reversal: "E."/"M."/"R." + MID + TID;
    /// Zv gift: "SV." + MID), and the FDMS settlement session of WWa (detail records answered by ACK, the trailer
    /// "G.96999" + count + signed amount answered by "batch number FS batch status").
    /// Rules: approved unless the amount in cents ends in 51 or the card number ends in 0002; the approval code,
    /// transaction id and validation code are computed from the request; gift cards keep a balance per card.
    /// </summary>
    public sealed class FdmsPayloadHandler : DatawirePayloadHandler
    {
        public const char FS = '\u001c', GS = '\u001d', ESC = '\u001b', ACK = '\u0006';

        /// <summary>The gift card balances in cents, per card number; a card not seen before has none.</summary>
        readonly Dictionary<string, long> giftBalances = new Dictionary<string, long>();
        /// <summary>The approved gift requests other than reversals: card, code, amount, body after the header, change.</summary>
        readonly List<(string Card, int Code, string Amount, string Body, long Change)> giftLog = new List<(string, int, string, string, long)>();
        /// <summary>The debit/credit balances in cents per card number, and the benefit ones per card number + purse;
        /// a card not seen before opens with a balance computed from its number.</summary>
        readonly Dictionary<string, long> balances = new Dictionary<string, long>();
        readonly Dictionary<string, int> batchNumbers = new Dictionary<string, int>();
        int transactionCount;

        public override int Order => 100;

        public override bool Takes(DatawireCall call)
        {
            string p = call.Payload;
            if (call.Session != null)
                return p.Length > 0 && p[0] != '\u0002' && p[0] != '\u0004' && p[0] != '\u0006' && p[0] != '<';
            return p.StartsWith("SV.") || (p.Length > 2 && "EMR".IndexOf(p[0]) >= 0 && p[1] == '.' && p.IndexOf(FS) > 0);
        }

        public override string Answer(DatawireCall call)
        {
            if (call.Session != null) return Settlement(call);
            if (call.Payload.StartsWith("SV.")) return Gift(call.Payload);
            return Authorization(call.Payload);
        }

        // Credit, debit, benefit and reversal (ZF/ZE/Zy/WWK Dm, ZF.SD): flag FS approval code FS date MMDD FS AVS result
        // FS A014 block; an AVS/CVV-only request (ZF code 4x) gets flag FS AVS result FS A014 block. The AVS result is
        // Y (address and zip match), A (address only), Z (zip only) or N: the address sent matches when it starts with
        // a house number, the zip when it has 5 or 9 digits. A ZF balance inquiry (code 5x) gets an A068 table, a
        // benefit request (code digit + benefit letter) carrying A062 an A062 table of its purse (98 food stamp for
        // F/D, 96 cash), both from the card's balance: debit (A066 or code 7x) and benefit sales take their amount off
        // it, credits (x6, D) add it, reversals (7x) undo it.
        string Authorization(string payload)
        {
            var f = payload.Split(FS);
            string code = f.Length > 2 ? f[2] : "";
            string amount = f.Length > 3 ? f[3] : "";
            string card = CardNumber(f.Skip(4));
            int n = System.Threading.Interlocked.Increment(ref transactionCount);
            bool approved = !amount.EndsWith("51") && !card.EndsWith("0002");
            string approval = approved ? "AP" + Digits(card + amount + n, 6) : "";
            string transactionId = Digits(f[0] + card + amount + n, 15);
            bool benefit = code.Length == 2 && char.IsLetter(code[1]);
            bool debit = !benefit && code.Length == 2 && (code[0] == '7' || payload.Contains("A066"));
            string purse = benefit ? ("FD".IndexOf(code[1]) >= 0 ? "98" : "96") : "";
            long balance;
            lock (balances)
            {
                if (!balances.TryGetValue(card + purse, out balance)) balance = long.Parse(Digits(card + purse, 7));
                if (approved && (benefit || debit) && long.TryParse(amount, out var a))
                    balance += code[0] == '5' ? 0 : (code[1] == '6' || code[1] == 'D' ? a : -a) * (code[0] == '7' ? -1 : 1);
                balances[card + purse] = balance;
            }
            string signed = (balance < 0 ? 'D' : 'C') + Math.Abs(balance).ToString("D12");
            // The AVS data is the last field of zip (9) and address (20); only a currency (3) may follow it.
            string avs = f.Skip(6).LastOrDefault(x => x.Length == 29) ?? "";
            bool address = avs.Length == 29 && char.IsDigit(avs[9]);
            bool zip = avs.Length == 29 && Regex.IsMatch(avs.Substring(0, 9).Trim(), @"^(\d{5}|\d{9})$");
            var sb = new StringBuilder();
            sb.Append(approved ? '1' : '0').Append(FS);
            if (!code.StartsWith("4"))
            {
                sb.Append(approved ? approval : "DECLINED").Append(FS);
                sb.Append(DateTime.Now.ToString("MMdd")).Append(FS);
            }
            sb.Append(address && zip ? 'Y' : address ? 'A' : zip ? 'Z' : 'N').Append(FS);
            // A014: tag, ACI (1), transaction id (15), validation code (4), 1 char.
            sb.Append("A014").Append(approved ? 'A' : 'N').Append(transactionId).Append(Digits(transactionId, 4).Replace('0', 'A')).Append(' ');
            // A068: tag, 1 char, block count, then account type 30, amount type 02, currency, sign, 12 digits.
            if (approved && !benefit && code.StartsWith("5"))
                sb.Append(FS).Append("A06811").Append("3002840").Append(signed);
            // A062: tag, record count, then per record account type, amount type (01 ledger, 02 available), 4 chars,
            // sign, 12 digits.
            if (approved && benefit && payload.Contains("A062"))
                sb.Append(FS).Append("A0622").Append(purse + "010840" + signed).Append(purse + "020840" + signed);
            return sb.ToString();
        }

        // Gift (Zv): "40" FS "0900" FS tagged tokens: 11 terminal, 38 transaction id, 39 response code, 75 balance, B0 auth.
        // Activation (100/104) sets the balance to the amount, load (300) and refund (700) add it, a redemption (200/202)
        // subtracts it, a partial one (201) up to the balance, a 600 (partial redemption, sent without an amount) all
        // of the balance that is left. A reversal (704) undoes the original whose body (what
        // follows the header) it carries before F6, a void (800 redemption, 801 activation, 802 load) the latest one of
        // that kind with its card and amount; when there is none the answer is 33 (no previous transaction).
        string Gift(string payload)
        {
            var tokens = payload.Split(FS);
            string header = tokens.Length > 1 ? tokens[1] : "";
            int code = header.Length >= 6 ? int.Parse(header.Substring(3, 3)) : 0;
            string Tag(string id) => tokens.Skip(1).Where(t => t.StartsWith(id)).Select(t => t.Substring(2)).FirstOrDefault() ?? "";
            string card = Tag("70");
            if (card.Length == 0) card = CardNumber(new[] { Tag("35") });
            string amountText = Tag("04");
            long amount = long.TryParse(amountText, out var a) ? a : 0;
            string body = payload.Substring(Math.Max(0, payload.IndexOf(FS, payload.IndexOf(FS) + 1)));
            string response = "00";
            long balance, change = 0;
            lock (giftBalances)
            {
                giftBalances.TryGetValue(card, out balance);
                if (card.EndsWith("0002")) response = "03";
                else if (amountText.EndsWith("51")) response = "01";
                else
                {
                    switch (code)
                    {
                        case 100: case 104: change = amount - balance; break;
                        case 300: case 700: change = amount; break;
                        case 200: case 202:
                            if (amount > balance) response = "01";
                            else change = -amount;
                            break;
                        case 201: change = -Math.Min(amount, balance); break;
                        case 600: change = -balance; break;
                        case 704: case 800: case 801: case 802:
                            int f6 = body.LastIndexOf(FS + "F6");
                            var kinds = code == 800 ? new[] { 200, 201, 202, 600 } : code == 801 ? new[] { 100, 104 } : new[] { 300 };
                            int i = giftLog.FindLastIndex(t => code == 704 ? f6 >= 0 && t.Body == body.Substring(0, f6)
                                                                           : t.Card == card && t.Amount == amountText && kinds.Contains(t.Code));
                            if (i < 0) response = "33";
                            else
                            {
                                change = -giftLog[i].Change;
                                giftLog.RemoveAt(i);
                            }
                            break;
                    }
                }
                balance += change;
                if (response == "00" && code != 704) giftLog.Add((card, code, amountText, body, change));
                if (card.Length > 0) giftBalances[card] = balance;
            }
            int n = System.Threading.Interlocked.Increment(ref transactionCount);
            string terminal = Tag("42");
            var sb = new StringBuilder("40").Append(FS).Append("0900");
            if (terminal.Length > 11) sb.Append(FS).Append("11").Append(terminal.Substring(11));
            sb.Append(FS).Append("38").Append(Digits(payload + n, 12));
            sb.Append(FS).Append("39").Append(response);
            if (response == "00") sb.Append(FS).Append("B0").Append(Digits(card + amountText + n, 6));
            sb.Append(FS).Append("75").Append(balance.ToString("D12"));
            if (card.Length > 4) sb.Append(FS).Append("E7").Append(card.Substring(card.Length - 4));
            return sb.ToString();
        }

        // Settlement session: every record ("G.96" + type) is acknowledged, anything else refused; the trailer
        // ("G.96999" + count (6) + signed net (12)) gets the batch number and the status "ACCEPTED" when its count
        // matches the records received and its net the net of the base records received, else "REJECTED".
        string Settlement(DatawireCall call)
        {
            var state = call.Session.State;
            int count = state.TryGetValue("records", out var c) ? (int)c : 0;
            long net = state.TryGetValue("net", out var t) ? (long)t : 0;
            if (call.Payload.StartsWith("G.96999"))
            {
                int declared = int.TryParse(call.Payload.Substring(7, Math.Min(6, call.Payload.Length - 7)), out var d) ? d : -1;
                long declaredNet = call.Payload.Length >= 25 && long.TryParse(call.Payload.Substring(13, 12), out var n) ? n : long.MinValue;
                int batch;
                lock (batchNumbers)
                {
                    batchNumbers.TryGetValue(call.Merchant, out batch);
                    batchNumbers[call.Merchant] = ++batch;
                }
                return batch.ToString("D6") + FS + (declared == count && declaredNet == net ? "ACCEPTED" : "REJECTED");
            }
            // A settlement record is "G.96" + its three-character type; anything else is refused (NAK).
            if (!Regex.IsMatch(call.Payload, @"^G\.96[0-9A-Z]{3}")) return "\u0015";
            state["records"] = count + 1;
            // A base record (Zr: "001" with an 8-digit amount, "DR1" with a 12-digit one) follows its type with the
            // transaction code: '1' sale adds its amount to the net, '2' refund subtracts it, '3' void adds nothing.
            var m = Regex.Match(call.Payload, @"^G\.96(?:001([123]).(\d{8})|DR1([123]).(\d{12}))");
            if (m.Success)
            {
                char code = (m.Groups[1].Value + m.Groups[3].Value)[0];
                long amount = long.Parse(m.Groups[2].Value + m.Groups[4].Value);
                state["net"] = net + (code == '1' ? amount : code == '2' ? -amount : 0);
            }
            return ACK.ToString();
        }

        /// <summary>The card number in the fields: a keyed number, or the number in a track.</summary>
        public static string CardNumber(IEnumerable<string> fields)
        {
            foreach (var f in fields)
            {
                var m = Regex.Match(f, @"^(?:%?B|;)?(\d{12,19})(?:$|[=^])");
                if (m.Success) return m.Groups[1].Value;
            }
            return "";
        }

        /// <summary><paramref name="width"/> digits computed from <paramref name="text"/>.</summary>
        public static string Digits(string text, int width)
        {
            var sb = new StringBuilder();
            long h = 7;
            for (int i = 0; sb.Length < width; i++)
            {
                foreach (char ch in text) h = (h * 131 + ch + i) % 1000000007L;
                sb.Append((char)('0' + h % 10));
            }
            return sb.ToString();
        }
    }
}
