/*
 * Builds and sends card-transaction requests for Authorize, Verify, Sale, Credit, Force, Capture
 * and RetrieveToken. Each operation first runs guard checks that throw bA with code 593, then
 * fills a fresh Lt with keyed entries through pcb.p and pcb.f, and finally passes it to A.
 * WritePosData and WriteCardData add the shared point-of-sale group and the card or token data.
 * The transaction type and six string fields set here also feed defaults through GetEciValue and
 * GetPosEntryValue. The same fields can be read or written by name through R, and the constructor
 * resets them all through Ly.
 */
namespace ibc160Q {
    internal sealed class ProPayV2 : ppY {
        /// <summary>
        /// Set only when the constructor's parent is a pHr; it stays null otherwise, and O then
        /// drops every error.
        /// </summary>
        private pHr owner;
        /// <summary>
        /// Only 0 to 3 are accepted by SetTransactionType. It chooses the ECI default, the B1 and
        /// B3 defaults in WritePosData, and whether WriteCardData writes A31.
        /// </summary>
        private int transactionType;
        /// <summary>
        /// Each Lt field is created with the object, so the getters and setters work even before Ly
        /// runs; Ly then sets each one to "".
        /// </summary>
        private Lt eci = new Lt();
        private Lt cavv = new Lt();
        private Lt xid = new Lt();
        private Lt posEnvironmentIndicator = new Lt();
        private Lt ucafSecurityLevel = new Lt();
        private Lt ucafData = new Lt();

        public ProPayV2(object parent,object context) : base(parent,context){
            if (parent is pHr) {
                owner = (pHr)parent;
            }
            // Any bA thrown while resetting is caught and discarded, so the constructor still
            // returns an object.
            try {
                Ly();
            } catch (bA) {
            }
        }

        /// <summary>
        /// Passes the code and message on to the owner's FireError; with no owner, the call does
        /// nothing.
        /// </summary>
        public override void O(int code,string message) {
            if(owner != null) owner.FireError(code,message);
        }

        public int GetTransactionType() {
            return transactionType;
        }

        public string GetEci() {
            return eci.U();
        }

        public string GetCavv() {
            return cavv.U();
        }

        public string GetXid() {
            return this.xid.U();
        }

        public string GetPosEnvironmentIndicator() {
            return posEnvironmentIndicator.U();
        }

        public string GetUcafSecurityLevel() {
            return ucafSecurityLevel.U();
        }

        public string GetUcafData() {
            return ucafData.U();
        }

        /// <summary>
        /// Reads "A90" through q rather than the cavv field, so it can differ from GetCavv.
        /// </summary>
        public string GetResponseCavv() {
            return q("A90");
        }

        /// <summary>
        /// Reads "A39" through q; requests write the UCAF security level under that same key.
        /// </summary>
        public string GetResponseUcaf() {
            return q("A39");
        }

        public ppc GetResponse() {
            return PH();
        }

        /// <summary>
        /// Values 0 to 3 are stored and return 0; anything else, such as 4, throws bA 503 and
        /// leaves the stored type unchanged.
        /// </summary>
        public int SetTransactionType(int value) {
            switch (value) {
                case 0:
                case 1:
                case 2:
                case 3:
                    transactionType = value;
                    return 0;
                default:
                    throw new bA(503,"Invalid TransactionType.");
            }
        }

        public int SetEci(string value) {
            return eci.m(value);
        }

        public int SetCavv(string value) {
            return cavv.m(value);
        }

        public int SetXid(string value) {
            return this.xid.m(value);
        }

        public int SetPosEnvironmentIndicator(string value) {
            return posEnvironmentIndicator.m(value);
        }

        public int SetUcafSecurityLevel(string value) {
            return ucafSecurityLevel.m(value);
        }

        public int SetUcafData(string value) {
            return ucafData.m(value);
        }

        /// <summary>
        /// Runs base.Ly first, then resets local state. After this the type is 0, so GetEciValue
        /// gives "7" and GetPosEntryValue gives "5" unless explicit values are set.
        /// </summary>
        public override void Ly() {
            base.Ly();
            SetTransactionType(0);
            SetEci("");
            this.SetCavv("");
            SetXid("");
            SetPosEnvironmentIndicator("");
            SetUcafSecurityLevel("");
            SetUcafData("");
            n(false);
        }

