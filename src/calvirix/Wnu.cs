using calvirix;

namespace calvirix
{
    /// <summary>
    /// Debit and food-benefit request builder; cN runs one transaction end to end: validate, build,
    /// send, parse, then confirm when the category calls for it.
    /// </summary>
    internal class Wnu : Wnt
    {
        public int dvf = 0;

        public int O = 0;

        public int dvh = 0;

        public int I = 0;

        public bool dvi = false;

        public BitPad dvT = new BitPad();

        public BitPad dvB = new BitPad();

        public BitPad duz = new BitPad();

        public BitPad dva = new BitPad();

        public BitPad dvb = new BitPad();

        public BitPad X = new BitPad();

        public BitPad dvc = new BitPad();

        public BitPad dvd = new BitPad();

        public BitPad dvD = new BitPad();

        public BitPad r = new BitPad();

        public BitPad dve = new BitPad();

        public BitPad c = new BitPad();

        public BitPad dvg = new BitPad();

        private BitPad localTransactionDate = new BitPad();

        private BitPad localTransactionTime = new BitPad();

        private BitPad localRetrievalNumber = new BitPad();

        private BitPad hostData = new BitPad();

        private BitPad responseTrace = new BitPad();

        private BitPad responseReference = new BitPad();

        private BitPad responseApproval = new BitPad();

        private BitPad responseIndicator = new BitPad();

        private BitPad responseNetwork = new BitPad();

        private BitPad responseBalance = new BitPad();

        private BitPad responseAuthorizedAmount = new BitPad();

        private StringList balanceTypes = new StringList();

        private StringList balanceAccountTypes = new StringList();

        private StringList balanceAmounts = new StringList();

        public Wnu(object owner, object host) : base(owner, host)
        {
        }

        public WnL V()
        {
            WnL result = base.F();
            result.F(this.cS());
            result.p(this.cD());
            result.w(this.cX());
            result.o(this.cf());
            result.n(this.cK());
            result.k(this.cU());
            return result;
        }

        public int o(string value)
        {
            int result = 0;
            dtb.s(value);
            dtb.i(1);
            return result;
        }

        public string B()
        {
            return dtb.p();
        }

        public override void z()
        {
            base.z();
            bh("K");
            s(1);
            dtb.x();
            F("");
            x("");
            g("");
            C("");
            k("");
            u("");
            s("");
            w("");
            eo("");
            ee("");
            eN("");
            eJ("");
            eF(0);
            ex("");
            eg(1);
            eq(5);
            ev(0);
            J(false);
            Sa();
        }

        public string F()
        {
            return dvT.o();
        }

        public string E()
        {
            return dvB.o();
        }

        public string A()
        {
            return duz.o();
        }

        public string s()
        {
            return dva.o();
        }

        public string M()
        {
            return dvb.o();
        }

        public string Y()
        {
            return X.o();
        }

        public string u()
        {
            return dvc.o();
        }

        public string T()
        {
            return dvd.o();
        }

        public string o()
        {
            return dvD.o();
        }

        public string p()
        {
            return r.o();
        }

        public string i()
        {
            return dve.o();
        }

        public string x()
        {
            return c.o();
        }

        public int h()
        {
            return dvf;
        }

        public string cV()
        {
            return dvg.o();
        }

        public int cB()
        {
            return O;
        }

        public int cF()
        {
            return dvh;
        }

        public int cE()
        {
            return I;
        }

        public bool cl()
        {
            return dvi;
        }

        public string cA()
        {
            // Date, time and retrieval number are built lazily the first time they are read, so
            // the request and the later result text share one value unless a caller sets them
            // first.
            if (localTransactionDate.J() == 0) buildLocalDate(localTransactionDate);
            return localTransactionDate.o();
        }

        public string cs()
        {
            if (localTransactionTime.J() == 0) buildLocalTime(localTransactionTime);
            return localTransactionTime.o();
        }

