/*
 * Builds a request (A10 "204") that refers to an earlier transaction and unpacks the reply into an
 * sMV held in details. Setters store a RetrievalNumber and a TransactionNumber. J() validates them
 * together with the inherited GenKey and hands the request to t(Nq), and DF() copies reply fields
 * read through B(name) into details. Fj() clears details and both references after the base reset,
 * and errors go to the owning seA when there is one.
 */
namespace quadeNex {
    internal sealed class sMJ : ssI {
        private seA owner;
        private int transactionNumber;
        private sMV details = new sMV();
        private Nq retrievalNumber = new Nq();
        public sMJ(object parent, object context) : base(parent, context) {
            if (parent is seA) {
                this.owner = (seA)parent;
            }
            try {
                Fj();
            } catch (Nl) {
            }
        }
        public override void a(int code, string message) {
            if (this.owner != null) this.owner.FireError(code, message);
        }
        public int B(string value) {
            return this.retrievalNumber.i(value);
        }
        public int R(int value) {
            this.transactionNumber = value;
            return 0;
        }
        public string k() {
            return this.retrievalNumber.H();
        }
        public int g() {
            return this.transactionNumber;
        }
        public sMV V() {
            return this.details;
        }
        public override void Fj() {
            base.Fj();
            this.details.cM();
            this.transactionNumber = 0;
            this.retrievalNumber.u();
        }
        /// <summary>
        /// Requires GenKey and either a RetrievalNumber or a nonzero TransactionNumber. The
        /// RetrievalNumber is sent as A86 when present; otherwise A17 is sent, and only for a
        /// positive TransactionNumber.
        /// </summary>
        public int J() {
            Nq request = new Nq();
            bool valid = !(((NK)this).s(base.V()) == 0);
            if (!valid) throw new Nl(593, "A GenKey value must be specified.");
            valid = ((NK)this).s(this.k()) != 0 || this.g() != 0;
            if (!valid) throw new Nl(593, "You must specify the RetrievalNumber or TransactionNumber of the transaction you want to adjust.");
            seq.R(request, "A1", c());
            seq.R(request, "A3", base.V());
            seq.R(request, "A10", "204");
            seq.R(request, "A19", this.f());
            valid = ((NK)this).s(this.k()) <= 0;
            if (!valid) {
                seq.R(request, "A86", this.k());
            } else {
                valid = this.g() <= 0;
                if (!valid) {
                    seq.c(request, "A17", this.g());
                }
            }
            t(request);
            return 0;
        }
        /// <summary>
        /// Fills details one field at a time from the reply. The numeric fields A80, A64 and A91
        /// pass through NK.w to become ints.
        /// </summary>
        protected internal override int DF() {
            int result = 0;
            this.details.J(base.B("A84"));
            this.details.m(base.B("A97"));
            this.details.IE(((NK)this).w(base.B("A80")));
            this.details.y(base.B("A302"));
            this.details.g(base.B("A303"));
            this.details.E(base.B("A301"));
            this.details.w(base.B("A92"));
            ((sso)this.details).H(base.B("A93"));
            this.details.l(base.B("A83"));
            this.details.H(base.B("A88"));
            this.details.A(base.B("A32"));
            this.details.Ib(((NK)this).w(base.B("A64")));
            this.details.V(base.B("A60"));
            this.details.IP(((NK)this).w(base.B("A91")));
            this.details.z(base.B("A66"));
            this.details.IN(base.B("A96"));
            // The flag is true only when R compares A65 with "Y" and returns 0; any other result
            // gives false.
            if (this.R(base.B("A65"), "Y") == 0) {
                this.details.IS(true);
            } else {
                this.details.IS(false);
            }
            this.details.II(base.B("A63"));
            this.details.IJ(base.B("A94"));
            this.details.Im(base.B("A95"));
            ((sso)this.details).w(base.B("A68"));
            this.details.Iy(base.B("A61"));
            sMV target = this.details;
            int isTwo;
            // A62 follows the same pattern: isTwo becomes 1 only when R returns 0 against "2", and
            // IF receives it as a bool.
            if (this.R(base.B("A62"), "2") != 0) isTwo = 0; else isTwo = 1;
            target.IF(isTwo != 0);
            this.details.Ir(base.B("A89"));
            this.details.IC(base.B("A81"));
            this.details.Ig(base.B("A69"));
            this.details.Iu(base.B("A82"));
            // Nested fields are read by path. The buffer is reset to "A330" with i and then "/B1"
            // is appended, giving "A330/B1". Each later block repeats the reset, so the paths
            // never pile up.
            Nq path = new Nq();
            path.i("A330");
            path.W("/");
            path.W("B1");
            this.details.i(((NK)this).w(base.B(path.H())));
            path.i("A330");
            path.W("/");
            path.W("B2");
            this.details.k(base.B(path.H()));
            path.i("A330");
            path.W("/");
            path.W("B4");
            this.details.U(base.B(path.H()));
            path.i("A330");
            path.W("/");
            path.W("B5");
            this.details.A(this.lr(base.B(path.H())));
            path.i("A330");
            path.W("/");
            path.W("B6");
            this.details.s(base.B(path.H()));
            return result;
        }
    }
}
