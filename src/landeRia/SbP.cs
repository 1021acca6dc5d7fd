/*
 * Reversal request built on SDh. It stores the data of the original authorization, writes the
 * reversal packet into dgd in XM, and can load its fields from a processor reply in P. The
 * reversal type (V, 0 to 5) and code (q, 0 to 3) decide the packet format, the transaction code
 * and some optional tags, and fv() picks further processor-specific fields. dQ runs Validate and
 * then base.XD. Events go to an SPQ owner when the constructor received one, and TT exposes
 * GetDetailAggregate and TreatDebitMasterCardAsVisa.
 */
namespace landeRia {
    internal sealed class SbP : SDh {
        /// <summary>
        /// Null unless the constructor's component is an SPQ; each event override checks it first.
        /// </summary>
        private SPQ owner;
        /// <summary>
        /// Reversal type, set through V(int) and read through V().
        /// </summary>
        internal int dmn;
        /// <summary>
        /// Reversal code, set through q(int) and read through N() when tag 033 is built.
        /// </summary>
        internal int dmo;
        private int batchNumber;
        private int reimbursementAttribute;
        /// <summary>
        /// When true, full-format reversals leave out tag 033.
        /// </summary>
        private bool treatDebitMasterCardAsVisa;
        private vj approvalCode = new vj();
        private vj retrievalNumber = new vj();
        private vj reversalIndicator = new vj();
        private vj settlementAmount = new vj();
        private vj authorizedAmount = new vj();
        private vj transactionDate = new vj();
        private vj transactionTime = new vj();
        private vj transactionId = new vj();
        private vj originalAmount = new vj();
        private vj authorizationCode = new vj();
        private vj authorizationSourceCode = new vj();
        private vj detailCode = new vj();
        private vj referenceData = new vj();
        private vj validationCode = new vj();
        private vj captureDate = new vj();
        private vj captureTime = new vj();
        private vj additionalData = new vj();
        public SbP(object component, object parameter) : base(component, parameter) {
            if (component is SPQ) {
                owner = (SPQ)component;
            }
            try {
                TB();
            } catch (vC) {
            }
            // TB never touches this flag, so only the constructor and j(bool) set it.
            this.treatDebitMasterCardAsVisa = false;
        }
        public SbR d() {
            return base.Y();
        }
        /// <summary>
        /// Connected and disconnected notices run the base handling and then reach the owner; data
        /// and error notices go only to the owner.
        /// </summary>
        public override void Xr(byte[] packet) {
            if (owner != null) owner.FireDataPacketIn(packet);
        }
        public override void Xf(byte[] packet) {
            if (owner != null) owner.FireDataPacketOut(packet);
        }
        public override void B(int code, string description) {
            if (owner != null) owner.FireError(code, description);
        }
        public override void v(int code, string description) {
            base.v(code, description);
            if (owner != null) owner.FireConnected(code, description);
        }
        public override void y(int code, string description) {
            base.y(code, description);
            if (owner != null) owner.FireDisconnected(code, description);
        }
        /// <summary>
        /// Clears the approval code, retrieval number, authorized amount, transaction date, time
        /// and id, and passes "" to Pb and Pt. The settlement and original amounts, authorization
        /// code and source, capture fields, batch number, reimbursement attribute and reversal type
        /// and code keep their values.
        /// </summary>
        public override void TB() {
            base.TB();
            this.s("");
            this.C("");
            this.w("");
            this.b("");
            this.t("");
            this.N("");
            this.d("");
            this.Pt("");
        }
        /// <summary>
        /// Parses the reply with SDm and copies its parts in through the same setters callers use.
        /// It always returns 0, but a vC from any setter outside the guarded block stops the copy
        /// partway.
        /// </summary>
        public int P(string response) {
            int result = 0;
            SDm parsed = new SDm();
            parsed.ci(response);
            this.s(parsed.XZ());
            this.C(parsed.bZ());
            this.w(parsed.Xh());
            this.m(parsed.bY());
            // The authorized amount takes bJ when it is set and bU otherwise, while the settlement
            // amount always takes bU. With no bJ, both hold the same value.
            if (this.TL(parsed.bJ()) > 0) {
                this.b(parsed.bJ());
            } else {
                this.b(parsed.bU());
            }
            this.Y(parsed.bU());
            this.t(parsed.bi());
            this.N(parsed.bw());
            this.d(parsed.bQ());
            this.XU(parsed.XK());
            // When D gives 0 for bC against M or K, KB("@") is called on parsed before bC() is
            // passed to Pk.
            if (this.D(parsed.bC(), "M") == 0 || this.D(parsed.bC(), "K") == 0) {
                parsed.KB("@");
            }
            this.Pk(parsed.bC());
            base.J.XQ(parsed.XP());
            base.J.XU(parsed.bT());
            vj flags;
            // A vC from either J call is caught, so the rest of the reply is still copied.
            try {
                base.J.Xk(parsed.UQ());
                base.J.Xc(parsed.Uw());
            } catch (vC) {
            }
            this.F(parsed.b());
            this.sF(parsed.bm());
            this.R(parsed.i());
            this.e(parsed.w());
            this.PG(parsed.C());
            this.Pm(parsed.e());
            // This second call to C stores XQ, so the retrieval number ends up holding XQ, not bZ.
            this.C(parsed.XQ());
            flags = new vj();
            flags.TI(parsed.UJ());
            // A flag list longer than 12 is skipped completely. A shorter one is walked from its
            // last index down to 0, with each entry passed to TB(index, ...) and then TZ(index)
            // called.
            if (!(flags.g() > 12)) {
                for (int index = flags.g() - 1; !(index < 0); index--) {
                    this.TB(index, flags.TW(index));
                    flags.TZ(index);
                }
            }
            this.Pq(parsed.Xg());
            this.Pj(parsed.Xm());
            this.sm(parsed.UK());
            this.Cd(parsed.Ue());
            this.sR(parsed.iU());
            this.CF(parsed.UZ());
            this.CR(parsed.iN());
            this.j(parsed.Ub());
            this.sA(parsed.Ug());
            // A negative Xw is not copied.
            if (!(parsed.Xw() < 0)) {
                this.s(parsed.Xw());
            }
            if (this.TL(parsed.XR()) > 0) {
                this.CI(parsed.XR());
            }
            if (!(this.TL(parsed.bK()) < 0)) {
                this.Pt(parsed.bK());
            }
            return result;
        }
        public string j() {
            return approvalCode.K();
        }
        public string i() {
            return retrievalNumber.K();
        }
        /// <summary>
        /// Returns cj(), not the stored retrieval number, which is read through i().
        /// </summary>
        public string C() {
            return this.cj();
        }
        public string m() {
            return reversalIndicator.K();
        }
        public string b() {
            return settlementAmount.K();
        }
        public string g() {
            return authorizedAmount.K();
        }
        public string a() {
            return transactionDate.K();
        }
        public string Y() {
            return transactionTime.K();
        }
        public string l() {
            return transactionId.K();
        }
        public int V() {
            return dmn;
        }
        public int N() {
            return dmo;
        }
        public string w() {
            return originalAmount.K();
        }
        public string F() {
            return authorizationCode.K();
        }
        public string O() {
            return authorizationSourceCode.K();
        }
        public string s() {
            return detailCode.K();
        }
        public string t() {
            return referenceData.K();
        }
        public string P() {
            return validationCode.K();
        }
        public string dX() {
            return captureDate.K();
        }
        public string dd() {
            return captureTime.K();
        }
        public int dH() {
            return batchNumber;
        }
        public int dj() {
            return this.reimbursementAttribute;
        }
        public bool di() {
            return this.treatDebitMasterCardAsVisa;
        }
        /// <summary>
        /// Each string setter gives W its field and a fixed number. These numbers match the widths
        /// XM later uses for the same fields: 6 for the approval code, 12 for the retrieval number,
        /// 15 for the transaction id.
        /// </summary>
        public int s(string value) {
            return this.W(approvalCode, value, 6);
        }
        public int C(string value) {
            return this.W(retrievalNumber, value, 12);
        }
        /// <summary>
        /// Goes straight to Pb; no field of this class is involved.
        /// </summary>
        public int w(string value) {
            return this.Pb(value);
        }
        public int m(string value) {
            return this.W(reversalIndicator, value, 1);
        }
        public int Y(string value) {
            return this.W(settlementAmount, value, 12);
        }
        public int b(string value) {
            return this.W(authorizedAmount, value, 12);
        }
        public int t(string value) {
            return this.W(transactionDate, value, 6);
        }
        public int N(string value) {
            return this.W(transactionTime, value, 6);
        }
        public int d(string value) {
            return this.W(transactionId, value, 15);
        }
        /// <summary>
        /// Accepts 0 to 5. In XM, 1, 2 and 3 select the full format, 3 and 4 mark a timeout
        /// reversal, and each value picks its own transaction code.
        /// </summary>
        public int V(int reversalType) {
            if (reversalType < 0 || reversalType > 5) throw new vC(593, "Invalid ReversalType.");
            this.dmn = reversalType;
            return 0;
        }
        /// <summary>
        /// Accepts 0 to 3. For tag 033, 3 sends 34, 1 sends 17 and 2 sends 32; 0 sends no tag.
        /// </summary>
        public int q(int reversalCode) {
            if (reversalCode < 0 || reversalCode > 3) throw new vC(593, "Invalid ReversalCode.");
            this.dmo = reversalCode;
            return 0;
        }
        public void j(bool value) {
            this.treatDebitMasterCardAsVisa = value;
        }
        public int F(string value) {
            return this.W(originalAmount, value, 12);
        }
        public int R(string value) {
            return this.W(authorizationCode, value, 6);
        }
        public int e(string value) {
            return this.W(authorizationSourceCode, value, 1);
        }
        public int PL(string value) {
            return this.W(detailCode, value, 30);
        }
        public int PP(string value) {
            return this.W(referenceData, value, 9);
        }
        public int Ps(string value) {
            return this.W(validationCode, value, 4);
        }
        public int PC(string value) {
            return this.W(captureDate, value, 6);
        }
        public int Pw(string value) {
            return this.W(captureTime, value, 6);
        }
        /// <summary>
        /// Accepts 0 to 5; the full-format trailer in XM turns it into text through SDm.Bg.
        /// </summary>
        public int PG(int value) {
            if (value < 0 || !(value < 6)) throw new vC(503, "Invalid value for ReimbursementAttribute.");
            this.reimbursementAttribute = value;
            return 0;
        }
        /// <summary>
        /// The check admits 0 to 999 inclusive; the full-format trailer passes the value to dhn.A
        /// with 3.
        /// </summary>
        public int PI(int value) {
            if (value < 0 || value > 999) throw new vC(503, "BatchNumber must be between 1 and 999.");
            this.batchNumber = value;
            return 0;
        }
        public int Pm(string value) {
            return this.W(additionalData, value, 8);
        }
        private string ReimbursementAttributeCode() {
            return SDm.Bg(this.dj());
        }
        /// <summary>
        /// Throws vC on the first rule that fails and returns 0 otherwise. The merchant rule
        /// matches the authorization request: all three fields set with no leading space, or all
        /// three empty.
        /// </summary>
        private int Validate() {
            if (this.TL(base.s()) > 0 && this.TL(((SDC)this).m()) > 0 && this.TL(this.z()) > 0) {
                if (base.s()[0] == ' ') throw new vC(593, "Merchant.Name cannot start with a space.");
                if (((SDC)this).m()[0] == ' ') throw new vC(593, "Merchant.City cannot start with a space.");
                if (this.z()[0] == ' ') throw new vC(593, "Merchant.State cannot start with a space.");
            } else if (!(this.TL(base.s()) == 0 && this.TL(((SDC)this).m()) == 0) || this.TL(z()) != 0) throw new vC(593, "Merchant Name, City, and State must ALL be specified, or ALL be empty.");
            if (this.fr() == 0) throw new vC(593, "The TransactionNumber cannot be 0.");
            // Reversal types 3 and 4 require an fv() of 1.
            if (this.fv() != 1 && (this.V() == 3 || this.V() == 4)) throw new vC(593, "Time Out Reversals are only supported by the Heartland Processor.");
            // Bill payments need an ECI, and a set qK must equal CB.
            if (this.UG() && !(this.TL(this.ci()) > 0)) throw new vC(593, "ECI is required for Bill Payment Reversals.");
            if (this.UG() && this.TL(this.qK()) > 0 && this.n(this.qK(), "CB") != 0) {
                throw new vC(593, "The BusinessApplicationId cannot be different from 'CB' for Bill Payment Transactions.");
            }
            return 0;
        }
        /// <summary>
        /// Validate runs first, so a failing rule throws before base.XD runs.
        /// </summary>
        public int dQ() {
            this.Validate();
            return base.XD();
        }
        /// <summary>
        /// Builds the whole reversal packet in dgd and returns dhn.m(dgd). Fixed fields come first,
        /// then groups split by 28, then optional tags each opened by 29, and 3 ends it. The order
        /// of the writes is the layout, so moving any write shifts every later field.
        /// </summary>
        public override int XM() {
            int fullFormatFlag;
            // Example: V() 3 is both full format and timeout, 2 is full format only, 4 is timeout
            // only, and 0 and 5 are neither.
            if (this.V() != 1 && this.V() != 2 && this.V() != 3) fullFormatFlag = 0; else fullFormatFlag = 1;
            bool isFullFormat = fullFormatFlag != 0;
            int timeoutFlag;
            if (this.V() != 4 && this.V() != 3) timeoutFlag = 0; else timeoutFlag = 1;
            bool isTimeoutReversal = timeoutFlag != 0;
            int cardType = SPW.i(base.J.N());
            // Full-format requests with an fv() of 1 get Pk("Z") before any field is written.
            if (this.fv() != 1 ? false : isFullFormat) this.Pk("Z");
            this.dgd.BX();
            dhn.Tr(this.dgd, 2);
            // Full format writes T and 4 here; the other types write D and 0.
            dhn.TX(this.dgd, isFullFormat ? 'T' : 'D');
            dhn.TX(this.dgd, isFullFormat ? '4' : '0');
            dhn.TX(this.dgd, '.');
            dhn.W(this.dgd, this.h(), 6);
            dhn.W(this.dgd, base.l(), 12);
            dhn.W(this.dgd, this.fp(), 4);
            dhn.W(this.dgd, this.ff(), 4);
            dhn.P(this.dgd, this.fh(), 1);
            dhn.P(this.dgd, this.fn(), 1);
            dhn.W(this.dgd, ((SDC)this).q(), 3);
            dhn.W(this.dgd, ((SDC)this).K(), 3);
            dhn.P(this.dgd, this.fB(), 9);
            dhn.W(this.dgd, ((SDC)this).w(), 2);
            dhn.W(this.dgd, this.fO(), 3);
            dhn.W(this.dgd, this.x(), 4);
            if (isFullFormat) {
                dhn.P(this.dgd, "N", 1);
            } else {
                // The non-full formats put one character here: the stored reversal indicator m()
                // for timeouts and cj() otherwise.
                dhn.P(this.dgd, isTimeoutReversal ? this.m() : this.cj(), 1);
            }
            dhn.A(this.dgd, this.fr(), 4);
            // TransactionCode clears A when it uses it, so it is called only once per packet.
            dhn.P(this.dgd, this.TransactionCode(), 2);
            dhn.P(this.dgd, this.cK(), 1);
            // With an fv() of 1 and fm() above 0, z, v, fm() and the retrieval number take the
            // place of the card block. Otherwise the entry character, the card number, u() and q()
            // are written.
            if (this.fv() == 1 && this.fm() > 0) {
                dhn.P(this.dgd, "z", 1);
                dhn.P(this.dgd, "v", 1);
                dhn.A(this.dgd, this.fm(), 2, '0', 2);
                dhn.Tr(this.dgd, 28);
                dhn.P(this.dgd, this.i(), 12);
            } else {
                if (isFullFormat || this.fv() == 1) {
                    // For full formats or an fv() of 1, J.e() of 0 calls XU(2) and 1 calls XU(3).
                    // Values 2 and 3 are left alone, and any other value, for example 5, calls
                    // XU(4).
                    if (base.J.e() == 0) base.J.XU(2); else if (base.J.e() == 1) base.J.XU(3); else if (base.J.e() != 2 && !(base.J.e() == 3)) base.J.XU(4);
                }
                if (this.fv() == 0) {
                    // For an fv() of 0, Uc is used when set; otherwise X when J.s() holds or e()
                    // is 2, T when J.x() holds or e() is 3, and "@" in all other cases. Other
                    // processors map e() through SPv.Pw.
                    if (this.TL(this.Uc()) > 0) {
                        dhn.P(this.dgd, this.Uc(), 1);
                    } else if (base.J.s() || base.J.e() == 2) {
                        dhn.P(this.dgd, "X", 1);
                    } else if (base.J.x() || base.J.e() == 3) {
                        dhn.P(this.dgd, "T", 1);
                    } else {
                        dhn.P(this.dgd, "@", 1);
                    }
                } else {
                    dhn.P(this.dgd, SPv.Pw(base.J.e()), 1);
                }
                if (!base.J.O() && this.TL(base.J.F()) != 0) {
                    base.J.z();
                }
                dhn.d(this.dgd, base.J.N(), 22, '\0', 0);
                dhn.Tr(this.dgd, 28);
                dhn.A(this.dgd, base.J.u(), 2);
                dhn.A(this.dgd, base.J.q(), 2);
            }
            dhn.Tr(this.dgd, 28);
            this.dgd.b(28);
            this.dgd.b(28);
            this.dgd.b(28);
            // For an fv() of 1 the stored authorized amount itself is trimmed, so g() and any
            // later read return the trimmed value.
            if (this.fv() == 1) this.TrimLeadingZeros(this.authorizedAmount);
            this.dgd.P(this.g());
            this.dgd.b(28);
            // Timeout reversals leave the settlement slot empty; otherwise an empty settlement
            // amount is sent as "0".
            if (!isTimeoutReversal) {
                vj amount = new vj();
                amount.TI(this.b());
                if (this.TL(this.b()) == 0) amount.TI("0");
                this.dgd.P(amount.K());
            }
            this.dgd.b(28);
            // For processor 1, industry type 5 and Visa cards, the prestigious indicator maps 1 to D,
            // 2 to B and 3 to S, and anything else sends a blank. H and two digits follow.
            if (this.fv() == 1 && this.fx() == 5 && (cardType == 1 || cardType == 7)) {
                switch (q()) {
                case 1:
                    this.dgd.Y('D');
                    break;
                case 2:
                    this.dgd.Y('B');
                    break;
                case 3:
                    this.dgd.Y('S');
                    break;
                default:
                    this.dgd.Y(' ');
                    break;
                }
                this.dgd.Y('H');
                dhn.A(this.dgd, base.m(), 2);
            }
            // Bill payments with an fv() of 0 on card types 1 or 7 add " B00".
            if (this.fv() == 0 && this.UG() && (cardType == 1 || cardType == 7)) {
                this.dgd.P(" B00");
            }
            this.dgd.b(28);
            // Industry type 4 writes d() where the others write m(). Name, that field and state
            // are written only when at least one of them is set, at 25, 13 and 2.
            if (this.fx() == 4) {
                if (!(this.TL(base.s()) <= 0 && this.TL(((SDC)this).d()) <= 0) || this.TL(this.z()) > 0) {
                    dhn.P(this.dgd, base.s(), 25);
                    dhn.P(this.dgd, ((SDC)this).d(), 13);
                    dhn.P(this.dgd, this.z(), 2);
                }
            } else {
                if (!(this.TL(base.s()) <= 0 && this.TL(((SDC)this).m()) <= 0) || this.TL(this.z()) > 0) {
                    dhn.P(this.dgd, base.s(), 25);
                    dhn.P(this.dgd, ((SDC)this).m(), 13);
                    dhn.P(this.dgd, this.z(), 2);
                }
            }
            // Timeout reversals leave the original-transaction group empty. The other types write
            // the transaction id, approval code, date, time and retrieval number at 15, 6, 6, 6
            // and 12.
            if (this.V() == 4 || this.V() == 3) {
                this.dgd.b(28);
                this.dgd.b(28);
            } else {
                this.dgd.b(28);
                dhn.P(this.dgd, this.l(), 15);
                this.dgd.b(28);
                dhn.P(this.dgd, this.j(), 6);
                dhn.P(this.dgd, this.a(), 6);
                dhn.P(this.dgd, this.Y(), 6);
                dhn.P(this.dgd, this.i(), 12);
            }
            this.dgd.b(28);
            if (isFullFormat) {
                // An empty detail code defaults to GV when fv() is 1 and to K otherwise, and the
                // default stays stored afterwards.
                if (this.TL(this.s()) == 0) {
                    if (this.fv() == 1) this.PL("GV"); else this.PL("K");
                }
                // Timeout reversals leave out the authorization code and source.
                if (!isTimeoutReversal) {
                    dhn.P(this.dgd, this.F(), 6);
                    dhn.P(this.dgd, this.O(), 1);
                }
                this.dgd.b(28);
                dhn.TB(this.dgd, this.s());
                this.dgd.b(28);
                dhn.TB(this.dgd, this.t());
                dhn.TB(this.dgd, this.P());
                this.dgd.b(28);
                dhn.W(this.dgd, this.dX(), 6);
                dhn.W(this.dgd, this.dd(), 6);
                dhn.A(this.dgd, this.dH(), 3);
                this.dgd.P(this.ReimbursementAttributeCode());
                this.dgd.b(28);
            }
            // Each tag below is written only when its condition holds, and the order of the checks
            // is the order of the tags in the packet.
            this.wY(this.dgd);
            // Tag 014 carries ci() and is written when base.M.g() is above 0.
            if (base.M.g() > 0) {
                dhn.Tr(this.dgd, 29);
                this.dgd.P("014");
                this.dgd.P(this.ci());
            }
            if (this.TL(this.Ym()) > 0) {
                dhn.Tr(this.dgd, 29);
                this.dgd.P("018");
                this.dgd.P(this.Ym());
            }
            // Tag 021 is written only for card types 1 and 7.
            if (this.TL(this.cq()) > 0 && (cardType == 1 || cardType == 7)) {
                dhn.Tr(this.dgd, 29);
                this.dgd.P("021");
                dhn.d(this.dgd, this.cq(), 10, '0', 1);
            }
            if (this.TL(this.Yq()) > 0) {
                dhn.Tr(this.dgd, 29);
                this.dgd.P("025");
                this.dgd.P(this.Yq());
                dhn.Tr(this.dgd, 28);
            }
            if (this.cf()) {
                dhn.Tr(this.dgd, 29);
                dhn.TB(this.dgd, "022");
            }
            if (this.TL(this.wb(cardType)) > 0) {
                dhn.Tr(this.dgd, 29);
                dhn.TB(this.dgd, "026");
                dhn.TB(this.dgd, this.wb(cardType));
                dhn.Tr(this.dgd, 28);
            }
            // Tag 027 is written when US or UH is set; when US is set, mZ runs before UH() is
            // read.
            if (this.TL(this.US()) > 0 || this.TL(this.UH()) > 0) {
                dhn.Tr(this.dgd, 29);
                if (this.TL(this.US()) > 0) {
                    this.mZ();
                }
                this.dgd.P("027");
                dhn.P(this.dgd, this.UH(), 12);
            }
            // Tag 033 needs fv() other than 1, a reversal code above 0 and card type 2. Example:
            // code 1 writes 033 and then 17.
            if (this.fv() != 1 && this.N() > 0 && SPW.i(base.J.N()) == 2) {
                if (isFullFormat && this.di()) {
                } else {
                    this.dgd.b(29);
                    this.dgd.P("033");
                    if (this.N() == 3) {
                        this.dgd.P("34");
                    } else if (this.N() == 1) {
                        this.dgd.P("17");
                    } else {
                        this.dgd.P("32");
                    }
                }
            }
            // Tag 034 is written for every card of type 1 or 7, with nothing after it.
            if (SPW.i(base.J.N()) == 1 || SPW.i(base.J.N()) == 7) {
                dhn.Tr(this.dgd, 29);
                this.dgd.P("034");
            }
            if (this.fv() == 0 && (cardType == 2 || cardType == 8) && this.TL(this.YL()) > 0) {
                this.dgd.b(29);
                this.dgd.P("036");
                dhn.TB(this.dgd, this.YL());
            }
            if (this.TL(this.fJ()) > 0) {
                this.dgd.b(29);
                this.dgd.P("049");
                dhn.TB(this.dgd, this.fJ());
                dhn.Tr(this.dgd, 28);
            }
            if (this.TL(this.co()) > 0) {
                this.dgd.b(29);
                this.dgd.P("056");
                dhn.d(this.dgd, this.co(), 4, '0', 2);
            }
            // For processor 1 the device id is at most 4 characters.
            if (this.fv() == 1 && this.TL(this.UA()) > 0) {
                // This throw happens midway through the build and leaves dgd partly written.
                if (this.TL(this.UA()) > 4) throw new vC(593, "HeartlandDeviceId must be 4 characters or less.");
                this.dgd.b(29);
                this.dgd.P("062");
                this.dgd.P("002");
                dhn.P(this.dgd, this.UA(), 4);
            } else if (this.Ur()) {
                this.dgd.b(29);
                this.dgd.P("062");
                dhn.TB(this.dgd, this.qL());
                dhn.Tr(this.dgd, 28);
                this.sk(false);
            }
            if (this.fv() == 0 && (cardType == 1 || cardType == 7) && this.UG() && this.TL(this.qK()) > 0) {
                this.dgd.b(29);
                this.dgd.P("073");
                dhn.TB(this.dgd, this.qK());
            }
            if (this.fv() == 0 && this.TL(this.qH()) > 0) {
                this.dgd.b(29);
                this.dgd.P("075");
                dhn.TB(this.dgd, this.qH());
                dhn.Tr(this.dgd, 28);
            }
            // Tag 082 is written for an fv() of 0 and card types 4, 5, 6 and 9 when qi or qX is
            // set, and it carries GH and qX.
            bool sendOriginalAmount = this.fv() == 0 && (this.TL(this.qi()) > 0 || this.TL(this.qX()) > 0) && (cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9);
            if (sendOriginalAmount) {
                this.dgd.b(29);
                this.dgd.P("082");
                dhn.U(this.dgd, this.GH, 2, '0', 2);
                dhn.Tr(this.dgd, 28);
                dhn.W(this.dgd, this.qX(), 2);
                dhn.Tr(this.dgd, 28);
            }
            if (this.fv() == 0 && (cardType == 2 || cardType == 8) && this.TL(this.qT()) > 0) {
                this.dgd.b(29);
                this.dgd.P("083");
                dhn.TB(this.dgd, this.qT());
                dhn.Tr(this.dgd, 28);
            }
            // The 3 closes the packet before dhn.m(dgd) produces the return value.
            dhn.Tr(this.dgd, 3);
            return dhn.m(this.dgd);
        }
        /// <summary>
        /// Bill payments (UG) give 6V when A is set, clearing A, and 5V otherwise. Other requests
        /// map type 0 to 59, 1 to A3, 2 to A4, 3 to AZ, 4 to 5Z, and 5 to CW or CV by A (again
        /// clearing A). Any other type gives two spaces.
        /// </summary>
        private string TransactionCode() {
            if (this.UG()) {
                if (this.A) {
                    this.A = false;
                    return "6V";
                } else return "5V";
            } else {
                switch (this.V()) {
                case 0:
                    return "59";
                case 1:
                    return "A3";
                case 2:
                    return "A4";
                case 3:
                    return "AZ";
                case 4:
                    return "5Z";
                case 5:
                    if (this.A) {
                        this.A = false;
                        return "CW";
                    }
                    return "CV";
                }
                return "  ";
            }
        }
        /// <summary>
        /// Calls GJ(1) on the given field for as long as TH("0") holds, changing the field in
        /// place; it always returns 0.
        /// </summary>
        private int TrimLeadingZeros(vj value) {
            int result = 0;
            while (value.TH("0")) {
                value.GJ(1);
            }
            return result;
        }
        /// <summary>
        /// Loads the aggregate from base.XE(), sets g() twice and b() on it, calls ch(this.LG), and
        /// returns LG's text rather than the aggregate itself.
        /// </summary>
        public override string XE() {
            SDm aggregate = new SDm();
            string baseAggregate = base.XE();
            aggregate.ci(baseAggregate);
            aggregate.Kr(this.g());
            aggregate.yi(this.g());
            aggregate.yo(this.b());
            aggregate.Km(true);
            aggregate.ch(this.LG);
            return this.LG.K();
        }
        /// <summary>
        /// GetDetailAggregate is read-only, so a write falls through to base.TT.
        /// TreatDebitMasterCardAsVisa reads as the text of the bool and is written through C().
        /// </summary>
        protected internal override string TT(vE setting) {
            if (setting.h("GetDetailAggregate")) {
                if (setting.d()) return this.XE();
            } else if (setting.h("TreatDebitMasterCardAsVisa")) {
                if (setting.d()) return this.di().ToString() ?? "";
                this.j(setting.C());
                return "";
            }
            return base.TT(setting);
        }
    }
}
