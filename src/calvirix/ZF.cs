/*
 * Holds the request and response state of one card transaction and converts between that state and
 * request and response messages. Setters such as i, Ha, HS and the named configs in j() check
 * their input and store it in BitPad fields, z() restores every default, and Sf() checks
 * cross-field rules before base.Sf runs. Dr() writes the request into a FieldList as fixed fields
 * separated by byte 28, followed by optional tagged groups chosen from cvr, cvs,
 * hcTransactionType, base.SS() and the card type from vv(). Dm() splits a response on bytes 28 and
 * 27 into the response pads, which E(), SD() and the getters read until vE() clears them again
 * from z() or SK(). SD() combines those response values with request values into a detail
 * aggregate and only warns when the response's capture flag is false.
 */
using System;

namespace calvirix
{
    internal class ZF : ZK
    {
        private const byte FieldSeparator = 28;

        /// <summary>
        /// Card data for the request, replaced through k(Wby). Its n(), u() and s() tests choose
        /// how Dr, HL, Sf and vv() read the account, and z() calls bt(true) on whichever object is
        /// current.
        /// </summary>
        protected internal Wby cva = new Wby();
        /// <summary>
        /// Selects the letter in the A020/I020 group: 1 gives D, 2 gives B, 3 gives S, and any
        /// other value gives a space. z() sets it to 0.
        /// </summary>
        protected internal int additionalIndicator;
        protected internal bool cvf;
        /// <summary>
        /// Written as one digit in the A020/I020 group only for card type 3; z() starts it at 1.
        /// </summary>
        protected internal int cvg;
        /// <summary>
        /// Written as two digits in the A020/I020 group and passed to the detail aggregate; z()
        /// starts it at 1.
        /// </summary>
        protected internal int cvj;
        /// <summary>
        /// When false, Dr runs N() on U and may rebuild U from cva.p(). When true, a value already
        /// placed in U is kept and sent.
        /// </summary>
        protected internal bool cvk;
        /// <summary>
        /// Set through the IsOnlineRefund config. It makes Dr write R as the header letter and 6 as
        /// the second header digit, and adds OR=1 to A0SD when cvr is 1.
        /// </summary>
        private bool isOnlineRefund;
        /// <summary>
        /// z() sets this to true. When it is set, Dr appends A0DS000 for card types 4, 5, 6 and 9.
        /// </summary>
        private bool sendA0DS;
        private bool flag;
        /// <summary>
        /// IsCOF config value. Sf requires it to agree with y, and together with y it selects the
        /// MIT transaction id and the subsequent-COF entry mode in Dr.
        /// </summary>
        protected internal bool x;
        protected internal bool g;
        /// <summary>
        /// COF transaction type, kept in the range 0 to 4 by Hm. Sf requires 0 whenever x is false
        /// and a value above 0 whenever x is true.
        /// </summary>
        protected internal int y;
        /// <summary>
        /// Request kind read throughout Dr, HL, Sf and Dm; the validation messages call value 4
        /// AVSAndCVVOnly. Value 5 sends the amount 000, skips most optional groups and ends the
        /// A0SD area with only a separator. z() sets it to 1.
        /// </summary>
        protected internal int cvr;
        /// <summary>
        /// Switches Dr from the A014 group to I014/M014 and from A020 to I020. It also suppresses
        /// A048T, A049, A060, the DCC A068 group, the TPP id lists and A0VI000.
        /// </summary>
        protected internal bool cvs;
        /// <summary>
        /// z() leaves this at -1, meaning no healthcare type, and Q accepts 0 to 3. k() returns it,
        /// so values 1 and 2 make Dr and HL treat the request as a reversal. Values of 0 or more
        /// turn off A048T and the DCC A068 group.
        /// </summary>
        private int hcTransactionType;
        /// <summary>
        /// Filled by Dm from the A048 response character and returned by RB(); vE resets it to 0.
        /// </summary>
        private int commercialCardIndicator;
        /// <summary>
        /// Set by Ha in the range 0 to 3 and returned by B(). Values 2 and 3, combined with the
        /// SubmissionType in cvq, steer the A049, A060, ECI and terminal-code choices in Dr.
        /// </summary>
        private int transactionType;
        /// <summary>
        /// AVS values. When either one is non-empty, Dr enables HL's extended flag bytes, appends
        /// both values at the end, and may pick terminal code 71.
        /// </summary>
        private readonly BitPad avsAddress = new BitPad();
        private readonly BitPad avsZip = new BitPad();
        /// <summary>
        /// Requested amount; see i() for the accepted forms and Sf for when one is required.
        /// </summary>
        protected internal BitPad c = new BitPad();
        public BitPad dzf = new BitPad();
        /// <summary>
        /// Three-slot list filled by HB, joined by Rk, and passed with tppIds to F() in Dr.
        /// </summary>
        private readonly StringList additionalIds = new StringList();
        /// <summary>
        /// Copied with one position into every 014 group. z() sets it to a single space, and Dr
        /// restores the space when it is empty.
        /// </summary>
        public BitPad G = new BitPad();
        /// <summary>
        /// Three-slot list filled by Hi. Dr requires slot 0 for requests that are neither cvs nor
        /// reversals. z() loads VR4001 into it and SX loads V4D001.
        /// </summary>
        private readonly StringList tppIds = new StringList();
        /// <summary>
        /// Entry-mode value. Dr recomputes it through Ht on every request before writing it.
        /// </summary>
        protected internal BitPad e = new BitPad();
        /// <summary>
        /// Terminal code. Dr recomputes it through HO on every request, and RS() and SD() read the
        /// last value chosen.
        /// </summary>
        protected internal BitPad N = new BitPad();
        protected internal BitPad a = new BitPad();
        /// <summary>
        /// Value sent over 26 positions in the A020/I020 group; see cvk for when it is kept or
        /// rebuilt.
        /// </summary>
        protected internal BitPad U = new BitPad();
        protected internal BitPad X = new BitPad();
        protected internal BitPad dzD = new BitPad();
        protected internal BitPad cve = new BitPad();
        protected internal BitPad cvh = new BitPad();
        protected internal BitPad cvi = new BitPad();
        protected internal BitPad I = new BitPad();
        protected internal BitPad H = new BitPad();
        private BitPad authCharacteristicsIndicator = new BitPad();
        private BitPad ecommerceIndicator = new BitPad();
        private BitPad cashOverAmount = new BitPad();
        /// <summary>
        /// Currency code. Sf allows it to be empty or three characters that pass cwf.s, and Dr uses
        /// 840 in its place when it is empty.
        /// </summary>
        protected internal BitPad O = new BitPad();
        private BitPad dccIndicator = new BitPad();
        private BitPad dccConversionRate = new BitPad();
        private BitPad dccTimeZone = new BitPad();
        private BitPad dccUsAmount = new BitPad();
        /// <summary>
        /// Whole A0DS group as received, stored before Dm trims it into subfields.
        /// </summary>
        private BitPad responseA0DS = new BitPad();
        /// <summary>
        /// PIN capability, sent as its own field near the end of the request; z() sets it to 2.
        /// </summary>
        protected internal BitPad cvp = new BitPad();
        /// <summary>
        /// Terminal lane number. Both the config setter and Dr reject a value that is not eight
        /// characters.
        /// </summary>
        protected internal BitPad vj = new BitPad();
        /// <summary>
        /// SubmissionType, set through HQ and compared against F and S with B() in Dr.
        /// </summary>
        protected internal BitPad cvq = new BitPad();
        /// <summary>
        /// MIT transaction id. It is sent in A014 for MIT COF types, and Sf requires it whenever a
        /// message reason code is set.
        /// </summary>
        protected internal BitPad vc = new BitPad();
        /// <summary>
        /// Filled only by vR() from the COF type and card type, and sent as VC in A0SD.
        /// </summary>
        protected internal BitPad vf = new BitPad();
        /// <summary>
        /// Message reason code, sent as MR in A0SD only together with an MIT id for card types 1
        /// and 7.
        /// </summary>
        protected internal BitPad vG = new BitPad();
        /// <summary>
        /// Shared scratch pad for Rv and Rk; each of them calls N() on it before refilling it.
        /// </summary>
        private BitPad listBuffer = new BitPad();
        /// <summary>
        /// Together with va, supplies the id values of the I014 and M014 groups when cvs is set.
        /// </summary>
        protected internal BitPad vN = new BitPad();
        protected internal BitPad va = new BitPad();
        /// <summary>
        /// Healthcare amounts. vU (TotalMedicalAmount in the error text) is mandatory, and vX, vD,
        /// vW and vB are sent as codes 4U, 4V, 4W and 4X when non-empty.
        /// </summary>
        protected internal BitPad vU = new BitPad();
        protected internal BitPad vX = new BitPad();
        protected internal BitPad vD = new BitPad();
        protected internal BitPad vW = new BitPad();
        protected internal BitPad vB = new BitPad();
        /// <summary>
        /// Second leading response token (skipped for cvr 4), returned by Rq() and used by E() and
        /// SD().
        /// </summary>
        protected internal BitPad vY = new BitPad();
        private BitPad responseDate = new BitPad();
        private BitPad responseHeaderValue = new BitPad();
        protected internal BitPad vK = new BitPad();
        private BitPad responseTransactionId = new BitPad();
        private BitPad responseValidationCode = new BitPad();
        protected internal BitPad vO = new BitPad();
        private BitPad responseCvvResult = new BitPad();
        /// <summary>
        /// Amount returned in an A053 or R053 group, read from offset 6. SD prefers it over the
        /// requested amount.
        /// </summary>
        protected internal BitPad vQ = new BitPad();
        private BitPad responseReference = new BitPad();
        private BitPad responseBalanceAmount = new BitPad();
        private BitPad responseA0VICode = new BitPad();
        private BitPad responsePosData = new BitPad();
        private BitPad responseBalanceCurrency = new BitPad();
        private BitPad responseCashOverAmount = new BitPad();
        /// <summary>
        /// Output pad for SD; N() runs on it before each aggregate is written into it.
        /// </summary>
        private BitPad detailBuffer = new BitPad();
        /// <summary>
        /// Reversal values. cf, cG, ce and cN fill the R014 group, and ca is the approval code that
        /// Dr trims and checks.
        /// </summary>
        protected internal BitPad cf = new BitPad();
        protected internal BitPad cG = new BitPad();
        protected internal BitPad ce = new BitPad();
        protected internal BitPad cN = new BitPad();
        protected internal BitPad ca = new BitPad();

