/*
 * WyL extends WyZ with transaction types numbered 0 to 12, each mapped to a two-character code in
 * Sr and a type-dependent message layout. Starters such as eN, eJ, eF, ex, ev, SH and d pick a
 * type through p, sometimes choosing an alternate type depending on voiceAuthCode, and then call
 * eg. eg clears the response buffers, assembles a Message from the header and body writers in an
 * order set by the type, and passes it to Fu and then uK. SI parses tagged response strings into
 * four response buffers, and eq copies those buffers with the base state into a Wyq held in dny. z
 * restores defaults, and j exposes three settings by name.
 */
using System;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
namespace calvirix
{
    using qo = WbC;
    using ey = WbC.qx;
    using rz = WbC.qq;

    internal sealed class WyL : WyZ
    {
        public WyL(Object ac, Object ad)
            : base(ac, ad)
        {
            // An ru thrown during the reset is swallowed. Because component is still null while z
            // runs, no callback raised there is forwarded.
            try
            {
                z();
            }
            catch (ru)
            {
            }
            if (ac is Wah)
            {
                component = (Wah)ac;
            }
        }

        public override void f(int ac, string ad)
        {
            if (component != null)
                component.FireError(ac, ad);
        }

        public override void Sy(byte[] ac)
        {
            if (component != null)
                component.FireDataPacketIn(ac);
        }

        public override void SG(byte[] ac)
        {
            if (component != null)
                component.FireDataPacketOut(ac);
        }

        new public int o()
        {
            int ac;
            ac = transactionType;
            return ac;
        }

        new public bool J()
        {
            bool ac;
            ac = activationFlag;
            return ac;
        }

        new public string F()
        {
            string ac;
            ac = longIdentifier.o();
            return ac;
        }

        new public string x()
        {
            string ac;
            ac = shortIdentifier.o();
            return ac;
        }

        new public int g()
        {
            int ac;
            ac = cardSequenceNumber;
            return ac;
        }

        new public int C()
        {
            int ac;
            ac = totalCardsActivated;
            return ac;
        }

        new public bool k()
        {
            bool ac;
            ac = optionFlag;
            return ac;
        }

        public override string Sq()
        {
            string ac;
            ac = posRetrievalNumber.o();
            return ac;
        }

        new public string u()
        {
            string ac;
            ac = voiceAuthCode.o();
            return ac;
        }

        new public int E(bool ac)
        {
            activationFlag = ac;
            return 0;
        }

        new public int R(bool ac)
        {
            optionFlag = ac;
            return 0;
        }

        /// <summary>
        /// k and w both go through drx.m, passing 6 and 10 respectively as the third argument; n
        /// calls k on longIdentifier with no such argument.
        /// </summary>
        new public int k(string ac)
        {
            int ad;
            ad = drx.m(voiceAuthCode, ac, 6);
            return ad;
        }

        new public int w(string ac)
        {
            int ad;
            ad = drx.m(shortIdentifier, ac, 10);
            return ad;
        }

        new public int n(string ac)
        {
            int ad;
            ad = longIdentifier.k(ac);
            return ad;
        }

        /// <summary>
        /// Accepts 0 through 12, exactly the range Sr maps. A negative value or 13 and above throws
        /// ru 511 and leaves transactionType unchanged. p is the only assignment of
        /// transactionType, so every stored type is within this range.
        /// </summary>
        new public int p(int ac)
        {
            if (ac < 0 || ac >= 13)
                throw new ru(511, "Invalid Transaction Type.");
            transactionType = ac;
            return 0;
        }

        new public int C(int ac)
        {
            // Values from 0 to 99 inclusive are stored; anything outside throws ru 511 before the
            // field changes. B applies the same range to totalCardsActivated.
            if (ac < 0 || ac > 99)
                throw new ru(511, "Invalid value for CardSequenceNumber. Must be between 1 and 99.");
            cardSequenceNumber = ac;
            return 0;
        }

        new public int B(int ac)
        {
            if (ac < 0 || ac > 99)
                throw new ru(511, "Invalid value for TotalCardsActivated. Must be between 1 and 99.");
            totalCardsActivated = ac;
            return 0;
        }

        /// <summary>
        /// The third argument is 12, which matches the 12-wide space padding that SN applies when
        /// it writes the RN tag.
        /// </summary>
        public override int Sm(string ac)
        {
            int af;
            af = drx.m(posRetrievalNumber, ac, 12);
            return af;
        }

