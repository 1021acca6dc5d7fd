/*
 * WyO extends WyZ with two follow-up operations, J and h. Each loads an earlier approval code
 * through d, checks the card type from dod.C(), sets K to 23 or 24 and calls base.Sj(). K then
 * switches Sr to 08 or 09, replaces SO with a short layout and drops P8 or RN from SN. SN
 * otherwise writes a tagged trailer whose contents depend on drx.w(dod), WC() and whether dod.n()
 * is true. Se demands a nonzero Z() before base.Se runs, and F copies state into a new WyP.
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

    internal sealed class WyO : WyZ
    {
        public WyO(Object ac, Object ad)
            : base(ac, ad)
        {
            try
            {
                z();
            }
            catch (ru)
            {
            }

            // component is assigned only after z, so callbacks raised during the reset are not
            // forwarded.
            if (ac is Wai)
            {
                component = (Wai)ac;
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

        new public Wys B() 
        {
            Wys ac = dos;
            return ac;
        }

        new public void o(Wys ac)
        {
            dos = ac;
        }

        /// <summary>
        /// z and d both apply Sj(4), p(0) and bD(1). d repeats them so a follow-up always starts
        /// from these settings even if they were changed after construction.
        /// </summary>
        public override void z()
        {
            base.z();
            Sj(4);
            p(0);
            bD(1);
        }

        private int d(string ac)
        {
            Sj(4);
            p(0);
            bD(1);

            // The q check comes after the three resets, so a rejected code still leaves those
            // settings applied.
            if (q(ac) == 0)
                throw new ru(593, "You must pass the approval code from the original transaction to be incremented or reversed.");

            uQ(ac);

            // When dod.n() is false and q(dod.p()) is positive, drw processes dod.p() through s
            // and Z, its results are copied back into dod through J, w and g, and dod.i(4) is
            // applied.
            if (!dod.n() && q(dod.p()) > 0)
            { 
                drw.s(dod.p());
                drw.Z();
                dod.J(drw.R());
                dod.w(drw.d());
                dod.g(drw.k());
                dod.i(4);
            }
            return 0;
        }

        new public int J(string ac)
        {
            d(ac);

            // Only CreditCard.E results 1, 2 and 7 are accepted. The check runs after d has
            // already stored the code and changed dod.
            switch (CreditCard.E(dod.C()))
            {
                case 1:
                case 2:
                case 7:
                    {
                        break;
                    }

                default:
                    {
                        throw new ru(593, "You may only increment ChaseNet, Mastercard, and Visa transactions.");
                    }
            }

            // K must be set before base.Sj() because Sr, SO and SN all consult it. Nothing in this
            // class resets it afterwards.
            K = 23;

            return base.Sj();
        }

        new public int h(string ac)
        {
            d(ac);

            // h inverts J's test: results 3, 8 and 10 are rejected and every other result passes.
            switch (CreditCard.E(dod.C()))
            {
                case 3:
                case 8:
                case 10:
                    {
                        throw new ru(593, "You may only reverse ChaseNet, Discover/JCB/Diners, Mastercard, and Visa transactions.");
                    }

                default:
                    {
                        break;
                    }
            }

            K = 24;
            return base.Sj();
        }

        public override int SO(Message ac)
        {
            // For K 23 or 24 this section is 28, og() in a width of 6, and two more 28 values. Any
            // other K uses base.SO.
            if (K == 23 || K == 24)
            {
                ac.E(28);
                ac.u(og(), 6);
                ac.E(28);
                ac.E(28);

                return 0;
            }
            else
                return base.SO(ac);
        }

        public override string Sr()
        {
            if (K == 23)
                return "08";
            else if (K == 24)
                return "09";
            else
                return base.Sr();
        }

        new public WyP F()
        {
            WyP ac = new WyP();
            ac.h(oZ());
            ac.Sr(RN());
            ac.s(Rj());
            ac.V(Rk());
            ac.R(RS());
            ac.Z(Rp());
            ac.i(Ro());
            ac.E(RR());
            ac.M(RE());
            ac.p(RC());
            ac.Y(RL());
            ac.d(RW());
            ac.k(RT());
            ac.J(RQ());
            ac.w(RX());
            ac.lt(RF());
            ac.lR(Ru());
            ac.lq(drl.o());
            ac.ll(drm.o());
            ac.lO(drn.o());
            ac.lh(dro.o());

            return ac;
        }

        public override int SN(Message ac)
        {
            int ad;
            QQ();
            // ad selects the card-data tag below. For example, ad 2 writes SC with l padded to 32
            // and oj() padded to 28; ad 1 writes VA; ad 4, 5, 6 or 9 write DV; ad 3 writes AD
            // followed by WL().
            ad = drx.w(dod);

            if (dod.n())
            {
                int af;
                af = q(dod.i());

                // CV PI is written when q(dod.i()) is positive or dod.d() is 9 or 2. The digit is
                // dod.d() plus '0', so a d() of 2 writes '2'. VF with the count and dod.i() is
                // added only when the count is positive and d() is 1.
                if (af > 0 || dod.d() == 9 || dod.d() == 2)
                {
                    ac.x("CV");
                    ac.x("PI");
                    ac.E((byte)(dod.d() + '0'));

                    if (af > 0 && dod.d() == 1)
                    {
                        ac.x("VF");
                        ac.o(af);
                        ac.x(dod.i());
                    }

                    ac.E(28);
                }

                if (dqe.J() > 0)
                {
                    ac.x("EI");
                    ac.x(WD());
                    ac.E(28);
                }

                // The SC, VA, DV, AD and VF tags are written only when WC() is 0 or 1.
                if (WC() == 0 || WC() == 1)
                {
                    if (l.J() > 0 || q(oj()) > 0)
                    {
                        if (ad == 2)
                        {
                            ac.x("SC");
                            ac.x(oC());
                            ac.F(l.o(), 32, ' ');
                            ac.F(oj(), 28, ' ');
                            ac.x(oE());
                            ac.x(op());
                            ac.E(28);
                        }
                        else
                        {
                            // The VA, DV and AD branches write bf, a BitPad that has taken l
                            // through qy and then had k and l applied to it.
                            BitPad bf = new BitPad();
                            bf.qy(l);
                            bf.k();
                            bf.l();

                            if (ad == 1)
                            {
                                ac.x("VA");
                                ac.x(bf.o());
                                ac.E(28);
                            }
                            else if (ad == 4 || ad == 5 || ad == 6 || ad == 9)
                            {
                                ac.x("DV");
                                ac.x(bf.o());
                                ac.E(28);
                            }
                            else if (ad == 3)
                            {
                                ac.x("AD");
                                ac.x(bf.o());
                                ac.x(WL());
                                ac.E(28);
                            }
                        }
                    }

                    // The dor-based VF is written only when ad is 1, independently of the tag
                    // chosen above.
                    if (dor.J() > 0 && ad == 1)
                    {
                        BitPad cb = new BitPad();
                        cb.qy(dor);
                        cb.k();
                        cb.l();
                        ac.x("VF");
                        ac.x(cb.o());
                        ac.E(28);
                    }
                }
            }
            else
            {
                // When dod.n() is false, the whole card-data block shrinks to a single 28.
                ac.E(28);
            }

            // K 24 omits P8, and K 23 omits RN further down; every other K writes both when their
            // conditions hold.
            if (K != 24)
            {
                ac.x("P8");
                ac.w(dqq ? '1' : '0');
                ac.w(dqr ? '1' : '0');
                ac.E(28);
            }

            if (dqc.J() > 0)
            {
                ac.x("CD");
                ac.x(dqc.o());
                ac.E(28);
            }

            if (K != 23)
            {
                if (q(Sq()) > 0)
                {
                    ac.x("RN");
                    ac.F(Sq(), 12, ' ');
                    ac.E(28);
                }
            }

            // CF is written when q(WS()) is positive and ad is 2 or 8, or when q(Wg()) is not
            // positive.
            if (q(WS()) > 0 && (ad == 2 || ad == 8 || q(Wg()) <= 0))
            {
                ac.x("CF");
                ac.x(WS());
                ac.E(28);
            }

            if (q(Wg()) > 0 || q(Wa()) > 0 || q(Wh()) > 0 || U)
            {
                // For ad 1 or 7, MT fills every missing part with zeros or a space, and U writes
                // Y. For ad 4, 5, 6 or 9, MT needs a positive q(Wg()) and uses fixed filler in
                // place of Wa(), WS() and U.
                if (ad == 1 || ad == 7)
                {
                    ac.x("MT");
                    ac.x(q(Wg()) > 0 ? Wg() : "000000000000000");
                    ac.x(q(Wa()) > 0 ? Wa() : "0000");
                    ac.x(q(WS()) > 0 ? WS() : " ");
                    ac.x("000000000000");
                    ac.x(" ");
                    ac.x(q(Wh()) > 0 ? Wh() : " ");
                    ac.x(" ");
                    ac.x(U ? "Y" : " ");
                    ac.E(28);
                }
                else if (ad == 4 || ad == 5 || ad == 6 || ad == 9)
                {
                    if (q(Wg()) > 0)
                    {
                        ac.x("MT");
                        ac.x(Wg());
                        ac.x("0000");
                        ac.x(" ");
                        ac.x("000000000000");
                        ac.x(" ");
                        ac.x(q(Wh()) > 0 ? Wh() : " ");
                        ac.x(" ");
                        ac.x(" ");
                        ac.E(28);
                    }
                }
            }

            // Fg appends its part after all tags written above.
            Fg(ac);
            return 0;
        }

        /// <summary>
        /// Unlike WyC and Wyv, the Z() requirement applies whatever Wo() returns, and no Void or
        /// Capture restriction is checked.
        /// </summary>
        public override int Se()
        {
            if (q(WQ()) == 0 && WC() != 4)
                throw new ru(593, "You must set the TransactionAmount before attempting this transaction.");

            if (Z() == 0)
                throw new ru(593, "When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");

            return base.Se();
        }

        private Wai component;
    }
}
