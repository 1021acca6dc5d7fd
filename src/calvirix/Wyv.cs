/*
 * Wyv extends WyZ with a d flag and a Wyi field t. It rejects Sj values 0 and 3, and z defaults to
 * Sj(1). Se runs its checks in order before base.Se, with extra ones when d is set. E copies state
 * into a new Wyu, and error and packet callbacks go to a WaX component when the constructor
 * receives one.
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

    internal sealed class Wyv : WyZ
    {
        public Wyv(Object ac, Object ad)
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
            if (ac is WaX)
            {
                component = (WaX)ac;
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

        new public bool n()
        {
            bool ad;
            ad = d;
            return ad;
        }

        new public int n(bool ac)
        {
            d = ac;
            return 0;
        }

        /// <summary>
        /// 0 and 3 throw ru 593 without reaching the base. Every other value is passed on for
        /// base.Sj to accept or reject.
        /// </summary>
        public override int Sj(int ac)
        {
            int af;
            switch (ac)
            {
                case 0:
                case 3:
                    {
                        throw new ru(593, "You cannot send restaurant or retail transactions as card not present.");
                    }

                default:
                    {
                        af = base.Sj(ac);
                        return af;
                    }
            }
        }

        public override void z()
        {
            base.z();
            Sj(1);

        }

        new public Wyi o()
        {
            Wyi ac;
            ac = t;
            return ac;
        }

        new public void o(Wyi ac)
        {
            t = ac;
        }

        new public Wyu E()
        {
            Wyu ac = new Wyu();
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

        public override int Se()
        {
            // The card-number check is skipped when d is true; that path instead requires
            // q(dod.p()) to be nonzero further down.
            if (!d && q(dod.C()) == 0)
                throw new ru(593, "You must set the card number.");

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

                // C here is the inherited one, since Wyv does not hide C.
                if (C() != 0)
                    throw new ru(593, "Duplicate Checking must be disabled (do not send indicator) when using the Terminal Capture SettlementMode.");
            }

            // This applies to every transaction here and runs after the Wo() checks.
            if (q(M()) == 0)
                throw new ru(593, "You must set an InvoiceNumber for e-commerce and direct-marketing transactions.");

            if (n())
            {
                if (Wo() == 1)
                    throw new ru(593, "Only Host Capture SettlementMode is supported for Pinless Debit transactions.");

                if (WC() != 0 && WC() != 3 && WC() != 4)
                    throw new ru(593, "Only Sale, Credit, and Void transactions are supported for Pinless Debits.");

                // In the d path, WC() of 4 also needs drz to be 0 or 3; with drz of 1 this throws
                // ru 508.
                if (WC() == 4 && drz != 0 && drz != 3)
                {
                    throw new ru(508, "Void type is not known.  Ensure that a Sale or Credit transaction was performed prior to calling VoidTransaction.");
                }

                if (q(dod.p()) == 0)
                    throw new ru(593, "You must set the card MagneticStripe.");
            }

            return base.Se();
        }

        private WaX component;
    }
}
