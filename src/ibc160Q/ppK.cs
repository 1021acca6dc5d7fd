/*
 * Builds and sends the requests for one card account type "C" and several transaction codes. v
 * builds the shared body for codes "10" and "20", R builds code "13", and n, S, J(string, string)
 * and r build their own fields. Each entry point first calls ValidateRequest and then hands the
 * finished request to A. W adds the A21 block and x adds the card or token data. Both choose their
 * values from T.b() and from whether Pu() and Pt() are set. The cash-over amount, the response
 * text and the currency are kept in three local fields. R(bY) exposes those fields by name, and
 * its "RetrieveToken" name triggers the r request.
 */
using IxraRa.SyneLio;

namespace ibc160Q
{
    internal sealed class ppK : ppY
    {
        pHK component = null;
        /// <summary>
        /// ccw holds the cash-over amount (read with d, set with Y). ccx holds the text that af
        /// stores (read with A, set with e). y holds the currency (read with t, set with m).
        /// </summary>
        protected internal Lt ccw = new Lt();
        protected internal Lt ccx = new Lt();
        protected internal Lt y = new Lt();

        public ppK(object interop, object context) : base(interop, context) {
            if (interop is pHK) {
                component = (pHK)(interop);
            }

            try {
                Ly();
            } catch (bA) {
            }
        }

        public override void O(int code, string description) {
            if (component != null) component.FireError(code, description);
        }

        public string d() {
            return ccw.U();
        }

        public string A() {
            return ccx.U();
        }

        public string t() {
            return y.U();
        }

        public ppc v() {
            return ((ppc)((ppY)(this)).PH());
        }

        public int Y(string value) {
            return ccw.m(value);
        }

        public int e(string value) {
            return ccx.m(value);
        }

        public int m(string value) {
            return y.m(value);
        }

        /// <summary>
        /// After the base reset, n(true) is called on the base, the two amounts are emptied, and
        /// the currency is set to "840".
        /// </summary>
        public override void Ly() {
            base.Ly();
            ((ppY)(this)).n(true);

            this.Y("");
            this.e("");
            this.m("840");
        }

        /// <summary>
        /// Dispatches a named item. When item.A() is true, the current value is returned. Otherwise
        /// item.x() is stored and "" is returned. Names not matched here go to base.R.
        /// </summary>
        protected internal override string R(bY item) {
            if (item.o("CashOverAmount")) {
                if (item.A()) {
                    return this.d();
                }
                else {
                    this.Y(item.x());
                    return "";
                }
            }
            else if (item.o("ResponseCashOverAmount")) {
                // This name has no setter branch. When item.A() is false the chain ends without
                // returning, and the item falls through to base.R.
                if (item.A()) {
                    return this.A();
                }
             }
             else if (item.o("CashOverCurrency")) {
                if (item.A()) {
                    return this.t();
                }
                else {
                    this.m(item.x());
                    return "";
                }
            }
            else if (item.o("EMVOnlinePIN")) {
                if (item.A()) {
                    return this.tZ();
                }
                else {
                    this.pZ(item.x());
                    return "";
                }
            }
            else if (item.o("EMVOnlineKSN")) {
                if (item.A()) {
                    return this.PJ();
                }
                else {
                    this.IY(item.x());
                    return "";
                }
            }
            else if (item.o("RetrieveToken")) {
                // Reading this name sends the r request at once, whatever item.A() is, and then
                // returns an empty string.
                this.r();
                return "";
            }

            return base.R(item);
        }

