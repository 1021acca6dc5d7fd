/*
 * Builds and sends one reversal request for an earlier transaction, which the original is found by
 * through either a retrieval number or a transaction number. Callers set the transaction type with
 * r, the retrieval number with t and an optional settle amount with e, and then call S. S
 * validates these values against the inherited amount and GenKey. It then assembles the request
 * fields, calls F to add the A21 block, and hands the result to A. The transaction type selects
 * the A10 and A12 codes through K and x, and it selects the A21 defaults in F.
 */
using IxraRa.SyneLio;

namespace ibc160Q
{
    internal sealed class ppG : ppY
    {
        /// <summary>
        /// Set only when the interop object passed to the constructor is a pHd; errors are
        /// forwarded to it through O.
        /// </summary>
        pHd component = null;
        private int transactionType;
        private Lt retrievalNumber = new Lt();
        private Lt settleAmount = new Lt();

        /// <summary>
        /// Ly runs once here to set the starting values. Any bA it throws is caught and dropped, so
        /// the object is still created.
        /// </summary>
        public ppG(object interop, object context) : base(interop, context) {
            if (interop is pHd) {
                component = (pHd)(interop);
            }

            try {
                Ly();
            } catch (bA) {
            }
        }

        /// <summary>
        /// Reports an error only when a pHd component was supplied; otherwise the call has no
        /// effect.
        /// </summary>
        public override void O(int code, string description) {
            if (component != null) component.FireError(code, description);
        }

        public int J() {
            return transactionType;
        }

        public string m() {
            return retrievalNumber.U();
        }

        public string e() {
            return settleAmount.U();
        }

        public ppX t() {
            return ((ppX)(((ppY)(this)).PH()));
        }

        /// <summary>
        /// Accepts 0 through 7 only, which are the cases that x and K map. Any other value throws
        /// bA 503 and leaves the stored type unchanged.
        /// </summary>
        public int r(int value) {
            if (value < 0 || value >= 8)
                throw new bA(503, "Invalid TransactionType.");
            else {
                transactionType = value;
                return 0;
            }
        }

        public int t(string value) {
            return retrievalNumber.m(value);
        }

        public int e(string value) {
            return settleAmount.m(value);
        }