        /// <summary>
        /// Matches the property name against each supported name in turn. For the six settable
        /// fields, a true property.A() returns the getter's value; otherwise property.x() goes to
        /// the setter and "" is returned. Names that match nothing fall through to base.R.
        /// </summary>
        protected internal override string R(bY property) {
            if (property.o("ECI")) {
                if (property.A()) return GetEci();
                 else {
                    SetEci(property.x());
                    return "";
                 }
            }
             else {
                if (property.o("CAVV")) {
                    if (property.A()) return this.GetCavv();
                     else {
                        this.SetCavv(property.x());
                        return "";
                     }
                }
                 else {
                    if (property.o("XID")) {
                        if (property.A()) return this.GetXid();
                         else {
                            SetXid(property.x());
                            return "";
                         }
                    }
                     else {
                        if (property.o("POSEnvironmentIndicator")) {
                            if (property.A()) return GetPosEnvironmentIndicator();
                             else {
                                SetPosEnvironmentIndicator(property.x());
                                return "";
                             }
                        }
                         else {
                            if (property.o("UCAFSecurityLevel")) {
                                if (property.A()) return GetUcafSecurityLevel();
                                 else {
                                    SetUcafSecurityLevel(property.x());
                                    return "";
                                 }
                            }
                             else {
                                if (property.o("UCAFData")) {
                                    if (property.A()) return GetUcafData();
                                     else {
                                        SetUcafData(property.x());
                                        return "";
                                     }
                                }
                                 else {
                                    // ResponseCAVV and ResponseUCAF do not check A(), so a write
                                    // attempt also just returns the response value.
                                    if (property.o("ResponseCAVV")) {
                                        return GetResponseCavv();
                                    }
                                     else {
                                        if (property.o("ResponseUCAF")) {
                                            return this.GetResponseUcaf();
                                        }
                                         else {
                                            // Matching this name sends a full token request,
                                            // whatever A() returns, and then yields "".
                                            if (property.o("RetrieveToken")) {
                                                RetrieveToken();
                                                return "";
                                            }
                                            else return base.R(property);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The result is always 0; every failure reaches the caller as a bA exception, either from
        /// the checks here or from A.
        /// </summary>
        public int Authorize() {
            int result = 0;
            Lt request = new Lt();
            // The amount check runs before ValidateRequest, so a zero or negative amount is
            // reported ahead of GenKey or card problems.
            if (!(cbh.Y() > 0)) throw new bA(593,"You must send a TransactionAmount that is greater than 0.");
            ValidateRequest(false);
            pcb.p(request,"A1",((ppU)this).t());
            pcb.p(request,"A3",((ppU)this).J());
            // A10 is the only fixed value that tells the operations apart: "10" here and in Sale,
            // "20" in Verify, "13" in Credit, "19" in Force and "5T" in RetrieveToken.
            pcb.p(request,"A10","10");
            pcb.p(request,"A12","C");
            // A14 becomes "RPT" when base.x() is true; otherwise it is written as "".
            pcb.p(request,"A14",base.x() ? "RPT" : "");
            pcb.p(request,"A15",base.P());
            pcb.p(request,"A16","");
            pcb.f(request,"A17",base.l());
            pcb.p(request,"A18",base.e());
            pcb.p(request,"A19",base.G());
            WritePosData(request);
            WriteCardData(request);
            // A32 uses the explicit ECI when one is set, and otherwise the default for the type;
            // for example, type 1 with no ECI gives "1".
            pcb.p(request,"A32",GetEciValue());
            pcb.p(request,"A33",this.GetXid());
            pcb.p(request,"A34",this.GetCavv());
            // The double negation means A39 and A40 are written only when IW(T) equals 2.
            if (!(this.IW(T) != 2)) {
                pcb.p(request,"A39",GetUcafSecurityLevel());
                pcb.p(request,"A40",GetUcafData());
            }
            pcb.p(request,"A41",tP());
            pcb.p(request,"A42",tu());
            // A46 is "A" only when ta() is true and IW(T) is neither 5 nor 6.
            if (ta() && this.IW(T) != 5 && this.IW(T) != 6) {
                pcb.p(request,"A46","A");
            }
            pcb.p(request,"A48",this.tt());
            IB(request);
            pcb.p(request,"A64",this.In(Z()));
            pcb.p(request,"A66",this.tJ());
            pcb.p(request,"A67",base.Y());
            pcb.p(request,"A69",this.tq());
            // A73 "HOLD" needs base.n() == 2, while A98 "DLY" below needs base.n() == 1, so at
            // most one of the two markers is sent.
            pcb.p(request,"A73",base.n() == 2 ? "HOLD" : "");
            pcb.p(request,"A94",tg());
            // Authorize decides A79 from PP() alone; Verify, Sale and Credit send Pu() there
            // instead whenever it is present.
            pcb.p(request,"A79",PP() ? "TKR" : "");
            if (!(base.n() != 1)) {
                pcb.p(request,"A98","DLY");
            }
            // A99 and A100 are left out entirely, not written as zero, when their values are zero
            // or negative.
            if (!(base.i() <= 0)) {
                pcb.f(request,"A99",base.i());
            }
            if (!(r() <= 0)) {
                pcb.f(request,"A100",r());
            }
            // A130 is written only when ((bU)this).Y(tY()) is positive and IW(T) equals 2.
            if (!(((bU)this).Y(this.tY()) <= 0 || this.IW(T) != 2)) {
                pcb.p(request,"A130",this.tY());
            }
            // A135 needs a positive Y of the indicator and IW(T) of 1 or 7; for example, IW(T) of
            // 2 skips it even when an indicator is set.
            if (!(((bU)this).Y(GetPosEnvironmentIndicator()) <= 0 || (this.IW(T) != 1 && this.IW(T) != 7))) {
                pcb.p(request,"A135",GetPosEnvironmentIndicator());
            }
            A(request);
            return result;
        }

        /// <summary>
        /// Unlike Authorize there is no amount check, no A32, and none of A69, A73, A98, A99, A100
        /// or A130.
        /// </summary>
        public int Verify() {
            int result = 0;
            Lt request = new Lt();
            ValidateRequest(false);
            pcb.p(request,"A1",((ppU)this).t());
            pcb.p(request,"A3",((ppU)this).J());
            pcb.p(request,"A10","20");
            pcb.p(request,"A12","C");
            pcb.p(request,"A14",base.x() ? "RPT" : "");
            pcb.p(request,"A15",base.P());
            pcb.p(request,"A16","");
            pcb.f(request,"A17",base.l());
            pcb.p(request,"A18",base.e());
            pcb.p(request,"A19",base.G());
            WritePosData(request);
            WriteCardData(request);
            pcb.p(request,"A33",this.GetXid());
            pcb.p(request,"A34",this.GetCavv());
            if (!(this.IW(T) != 2)) {
                pcb.p(request,"A39",GetUcafSecurityLevel());
                pcb.p(request,"A40",GetUcafData());
            }
            pcb.p(request,"A41",tP());
            pcb.p(request,"A42",tu());
            if (ta() && this.IW(T) != 5 && this.IW(T) != 6) {
                pcb.p(request,"A46","A");
            }
            pcb.p(request,"A48",this.tt());
            IB(request);
            pcb.p(request,"A64",this.In(Z()));
            pcb.p(request,"A66",this.tJ());
            pcb.p(request,"A67",base.Y());
            pcb.p(request,"A94",tg());
            // A positive Y of Pu() sends Pu() as A79; otherwise A79 is "TKR" when PP() is true, or
            // "".
            if (!(((bU)this).Y(Pu()) <= 0)) {
                pcb.p(request,"A79",Pu());
            }
            else {
                pcb.p(request,"A79",PP() ? "TKR" : "");
            }
            if (!(((bU)this).Y(GetPosEnvironmentIndicator()) <= 0 || (this.IW(T) != 1 && this.IW(T) != 7))) {
                pcb.p(request,"A135",GetPosEnvironmentIndicator());
            }
            A(request);
            return result;
        }

        /// <summary>
        /// Same checks as Authorize, plus A11 "Y" and A22 "B". It adds Verify's A79 choice but has
        /// no A130.
        /// </summary>
        public int Sale() {
            int result = 0;
            Lt request = new Lt();
            if (!(cbh.Y() > 0)) throw new bA(593,
                "You must send a TransactionAmount that is greater than 0.");
            ValidateRequest(false);
            pcb.p(request,"A1",((ppU)this).t());
            pcb.p(request,"A3",((ppU)this).J());
            pcb.p(request,"A10","10");
            pcb.p(request,"A11","Y");
            pcb.p(request,"A12","C");
            pcb.p(request,"A14",base.x() ? "RPT" : "");
            pcb.p(request,"A15",base.P());
            pcb.p(request,"A16","");
            pcb.f(request,"A17",base.l());
            pcb.p(request,"A18",base.e());
            pcb.p(request,"A19",base.G());
            WritePosData(request);
            pcb.p(request,"A22","B");
            WriteCardData(request);
            pcb.p(request,"A32",GetEciValue());
            pcb.p(request,"A33",this.GetXid());
            pcb.p(request,"A34",this.GetCavv());
            if (!(this.IW(T) != 2)) {
                pcb.p(request,"A39",GetUcafSecurityLevel());
                pcb.p(request,"A40",GetUcafData());
            }
            pcb.p(request,"A41",tP());
            pcb.p(request,"A42",tu());
            if (ta() && this.IW(T) != 5 && this.IW(T) != 6) {
                pcb.p(request,"A46","A");
            }
            pcb.p(request,"A48",this.tt());
            IB(request);
            pcb.p(request,"A64",this.In(Z()));
            pcb.p(request,"A66",this.tJ());
            pcb.p(request,"A67",base.Y());
            pcb.p(request,"A69",this.tq());
            pcb.p(request,"A73",base.n() == 2 ? "HOLD" : "");
            pcb.p(request,"A94",tg());
            if (!(((bU)this).Y(Pu()) <= 0)) {
                pcb.p(request,"A79",Pu());
            }
            else {
                pcb.p(request,"A79",PP() ? "TKR" : "");
            }
            if (!(base.n() != 1)) {
                pcb.p(request,"A98","DLY");
            }
            if (!(base.i() <= 0)) {
                pcb.f(request,"A99",base.i());
            }
            if (!(r() <= 0)) {
                pcb.f(request,"A100",r());
            }
            if (!(((bU)this).Y(GetPosEnvironmentIndicator()) <= 0 || (this.IW(T) != 1 && this.IW(T) != 7))) {
                pcb.p(request,"A135",GetPosEnvironmentIndicator());
            }
            // When A throws bA, cbz is set to false before the exception is passed on to the
            // caller.
            try {
                A(request);
            }
            catch (bA ex) {
                cbz = false;
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Writes no XID, CAVV, UCAF, A46 or A48 entries.
        /// </summary>
        public int Credit() {
            int result = 0;
            Lt request = new Lt();
            if (!(cbh.Y() > 0)) throw new bA(593,
                "You must send a TransactionAmount that is greater than 0.");
            ValidateRequest(false);
            pcb.p(request,"A1",((ppU)this).t());
            pcb.p(request,"A3",((ppU)this).J());
            pcb.p(request,"A10","13");
            pcb.p(request,"A12","C");
            pcb.p(request,"A14",base.x() ? "RPT" : "");
            pcb.p(request,"A15",base.P());
            pcb.p(request,"A16","");
            pcb.f(request,"A17",base.l());
            pcb.p(request,"A18",base.e());
            pcb.p(request,"A19",base.G());
            WritePosData(request);
            WriteCardData(request);
            pcb.p(request,"A41",tP());
            pcb.p(request,"A42",tu());
            pcb.p(request,"A69",this.tq());
            // In Credit, A32 is written only when a positive Y of Pu() shows that a token is in
            // use.
            if (!(((bU)this).Y(Pu()) <= 0)) pcb.p(request,"A32",GetEciValue());
            if (!(((bU)this).Y(Pu()) <= 0)) {
                pcb.p(request,"A79",Pu());
            }
            else {
                pcb.p(request,"A79",PP() ? "TKR" : "");
            }
            if (!(((bU)this).Y(GetPosEnvironmentIndicator()) <= 0 || (this.IW(T) != 1 && this.IW(T) != 7))) {
                pcb.p(request,"A135",GetPosEnvironmentIndicator());
            }
            A(request);
            return result;
        }

        /// <summary>
        /// The three arguments go out unchanged as A84, A81 and A82, and A60 is taken from m(). No
        /// XID or CAVV is sent.
        /// </summary>
        public int Force(string approvalCode,string referenceData1,string referenceData2) {
            int result = 0;
            Lt request = new Lt();
            if (!(cbh.Y() > 0)) throw new bA(593,
                "You must send a TransactionAmount that is greater than 0.");
            ValidateRequest(false);
            pcb.p(request,"A1",((ppU)this).t());
            pcb.p(request,"A3",((ppU)this).J());
            pcb.p(request,"A10","19");
            pcb.p(request,"A12","C");
            pcb.p(request,"A14",base.x() ? "RPT" : "");
            pcb.p(request,"A15",base.P());
            pcb.p(request,"A16","");
            pcb.f(request,"A17",base.l());
            pcb.p(request,"A18",base.e());
            pcb.p(request,"A19",base.G());
            WritePosData(request);
            WriteCardData(request);
            pcb.p(request,"A32",GetEciValue());
            pcb.p(request,"A41",tP());
            pcb.p(request,"A42",tu());
            pcb.p(request,"A60",this.m());
            IB(request);
            pcb.p(request,"A67",base.Y());
            pcb.p(request,"A69",this.tq());
            pcb.p(request,"A81",referenceData1);
            pcb.p(request,"A82",referenceData2);
            pcb.p(request,"A84",approvalCode);
            if (!(((bU)this).Y(GetPosEnvironmentIndicator()) <= 0 || (this.IW(T) != 1 && this.IW(T) != 7))) {
                pcb.p(request,"A135",GetPosEnvironmentIndicator());
            }
            A(request);
            return result;
        }

        /// <summary>
        /// The amount is loaded into its own Lt; it must give a nonzero W() and a positive Y(),
        /// otherwise bA 593 is thrown.
        /// </summary>
        public int Capture(string retrievalNumber,string amount) {
            Lt request = new Lt();
            Lt amountValue = new Lt();
            amountValue.m(amount);
            if (!(amountValue.W() != 0 && amountValue.Y() > 0)) throw new bA(593,
                "You must send a TransactionAmount that is greater than 0.");
            // Either a retrieval number or a nonzero base.l() is needed, so a capture can refer to
            // the earlier transaction by either one.
            if (!(((bU)this).Y(retrievalNumber) != 0 || base.l() != 0)) throw new bA(593,
                "You must specify either a RetrievalNumber or TransactionNumber.");
            // Passing true limits validation to the GenKey check, so no card data or nonzero
            // TransactionNumber is needed here; n then fills the request from the retrieval number
            // and amount.
            ValidateRequest(true);
            n(request,retrievalNumber,amount);
            A(request);
            return 0;
        }

        /// <summary>
        /// Has no amount check. Card data is written before the POS group here, the reverse of the
        /// other operations, and A79 is always "TKR".
        /// </summary>
        public int RetrieveToken() {
            int result = 0;
            Lt request = new Lt();
            ValidateRequest(false);
            pcb.p(request,"A1",((ppU)this).t());
            pcb.p(request,"A3",((ppU)this).J());
            pcb.p(request,"A10","5T");
            pcb.p(request,"A12","C");
            WriteCardData(request);
            WritePosData(request);
            pcb.p(request,"A32",GetEciValue());
            pcb.p(request,"A41",tP());
            pcb.p(request,"A42",tu());
            pcb.p(request,"A48",this.tt());
            pcb.p(request,"A79","TKR");
            A(request);
            return result;
        }

        /// <summary>
        /// Wraps entries B1 to B13 between calls that pass '&lt;', "A21", '&gt;' and later "&lt;/",
        /// "A21", '&gt;' to the request. Each Bn uses its own value when ((bU)this).Y of that value
        /// is positive, and otherwise a default.
        /// </summary>
        protected internal int WritePosData(Lt request) {
            int result = 0;
            string defaultB3 = "0";
            // B3 default: when T.b() is 4, it is "1" for type 1 and "S" for any other type; in
            // every other case it is "0". Example: T.b() of 4 with type 3 and no token gives "S".
            switch (T.b()) {
                case 4:
                    defaultB3 = GetTransactionType() == 1 ? "1" : "S";
                    break;
                default:
                    defaultB3 = "0";
                    break;
            }
            // A token, meaning a positive Y of Pu(), overrides that default with "1"; an explicit
            // tH() still takes priority over both.
            if (((bU)this).Y(Pu()) > 0) {
                defaultB3 = "1";
            }
            request.R('<');
            request.Q("A21");
            request.R('>');
            pcb.p(request,"B1",GetPosEntryValue());
            // When no value is given, B2, B4, B5 and B9 default to "0", B6 to "1", and B7, B8 and
            // B10 to B13 to "".
            pcb.p(request,"B2",((bU)this).Y(this.tE()) > 0 ? this.tE() : "0");
            pcb.p(request,"B3",((bU)this).Y(this.tH()) > 0 ? this.tH() : defaultB3);
            pcb.p(request,"B4",((bU)this).Y(tl()) > 0 ? tl() : "0");
            pcb.p(request,"B5",((bU)this).Y(this.tf()) > 0 ? this.tf() : "0");
            pcb.p(request,"B6",((bU)this).Y(tM()) > 0 ? tM() : "1");
            pcb.p(request,"B7",((bU)this).Y(tB()) > 0 ? tB() : "");
            pcb.p(request,"B8",((bU)this).Y(this.ts()) > 0 ? this.ts() : "");
            pcb.p(request,"B9",((bU)this).Y(tD()) > 0 ? tD() : "0");
            pcb.p(request,"B10",((bU)this).Y(this.tc()) > 0 ? this.tc() : "");
            pcb.p(request,"B11",((bU)this).Y(this.tn()) > 0 ? this.tn() : "");
            pcb.p(request,"B12",((bU)this).Y(to()) > 0 ? to() : "");
            pcb.p(request,"B13",((bU)this).Y(this.tV()) > 0 ? this.tV() : "");
            request.Q("</");
            request.Q("A21");
            request.R('>');
            return result;
        }

        /// <summary>
        /// aN is a direct pass-through to WritePosData.
        /// </summary>
        public override int aN(Lt request) {
            return WritePosData(request);
        }

        /// <summary>
        /// With a token (a positive Y of Pu()), it writes only an A110 group holding the token as
        /// B1 and T.kr() as B2, and returns early, skipping the card-number and expiry checks.
        /// </summary>
        protected internal int WriteCardData(Lt request) {
            int result = 0;
            Lt cardData = new Lt();
            if (((bU)this).Y(Pu()) > 0) {
                request.R('<');
                request.Q("A110");
                request.R('>');
                pcb.p(request,"B1",Pu());
                pcb.p(request,"B2",T.kr());
                request.Q("</");
                request.Q("A110");
                request.R('>');
                return result;
            }
            else {
                // Without a token, both T.F() and T.kr() must be present, otherwise bA 593 is
                // thrown before anything is written.
                if (((bU)this).Y(T.F()) == 0) {
                    throw new bA(593,"A Card Number must be specified.");
                }
                if (((bU)this).Y(T.kr()) == 0) {
                    throw new bA(593,"A Card ExpMonth and ExpYear must be specified.");
                }
                pcb.p(request,"A25",T.F());
                pcb.p(request,"A26",T.kr());
                this.IL(request);
                // cardData is a local Lt filled by f from T.r(); it is used only as the source for
                // A31.
                this.f(cardData,T.r());
                // A31 is written only for types 0 and 1; types 2 and 3 leave it out.
                if (!(GetTransactionType() == 2 || GetTransactionType() == 3)) {
                    pcb.p(request,"A31",cardData.U());
                }
                return result;
            }
        }

        /// <summary>
        /// The GenKey check always applies. When isFollowUp is false, there must also be track
        /// data, a card number or a token, and a nonzero base.l(). The operations ignore the
        /// returned Pl() value.
        /// </summary>
        private int ValidateRequest(bool isFollowUp) {
            if (!(((bU)this).Y(((ppU)this).J()) != 0)) throw new bA(593,"A GenKey value must be specified.");
            if (!(isFollowUp)) {
                if (((bU)this).Y(T.G()) == 0 && ((bU)this).Y(T.F()) == 0 && ((bU)this).Y(Pu()) == 0) throw new bA(593,
                    "You must specify track data, a card number, or a token to authorize a transaction.");
                if (!(base.l() != 0)) throw new bA(593,"The TransactionNumber cannot be 0.");
            }
            return Pl();
        }

        /// <summary>
        /// A set ECI always wins. Otherwise the type maps 3 to "3", 1 to "1", 2 to "2" and 0 to
        /// "7".
        /// </summary>
        public string GetEciValue() {
            if (((bU)this).Y(GetEci()) > 0) {
                return GetEci();
            }
            else {
                switch (GetTransactionType()) {
                    case 3:
                        return "3";
                    case 1:
                        return "1";
                    case 2:
                        return "2";
                    case 0:
                        return "7";
                }
                return "";
            }
        }

        /// <summary>
        /// A positive Y of tw() sends tw() as it is. Otherwise type 0 maps to "5", 1 to "3", 2 to
        /// "4" and 3 to "1", and any other value also gives "1".
        /// </summary>
        public string GetPosEntryValue() {
            if (((bU)this).Y(tw()) > 0) {
                return tw();
            }
            else {
                switch (GetTransactionType()) {
                    case 0:
                        return "5";
                    case 1:
                        return "3";
                    case 2:
                        return "4";
                    case 3:
                        return "1";
                }
                return "1";
            }
        }
    }
}