        /// <summary>
        /// Sends code "102" using the given references and amount. It calls ValidateRequest(true),
        /// so no card data and no transaction number are needed once a retrieval number is given.
        /// </summary>
        public int S(string retrievalNumber, string originalAmount, string currencyCode) {
            // Variables
            int result = 0;
            Lt request = new Lt();
            Lt amount;

            // InputValidation
            if (((bU)this).Y(retrievalNumber) == 0 && l() == 0)
                throw new bA(593, "You must specify either a RetrievalNumber or TransactionNumber.");

            amount = new Lt();
            amount.m(originalAmount);
            if (amount.Y() <= 0)
                throw new bA(593, "You must send an OriginalAmount that is greater than 0.");

            // Build Parameters
            ValidateRequest(true);
            // The casts make these calls resolve to ppU's members. In this class, this.t() returns
            // the currency and this.J() sends a code "20" request.
            pcb.p(request, "A1",  ((ppU)(this)).t());
            pcb.p(request, "A3",  ((ppU)(this)).J());
            pcb.p(request, "A10", "102");
            pcb.p(request, "A15", originalAmount);
            pcb.p(request, "A19", G());

            // Unlike ppG, an empty retrieval number here sends A17 even when l() is 0. The check
            // above only needs one of the two to be present.
            if (((bU)this).Y(retrievalNumber) == 0) {
                pcb.f(request, "A17", l());
            } else {
                pcb.p(request, "A86", retrievalNumber);
            }

            pcb.p(request, "A60", currencyCode);

            // SendRequest
            A(request);

            // Return
            return result;
        }

        /// <summary>
        /// Same request as K, except that cbz is set first. v then adds A11 "Y" and A22 "B" and
        /// forces A32 "1".
        /// </summary>
        public int q() {
            // Variables
            int result = 0;
            Lt request = new Lt();

            // InputValidation
            if (this.cbh.Y() <= 0)
                throw new bA(593, "You must send a TransactionAmount that is greater than 0.");

            // Build Parameters
            this.cbz = true;

            // SendRequest
            try
            {
                ValidateRequest(false);
                this.v(request, "10", "C");
                A(request);
            }
            catch (bA ex)
            {
                // cbz is cleared when validation, building or sending throws, so a failed attempt
                // does not leave later requests marked with these fields. On success it stays set.
                this.cbz = false;
                throw ex;
            }

            // Return
            return result;
        }

        /// <summary>
        /// Code "10" without setting cbz. When an earlier q call succeeded and left cbz set, v
        /// still adds the cbz fields, because nothing here clears it.
        /// </summary>
        public int K() {
            // Variables
            int result = 0;
            Lt request = new Lt();

            // InputValidation
            if (this.cbh.Y() <= 0)
                throw new bA(593, "You must send a TransactionAmount that is greater than 0.");

            // Build Parameters
            ValidateRequest(false);
            this.v(request, "10", "C");

            // SendRequest
            A(request);

            // Return
            return result;
        }

        /// <summary>
        /// Code "20" with no amount check. Because of that code, v adds neither the A98 nor the
        /// A130 fields.
        /// </summary>
        public int J() {
            // Variables
            int result = 0;
            Lt request = new Lt();

            // Build Parameters
            ValidateRequest(false);
            this.v(request, "20", "C");

            // SendRequest
            A(request);

            // Return
            return result;
        }

        /// <summary>
        /// Builds through R(request, "C"), which fixes A10 at "13".
        /// </summary>
        public int P() {
            // Variables
            int result = 0;
            Lt request = new Lt();

            // InputValidation
            if (this.cbh.Y() <= 0)
                throw new bA(593, "You must send a TransactionAmount that is greater than 0.");

            // Build Parameters
            ValidateRequest(false);
            this.R(request, "C");

            // SendRequest
            A(request);

            // Return
            return result;
        }