        /// <summary>
        /// A null ac skips validation and is stored. A non-null ac is accepted only when g() is 1,
        /// 2, 3, 4 or 7; otherwise ru 511 is thrown and dod keeps its previous value.
        /// </summary>
        public override void SH(Wby ac)
        {
            if (ac != null)
            {
                switch (ac.g())
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 7:
                        {
                            break;
                        }

                    default:
                        {
                            throw new ru(511, "Invalid Entry Data Source.");
                        }
                }
            }

            dod = ac;
        }

        new public string s()
        {
            string ac;
            ac = responseB4.o();
            return ac;
        }

        new public string w()
        {
            string ac;
            ac = responseB1.o();
            return ac;
        }

        new public string eo()
        {
            string ac;
            ac = responseB5.o();
            return ac;
        }

        new public string ee()
        {
            string ac;
            ac = responseB3.o();
            return ac;
        }

        /// <summary>
        /// base.z runs first, then the type and defaults are set. Both counts become 1, which is
        /// inside the 0 to 99 range their setters enforce. The identifiers are cleared, both flags
        /// are set false, and voiceAuthCode is reset through N.
        /// </summary>
        public override void z()
        {
            base.z();
            Sj(0);
            p(0);
            this.B(1);
            this.C(1);
            this.n("");
            this.w("");
            this.E(false);
            this.R(false);
            voiceAuthCode.N();
        }

        /// <summary>
        /// When voiceAuthCode.J() is 0, type 0 is used; otherwise type 4 is used. eJ pairs types 3
        /// and 6 the same way, and eF pairs types 1 and 5.
        /// </summary>
        new public int eN()
        {
            int result;
            if (voiceAuthCode.J() == 0)
                p(0);
            else
                p(4);
            result = eg();
            return result;
        }

        new public int eJ()
        {
            int result;
            if (voiceAuthCode.J() == 0)
                p(3);
            else
                p(6);
            result = eg();
            return result;
        }

        /// <summary>
        /// bw("0.00") is applied before type 12 is selected. In eg, type 12 writes only uV, Se, Sl
        /// and Sq and skips SO and SN, and in Sq it gets two extra 28 values.
        /// </summary>
        public override int SH()
        {
            bw("0.00");
            p(12);
            return eg();
        }

        /// <summary>
        /// up receives ac when q(ac) is positive and falls back to RQ() otherwise. Type 7 then
        /// makes eg require dsc and build the short layout.
        /// </summary>
        new public int d(string i, string ac)
        {
            uO(i);
            up(q(ac) > 0 ? ac : RQ());
            p(7);
            return eg();
        }

        new public int eF()
        {
            int result;
            if (voiceAuthCode.J() == 0)
                p(1);
            else
                p(5);
            result = eg();
            return result;
        }

        new public int ex()
        {
            bw("0.00");
            p(10);
            return eg();
        }

        new public int ev()
        {
            p(11);
            return eg();
        }

        /// <summary>
        /// SI runs first so response buffers left from an earlier call are cleared before the new
        /// exchange. bN is set to 0 for every type and raised to 4 only on the type 7 path.
        /// </summary>
        new public int eg()
        {
            Message ag = new Message();
            SI();
            bN(0);
            if (o() == 7)
            {
                // Type 7 without dsc content throws ru 546 before anything is written to the
                // message.
                if (dsc.J() == 0)
                    throw new ru(546, "You must set the ReferenceNumber before attempting this transaction.");


                bN(4);

                // The type 7 order is uV, SO, Sq. SO then writes oh() and dod.C() instead of the
                // card-data layout.
                uV(ag);
                SO(ag);
                Sq(ag);
            }
            else
            {
                // For every other type the order is uV, Se, Sl, Sq. Type 12 stops there, and all
                // remaining types append SO and SN.
                uV(ag);
                Se(ag);
                Sl(ag);
                Sq(ag);
                if (o() != 12)
                {
                    SO(ag);
                    SN(ag);
                }
            }

            this.Fu(ag);

            // Fu receives the finished message before uK is called, and uK's result is what eg
            // returns.
            return this.uK(ag);
        }

        /// <summary>
        /// The base state is reset first, then the four response buffers that SI fills are cleared.
        /// </summary>
        public override void SI()
        {
            base.SI();
            responseB4.N();
            responseB1.N();
            responseB5.N();
            responseB3.N();
        }

