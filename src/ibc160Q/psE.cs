/*
 * Runs a framed request/response exchange with a remote host over a socket and holds the merchant,
 * terminal and connection settings it needs. nx takes the lock aal, connects, waits for ENQ, then
 * sends a packet with parity set in bit 7 of each byte and waits for ETX. aN then sends ACK, waits
 * for EOT, disconnects and hands the buffered response to HO, which looks for an error reply and
 * strips the parity bits. Received bytes come in through a, which logs them and appends them to
 * bwy, the buffer that nn polls for a terminator byte. R maps named settings onto fields and
 * setters, and Ly restores every default.
 */
using System;
using System.Linq;

namespace ibc160Q
{
    class psE : nW
    {
        public static readonly byte[] bwu = { 16, 4 };
        /// <summary>
        /// Helper behind padded field storage (e) and the character checks nV, nL and ng.
        /// </summary>
        public pcc bwt = new pcc();
        /// <summary>
        /// One-character industry code, written by q(int) and read back by Oe.
        /// </summary>
        public Lt bwv = new Lt();
        /// <summary>
        /// Device code; W stores it through Y with length 1.
        /// </summary>
        public Lt N = new Lt();
        public Lt bww = new Lt();
        /// <summary>
        /// Response being parsed: aN fills it from bwy, then HO trims and checks it.
        /// </summary>
        public mq bwx = new mq();
        /// <summary>
        /// Receive buffer: a appends each incoming chunk, nn searches it for terminators, and A
        /// clears it before a send when asked to.
        /// </summary>
        public mq bwy = new mq();
        /// <summary>
        /// Kept within 0..9999 by S.
        /// </summary>
        private int transactionNumber;
        /// <summary>
        /// Must stay true while nn waits; Lu and Ly clear it, which ends any wait with an
        /// "Interrupted." error.
        /// </summary>
        public bool p;
        public bool V;
        /// <summary>
        /// Read and written only through the "IsPurchaseReturnAuthorization" setting.
        /// </summary>
        public bool bxa;
        /// <summary>
        /// Set by "FriendlyEvents": when true, traffic is logged as readable text (nC and J) rather
        /// than as raw bytes.
        /// </summary>
        public bool bxb;
        /// <summary>
        /// Set by "Expect8BitResponse": when true, HO looks for a plain STX and skips stripping the
        /// parity bits.
        /// </summary>
        public bool I;
        /// <summary>
        /// Processor index, 0 or 1, set by ag; it also picks the host and port.
        /// </summary>
        public int bxc;
        private int encryptionMode;
        /// <summary>
        /// Value of the "GenKey" setting.
        /// </summary>
        protected internal Lt bxe = new Lt();
        public Lt bxf = new Lt();
        public Lt m = new Lt();
        private Lt heartlandKeyBlock = new Lt();
        private pUH merchant = new pUH();
        public psE(object component, object context) : base(component, context)
        {
        }
        public pUH q() { return merchant; }
        public void n(pUH value) { merchant = value; }
        public string n() { return merchant.J(); }
        public string d() { return merchant.e(); }
        public string J() { return merchant.U(); }
        public string r() { return merchant.K(); }
        public string C() { return merchant.v(); }
        public string e() { return merchant.Y(); }
        public string Y() { return merchant.x(); }
        public string x() { return merchant.Jw(); }
        public string G() { return merchant.JJ(); }
        public string b() { return merchant.JN(); }
        public string F() { return merchant.JT(); }
        public string Z() { return merchant.JO(); }
        public string Oq() { return merchant.JD(); }
        public string On() { return merchant.Ja(); }
        public string Od() { return N.U(); }
        public string OJ() { return bww.U(); }
        public int Or() { return ta(); }
        public int OC() { return transactionNumber; }
        /// <summary>
        /// Stores the host name that nx connects to.
        /// </summary>
        public int d(string server) { return bww.m(server); }
        public void x(int port) { this.VG(port); }
        /// <summary>
        /// Rejects values outside 0..9999 with error 502 and leaves the stored number unchanged.
        /// </summary>
        public int S(int number) { if (!(number >= 0 && number <= 9999)) { throw new bA(502, "Invalid TransactionNumber."); } transactionNumber = number; return 0; }
        public int W(string code) { return this.Y(N, code, 1); }
        /// <summary>
        /// Maps industry types 0..7 to a one-letter code in bwv, so 5 stores "H", and Oe turns 'H'
        /// back into 5. Any other value throws 502.
        /// </summary>
        public int q(int industryType)
        {
            switch (industryType)
            {
                case 1: { return bwv.m("R"); }
                case 2: { return bwv.m("F"); }
                case 3: { return bwv.m("G"); }
                case 0: { return bwv.m("0"); }
                case 5: { return bwv.m("H"); }
                case 6: { return bwv.m("A"); }
                case 4: { return bwv.m("D"); }
                case 7: { return bwv.m("P"); }
                default: { throw new bA(502, "Invalid IndustryType."); }
            }
        }
        /// <summary>
        /// Reverses q(int) using the first character of bwv. An unknown character gives 0, the same
        /// result as '0'.
        /// </summary>
        public int Oe()
        {
            switch (bwv.IK(0))
            {
                case 'R': { return 1; }
                case 'F': { return 2; }
                case 'G': { return 3; }
                case '0': { return 0; }
                case 'D': { return 4; }
                case 'H': { return 5; }
                case 'A': { return 6; }
                case 'P': { return 7; }
                default: { return 0; }
            }
        }
        protected internal string OY() { return this.bwv.U(); }

