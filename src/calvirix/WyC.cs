/*
 * WyC extends WyZ with a T flag and several string fields, allows only Sj values 0, 1 and 2, and
 * forwards error and packet callbacks to a WaO component when the constructor's first argument is
 * one. The constructor runs z, which resets the base and selects Sj(0); any ru thrown there is
 * swallowed. J stores O and then sets dot from O.J(), clearing the four related fields when it is
 * 0. o copies the current state into a new WyX, and Se adds checks for Wo() of 1 before handing
 * over to base.Se.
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

    internal sealed class WyC : WyZ
    {
        public WyC(Object ac, Object ad)
            : base(ac, ad)
        {
            // An ru thrown by the reset is swallowed so construction still completes. component is
            // assigned only afterwards, so any f, Sy or SG call made during z is not forwarded.
            try
            {
                z();
            }
            catch (ru)
            {
            }
            if (ac is WaO)
            {
                component = (WaO)ac;
            }
        }

        /// <summary>
        /// The call is dropped unless the constructor stored a WaO.
        /// </summary>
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

        public override void z()
        {
            base.z();
            Sj(0);

        }

        new public bool E()
        {
            bool ac;
            ac = dqq;
            return ac;
        }

        new public string R()
        {
            string ac;
            ac = dow.o();
            return ac;
        }

        new public string k()
        {
            string ac;
            ac = dov.o();
            return ac;
        }

        new public string w()
        {
            string ac;
            ac = m.o();
            return ac;
        }

        new public string n()
        {
            string ac;
            ac = O.o();
            return ac;
        }

        new public string p()
        {
            string ac;
            ac = dou.o();
            return ac;
        }

        new public int T(bool ac)
        {
            dqq = ac;
            return 0;
        }

        new public int A(string ac)
        {
            int ad;
            // A, C and E pass the same 9 and 4 to drx.F and differ only in the target field; V
            // calls k on dou directly and takes no such arguments.
            ad = drx.F(dow, ac, 9, 4);
            return ad;
        }

        new public int C(string ac)
        {
            int ad;
            ad = drx.F(dov, ac, 9, 4);
            return ad;
        }

        new public int E(string ac)
        {
            int ad;
            ad = drx.F(m, ac, 9, 4);
            return ad;
        }

        new public int V(string ac)
        {
            int ad;
            ad = dou.k(ac);
            return ad;
        }

        /// <summary>
        /// Always returns 0, whatever drx.F reports. When O.J() is 0 after the store, dot is
        /// cleared and A, C, E and V are each reset with an empty string; otherwise dot is set.
        /// </summary>
        new public int J(string ac)
        {
            int ad = 0;
            drx.F(O, ac, 9, 4);

            if (O.J() == 0)
            {
                dot = false;
                A("");
                C("");
                E("");
                V("");
            }
            else
            {
                dot = true;
            }
            return ad;
        }

        /// <summary>
        /// Only 0, 1 and 2 reach base.Sj. Any other value throws ru 593, and this method changes
        /// nothing first; z relies on 0 passing.
        /// </summary>
        public override int Sj(int ac)
        {
            switch (ac)
            {
                case 0:
                case 1:
                case 2:
                    {
                        return base.Sj(ac);
                    }

                default:
                    {
                        throw new ru(593, "IndustryType not supported by the PTHealthCare component.");
                    }
            }
        }

        new public string C()
        {
            return drl.o();
        }

        new public string B()
        {
            return drk.o();
        }

        /// <summary>
        /// A new WyX is built on every call. The override Sr receives B() and stores WyX's
        /// firstValue, and this.C() goes to WyX.o, which stores secondValue. Sr is applied twice
        /// with the same B() value.
        /// </summary>
        new public WyX o()
        {
            WyX ac = new WyX();
            ac.h(oZ());
            ac.Sr(B());
            ac.s(Rj());
            ac.V(Rk());
            ac.R(RS());
            ac.Z(Rp());
            ac.i(Ro());
            ac.M(RE());
            ac.p(RC());
            ac.Y(RL());
            ac.d(RW());
            ac.k(RT());
            ac.J(RQ());
            ac.w(RX());
            ac.lt(RF());
            ac.lR(Ru());
            ac.Sr(B());
            ac.o(this.C());
            ac.lq(drl.o());
            ac.ll(drm.o());
            ac.lO(drn.o());
            ac.lh(dro.o());

            return ac;
        }

        /// <summary>
        /// The checks run in order, so a missing amount is reported before any settlement-mode
        /// error. The Wo() of 1 block rejects WC() 2 or 4, a zero Z() and a nonzero base.C() before
        /// base.Se runs.
        /// </summary>
        public override int Se()
        {
            if (q(WQ()) == 0 && WC() != 4)
                throw new ru(593, "You must set the TransactionAmount before attempting this transaction.");

            if (Wo() == 1)
            {
                if (WC() == 2 || WC() == 4)
                {
                    throw new ru(593, "Void and Capture transactions are not supported in this SettlementMode.");
                }

                if (Z() == 0)
                    throw new ru(593, "When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");

                // base.C is named explicitly because this class hides C() with its own
                // string-returning getter.
                if (base.C() != 0)
                    throw new ru(593, "Duplicate Checking must be disabled (do not send indicator) when using the Terminal Capture SettlementMode.");
            }

            return base.Se();
        }

        private WaO component;
    }
}
