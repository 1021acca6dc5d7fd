/*
 * Builds a debit or EBT authorization request, sends it and parses the reply, keeping request
 * fields, response fields and four-slot balance lists on one object. AI runs a transaction: XI
 * clears old responses, XH validates, XM assembles the request in dgd, the request is sent, Xy
 * parses dho, and categories other than 0 and 1 also get an acknowledgement built from the parsed
 * reply. The transaction type in O is mapped by vy to a category, which picks the segments XM
 * writes and the paths Xy and XE take. TB restores defaults, XE formats a receipt and TT exposes
 * values by property name.
 */
namespace landeRia
{

    using System;

    internal class SDF : SDh
    {
        /// <summary>
        /// Each public vj holds one request field. A one-line getter reads it with K(), and a
        /// setter passes a fixed length to dhn.z. For example, h is read by P and set by XM with 6,
        /// N by V and Xo with 16, and L by AG and vL with 30. The fields are public, so direct
        /// writes bypass those setters.
        /// </summary>
        public vj h = new vj(), M = new vj(), N = new vj(), r = new vj(), dhw = new vj(), i = new vj(), dhx = new vj(), t = new vj(), S = new vj(), v = new vj(), E = new vj(), b = new vj(), L = new vj();
        /// <summary>
        /// p, f, O and B back AH, Ad, AU and AY. Their setters vG, vB, vX and vI range-check them.
        /// O is the transaction type that vy turns into a category.
        /// </summary>
        public int p, f, O, B;
        /// <summary>
        /// Read through AL. When set, XM adds the 026A segment for transaction types 15 and 23.
        /// </summary>
        public bool H;
        /// <summary>
        /// The three local values are generated on first read while empty. requestHeader keeps the
        /// header XM wrote so that XE can print it. The response fields are filled by Xy and
        /// emptied by XI.
        /// </summary>
        private vj localTransactionDate = new vj(), localTransactionTime = new vj(), localRetrievalNumber = new vj(), requestHeader = new vj(), responseApprovalCode = new vj(), responseReferenceNumber = new vj(), responseSequenceNumber = new vj(), responseStatus = new vj(), responseTerminalCode = new vj(), responseDetail = new vj(), authorizedAmount = new vj();
        /// <summary>
        /// Parallel lists: slot n of each describes the same balance entry parsed from a 022
        /// segment.
        /// </summary>
        private vt balanceTypes = new vt(), balanceAccountTypes = new vt(), balanceAmounts = new vt();
        public SDF(System.Object owner, System.Object settings) : base(owner, settings)
        {
        }

        /// <summary>
        /// Starts from the base result and copies this transaction's amount, detail, reference,
        /// status, terminal code and sequence into it, so call it after Xy has filled those fields.
        /// </summary>
        public SDx d()
        {
            SDx result = base.Y();
            result.XS(this.Xp());
            result.j(this.Xy());
            result.a(this.XX());
            result.t(this.Xr());
            result.u(this.Xf());
            result.i(this.Xv());
            return result;
        }

        /// <summary>
        /// Stores the stripe on J and calls J.XU(1). The return value is always 0 in this code.
        /// </summary>
        public int XD(string magneticStripe)
        {
            int result = 0;
            base.J.XW(magneticStripe);
            base.J.XU(1);
            return result;
        }

        public string Y()
        {
            return base.J.F();
        }

        /// <summary>
        /// Resets the request to defaults. Every string field is emptied, which is possible because
        /// Xk and XW accept an empty value. The numeric fields are set as follows: receiving
        /// institution 0, batch 1, debit transaction type 5 (category 0 under vy), reimbursement 0.
        /// H is cleared. XI then empties the response fields. The local date, time and retrieval
        /// number are left alone.
        /// </summary>
        public override void TB()
        {
            base.TB();
            ((SDh)this).Pk("K");
            XU(1);
            base.J.Bw();
            this.XM("");
            this.XS("");
            this.Xo("");
            this.XU("");
            this.Xc("");
            this.Xk("");
            this.XW("");
            this.XQ("");
            this.XA("");
            this.XZ("");
            this.vJ("");
            this.vT("");
            this.vG(0);
            this.vL("");
            this.vB(1);
            this.vX(5);
            this.vI(0);
            this.Xn(false);
            this.XI();
        }

        public string P()
        {
            return h.K();
        }

        public string R()
        {
            return M.K();
        }

        public string V()
        {
            return N.K();
        }

        public string s()
        {
            return r.K();
        }

        public string q()
        {
            return this.dhw.K();
        }

        public string x()
        {
            return this.i.K();
        }

        public string F()
        {
            return this.dhx.K();
        }

        public string z()
        {
            return this.t.K();
        }

        public string AT()
        {
            return S.K();
        }

        public string AA()
        {
            return this.v.K();
        }

        public string AW()
        {
            return E.K();
        }

        public string AJ()
        {
            return this.b.K();
        }