        /// <summary>
        /// Accepts only 0 or 1 (otherwise error 503). Processor 1 selects one host and port pair;
        /// processor 0 selects the pair that Ly also sets by default.
        /// </summary>
        protected internal virtual int ag(int processor)
        {
            bool ok = (processor >= 0 && processor < 2);
            if (!ok) { throw new bA(503, "Invalid Processor."); }
            bxc = processor;
            ok = (bxc != 1);
            if (!ok)
            {
                this.d("txns.secureexchange.net");
                this.x(22341);
            }
            else
            {
                this.d("ssl2.vitalps.net");
                this.x(5003);
            }
            return 0;
        }
        public int Ox() { return bxc; }
        /// <summary>
        /// Accepts only modes 0..3, otherwise throws 503.
        /// </summary>
        protected internal virtual int aw(int mode)
        {
            if (!(mode >= 0 && mode < 4)) { throw new bA(503, "Invalid HeartlandEncryptionMode."); }
            encryptionMode = mode;
            return 0;
        }
        protected internal int OG() { return encryptionMode; }
        public int C(string value) { return heartlandKeyBlock.m(value); }
        public string Ob() { return heartlandKeyBlock.U(); }
        public int A(string value) { return bxe.m(value); }
        public string OF() { return bxe.U(); }
        /// <summary>
        /// Stores a developer id padded or fitted to 6 characters through bwt (mode 1); Ly sets
        /// "000000".
        /// </summary>
        public int J(string value) { return e(this.bxf, value, 6, 1); }
        public string OZ() { return bxf.U(); }
        /// <summary>
        /// Stores a version fitted to 4 characters, the same way as J; Ly sets "0000".
        /// </summary>
        public int P(string value) { return e(this.m, value, 4, 1); }
        public string Hw() { return m.U(); }
        /// <summary>
        /// Splits the text into id and version with pUn.n and stores both. A parse failure throws
        /// 502 before anything is stored.
        /// </summary>
        public void ny(string developerInfo)
        {
            Lt developerId = new Lt();
            Lt version = new Lt();
            if (!pUn.n(developerInfo, developerId, version))
            { throw new bA(502, "Invalid DeveloperInfo."); }
            this.J(developerId.U());
            this.P(version.U());
        }
        /// <summary>
        /// Restores the defaults: the processor 0 host and port, a new empty merchant, transaction
        /// number 0, all flags cleared, encryption mode 0, an empty GenKey and a zeroed developer
        /// id and version.
        /// </summary>
        public override void Ly()
        {

            base.Ly();
            base.dw(false);
            this.dH(false);
            this.VY(false);
            this.dH(false);
            this.LD(0xfc0);
            this.d("ssl2.vitalps.net");
            this.x(5003);
            this.VS(1);
            this.bwy.W();
            this.merchant = new pUH();
            this.S(0);
            this.p = false;
            this.V = false;
            this.bxb = false;
            this.bxa = false;
            this.I = false;
            this.bxc = 0;
            this.aw(0);
            this.bxe.h();
            this.J("000000");
            this.P("0000");
            return;
        }
        /// <summary>
        /// Clearing p makes any wait in nn stop with "Interrupted."
        /// </summary>
        public override void Lu() { p = false; }
        /// <summary>
        /// Checks a framed block. Byte 0 must be STX (2), or 519 is returned without a throw. Every
        /// byte from index 1 through the first ETX (3) is XORed, and the result must equal the last
        /// byte, data[length - 1]. Example: {2, 0x41, 3, 0x42} gives 0x41 ^ 0x03 = 0x42, which
        /// matches. A missing ETX or a mismatch throws 519.
        /// </summary>
        public int d(byte[] data, int length)
        {
            byte lrc = 0;
            int index;
            bool ok;
            ok = (data[0] == 2);
            if (!ok) { return 519; }
            // The ETX byte itself is XORed into lrc before the loop breaks, so it counts in the
            // check.
            for (index = 0; true; )
            {
                index++;
                ok = (index < length);
                if (!ok) { throw new bA(519, "No ETX found before end of response data."); }
                lrc ^= data[index];
                ok = (data[index] != 3);
                if (!ok) { break; }
            }
            ok = (lrc == data[length - 1]);
            if (!ok) { throw new bA(519, "LRC Check failed"); }
            return 0;
        }
        /// <summary>
        /// Waits until bwy holds the terminator byte. Terminator 0 means the loop runs while bwy is
        /// non-empty instead. Each pass checks the connection, rejects a lone NAK, waits once for
        /// more data with VJ, and requires p to still be true.
        /// </summary>
        public int nn(byte terminator)
        {

            while (terminator == 0 ? this.bwy.d() > 0 : this.bwy.GG(terminator) == -1)
            {
                bool ok;
                ok = this.tr();
                if (!ok) { throw new bA(595, "Bad MerchantBankId (BIN) or Host Disconnect."); }
                // 149 is 0x95, which is NAK (0x15) after even parity adds bit 7; J labels it the
                // same way.
                ok = (this.bwy.d() == 1 && this.bwy.Gv(0) == 149);
                if (ok) { throw new bA(595, "Negative Acknowledge received from host."); }
                // A wait failure closes the connection before it is reported as timeout 301, so
                // the next exchange starts with a new connection.
                try { this.VJ(); }
                catch (bA) {
                    R(false, false);
                    this.dw(false);
                    this.dH(false);
                    throw new bA(301, "Timeout.");
                }
                ok = (this.p);
                if (!ok) { throw new bA(301, "Interrupted."); }
            }
            return 0;
        }
        public int nd(mq packet)
        {
            return A(packet, true);
        }
        /// <summary>
        /// Logs the packet as text before parity when FriendlyEvents is on, applies parity in
        /// place, logs the raw parity bytes when it is off, then sends. bwy is cleared before VK
        /// sends, so bytes left over from earlier cannot match the next terminator search.
        /// </summary>
        public int A(mq packet, bool clearResponse)
        {
            bool flag;
            flag = (!bxb);
            if (!flag) { nC(packet); }
            nS(packet);
            flag = (bxb);
            if (!flag) { this.r(packet.q(), packet.d()); }
            flag = (!clearResponse);
            if (!flag) { this.bwy.W(); }
            this.VK(packet.q());
            return 0;
        }
        /// <summary>
        /// Sends a packet and blocks until the terminator shows up in bwy.
        /// </summary>
        public int t(mq packet, byte terminator)
        {
            this.nd(packet);
            this.nn(terminator);
            return 0;
        }
        /// <summary>
        /// A full exchange, run under the aal lock so only one exchange uses the connection at a
        /// time: connect, wait for ENQ (5), send and wait for ETX (3), then acknowledge through aN.
        /// ENQ and ETX each have two bits set, so parity leaves them unchanged.
        /// </summary>
        public int nx(mq packet)
        {
            this.bwx.W();
            this.dt(1000);
            object lockObject;
            System.Threading.Monitor.Enter(lockObject = aal);
            try
            {
                try
                {
                    base.J(this.OJ(), this.Or());
                    this.nn((byte)5);
                    this.t(packet, (byte)3);
                }
                catch
                {
                    R(false, false);
                    this.dw(false);
                    this.dH(false);
                    throw;
                }
                this.aN();
                return 0;
            }
            finally { System.Threading.Monitor.Exit(lockObject); }
        }
        protected internal int HO()
        {
            int result = 0;
            int start = this.bwx.Gy(130);
            bool flag;
            flag = (!I);
            if (!flag) { start = this.bwx.Gy(2); }
            flag = (start != -1);
            if (!flag) { start = 0; }
            this.bwx.GK(start);
            nT(this.bwx);
            flag = (I);
            if (!flag)
            {
                // Parity is stripped only after the first nT passes, so a corrupt reply is
                // reported without this step.
                this.nW(this.bwx);
            }
            this.nT(this.bwx);
            this.aj();

            return result;
        }
        /// <summary>
        /// Brings the collected response from bwy into bwx, sends ACK (6) and waits for byte 132,
        /// which is 0x84, EOT (4) with its parity bit. A missing EOT is reported through O instead
        /// of thrown, so the response is still parsed after the connection closes.
        /// </summary>
        public virtual int aN()
        {
            mq ack = new mq();
            this.bwx.GQ(this.bwy);
            ack.b(6);
            try { this.t(ack, (byte)132); }
            catch (bA ex) { this.O(ex.I(), "Timeout: EOT not received after transmitting ACK."); }
            base.R(false, false);
            base.dw(false);
            this.dH(false);
            return HO();
        }
        
