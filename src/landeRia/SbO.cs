/*
 * Authorization request built on SDh. It adds a card-present flag and a one-character cardholder
 * id, and passes connection, data, error and response events to an SOz owner when it was
 * constructed with one. Named settings come in through TT, which handles its own names and sends
 * the rest to base.TT. XD and w each set request fields from the current state and the A and dhq
 * flags, run Validate, apply the cardholder id last and then call base.XD. TB restores the
 * defaults and runs from the constructor.
 */
namespace landeRia {
    internal sealed class SbO : SDh {
        /// <summary>
        /// Stays null unless the constructor's component is an SOz; every event override checks it,
        /// so without an owner the events go nowhere.
        /// </summary>
        private SOz owner;
        /// <summary>
        /// Read through s(); it steers the PN and Pk choices in XD and w and several Validate
        /// rules. TB sets it to true.
        /// </summary>
        private bool cardPresent;
        /// <summary>
        /// Holds at most one character, because TT rejects longer values. When it is set, XD and w
        /// pass it to Pk after every other Pk call, so it wins.
        /// </summary>
        private vj cardholderId = new vj();
        public SbO(object component, object parameter) : base(component, parameter) {
            if (component is SOz) {
                owner = (SOz)component;
            }
            // A vC thrown while the defaults are set is caught, so construction still succeeds,
            // but the fields after the failing step keep their old values.
            try {
                TB();
            } catch (vC) {
            }
        }
        public SbR P() {
            return this.Y();
        }
        public int XM(bool value) {
            cardPresent = value;
            return 0;
        }
        public override int XH(string value) {
            cardholderId.TI(value);
            return 0;
        }
        public bool s() {
            return cardPresent;
        }
        /// <summary>
        /// Industry type 4 is rejected with code 502; every other value goes to XU unchanged.
        /// </summary>
        public int XS(int industryType) {
            if (industryType == 4) throw new vC(502, "Invalid IndustryType.");
            return XU(industryType);
        }
        /// <summary>
        /// Resets every field to its default, and the order matters. XS(1) runs early so the
        /// setters after it see a valid industry type, and XS(1) comes after base.XS(0) so the
        /// final value also goes through the type 4 check.
        /// </summary>
        public override void TB() {
            base.TB();
            this.Xo("Q");
            XS(1);
            this.Pb("Y");
            this.PN(1);
            sb(true);
            this.Pk("@");
            this.Pt("");
            this.PP("");
            this.PL("");
            this.Ps("");
            this.Gk.A();
            this.PC("");
            this.PX("");
            this.w("");
            this.PY("");
            this.PF(false);
            base.J.Bw();
            this.F("");
            this.R("");
            this.e("0");
            base.XS(0);
            XS(1);
            // Card present defaults to true, and the cardholder id starts empty.
            XM(true);
            cardholderId.A();
        }
        /// <summary>
        /// Throws vC on the first rule that fails and returns 0 otherwise. The rules run in order,
        /// so when two are broken only the earlier message is seen.
        /// </summary>
        private int Validate() {
            this.fE();
            int cardType = dhn.Y(base.J);
            switch (this.E.TA(0)) {
            case 'N':
            case 'P':
            case 'R':
            case 'Y':
                break;
            case 'I':
                // All five values must be non-zero; any one of them at zero throws.
                if (!(this.dgg.g() != 0 && this.I.g() != 0 && base.B.g() != 0 && this.G.g() != 0) || this.L.g() == 0) throw new vC(593, "You must set the IncrementalTransId, ApprovalCode, RetrievalNumber, TransactionDate and TransactionTime configuration settings with the data of the authorization you wish to increment.");
                break;
            default:
                throw new vC(593, "Invalid ACI.");
            }
            // A card-present request with an ECI passes only as a bill payment (UG) or with j()
            // set and Uw() true.
            if (this.TL(this.ci()) > 0) {
                if (this.s()) {
                    if (!this.UG() && (this.TL(this.j()) <= 0 || !this.Uw())) throw new vC(593, "The ECI property is not valid for Retail transactions.");
                }
            }
            if (this.TL(base.J.F()) == 0 && this.TL(base.J.N()) == 0) throw new vC(593, "You must specify track data or a card number to authorize a transaction.");
            // When cH() is 4, 5, 8 or 9 the non-zero amount rule is skipped; for any other value
            // an H of zero throws.
            if (this.cH() != 4 && this.cH() != 5 && this.cH() != 8 && !(this.cH() == 9)) {
                if (this.H.h() == 0) throw new vC(593, "You must send a non-zero TransactionAmount.");
            }
            if (this.jw()) {
                // Quasi-cash is allowed only for card types 1, 7, 2 and 8, and fx() must be 1, 2
                // or 3.
                bool notVisaOrMasterCard = cardType != 1 && cardType != 7 && cardType != 2 && cardType != 8;
                if (notVisaOrMasterCard) throw new vC(511, "Quasi-Cash is supported in Visa or MasterCard transactions only.");
                if (this.fx() != 1 && this.fx() != 2 && !(this.fx() == 3)) throw new vC(511, "Quasi-Cash is only supported in the Retail, Restaurant, and Grocery Store industry types.");
            }
            // Name, city and state must all be set or all be empty. For example, name and city set
            // with state empty fails the first test and then the else test, so it throws.
            if (this.TL(base.s()) > 0 && this.TL(((SDC)this).m()) > 0 && this.TL(z()) > 0) {
                if (base.s()[0] == ' ') throw new vC(593, "Merchant.Name cannot start with a space.");
                if (((SDC)this).m()[0] == ' ') throw new vC(593, "Merchant.City cannot start with a space.");
                if (this.z()[0] == ' ') throw new vC(593, "Merchant.State cannot start with a space.");
            } else if (!(this.TL(base.s()) == 0 && this.TL(((SDC)this).m()) == 0) || this.TL(z()) != 0) throw new vC(593, "Merchant Name, City, and State must ALL be specified, or ALL be empty.");
            if (this.fr() == 0) throw new vC(593, "The TransactionNumber cannot be 0.");
            if (this.TL(this.UU()) > 0 && !this.cf()) throw new vC(593, "CashOverAmount requires the support of partial auths (AllowPartialAuths = true).");
            if (this.fv() == 1 && this.fm() > 0 && this.TL(this.fc()) == 0) throw new vC(593, "You must specify the HeartlandKeyBlock value when using Heartland E3 Encryption.");
            if (this.fv() == 0 && this.TL(this.YY()) > 0 && this.s()) throw new vC(593, "TSYS Token transactions are only applicable when CardPresent is set to 'False'.");
            // For Uw() requests with j() set, card types 1 and 7 need cB or co. Types 4, 5, 6 and
            // 9 with qS of P, R or A need both cU and cY. Other card types face no rule here.
            if (this.Uw() && this.TL(this.j()) > 0) {
                if (cardType == 1 || cardType == 7) {
                    if (this.TL(this.cB()) == 0 && this.TL(this.co()) == 0) {
                        throw new vC(593, "For Visa MIT transactions you must specify either the POSEnvironmentIndicator OR MessageReasonCode.");
                    }
                } else {
                    bool isDiscover = cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9;
                    if (isDiscover) {
                        if ((this.D(this.qS(), "P") == 0 || this.D(this.qS(), "R") == 0 || this.D(this.qS(), "A") == 0) && (this.TL(this.cU()) == 0 || this.TL(this.cY()) == 0)) {
                            throw new vC(593, "For Discover MIT transactions with TransactionStatus (P) Partial Shipment, (R) Recurring Payment, or (A) Re-authorize you must specify both the OriginalAmount and the OriginalAmountAccountType.");
                        }
                    }
                }
            }
            if (this.UG() && this.TL(this.qK()) > 0 && this.n(this.qK(), "CB") != 0) {
                throw new vC(593, "The BusinessApplicationId cannot be different from 'CB' for Bill Payment Transactions.");
            }
            return 0;
        }
        public override int XD() {
            if (this.E.Tf("P")) this.Pb("Y");
            this.Pk("@");
            // dhq comes first and picks 7 or 6 by A. Otherwise the pair 2 or 0 applies only when
            // J.O() is true and the card is not present, and every other case gets 3 or 1.
            if (this.dhq) {
                this.PN(this.A ? 7 : 6);
            } else if (base.J.O() && !this.s()) {
                this.PN(this.A ? 2 : 0);
            } else this.PN(this.A ? 3 : 1);
            if (base.J.O()) {
                // An fx() of 5, 6 or 7 calls Pb("P") unless E is "I".
                if (!this.E.Tf("I") && (!(this.fx() != 5 && this.fx() != 6) || this.fx() == 7)) this.Pb("P");
                // Without a card, Pk becomes N. If no ECI is set, an fx() of 1, 2 or 5 also calls
                // Pt("1").
                if (!this.s()) {
                    this.Pk("N");
                    if (this.TL(this.ci()) <= 0 && (!(this.fx() != 1 && this.fx() != 5) || this.fx() == 2)) this.Pt("1");
                } else {
                    // With a card, cm or cL switches Pk to M, but dhq puts "@" back, so dhq wins.
                    if (this.TL(this.cm()) > 0 || this.TL(this.cL()) > 0) this.Pk("M");
                    if (this.dhq) this.Pk("@");
                }
            } else {
                // When J.O() is false, a cardholder id of C or D clears only F. Otherwise F and R
                // are both cleared, unless UZ() holds.
                if (this.cardholderId.Tf("C") || this.cardholderId.Tf("D")) {
                    this.F("");
                } else if (!this.UZ()) {
                    this.F("");
                    this.R("");
                }
            }
            // When all three of EMVData, EMVOnlinePIN and EMVOnlineKSN are set (the TT names for
            // UL, Uj and UK), K replaces the Pk value chosen above.
            if (this.TL(this.UL()) > 0 && this.TL(this.Uj()) > 0 && this.TL(this.UK()) > 0) {
                this.Pk("K");
            }
            // CI("F") applies only when fv() is 0, dhq is set, YP is empty and the card type is 2
            // or 8.
            if (this.fv() == 0 && this.dhq && this.TL(this.YP()) == 0 && (dhn.Y(base.J) == 2 || dhn.Y(base.J) == 8)) {
                this.CI("F");
            }
            // Both flags are cleared after every read above, so base.XD and later requests see
            // them as false.
            this.A = false;
            this.dhq = false;
            this.sb(this.s());
            this.Validate();
            if (this.cardholderId.g() > 0) this.Pk(this.cardholderId.K());
            return base.XD();
        }
        /// <summary>
        /// A second request path next to XD. Reading the AuthenticateCard setting through TT runs
        /// it. PN is 9 or 8 for UB() requests and 5 or 4 otherwise, chosen by A.
        /// </summary>
        public int w() {
            if (this.UB()) this.PN(this.A ? 9 : 8); else this.PN(this.A ? 5 : 4);
            // M needs J.O(), a present card and an fv() of 1 together. A request without a card
            // gets N, and the rest get "@".
            if (base.J.O() && this.s() && this.fv() == 1) this.Pk("M"); else if (!this.s()) this.Pk("N"); else this.Pk("@");
            this.e("0");
            this.Pb("Y");
            this.sb(this.s());
            this.Validate();
            if (this.cardholderId.g() > 0) this.Pk(this.cardholderId.K());
            // Unlike XD, this path clears A only after Validate and leaves dhq as it is.
            this.A = false;
            return base.XD();
        }
        public override void Xr(byte[] packet) {
            if (owner != null) owner.FireDataPacketIn(packet);
        }
        public override void Xf(byte[] packet) {
            if (owner != null) owner.FireDataPacketOut(packet);
        }
        /// <summary>
        /// Error, data and response notices go only to the owner; connected and disconnected
        /// notices run the base handling first.
        /// </summary>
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
        public override void y(string code, string text, string data, string detail) {
            if (owner != null) owner.FireResponse(code, text, data, detail);
        }
        /// <summary>
        /// Each setting name is read when d() is true and written otherwise, and a write returns
        /// "". Unknown names, and writes to the read-only response settings, fall through to
        /// base.TT.
        /// </summary>
        protected internal override string TT(vE setting) {
            if (setting.h("AuthenticateCard")) {
                // Reading AuthenticateCard runs the whole w() path and returns its result as text;
                // a write goes to base.TT.
                if (setting.d()) return this.w().ToString() ?? "";
            } else {
                if (setting.h("CardholderId")) {
                    if (setting.d()) return this.cardholderId.K();
                    // A value longer than one character throws 593; an empty value is accepted.
                    if (setting.Q().Length > 1) throw new vC(593, "CardholderId must be one character in length.");
                    this.cardholderId.TI(setting.Q());
                    return "";
                }
                if (setting.h("EMVData")) {
                    if (setting.d()) return this.UL();
                    this.PU(setting.Q());
                    return "";
                }
                if (setting.h("EMVOnlinePIN")) {
                    if (setting.d()) return this.Uj();
                    this.PZ(setting.Q());
                    return "";
                }
                if (setting.h("EMVOnlineKSN")) {
                    if (setting.d()) return this.UK();
                    this.sL(setting.Q());
                    return "";
                }
                if (setting.h("ResponseEMVData")) {
                    if (setting.d()) return this.mv();
                } else {
                    if (setting.h("IsBillPayment")) {
                        // Boolean settings read as "True" or "False" and are written through C().
                        if (setting.d()) return this.UG() ? "True" : "False";
                        this.sm(setting.C());
                        return "";
                    }
                    if (setting.h("IsBalanceInquiry")) {
                        if (setting.d()) return this.UB() ? "True" : "False";
                        this.sX(setting.C());
                        return "";
                    }
                    if (setting.h("BusinessApplicationId")) {
                        if (setting.d()) return this.qK();
                        this.Cd(setting.Q());
                        return "";
                    }
                    if (setting.h("ResponseLedgerBalance")) {
                        if (setting.d()) return this.mj();
                    } else if (setting.h("ResponseAvailableBalance")) {
                        if (setting.d()) return this.mK();
                    } else if (setting.h("TransactionTypeIdentifier")) {
                        if (setting.d()) return this.YL();
                        this.sA(setting.Q());
                        return "";
                    }
                }
            }
            return base.TT(setting);
        }
    }
}