        /// <summary>
        /// Sends code "19" with the approval code, date and time given by the caller. The fields
        /// are the shared ones, without v's conditional blocks.
        /// </summary>
        public int n(string approvalCode, string transactionDate, string transactionTime) {
            // Variables
            int result = 0;
            Lt request = new Lt();
            Lt approval = new Lt();

            // InputValidation
            approval.m(approvalCode);
            // A W value of 0 or above 6 is rejected. Below 6, N gets a space and 6 minus the
            // ((bU)this).Y value of the raw code; for a value of 4 that is 2.
            if (approval.W() == 0 || approval.W() > 6) {
                throw new bA(593, "You must send an ApprovalCode that is 1 to 6 characters in length.");
            }
            else if (approval.W() < 6) {
                approval.N(" ", 6 - ((bU)this).Y(approvalCode));
            }

            // Only the Y value of the date and time is checked, which must be exactly 6; their
            // content is not inspected.
            if (((bU)this).Y(transactionDate) != 6)
                throw new bA(593, "TransactionDate must be in 'MMDDYY' format.");
            if (((bU)this).Y(transactionTime) != 6)
                throw new bA(593, "TransactionTime must be in 'HHMMSS' format.");

            if (this.cbh.Y() <= 0)
                throw new bA(593, "You must send a TransactionAmount that is greater than 0.");

            // Build Parameters
            ValidateRequest(false);
            pcb.p(request, "A1",  ((ppU)(this)).t());
            pcb.p(request, "A3",  ((ppU)(this)).J());
            pcb.p(request, "A10", "19");
            pcb.p(request, "A12", "C");
            pcb.p(request, "A14", ((ppU)(this)).x() ? "RPT" : "");
            pcb.p(request, "A15", base.P());
            pcb.p(request, "A16", "");
            pcb.f(request, "A17", l());
            pcb.p(request, "A18", e());
            pcb.p(request, "A19", G());
            this.W(request);
            x(request);
            pcb.p(request, "A41", ((ppU)(this)).tP());
            pcb.p(request, "A42", ((ppU)(this)).tu());
            pcb.p(request, "A60", this.m());
            this.IB(request);
            pcb.p(request, "A67", this.Y());
            pcb.p(request, "A81", transactionDate);
            pcb.p(request, "A82", transactionTime);
            pcb.p(request, "A84", approval.U());

            // SendRequest
            A(request);

            // Return
            return result;
        }

        /// <summary>
        /// The amount is checked on the caller's string, not on cbh. An empty or non-positive
        /// amount throws before the reference check.
        /// </summary>
        public int J(string retrievalNumber, string amount) {
            // Variables
            int result = 0;
            Lt request = new Lt();
            Lt value = new Lt();

            // InputValidation
            value.m(amount);
            if (value.W() == 0 || value.Y() <= 0)
                throw new bA(593, "You must send a TransactionAmount that is greater than 0.");
            if (((bU)this).Y(retrievalNumber) == 0 && l() == 0)
                throw new bA(593, "You must specify either a RetrievalNumber or TransactionNumber.");

            // Build Parameters
            ValidateRequest(true);
            this.n(request, retrievalNumber, amount);

            // SendRequest
            A(request);

            // Return
            return result;
        }

        /// <summary>
        /// Sends code "5T" with A79 "TKR" and A32 "1". ValidateRequest(false) still needs card data
        /// or a token, and a nonzero transaction number.
        /// </summary>
        public int r() {
            // Variables
            int result = 0;
            Lt request = new Lt();

            // Build Parameters
            ValidateRequest(false);
            pcb.p(request, "A1",  ((ppU)(this)).t());
            pcb.p(request, "A3",  ((ppU)(this)).J());
            pcb.p(request, "A10", "5T");
            pcb.p(request, "A12", "C");
            this.W(request);
            this.x(request);
            pcb.p(request, "A32", "1");
            pcb.p(request, "A41", tP());
            pcb.p(request, "A42", tu());
            pcb.p(request, "A48", this.tt());
            pcb.p(request, "A79", "TKR");

            // SendRequest
            this.A(request);

            // Return
            return result;
        }