        /// <summary>
        /// Returns 0 when the first byte is STX, with or without parity (2 or 0x82). Any other
        /// reply is treated as an error text and must be at least 6 bytes: three characters that
        /// pass nL, then " - ". Such a reply throws 527 carrying the whole text, for example "ABC -
        /// message". Anything else throws 519.
        /// </summary>
        public int nT(mq response)
        {
            byte first = (byte)response.Gv(0);
            bool ok;
            ok = (first != 2 && first != 0x82);
            if (!ok) { return 0; }
            ok = (response.d() < 6);
            if (ok) { throw new bA(519, "Corrupt response from server."); }
            ok = (!nL((char)response.Gv(0)));
            if (ok) { throw new bA(519, "Corrupt response from server."); }
            ok = (!nL((char)response.Gv(1)));
            if (ok) { throw new bA(519, "Corrupt response from server."); }
            ok = (!nL((char)response.Gv(2)));
            if (ok) { throw new bA(519, "Corrupt response from server."); }
            ok = (response.Gv(3) != ' ');
            if (ok) { throw new bA(519, "Corrupt response from server."); }
            ok = (response.Gv(4) != '-');
            if (ok) { throw new bA(519, "Corrupt response from server."); }
            ok = (response.Gv(5) != ' ');
            if (ok) { throw new bA(519, "Corrupt response from server."); }
            throw new bA(527, response.F());
        }
        /// <summary>
        /// Returns true when the byte has an even number of set bits, counting bit 7.
        /// </summary>
        public bool nO(byte value)
        {
            int bits = 0, bit;
            for (bit = 0; bit <= 7; bit++) { bits += ((value >> bit) & 1); }
            if ((bits % 2) == 1) { return false; }
            return true;
        }
        /// <summary>
        /// Applies even parity in place: bit 7 is set on bytes with an odd bit count. Example: 0x41
        /// has two bits and stays 0x41, while 0x43 has three and becomes 0xC3.
        /// </summary>
        public int v(byte[] data, int length)
        {
            int bits = 0, i;
            for (i = 0; i < length; i++)
            {
                bits = 0;
                for (int bit = 0; bit <= 7; bit++)
                { bits += ((data[i] >> bit) & 1); }
                if ((bits % 2) == 1) { data[i] |= 0x80; }
            }
            return 0;
        }
        /// <summary>
        /// Checks every byte for even parity before changing anything, so a bad byte throws 524
        /// with the whole buffer and the data is left untouched. Otherwise bit 7 is then cleared on
        /// each byte.
        /// </summary>
        public int q(byte[] data, int length)
        {
            int i;
            for (i = 0; i < length; i++)
            {
                mq message;
                if (!nO(data[i]))
                {
                    message = new mq();
                    message.K("Parity error in response data: ");
                    message.l(data);
                    throw new bA(524, message.F());
                }
            }
            for (i = 0; i < length; i++)
            {
                if (((data[i] >> 7) & 1) == 1) { data[i] ^= 0x80; }
            }
            return 0;
        }
        /// <summary>
        /// Applies parity to a copy of the packet bytes and writes the result back into the packet.
        /// </summary>
        public int nS(mq packet)
        {
            byte[] data = packet.q();
            v(data, data.Length);
            return packet.h(data, data.Length);
        }
        /// <summary>
        /// Checks and strips parity, then writes the result back into the packet; a parity error
        /// throws before the write-back.
        /// </summary>
        public int nW(mq packet)
        {
            byte[] data = packet.q();
            this.q(data, data.Length);
            return packet.h(data, data.Length);
        }
        /// <summary>
        /// Hook called by HO after a response is checked; it does nothing here.
        /// </summary>
        public virtual int aj() { return 0; }
        public int Y(Lt target, string value, int length) { return this.e(target, value, length, 0); }
        /// <summary>
        /// Every padded store goes through bwt.k, with mode 0 from Y and mode 1 for the developer
        /// id and version.
        /// </summary>
        public int e(Lt target, string value, int length, int mode) { return this.bwt.k(target, value, length, mode); }
        public bool K(int value, int limit) { if (!(value >= 0 && value < limit)) { return false; } return true; }
        public bool nV(char c) { return this.bwt.NN(c); }
        public bool nL(char c) { return this.bwt.F(c); }
        public bool ng(string value) { return this.bwt.G(value); }
        /// <summary>
        /// True for bytes outside printable ASCII 32..126. The log formatters use it to bracket
        /// control and parity-marked bytes.
        /// </summary>
        public bool nq(byte value) { if (!(value >= 32 && value <= 126)) { return true; } return false; }
        /// <summary>
        /// Every presence check runs before any length check, so an empty value reports "required"
        /// rather than "Invalid". The Y results must then be exactly: device 1, currency 3, country
        /// 3, language 2, bank id 6, merchant number 12, store 4, terminal 4, category 4.
        /// </summary>
        public int HH()
        {
            bool ok;
            ok = (!(this.N.W() == 0));
            if (!ok) { throw new bA(593, "DeviceCode is a required property."); }
            ok = (!(Y(C()) == 0));
            if (!ok) { throw new bA(593, "CurrencyCode is a required property."); }
            ok = (!(Y(r()) == 0));
            if (!ok) { throw new bA(593, "CountryCode is a required property."); }
            ok = (!(Y(e()) == 0));
            if (!ok) { throw new bA(593, "MerchantLanguage is a required property."); }
            ok = (!(Y(n()) == 0));
            if (!ok) { throw new bA(593, "MerchantBankId is a required property."); }
            ok = (!(Y(x()) == 0));
            if (!ok) { throw new bA(593, "MerchantNumber is a required property."); }
            ok = (!(Y(F()) == 0));
            if (!ok) { throw new bA(593, "MerchantStoreNumber is a required property."); }
            ok = (!(Y(Z()) == 0));
            if (!ok) { throw new bA(593, "MerchantTerminalNumber is a required property."); }
            ok = (!(Y(d()) == 0));
            if (!ok) { throw new bA(593, "MerchantCategoryCode is a required property."); }
            ok = (this.N.W() == 1);
            if (!ok) { throw new bA(593, "Invalid Device Code."); }
            ok = (Y(C()) == 3);
            if (!ok) { throw new bA(593, "Invalid Currency Code."); }
            ok = (Y(r()) == 3);
            if (!ok) { throw new bA(593, "Invalid Country Code."); }
            ok = (Y(e()) == 2);
            if (!ok) { throw new bA(593, "Invalid Merchant Language."); }
            ok = (Y(n()) == 6);
            if (!ok) { throw new bA(593, "Invalid MerchantBankId."); }
            ok = (Y(x()) == 12);
            if (!ok) { throw new bA(593, "Invalid MerchantNumber."); }
            ok = (Y(F()) == 4);
            if (!ok) { throw new bA(593, "Invalid MerchantStoreNumber."); }
            ok = (Y(Z()) == 4);
            if (!ok) { throw new bA(593, "Invalid MerchnatTerminalNumber."); }
            ok = (Y(d()) == 4);
            if (!ok) { throw new bA(593, "Invalid MerchantCategoryCode."); }
            return 0;
        }
        /// <summary>
        /// Builds readable text from received bytes for the FriendlyEvents log. Parity is stripped
        /// only when nT finds no error reply, and errors from nT or nW are caught so logging never
        /// throws. Non-printable bytes become bracketed names such as [STX], or are written with
        /// text.v, and the result goes to P.
        /// </summary>
        public int J(byte[] data, int length)
        {
            int failed = 0;
            mq response = new mq();
            response.h(data, length);
            System.Exception error;
            try { this.nT(response); }
            catch (System.Exception ex) { error = ex; failed = 1; }
            if (failed == 0)
            {
                try { this.nW(response); }
                catch (System.Exception ex) { error = ex; }
            }
            mq text = new mq();
            for (int i = 0; i < response.d(); i++)
            {
                byte value = (byte)response.Gv(i);
                if (this.nq(value))
                {
                    text.i('[');
                    switch (value)
                    {
                        case 2: { text.G("STX"); break; }
                        case 3: { text.G("ETX"); break; }
                        case 5: { text.G("ENQ"); break; }
                        case 0x17: { text.G("ETB"); break; }
                        case 0x1c: { text.G("FS"); break; }
                        case 0x1d: { text.G("GS"); break; }
                        case 6: { text.G("ACK"); break; }
                        case 0x84: { text.G("EOT"); break; }
                        case 0x12: { text.G("DC2"); break; }
                        case 0x95: { text.G("NAK"); break; }
                        case 0x87: { text.G("BEL"); break; }
                        default: { text.v(value); break; }
                    }
                    text.i(']');
                }
                else { text.b(value); }
            }
            this.P(text.q(), text.d());
            return 0;
        }
        /// <summary>
        /// Formats an outgoing packet before parity is applied: control bytes become bracketed
        /// names, and the text goes to r.
        /// </summary>
        public int nC(mq packet)
        {
            mq text = new mq();
            for (int i = 0; i < packet.d(); i++)
            {
                byte value = (byte)packet.Gv(i);
                if (this.nq(value))
                {
                    text.i('[');
                    switch (value)
                    {
                        case 2: { text.G("STX"); break; }
                        case 3: { text.G("ETX"); break; }
                        case 6: { text.G("ACK"); break; }
                        case 0x17: { text.G("ETB"); break; }
                        case 0x1c: { text.G("FS"); break; }
                        case 0x1d: { text.G("GS"); break; }
                        case 0x84: { text.G("EOT"); break; }
                        default: { text.v(value); break; }
                    }
                    text.i(']');
                }
                else { text.b(value); }
            }
            r(text.q(), text.d());
            return 0;
        }
        /// <summary>
        /// Reads or writes a named setting. setting.A() true means a write, which returns "". A
        /// read returns the value as text. "ResponseFormat" and "Processor" both go to ag and Ox.
        /// "DeveloperInfo" is write-only here, so a read of it and any unknown name go to the base
        /// class.
        /// </summary>
        protected internal override string R(bY setting)
        {
            bool flag;
            flag = (!setting.o("Expect8BitResponse"));
            if (!flag)
            {
                if (!setting.A()) { return (this.I ? "True" : "False"); }
                else { this.I = setting.I(); return ""; }
            }
            else
            {
                flag = (!setting.o("Server"));
                if (!flag)
                {
                    if (!setting.A())
                    {
                        return this.OJ();
                    }
                    else
                    {
                        this.d(setting.x());
                        return "";
                    }
                }
                else
                {
                    flag = (!setting.o("Port"));
                    if (!flag)
                    {
                        if (!setting.A()) { return ("" + this.Or()); }
                        else
                        {
                            this.VG(setting.R());
                            return "";
                        }
                    }
                    else
                    {
                        flag = (!setting.o("SSLStartMode"));
                        if (!flag)
                        {
                            if (!setting.A()) { return ("" + this.tH()); }
                            else
                            {
                                this.VS(setting.R());
                                return "";
                            }
                        }
                        else
                        {
                            flag = (!setting.o("FriendlyEvents"));
                            if (!flag)
                            {
                                if (!setting.A()) { return (this.bxb ? "True" : "False"); }
                                else { this.bxb = setting.I(); return ""; }
                            }
                            else
                            {
                                flag = (!setting.o("Retry"));
                                if (!flag)
                                {
                                    if (!setting.A()) { return (this.V ? "True" : "False"); }
                                    else { this.V = setting.I(); return ""; }
                                }
                                else
                                {
                                    flag = (!setting.o("IsPurchaseReturnAuthorization"));
                                    if (!flag)
                                    {
                                        if (!setting.A()) { return (this.bxa ? "True" : "False"); }
                                        else { this.bxa = setting.I(); return ""; }
                                    }
                                    else
                                    {
                                        flag = (!setting.o("ResponseFormat"));
                                        if (!flag)
                                        {
                                            if (!setting.A())
                                            {
                                                return "" + Ox();
                                            }
                                            else
                                            {
                                                this.ag(setting.R());
                                                return "";
                                            }
                                        }
                                        else
                                        {
                                            flag = (!setting.o("Processor"));
                                            if (!flag)
                                            {
                                                if (!setting.A())
                                                {
                                                    return "" + Ox();
                                                }
                                                else
                                                {
                                                    this.ag(setting.R());
                                                    return "";
                                                }
                                            }
                                            else
                                            {
                                                flag = (!setting.o("HeartlandEncryptionMode"));
                                                if (!flag)
                                                {
                                                    if (!setting.A())
                                                    {
                                                        return "" + OG();
                                                    }
                                                    else
                                                    {
                                                        aw(setting.R());
                                                        return "";
                                                    }
                                                }
                                                else
                                                {
                                                    flag = (!setting.o("HeartlandKeyBlock"));
                                                    if (!flag)
                                                    {
                                                        if (!setting.A())
                                                        {
                                                            return "" + Ob();
                                                        }
                                                        else
                                                        {
                                                            this.C(setting.f());
                                                            return "";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        flag = (!setting.o("GenKey"));
                                                        if (!flag)
                                                        {
                                                            if (!setting.A())
                                                            {
                                                                return OF();
                                                            }
                                                            else
                                                            {
                                                                this.A(setting.x());
                                                                return "";
                                                            }
                                                        }
                                                        else
                                                        {
                                                            flag = (!setting.o("DeveloperInfo") || !setting.A());
                                                            if (!flag)
                                                            {
                                                                this.ny(setting.x());
                                                                return "";
                                                            }
                                                            else { return (base.R(setting)); }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        public virtual void ay(byte[] data) { }
        public virtual void aB(byte[] data) { }
        /// <summary>
        /// Logging hooks: P and r forward only the array to ay and aB, which do nothing here, so
        /// length is not passed on.
        /// </summary>
        public virtual void P(byte[] data, int length) { this.ay(data); }
        public virtual void r(byte[] data, int length) { this.aB(data); }
        public override void O(int code, string description) { }
        /// <summary>
        /// Receive callback: logs the chunk as text or raw depending on bxb, then appends it to
        /// bwy, where nn finds terminators.
        /// </summary>
        public override void a(byte[] data, bool flag)
        {
            if (this.bxb) { this.J(data, data.Length); }
            else { this.P(data, data.Length); }
            this.bwy.l(data);
        }
        public virtual void y(string code, string text, string detail, string extra) { }
    }
}