        public int AH()
        {
            return this.p;
        }

        public string AG()
        {
            return this.L.K();
        }

        public int Ad()
        {
            return this.f;
        }

        public int AU()
        {
            return this.O;
        }

        public int AY()
        {
            return this.B;
        }

        public bool AL()
        {
            return H;
        }

        /// <summary>
        /// Built once from the clock while empty, then reused. XM and XE therefore print the same
        /// value. Only vv replaces it afterwards, since neither TB nor XI clears it.
        /// </summary>
        public string AP()
        {
            if (this.localTransactionDate.g() == 0) this.BuildLocalDate(this.localTransactionDate);
            return this.localTransactionDate.K();
        }

        /// <summary>
        /// Same lazy rule as AP: generated by BuildLocalTime on first read while empty, replaced
        /// only through vr.
        /// </summary>
        public string AM()
        {
            if (this.localTransactionTime.g() == 0) this.BuildLocalTime(this.localTransactionTime);
            return this.localTransactionTime.K();
        }

        /// <summary>
        /// Same lazy rule: BuildRetrievalNumber fills it once while empty. vf can supply a value up
        /// to 12 characters instead.
        /// </summary>
        public string AE()
        {
            if (this.localRetrievalNumber.g() == 0) this.BuildRetrievalNumber(this.localRetrievalNumber);
            return this.localRetrievalNumber.K();
        }

        public int Xn(bool value)
        {
            this.H = value;
            return 0;
        }

        /// <summary>
        /// Each string setter here hands its value and the field's fixed length to dhn.z and
        /// returns that call's result.
        /// </summary>
        public int XM(string value)
        {
            return dhn.z(this.h, value, 6);
        }

        public int XS(string value)
        {
            return dhn.z(this.M, value, 6);
        }

        public int Xo(string value)
        {
            return dhn.z(this.N, value, 16);
        }

        public int XU(string value)
        {
            return dhn.z(this.r, value, 16);
        }

        public int Xc(string value)
        {
            return dhn.z(this.dhw, value, 12);
        }

        public int Xk(string value)
        {
            // Accepts only an empty value or exactly 6 characters. Anything else throws vC 501.
            // The empty case is what TB and XM rely on to clear it.
            if (TL(value) == 0 || TL(value) == 6) return this.i.TI(value);
            else throw new vC(501, "EBT Voucher Approval Code must be exactly 6 characters in length.");
        }

        public int XW(string value)
        {
            // Accepts only an empty value or exactly 15 characters, otherwise throws vC 501.
            if (TL(value) == 0 || TL(value) == 15) return this.dhx.TI(value);
            else throw new vC(501, "EBT Voucher Serial Number must be exactly 15 characters in length.");
        }

        public int XQ(string value)
        {
            // Unlike the other setters this uses dhn.s with 8 and 2. XM later writes t at width 8
            // in the 200 segment.
            return dhn.s(this.t, value, 8, 2);
        }

        public int XA(string value)
        {
            return dhn.z(this.S, value, 9);
        }

        public int XZ(string value)
        {
            return dhn.z(this.v, value, 7);
        }

        public int vJ(string value)
        {
            return dhn.z(this.E, value, 4);
        }

        public int vT(string value)
        {
            return dhn.z(this.b, value, 8);
        }

        public int vG(int value)
        {
            // Only 0 and 1 pass. In category 2 requests XM writes one of two fixed six-digit
            // values depending on which was chosen.
            if (value < 0 || !(value < 2)) throw new vC(503, "Invalid value for ReceivingInstitution.");
            this.p = value;
            return 0;
        }

        public int vL(string value)
        {
            return dhn.z(this.L, value, 30);
        }

        public int vI(int value)
        {
            // Accepts 0 through 5. SDm.Bg turns it into the reimbursement code written by XM. For
            // category 1 with an empty L, XM forces it to 4.
            if (value < 0 || !(value < 6)) throw new vC(503, "Invalid value for ReimbursementAttribute.");
            this.B = value;
            return 0;
        }

        public int vB(int value)
        {
            // Accepts 0 through 999 inclusive, matching the three-digit width XM writes with
            // dhn.A.
            if (value < 0 || value > 999) throw new vC(503, "BatchNumber must be between 1 and 999.");
            this.f = value;
            return 0;
        }

        public int vX(int value)
        {
            // Accepts 0 through 31. vy gives category -1 to every accepted value outside 5 to 24
            // except 27 and 28, so those values take none of XM's category branches.
            if (value < 0 || !(value < 32)) throw new vC(503, "Invalid value for DebitTransactionType.");
            this.O = value;
            return 0;
        }

        /// <summary>
        /// A non-empty value set here stops AP from generating a date from the clock.
        /// </summary>
        public int vv(string value)
        {
            return dhn.z(this.localTransactionDate, value, 6);
        }

        public int vr(string value)
        {
            return dhn.z(this.localTransactionTime, value, 6);
        }

