/*
 * Builds and checks an adjust request on top of the ppY request settings, adding three text fields
 * of its own: original amount, adjust value and retrieval number. The constructor links an
 * optional pHL owner and then resets state through Ly, swallowing any bA that Ly throws. O relays
 * errors to that owner. v validates the fields, then writes keyed entries into a fresh Lt with
 * pcB-style helpers from pcb and passes the Lt to A, reusing the ppY helpers IB and In.
 */
namespace ibc160Q
{
    internal sealed class ppH : ppY
    {
        private pHL owner;
        private Lt originalAmount = new Lt();
        private Lt adjustValue = new Lt();
        private Lt retrievalNumber = new Lt();

        public ppH(object aa, object ab)
            : base(aa, ab)
        {
            if (aa is pHL)
            {
                owner = (pHL)aa;
            }
            try
            {
                Ly();
            }
            catch (bA)
            {
            }
        }

        public override void O(int aa, string ab)
        {
            if (owner != null)
            {
                owner.FireError(aa, ab);
            }
        }

        public string S() => originalAmount.U();

        public string A() => adjustValue.U();

        public string J() => retrievalNumber.U();

        public ppX P() => PH();

        /// <summary>
        /// S(string), Y(string) and J() hide the ppY members with the same signatures. A call
        /// through a ppY-typed reference therefore reads or sets ppY's cbk or L, not these fields.
        /// </summary>
        public int S(string value) => originalAmount.m(value);

        public int q(string value) => adjustValue.m(value);
       public int Y(string value) => retrievalNumber.m(value);

        public int v()
        {
            int intVal = 0;
            var request = new Lt();
            // Either identifier is enough on its own: a set retrieval number, or a nonzero
            // transaction number.
            var num = ((bU)this).Y(J()) != 0 || l() != 0;
            if (!num)
            {
                throw new bA(593, "You must specify the RetrievalNumber or TransactionNumber of the transaction you want to adjust.");
            }
            num = ((bU)this).Y(S()) == 0;
            if (num)
            {
                throw new bA(593, "You must specify the OriginalAmount of the transaction you want to adjust.");
            }
            // Level2 data means any of w.n, w.o, w.x or w.q is set. In that case a card number or
            // stripe from Pw() is also required, since IB writes those Level2 values.
            num = ((bU)this).Y(w.n()) <= 0 && ((bU)this).Y(w.o()) <= 0 && ((bU)this).Y(w.x()) <= 0 && ((bU)this).Y(w.q()) <= 0;
            if (!num)
            {
                num = ((bU)this).Y(Pw().F()) != 0 || ((bU)this).Y(Pw().G()) != 0;
                if (!num)
                {
                    throw new bA(593, "You must specify the Card Number or Magnetic Stripe when sending Level2 data in the Adjust transaction.");
                }
            }
            pcb.p(request, "A1", ((ppU)this).t());
            pcb.p(request, "A3", ((ppU)this).J());
            pcb.p(request, "A10", "101");
            pcb.p(request, "A15", S());
            pcb.p(request, "A19", G());
            // When both identifiers are set, only A86 is sent; A17 is used only as the fallback.
            num = ((bU)this).Y(J()) > 0;
            if (num)
            {
                pcb.p(request, "A86", J());
            }
            else
            {
                num = l() > 0;
                if (num)
                {
                    pcb.f(request, "A17", l());
                }
            }
            IB(request);
            num = Z() > 0;
            if (num)
            {
                // A64 is written only for indicators 1 and 2, which In turns into "D" and "P".
                pcb.p(request, "A64", In(Z()));
            }
            pcb.p(request, "A66", tJ());
            pcb.p(request, "A67", Y());
            pcb.p(request, "A68", A());
            num = n() == 3;
            if (num)
            {
                pcb.p(request, "A73", "CAPTURE");
            }
            num = i() > 0;
            if (num)
            {
                pcb.f(request, "A99", i());
            }
            num = r() > 0;
            if (num)
            {
                pcb.f(request, "A100", r());
            }
            A(request);
            // intVal never changes, so v always returns 0; failures surface only as bA.
            return intVal;
        }

        public override void Ly()
        {
            base.Ly();
            originalAmount.h();
            adjustValue.h();
            retrievalNumber.h();
            // Resets the ppX held in a, so a reused object carries no earlier reply values.
            a.Fs();
        }
    }
}
