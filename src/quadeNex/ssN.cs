/*
 * Adapts the transaction base class to a component owner. It restricts the transaction type,
 * checks refund and prepaid-card rules before sending, and chooses the send path by card type.
 * Packet, error, connect and disconnect events are forwarded to the owner when the owner is an
 * sVo. The constructor runs Fj, so a new instance starts from its defaults.
 */
namespace quadeNex
{
    sealed class ssN : sAw
    {
        private sVo component;

        /// <summary>
        /// Any owner that is not an sVo leaves component null, and the event overrides below then
        /// skip the component call.
        /// </summary>
        public ssN(object owner, object context) : base(owner, context)
        {
            if (owner is sVo)
            {
                this.component = (sVo)owner;
            }
            // An Nl thrown by the first reset is swallowed, so construction still completes.
            try
            {
                Fj();
            }
            catch (Nl)
            {
            }
        }

        public override void Fj()
        {
            base.Fj();
            qJ("@");
            tD(true);
            return;
        }

        /// <summary>
        /// Only transaction types whose category (bq) is 2 or 3 are accepted.
        /// </summary>
        public int l(int value)
        {
            // The ternary is true when bq gives 2, and otherwise only when it gives 3.
            if (!(bq(value) == 2 ? false : !(bq(value) == 3)))
                return bM(value);
            else
                throw new Nl(503, "Invalid value for TransactionType.");
        }

        public int V()
        {
            return ha();
        }

        /// <summary>
        /// Sets fields from the transaction type and then sends. qr gets "Y" only for type 23, and
        /// types 20 and 24 set qV to "0" and clear l. Every type except 16 has z cleared. When hr()
        /// is 3 the send goes through base.Lv, and otherwise through ht.
        /// </summary>
        public int B()
        {
            int result = 0;

            bool skip = !(ha() == 23);

            if (!skip)
                qr("Y");
            else
                qr("N");

            skip = ha() != 20 && !(ha() == 24);

            if (!skip)
            {
                qV("0");

                l("");
            }

            skip = ha() == 16;

            if (!skip)
                z("");

            tD(true);

            skip = !(hr() == 3);

            if (!skip)
                result = base.Lv();
            else
                result = ht();

            return result;
        }

        /// <summary>
        /// Runs before base.DM. A type 16 refund needs a non-empty hl(), and a W.c() of 0 is
        /// accepted only when hr() is 3. When hr() is 3, any non-empty o() is rejected.
        /// </summary>
        protected internal override int DM()
        {
            bool skip = !(V() == 16);

            if (!skip)
            {
                skip = !(((NK)this).s(hl()) == 0);

                if (!skip)
                    throw new Nl(593, "OriginalPurchaseDate is required for refund transactions.");
            }

            skip = W.c() != 0 || hr() == 3;

            if (!skip)
                throw new Nl(593, "Track1 data is only valid for prepaid cards.");

            skip = !(hr() == 3);

            if (!skip)
            {
                skip = ((NK)this).s(o()) <= 0;

                if (!skip)
                    throw new Nl(593, "CashBack is not applicable for prepaid cards.");
            }

            return base.DM();
        }

        /// <summary>
        /// Only type 23 may be settled; every other type throws 593 before base.LP runs.
        /// </summary>
        public string d()
        {
            if (!(ha() == 23))
                throw new Nl(593, "Only Prepaid Card Purchase transactions can be settled.");

            return base.LP();
        }

        /// <summary>
        /// Packet and error events go only to the component; their base versions are not called.
        /// </summary>
        public override void Lb(byte[] data)
        {
            if (component != null)
                component.FireDataPacketIn(data);

            return;
        }

        public override void LN(byte[] data)
        {
            if (component != null)
                component.FireDataPacketOut(data);

            return;
        }

        public override void a(int code, string description)
        {
            if (component != null)
                component.FireError(code, description);

            return;
        }

        /// <summary>
        /// Connect and disconnect run the base handler first and then notify the component.
        /// </summary>
        public override void L(int code, string description)
        {
            base.L(code, description);

            if (component != null)
                component.FireConnected(code, description);

            return;
        }

        public override void e(int code, string description)
        {
            base.e(code, description);

            if (component != null)
                component.FireDisconnected(code, description);

            return;
        }

        /// <summary>
        /// ResponseBankId can only be read here: a read returns ho(), while a write falls through
        /// to base.P.
        /// </summary>
        protected internal override string P(Nb setting)
        {
            bool skip = !setting.s("ResponseBankId");

            if (!skip)
            {
                skip = !setting.m();

                if (!skip)
                    return ho();
            }

            return base.P(setting);
        }
    }
}