        public int vf(string value)
        {
            return dhn.z(this.localRetrievalNumber, value, 12);
        }

        /// <summary>
        /// These response getters return what Xy stored for the current transaction. They are empty
        /// after XI.
        /// </summary>
        public virtual string XB()
        {
            return this.responseApprovalCode.K();
        }

        public virtual string XX()
        {
            return this.responseReferenceNumber.K();
        }

        public virtual string Xv()
        {
            return this.responseSequenceNumber.K();
        }

        public virtual string Xr()
        {
            return this.responseStatus.K();
        }

        public virtual string Xf()
        {
            return this.responseTerminalCode.K();
        }

        public virtual string Xy()
        {
            return this.responseDetail.K();
        }

        /// <summary>
        /// Set by the 200 segment's next field, or by a 022 balance entry whose type is "10". A
        /// later match overwrites an earlier one.
        /// </summary>
        public override string Xp()
        {
            return this.authorizedAmount.K();
        }

        /// <summary>
        /// The index selects one of the four slots sized by XI.
        /// </summary>
        public virtual string XB(int index)
        {
            return this.balanceAmounts.s(index);
        }

        public virtual string XX(int index)
        {
            return this.balanceTypes.s(index);
        }

        public virtual string Xv(int index)
        {
            return this.balanceAccountTypes.s(index);
        }

        /// <summary>
        /// Must run before each parse. It empties the response strings and resizes all three
        /// balance lists with m(4) so they match the four entries Xy stores at indexes 0 to 3.
        /// </summary>
        public override int XI()
        {
            this.responseApprovalCode.A();
            this.responseReferenceNumber.A();
            this.responseSequenceNumber.A();
            this.responseStatus.A();
            this.responseTerminalCode.A();
            this.responseDetail.A();
            this.authorizedAmount.A();
            this.balanceTypes.Y();
            this.balanceAccountTypes.Y();
            this.balanceAmounts.Y();
            this.balanceAccountTypes.m(4);
            this.balanceTypes.m(4);
            this.balanceAmounts.m(4);
            return base.XI();
        }

