/*
 * Builds an adjust request (A10 "101") for an earlier transaction identified by a RetrievalNumber
 * or a TransactionNumber. Callers set OriginalAmount, SettleAmount and RetrievalNumber. s() then
 * validates these with inherited values, writes the fields through seq.R and hands the request to
 * t(Nq). Fj() clears the three strings and runs cko.yj() after the base reset.
 */
namespace quadeNex {
    internal sealed class ssG : ssT {
        private sVq owner;
        private Nq originalAmount = new Nq();
        private Nq settleAmount = new Nq();
        private Nq retrievalNumber = new Nq();
        public ssG(object parent, object context) : base(parent, context) {
            if (parent is sVq) {
                this.owner = (sVq)parent;
            }
            try {
                Fj();
            } catch (Nl) {
            }
        }
        public override void a(int code, string message) {
            if (this.owner != null) this.owner.FireError(code, message);
        }
        public string B() {
            return originalAmount.H();
        }
        public string R() {
            return settleAmount.H();
        }
        public string n() {
            return retrievalNumber.H();
        }
        public ssf V() {
            return this.NH();
        }
        public int B(string value) {
            return originalAmount.i(value);
        }
        public int x(string value) {
            return settleAmount.i(value);
        }
        public int H(string value) {
            return retrievalNumber.i(value);
        }
        public int s() {
            Nq request = new Nq();
            bool valid = ((NK)this).s(n()) != 0 || this.J() != 0;
            if (!valid) throw new Nl(593, "You must specify the RetrievalNumber or TransactionNumber of the transaction you want to adjust.");
            valid = !(((NK)this).s(B()) == 0);
            if (!valid) throw new Nl(593, "You must specify the OriginalAmount of the transaction you want to adjust.");
            // valid stays true only when ckl's A(), c(), s() and p() are all empty. If any of them
            // is set (Level2 data, per the message), a card number or stripe from NT() is also
            // required.
            valid = ((NK)this).s(ckl.A()) <= 0 && ((NK)this).s(ckl.c()) <= 0 && ((NK)this).s(ckl.s()) <= 0 && !(((NK)this).s(ckl.p()) > 0);
            if (!valid) {
                valid = ((NK)this).s(this.NT().p()) != 0 || ((NK)this).s(this.NT().g()) != 0;
                if (!valid) throw new Nl(593, "You must specify the Card Number or Magnetic Stripe when sending Level2 data in the Adjust transaction.");
            }
            seq.R(request, "A1", c());
            seq.R(request, "A3", ((ssI)this).V());
            seq.R(request, "A10", "101");
            seq.R(request, "A15", B());
            seq.R(request, "A19", f());
            // A RetrievalNumber is sent as A86 and then A17 is left out. A17 is sent only for a
            // positive TransactionNumber.
            valid = ((NK)this).s(n()) <= 0;
            if (!valid) {
                seq.R(request, "A86", n());
            } else {
                valid = this.J() <= 0;
                if (!valid) {
                    seq.c(request, "A17", this.J());
                }
            }
            ha(request);
            // Optional fields follow: A64 through hb(z()) when z() is positive, A73 "CAPTURE" only
            // when d() is 3, and A99 and A100 only when x() and i() are positive. A68 is written
            // in every case, even when SettleAmount is empty.
            valid = z() <= 0;
            if (!valid) {
                seq.R(request, "A64", hb(z()));
            }
            seq.R(request, "A66", Or());
            seq.R(request, "A67", g());
            seq.R(request, "A68", R());
            valid = !(d() == 3);
            if (!valid) {
                seq.R(request, "A73", "CAPTURE");
            }
            valid = x() <= 0;
            if (!valid) {
                seq.c(request, "A99", x());
            }
            valid = i() <= 0;
            if (!valid) {
                seq.c(request, "A100", i());
            }
            t(request);
            return 0;
        }
        public override void Fj() {
            base.Fj();
            originalAmount.u();
            settleAmount.u();
            retrievalNumber.u();
            cko.yj();
        }
    }
}