        /// <summary>
        /// Fills the shared request body for q, K and J. Each conditional block depends on cbz,
        /// IW(T), Pf() or the transaction code. Always returns 0.
        /// </summary>
        protected internal int v(Lt request, string transactionCode, string accountType) {
            // Variables
            int result = 0;

            // Build Parameters
            pcb.p(request, "A1",  ((ppU)(this)).t());
            pcb.p(request, "A3",  ((ppU)(this)).J());
            pcb.p(request, "A10", transactionCode);
            // cbz controls three fields: A11 here, A22 below and, through the A32 condition, A32.
            pcb.p(request, "A11", this.cbz ? "Y" : "");
            pcb.p(request, "A12", accountType);
            pcb.p(request, "A14", ((ppU)(this)).x() ? "RPT" : "");
            // A15 is "0" only for code "14"; the callers in this class pass "10" or "20", so they
            // always get base.P().
            pcb.p(request, "A15", transactionCode == "14" ? "0" : base.P());
            pcb.p(request, "A16", base.q());
            pcb.f(request, "A17", l());
            pcb.p(request, "A18", e());
            pcb.p(request, "A19", G());
            this.W(request);

            if (this.cbz){
                pcb.p(request, "A22", "B");
            }

            this.x(request);

            // A32 "1" is sent when any of these holds: cbz is set, o() is false, or a Pu() value
            // exists.
            if (this.cbz || !o() || ((bU)this).Y(this.Pu()) > 0) {
                pcb.p(request, "A32", "1");
            }

            pcb.p(request, "A41", tP());
            pcb.p(request, "A42", tu());

            if (this.ta() && this.IW(T) != 5 && this.IW(T) != 6) {
                pcb.p(request, "A46", "A");
            }

            pcb.p(request, "A48", this.tt());
            pcb.p(request, "A60", this.m());
            this.IB(request);
            pcb.p(request, "A67", this.Y());
            pcb.p(request, "A69", this.tq());
            pcb.p(request, "A94", this.tg());
            pcb.p(request, "A79", PP() ? "TKR" : "");
            // A98 "DLY" is possible only for code "10", and then only when n() returns 1.
            if (transactionCode == "10") {
                if (this.n() == 1) {
                    pcb.p(request, "A98", "DLY");
                }
            }

            // The A43 cash-over block is sent only when IW(T) is 4 and a cash-over amount was set.
            // Its B3 is this class's currency, "840" unless changed.
            if (this.IW(T) == 4 && ((bU)this).Y(d()) > 0) {
                request.R('<');
                request.Q("A43");
                request.R('>');

                pcb.p(request, "B1", "30");
                pcb.p(request, "B2", "80");
                pcb.p(request, "B3", this.t());
                pcb.p(request, "B4", "C");
                pcb.p(request, "B5", this.d());
                request.Q("</");
                request.Q("A43");
                request.R('>');
            }
 
            if (Pf())
            {
                pcb.p(request, "A111", tx());
            }

            // The A115 block needs IW(T) == 2 and at least one of tr() or tk() to be non-empty. B1
            // and B2 are sent even if one of them is empty.
            if ((((bU)this).Y(this.tr()) > 0 || ((bU)this).Y(this.tk()) > 0) && this.IW(T) == 2) {
                request.R('<');
                request.Q("A115");
                request.R('>');

                pcb.p(request, "B1", tk());
                pcb.p(request, "B2", this.tr());

                request.Q("</");
                request.Q("A115");
                request.R('>');
            }

            // Code "20" never gets A130, even when tY() is set and IW(T) is 2.
            if (transactionCode != "20") {
                if (((bU)this).Y(this.tY()) > 0 && this.IW(T) == 2) {
                    pcb.p(request, "A130", this.tY());
                }
            }

            // Return
            return result;
        }

        /// <summary>
        /// Code "13" body. Unlike v, it has no cbz fields, no A43, A115 or A130 blocks, and no A98.
        /// </summary>
        protected internal int R(Lt request, string accountType) {
            // Variables
            int result = 0;

            // Build Parameters
            pcb.p(request, "A1",  ((ppU)(this)).t());
            pcb.p(request, "A3",  ((ppU)(this)).J());
            pcb.p(request, "A10", "13");
            pcb.p(request, "A12", accountType);
            pcb.p(request, "A14", ((ppU)(this)).x() ? "RPT" : "");
            pcb.p(request, "A15", base.P());
            pcb.p(request, "A16", base.q());
            pcb.f(request, "A17", l());
            pcb.p(request, "A18", e());
            pcb.p(request, "A19", G());
            this.W(request);
            this.x(request);

            // A28 and A29 are added only when both Gx and Gr have a nonzero W() and Pf() is true.
            if (Gx.W() > 0 && Gr.W() > 0 && Pf()) {
                pcb.p(request, "A28", Gr.U());
                pcb.p(request, "A29", Gx.U());
            }

            // Here A32 depends only on Pu(), unlike in v.
            if (((bU)this).Y(this.Pu()) > 0)
                pcb.p(request, "A32", "1");

            pcb.p(request, "A41", tP());
            pcb.p(request, "A42", tu());
            pcb.p(request, "A69", this.tq());
            pcb.p(request, "A79", PP() ? "TKR" : "");

            if (Pf()) 
            {
                pcb.p(request, "A111", tx());
            }

            return result;
        }