        /// <summary>
        /// The codes are not sequential. Types 0 to 5 map to 70 to 75, 6 maps to 77, 7 to 78, 8 to
        /// 80, 9 to 81, 10 to 82, 11 to 83 and 12 to 79. The empty default cannot be reached
        /// because p rejects any other value.
        /// </summary>
        public override string Sr()
        {
            switch (o())
            {
                case 0:
                    return "70";

                case 1:
                    return "71";

                case 2:
                    return "72";

                case 3:
                    return "73";

                case 4:
                    return "74";

                case 5:
                    return "75";

                case 6:
                    return "77";

                case 7:
                    return "78";

                case 8:
                    return "80";

                case 9:
                    return "81";

                case 10:
                    return "82";

                case 11:
                    return "83";

                case 12:
                    return "79";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Every type except 7 opens with two 28 values, and type 12 adds two more. Then come
        /// "014", F() space-padded to 15 and x() space-padded to 10, followed by one character and
        /// four digits; for example, type 0 with g() 3 and C() 1 writes N and then 0301.
        /// </summary>
        public override int Sq(Message ac)
        {
            if (o() != 7)
            {
                ac.E(28);
                ac.E(28);

                if (o() == 12)
                {
                    ac.E(28);
                    ac.E(28);
                }
            }

            ac.x("014");
            ac.F(F(), 15, ' ');
            ac.F(x(), 10, ' ');

            // Y is written only for type 3 with activationFlag set; every other combination writes
            // N.
            if (o() == 3 && J())
            {
                ac.w('Y');
            }
            else
            {
                ac.w('N');
            }

            switch (o())
            {
                case 0:
                case 1:
                case 4:
                case 5:
                    {
                        ac.C(g(), 2, '0');
                        ac.C(C(), 2, '0');
                        break;
                    }

                // Type 2 writes 00 in place of the card sequence number but still writes the
                // two-digit total.
                case 2:
                    {
                        ac.x("00");
                        ac.C(C(), 2, '0');
                        break;
                    }

                default:
                    {
                        ac.x("0000");
                        break;
                    }
            }

            ac.E(28);

            return 0;
        }

        /// <summary>
        /// QQ runs on both paths. Type 7 writes oh() in a width of 8 and dod.C(), each followed by
        /// 28. Other types write 28, then voiceAuthCode only for types 4, 5, 6 or 9, then four more
        /// 28 values, and one more 28 unless dod.n() is true.
        /// </summary>
        public override int SO(Message ac)
        {
            QQ();

            if (o() == 7)
            {
                ac.u(oh(), 8);
                ac.E(28);
                ac.x(dod.C());
                ac.E(28);

                return 0;
            }
            else
            {
                ac.E(28);

                if (o() == 4 || o() == 5 || o() == 6 || o() == 9)
                {
                    ac.x(u());
                }

                ac.E(28);
                ac.E(28);
                ac.E(28);
                ac.E(28);

                if (dod.n())
                {
                    return 0;
                }

                ac.E(28);
            }

            return 0;
        }

        /// <summary>
        /// TA and Y are always written first. CVPI1VF, the q count and dod.i() follow only when
        /// dod.n() is true and q(dod.i()) is positive. P1 carries dqn, dqo and dqp, with dqp
        /// space-padded to 20; P2 is fixed text.
        /// </summary>
        public override int SN(Message ac)
        {
            ac.x("TA");
            ac.w('Y');
            ac.E(28);
            QQ();

            if (dod.n())
            {
                int ad;
                ad = q(dod.i());

                if (ad > 0)
                {
                    ac.x("CVPI1VF");
                    ac.o(ad);
                    ac.x(dod.i());
                    ac.E(28);
                }
            }

            ac.x("P1");
            ac.x(dqn.o());
            ac.x(dqo.o());
            ac.F(dqp.o(), 20, ' ');
            ac.E(28);
            ac.x("P2");
            ac.x("");
            ac.x("4C");
            ac.x("40");
            ac.x("10");
            ac.x("76");
            ac.x("08");
            ac.E(28);
            ac.x("P8");

            // The first P8 character reflects dqq only for type 3 and is 0 for every other type;
            // the second always reflects dqr.
            if (o() == 3)
                ac.w(dqq ? '1' : '0');
            else
                ac.w('0');

            ac.w(dqr ? '1' : '0');
            ac.E(28);

            // DU writes 0 and then base.C() minus one, so a base.C() of 2 writes 1 after the 0.
            if (base.C() != 0)
            {
                ac.x("DU");
                ac.w('0');
                ac.o(base.C() - 1);
                ac.E(28);
            }

            if (dqc.J() > 0)
            {
                ac.x("CD");
                ac.x(dqc.o());
                ac.E(28);
            }

            if (posRetrievalNumber.J() > 0)
            {
                ac.x("RN");
                ac.F(posRetrievalNumber.o(), 12, ' ');
                ac.E(28);
            }

            return 0;
        }

        /// <summary>
        /// Null or empty input returns 0 without parsing. Tags are tested in order (CVVR, B1, B3,
        /// B4, B5, FB), and each passes its own length to qc: 4 for CVVR and 2 for the rest. FB
        /// throws ru 601 with a message built from qc(2); anything unmatched goes to base.SI.
        /// </summary>
        public override int SI(string ac)
        {
            BitPad ad = new BitPad();

            if (ac == null || ac.Length == 0)
                return 0;

            ad.k(ac);

            if (ad.A("CVVR"))
                return dpe.a(ad.qc(4), 1);
            else if (ad.A("B1"))
                return responseB1.k(ad.qc(2));
            else if (ad.A("B3"))
                return responseB3.k(ad.qc(2));
            else if (ad.A("B4"))
                return responseB4.k(ad.qc(2));
            else if (ad.A("B5"))
                return responseB5.k(ad.qc(2));
            else if (ad.A("FB"))
            {
                BitPad af = new BitPad();
                af.k("Block Activation Failed for Card number ");
                af.p(ad.qc(2));
                throw new ru(601, af.o());
            }
            else
                return base.SI(ac);
        }

        /// <summary>
        /// Creates a new Wyq and replaces dny on every call. R and k are called through a WyP cast
        /// so the base members run instead of Wyq's hiding ones. The later uncast calls store the
        /// buffers: s() through Sr to B4, w() through k to B1, eo() through o to B5, and ee()
        /// through R to B3.
        /// </summary>
        new public void eq()
        {
            dny = new Wyq();
            dny.h(oZ());
            dny.Sr(s());
            dny.s(Rj());
            dny.V(Rk());
            ((WyP)dny).R(RS());
            dny.Z(Rp());
            dny.i(Ro());
            dny.M(RE());
            dny.p(RC());
            dny.Y(RL());
            dny.d(RW());
            ((WyP)dny).k(RT());
            dny.J(RQ());
            dny.w(RX());
            dny.k(w());
            dny.o(eo());
            dny.R(ee());
        }

        new public Wyq eC()
        {
            eq();
            return dny;
        }

        /// <summary>
        /// Each recognized name is read when c.e() is true and written otherwise, with an empty
        /// string returned after a write. SVTransactionType writes through p, so an out-of-range
        /// value throws ru 511.
        /// </summary>
        protected internal override string j(FunctionArguments c)
        {
            if (c.E("POSRetrievalNumber"))
            {
                if (c.e())
                    return Sq();
                else
                {
                    Sm(c.F());
                }
            }
            else if (c.E("SVTransactionType"))
            {
                if (c.e())
                    return o().ToString() ?? "";
                else
                {
                    p(c.q());
                }
            }
            else if (c.E("VoiceAuthCode"))
            {
                if (c.e())
                    return this.u();
                else
                {
                    k(c.F());
                }
            }
            else
                return base.j(c);
            return "";
        }

        /// <summary>
        /// Holds the Wyq built by the most recent eq and stays null until eq runs; eC always
        /// rebuilds it before returning it.
        /// </summary>
        internal Wyq dny;

        private Wah component;
        private int transactionType;
        private bool activationFlag;
        private BitPad longIdentifier = new BitPad();
        private int cardSequenceNumber;
        private int totalCardsActivated;
        private BitPad shortIdentifier = new BitPad();
        private bool optionFlag;
        private BitPad posRetrievalNumber = new BitPad();
        private BitPad voiceAuthCode = new BitPad();

        private BitPad responseB4 = new BitPad();
        private BitPad responseB1 = new BitPad();
        private BitPad responseB5 = new BitPad();
        private BitPad responseB3 = new BitPad();
    }
}
