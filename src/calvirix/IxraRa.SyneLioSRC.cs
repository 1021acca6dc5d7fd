/*
 * Runs a request/response exchange with a host over a configured server and port, framed with ENQ,
 * STX, ETX, ACK and EOT control bytes. Outgoing bytes get even parity, and incoming bytes are
 * checked for parity and have it removed. x drives one exchange under a lock: it waits for ENQ,
 * sends the request and waits for ETX, then cP acknowledges, waits for EOT and hands the reply to
 * bN. Incoming bytes reach S, which logs them and appends them to the shared buffer e; p polls
 * that buffer, and R clears it before each send. Merchant settings are checked by be and reached
 * by name through j. Wnv forwards data, error, connect and disconnect callbacks to an optional WEW
 * owner and adds more transaction checks and options.
 */
using System; // Needed for System.Exception

namespace calvirix
{
    internal class Wnm : tE
    {
        /// <summary>
        /// Formats padded values for O and supplies the character tests behind cE, cl and cW.
        /// </summary>
        public Wbn duA = new Wbn();
        /// <summary>
        /// Internal variable. Do not modify.
        /// </summary>
        public bool dus = false;
        /// <summary>
        /// Internal variable. Do not modify.
        /// </summary>
        public bool dut = false;
        /// <summary>
        /// Transaction number, kept in 0..9999 by E.
        /// </summary>
        private int dur = 0;
        /// <summary>
        /// Holds the one-character industry code written by s(int) and decoded by bg.
        /// </summary>
        public BitPad duo = new BitPad();
        /// <summary>
        /// Device code; be requires exactly one character here.
        /// </summary>
        public BitPad dup = new BitPad();
        /// <summary>
        /// Server host name, set by B(string) and cD, and passed to the connection call in x.
        /// </summary>
        public BitPad v = new BitPad();
        /// <summary>
        /// Working copy of the received reply; cP fills it from e and bN trims, checks and strips
        /// it.
        /// </summary>
        public FieldList duq = new FieldList();
        /// <summary>
        /// Receive buffer: S appends each incoming packet, p scans it for the awaited byte, and R
        /// clears it before sending when asked.
        /// </summary>
        public FieldList e = new FieldList();
        /// <summary>
        /// Exposed as the "IsPurchaseReturnAuthorization" option.
        /// </summary>
        public bool W;
        /// <summary>
        /// "FriendlyEvents" option: when true, S and R log packets with bracketed control-byte
        /// names instead of raw bytes.
        /// </summary>
        public bool y;
        /// <summary>
        /// Key block string for the "HeartlandKeyBlock" option.
        /// </summary>
        private BitPad duw = new BitPad();
        /// <summary>
        /// Internal variable. Do not modify.
        /// </summary>
        protected internal BitPad dux = new BitPad();
        /// <summary>
        /// Six-character field written through O by u; z sets it to "002850".
        /// </summary>
        public BitPad duy = new BitPad();
        /// <summary>
        /// Four-character field written through O by T; z sets it to "B002".
        /// </summary>
        public BitPad X = new BitPad();
        /// <summary>
        /// Internal variable. Do not modify.
        /// </summary>
        public static readonly byte[] G = new byte[]{16/*DLE*/,4/*EOT*/};
        /// <summary>
        /// Internal variable. Do not modify.
        /// </summary>
        public bool duu;
        /// <summary>
        /// Merchant settings object read by the string accessors below, replaced by V(WFi), and
        /// recreated by z.
        /// </summary>
        private WFi K = new WFi();
        /// <summary>
        /// Internal variable. Do not modify.
        /// </summary>
        public int duv;
        /// <summary>
        /// Encryption mode in 0..3, set through cc(int).
        /// </summary>
        private int P;