        /// <summary>
        /// Writes the whole request into dgd. The order matters: fields are separated by byte 28,
        /// optional segments start with a three-digit tag and end with byte 29, and the base call
        /// wY plus a closing byte 3 finish the message.
        /// </summary>
        public override int XM()
        {
            this.PN(1);
            this.sb(true);
            int category = this.AB();
            int entryMode = this.wX(base.J);
            // Category 2 and 3 requests never carry L. Category 1 with no L gets "GV" when fv() is
            // 1, else "K", and also forces reimbursement attribute 4.
            if (category == 2 || category == 3) this.vL("");
            else if (category == 1 && this.TL(this.AG()) == 0)
            {
                if (this.fv() == 1) this.vL("GV");
                else this.vL("K");
                this.vI(4);
            }

            if (this.AU() == 10) ((SDh)this).Pk("Z");
            // Category 3 passes false to Tf. Every other category passes true.
            if (category == 3) this.Tf(this.GetTransactionCode(), false);
            else this.Tf(GetTransactionCode(), true);
            this.dgd.b(28);
            // Saved before any body field is written, so XE prints the header even though dgd
            // keeps growing.
            this.requestHeader.TI(this.cK());
            // Category 3 type 24 with entry mode 3 and UZ() false puts cm() (19 wide) and cL() (9
            // wide) inline, with a space only when both are non-empty. When UZ() is true the same
            // values go into segment 029 instead.
            if (category == 3 && this.AU() == 24 && !this.UZ() && entryMode == 3)
            {
                dhn.d(this.dgd, this.cm(), 19, '\0', 0);
                if (this.TL(cm()) != 0 && this.TL(cL()) != 0)
                {
                    dhn.TX(this.dgd, ' ');
                }

                dhn.d(this.dgd, cL(), 9, '\0', 0);
            }

            int transactionType = this.AU();
            // Types 10, 27 and 28 never write the r and N pair. Other types write both at width
            // 16, but only if at least one of them is non-empty.
            switch (transactionType)
            {
                case 10:
                case 27:
                case 28:
                    {
                        break;
                    }

                default:
                    {
                        if (this.TL(this.s()) > 0 || this.TL(V()) > 0)
                        {
                            dhn.P(this.dgd, this.s(), 16);
                            dhn.P(this.dgd, V(), 16);
                        }

                        break;
                    }
            }

            this.dgd.b(28);
            if (category == 2)
            {
                if (this.AH() == 0)
                {
                    this.dgd.P("600649");
                }
                else
                {
                    this.dgd.P("444500");
                }
            }

            this.dgd.b(28);
            dhn.TB(this.dgd, this.cS());
            this.dgd.b(28);
            dhn.TB(this.dgd, this.q());
            this.dgd.b(28);
            // Only when fv() is 1 and fx() is 5. base.q() chooses a letter: 1 gives D, 2 gives B,
            // 3 gives S, anything else a space. Then 'H' and m() as two digits follow.
            if (fv() == 1 && fx() == 5)
            {
                switch (base.q())
                {
                    case 1:
                        {
                            this.dgd.Y('D');
                            break;
                        }

                    case 2:
                        {
                            this.dgd.Y('B');
                            break;
                        }

                    case 3:
                        {
                            this.dgd.Y('S');
                            break;
                        }

                    default:
                        {
                            this.dgd.Y(' ');
                            break;
                        }
                }

                this.dgd.Y('H');
                dhn.A(this.dgd, this.m(), 2);
            }

            this.dgd.b(28);
            // Merchant name, city and state at widths 25, 13 and 2. XH has already rejected empty
            // values for all three.
            dhn.P(this.dgd, base.s(), 25);
            dhn.P(this.dgd, ((SDC)this).m(), 13);
            dhn.P(this.dgd, base.z(), 2);
            this.dgd.b(28);
            this.dgd.b(28);
            // The local date, time and retrieval values go out only when fv() is 0, the category
            // is 0 or 1 and UP() is false. Otherwise a lone separator keeps the field count
            // aligned.
            if (this.fv() == 0 && (category == 0 || category == 1) && !this.UP())
            {
                dhn.P(this.dgd, "", 6);
                dhn.TB(this.dgd, this.AP());
                dhn.TB(this.dgd, this.AM());
                vj retrieval = new vj();
                retrieval.TI(this.AE());
                dhn.TB(this.dgd, retrieval.K());
                this.dgd.b(28);
                // The second copy is the retrieval number shortened by Tr(6) with a space
                // appended. XE puts the same shortening on the receipt.
                retrieval.Tr(6);
                retrieval.A(" ");
                dhn.TB(this.dgd, retrieval.K());
            }
            else
            {
                this.dgd.b(28);
            }

            // Category 3 skips the merchant settlement block entirely and adds segment 034 only
            // for type 23 with entry mode 1 or 7.
            if (category == 3)
            {
                if (this.AU() == 23 && (entryMode == 1 || entryMode == 7))
                {
                    this.dgd.P("034");
                    this.dgd.b(29);
                }
            }
            else
            {
                // Writes L, then the ABA number and settlement agent, then h and M at 6 each, the
                // batch as 3 digits, the reimbursement code and b.
                this.dgd.b(28);
                dhn.TB(this.dgd, this.AG());
                this.dgd.b(28);
                dhn.TB(this.dgd, this.AT());
                dhn.TB(this.dgd, this.AW());
                this.dgd.b(28);
                dhn.W(this.dgd, this.P(), 6);
                dhn.W(this.dgd, this.R(), 6);
                dhn.A(this.dgd, this.Ad(), 3);
                this.dgd.P(this.GetReimbursementCode());
                dhn.TB(this.dgd, this.AJ());
                this.dgd.b(28);
                if (entryMode == 1 && category != 1)
                {
                    this.dgd.P("034");
                    this.dgd.b(29);
                }
            }

            // For category 1, the serial number and approval code are cleared unless the type is
            // 10, and v is cleared for types 12 to 14. The clearing happens before segment 013 is
            // written, so those types send empty values there.
            if (category == 1)
            {
                if (this.AU() != 10)
                {
                    this.XW("");
                    this.Xk("");
                }

                if (this.AU() == 12 || this.AU() == 13 || this.AU() == 14)
                {
                    this.XZ("");
                }

                this.dgd.P("013");
                this.dgd.P(this.AA());
                this.dgd.b(28);
                this.dgd.P(this.F());
                this.dgd.b(28);
                this.dgd.P(this.x());
                this.dgd.b(29);
            }

            // && binds tighter than ||, so cf() only matters for category 0. Every other listed
            // case always asks for the 022 balance segment that Xy parses.
            if (this.AU() == 7 || category == 1 || category == 2 || category == 3 || category == 0 && this.cf())
            {
                this.dgd.P("022");
                this.dgd.b(29);
            }

            if (this.TL(Yq()) > 0)
            {
                this.dgd.P("025");
                this.dgd.P(Yq());
                dhn.Tr(this.dgd, 28);
                this.dgd.b(29);
            }

            // Grouping: (H and type 15 or 23) or (category 0 or 1 and cf()).
            if (this.AL() && (this.AU() == 15 || this.AU() == 23) || (category == 0 || category == 1) && this.cf())
            {
                this.dgd.P("026A");
                this.dgd.b(28);
                this.dgd.b(29);
            }

            if (this.TL(this.fJ()) > 0)
            {
                this.dgd.P("049");
                dhn.TB(this.dgd, fJ());
                dhn.Tr(this.dgd, 28);
                dhn.Tr(this.dgd, 29);
            }

            if (this.TL(this.Uq()) > 0 && this.fv() == 0)
            {
                dhn.TB(this.dgd, "011");
                // dhn.P is given a width of 1, so segment 011 carries a one-character field.
                dhn.P(this.dgd, this.Uq(), 1);
                dhn.Tr(this.dgd, 29);
            }

            if (this.jc())
            {
                dhn.TB(this.dgd, "018");
                dhn.TB(this.dgd, this.Ym());
                dhn.Tr(this.dgd, 29);
            }

            if (this.TL(this.US()) > 0 || this.TL(this.UL()) > 0)
            {
                // mZ() runs before UH() is read, and UH() supplies the 12-wide value of segment
                // 027.
                this.mZ();
                this.dgd.P("027");
                dhn.P(this.dgd, this.UH(), 12);
                dhn.Tr(this.dgd, 29);
            }

            if (category == 3 && this.AU() == 24 && this.UZ() && entryMode == 3)
            {
                this.dgd.P("029");
                dhn.P(this.dgd, this.cL(), 9);
                dhn.Tr(this.dgd, 28);
                dhn.P(this.dgd, this.cm(), 19);
                // Fifteen empty subfields follow the card value, so the segment keeps its fixed
                // layout.
                for (int index = 1; index <= 15; index++)
                {
                    dhn.Tr(this.dgd, 28);
                }

                dhn.Tr(this.dgd, 29);
                this.dgd.P("048");
                dhn.Tr(this.dgd, 29);
            }

            if (this.TL(this.UL()) > 0)
            {
                this.dgd.P("055");
                dhn.TB(this.dgd, this.UL());
                dhn.Tr(this.dgd, 28);
                dhn.Tr(this.dgd, 29);
            }

            if (this.fv() == 0 && category == 0 && (entryMode == 1 || entryMode == 7) && this.TL(this.co()) > 0)
            {
                this.dgd.P("056");
                dhn.TB(this.dgd, this.co());
                dhn.Tr(this.dgd, 29);
            }

            // Both subfields always get their separators. Each value is written only if non-empty,
            // so either one may be blank.
            if (category == 0 && (this.TL(this.YH()) > 0 || this.TL(this.YS()) > 0) && (entryMode == 2 || entryMode == 8))
            {
                this.dgd.P("060");
                if (this.TL(this.YS()) > 0)
                {
                    dhn.W(this.dgd, this.YS(), 1);
                }

                dhn.Tr(this.dgd, 28);
                if (this.TL(this.YH()) > 0)
                {
                    dhn.TB(this.dgd, this.YH());
                }

                dhn.Tr(this.dgd, 28);
                dhn.Tr(this.dgd, 29);
            }

            if ((category == 0 || category == 3 && this.AU() == 24) && (entryMode == 2 || entryMode == 8) && this.TL(this.YP()) > 0)
            {
                this.dgd.P("067");
                dhn.TB(this.dgd, this.YP());
                dhn.Tr(this.dgd, 29);
            }

            if (category == 2)
            {
                this.dgd.P("200");
                // The amount in t is written at width 8 only when set. The two separators after it
                // are always present.
                if (this.t.g() > 0)
                {
                    dhn.R(this.dgd, this.t, 8);
                }

                this.dgd.b(28);
                this.dgd.b(28);
                this.dgd.b(29);
            }

            this.wY(this.dgd);
            dhn.Tr(this.dgd, 3);
            dhn.m(this.dgd);
            // Returns to the "K" state that TB also sets.
            return ((SDh)this).Pk("K");
        }