        /// <summary>
        /// Fills the A21 block. Defaults are chosen by T.b(), then replaced as a set when Pu() is
        /// present, and finally overridden field by field by the caller-set values.
        /// </summary>
        protected internal int W(Lt request) {
            // Variables
            int result = 0;
            pcA track = new pcA();
            string defaultB2 = "0";
            string defaultB3 = "0";
            string defaultB6 = "0";
            string defaultB1, defaultB4, defaultB5;

            // Value Mapping
            switch (this.T.b()) {
                // For types 0 and 1, the track text T.G() is handed to pcA. B3 becomes "W" only
                // when DO() gives 3 and T.r() is non-empty; otherwise it is "B".
                case 0:
                case 1:
                    defaultB2 = "1";
                    track.W(this.T.G());
                    track.Dy();
                    if (track.DO() == 3 && ((bU)this).Y(this.T.r()) > 0)
                        defaultB3 = "W";
                    else
                        defaultB3 = "B";
                    defaultB6 = "B";
                    break;
                case 2:
                case 3:
                case 7:
                    defaultB2 = "1";
                    // For types 2, 3 and 7, B3 is "V" when pcA.F of T.F() gives 3 and T.r() is
                    // set, and "6" otherwise. B6 is "A" only for type 7.
                    if (pcA.F(this.T.F()) == 3 && ((bU)this).Y(this.T.r()) > 0) {
                        defaultB3 = "V";
                    } else
                        defaultB3 = "6";
                    defaultB6 = this.T.b() == 7 ? "A" : "B";
                    break;
                case 5:
                case 6:
                    defaultB2 = "W";
                    defaultB3 = "A";
                    defaultB6 = "A";
                    break;
                // Any other type, including 4, takes these defaults without error here; x throws
                // for such types unless Pu() is set.
                default:
                    defaultB2 = "1";
                    defaultB3 = "0";
                    defaultB6 = "B";
                    break;
            }

            defaultB1 = "0";
            defaultB4 = "5";
            defaultB5 = "4";
            // A Pu() value replaces all six switch defaults, so for example B3 becomes "1"
            // whatever T.b() chose. The switch still runs first.
            if (((bU)this).Y(Pu()) > 0) {
                defaultB1 = "1";
                defaultB2 = "0";
                defaultB3 = "1";
                defaultB4 = "0";
                defaultB5 = "0";
                defaultB6 = "0";
            }

            // Build Parameters
            request.R('<');
            request.Q("A21");
            request.R('>');
            // For type 7 with T.r() set, pcA.F giving 3 and no Pu() or overrides, B1 through B6
            // come out as 0, 1, V, 5, 4, A.
            pcb.p(request, "B1", ((bU)this).Y(this.tw()) > 0 ? this.tw() : defaultB1);
            pcb.p(request, "B2", ((bU)this).Y(this.tE()) > 0 ? this.tE() : defaultB2);
            pcb.p(request, "B3", ((bU)this).Y(this.tH()) > 0 ? this.tH() : defaultB3);
            pcb.p(request, "B4", ((bU)this).Y(this.tl()) > 0 ? this.tl() : defaultB4);
            pcb.p(request, "B5", ((bU)this).Y(this.tf()) > 0 ? this.tf() : defaultB5);
            pcb.p(request, "B6", ((bU)this).Y(this.tM()) > 0 ? this.tM() : defaultB6);
            pcb.p(request, "B7", ((bU)this).Y(this.tB()) > 0 ? this.tB() : "9");
            pcb.p(request, "B8", ((bU)this).Y(this.ts()) > 0 ? this.ts() : "9");
            pcb.p(request, "B9", ((bU)this).Y(this.tD()) > 0 ? this.tD() : "1");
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

        /// <summary>
        /// The virtual entry point to the A21 block; it delegates to W.
        /// </summary>
        public override int aN(Lt request) {
            return this.W(request);
        }

        /// <summary>
        /// Adds the card data. A Pu() value sends only the A110 block and returns early. Otherwise
        /// A106 is added when Pt() is set, and the fields that follow depend on T.b().
        /// </summary>
        protected internal int x(Lt request) {
            // Variables
            int result = 0;
            Lt formatted = new Lt();

            // Returning here skips the T.b() switch, so an unsupported entry type does not throw
            // when Pu() is set.
            if (((bU)this).Y(this.Pu()) > 0) {
                request.R('<');
                request.Q("A110");
                request.R('>');
                pcb.p(request, "B1", this.Pu());
                pcb.p(request, "B2", this.T.kr());
                request.Q("</");
                request.Q("A110");
                request.R('>');

                return result;
            }

            // When Pt() is set, the A106 block is added in addition to the type-specific fields
            // below, which then switch to their A107, A108 or A109 forms.
            if (((bU)this).Y(this.Pt()) > 0) {
                request.R('<');
                request.Q("A106");
                request.R('>');
                pcb.p(request, "B1", "V");
                pcb.p(request, "B2", this.Pt());
                request.Q("</");
                request.Q("A106");
                request.R('>');
            }

            // Value Mapping
            switch (this.T.b()) {
                // Types 0 and 5 send T.G() as A107 when Pt() is set, and as A23 otherwise. Types 1
                // and 6 do the same with A108 and A24.
                case 0:
                case 5:
                    pcb.p(request, ((bU)this).Y(this.Pt()) > 0 ? "A107" : "A23", this.T.G());
                    break;
                case 1:
                case 6:
                    pcb.p(request, ((bU)this).Y(this.Pt()) > 0 ? "A108" : "A24", this.T.G());
                    break;
                case 2:
                case 3:
                case 7:
                    // With Pt() set, F, kr and r go into one A109 block. Without it, they go out
                    // as A25, A26 and a formatted A31, with IL adding its fields in between.
                    if (((bU)this).Y(this.Pt()) > 0) {
                        request.R('<');
                        request.Q("A109");
                        request.R('>');
                        pcb.p(request, "B1", this.T.F());
                        pcb.p(request, "B2", this.T.kr());
                        pcb.p(request, "B3", this.T.r());
                        request.Q("</");
                        request.Q("A109");
                        request.R('>');
                    } else {
                        pcb.p(request, "A25", this.T.F());
                        pcb.p(request, "A26", this.T.kr());
                        this.IL(request);
                        this.f(formatted, this.T.r());
                        pcb.p(request, "A31", formatted.U());
                    }
                    break;
                // Type 4 and any unlisted type end here with bA 593. Because v and R call W before
                // x, W's fields are already in the request when this throws.
                default:
                    throw new bA(593, "Unsupported Entry Data Source.");
            }

            // Return
            return result;
        }

        /// <summary>
        /// A GenKey is always needed. When byReference is false, at least one of T.G(), T.F() or
        /// Pu() must also be set, and l() must be nonzero. Callers ignore the Pl() result.
        /// </summary>
        private int ValidateRequest(bool byReference) 
        {
            // Validation
            if (((bU)this).Y(((ppU)(this)).J()) == 0)
                throw new bA(593, "A GenKey value must be specified.");
            if (byReference == false) {
                if (((bU)this).Y(this.T.G()) == 0 && ((bU)this).Y(this.T.F()) == 0 && ((bU)this).Y(this.Pu()) == 0)
                    throw new bA(593, "You must specify track data, a card number, or a token to authorize a transaction.");
                if (l() == 0)
                    throw new bA(593, "The TransactionNumber cannot be 0.");
            }
            return Pl();
        }

        /// <summary>
        /// e is this class's setter, so the text built by d(request, "30", "80") is stored in ccx.
        /// A() and ResponseCashOverAmount then report that text. The base af result is returned.
        /// </summary>
        protected internal override int af() {
            int result = 0;
            Lt request = new Lt();

            d(request, "30", "80");
            e(request.U());

            return result + base.af();
        }
    }
}