        public string cM()
        {
            if (localRetrievalNumber.J() == 0) buildRetrievalNumber(localRetrievalNumber);
            return localRetrievalNumber.o();
        }

        public int J(bool value)
        {
            dvi = value;
            return 0;
        }

        public int F(string value)
        {
            return base.duA.m(dvT, value, 6);
        }

        public int x(string value)
        {
            return base.duA.m(dvB, value, 6);
        }

        public int g(string value)
        {
            return base.duA.m(duz, value, 16);
        }

        public int C(string value)
        {
            return base.duA.m(dva, value, 16);
        }

        public int k(string value)
        {
            return base.duA.m(dvb, value, 12);
        }

        public int u(string value)
        {
            // An empty value is accepted so the field can be cleared; any other length than 6 is
            // rejected with error 501.
            if (q(value) == 0 || q(value) == 6) return X.k(value); else throw new ru(501, "EBT Voucher Approval Code must be exactly 6 characters in length.");
        }

        public int s(string value)
        {
            // As with the approval code, empty clears the field; any other length than 15 is
            // rejected.
            if (q(value) == 0 || q(value) == 15) return dvc.k(value); else throw new ru(501, "EBT Voucher Serial Number must be exactly 15 characters in length.");
        }

        public int w(string value)
        {
            return base.duA.F(dvd, value, 8, 2);
        }

        public int eo(string value)
        {
            return base.duA.m(dvD, value, 9);
        }

        public int ee(string value)
        {
            return base.duA.m(r, value, 7);
        }

        public int eN(string value)
        {
            return base.duA.m(dve, value, 4);
        }

        public int eJ(string value)
        {
            return base.duA.m(c, value, 8);
        }

        public int eF(int value)
        {
            // Only 0 and 1 are accepted; cW turns them into one of two fixed prefixes when the
            // category is 2.
            if (value < 0 || !(value < 2)) throw new ru(503, "Invalid value for ReceivingInstitution.");
            dvf = value;
            return 0;
        }

        public int ex(string value)
        {
            return base.duA.m(dvg, value, 30);
        }

        public int ev(int value)
        {
            if (value < 0 || !(value < 6)) throw new ru(503, "Invalid value for ReimbursementAttribute.");
            I = value;
            return 0;
        }

        public int eg(int value)
        {
            // Zero passes this check even though the message says the range starts at 1.
            if (value < 0 || value > 999) throw new ru(503, "BatchNumber must be between 1 and 999.");
            O = value;
            return 0;
        }

        public int eq(int value)
        {
            // Accepts 0 through 31; el maps only 5 to 24 to a category, so any other value gives
            // category -1.
            if (value < 0 || !(value < 32)) throw new ru(503, "Invalid value for DebitTransactionType.");
            dvh = value;
            return 0;
        }

        public int eC(string value)
        {
            return base.duA.m(localTransactionDate, value, 6);
        }

        public int eP(string value)
        {
            return base.duA.m(localTransactionTime, value, 6);
        }

        public int ek(string value)
        {
            return base.duA.m(localRetrievalNumber, value, 12);
        }

        public virtual string Sz()
        {
            return responseTrace.o();
        }

        public virtual string cX()
        {
            return responseReference.o();
        }

        public virtual string cU()
        {
            return responseApproval.o();
        }

        public virtual string cf()
        {
            return responseIndicator.o();
        }

        public virtual string cK()
        {
            return responseNetwork.o();
        }

        public virtual string cD()
        {
            return responseBalance.o();
        }

        public override string cS()
        {
            return responseAuthorizedAmount.o();
        }

        public virtual string Sa(int index)
        {
            return balanceAmounts.o(index);
        }

        public virtual string Sz(int index)
        {
            return balanceTypes.o(index);
        }

        public virtual string cX(int index)
        {
            return balanceAccountTypes.o(index);
        }