        /// <summary>
        /// Resets the transaction type to 0 and calls h on both text fields after the base reset,
        /// so S sees a fresh state after Ly.
        /// </summary>
        public override void Ly() {
            base.Ly();
            this.transactionType = 0;
            this.retrievalNumber.h();
            this.settleAmount.h();
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure throws bA 593 before anything is
        /// built. The return value stays 0.
        /// </summary>
        public int S() {
            // Variables
            int result = 0;
            Lt request = new Lt();

            // InputValidation
            if (((bU)this).Y(((ppU)(this)).J()) == 0)
                throw new bA(593, "A GenKey value must be specified.");
            // At least one reference is needed. When both are present, the retrieval number wins
            // further down and the transaction number is not sent.
            if (((bU)this).Y(this.m()) == 0 && l() == 0)
                throw new bA(593, "You must specify either a RetrievalNumber or TransactionNumber.");
            if (cbh.Y() <= 0)
                throw new bA(593, "You must send a TransactionAmount that is greater than 0.");
            // These checks apply only when a settle amount was given. A settle amount of 60
            // against a transaction amount of 50 fails here. The IW(T) == 3 case is rejected
            // before any amounts are compared.
            if (((bU)this).Y(this.settleAmount.U()) > 0)
            {
                if (this.IW(T) == 3)
                    throw new bA(593, "Partial reversals are not supported by Amex.");
                if (settleAmount.Y() <= 0)
                    throw new bA(593, "You must send a SettleAmount that is greater than 0.");
                if (settleAmount.Y() > cbh.Y())
                    throw new bA(593, "The SettleAmount cannot be greater than the TransactionAmount.");
            }

            // Build Parameters
            pcb.p(request, "A1",  ((ppU)(this)).t());
            // The cast makes the call resolve to ppU's J() rather than this class's J(), which
            // returns the transaction type.
            pcb.p(request, "A3",  ((ppU)(this)).J());
            pcb.p(request, "A10", this.K());
            pcb.p(request, "A12", this.x());
            pcb.p(request, "A13", "RVR");
            pcb.p(request, "A15", this.P());
            pcb.p(request, "A19", G());
            F(request);
            // A86 and A17 are never sent together: the retrieval number takes priority, and A17 is
            // used only when the number is above zero.
            if (((bU)this).Y(this.m()) > 0)
            {
                pcb.p(request, "A86", this.m());
            } else if (l() > 0)
            {
                pcb.f(request, "A17", l());
            }
            pcb.p(request, "A41", tP());
            pcb.p(request, "A42", tu());
            if (this.ta() && this.IW(T) != 5 && this.IW(T) != 6)
            {
                pcb.p(request, "A46", "A");
            }
            pcb.p(request, "A67", this.Y());
            // A68 is added only for a smaller settle amount. With a transaction amount of 50, a
            // settle amount of 20 sends A68=20. A settle amount of 50 passes validation but omits
            // A68.
            if (((bU)this).Y(this.settleAmount.U()) > 0 && this.settleAmount.Y() < cbh.Y())
            {
                pcb.p(request, "A68", this.e());
            }
            pcb.p(request, "A69", this.tq());

            if (((bU)this).Y(this.tY()) > 0 && this.IW(T) == 2)
            {
                pcb.p(request, "A130", this.tY());
            }

            // SendRequest
            A(request);

            // Return
            return result;
        }

        /// <summary>
        /// Maps the transaction type to the A12 code. For example, 1 and 2 give "D", 3 gives "G", 4
        /// and 6 give "F", and 5 and 7 give "E". Type 0 falls through to "C".
        /// </summary>
        protected internal string x() {
            switch (this.J())
            {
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
            }
            return "C";
        }

        /// <summary>
        /// Types 2, 6 and 7 give A10 "13"; every other type gives "10".
        /// </summary>
        protected internal string K() {
            switch (this.J())
            {
                case 2:
                case 6:
                case 7:
                    return "13";
            }
            return "10";
        }

        /// <summary>
        /// Fills the A21 block. Each B value comes from the caller-set inherited field when that
        /// field is non-empty; otherwise the per-type default below is used. Always returns 0.
        /// </summary>
        protected internal int F(Lt request) {
            // Variables
            int result = 0;
            string defaultB1 = "0";
            string defaultB2 = "1";
            string defaultB3 = "0";
            string defaultB4 = "5";
            string defaultB5 = "4";
            string defaultB6 = "0";
            string defaultB9 = "1";

            // Value Mapping
            switch (this.J())
            {
                // Type 0 keeps the starting defaults only when o() is true. When o() is false, B1,
                // B2, B3, B4, B5 and B9 become 1, 0, 6, 0, 0 and 9, and B6 stays "0". Any nonzero
                // type changes B4, B5 and B6 to 1, 9 and B.
                case 0:
                    if (!this.o())
                    {
                        defaultB1 = "1";
                        defaultB2 = "0";
                        defaultB3 = "6";
                        defaultB4 = "0";
                        defaultB5 = "0";
                        defaultB9 = "9";
                    }
                    break;
                default:
                    defaultB4 = "1";
                    defaultB5 = "9";
                    defaultB6 = "B";
                    break;
            }

            // Build Parameters
            request.R('<');
            request.Q("A21");
            request.R('>');
            // Worked case: for type 3 with no overrides, B1 through B13 come out as
            // 0,1,0,1,9,B,9,9,1,0,0,1 and an empty B13.
            pcb.p(request, "B1", ((bU)this).Y(this.tw()) > 0 ? this.tw() : defaultB1);
            pcb.p(request, "B2", ((bU)this).Y(this.tE()) > 0 ? this.tE() : defaultB2);
            pcb.p(request, "B3", ((bU)this).Y(this.tH()) > 0 ? this.tH() : defaultB3);
            pcb.p(request, "B4", ((bU)this).Y(this.tl()) > 0 ? this.tl() : defaultB4);
            pcb.p(request, "B5", ((bU)this).Y(this.tf()) > 0 ? this.tf() : defaultB5);
            pcb.p(request, "B6", ((bU)this).Y(this.tM()) > 0 ? this.tM() : defaultB6);
            pcb.p(request, "B7", ((bU)this).Y(this.tB()) > 0 ? this.tB() : "9");
            pcb.p(request, "B8", ((bU)this).Y(this.ts()) > 0 ? this.ts() : "9");
            pcb.p(request, "B9", ((bU)this).Y(this.tD()) > 0 ? this.tD() : defaultB9);
            pcb.p(request, "B10", ((bU)this).Y(this.tc()) > 0 ? this.tc() : "0");
            pcb.p(request, "B11", ((bU)this).Y(this.tn()) > 0 ? this.tn() : "0");
            pcb.p(request, "B12", ((bU)this).Y(this.to()) > 0 ? this.to() : "1");
            pcb.p(request, "B13", ((bU)this).Y(this.tV()) > 0 ? this.tV() : "");
            request.Q("</");
            request.Q("A21");
            request.R('>');

            // Return
            return result;
        }
    }
}