        private string GetReimbursementCode()
        {
            return SDm.Bg(this.AY());
        }

        public int AB()
        {
            return this.vy(this.AU());
        }

        /// <summary>
        /// Maps a transaction type to a category. Types 5 to 7, 27 and 28 give 0. Types 8 to 14
        /// give 1. Types 15 to 20 give 2. Types 21 to 24 give 3. Everything else, including 25 and
        /// 26, gives -1. Example: the default type 5 gives 0, type 12 gives 1 and type 24 gives 3.
        /// </summary>
        public int vy(int transactionType)
        {
            switch (transactionType)
            {
                case 5:
                case 6:
                case 7:
                case 27:
                case 28:
                    {
                        return 0;
                    }

                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                    {
                        return 1;
                    }

                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                    {
                        return 2;
                    }

                case 21:
                case 22:
                case 23:
                case 24:
                    {
                        return 3;
                    }

                case 25:
                case 26:
                    {
                        return -1;
                    }
            }

            return -1;
        }

        /// <summary>
        /// Category 3 uses the base behaviour. Other categories pass M to dho.j and return fI().
        /// </summary>
        public override int XS()
        {
            if (this.AB() == 3)
            {
                return base.XS();
            }
            else
            {
                this.dho.j(((SDC)this).M);
                return this.fI();
            }
        }

