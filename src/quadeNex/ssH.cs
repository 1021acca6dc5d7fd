/*
 * Builds three card requests that share validation and field layout. y() sends A10 "10" with the
 * fullest field set, s() sends "14", and t() sends "13". Each starts with c(false), which checks
 * GenKey, card data and TransactionNumber. Each then writes the A21 block through J(Nq) and the
 * card data through p(Nq) before its optional fields, and ends with the inherited t(Nq). The card
 * data lives on the inherited A object, which o(string) and m() reach. Fj() resets the strings and
 * calls U(true).
 */
namespace quadeNex {
    internal sealed class ssH : ssT {
        private sVb owner;
        private Nq field29 = new Nq();
        private Nq field28 = new Nq();
        public ssH(object parent, object context) : base(parent, context) {
            if (parent is sVb) {
                this.owner = (sVb)parent;
            }
            try {
                Fj();
            } catch (Nl) {
            }
        }
        public override void a(int code, string message) {
            if (this.owner != null) this.owner.FireError(code, message);
        }
        public string m() {
            return this.A.g();
        }
        public string o() {
            return this.field29.H();
        }
        public string U() {
            return this.field28.H();
        }
        public ssp l() {
            return this.NH();
        }
        /// <summary>
        /// E(1) is set on A before the value is stored with Q. Fj() also goes through this setter,
        /// so a reset calls E(1) as well.
        /// </summary>
        public int o(string value) {
            this.A.E(1);
            return this.A.Q(value);
        }
        public int l(string value) {
            return this.field29.i(value);
        }
        public int m(string value) {
            return this.field28.i(value);
        }
        /// <summary>
        /// Clears the card value and the A29 and A28 strings through their setters rather than with
        /// u().
        /// </summary>
        public override void Fj() {
            base.Fj();
            this.o("");
            this.l("");
            this.m("");
            cko.yj();
            this.U(true);
        }
        /// <summary>
        /// The amount check runs before c(false), so a zero TransactionAmount throws before GenKey
        /// or card data are checked.
        /// </summary>
        public int y() {
            int result = 0;
            Nq request = new Nq();
            bool valid = this.C.v() > 0;
            if (!valid) throw new Nl(593, "You must send a TransactionAmount that is greater than 0.");
            this.c(false);
            seq.R(request, "A1", c());
            seq.R(request, "A3", ((ssI)this).V());
            seq.R(request, "A10", "10");
            seq.R(request, "A12", "D");
            seq.R(request, "A15", this.H());
            seq.R(request, "A16", base.s());
            seq.c(request, "A17", this.J());
            seq.R(request, "A18", this.R());
            seq.R(request, "A19", this.f());
            this.J(request);
            this.p(request);
            seq.R(request, "A28", this.U());
            seq.R(request, "A29", this.o());
            seq.R(request, "A41", this.ON());
            seq.R(request, "A42", this.Ol());
            // A46 "A" is added only when Ob() is true and hL(A) is neither 5 nor 6.
            valid = !(this.Ob() && this.hL(this.A) != 5) || this.hL(this.A) == 6;
            if (!valid) {
                seq.R(request, "A46", "A");
            }
            seq.R(request, "A60", ((ssI)this).d());
            seq.R(request, "A67", this.g());
            seq.R(request, "A69", this.OK());
            valid = !this.Nd();
            if (!valid) {
                seq.R(request, "A111", this.Oi());
            }
            // The A115 block is written only when hL(A) is 2 and at least one of Oe() and OC() is
            // set. It then carries both values, Oe() as B1 and OC() as B2, even if one of them is
            // empty.
            valid = !(((NK)this).s(this.OC()) > 0 || ((NK)this).s(this.Oe()) > 0) || !(this.hL(this.A) == 2);
            if (!valid) {
                request.U('<');
                request.W("A115");
                request.U('>');
                seq.R(request, "B1", this.Oe());
                seq.R(request, "B2", this.OC());
                request.W("</");
                request.W("A115");
                request.U('>');
            }
            // A130 needs Ou() to be set and hL(A) to be 2.
            valid = ((NK)this).s(this.Ou()) <= 0 || !(this.hL(this.A) == 2);
            if (!valid) {
                seq.R(request, "A130", this.Ou());
            }
            t(request);
            return result;
        }
        /// <summary>
        /// Unlike y() and t(), this request has no TransactionAmount check and leaves out A15, A46,
        /// A69, A115 and A130.
        /// </summary>
        public int s() {
            int result = 0;
            Nq request = new Nq();
            this.c(false);
            seq.R(request, "A1", c());
            seq.R(request, "A3", ((ssI)this).V());
            seq.R(request, "A10", "14");
            seq.R(request, "A12", "D");
            seq.R(request, "A16", base.s());
            seq.c(request, "A17", this.J());
            seq.R(request, "A18", this.R());
            seq.R(request, "A19", this.f());
            this.J(request);
            this.p(request);
            seq.R(request, "A28", this.U());
            seq.R(request, "A29", this.o());
            seq.R(request, "A41", this.ON());
            seq.R(request, "A42", this.Ol());
            seq.R(request, "A60", ((ssI)this).d());
            seq.R(request, "A67", this.g());
            if (this.Nd()) {
                seq.R(request, "A111", this.Oi());
            }
            t(request);
            return result;
        }
        /// <summary>
        /// Compared with y(), this request leaves out A16, A46, A60, A115 and A130.
        /// </summary>
        public int t() {
            int result = 0;
            Nq request = new Nq();
            bool valid = this.C.v() > 0;
            if (!valid) throw new Nl(593, "You must send a TransactionAmount that is greater than 0.");
            this.c(false);
            seq.R(request, "A1", c());
            seq.R(request, "A3", ((ssI)this).V());
            seq.R(request, "A10", "13");
            seq.R(request, "A12", "D");
            seq.R(request, "A15", this.H());
            seq.c(request, "A17", this.J());
            seq.R(request, "A18", this.R());
            seq.R(request, "A19", this.f());
            this.J(request);
            this.p(request);
            seq.R(request, "A28", this.U());
            seq.R(request, "A29", this.o());
            seq.R(request, "A41", this.ON());
            seq.R(request, "A42", this.Ol());
            seq.R(request, "A67", this.g());
            seq.R(request, "A69", this.OK());
            valid = !this.Nd();
            if (!valid) {
                seq.R(request, "A111", this.Oi());
            }
            t(request);
            return result;
        }
        /// <summary>
        /// Unlike sMA.l, the defaults here are fixed: B1 "0", B2 "1", B3 "B", B4 "1", B5 "9", B6
        /// "B" and B9 "1", with empty defaults for B7, B8 and B10 to B13. A caller's value replaces
        /// a default only when NK.s gives it a positive result.
        /// </summary>
        protected internal int J(Nq request) {
            int result = 0;
            request.U('<');
            request.W("A21");
            request.U('>');
            seq.R(request, "B1", ((NK)this).s(this.OT()) > 0 ? this.OT() : "0");
            seq.R(request, "B2", ((NK)this).s(this.Om()) > 0 ? this.Om() : "1");
            seq.R(request, "B3", ((NK)this).s(this.OH()) > 0 ? this.OH() : "B");
            seq.R(request, "B4", ((NK)this).s(this.OJ()) > 0 ? this.OJ() : "1");
            seq.R(request, "B5", ((NK)this).s(this.Od()) > 0 ? this.Od() : "9");
            seq.R(request, "B6", ((NK)this).s(this.OV()) > 0 ? this.OV() : "B");
            seq.R(request, "B7", ((NK)this).s(this.OY()) > 0 ? this.OY() : "");
            seq.R(request, "B8", ((NK)this).s(this.Os()) > 0 ? this.Os() : "");
            seq.R(request, "B9", ((NK)this).s(this.Oa()) > 0 ? this.Oa() : "1");
            seq.R(request, "B10", ((NK)this).s(this.OF()) > 0 ? this.OF() : "");
            seq.R(request, "B11", ((NK)this).s(this.Ow()) > 0 ? this.Ow() : "");
            seq.R(request, "B12", ((NK)this).s(this.Oq()) > 0 ? this.Oq() : "");
            seq.R(request, "B13", ((NK)this).s(this.OP()) > 0 ? this.OP() : "");
            request.W("</");
            request.W("A21");
            request.U('>');
            return result;
        }
        /// <summary>
        /// When NO() is set, the card data goes out as A108 after an A106 block holding B1 "V" and
        /// B2 NO(). Otherwise the card data goes out as A24 and no A106 is written.
        /// </summary>
        protected internal int p(Nq request) {
            int result = 0;
            if (((NK)this).s(this.NO()) > 0) {
                request.U('<');
                request.W("A106");
                request.U('>');
                seq.R(request, "B1", "V");
                seq.R(request, "B2", this.NO());
                request.W("</");
                request.W("A106");
                request.U('>');
                seq.R(request, "A108", this.m());
            } else {
                seq.R(request, "A24", this.m());
            }
            return result;
        }
        /// <summary>
        /// GenKey is always checked. With skipCardCheck false, as every caller here passes, it also
        /// requires track data or a card number on A and a nonzero TransactionNumber. The return
        /// value comes from NJ(), and the callers ignore it.
        /// </summary>
        protected internal int c(bool skipCardCheck) {
            bool valid = !(((NK)this).s(((ssI)this).V()) == 0);
            if (!valid) throw new Nl(593, "A GenKey value must be specified.");
            valid = skipCardCheck;
            if (!valid) {
                valid = ((NK)this).s(this.A.g()) != 0 || ((NK)this).s(this.A.p()) != 0;
                if (!valid) throw new Nl(593, "You must specify track data or a card number to authorize a transaction.");
                valid = !(this.J() == 0);
                if (!valid) throw new Nl(593, "The TransactionNumber cannot be 0.");
            }
            return this.NJ();
        }
    }
}