        /// <summary>
        /// Clears all parsed response data and resizes the three balance lists to four entries,
        /// matching the four slots that cK fills from field 022.
        /// </summary>
        public override int Sa()
        {
            responseTrace.N();
            responseReference.N();
            responseApproval.N();
            responseIndicator.N();
            responseNetwork.N();
            responseBalance.N();
            responseAuthorizedAmount.N();
            balanceTypes.e();
            balanceAccountTypes.e();
            balanceAmounts.e();
            balanceAccountTypes.F(4);
            balanceTypes.F(4);
            balanceAmounts.F(4);
            return base.Sa();
        }

        /// <summary>
        /// Builds the request in dtc. Fields are separated by byte 28 and optional groups end with
        /// byte 29, so the order of the separators is part of the format: dropping one shifts every
        /// later field.
        /// </summary>
        public override int cW()
        {
            bg(1);
            om(true);
            int category = cY();
            int cardType = Ej(dtb);
            // With category 1 and an empty value for cV, a default value is set and ev is set to
            // 4.
            if (category == 2 || category == 3) ex(""); else if (category == 1 && q(this.cV()) == 0)
            {
                if (br() == 1) ex("GV"); else ex("K");
                ev(4);
            }
            if (this.cF() == 10) bh("Z");
            if (category == 3)
            {
                this.k(this.transactionCode(), false);
            }
            else
            {
                this.k(this.transactionCode(), true);
            }

            dtc.E(28);
            hostData.k(vv());
            // When this branch runs, it fills the field here with the values that the 029 group
            // writes later in the other BJ case, so the two places never both carry them.
            if (category == 3 && cF() == 24 && !BJ() && cardType == 3)
            {
                base.duA.m(dtc, J(), 19, '\0', 0);
                if (q(J()) != 0 && q(Z()) != 0)
                {
                    base.duA.F(dtc, ' ');
                }

                base.duA.m(dtc, Z(), 9, '\0', 0);
            }

            int transactionType = this.cF();
            // Types 10, 27 and 28 leave out both 16-character values even when they are set.
            if (transactionType != 10 && transactionType != 27 && transactionType != 28)
            {
                if (this.q(this.s()) > 0 || this.q(this.A()) > 0)
                {
                    base.duA.g(this.dtc, this.s(), 16);
                    base.duA.g(this.dtc, this.A(), 16);
                }
            }

            dtc.E(28);
            if (category == 2)
            {
                if (h() == 0)
                {
                    dtc.x("600649");
                }
                else
                {
                    dtc.x("444500");
                }
            }

            dtc.E(28);
            base.duA.u(this.dtc, vF());
            dtc.E(28);
            base.duA.u(this.dtc, M());
            dtc.E(28);
            if (br() == 1 && bg() == 5)
            {
                switch (base.M())
                {
                    case 1:
                        dtc.w('D');
                        break;
                    case 2:
                        dtc.w('B');
                        break;
                    case 3:
                        dtc.w('S');
                        break;
                    default:
                        dtc.w(' ');
                        break;
                }

                dtc.w('H');
                base.duA.u(this.dtc, base.o(), 2);
            }

            dtc.E(28);
            base.duA.g(this.dtc, ((Wnm)this).J(), 25);
            base.duA.g(this.dtc, base.i(), 13);
            base.duA.g(this.dtc, base.V(), 2);
            dtc.E(28);
            dtc.E(28);
            // Only categories 0 and 1 outside br mode send local date, time and retrieval number;
            // the value after the separator is the retrieval number with its first 6 characters
            // cut, padded with a space.
            if (br() == 0 && (category == 0 || category == 1) && !By())
            {
                base.duA.g(this.dtc, "", 6);
                base.duA.u(this.dtc, cA());
                base.duA.u(this.dtc, cs());
                BitPad retrievalNumber = new BitPad();
                retrievalNumber.k(cM());
                base.duA.u(this.dtc, retrievalNumber.o());
                dtc.E(28);
                retrievalNumber.l(6);
                retrievalNumber.p(" ");
                base.duA.u(this.dtc, retrievalNumber.o());
            }
            else
            {
                dtc.E(28);
            }

            if (category == 3)
            {
                if (this.cF() == 23 && (cardType == 1 || cardType == 7))
                {
                    dtc.x("034");
                    dtc.E(29);
                }
            }
            else
            {
                dtc.E(28);
                base.duA.u(this.dtc, cV());
                dtc.E(28);
                base.duA.u(this.dtc, o());
                base.duA.u(this.dtc, i());
                dtc.E(28);
                base.duA.F(this.dtc, F(), 6);
                base.duA.F(this.dtc, E(), 6);
                base.duA.u(this.dtc, cB(), 3);
                // Writes ev's setting (0 to 5) as the code that Wnq.tx gives for it.
                dtc.x(reimbursementAttributeCode());
                base.duA.u(this.dtc, x());
                dtc.E(28);
                if (cardType == 1 && !(category == 1))
                {
                    dtc.x("034");
                    dtc.E(29);
                }
            }

            if (category == 1)
            {
                // For category 1, every type except 10 clears the serial number and approval code
                // here, so field 013 sends them empty.
                if (!(cF() == 10))
                {
                    s("");
                    u("");
                }

                // Reads as: type 12, 13 or 14 clears the value set by ee before it is sent.
                if (!(cF() != 12 && cF() != 13) || cF() == 14)
                {
                    ee("");
                }

                dtc.x("013");
                dtc.x(p());
                dtc.E(28);
                this.dtc.x(u());
                dtc.E(28);
                this.dtc.x(Y());
                dtc.E(29);
            }

            if (!(cF() != 7 && category != 1 && category != 2 && category != 3) || category == 0 && vs())
            {
                dtc.x("022");
                dtc.E(29);
            }

            if (q(Bc()) > 0)
            {
                dtc.x("025");
                dtc.x(Bc());
                base.duA.i(this.dtc, 28);
                dtc.E(29);
            }

            if (!(!cl() || cF() != 15 && cF() != 23) || (category == 0 || category == 1) && vs())
            {
                dtc.x("026A");
                dtc.E(28);
                dtc.E(29);
            }

            if (q(this.bs()) > 0)
            {
                dtc.x("049");
                base.duA.u(this.dtc, this.bs());
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 29);
            }