        public int AI()
        {
            int result = 0;
            // T marks a transaction in progress. A second call while T is set fails with vC 143
            // instead of sharing the request buffers.
            if (((SDC)this).T) throw new vC(143, "Busy performing current action.");
            ((SDC)this).T = true;
            this.XI();
            lock (((vU)this).L)
            {
                try
                {
                    // XH validates before XM builds, so invalid input never reaches the wire. Xy
                    // must come before SendAcknowledgement because the acknowledgement echoes
                    // parsed response fields.
                    this.XH();
                    this.XM();
                    this.vT(this.dgd);
                    this.Xy(this.dho);
                    // Every category except 0 and 1 is acknowledged, including -1.
                    if (this.AB() != 0 && this.AB() != 1)
                    {
                        this.SendAcknowledgement();
                    }
                }
                finally
                {
                    // Runs on success or failure: drops the connection if one is open and clears T
                    // so the next AI can run.
                    if (this.Tv())
                    {
                        this.D(false, false);
                    }

                    this.Tr(false);
                    ((SDC)this).T = false;
                }
            }

            return result;
        }

        /// <summary>
        /// All failures throw vC 593. The card check applies only when UL() is empty: manual entry
        /// (J.O()) needs a card number, other entry needs a magnetic stripe.
        /// </summary>
        protected internal virtual int XH()
        {
            this.fE();
            if (this.TL(this.UL()) == 0)
            {
                if (base.J.O())
                {
                    if (this.TL(base.J.N()) == 0) throw new vC(593, "The Card Number cannot be empty when the EntryDataSource is set to manual entry.");
                }
                else
                {
                    if (this.TL(base.J.F()) == 0) throw new vC(593, "The Card MagneticStripe cannot be empty when the EntryDataSource is set to edsTrack1 or edsTrack2.");
                }
            }

            // A zero amount is allowed only for types 7, 11, 14, 20 and 24.
            if (base.H.h() == 0)
            {
                if (this.AU() != 7 && this.AU() != 11 && this.AU() != 14 && this.AU() != 20 && this.AU() != 24) throw new vC(593, "You must send a non-zero TransactionAmount for this transaction type.");
            }

            // fx() values 4 and 6 are always rejected, and 5 is rejected unless fv() is 1.
            if (this.fx() == 4 || this.fx() == 6 || this.fx() == 5 && this.fv() != 1) throw new vC(593, "Debit cards are not supported for this IndustryType.");
            if (this.fr() == 0) throw new vC(593, "The TransactionNumber cannot be 0.");
            // The first character of E must be 'Y' or 'N'.
            if (base.E.TA(0) != 'Y' && base.E.TA(0) != 'N') throw new vC(593, "Invalid ACI.");
            if (this.TL(base.s()) == 0) throw new vC(593, "Merchant Name is a required property.");
            if (this.TL(((SDC)this).m()) == 0) throw new vC(593, "Merchant City is a required property.");
            if (this.TL(base.z()) == 0) throw new vC(593, "Merchant State is a required property.");
            if (this.TL(this.AW()) == 0) throw new vC(593, "MerchantSettlementAgent is a required property.");
            if (this.TL(this.AT()) == 0) throw new vC(593, "MerchantABANumber is a required property.");
            if (this.fr() == 0) throw new vC(593, "The TransactionNumber cannot be 0.");
            // When fv() is 1 and fm() is positive, fc() must be non-empty.
            if (this.fv() == 1 && this.fm() > 0 && this.TL(this.fc()) == 0) throw new vC(593, "You must specify the HeartlandKeyBlock value when using Heartland E3 Encryption.");
            return 0;
        }

