/*
 * Builds and validates a reversal-style request (A13 "RVR") for an earlier transaction, with an
 * optional partial SettleAmount. Setters store TransactionType (0 to 7), RetrievalNumber and
 * SettleAmount. t() checks these together with the inherited GenKey, TransactionAmount and
 * card-type values, writes the fields through seq.R, and hands the request to the inherited t(Nq).
 * The type drives A10 through f(), A12 through o() and the defaults of the A21 block through
 * l(Nq). Errors go to the owning sVw when the parent is one, and Fj() resets the local state after
 * the base reset.
 */
namespace quadeNex {
    internal sealed class sMA : ssT {
        private sVw owner;
        private int transactionType;
        private Nq retrievalNumber = new Nq();
        private Nq settleAmount = new Nq();
        /// <summary>
        /// The owner stays null unless parent is an sVw, so a() drops errors for any other parent.
        /// An Nl thrown by the first Fj() reset is swallowed, so construction always completes.
        /// </summary>
        public sMA(object parent, object context) : base(parent, context) {
            if (parent is sVw) {
                this.owner = (sVw)parent;
            }
            try {
                Fj();
            } catch (Nl) {
            }
        }
        public override void a(int code, string message) {
            if (this.owner != null) this.owner.FireError(code, message);
        }
        public int y() {
            return this.transactionType;
        }
        public string w() {
            return this.retrievalNumber.H();
        }
        public string s() {
            return this.settleAmount.H();
        }
        public ssf l() {
            return this.NH();
        }
        /// <summary>
        /// Accepts only 0 through 7. For example, 8 or -1 throws Nl 503 and leaves the stored type
        /// unchanged; a valid value returns 0.
        /// </summary>
        public int B(int value) {
            if (!(value < 0 ? false : value < 8)) throw new Nl(503, "Invalid TransactionType.");
            transactionType = value;
            return 0;
        }
        public int R(string value) {
            return retrievalNumber.i(value);
        }
        public int s(string value) {
            return settleAmount.i(value);
        }
        /// <summary>
        /// base.Fj() runs first, then type 0 is restored and both strings are cleared, so a reused
        /// instance starts from the same local state as a new one.
        /// </summary>
        public override void Fj() {
            base.Fj();
            transactionType = 0;
            retrievalNumber.u();
            settleAmount.u();
        }
        /// <summary>
        /// Validation runs in this order: GenKey, then a RetrievalNumber or a nonzero
        /// TransactionNumber, then a positive TransactionAmount (C). Each failure throws Nl 593
        /// before any field is written.
        /// </summary>
        public int t() {
            Nq request = new Nq();
            bool valid = !(((NK)this).s(((ssI)this).V()) == 0);
            if (!valid) throw new Nl(593, "A GenKey value must be specified.");
            valid = ((NK)this).s(this.w()) != 0 || this.J() != 0;
            if (!valid) throw new Nl(593, "You must specify either a RetrievalNumber or TransactionNumber.");
            valid = this.C.v() > 0;
            if (!valid) throw new Nl(593, "You must send a TransactionAmount that is greater than 0.");
            // The SettleAmount checks run only when it is set. Card type 3 from hL(A) is then
            // rejected, and the amount must be positive and not above the TransactionAmount:
            // settle 40 against 100 passes, and 120 against 100 throws.
            valid = ((NK)this).s(this.settleAmount.H()) <= 0;
            if (!valid) {
                valid = !(this.hL(this.A) == 3);
                if (!valid) throw new Nl(593, "Partial reversals are not supported by Amex.");
                valid = this.settleAmount.v() > 0;
                if (!valid) throw new Nl(593, "You must send a SettleAmount that is greater than 0.");
                valid = this.settleAmount.v() <= this.C.v();
                if (!valid) throw new Nl(593, "The SettleAmount cannot be greater than the TransactionAmount.");
            }
            seq.R(request, "A1", c());
            seq.R(request, "A3", ((ssI)this).V());
            seq.R(request, "A10", this.f());
            seq.R(request, "A12", this.o());
            seq.R(request, "A13", "RVR");
            seq.R(request, "A15", this.H());
            seq.R(request, "A19", base.f());
            // The A21 block goes into the request at this point in the field order.
            this.l(request);
            // The RetrievalNumber wins: when set it goes out as A86 and TransactionNumber is left
            // out. A17 is written only when there is no RetrievalNumber and J() is positive.
            valid = ((NK)this).s(w()) <= 0;
            if (!valid) {
                seq.R(request, "A86", this.w());
            } else {
                valid = this.J() <= 0;
                if (!valid) {
                    seq.c(request, "A17", this.J());
                }
            }
            seq.R(request, "A41", this.ON());
            seq.R(request, "A42", this.Ol());
            // A46 "A" is written only when Ob() is true and hL(A) is neither 5 nor 6.
            valid = !(this.Ob() && this.hL(this.A) != 5) || this.hL(this.A) == 6;
            if (!valid) {
                seq.R(request, "A46", "A");
            }
            seq.R(request, "A67", this.g());
            // A68 carries the SettleAmount only for a partial amount. Settle 40 against 100 sends
            // A68, while a settle equal to 100 passes validation but sends no A68.
            valid = ((NK)this).s(settleAmount.H()) <= 0 || !(settleAmount.v() < this.C.v());
            if (!valid) {
                seq.R(request, "A68", this.s());
            }
            seq.R(request, "A69", this.OK());
            // A130 goes out only when Ou() is set and hL(A) is 2.
            valid = ((NK)this).s(this.Ou()) <= 0 || !(this.hL(this.A) == 2);
            if (!valid) {
                seq.R(request, "A130", this.Ou());
            }
            t(request);
            return 0;
        }
        /// <summary>
        /// Maps TransactionType to the A12 code: 1 and 2 give "D", 3 gives "G", 4 and 6 give "F",
        /// and 5 and 7 give "E". Type 0 and any other value fall through to "C".
        /// </summary>
        protected internal string o() {
            switch (this.y()) {
            case 1:
            case 2:
                return "D";
            case 3:
                return "G";
            case 4:
            case 6:
                return "F";
            case 5:
            case 7:
                return "E";
            case 0:
                break;
            }
            return "C";
        }
        /// <summary>
        /// Gives "13" for types 2, 6 and 7 and "10" for every other type, including 0 and 1. t()
        /// writes the result as A10.
        /// </summary>
        protected internal string f() {
            switch (this.y()) {
            case 2:
            case 6:
            case 7:
                return "13";
            case 0:
                break;
            case 1:
                break;
            }
            return "10";
        }
        /// <summary>
        /// Writes the A21 block. Each B field takes the caller's value when its NK.s result is
        /// positive, and otherwise a default chosen by TransactionType.
        /// </summary>
        protected internal int l(Nq request) {
            int result = 0;
            string b1Default = "0";
            string b2Default = "1";
            string b3Default = "0";
            string b4Default = "5";
            string b5Default = "4";
            string b6Default = "0";
            string b9Default = "1";
            // Type 0 keeps the starting defaults when V() is true. When V() is false it switches
            // to B1 "1", B2 "0", B3 "6", B4 "0", B5 "0" and B9 "9". Every other type, listed or
            // not, keeps B1 to B3 and B9 and sets B4 "1", B5 "9" and B6 "B".
            switch (this.y()) {
            case 0:
                if (!this.V()) {
                    b1Default = "1";
                    b2Default = "0";
                    b3Default = "6";
                    b4Default = "0";
                    b5Default = "0";
                    b9Default = "9";
                }
                break;
            case 1:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            default:
                b4Default = "1";
                b5Default = "9";
                b6Default = "B";
                break;
            }
            // The opening and closing A21 tags are written by hand around the B fields, so these
            // fields nest inside that block.
            request.U('<');
            request.W("A21");
            request.U('>');
            seq.R(request, "B1", ((NK)this).s(this.OT()) > 0 ? this.OT() : b1Default);
            seq.R(request, "B2", ((NK)this).s(this.Om()) > 0 ? this.Om() : b2Default);
            seq.R(request, "B3", ((NK)this).s(this.OH()) > 0 ? this.OH() : b3Default);
            seq.R(request, "B4", ((NK)this).s(this.OJ()) > 0 ? this.OJ() : b4Default);
            seq.R(request, "B5", ((NK)this).s(this.Od()) > 0 ? this.Od() : b5Default);
            seq.R(request, "B6", ((NK)this).s(this.OV()) > 0 ? this.OV() : b6Default);
            seq.R(request, "B7", ((NK)this).s(this.OY()) > 0 ? this.OY() : "9");
            seq.R(request, "B8", ((NK)this).s(this.Os()) > 0 ? this.Os() : "9");
            seq.R(request, "B9", ((NK)this).s(this.Oa()) > 0 ? this.Oa() : b9Default);
            seq.R(request, "B10", ((NK)this).s(this.OF()) > 0 ? this.OF() : "0");
            seq.R(request, "B11", ((NK)this).s(this.Ow()) > 0 ? this.Ow() : "0");
            seq.R(request, "B12", ((NK)this).s(this.Oq()) > 0 ? this.Oq() : "1");
            seq.R(request, "B13", ((NK)this).s(this.OP()) > 0 ? this.OP() : "");
            request.W("</");
            request.W("A21");
            request.U('>');
            return result;
        }
    }
}