            if (q(vc()) > 0 && br() == 0)
            {
                base.duA.u(this.dtc, "011");
                base.duA.g(this.dtc, vc(), 1);
                base.duA.i(this.dtc, 29);
            }

            if (oW())
            {
                base.duA.u(this.dtc, "018");
                base.duA.u(this.dtc, BW());
                base.duA.i(this.dtc, 29);
            }

            if (q(BF()) > 0 || q(this.vZ()) > 0)
            {
                // od runs before BB is read, so the 027 value reflects any update od makes.
                od();
                dtc.x("027");
                base.duA.g(this.dtc, BB(), 12);
                base.duA.i(this.dtc, 29);
            }

            // Group 029 writes Z then J, each followed by a run of empty subfields; the count of
            // byte 28 separators keeps the group's layout and must not change.
            if (category == 3 && cF() == 24 && BJ() && cardType == 3)
            {
                dtc.x("029");
                base.duA.g(this.dtc, Z(), 9);
                base.duA.i(this.dtc, 28);
                base.duA.g(this.dtc, J(), 19);
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 29);
                dtc.x("048");
                base.duA.i(this.dtc, 29);
            }

            if (q(this.vZ()) > 0)
            {
                dtc.x("055");
                base.duA.u(this.dtc, this.vZ());
                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 29);
            }

            if (br() == 0 && category == 0 && (cardType == 1 || cardType == 7) && q(vd()) > 0)
            {
                dtc.x("056");
                base.duA.u(this.dtc, vd());
                base.duA.i(this.dtc, 29);
            }

            // Group 060 is sent only for category 0 with card type 2 or 8 and at least one of its
            // two values present; an empty value still leaves its separator so the positions stay
            // fixed.
            bool sendField060 = category == 0 && (q(FK()) > 0 || q(Fv()) > 0) && (cardType == 2 || cardType == 8);
            if (sendField060)
            {
                dtc.x("060");
                if (q(Fv()) > 0)
                {
                    base.duA.F(this.dtc, Fv(), 1);
                }

                base.duA.i(this.dtc, 28);
                if (q(FK()) > 0)
                {
                    base.duA.u(this.dtc, FK());
                }

                base.duA.i(this.dtc, 28);
                base.duA.i(this.dtc, 29);
            }

            if ((category == 0 || category == 3 && cF() == 24) && (cardType == 2 || cardType == 8) && q(Fp()) > 0)
            {
                dtc.x("067");
                base.duA.u(this.dtc, Fp());
                base.duA.i(this.dtc, 29);
            }

            if (category == 2)
            {
                this.dtc.x("200");
                if (this.dvd.J() > 0)
                {
                    base.duA.w(this.dtc, this.dvd, 8);
                }

                this.dtc.E(28);
                this.dtc.E(28);
                this.dtc.E(29);
            }

            // Eo is applied before the closing byte 3 and the final base.duA.J pass, so it covers
            // the full body.
            Eo(dtc);
            base.duA.i(this.dtc, 3);
            base.duA.J(this.dtc);
            return bh("K");
        }

        private string reimbursementAttributeCode()
        {
            return Wnq.tx(cE());
        }

        public int cY()
        {
            return el(cF());
        }

        /// <summary>
        /// Maps transaction types to categories: 0 for 5-7, 27 and 28; 1 for 8-14; 2 for 15-20; 3
        /// for 21-24; -1 for anything else, including 25 and 26.
        /// </summary>
        public int el(int transactionType)
        {
            switch (transactionType)
            {
                case 5:
                    return 0;
                case 6:
                    return 0;
                case 7:
                    return 0;
                case 27:
                    return 0;
                case 28:
                    return 0;
                case 8:
                    return 1;
                case 9:
                    return 1;
                case 10:
                    return 1;
                case 11:
                    return 1;
                case 12:
                    return 1;
                case 13:
                    return 1;
                case 14:
                    return 1;
                case 15:
                    return 2;
                case 16:
                    return 2;
                case 17:
                    return 2;
                case 18:
                    return 2;
                case 19:
                    return 2;
                case 20:
                    return 2;
                case 21:
                    return 3;
                case 22:
                    return 3;
                case 23:
                    return 3;
                case 24:
                    return 3;
                case 25:
                    return -1;
                case 26:
                    return -1;
                default:
                    return -1;
            }
        }

        public override int cP()
        {
            if (cY() == 3) return base.cP(); else
            {
                duq.Y(((Wnm)this).e);
                return bN();
            }
        }

        public int cN()
        {
            int result = 0;
            // A second call while one is running fails with 143 instead of waiting on the lock;
            // the finally block always clears the flag.
            if (dus) throw new ru(143, "Busy performing current action.");
            dus = true;
            Sa();
            lock (bga)
            {
                try
                {
                    cc();
                    cW();
                    x(dtc);
                    cK(duq);
                    // Only categories 2, 3 and -1 send the confirmation packet; 0 and 1 finish
                    // after the response is parsed.
                    if (cY() != 0 && !(cY() == 1))
                    {
                        sendConfirmation();
                    }
                }
                finally
                {
                    // The finally block resets the connection state and the busy flag even when
                    // validation or sending throws.
                    if (UU())
                    {
                        ((tE)this).i(false, false);
                    }

                    Uf(false);
                    dus = false;
                }
            }

            return result;
        }

        protected internal virtual int cc()
        {
            be();
            // Card data is only required when vZ is empty; manual entry needs the number, swiped
            // entry needs the track data.
            if (q(vZ()) == 0)
            {
                if (dtb.n())
                {
                    if (q(dtb.C()) == 0) throw new ru(593, "The Card Number cannot be empty when the EntryDataSource is set to manual entry.");
                }
                else
                {
                    if (q(dtb.p()) == 0) throw new ru(593, "The Card MagneticStripe cannot be empty when the EntryDataSource is set to edsTrack1 or edsTrack2.");
                }
            }

            if (dtl.C() == 0)
            {
                // Types 7, 11, 14, 20 and 24 may run with a zero amount; all other types require a
                // non-zero one.
                if (cF() != 7 && cF() != 11 && cF() != 14 && cF() != 20 && !(cF() == 24)) throw new ru(593, "You must send a non-zero TransactionAmount for this transaction type.");
            }

            if (bg() == 4 || bg() == 6 || (bg() == 5 && !(br() == 1))) throw new ru(593, "Debit cards are not supported for this IndustryType.");
            if (bi() == 0) throw new ru(593, "The TransactionNumber cannot be 0.");
            // The first character must be 'Y' or 'N'.
            if (dtm.qt(0) != 'Y' && !(dtm.qt(0) == 'N')) throw new ru(593, "Invalid ACI.");
            if (q(((Wnm)this).J()) == 0) throw new ru(593, "Merchant Name is a required property.");
            if (q(base.i()) == 0) throw new ru(593, "Merchant City is a required property.");
            if (q(base.V()) == 0) throw new ru(593, "Merchant State is a required property.");
            if (q(i()) == 0) throw new ru(593, "MerchantSettlementAgent is a required property.");
            if (q(o()) == 0) throw new ru(593, "MerchantABANumber is a required property.");
            if (bi() == 0) throw new ru(593, "The TransactionNumber cannot be 0.");
            if (br() == 1 && bw() > 0 && q(bc()) == 0) throw new ru(593, "You must specify the HeartlandKeyBlock value when using Heartland E3 Encryption.");
            return 0;
        }

        public override int cK(FieldList response)
        {
            base.cK(response);
            FieldList field = new FieldList();
            JL parser = new JL();
            // The response is split on bytes 28 and 29; the first three pieces are skipped before
            // the fixed 25-character debit block is read.
            byte[] separators = new byte[] { 28, 29 };
            parser.g(response.u(), separators);
            parser.F(false);
            parser.F();
            parser.F();
            if (!(cY() == 3))
            {
                field.V(parser.F());
                // The fixed block is 25 characters: trace 6, reference 8, approval 6, indicator 1,
                // network 4 (0+6+8+6+1+4 = 25).
                if (!(field.i() == 25))
                {
                    f(519, "Missing Debit response data.");
                    return 0;
                }

                F(responseTrace, field.Z(0), 6);
                F(responseReference, field.Z(6), 8);
                F(responseApproval, field.Z(14), 6);
                F(responseIndicator, field.Z(20), 1);
                F(responseNetwork, field.Z(21), 4);
            }

            while (parser.u())
            {
                field.V(parser.F());
                if (field.p("200"))
                {
                    responseBalance.k(field.Z(3));
                    responseAuthorizedAmount.k(parser.F());
                }
                else if (field.p("013"))
                {
                    // Any value other than 3 for this check makes the balance come from this
                    // field.
                    if (!(field.Qx(3) == 3))
                    {
                        responseBalance.k(field.Z(3));
                    }
                }
                else if (field.p("022"))
                {
                    BitPad amount = new BitPad();
                    balanceAccountTypes.C(0, field.Z(3));
                    // Field 022 holds up to four balances. An entry whose sign piece starts with
                    // 'D' gets a leading '-', so for example D and 1250 give "-1250". An empty
                    // piece throws on [0], which is caught so the amount simply stays unsigned.
                    for (int index = 0; index < 4; index++)
                    {
                        amount.N();
                        balanceTypes.C(index, parser.F());
                        parser.F();
                        try
                        {
                            if (parser.F()[0] == 'D') amount.k("-");
                        }
                        catch (System.Exception)
                        {
                        }

                        amount.p(parser.F());
                        balanceAmounts.C(index, amount.o());
                        // Balance type "10" also sets the authorized amount, replacing any value
                        // from field 200.
                        if (B(balanceTypes.o(index), "10") == 0)
                        {
                            responseAuthorizedAmount.k(amount.o());
                        }

                        // Three more account types follow the first balances; the first one came
                        // from the 022 field itself.
                        if (index < 3)
                        {
                            balanceAccountTypes.C(index + 1, parser.F());
                        }
                    }

                    if (cF() == 7 || cY() == 3)
                    {
                        responseBalance.k(balanceAmounts.o(0));
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Confirmation frame: byte 2, "V0.", then trace 6, reference 8 and approval 6 from the
        /// parsed response, ending with byte 3. It needs cK to have run first.
        /// </summary>
        private int sendConfirmation()
        {
            FieldList packet = new FieldList();
            base.duA.i(packet, 2);
            base.duA.F(packet, 'V');
            base.duA.F(packet, '0');
            base.duA.F(packet, '.');
            base.duA.F(packet, Sz(), 6);
            base.duA.g(packet, cX(), 8);
            base.duA.g(packet, cU(), 6);
            packet.E(3);
            base.duA.J(packet);
            return sendAndWait(packet);
        }

        public override string ct()
        {
            mS.N();
            Wnq wnq = new Wnq();
            string text = base.ct();
            wnq.tO(text);
            if (q(hostData.o()) > 0)
            {
                wnq.qt(hostData.o());
            }

            wnq.w(x());
            // Type 23, and type 5 with indicator "V" or "5", return only the base text, host data
            // and "@", leaving out the approval fields.
            if (cF() == 23 || (cF() == 5 && (responseIndicator.x("V") || responseIndicator.x("5"))))
            {
                wnq.qt("@");
                wnq.tE(mS);
                return mS.o();
            }
            else
            {
                wnq.hr(cF());
                wnq.g(M());
                wnq.E(Mg());
                wnq.p(cf());
                wnq.hJ(cE());
                wnq.F(cK());
                wnq.n(cU());
                if (q(cS()) > 0)
                {
                    wnq.hw(cS());
                    wnq.hI(cS());
                    wnq.qn(cS());
                }

                if (cF() == 12 && !(br() == 1)) wnq.g(vF());
                if (!By())
                {
                    if (q(wnq.ww()) == 0)
                    {
                        wnq.qY(cA());
                    }

                    if (q(wnq.wy()) == 0)
                    {
                        wnq.qq(cs());
                    }

                    if (q(wnq.wA()) == 0)
                    {
                        wnq.hd(cM());
                    }

                    if (q(wnq.o()) == 0)
                    {
                        BitPad retrievalNumber = new BitPad();
                        retrievalNumber.k(cM());
                        retrievalNumber.l(6);
                        wnq.n(retrievalNumber.o());
                    }
                }

                wnq.Ld(BB());
                wnq.Q(vZ(), MZ());
                mS.N();
                wnq.tE(mS);
                return mS.o();
            }
        }

        private int waitForAcknowledgement()
        {
            // Waits until byte 132 appears in the buffer; a timeout from a resets the connection,
            // and clearing dus interrupts the wait.
            while (((Wnm)this).e.n(132) == -1)
            {
                if (!UU()) throw new ru(595, "Server Disconnected while waiting for data.");
                try
                {
                    a();
                }
                catch (ru)
                {
                    base.i(false, false);
                    base.Uf(false);
                    Bo(false);
                    throw new ru(301, "Timeout.");
                }

                if (!dus) throw new ru(301, "Interrupted.");
            }

            // After the wait, byte 149 means refusal, and byte 6 must be present or the send also
            // fails.
            if (!(((Wnm)this).e.n(149) == -1))
            {
                throw new ru(595, "Negative Acknowledgement received.");
            }

            if (((Wnm)this).e.n(6) == -1) throw new ru(595, "Acknowledgement not received.");
            return 0;
        }

        private int sendAndWait(FieldList packet)
        {
            this.i(packet);
            waitForAcknowledgement();
            return 0;
        }

        private string transactionCode()
        {
            return Wnq.ta(cF());
        }

        private int buildLocalDate(BitPad target)
        {
            int result = 0;
            mq clock = mq.F();
            int month = clock.J();
            int day = clock.h();
            int year = clock.Y();
            // Writes MMDD then a two-digit year, e.g. March 5 2024 gives "0305" plus 24, shown as
            // "030524" when w writes the year with two digits.
            target.w(month / 10);
            target.w(month % 10);
            target.w(day / 10);
            target.w(day % 10);
            target.w(year % 100);
            return result;
        }

        private int buildLocalTime(BitPad target)
        {
            int result = 0;
            mq clock = mq.F();
            int hour = clock.n();
            int minute = clock.T();
            int second = clock.g();
            // Writes HHMMSS with zero-padded digits, e.g. 09:07:03 gives "090703".
            target.w(hour / 10);
            target.w(hour % 10);
            target.w(minute / 10);
            target.w(minute % 10);
            target.w(second / 10);
            target.w(second % 10);
            return result;
        }

        private int buildRetrievalNumber(BitPad target)
        {
            int result = 0;
            System.DateTime now = System.DateTime.Now;
            long stamp = WbP.B(now.Ticks);
            BitPad digits = new BitPad();
            BitPad prefix = new BitPad();
            digits.n(stamp);
            // Keeps the last 8 digits of the tick stamp; with the 4-digit year and day prefix this
            // gives the 12 characters ek allows.
            digits.l(digits.J() - 8);
            buildRetrievalPrefix(prefix);
            target.k(prefix.o());
            target.p(digits.o());
            return result;
        }

        private int buildRetrievalPrefix(BitPad target)
        {
            int result = 0;
            mq clock = mq.F();
            int year = clock.Y();
            int dayOfYear = clock.L();
            // Last digit of the year and a three-digit day of year, e.g. day 45 of 2024 gives
            // "4045".
            target.w(year % 10);
            target.w(dayOfYear / 100);
            target.w((dayOfYear % 100) / 10);
            target.w(dayOfYear % 10);
            return result;
        }

        protected internal override string j(FunctionArguments property)
        {
            if (property.E("ResponseAuthorizedAmount"))
            {
                if (property.e()) return this.cS();
            }
            else if (property.E("ResponseBalanceAmount"))
            {
                if (property.e()) return Sa(property.o());
            }
            else if (property.E("ResponseBalanceType"))
            {
                if (property.e()) return Sz(property.o());
            }
            else if (property.E("ResponseBalanceAccountType"))
            {
                if (property.e()) return this.cX(property.o());
            }
            else if (property.E("LocalTransactionDate"))
            {
                if (property.e()) return cA();
                eC(property.F());
                return "";
            }
            else if (property.E("LocalTransactionTime"))
            {
                if (property.e()) return cs();
                eP(property.F());
                return "";
            }
            else if (property.E("LocalRetrievalNumber"))
            {
                if (property.e()) return cM();
                ek(property.F());
                return "";
            }
            else if (property.E("Timeout"))
            {
                // A read returns the current timeout; a write sets it through z.
                if (property.e()) return ((ty)this).B().ToString() ?? "";

                z(property.q());
                return "";
            }

            return base.j(property);
        }
    }
}