        public override int Xy(GF response)
        {
            base.Xy(response);
            GF field = new GF();
            Gx parser = new Gx();
            byte[] separators = new byte[]
            {
                (byte) 28,
                (byte) 29
            };
            // Splits the response on bytes 28 and 29, then discards the first two fields.
            parser.b(response.BI(), separators);
            parser.b(false);
            parser.s();
            parser.s();
            // Outside category 3 the third field must be exactly 25 characters. Otherwise error
            // 519 is recorded through base.B and the rest of the reply is ignored. Slicing at
            // offsets 0, 6, 14, 20 and 21 with lengths 6, 8, 6, 1 and 4 covers all 25.
            if (this.AB() != 3)
            {
                field.w(parser.s());
                if (field.Bv() != 25)
                {
                    base.B(519, "Missing Debit response data.");
                    return 0;
                }

                this.P(responseApprovalCode, field.PL(0), 6);
                this.P(this.responseReferenceNumber, field.PL(6), 8);
                this.P(responseSequenceNumber, field.PL(14), 6);
                this.P(this.responseStatus, field.PL(20), 1);
                this.P(this.responseTerminalCode, field.PL(21), 4);
            }

            while (parser.w())
            {
                field.w(parser.s());
                // Segment 200 puts its text after the three-character tag into responseDetail and
                // takes the authorized amount from the next field.
                if (field.d("200"))
                {
                    responseDetail.TI(field.PL(3));
                    this.authorizedAmount.TI(parser.s());
                }
                else if (field.d("013"))
                {
                    // For segment 013, responseDetail is replaced unless PP(3) returns 3.
                    if (field.PP(3) != 3)
                    {
                        responseDetail.TI(field.PL(3));
                    }
                }
                else if (field.d("022"))
                {
                    vj amount = new vj();
                    // The 022 tag's remainder gives the account type of slot 0. Each of the four
                    // entries then reads a type, one skipped field, a sign field and an amount,
                    // and all but the last read the next slot's account type.
                    this.balanceAccountTypes.y(0, field.PL(3));
                    for (int index = 0; index < 4; index++)
                    {
                        amount.A();
                        this.balanceTypes.y(index, parser.s());
                        parser.s();
                        try
                        {
                            // A sign field starting with 'D' makes the amount negative. An empty
                            // sign field throws on [0], the exception is caught, and the amount
                            // stays unsigned.
                            if (parser.s()[0] == 'D') amount.TI("-");
                        }
                        catch (System.Exception)
                        {
                        }

                        amount.A(parser.s());
                        this.balanceAmounts.y(index, amount.K());
                        // The entry whose type compares equal to "10" also becomes the authorized
                        // amount.
                        if (this.D(this.balanceTypes.s(index), "10") == 0)
                        {
                            this.authorizedAmount.TI(amount.K());
                        }

                        if (index < 3)
                        {
                            this.balanceAccountTypes.y(index + 1, parser.s());
                        }
                    }

                    // For type 7 or category 3 the first balance amount is also reported as
                    // responseDetail.
                    if (this.AU() == 7 || this.AB() == 3)
                    {
                        responseDetail.TI(this.balanceAmounts.s(0));
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Echoes the parsed approval code (6), reference number (8) and sequence number (6) after
        /// 'V', '0' and '.', framed by byte 2 at the start and byte 3 at the end. It only makes
        /// sense after Xy.
        /// </summary>
        private int SendAcknowledgement()
        {
            GF message = new GF();
            dhn.Tr(message, 2);
            dhn.TX(message, 'V');
            dhn.TX(message, '0');
            dhn.TX(message, '.');
            dhn.W(message, XB(), 6);
            dhn.P(message, XX(), 8);
            dhn.P(message, Xv(), 6);
            message.b(3);
            dhn.m(message);
            return this.SendAndWaitForAcknowledgement(message);
        }

        /// <summary>
        /// Clears LG, then builds an SDm receipt on top of the base text. If a request header was
        /// saved by XM, that header is added.
        /// </summary>
        public override string XE()
        {
            this.LG.A();
            SDm receipt = new SDm();
            string baseText = base.XE();
            receipt.ci(baseText);
            if (this.TL(this.requestHeader.K()) > 0)
            {
                receipt.KB(this.requestHeader.K());
            }

            receipt.m(this.AJ());
            // Type 23, or type 5 when the status matches "V" or "5" through Tf, yields a short
            // receipt marked "@" without the transaction details.
            if (this.AU() == 23 || this.AU() == 5 && (this.responseStatus.Tf("V") || this.responseStatus.Tf("5")))
            {
                receipt.KB("@");
                receipt.ch(this.LG);
                return this.LG.K();
            }
            else
            {
                receipt.ye(this.AU());
                receipt.x(this.q());
                receipt.P(this.qB());
                receipt.h(this.Xr());
                receipt.yw(this.AY());
                receipt.e(this.Xf());
                receipt.i(this.Xv());
                if (this.TL(this.Xp()) > 0)
                {
                    receipt.yi(this.Xp());
                    receipt.yo(this.Xp());
                    receipt.Kr(this.Xp());
                }

                // For type 12 with fv() other than 1, cS() replaces the value that x received from
                // q() just above.
                if (this.AU() == 12 && this.fv() != 1) receipt.x(this.cS());
                // The local date, time and retrieval number fill only the receipt fields still
                // empty, and reading them may generate them. The sequence falls back to the
                // retrieval number shortened by Tr(6), as in the request.
                if (!this.UP())
                {
                    if (this.TL(receipt.bi()) == 0)
                    {
                        receipt.Ky(this.AP());
                    }

                    if (this.TL(receipt.bw()) == 0)
                    {
                        receipt.Ku(this.AM());
                    }

                    if (this.TL(receipt.bZ()) == 0)
                    {
                        receipt.yg(this.AE());
                    }

                    if (this.TL(receipt.i()) == 0)
                    {
                        vj shortRetrieval = new vj();
                        shortRetrieval.TI(this.AE());
                        shortRetrieval.Tr(6);
                        receipt.i(shortRetrieval.K());
                    }
                }

                receipt.uB(this.UH());
                receipt.P(this.UL(), this.mv());
                // LG is cleared again right before receipt.ch writes into it, so the returned text
                // comes from the receipt alone.
                this.LG.A();
                receipt.ch(this.LG);
                return this.LG.K();
            }
        }

        private int WaitForAcknowledgement()
        {
            // Keeps reading until M.q(132) stops returning -1. Each pass fails with 595 if the
            // connection is gone, and with 301 if T was cleared meanwhile.
            while (((SDC)this).M.q(132) == -1)
            {
                if (!this.Tv())
                    throw new vC(595, "Server Disconnected while waiting for data.");
                try
                {
                    TI();
                }
                catch (vC)
                {
                    base.D(false, false);
                    base.Tr(false);
                    AO(false);
                    throw new vC(301, "Timeout.");
                }

                if (!((SDC)this).T) throw new vC(301, "Interrupted.");
            }

            // After the loop, finding 149 means a negative acknowledgement, and not finding 6
            // means none arrived. Both throw vC 595.
            if (!(((SDC)this).M.q(149) == -1))
            {
                throw new vC(595, "Negative Acknowledgement received.");
            }

            if (((SDC)this).M.q(6) == -1) throw new vC(595, "Acknowledgement not received.");
            return 0;
        }

        private int SendAndWaitForAcknowledgement(GF message)
        {
            this.vJ(message);
            this.WaitForAcknowledgement();
            return 0;
        }

        private string GetTransactionCode()
        {
            return SDm.cP(this.AU());
        }

        /// <summary>
        /// Passes month and day as tens and units digits, then year % 100, to TJ. For example,
        /// month 7 and day 4 pass 0, 7, 0 and 4 before the year part.
        /// </summary>
        private int BuildLocalDate(vj target)
        {
            int result = 0;
            jF now = jF.l();
            int month = now.g();
            int day = now.x();
            int year = now.s();
            target.TJ(month / 10);
            target.TJ(month % 10);
            target.TJ(day / 10);
            target.TJ(day % 10);
            target.TJ(year % 100);
            return result;
        }

        /// <summary>
        /// Passes hour, minute and second as tens and units digits, so 9:05:30 passes 0, 9, 0, 5,
        /// 3, 0.
        /// </summary>
        private int BuildLocalTime(vj target)
        {
            int result = 0;
            jF now = jF.l();
            int hour = now.b();
            int minute = now.P();
            int second = now.d();
            target.TJ(hour / 10);
            target.TJ(hour % 10);
            target.TJ(minute / 10);
            target.TJ(minute % 10);
            target.TJ(second / 10);
            target.TJ(second % 10);
            return result;
        }

        /// <summary>
        /// A day-based prefix from BuildRetrievalPrefix, followed by digits of SPn.P applied to the
        /// clock ticks and trimmed with Tr(g() - 8).
        /// </summary>
        private int BuildRetrievalNumber(vj target)
        {
            int result = 0;
            System.DateTime now = System.DateTime.Now;
            long ticks = SPn.P(now.Ticks);
            vj tickDigits = new vj();
            vj prefix = new vj();
            tickDigits.TG(ticks);
            tickDigits.Tr(tickDigits.g() - 8);
            this.BuildRetrievalPrefix(prefix);
            target.TI(prefix.K());
            target.A(tickDigits.K());
            return result;
        }

        /// <summary>
        /// Last digit of the year, then the day of year as three digits. Day 245 gives 2, 4, 5, and
        /// day 45 gives 0, 4, 5.
        /// </summary>
        private int BuildRetrievalPrefix(vj target)
        {
            int result = 0;
            jF now = jF.l();
            int year = now.s();
            int dayOfYear = now.R();
            target.TJ(year % 10);
            target.TJ(dayOfYear / 100);
            target.TJ(dayOfYear % 100 / 10);
            target.TJ(dayOfYear % 10);
            return result;
        }

        /// <summary>
        /// Response properties are read-only: they answer only when d() is true. A set on them
        /// falls past the chain to base.TT. The local values and Timeout answer reads and accept
        /// writes.
        /// </summary>
        protected internal override string TT(vE property)
        {
            if (property.h("ResponseAuthorizedAmount"))
            {
                if (property.d()) return this.Xp();
            }
            else if (property.h("ResponseBalanceAmount"))
            {
                if (property.d()) return this.XB(property.Y());
            }
            else if (property.h("ResponseBalanceType"))
            {
                if (property.d()) return this.XX(property.Y());
            }
            else if (property.h("ResponseBalanceAccountType"))
            {
                if (property.d()) return this.Xv(property.Y());
            }
            else if (property.h("LocalTransactionDate"))
            {
                if (property.d()) return this.AP();
                this.vv(property.Q());
                return "";
            }
            else if (property.h("LocalTransactionTime"))
            {
                if (property.d()) return this.AM();
                this.vr(property.Q());
                return "";
            }
            else if (property.h("LocalRetrievalNumber"))
            {
                if (property.d()) return this.AE();
                this.vf(property.Q());
                return "";
            }
            else if (property.h("Timeout"))
            {
                if (property.d()) return base.t().ToString() ?? "";
                ((SDh)this).TB(property.P());
                return "";
            }

            return base.TT(property);
        }
    }
}