        public ZF(object owner, object channel) : base(owner, channel)
        {
        }

        /// <summary>
        /// Copies the response values parsed by Dm, plus base.E() and the A0VI code, into a new
        /// WWn. vE() clears these sources, so call it after Dm and before SK or z.
        /// </summary>
        public WWn E()
        {
            WWn details = new WWn();
            details.n(this.Rm());
            details.F(this.Rq());
            details.E(this.Rl());
            details.u(this.Ro());
            details.L(this.RB());
            details.C(this.RY());
            details.h(this.M());
            details.s(base.E());
            details.i(this.RA());
            details.J(this.RH());
            details.Z(this.Rt());
            details.WG(this.RJ());
            details.WW(this.Ru());
            details.Wy(this.RZ());
            details.Wn(this.responseA0VICode.o());
            return details;
        }
        public Wby R()
        {
            return this.cva;
        }
        /// <summary>
        /// Replaces the card object used by every later HL, Dr, Sf and vv() call.
        /// </summary>
        public void k(Wby card)
        {
            this.cva = card;
        }
        public int k()
        {
            return this.hcTransactionType;
        }
        /// <summary>
        /// Accepts only 0 to 3 and throws 593 for anything else, returning 0 on success. The -1
        /// that z() stores here could not be set through Q.
        /// </summary>
        public int Q(int value)
        {
            {
                if (value < 0 || value >= 4)
                    throw new ru(593, "Invalid HC trans type");
            }
            this.hcTransactionType = value;
            return 0;
        }
        public string w()
        {
            return this.dzf.o();
        }
        public string n()
        {
            return this.authCharacteristicsIndicator.o();
        }
        public string p()
        {
            return this.ecommerceIndicator.o();
        }
        public bool C()
        {
            return this.isOnlineRefund;
        }
        public int B()
        {
            return this.transactionType;
        }
        public string o()
        {
            return this.avsAddress.o();
        }
        public string A()
        {
            return this.avsZip.o();
        }
        public string Y()
        {
            return this.c.o();
        }
        public string J()
        {
            return this.cashOverAmount.o();
        }
        public string d()
        {
            return this.O.o();
        }
        public string u()
        {
            return this.dccIndicator.o();
        }
        public string Z()
        {
            return this.dccConversionRate.o();
        }
        public string RE()
        {
            return this.dccTimeZone.o();
        }
        public string RR()
        {
            return this.dccUsAmount.o();
        }
        /// <summary>
        /// Rebuilds listBuffer from tppIds in order. A comma goes before an entry only when
        /// listBuffer.J() is already positive and q() of the entry is positive, so entries for
        /// which q() is 0 add no separator. Rk uses the same listBuffer.
        /// </summary>
        public string Rv()
        {
            this.listBuffer.N();
            for (int index = 0; index < this.tppIds.j(); index++) {
                if (this.listBuffer.J() > 0 && this.q(this.tppIds.o(index)) > 0)
                    this.listBuffer.p(",");
                this.listBuffer.p(this.tppIds.o(index));
            }
            return this.listBuffer.o();
        }
        /// <summary>
        /// Joins additionalIds with the same comma rule as Rv, in the same shared listBuffer.
        /// </summary>
        public string Rk()
        {
            this.listBuffer.N();
            for (int index = 0; index < this.additionalIds.j(); index++) {
                if (this.listBuffer.J() > 0 && this.q(this.additionalIds.o(index)) > 0)
                    this.listBuffer.p(",");
                this.listBuffer.p(this.additionalIds.o(index));
            }
            return this.listBuffer.o();
        }
        public string Rw()
        {
            return this.e.o();
        }
        public string RS()
        {
            return this.N.o();
        }
        public bool RX()
        {
            return this.flag;
        }
        public string Rn()
        {
            return this.cvq.o();
        }
        public string Rp()
        {
            return this.vc.o();
        }
        public int Rf()
        {
            return this.y;
        }
        public string RC()
        {
            return this.vf.o();
        }
        public string RI()
        {
            return this.vG.o();
        }
        /// <summary>
        /// Whatever the value, calls Hi("V4D001") before base.SX; both branches make the same call,
        /// so tppIds is replaced each time.
        /// </summary>
        public override int SX(int value)
        {
            if (value == 1)
                this.Hi("V4D001");
            else
                this.Hi("V4D001");
            return base.SX(value);
        }
        public override int SU(int value)
        {
            return base.SU(value);
        }
        public int C(string value)
        {
            return this.dzf.k(value);
        }
        public int p(string value)
        {
            return this.avsAddress.k(value);
        }
        /// <summary>
        /// Stores the amount in c only when q(value) is 0 or F(value) holds; otherwise throws 593
        /// with the positive-integer message. HL and Sf test c.C() against 0 to decide whether an
        /// amount is present.
        /// </summary>
        public int i(string value)
        {
            if (q(value) == 0 || this.F(value)) {
                return this.c.k(value);
            } else {
                throw new ru(593, "TransactionAmount must be formatted as a positive integer with an implied decimal point.");
            }
        }
        /// <summary>
        /// Stores the ACI through cwf.m with limit 1. Ha and z() set it to Y, and Dr places n() in
        /// the 014 groups.
        /// </summary>
        public int B(string value)
        {
            return cwf.m(this.authCharacteristicsIndicator, value, 1);
        }
        /// <summary>
        /// Stores the ECI through cwf.m with limit 2. Ha derives it from the transaction type, and
        /// Dr may overwrite it before writing A060.
        /// </summary>
        public int L(string value)
        {
            return cwf.m(this.ecommerceIndicator, value, 2);
        }
        public int d(bool value)
        {
            this.flag = value;
            return 0;
        }
        /// <summary>
        /// Cash-over amount. Dr uses it only for card type 4, for header digit 3 and for an entry
        /// in the DCC A068 group.
        /// </summary>
        public int V(string value)
        {
            return cwf.F(this.cashOverAmount, value, 12, 2);
        }
        public int E(string value)
        {
            return cwf.F(this.O, value, 3, 2);
        }
        /// <summary>
        /// An empty value (q() of 0) runs N() on dccIndicator. Otherwise ((rP)this).n(value) must
        /// lie between 1 and 4 inclusive or 593 is thrown, and a valid value is stored through
        /// cwf.F with arguments 1 and 2.
        /// </summary>
        public int HS(string value)
        {
            if (q(value) == 0) {
                return this.dccIndicator.N();
            } else {
                if (((rP)this).n(value) <= 0 || ((rP)this).n(value) > 4)
                    throw new ru(593, "Invalid DCCIndicator value specified.");
                return cwf.F(this.dccIndicator, value, 1, 2);
            }
        }
        public int HH(string value)
        {
            return cwf.F(this.dccConversionRate, value, 13, 2);
        }
        /// <summary>
        /// The value is copied into a throwaway pad only to run the A("-") and A("+") tests. If
        /// both fail, 593 is thrown with the leading-sign message; otherwise the value is stored
        /// through cwf.F with arguments 3 and 0.
        /// </summary>
        public int Hk(string value)
        {
            BitPad zone = new BitPad();
            zone.k(value);
            if (!(zone.A("-") || zone.A("+")))
                throw new ru(593, "Invalid DCCTimeZone value specified.  Value must start with '-' or '+'.");
            return cwf.F(this.dccTimeZone, value, 3, 0);
        }
        public int Hj(string value)
        {
            return cwf.F(this.dccUsAmount, value, 12, 2);
        }
        /// <summary>
        /// Accepts 0 to 3 or throws 503, then sets the ACI to Y and derives the ECI: 0 gives 7, 1
        /// gives 1, 2 gives 2 and 3 gives 3.
        /// </summary>
        public int Ha(int value)
        {
            if (value < 0 || value >= 4) {
                throw new ru(503, "Invalid TransactionType.");
            }
            this.transactionType = value;
            this.B("Y");
            switch (this.transactionType) {
                case 0:
                    this.L("7");
                    break;
                case 1:
                    this.L("1");
                    break;
                case 2:
                    this.L("2");
                    break;
                case 3:
                    this.L("3");
                    break;
            }
            // A base SS() of 4 overrides that choice, so Ha(2) under SS() 4 leaves ECI 7 rather
            // than 2.
            if (base.SS() == 4)
                this.L("7");
            return 0;
        }
        /// <summary>
        /// Empty input runs N() on cvq. Otherwise the value is kept only if B(value, "F") or
        /// B(value, "S") returns 0; any other value throws 593.
        /// </summary>
        public int HQ(string value)
        {
            if (q(value) == 0) {
                return this.cvq.N();
            } else {
                if (this.B(value, "F") != 0 && this.B(value, "S") != 0)
                    throw new ru(593, "SubmissionType must be set to either 'F' or 'S'");
                return this.cvq.k(value);
            }
        }
        /// <summary>
        /// Stores the MIT transaction id through cwf.m with limit 15.
        /// </summary>
        public int HC(string value)
        {
            return cwf.m(this.vc, value, 15);
        }
        /// <summary>
        /// Accepts a COF type of 0 to 4, otherwise throws 593; vR, Sf and Dr read the stored y.
        /// </summary>
        public int Hm(int value)
        {
            if (value < 0 || value >= 5)
                throw new ru(593, "Invalid Credential on File (COF) Transaction Type specified.");
            this.y = value;
            return 0;
        }
        /// <summary>
        /// Stores the message reason code through cwf.m with limit 4; Sf adds the MIT id and
        /// card-type conditions.
        /// </summary>
        public int Hp(string value)
        {
            return cwf.m(this.vG, value, 4);
        }
        /// <summary>
        /// The value is first passed through Wbn.Z with the characters space and hyphen, and the
        /// result goes into avsZip through cwf.F with arguments 9 and 1.
        /// </summary>
        public int Hr(string value)
        {
            BitPad digits = new BitPad();
            Wbn.Z(digits, value, " -");
            return cwf.F(this.avsZip, digits.o(), 9, 1);
        }
        /// <summary>
        /// Resets tppIds with e() and F(3), then splits the value on commas. The first token always
        /// goes to slot 0, and slots 1 and 2 are filled only while tokenizer.u() reports another
        /// token. Tokens after the third are never read.
        /// </summary>
        public int Hi(string value)
        {
            JL tokenizer = new JL();
            this.tppIds.e();
            this.tppIds.F(3);
            tokenizer.T(value, ",");
            this.tppIds.C(0, tokenizer.F());
            if (tokenizer.u()) {
                this.tppIds.C(1, tokenizer.F());
            }
            if (tokenizer.u()) {
                this.tppIds.C(2, tokenizer.F());
            }
            return 0;
        }
        /// <summary>
        /// Same three-slot comma split as Hi, applied to additionalIds.
        /// </summary>
        public int HB(string value)
        {
            JL tokenizer = new JL();
            this.additionalIds.e();
            this.additionalIds.F(3);
            tokenizer.T(value, ",");
            this.additionalIds.C(0, tokenizer.F());
            if (tokenizer.u()) {
                this.additionalIds.C(1, tokenizer.F());
            }
            if (tokenizer.u()) {
                this.additionalIds.C(2, tokenizer.F());
            }
            return 0;
        }
        /// <summary>
        /// Any value set here is replaced the next time Dr runs, because Dr computes the entry mode
        /// itself.
        /// </summary>
        public int Ht(string value)
        {
            return this.e.k(value);
        }
        /// <summary>
        /// Likewise replaced by the terminal code that Dr chooses on each request.
        /// </summary>
        public int HO(string value)
        {
            return this.N.k(value);
        }
        public int RB()
        {
            return this.commercialCardIndicator;
        }
        public bool Ro()
        {
            return this.g;
        }
        public string Rq()
        {
            return this.vY.o();
        }
        public string RA()
        {
            return this.responseDate.o();
        }
        public string Rl()
        {
            return this.responseHeaderValue.o();
        }
        public string Rm()
        {
            return this.vK.o();
        }
        public string RH()
        {
            return this.responseTransactionId.o();
        }
        public string Rt()
        {
            return this.responseValidationCode.o();
        }
        public string RY()
        {
            return this.responseCvvResult.o();
        }
        public string RJ()
        {
            return this.vQ.o();
        }
        public string RG()
        {
            return this.responseA0VICode.o();
        }
        public string Rd()
        {
            return this.responsePosData.o();
        }
        public string Ru()
        {
            return this.responseBalanceAmount.o();
        }
        public string RZ()
        {
            return this.responseBalanceCurrency.o();
        }
        /// <summary>
        /// Restores all request defaults and clears the response state through vE(). base.z() runs
        /// first, so the settings below, such as SU(0) and the TPP ids, take effect after it.
        /// </summary>
        public override void z()
        {
            base.z();
            this.cva.bt(true);
            this.hO("https://staging1.datawire.net/sd/");
            this.p("");
            this.Hr("");
            this.i("");
            // Ha(0) sets ACI Y and ECI 7. L("") two lines later replaces that ECI, and the second
            // Ha(0) further down sets it back to 7, so the ECI is 7 once z() has finished.
            this.Ha(0);
            this.B("Y");
            this.L("");
            this.isOnlineRefund = false;
            this.SU(0);
            this.V("");
            this.E("");
            this.dccIndicator.N();
            this.dccConversionRate.N();
            this.dccTimeZone.N();
            this.dccUsAmount.N();
            this.Ha(0);
            this.vE();
            this.Hi("VR4001");
            this.additionalIds.e();
            this.additionalIds.F(3);
            this.e.N();
            this.N.N();
            // Defaults that Dr relies on: sendA0DS true, G a single space, PIN capability 2, dzD
            // 0, and cvg, cvj and cvr all 1.
            this.sendA0DS = true;
            this.flag = false;
            this.G.k(" ");
            this.cvp.k("2");
            this.vj.N();
            this.cvq.N();
            this.vc.N();
            this.x = false;
            this.y = 0;
            this.vf.N();
            this.vG.N();
            this.a.N();
            this.U.N();
            this.cvk = false;
            this.X.N();
            this.dzD.k("0");
            this.cve.N();
            this.cvf = false;
            this.additionalIndicator = 0;
            this.cvg = 1;
            this.cvh.N();
            this.cvi.N();
            this.I.N();
            this.H.N();
            this.cvj = 1;
            this.cvr = 1;
            this.cvs = false;
            this.vN.N();
            this.va.N();
            this.vU.N();
            this.vW.N();
            this.vX.N();
            this.vD.N();
            this.vB.N();
            this.cf.N();
            this.cG.N();
            this.ce.N();
            this.cN.N();
            this.ca.N();
            // -1 means no healthcare type, so Dr skips the healthcare A068 group and does not
            // treat the request as a reversal.
            this.hcTransactionType = -1;
        }
        /// <summary>
        /// Handles the configuration names of this class. When entry.e() is true the current value
        /// is returned as text, with booleans as True or False; otherwise the value from x(), F(),
        /// g() or q() is applied and an empty string returned. Unmatched names go to base.j.
        /// </summary>
        protected internal override string j(FunctionArguments entry)
        {
            if (entry.E("ECI")) {
                if (entry.e()) {
                    return this.p();
                } else {
                    this.L(entry.x());
                    return "";
                }
            } else if (entry.E("ACI")) {
                if (entry.e()) {
                    return this.n();
                } else {
                    this.B(entry.x());
                    return "";
                }
            } else if (entry.E("IsOnlineRefund")) {
                if (entry.e()) {
                    return this.isOnlineRefund ? "True" : "False";
                } else {
                    this.isOnlineRefund = entry.g();
                    return "";
                }
            } else if (entry.E("CashOverAmount")) {
                if (entry.e()) {
                    return this.J();
                } else {
                    this.V(entry.F());
                    return "";
                }
            } else if (entry.E("CurrencyCode")) {
                if (entry.e()) {
                    return this.d();
                } else {
                    this.E(entry.F());
                    return "";
                }
            } else if (entry.E("DCCIndicator")) {
                if (entry.e()) {
                    return this.u();
                } else {
                    this.HS(entry.F());
                    return "";
                }
            } else if (entry.E("DCCConversionRate")) {
                if (entry.e()) {
                    return this.Z();
                } else {
                    this.HH(entry.F());
                    return "";
                }
            } else if (entry.E("DCCTimeZone")) {
                if (entry.e()) {
                    return this.RE();
                } else {
                    this.Hk(entry.F());
                    return "";
                }
            } else if (entry.E("DCCUSAmount")) {
                if (entry.e()) {
                    return this.RR();
                } else {
                    this.Hj(entry.F());
                    return "";
                }
            } else {
                // POSData, ResponseBalanceCurrency, ResponseCashOverAmount and ResponseA0DS only
                // answer reads; an attempt to set them falls through to base.j at the end.
                if (entry.E("POSData")) {
                    if (entry.e()) {
                        return this.Rd();
                    }
                } else {
                    if (entry.E("SendA0DS")) {
                        if (entry.e()) {
                            return this.sendA0DS ? "True" : "False";
                        }
                        this.sendA0DS = entry.g();
                        return "";
                    }
                    if (entry.E("ResponseBalanceCurrency")) {
                        if (entry.e()) {
                            return this.responseBalanceCurrency.o();
                        }
                    } else if (entry.E("ResponseCashOverAmount")) {
                        if (entry.e()) {
                            return this.responseCashOverAmount.o();
                        }
                    } else if (entry.E("ResponseA0DS")) {
                        if (entry.e()) {
                            return this.responseA0DS.o();
                        }
                    } else {
                        if (entry.E("PINCapability")) {
                            if (entry.e()) {
                                return this.cvp.o();
                            }
                            this.cvp.k(entry.x());
                            return "";
                        } else if (entry.E("TerminalLaneNumber")) {
                            if (entry.e()) {
                                return this.vj.o();
                            }
                            // The lane number is rejected with 593 unless q() of it is exactly 8.
                            // Dr repeats this check with error 501 before sending LN.
                            if (this.q(entry.F()) != 8)
                                throw new ru(593, "TerminalLaneNumber must be 8 characters.");
                            this.vj.k(entry.F());
                            return "";
                        }
                        if (entry.E("MITTransactionId")) {
                            if (entry.e()) {
                                return this.Rp();
                            }
                            this.HC(entry.F());
                            return "";
                        }
                        if (entry.E("IsCOF")) {
                            if (entry.e()) {
                                return x ? "True" : "False";
                            }
                            x = entry.g();
                            return "";
                        }
                        // COFTransactionType goes through Hm, so values outside 0 to 4 throw here
                        // rather than later in Sf.
                        if (entry.E("COFTransactionType")) {
                            if (entry.e()) {
                                return this.Rf().ToString();
                            }
                            Hm(entry.q());
                            return "";
                        }
                        if (entry.E("MessageReasonCode")) {
                            if (entry.e()) {
                                return this.RI();
                            }
                            Hp(entry.F());
                            return "";
                        }
                    }
                }
                return base.j(entry);
            }
        }
        /// <summary>
        /// Builds a detail aggregate from the last response and the current request values, writes
        /// it into detailBuffer through mU, and returns its text. When the capture flag from Dm is
        /// false, m() only records a warning and building continues.
        /// </summary>
        public virtual string SD()
        {
            if (!Ro()) {
                this.m(new ru(593, "Warning: You are generating a detail aggregate for a transaction not marked for capture."));
            }
            // When the copied response date's J() is 4, the current year mod 100 is appended with
            // w(), after m('0') if it is below 10. In 2005 the value 5 follows a '0'; in 2024 the
            // value 24 is appended.
            System.DateTime now = System.DateTime.Now;
            int year = now.Year % 100;
            BitPad date = new BitPad();
            date.k(this.RA());
            if (date.J() == 4) {
                if (year < 10) {
                    date.m('0');
                }
                date.w(year);
            }
            this.detailBuffer.N();
            Zr detail = new Zr();
            // An amount returned in A053 or R053 takes precedence over the requested amount.
            if (this.vQ.J() > 0) {
                detail.T(this.vQ.o());
            } else {
                detail.T(this.Y());
            }
            detail.mK(cva);
            detail.CD(this.B());
            detail.o(this.p());
            detail.Cr("");
            detail.Cg(base.SS());
            detail.CT(0);
            detail.Ce(0);
            detail.J(this.w());
            detail.g(this.Rm());
            detail.Y(this.Rq());
            detail.Q(this.Rl());
            // Whatever detail.u() reports after the calls above is passed to both w and CL.
            detail.w(detail.u());
            detail.CL(detail.u());
            detail.CK(date.o());
            detail.x(this.RH());
            detail.Cx(this.responseReference.o());
            detail.mJ(base.n.w());
            detail.mg(base.n.s());
            detail.mD(base.n.x());
            detail.mY(base.n.i());
            detail.V(this.Rt());
            detail.Cb(this.isOnlineRefund);
            detail.Cw(0);
            detail.CP(this.RG());
            detail.CI(this.Rd());
            detail.CJ(this.G.o());
            detail.A(this.Rw());
            detail.CF(this.RS());
            detail.CC(this.y);
            detail.Cm(this.RC());
            detail.Ch(this.RI());
            detail.n(this.O.o());
            detail.CV(this.dccIndicator.o());
            detail.Co(this.dccConversionRate.o());
            detail.CS(this.dccTimeZone.o());
            detail.CA(this.dccUsAmount.o());
            detail.Cz(this.a.o());
            detail.mF(this.U.o());
            detail.mC(this.X.o());
            detail.mm(this.dzD.o());
            detail.mh(this.cve.o());
            detail.mr(this.cvf);
            detail.mL(this.additionalIndicator);
            detail.mn(this.cvg);
            detail.mT(this.cvh.o());
            detail.me(this.cvi.o());
            detail.mP(this.I.o());
            detail.mI(this.cvj);
            // The aggregate writes itself into detailBuffer, whose text is returned.
            detail.mU(this.detailBuffer);
            return this.detailBuffer.o();
        }
        /// <summary>
        /// Clears everything filled from a response: the capture flag g, the commercial card
        /// indicator, each response pad, vQ and S. z() and SK() call it, so E(), SD() and the
        /// getters show empty values until Dm runs again.
        /// </summary>
        public int vE()
        {
            this.commercialCardIndicator = 0;
            this.g = false;
            this.vY.N();
            this.responseDate.N();
            this.responseHeaderValue.N();
            this.vK.N();
            this.responseTransactionId.N();
            this.responseValidationCode.N();
            this.responseCvvResult.N();
            this.vQ.N();
            this.S.N();
            this.responseReference.N();
            this.responseA0VICode.N();
            this.responsePosData.N();
            this.responseBalanceAmount.N();
            this.responseBalanceCurrency.N();
            this.responseCashOverAmount.N();
            this.vO.N();
            // Dm sets base.i false when an A0SP or R0SP group arrives. Only in that state are
            // base.n's w and s values reset here, while base.n.g(false) is applied every time.
            if (!base.i) {
                base.n.w("");
                base.n.s("");
            }

            base.n.g(false);
            return 0;
        }
        /// <summary>
        /// Checks cross-field rules before the base validation and throws 593 on the first rule
        /// broken. An amount is required unless cvr is 4 or 5, and a currency code must be empty or
        /// three characters passing cwf.s. For cvr 4 the card must be keyed (cva.n()) and the
        /// amount zero.
        /// </summary>
        public override int Sf()
        {
            {
                if (cvr != 5 && cvr != 4 && c.C() == 0)
                    throw new ru(593, "You must set a TransactionAmount.");

                if (O.J() != 0 && O.J() != 3 && !cwf.s(O.o()))
                    throw new ru(593, "If specifdied, the Currency Code must be three numeric digits.");

                if (cvr == 4 && !cva.n())
                    throw new ru(593, "Card data for AVSAndCVVOnly transactions must be manually keyed.");

                if (cvr == 4 && c.C() > 0)
                    throw new ru(593, "AVSAndCVVOnly transactions require a TransactionAmount of 0.");

                // x and y must agree: x true with y 0 fails, and x false with y 2 fails.
                if ((x && Rf() <= 0) || (!x && Rf() > 0))
                    throw new ru(593, "For COF transactions set IsCOF config to True and COFTransactionType to a valid value between 1 and 4!");

                // A message reason code needs an MIT transaction id and card type 1 or 7 from
                // vv(), which the message calls Visa.
                if (q(RI()) > 0 && q(Rp()) == 0)
                    throw new ru(593, "If MessageReasonCode is present, the MITTransactionId must be present!");

                if (q(RI()) > 0 && vv() != 1 && vv() != 7)
                    throw new ru(593, "MessageReasonCode can be used for Visa card transactions only!");
            }

            return base.Sf();
        }
        /// <summary>
        /// Appends four flag bytes, or eight when AVS data or a currency code enables the extended
        /// set. Each byte starts from a fixed base and gets bits ORed in. Example: keyed card,
        /// amount set, cvr 1, base.n.w() not 1, no AVS, no currency and no reversal gives 0x6C,
        /// 0x40, 0x48, 0x4E. flags2, flags5 and flags8 always keep 0x40.
        /// </summary>
        public int HL(FieldList buffer)
        {
            byte flags1 = 0x40;
            byte flags2 = 0x40;
            byte flags3 = 0x48;
            byte flags4 = 0x4e;
            byte flags5 = 0x40;
            byte flags6 = 0x40;
            byte flags7 = 0x40;
            byte flags8 = 0x40;
            bool hasExtendedFlags = false;
            // Bit 0x20 is set for cvr 4 or 5, or whenever c.C() is non-zero; it stays clear only
            // for other kinds with a zero amount.
            if (!(cvr != 4 && c.C() == 0) || cvr == 5)
                flags1 |= 0x20;
            // Keyed cards and reversals take this branch. With AVS data and cvr other than 5, the
            // extended bytes are enabled, flags4 becomes 0x4F and flags6 becomes 0x48.
            if (cva.n() || k() == 1 || k() == 2) {
                if (base.n.w() != 1)
                    flags1 |= 0x8;
                flags1 |= 0x4;
                if (cvr != 5 && (avsAddress.J() > 0 || avsZip.J() > 0)) {
                    hasExtendedFlags = true;
                    flags4 |= 0x1;
                    flags6 |= 0x8;
                }
            } else {
                // For an unkeyed non-reversal, 0x10 is added unless base.n.w() is 1. In that case
                // the next test adds 0x04 instead, so such a card never carries both bits.
                if (base.n.w() != 1)
                    flags1 |= 0x10;
            }
            if (base.n.w() == 1 && !cva.n()) {
                flags1 |= 0x4;
            }
            if (!(cvr == 5)) {
                // A currency code also enables the extended bytes and sets 0x20 (written as 32) in
                // flags7. Reversals OR 0x44 into flags3, turning 0x48 into 0x4C.
                if (O.J() > 0) {
                    hasExtendedFlags = true;
                    flags4 |= 0x1;
                    flags7 |= 32;
                }
                if (k() == 1 || k() == 2) {
                    flags3 |= 0x44;
                }
            }
            buffer.E(flags1);
            buffer.E(flags2);
            buffer.E(flags3);
            buffer.E(flags4);
            // The last four bytes are written only when the extended set was enabled above.
            if (hasExtendedFlags) {
                buffer.E(flags5);
                buffer.E(flags6);
                buffer.E(flags7);
                buffer.E(flags8);
            }
            return 0;
        }
        /// <summary>
        /// Runs N() on vf, then derives VC from the COF type and card type. For card types 1 and 7,
        /// COF type 1 gives F, COF type 2 gives 2, and COF types 3 and 4 give 1. For card type 2,
        /// COF types 2 and 3 give 3. Other pairs leave vf as N() left it, and the result is always
        /// 0.
        /// </summary>
        internal int vR()
        {
            int result = 0;
            vf.N();
            switch (Rf()) {
                case 1:
                    if (vv() == 1 || vv() == 7)
                        vf.k("F");
                    break;
                case 2:
                    if (vv() == 1 || vv() == 7)
                        vf.k("2");
                    else if (vv() == 2)
                        vf.k("3");
                    break;
                case 3:
                    if (vv() == 1 || vv() == 7)
                        vf.k("1");
                    else if (vv() == 2)
                        vf.k("3");
                    break;
                case 4:
                    if (vv() == 1 || vv() == 7)
                        vf.k("1");
                    break;
            }

            return result;
        }
        /// <summary>
        /// Writes the whole request into buffer in a fixed order: header, HL flags, kind digits,
        /// amount, card data, the 014 group, optional tagged groups, id lists, A0VI/A0DS, base.n
        /// data, A0SD, approval code, entry mode, PIN capability, terminal code, AVS and currency.
        /// Along the way it changes e, N, G, U, vf and possibly the ECI.
        /// </summary>
        public override int Dr(FieldList buffer)
        {
            // SS() 4 and 6 share one path. A reversal is hcTransactionType 1 or 2, isSubsequentCof
            // is x with a COF type of 2 or more, and the MIT id is used for COF type 4, or 3 with
            // x set. isVisaMit narrows that to card types 1 and 7.
            bool isMotoOrEcommerce = base.SS() == 4 || base.SS() == 6;
            bool isReversal = k() == 1 || k() == 2;
            bool hasCashOver = vv() == 4 && q(J()) > 0;
            bool isSubsequentCof = x && Rf() > 1;
            bool usesMitTransactionId = (x && Rf() == 3) || Rf() == 4;
            bool isVisaMit = usesMitTransactionId && (vv() == 1 || vv() == 7);

            // The refund test comes first, so an online refund under SS() 4 still writes R rather
            // than M.
            cwf.F(buffer, this.C() ? 'R' : isMotoOrEcommerce ? 'M' : 'E');
            cwf.u(buffer, ".");
            cwf.F(buffer, base.w(), 12);
            cwf.g(buffer, this.s(), 6);
            cwf.i(buffer, FieldSeparator);
            HL(buffer);
            cwf.i(buffer, FieldSeparator);

            // cvr is written as one digit, followed by 6 for refunds, 2 for SS() 4 or 6, 3 for
            // card type 4 with a cash-over amount, and 1 otherwise, in that priority.
            cwf.u(buffer, this.cvr, 1);
            cwf.F(buffer, this.C() ? '6' : isMotoOrEcommerce ? '2' : hasCashOver ? '3' : '1');
            cwf.i(buffer, FieldSeparator);

            // cvr 5 sends the literal 000 instead of the stored amount.
            cwf.u(buffer, this.cvr == 5 ? "000" : this.Y());
            cwf.i(buffer, FieldSeparator);

            // When base.n.w() is 1, only two two-digit values go out: for keyed cards cva.L() and
            // cva.Y() mod 2000 (2027 gives 27), and for others the trackMonth and trackYear values
            // that C() parses from cva.p(), with the year taken mod 100. Otherwise keyed cards
            // send cva.C() before those values, reversals of unkeyed cards send the parsed account
            // and byte 28 first, and other cards send cva.p() as it is.
            if (cva.n() && base.n.w() == 1) {
                cwf.u(buffer, cva.L(), 2);
                cwf.u(buffer, cva.Y() % 2000, 2);
                cwf.i(buffer, FieldSeparator);
            } else if (base.n.w() != 1) {
                if (cva.n()) {
                    cwf.u(buffer, cva.C());
                    cwf.i(buffer, FieldSeparator);
                    cwf.u(buffer, cva.L(), 2);
                    cwf.u(buffer, cva.Y() % 2000, 2);
                } else if (k() == 1 || k() == 2) {
                    BitPad trackAccount = new BitPad();
                    BitPad trackYear = new BitPad();
                    BitPad trackMonth = new BitPad();
                    this.C(trackAccount, trackYear, trackMonth, cva.p());
                    buffer.x(trackAccount.o());
                    buffer.E(28);
                    cwf.u(buffer, trackMonth.C(), 2);
                    cwf.u(buffer, trackYear.C() % 100, 2);
                } else {
                    cwf.u(buffer, cva.p());
                }
                cwf.i(buffer, FieldSeparator);
            } else {
                BitPad trackAccount = new BitPad();
                BitPad trackYear = new BitPad();
                BitPad trackMonth = new BitPad();
                this.C(trackAccount, trackYear, trackMonth, cva.p());
                cwf.u(buffer, trackMonth.C(), 2);
                cwf.u(buffer, trackYear.C() % 100, 2);
                cwf.i(buffer, FieldSeparator);
            }

            // An empty G becomes a single space before any 014 group copies it.
            if (G.J() == 0)
                G.k(" ");

            // Reversals write R014. Card types 4, 5, 6 and 9 send R014 and a space, 33 blank
            // positions and cN only. Other cards send the ACI, cf, cG, G, a space, ce (blanks for
            // card type 2) and cN.
            if (isReversal) {
                if (vv() == 4 || vv() == 6 || vv() == 5 || vv() == 9) {
                    buffer.x("R014 ");
                    cwf.g(buffer, "", 33);
                    cwf.h(buffer, cN, 12);
                } else {
                    cwf.u(buffer, "R014");
                    cwf.g(buffer, n(), 1);
                    cwf.w(buffer, cf, 15);
                    cwf.w(buffer, cG, 4);
                    cwf.w(buffer, G, 1);
                    buffer.w(' ');
                    if (vv() == 2) {
                        cwf.g(buffer, "", 12);
                    } else {
                        cwf.h(buffer, ce, 12);
                    }
                    cwf.h(buffer, cN, 12);
                }
            } else {
                // With cvs set, card types 1 and 7 write I014 with the ACI, vN and va; card type 2
                // writes M014 with I; types 4, 5, 6 and 9 write I014 with I. Any other card type
                // writes no 014 group.
                if (cvs) {
                    if (vv() == 1 || vv() == 7) {
                        buffer.x("I014");
                        cwf.g(buffer, n(), 1);
                        cwf.g(buffer, vN.o(), 15);
                        cwf.g(buffer, va.o(), 4);
                        cwf.w(buffer, G, 1);
                        buffer.w(' ');
                        cwf.F(buffer, "0", 12);
                        cwf.F(buffer, "0", 12);
                    }
                    if (vv() == 2) {
                        buffer.x("M014");
                        cwf.g(buffer, "I", 1);
                        cwf.g(buffer, vN.o(), 15);
                        cwf.g(buffer, va.o(), 4);
                        cwf.w(buffer, G, 1);
                        cwf.F(buffer, "0", 13);
                        cwf.F(buffer, "0", 12);
                    } else if (vv() == 4 || vv() == 6 || vv() == 5 || vv() == 9) {
                        buffer.x("I014");
                        cwf.g(buffer, "I", 1);
                        cwf.g(buffer, vN.o(), 15);
                        cwf.g(buffer, "", 6);
                        cwf.F(buffer, "0", 12);
                        cwf.F(buffer, "0", 12);
                    }
                } else {
                    // Without cvs, types 4, 5, 6 and 9 get A014 with X and blank ids. Other cards
                    // get A014 whose first value is X for card type 3. For card type 2 it is P
                    // (keyed) or the ACI under SS() 5, and a space under other SS() values. Every
                    // other card type gets the ACI.
                    if (vv() == 4 || vv() == 6 || vv() == 5 || vv() == 9) {
                        buffer.x("A014");
                        cwf.g(buffer, "X", 1);
                        cwf.g(buffer, "", 15);
                        cwf.g(buffer, "", 6);
                        cwf.F(buffer, "0", 12);
                        cwf.F(buffer, "0", 12);
                    } else {
                        cwf.u(buffer, "A014");
                        if (vv() == 3) {
                            cwf.g(buffer, "X", 1);
                        } else if (vv() == 2) {
                            if (base.SS() == 5) {
                                cwf.g(buffer, cva.n() ? "P" : this.n(), 1);
                            } else {
                                cwf.g(buffer, " ", 1);
                            }
                        } else {
                            cwf.g(buffer, this.n(), 1);
                        }

                        // The 15 id positions carry the MIT transaction id only when
                        // usesMitTransactionId holds and an id is set; otherwise they are blank.
                        if (usesMitTransactionId && q(this.Rp()) > 0) {
                            cwf.g(buffer, Rp(), 15);
                        } else {
                            cwf.g(buffer, "", 15);
                        }
                        cwf.g(buffer, "", 4);
                        cwf.w(buffer, this.G, 1);
                        buffer.w(' ');
                        // Card types 2 and 3 send blanks where other cards send cwf.F with "0"
                        // over 12 positions.
                        if (vv() == 2 || vv() == 3) {
                            cwf.g(buffer, "", 12);
                        } else {
                            cwf.F(buffer, "0", 12);
                        }
                        cwf.F(buffer, "0", 12);
                    }
                }
            }

            // cvr 5 adds A068 with 1 directly after the 014 group.
            if (cvr == 5) {
                buffer.x("A068");
                buffer.w('1');
            }

            // Without cvk, any earlier U is dropped, so only the derivation below can fill U for
            // this request.
            if (!this.cvk)
                this.U.N();

            // The A020 group (I020 when cvs is set) is sent only under SS() 5, for cvr other than
            // 5, and for card types other than 4, 5, 6 and 9.
            if (cvr != 5 && base.SS() == 5 && vv() != 4 && vv() != 5 && vv() != 6 && vv() != 9) {
                if (cvs)
                    cwf.u(buffer, "I020");
                else
                    cwf.u(buffer, "A020");

                cwf.m(buffer, this.cve.o(), 12, ' ', 1);
                cwf.m(buffer, this.cvi.o(), 6, ' ', 1);
                cwf.m(buffer, this.cvh.o(), 9, ' ', 1);
                if (vv() == 3)
                    cwf.u(buffer, cvg, 1);
                else
                    cwf.F(buffer, ' ');
                cwf.m(buffer, this.a.o(), 4, '0', 2);
                cwf.m(buffer, this.X.o(), 4, '0', 2);
                cwf.m(buffer, this.I.o(), 4, '0', 2);
                // U is loaded from cva.p() when cvk is false and cva.u() holds. If qp('^') and
                // qU('^') both return values above 0, U.E is applied between them. Each character
                // that cwf.p rejects is rebuilt through a copy with a space at that index. The
                // loop reads U.J() on every pass because U is replaced inside it.
                if (!this.cvk && this.cva.u()) {
                    this.U.k(this.cva.p());
                    var firstCaret = this.U.qp('^');
                    var lastCaret = this.U.qU('^');
                    if (firstCaret > 0 && lastCaret > 0)
                        this.U.E(firstCaret + 1, lastCaret);
                    for (var index = 0; index < this.U.J(); index++) {
                        if (!cwf.p(this.U.qt(index))) {
                            var cleaned = new BitPad();
                            cleaned.k(this.U.o());
                            cleaned.E(0, index);
                            cleaned.p(" ");
                            cleaned.p(U.qc(index + 1));
                            this.U.k(cleaned.o());
                        }
                    }
                }
                cwf.m(buffer, this.U.o(), 26, ' ', 1);
                cwf.u(buffer, cvj, 2);
                switch (additionalIndicator) {
                    case 1:
                        cwf.u(buffer, "D");
                        break;
                    case 2:
                        cwf.u(buffer, "B");
                        break;
                    case 3:
                        cwf.u(buffer, "S");
                        break;
                    default:
                        cwf.u(buffer, " ");
                        break;
                }
                // Card types 1 and 7 send dzD and cvf as 1 or 0; other cards send six '0'-padded
                // positions and 0.
                if (vv() == 1 || vv() == 7) {
                    cwf.h(buffer, dzD, 6, ' ', 1);
                    cwf.u(buffer, (cvf) ? 1 : 0, 1);
                } else {
                    cwf.m(buffer, "", 6, '0', 1);
                    cwf.u(buffer, 0, 1);
                }
            }

            // A048T is sent only for card type 1 without cvs, for cvr other than 5, SS() other
            // than 2, and no healthcare type; card type 7 never gets it.
            if (cvr != 5 && cvs == false && vv() == 1 && base.SS() != 2 && hcTransactionType < 0)
                buffer.x("A048T");

            // A049 carries Wbn.lh(cva.d()) and cva.i(). It is sent for keyed cards with cva.i()
            // set, or under SS() 4 or 6 for cards other than types 2 and 3. It is left out for cvr
            // 5, cvs, isVisaMit, and for transaction types 2 and 3 whose SubmissionType matches S.
            if (cvr != 5 && (cva.n() && q(cva.i()) > 0 || isMotoOrEcommerce && vv() != 2 && vv() != 3) &&
                    cvs == false && !isVisaMit &&
                    (!(B() == 2 || B() == 3) || B(Rn(), "S") != 0)) {
                cwf.u(buffer, "A049");
                buffer.x(Wbn.lh(cva.d()));
                cwf.m(buffer, cva.i(), 4, ' ', 2);
            }

            // R053 with the amount is sent only for reversals where k() is 2.
            if (isReversal && k() == 2) {
                buffer.x("R053");
                cwf.F(buffer, Y(), 12);
            }

            // A060 is written without cvs and for cvr other than 5, under SS() 4. Under SS() 6 it
            // is written only for transaction type 2 with SubmissionType S, or type 3 with S on
            // cards other than types 2 and 3.
            if (cvs == false && cvr != 5 && (base.SS() == 4 || (base.SS() == 6 &&
                    ((B() == 2 && B(Rn(), "S") == 0) ||
                     (B() == 3 && B(Rn(), "S") == 0 && vv() != 2 && vv() != 3))))) {
                // An empty ECI defaults to 7. With SubmissionType S on card types 1, 2, 4, 5, 6 or
                // 7, it becomes 3 or 2 to match transaction types 3 and 2. These writes change
                // ecommerceIndicator itself, so p() and SD() see the new value afterwards.
                if (ecommerceIndicator.J() == 0)
                    ecommerceIndicator.k("7");
                if (B(Rn(), "S") == 0 && (vv() == 1 || vv() == 7 || vv() == 2 || vv() == 4 || vv() == 5 || vv() == 6)) {
                    if (B() == 3) {
                        ecommerceIndicator.k("3");
                    } else if (B() == 2) {
                        ecommerceIndicator.k("2");
                    }
                }
                cwf.u(buffer, "A060");
                cwf.F(buffer, this.p(), 2);
            }

            // The DCC A068 group needs base.o() true, no cvs, cvr other than 5, no healthcare
            // type, and a positive amount when cvr is 4.
            if (cvr != 5 && !cvs && base.o() && hcTransactionType < 0 && (cvr != 4 || c.C() > 0)) {
                buffer.x("A068");
                buffer.w('2');
                // Two '0' characters follow when F(u(), "1") or F(u(), "3") returns 0; otherwise
                // two '1' characters follow.
                if (F(u(), "1") == 0 || F(u(), "3") == 0) {
                    buffer.w('0');
                    buffer.w('0');
                } else {
                    buffer.w('1');
                    buffer.w('1');
                }
                // Card type 4 with a cash-over amount adds one entry: eight spaces, o(1), 00, 40,
                // the currency (840 when O is empty), C, and the amount over 12 positions.
                if (vv() == 4 && q(J()) > 0) {
                    string currency = O.J() > 0 ? O.o() : "840";
                    buffer.x("        ");
                    buffer.o(1);
                    buffer.x("00");
                    buffer.x("40");
                    buffer.x(currency);
                    buffer.w('C');
                    cwf.F(buffer, J(), 12);
                }
            }

            // Only hcTransactionType 0 or 3 reach this group, since 1 and 2 are reversals; cvr 4
            // also needs a positive amount. Without vU, 593 is thrown.
            if (hcTransactionType >= 0 && !isReversal && (cvr != 4 || c.C() > 0)) {
                if (vU.J() == 0)
                    throw new ru(593, "You must set the TotalMedicalAmount when sending Healthcare transactions. (Use 0 for an empty amount).");
                // amountCount starts at 1 for vU and grows by one for each other amount pad with a
                // positive J(). With vU and vD set it is 2, and o() writes it before the entries.
                int amountCount = 1;
                if (vX.J() > 0)
                    amountCount++;
                if (vD.J() > 0)
                    amountCount++;
                if (vW.J() > 0)
                    amountCount++;
                if (vB.J() > 0)
                    amountCount++;
                buffer.x("A068");
                buffer.w('2');
                buffer.w('1');
                buffer.w('1');
                buffer.x("        ");
                buffer.o(amountCount);
                string currency = O.J() > 0 ? O.o() : "840";
                for (int index = 0; index < 5; index++) {
                    BitPad amount = new BitPad();
                    string amountType = "";
                    switch (index) {
                        case 0:
                            amount.k(vU.o());
                            amountType = "4S";
                            break;
                        case 1:
                            amount.k(vX.o());
                            amountType = "4U";
                            break;
                        case 2:
                            amount.k(vD.o());
                            amountType = "4V";
                            break;
                        case 3:
                            amount.k(vW.o());
                            amountType = "4W";
                            break;
                        case 4:
                            amount.k(vB.o());
                            amountType = "4X";
                            break;
                    }
                    // Each amount is tested after amount.x() and skipped if empty. A non-empty
                    // amount is written as 00, its code, the currency and C, or D with qm(1)
                    // applied to a leading '-'. For example, vU 1500 and vD -20 give a 4S entry
                    // marked C and a 4V entry marked D.
                    amount.x();
                    if (amount.J() == 0)
                        continue;
                    if (q(amountType) == 0)
                        continue;
                    buffer.x("00");
                    buffer.x(amountType);
                    buffer.x(currency);
                    if (amount.qt(0) == '-') {
                        buffer.w('D');
                        amount.qm(1);
                    } else {
                        buffer.w('C');
                    }
                    cwf.h(buffer, amount, 12);
                }
            }

            // Requests that are neither cvs nor reversals must have tppIds slot 0 set, tested
            // through g(0). F then writes both id lists for the card type.
            if (cvs == false && isReversal == false) {
                if (tppIds.g(0) == 0) {
                    throw new ru(593, "You must set the TPPID property.");
                }
                F(buffer, this.additionalIds, this.tppIds, this.vv());
            }

            // Card types 1 and 7 outside cvs and reversals get A0VI000. Otherwise A0DS000 is added
            // when sendA0DS is set and the card type is 4, 5, 6 or 9.
            if ((this.vv() == 1 || this.vv() == 7) && this.cvs == false && isReversal == false) {
                buffer.x("A0VI000");
            } else if (this.sendA0DS && (this.vv() == 4 || this.vv() == 5 || this.vv() == 6 || this.vv() == 9)) {
                buffer.x("A0DS000");
            }

            // When base.n.w() is 1 or 2, base.n writes its own group: Z for reversals, and V when
            // base.n.s() is set. Otherwise L receives the card data with type 0 for keyed cards, 1
            // when cva.u() holds and 2 when cva.s() holds; any other card throws 532.
            if (base.n.w() == 1 || base.n.w() == 2) {
                if (isReversal) {
                    base.n.Z(buffer);
                } else if (q(base.n.s()) > 0) {
                    base.n.V(buffer);
                } else {
                    BitPad cardData = new BitPad();
                    int dataType;
                    if (cva.n()) {
                        cardData.k(cva.C());
                        dataType = 0;
                    } else if (cva.u()) {
                        cardData.k(cva.p());
                        dataType = 1;
                    } else if (cva.s()) {
                        cardData.k(cva.p());
                        dataType = 2;
                    } else {
                        throw new ru(532, "Invalid Authorization Type.");
                    }
                    base.n.L(buffer, dataType, cardData.o(), this.s());
                }
            }

            // cvr 5 ends this area with a bare separator; every other kind builds the A0SD group.
            if (cvr == 5) {
                cwf.i(buffer, FieldSeparator);
            } else {
                FieldList additionalData = new FieldList();
                // LN is added for SS() 4 or 6, card type 2, non-reversals with a lane number, and
                // 501 is thrown unless its J() is 8. Otherwise OR 1 is added for online refunds
                // with cvr 1.
                if (isMotoOrEcommerce && vv() == 2 && vj.J() > 0 && !isReversal) {
                    if (vj.J() != 8)
                        throw new ru(501, "TerminalLaneNumber must be 8 characters.");
                    cwf.p(additionalData, "LN", vj.o());
                } else if (this.C() && cvr == 1) {
                    cwf.p(additionalData, "OR", "1");
                }
                // vR() refreshes vf first, so VC reflects the current COF type and card type. MR
                // then goes only to card types 1 and 7 carrying both an MIT id and a reason code.
                vR();
                if (q(RC()) > 0) {
                    cwf.p(additionalData, "VC", vf.o());
                }
                if (q(Rp()) > 0 && q(RI()) > 0 && (vv() == 1 || vv() == 7)) {
                    cwf.p(additionalData, "MR", this.vG.o());
                }
                cwf.p(buffer, "A0SD", additionalData.u());
                cwf.i(buffer, FieldSeparator);
                // Reversals then send the approval code ca. A leading AP or AL, by A(), is cut
                // with qm(2), which changes ca itself. The result must have J() between 1 and 8,
                // or 501 is thrown.
                if (isReversal) {
                    if (ca.A("AP") || ca.A("AL")) {
                        ca.qm(2);
                    }
                    if (ca.J() == 0)
                        throw new ru(501, "You must supply an ApprovalCode for reversal transactions.");
                    if (ca.J() > 8)
                        throw new ru(501, "Max length for the ApprovalCode is 8 characters.");
                    buffer.x(ca.o());
                    buffer.E(28);
                }
            }

            // The entry mode is 10 for subsequent COF requests; otherwise it is Wbn.lO of cva.g().
            if (isSubsequentCof) {
                this.Ht("10");
            } else {
                this.Ht(Wbn.lO(this.cva.g()));
            }
            cwf.u(buffer, this.Rw());
            cwf.i(buffer, FieldSeparator);

            cwf.u(buffer, this.cvp.o());
            cwf.i(buffer, FieldSeparator);

            // Terminal code: 51 for cvr 4 with a zero amount. Under SS() 6, transaction type 2
            // gives 04, or 08 when SubmissionType matches F on cards other than types 2 and 3;
            // other transaction types give 08. SS() 4 works the same way with 59 instead of 08.
            // Otherwise keyed cards of type 1 or 7 with AVS data give 71, and everything else
            // gives 00. Example: SS() 4, type 2, SubmissionType F and card type 1 give 59.
            String terminalCode = "00";
            if (cvr == 4 && c.C() == 0)
                terminalCode = "51";
            else if (base.SS() == 6) {
                if (B() == 2) {
                    terminalCode = "04";
                    if (B(Rn(), "F") == 0 && vv() != 2 && vv() != 3)
                        terminalCode = "08";
                } else
                    terminalCode = "08";
            } else if (base.SS() == 4) {
                if (B() == 2) {
                    terminalCode = "04";
                    if (B(Rn(), "F") == 0 && vv() != 2 && vv() != 3)
                        terminalCode = "59";
                } else
                    terminalCode = "59";
            } else {
                if (cva.n()) {
                    if (base.SS() == 5)
                        terminalCode = "00";
                    else if (vv() == 4 || vv() == 6 || vv() == 5 || vv() == 9) {
                        terminalCode = "00";
                    } else if ((vv() == 1 || vv() == 7) && (avsZip.J() > 0 || avsAddress.J() > 0)) {
                        terminalCode = "71";
                    }
                }
            }
            // HO stores the code in N, so RS() and SD() report the code from the last Dr call.
            HO(terminalCode);
            cwf.u(buffer, RS());
            // AVS data goes after byte 28 as the zip over 9 positions, then the address over 20.
            if (avsAddress.J() > 0 || avsZip.J() > 0) {
                buffer.E(28);
                cwf.g(buffer, A(), 9);
                cwf.g(buffer, o(), 20);
            }
            // The currency follows after byte 28 only for cvr other than 5 and when O is
            // non-empty.
            if (cvr != 5) {
                if (O.J() > 0) {
                    buffer.E(28);
                    cwf.g(buffer, this.d(), 3);
                }
            }
            return 0;
        }
        /// <summary>
        /// vE() clears the response state before base.SK runs, so the getters read empty response
        /// values until Dm fills them again.
        /// </summary>
        public override int SK()
        {
            this.vE();
            return base.SK();
        }
        /// <summary>
        /// Passes the response to b.V, then splits it on bytes 28 and 27. The leading tokens give
        /// the capture flag, then (except for cvr 4) vY and the response date, then the header
        /// value. The remaining tokens are matched by prefix into the response pads, and the method
        /// ends by setting responseReference and returning 0.
        /// </summary>
        public override int Dm(string response) {
            b.V(response);
            JL tokenizer = new JL();
            byte[] separators = new byte[] { 28, 27 };
            tokenizer.g(response, separators);
            // F(false) is in force while the fixed leading tokens are read, and F(true) while the
            // tagged tokens after them are read.
            tokenizer.F(false);
            // The capture flag is true only when ((rP)this).n of the first token is 1.
            this.g = ((rP)this).n(tokenizer.F()) == 1;
            // cvr 4 responses carry no vY or date token, so the next token goes straight to the
            // header value.
            if (cvr != 4) {
                this.vY.k(tokenizer.F());
                this.responseDate.k(tokenizer.F());
            }
            this.responseHeaderValue.k(tokenizer.F());
            tokenizer.F(true);
            BitPad field = new BitPad();
            BitPad referenceNumber = new BitPad();
            while (tokenizer.u()) {
                field.k(tokenizer.L());
                // The 014 groups give vK from offset 4, the transaction id from offset 5 (15
                // characters), the validation code from 20 (4), and vO from 24. For card type 3
                // they also give POS data from 26 (12).
                if (field.A("A014") || field.A("R014") || field.A("I014"))
                {
                    this.vK.a(field.qc(4), 1);
                    this.responseTransactionId.a(field.qc(5), 15);
                    this.responseValidationCode.a(field.qc(20), 4);
                    this.vO.a(field.qc(24), 1);
                    if (vv() == 3)
                    {
                        this.responsePosData.a(field.qc(26), 12);
                    }
                } else if (field.A("A048")) {
                    // The character at offset 4 selects the commercial card indicator: byte 28,
                    // space or N give 0, S gives 1, R gives 2, B gives 3 and T gives 4. Any other
                    // character raises warning 519 through m() and also stores 4.
                    switch (field.qt(4)) {
                        case '\u001C':
                        case ' ':
                        case 'N':
                            this.commercialCardIndicator = 0;
                            break;
                        case 'B':
                            this.commercialCardIndicator = 3;
                            break;
                        case 'R':
                            this.commercialCardIndicator = 2;
                            break;
                        case 'S':
                            this.commercialCardIndicator = 1;
                            break;
                        case 'T':
                            this.commercialCardIndicator = 4;
                            break;
                        default:
                            m(new ru(519, "Invalid Commercial Card Indicator returned in response."));
                            this.commercialCardIndicator = 4;
                            break;
                    }
                } else if (field.A("A049"))
                    this.responseCvvResult.a(field.qc(4), 1);
                else if (field.A("A053") || field.A("R053"))
                    this.vQ.k(field.qc(6));
                else if (field.A("A0VI004CR")) {
                    // The A0VI code is two characters from offset 9. qm(11) is then applied to
                    // field, which the A0SP test below examines next.
                    this.responseA0VICode.a(field.qc(9), 2);
                    field.qm(11);
                } else if (field.A("A068") && field.J() >= 26) {
                    BitPad part = new BitPad();

                    part.a(field.qc(5), 1);
                    int count = part.C();

                    for (int i = 0; i < count; i++) {
                        part.a(field.qc(6 + i * 20), 2);

                        // && binds tighter than ||, so type 30 counts for every card, while type
                        // 00 counts only for card types 3 and 4. Codes 01 and 02 fill the balance
                        // currency, sign and amount; code 40 fills the cash-over amount.
                        if (F("30", part.o()) == 0 || (vv() == 4 || vv() == 3) && F("00", part.o()) == 0) {
                            part.a(field.qc(6 + i * 20 + 2), 2);

                            if (F("01", part.o()) == 0 || F("02", part.o()) == 0) {
                                responseBalanceCurrency.a(field.qc(6 + i * 20 + 4), 3);
                                if (field.qt(6 + i * 20 + 7) == 'C')
                                    this.responseBalanceAmount.k("+");
                                else if (field.qt(6 + i * 20 + 7) == 'D')
                                    this.responseBalanceAmount.k("-");
                                this.responseBalanceAmount.L(field.qc(6 + i * 20 + 8), 12);
                            } else if (this.F("40", part.o()) == 0) {
                                this.responseCashOverAmount.L(field.qc(6 + i * 20 + 8), 12);
                            }
                        }
                    }
                    field.qm(6 + count * 20);

                    // If the tokenizer has no tokens left but field still has a positive J() after
                    // qm, the tokenizer restarts on that remainder, so trailing data glued to the
                    // entries is still examined.
                    if (!tokenizer.u() && field.J() > 0)
                        tokenizer.g(field.o(), separators);

                } else if (field.A("A0DS")) {
                    JL subTokenizer = new JL();
                    byte[] subSeparators = new byte[] { 29, 27 };
                    responseA0DS.k(field.o());
                    field.qm(4);
                    field.qm(3);
                    subTokenizer.g(field.o(), subSeparators);
                    while (subTokenizer.u()) {
                        field.k(subTokenizer.L());
                        if (field.A("04")) {
                            referenceNumber.k(field.qc(2));
                        }
                        if (field.A("05"))
                        {
                            responseDate.k(field.qc(2));
                        }
                        if (field.A("10"))
                        {
                            this.responseTransactionId.a(field.qc(2), 15);
                        }
                    }
                    // If z finds A0SP inside the last subfield, qm trims the field up to it so the
                    // A0SP test below can match.
                    if (field.z("A0SP") > 0)
                        field.qm(field.z("A0SP"));
                }

                // This test runs for every token after the branches above. An A0SP or R0SP group
                // sets base.i false and hands the field to base.n.bt, which lets the next vE reset
                // base.n's w and s values.
                if (field.A("A0SP") || field.A("R0SP")) {
                    base.i = false;
                    base.n.bt(field.o());
                }
            }
            string time = "";
            System.DateTime now = System.DateTime.Now;
            time = now.ToString("HHmmss");

            // Without an 04 reference from A0DS, responseReference falls back to the local time as
            // HHmmss; 14:05:09 gives 140509.
            if (referenceNumber.J() > 0) {
                responseReference.qy(referenceNumber);
            } else {
                responseReference.k(time);
            }
            return 0;
        }
        /// <summary>
        /// Returns the card type code behind every card-specific branch. Keyed cards use
        /// CreditCard.E on cva.C(). Otherwise a CreditCard parser reads cva.p() and runs Y(), and
        /// any exception is caught. Dr calls this many times, and each call repeats the parse.
        /// </summary>
        public int vv()
        {
            int cardType = 0;
            if (this.cva.n())
                cardType = CreditCard.E(this.cva.C());
            else {
                CreditCard parser = new CreditCard();
                try {
                    parser.s(cva.p());
                    parser.Y();
                    cardType = parser.s();
                } catch (System.Exception) {
                } finally {
                    // The finally block reads parser.s() whether or not parsing threw, so a value
                    // is returned either way.
                    cardType = parser.s();
                }
            }
            return cardType;
        }
    }
}