        public Wnm(object ac, object ad) : base(ac, ad)
        {
        }
        public WFi u()
        {
            return K;
        }
        public void V(WFi ac)
        {
            K = ac;
        }
        public string F()
        {
            return K.n();
        }
        public string h()
        {
            return K.F();
        }
        public string i()
        {
            return K.E();
        }
        public string g()
        {
            return K.u();
        }
        public string w()
        {
            return K.L();
        }
        public string s()
        {
            return K.C();
        }
        public string J()
        {
            return K.h();
        }
        public string Q()
        {
            return K.s();
        }
        public string p()
        {
            return K.i();
        }
        public string V()
        {
            return K.J();
        }
        public string Z()
        {
            return K.Z();
        }
        public string bt()
        {
            return K.WG();
        }
        public string bb()
        {
            return K.WW();
        }
        public string bu()
        {
            return K.Wy();
        }
        public string bF()
        {
            return dup.o();
        }
        public string bh()
        {
            return v.o();
        }
        public int bX()
        {
            // Port from the base class, paired with bh() when x connects.
            return base.mr();
        }
        public int bi()
        {
            return dur;
        }
        public int B(string ac)
        {
            return v.k(ac);
        }
        /// <summary>
        /// Sets the port through vN; cD and z call it right after setting the server.
        /// </summary>
        public void F(int ac)
        {
            vN(ac);
        }
        public int E(int ac)
        {
            // Any value outside 0..9999 is rejected before the field changes, so dur always stays
            // in range.
            if (ac < 0 || ac > 9999)
                throw new ru(502, "Invalid TransactionNumber.");
            dur = ac;
            return 0;
        }
        public int A(string ac)
        {
            // The width of 1 passed to O matches the one-character device code that be insists on.
            return B(dup, ac, 1);
        }
        public int s(int ac)
        {
            // Maps the numeric industry type to the single letter kept in duo, for example 5
            // becomes "H" and 4 becomes "D"; bg performs the reverse mapping.
            switch (ac)
            {
                case 1:
                    return duo.k("R");
                case 2:
                    return duo.k("F");
                case 3:
                    return duo.k("G");
                case 0:
                    return duo.k("0");
                case 5:
                    return duo.k("H");
                case 6:
                    return duo.k("A");
                case 4:
                    return duo.k("D");
                case 7:
                    return duo.k("P");
                default:
                    throw new ru(502, "Invalid IndustryType.");
            }
        }
        public int bg()
        {
            // Decodes the first character of duo back to the number given to s(int). Any character
            // not listed falls through to 0, the same value "0" maps to.
            switch (duo.qt(0))
            {
                case 'R':
                    return 1;
                case 'F':
                    return 2;
                case 'G':
                    return 3;
                case '0':
                    return 0;
                case 'D':
                    return 4;
                case 'H':
                    return 5;
                case 'A':
                    return 6;
                case 'P':
                    return 7;
            }
            return 0;
        }
        /// <summary>
        /// Internal property. Do not modify.
        /// </summary>
        protected internal string bD()
        {
            return duo.o();
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        protected internal virtual int cD(int ac)
        {
            // Only processors 0 and 1 are accepted. Each sets its own server and port pair, so
            // changing the processor overwrites any server or port set earlier.
            if (ac < 0 || ac >= 2)
                throw new ru(503, "Invalid Processor.");
            duv = ac;
            if (duv == 1)
            {
                B("txns.secureexchange.net");
                F(22341);
            }
            else
            {
                B("ssl2.vitalps.net");
                F(5003);
            }
            return 0;
        }
        public int br()
        {
            return duv;
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        protected internal virtual int cc(int ac)
        {
            // The mode must be 0..3, otherwise error 503 is thrown and P keeps its old value.
            if (ac < 0 || ac >= 4)
                throw new ru(503, "Invalid HeartlandEncryptionMode.");
            P = ac;
            return 0;
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        protected internal int bw()
        {
            return P;
        }
        public int M(string ac)
        {
            return duw.k(ac);
        }
        public string bc()
        {
            return duw.o();
        }
        public int Y(string ac)
        {
            return dux.k(ac);
        }
        public string bs()
        {
            return dux.o();
        }
        public int u(string ac)
        {
            // O pads or fits the value to width 6 with mode flag 1 through duA.F.
            return O(duy, ac, 6, 1);
        }
        public string ba()
        {
            return duy.o();
        }
        public int T(string ac)
        {
            return O(X, ac, 4, 1);
        }
        public string by()
        {
            return X.o();
        }
        public void o(string ac)
        {
            // WKK.F splits the developer string into these two pads, and a false return rejects
            // the whole value before either part is applied.
            BitPad ad = new BitPad();
            BitPad ae = new BitPad();

            if (!WKK.F(ac, ad, ae))
            {
                throw new ru(502, "Invalid DeveloperInfo.");
            }

            // The first part goes to the six-wide field and the second to the four-wide one.
            u(ad.o());
            T(ae.o());
        }
        public override void z()
        {
            // Restores defaults after the base reset: processor 0 server and port, SSL start mode
            // 1, an empty receive buffer, fresh merchant settings, transaction number 0, every
            // flag false and the default developer fields.
            base.z();
            Uf(false);
            Bo(false);
            UU(false);
            Bo(false);
            // The Bo(false) call is repeated here exactly as written.
            vy(4032);
            B("ssl2.vitalps.net");
            F(5003);
            J(1);  // SSLStartMode.
            e.h();
            K = new WFi();
            E(0);
            dus = false;
            dut = false;
            y = false;
            W = false;
            duu = false;
            duv = 0;
            cc(0);
            dux.N();
            u("002850");
            T("B002");
        }
        public override void j()
        {
            dus = false;
        }
        public int h(byte[] ac, int ad)
        {
            // Checks an STX...ETX frame followed by one LRC byte. A first byte other than STX
            // returns 519 without throwing.
            byte ae = 0;
            if (ac[0] != 2/*STX*/)
                return 519;
            else
            {
                int af = 0;

                do
                {
                    // XORs every byte after STX up to and including ETX. For STX 'A' ETX x, the
                    // result is 0x41 ^ 0x03 = 0x42, so x must be 0x42. Reaching ad before an ETX
                    // throws.
                    af++;
                    if (af >= ad)
                        throw new ru(519, "No ETX found before end of response data.");
                    ae ^= ac[af];
                }
                while (ac[af] != 3/*ETX*/);

                // The LRC is taken from the last byte of the given length, not from the byte right
                // after ETX.
                if (ae != ac[ad - 1])
                    throw new ru(519, "LRC Check failed");
                return 0;
            }
        }
        public int p(byte ac)
        {
            // With a nonzero byte, this loops until e contains that byte. With 0, it loops while e
            // holds any bytes.
            while (ac != 0 ? e.n(ac) == -1 : e.i() > 0)
            {
                // Each pass first requires UU() to be true and fails at once when the whole buffer
                // is the single parity-marked NAK byte.
                if (!UU())
                    throw new ru(595, "Bad MerchantBankId (BIN) or Host Disconnect.");
                if (e.i() == 1 && e.Qx(0) == 149/*NAK*/)
                    throw new ru(595, "Negative Acknowledge received from host.");
                try
                {
                    // a() waits for more input. An ru thrown here resets connection state and is
                    // rethrown as a 301 timeout, so callers see one timeout code.
                    a();
                }
                catch (ru)
                {
                    i(false, false);
                    Uf(false);
                    Bo(false);
                    throw new ru(301, "Timeout.");
                }
                // dus false after the wait means j() was called, and the exchange stops.
                if (!dus)
                    throw new ru(301, "Interrupted.");
            }
            return 0;
        }
        public int i(FieldList ac)
        {
            return R(ac, true);
        }
        /// <summary>
        /// Logs friendly output before parity is applied, applies parity in place, then logs raw
        /// output after parity. Clearing e before the send keeps an earlier reply out of the next p
        /// scan.
        /// </summary>
        public int R(FieldList ac, bool ad)
        {
            if (y)
                cs(ac);
            cB(ac);
            if (!y)
                i(ac.F(), ac.i());
            if (ad)
                e.h();
            vU(ac.F());
            return 0;
        }
        public int d(FieldList ac, byte ad)
        {
            // Sends a request and then blocks in p until the terminator byte arrives in e.
            i(ac);
            p(ad);
            return 0;
        }
        public int x(FieldList ac)
        {
            // Clears the previous reply before a new exchange.
            duq.h();
            BF(1000);

            // The lock on bga serialises exchanges. Connecting, waiting for ENQ and sending the
            // request up to ETX all run inside it.
            lock (bga)
            {
                try
                {
                    Y(bh(), bX());
                    p(5/*ENQ*/);
                    d(ac, 3/*ETX*/);
                }
                catch
                {
                    // Any failure resets connection state through these calls and rethrows the
                    // original exception unchanged.
                    i(false, false);
                    Uf(false);
                    Bo(false);
                    throw;
                }
                // Runs only after the ETX wait succeeded, still inside the lock.
                cP();
            }
            return 0;
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        protected internal int bN()
        {
            int ac = 0;
            // 130 is STX with the parity bit set (2 has one bit, so k turns it into 0x82). In
            // 8-bit mode the plain STX 2 is searched instead.
            int ad = duq.u((byte)130);
            if (duu)
                ad = duq.u((byte)2);
            // If no start byte is found, the reply is used from index 0.
            if (ad == -1)
                ad = 0;
            duq.Ql(ad);
            // The first check passes a still-parity-marked STX (130). After cF strips parity, the
            // second check sees 2. Anything else is treated as an error text and thrown.
            h(duq);
            if (!duu)
            {
                cF(duq);
            }
            h(duq);
            // cb is a virtual hook that returns 0 here.
            cb();
            return ac;
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        public virtual int cP()
        {
            FieldList ac = new FieldList();
            // Copies the received bytes into duq before the ACK send clears e in R.
            duq.Y(e);
            ac.E(6/*ACK*/);
            try
            {
                // A missing EOT is not fatal: the error goes to f, and the reply already in duq is
                // still processed.
                d(ac, 132/*EOT*/);
            }
            catch (ru ad)
            {
                f(ad.u(), "Timeout: EOT not received after transmitting ACK.");
            }
            // Connection state is reset before parsing, so bN runs without the lock needing the
            // link.
            i(false, false);
            Uf(false);
            Bo(false);
            return bN();
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        public int h(FieldList ac)
        {
            // Returns 0 when the reply starts with STX, plain (2) or parity-marked (130).
            byte ad = (byte)ac.Qx(0);
            if (ad == 2/*STX*/ || ad == 130)
                return 0;
            else
            {
                // Any other reply must look like an error line: three characters accepted by cl
                // followed by " - ". It is then thrown as 527 with its full text, so this branch
                // never returns normally.
                if (ac.i() < 6)
                    throw new ru(519, "Corrupt response from server.");
                if (!cl(ac.Qx(0)))
                    throw new ru(519, "Corrupt response from server.");
                if (!cl(ac.Qx(1)))
                    throw new ru(519, "Corrupt response from server.");
                if (!cl(ac.Qx(2)))
                    throw new ru(519, "Corrupt response from server.");
                if (ac.Qx(3) != ' ')
                    throw new ru(519, "Corrupt response from server.");
                if (ac.Qx(4) != '-')
                    throw new ru(519, "Corrupt response from server.");
                if (ac.Qx(5) != ' ')
                    throw new ru(519, "Corrupt response from server.");
                throw new ru(527, ac.u());
            }
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        public bool cV(byte ac)
        {
            int ad = 0;
            // Counts the set bits among the eight and accepts an even count. For example, 0x03 has
            // two set bits and passes, while 0x15 has three and fails.
            for (int ae = 0; ae <= 7; ae++)
            {
                ad += ac >> ae & 1;
            }

            if (ad % 2 == 1)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        public int k(byte[] ac, int ad)
        {
            int ae = 0;

            // Sets bit 7 on every byte whose bit count is odd, so 7-bit input ends with even
            // parity. For example, NAK 0x15 has three bits and becomes 0x95 (149), and EOT 0x04
            // becomes 0x84 (132). A byte that already has bit 7 set and an odd count is left odd.
            for (int af = 0; af < ad; af++)
            {
                ae = 0;
                for (int ag = 0; ag <= 7; ag++)
                {
                    ae = ae + (ac[af] >> ag & 1);
                }
                if (ae % 2 == 1)
                    ac[af] |= 128;
            }
            return 0;
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        public int J(byte[] ac, int ad)
        {
            int ae = 0;

            // Checks every byte before changing any, so a parity failure throws 524 with the whole
            // buffer in the message and leaves the data untouched.
            while (ae < ad)
            {
                if (!cV(ac[ae]))
                {
                    FieldList ag = new FieldList();
                    ag.V("Parity error in response data: ");
                    ag.Q(ac);
                    throw new ru(524, ag.u());
                }
                ++ae;
            }
            ae = 0;
            // Second pass clears bit 7 wherever it is set, giving back the 7-bit bytes.
            while (ae < ad)
            {
                if ((ac[ae] >> 7 & 1) == 1)
                    ac[ae] ^= 128;
                ++ae;
            }
            return 0;
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        public int cB(FieldList ac)
        {
            byte[] ad = ac.F();

            // Adds parity to the extracted bytes and stores them back into the same FieldList.
            k(ad, ad.Length);
            return ac.k(ad, ad.Length);
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        public int cF(FieldList ac)
        {
            byte[] ad = ac.F();

            // J throws on any parity error before anything is stored back.
            J(ad, ad.Length);
            return ac.k(ad, ad.Length);
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        public virtual int cb()
        {
            return 0;
        }
        public int B(BitPad ac, string ad, int ae)
        {
            return O(ac, ad, ae, 0);
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        public int O(BitPad ac, string ad, int ae, int af)
        {
            // Mode 0 is used by B and mode 1 by u and T; duA.F does the actual formatting.
            return duA.F(ac, ad, ae, af);
        }
        public bool w(int ac, int ad)
        {
            // True only when 0 <= ac < ad.
            if (ac < 0 || ac >= ad)
                return false;
            else
                return true;
        }
        public bool cE(char ac)
        {
            return duA.p(ac);
        }
        public bool cl(char ac)
        {
            return duA.V(ac);
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        public bool cW(string ac)
        {
            return duA.s(ac);
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        public bool cA(byte ac)
        {
            // True for control bytes and for anything at or above 127, including parity-marked
            // bytes; these are the bytes the loggers print by name.
            if (ac < 32 || ac > 126)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        public int be()
        {
            // Every field is first checked for presence, so a missing value is reported before any
            // wrong-length one.
            if (dup.J() == 0)
                throw new ru(593, "DeviceCode is a required property.");
            if (q(w()) == 0)
                throw new ru(593, "CurrencyCode is a required property.");
            if (q(g()) == 0)
                throw new ru(593, "CountryCode is a required property.");
            if (q(s()) == 0)
                throw new ru(593, "MerchantLanguage is a required property.");
            if (q(F()) == 0)
                throw new ru(593, "MerchantBankId is a required property.");
            if (q(Q()) == 0)
                throw new ru(593, "MerchantNumber is a required property.");
            if (q(Z()) == 0)
                throw new ru(593, "MerchantStoreNumber is a required property.");
            if (q(bt()) == 0)
                throw new ru(593, "MerchantTerminalNumber is a required property.");
            if (q(h()) == 0)
                throw new ru(593, "MerchantCategoryCode is a required property.");
            // Exact size rules: device code 1, currency 3, country 3, language 2, bank id 6,
            // merchant number 12, store 4, terminal 4, category 4.
            if (dup.J() != 1)
                throw new ru(593, "Invalid Device Code.");
            if (q(w()) != 3)
                throw new ru(593, "Invalid Currency Code.");
            if (q(g()) != 3)
                throw new ru(593, "Invalid Country Code.");
            if (q(s()) != 2)
                throw new ru(593, "Invalid Merchant Language.");
            if (q(F()) != 6)
                throw new ru(593, "Invalid MerchantBankId.");
            if (q(Q()) != 12)
                throw new ru(593, "Invalid MerchantNumber.");
            if (q(Z()) != 4)
                throw new ru(593, "Invalid MerchantStoreNumber.");
            if (q(bt()) != 4)
                throw new ru(593, "Invalid MerchnatTerminalNumber.");
            if (q(h()) != 4)
                throw new ru(593, "Invalid MerchantCategoryCode.");

            return 0;
        }
        public int s(byte[] ac, int ad)
        {
            int ae = 0;
            FieldList af = new FieldList();

            af.k(ac, ad);
            FieldList ag;
            
            // Parity is stripped only when h accepts the data as an STX reply. For a lone EOT byte
            // (132), h throws because it is shorter than 6, so the byte is kept and logged as
            // [EOT].
            try
            {
                h(af);
            }
            catch (System.Exception )
            {
                ae = 1;
            }
            
            if (ae == 0)
            {
                // Parity failures are ignored here so that logging never interrupts receiving.
                try
                { 
                    cF(af);
                }
                catch (System.Exception )
                {
                }
            }

            ag = new FieldList();
            // Printable bytes are copied as they are; other bytes become bracketed names, or
            // ag.o(bd) output inside brackets when there is no name.
            for (int ax = 0; ax < af.i(); ax++)
            {
                byte bd = (byte)af.Qx(ax);
                if (cA(bd))
                {
                    ag.w('[');
                    switch (bd)
                    {
                        case 2/*STX*/:
                            ag.x("STX");
                            break;
                        case 3/*ETX*/:
                            ag.x("ETX");
                            break;
                        case 5/*ENQ*/:
                            ag.x("ENQ");
                            break;
                        case 23/*ETB*/:
                            ag.x("ETB");
                            break;
                        case 28/*FS*/:
                            ag.x("FS");
                            break;
                        case 29/*GS*/:
                            ag.x("GS");
                            break;
                        case 6/*ACK*/:
                            ag.x("ACK");
                            break;
                        case 149/*NAK*/:
                            ag.x("NAK");
                            break;
                        case 132/*EOT*/:
                            ag.x("EOT");
                            break;
                        case 135/*BEL*/:
                            ag.x("BEL");
                            break;
                        case 18/*DC2*/:
                            ag.x("DC2");
                            break;
                        default:
                            ag.o(bd);
                            break;
                    }
                    ag.w(']');
                }
                else
                    ag.E(bd);
            }
            // Passes the readable text to the data-in hook.
            V(ag.F(), ag.i());
            return 0;
        }
        public int cs(FieldList ac)
        {
            FieldList ad = new FieldList();

            // Renders outgoing bytes before parity is added (R calls this before cB), so this
            // table lists the plain control codes.
            for (int ae = 0; ae < ac.i(); ae++)
            {
                byte af = (byte)ac.Qx(ae);
                if (cA(af))
                {
                    ad.w('[');
                    switch (af)
                    {
                        case 2/*STX*/:
                            ad.x("STX");
                            break;
                        case 3/*ETX*/:
                            ad.x("ETX");
                            break;
                        case 28/*FS*/:
                            ad.x("FS");
                            break;
                        case 29/*GS*/:
                            ad.x("GS");
                            break;
                        case 6/*ACK*/:
                            ad.x("ACK");
                            break;
                        case 23/*ETB*/:
                            ad.x("ETB");
                            break;
                        case 132/*EOT*/:
                            ad.x("EOT");
                            break;
                        default:
                            ad.o(af);
                            break;
                    }
                    ad.w(']');
                }
                else
                    ad.E(af);
            }
            // Passes the readable text to the data-out hook.
            i(ad.F(), ad.i());
            return 0;
        }
        /// <summary>
        /// Internal method. Do not modify.
        /// </summary>
        protected internal override string j(FunctionArguments ac)
        {
            // Each branch returns the current value when ac.e() is true and otherwise assigns from
            // the argument and returns an empty string. Unmatched names fall through to base.j.
            if (ac.E("Expect8BitResponse"))
            {
                if (ac.e())
                    return (duu) ? "True" : "False";
                else
                {
                    duu = ac.g();
                    return "";
                }
            }
            else
                if (ac.E("Server"))
                {
                    if (ac.e())
                        return bh();
                    else
                    {
                        B(ac.F());
                        return "";
                    }
                }
                else
                    if (ac.E("Port"))
                    {
                        if (ac.e())
                            return mr().ToString() ?? "";
                        else
                        {
                            vN(ac.q());
                            return "";
                        }
                    }
                    else
                        if (ac.E("SSLStartMode"))
                        {
                            if (ac.e())
                                return Ch().ToString() ?? "";
                            else
                            {
                                J(ac.q());
                                return "";
                            }
                        }
                        else
                            if (ac.E("FriendlyEvents"))
                            {
                                if (ac.e())
                                    return (y) ? "True" : "False";
                                else
                                {
                                    y = ac.g();
                                    return "";
                                }
                            }
                            else
                                if (ac.E("Retry"))
                                {
                                    if (ac.e())
                                        return (dut) ? "True" : "False";
                                    else
                                    {
                                        dut = ac.g();
                                        return "";
                                    }
                                }
                                else
                                    if (ac.E("IsPurchaseReturnAuthorization"))
                                    {
                                        if (ac.e())
                                            return (W) ? "True" : "False";
                                        else
                                        {
                                            W = ac.g();
                                            return "";
                                        }
                                    }
                                    else
                                        if (ac.E("ResponseFormat"))
                                        {
                                            // "ResponseFormat" and "Processor" share the same
                                            // field, so setting either one also changes server and
                                            // port through cD.
                                            if (ac.e())
                                                return br().ToString() ?? "";
                                            else
                                            {
                                                cD(ac.q());
                                                return "";
                                            }
                                        }
                                        else
                                            if (ac.E("Processor"))
                                            {
                                                if (ac.e())
                                                    return br().ToString() ?? "";
                                                else
                                                {
                                                    cD(ac.q());
                                                    return "";
                                                }
                                            }
                                            else
                                                if (ac.E("HeartlandEncryptionMode"))
                                                {
                                                    if (ac.e())
                                                        return bw().ToString() ?? "";
                                                    else
                                                    {
                                                        cc(ac.q());
                                                        return "";
                                                    }
                                                }
                                                else
                                                    if (ac.E("HeartlandKeyBlock"))
                                                    {
                                                        if (ac.e())
                                                            return bc() ?? "";
                                                        else
                                                        {
                                                            M(ac.x());
                                                            return "";
                                                        }
                                                    }
                                                    else
                                                        if (ac.E("GenKey"))
                                                        {
                                                            if (ac.e())
                                                                return bs();
                                                            else
                                                            {
                                                                Y(ac.F());
                                                                return "";
                                                            }
                                                        }
                                                        else
                                                            if (ac.E("DeveloperInfo") && !ac.e())
                                                            {
                                                                o(ac.F());
                                                                return "";
                                                            }
                                                            else
                                                                return base.j(ac);
        }
        public virtual void cU(byte[] ac)
        {
        }
        public virtual void cf(byte[] ac)
        {
        }
        /// <summary>
        /// The length argument is ignored; the whole array goes to cU.
        /// </summary>
        public virtual void V(byte[] ac, int ad)
        {
            cU(ac);
        }
        public virtual void i(byte[] ac, int ad)
        {
            cf(ac);
        }
        /// <summary>
        /// Errors reported through f are dropped here unless a subclass overrides it.
        /// </summary>
        public override void f(int ac, string ad)
        {
        }
        public override void S(byte[] ac, bool ad)
        {
            // Logs the packet first, then appends it to e, where p's next check will find it.
            if (y)
                s(ac, ac.Length);
            else
                V(ac, ac.Length);

            e.Q(ac);
        }
        public virtual void b(string ac, string ad, string ae, string af)
        {
        }
    }
}
namespace calvirix
{
    /// <summary>
    /// Forwards packet, error, connect and disconnect callbacks to a WEW owner when the constructor
    /// receives one. It adds transaction checks, result calls and options on top of its base.
    /// </summary>
    internal sealed class Wnv : Wnu
    {
        /// <summary>
        /// Set only when the first constructor argument is a WEW; every callback checks it for
        /// null.
        /// </summary>
        private WEW n;
        #region Constructor

        public Wnv(object ac, object ad) : base(ac, ad)
        {
            if (ac is WEW)
            {
                this.n = (WEW)ac;
            }

            try
            {
                // An ru thrown while setting defaults is swallowed, so construction always
                // completes.
                z();
            }
            catch (ru)
            {
            }
        }

        #endregion

        #region GENERATED
        public WnL F()
        {
            return V();
        }
        protected internal override int cD(int ac)
        {
            // Runs the base processor setup first, then sets bm to "N" for processor 1 and "Y" for
            // any other.
            base.cD(ac);
            if (ac == 1)
                bm("N");
            else
                bm("Y");
            return 0;
        }
        public override void z()
        {
            base.z();
            om(true);
            ev(0);
            dtb.i(1);
            // "Y" matches what cD sets for any processor other than 1.
            bm("Y");
        }
        public int C()
        {
            // Each result call sets its code through eq and then runs cN; C, h and L differ only
            // in the code, 5, 6 or 7.
            eq(5);
            return cN();
        }
        public int h()
        {
            eq(6);
            return cN();
        }
        public int L()
        {
            int ac = Y("0");
            eq(7);
            return cN();
        }
        protected internal override int cc()
        {
            // These checks run before base.cc, so these messages win over the base checks. An
            // original purchase date is required when cF() is 6 and rejected for other values.
            if (cF() == 6 && c.x(""))
                throw new ru(593, "The OriginalPurchaseDate property is required for Credit transactions.");

            if (c.J() > 0 && cF() != 6)
                throw new ru(593, "OriginalPurchaseDate is only valid for Credit transactions.");
            // With industry codes from bg, 5 (Hotel) is allowed only with processor 1, and 6 (Auto
            // Rental) is always refused.
            if (bg() == 5 && br() != 1)
                throw new ru(593, "Debit cards are not supported for the Hotel IndustryType.");
            if (bg() == 6)
                throw new ru(593, "Debit cards are not supported for the Auto Rental IndustryType.");
            if (dvg.J() == 0)
                throw new ru(593, "SharingGroup is a required property.");
            return base.cc();
        }
        #endregion
        /// <summary>
        /// AS AN INTERNAL METHOD,
        /// MODIFICATIONS TO THIS METHOD COULD CAUSE FAILURE AND/OR 
        /// MALFUNCTION OF THE SOFTWARE.
        /// </summary>
        public override void cU(byte[] ac)
        {
            if (n != null)
                n.FireDataPacketIn(ac);
        }
        /// <summary>
        /// AS AN INTERNAL METHOD,
        /// MODIFICATIONS TO THIS METHOD COULD CAUSE FAILURE AND/OR 
        /// MALFUNCTION OF THE SOFTWARE.
        /// </summary>
        public override void cf(byte[] ac)
        {
            if (n != null)
                n.FireDataPacketOut(ac);
        }

        public override void f(int ac, string ad)
        {
            if (n != null)
                n.FireError(ac, ad);
        }
        public override void D(int ac, string ad)
        {
            // The base handler runs before the owner is notified; t does the same for disconnects.
            base.D(ac, ad);
            if (n != null)
                n.FireConnected(ac, ad);
        }
        public override void t(int ac, string ad)
        {
            base.t(ac, ad);
            if (n != null)
                n.FireDisconnected(ac, ad);
        }
        protected internal override string j(FunctionArguments ac)
        {
            // Adds EMV and rental options ahead of base.j. ResponseEMVData is read-only, so
            // setting it falls through to the base.
            if (ac.E("EMVData"))
            {
                if (ac.e())
                    return vZ();
                else
                {
                    bU(ac.F());
                    return "";
                }
            }
            else
            {
                if (ac.E("ResponseEMVData"))
                {
                    if (ac.e())
                        return MZ();
                }
                else
                {
                    if (ac.E("RentalDuration"))
                    {
                        // RentalDuration and PrestigiousIndicator are read through a cast of this
                        // instance to Wnt and written through o(int) and E(int).
                        if (ac.e())
                            return ((Wnt)this).o().ToString();
                        else
                        {
                            o(ac.q());
                            return "";
                        }
                    }
                    else
                    {
                        if (ac.E("PrestigiousIndicator"))
                        {
                            if (ac.e())
                                return ((Wnt)this).M().ToString();
                            else
                            {
                                this.E(ac.q());
                                return "";
                            }
                        }
                    }
                }
                return base.j(ac);
            }
        }
    }
}
