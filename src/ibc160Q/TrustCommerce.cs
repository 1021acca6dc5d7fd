/*
 * Wraps base transaction engines so that their error and packet callbacks reach an owning
 * component, and adds several specialised behaviours. psU, psY and psL forward O, VQ and Vz to
 * their owner only when the constructor's component has the expected type. psY sends follow-up
 * transactions on codes 23 and 24 and changes how packets are laid out for them. psH holds hotel
 * data, checks its ranges and can be written to XML and loaded back. psA totals detail records and
 * sends a settlement as separate header, detail and trailer records under a lock, checking each
 * reply. psX, psV and psW are small cloneable holders of values.
 */
using IxraRa;
using System;
using System.Windows.Forms;

namespace ibc160Q
{
    /// <summary>
    /// Forwards a psp engine's callbacks to a pYz owner as error, packet-in and packet-out events.
    /// Callbacks are dropped when the component passed in is not a pYz.
    /// </summary>
    internal sealed class psU : psp
    {
        private pYz owner;
        /// <summary>
        /// Ly runs before owner is assigned, so any callback fired during that reset finds owner
        /// null and is ignored. A bA thrown by the reset is swallowed, so construction still
        /// completes.
        /// </summary>
        public psU(object component, object state) : base(component, state)
        {
            try
            {
                Ly();
            }
            catch (bA)
            {
            }
            if (component is pYz)
            {
                owner = (pYz)component;
            }
        }
        public override void O(int code, string message)
        {
            if (owner != null) { owner.FireError(code, message); }
        }
        public override void VQ(byte[] data)
        {
            if (owner != null) { owner.FireDataPacketIn(data); }
        }
        public override void Vz(byte[] data)
        {
            if (owner != null) { owner.FireDataPacketOut(data); }
        }
        /// <summary>
        /// Runs the base reset and then sets F to 0, so the constructor and later resets leave the
        /// same state.
        /// </summary>
        public override void Ly()
        {
            base.Ly();
            F(0);
        }
    }

    /// <summary>
    /// Engine for pHs that adds two follow-up transactions, codes 23 and 24, and keeps a psH in B
    /// for hotel data.
    /// </summary>
    internal sealed class psY : zb
    {
        private pHs owner;
        /// <summary>
        /// Uses the same order as psU: the reset runs first and the owner is attached afterwards.
        /// </summary>
        public psY(object component, object state) : base(component, state)
        {
            try
            {
                Ly();
            }
            catch (bA)
            {
            }
            if (component is pHs)
            {
                owner = (pHs)component;
            }
        }
        public override void O(int code, string message)
        {
            if (owner != null) { owner.FireError(code, message); }
        }
        public override void VQ(byte[] data)
        {
            if (owner != null) { owner.FireDataPacketIn(data); }
        }
        public override void Vz(byte[] data)
        {
            if (owner != null) { owner.FireDataPacketOut(data); }
        }
        public psH x()
        {
            return B;
        }
        public void d(psH hotelInfo)
        {
            B = hotelInfo;
        }
        /// <summary>
        /// Sets au 4, aI 0 and DO 1. PrepareFollowUp applies the same three settings again before
        /// each follow-up.
        /// </summary>
        public override void Ly()
        {
            base.Ly();
            au(4);
            aI(0);
            DO(1);
        }
        /// <summary>
        /// Shared setup for t and v. It reapplies the reset settings and requires an approval code,
        /// which it stores through HO. When r.C() is false and r.G() is non-empty, it passes r.G()
        /// through bub, copies the three results back into r and sets r.v(4). It always returns 0,
        /// so failures show up only as a bA.
        /// </summary>
        private int PrepareFollowUp(string approvalCode)
        {
            au(4);
            aI(0);
            DO(1);
            // Y gives a count; 0 means the approval code is missing or empty, and error 593 is
            // raised before any state in r changes.
            bool hasApprovalCode = (!(((bU)this).Y(approvalCode) == 0));
            if (!hasApprovalCode)
            {
            throw new bA(593, "You must pass the approval code from the original transaction to be incremented or reversed.");
            }
            HO(approvalCode);
            // The bub step is skipped when r.C() is true or r.G() is empty.
            bool skipTrack = (r.C() || !(((bU)this).Y(r.G()) > 0));
            if (!skipTrack)
            {
            bub.W(r.G());
            bub.Dy();
            r.P(bub.aQ());
            r.K(bub.az());
            r.q(bub.Du());
            r.v(4);
            }
            return 0;
        }
        /// <summary>
        /// Follow-up whose error text speaks of incrementing. It accepts only card types 1, 7 and 2
        /// from pcA.F, sets btj to 23 and calls base.aw.
        /// </summary>
        public int t(string approvalCode)
        {
            PrepareFollowUp(approvalCode);
            int cardType = pcA.F(r.F());
            if (!((cardType == 1 || cardType == 7) || cardType == 2))
            {
            throw new bA(593, "You may only increment ChaseNet, Mastercard, and Visa transactions.");
            }
            // btj has to be set before aw runs, because the overrides aa, @as and aD read it while
            // the packet is built.
            btj = 23;
            return base.aw();
        }
        /// <summary>
        /// Counterpart of t for reversal. It blocks card types 3, 10 and 8 instead of listing
        /// allowed ones, so a type such as 4 passes here even though t refuses it. It sets btj to
        /// 24.
        /// </summary>
        public int v(string approvalCode)
        {
            PrepareFollowUp(approvalCode);
            int cardType = pcA.F(r.F());
            if (cardType == 3 || cardType == 10 || cardType == 8)
            {
            throw new bA(593, "You may only reverse ChaseNet, Discover/JCB/Diners, Mastercard, and Visa transactions.");
            }
            btj = 24;
            return base.aw();
        }
        /// <summary>
        /// For codes 23 and 24 this replaces the base layout: byte 28, six characters from yX, then
        /// two more 28 bytes. Every other code uses base.aa.
        /// </summary>
        public override int aa(pcX packet)
        {
            if (btj == 23 || btj == 24)
            {
                packet.b(28);
                packet.A(yX(), 6);
                packet.b(28);
                packet.b(28);
                return 0;
            }
            return base.aa(packet);
        }
        /// <summary>
        /// btj 23 gives "08" and 24 gives "09"; any other value uses the base result.
        /// </summary>
        public override string @as()
        {
            if (btj == 23)
            {
            return "08";
            }
            if (btj == 24)
            {
            return "09";
            }
            return base.@as();
        }
        /// <summary>
        /// Builds a new zW from twenty engine getters. psL.r copies the same fields in the same
        /// order.
        /// </summary>
        public zW m()
        {
            zW result = new zW();
            result.G(((zb)this).yg());
            result.Z(((zb)this).JA());
            result.S(((zb)this).yt());
            result.Y(((zb)this).yi());
            result.W(((zb)this).Jv());
            result.l(((zb)this).yq());
            result.b(((zb)this).yh());
            result.x(((zb)this).ym());
            result.C(((zb)this).yb());
            result.v(((zb)this).yo());
            result.A(((zb)this).yR());
            result.m(((zb)this).yU());
            result.K(((zb)this).yn());
            result.i(((zb)this).yC());
            result.GA(((zb)this).yZ());
            result.Gf(((zb)this).JS());
            result.Gj(this.UJ.U());
            result.GG(this.UG.U());
            result.GR(this.Ut.U());
            result.GW(this.Uq.U());
            return result;
        }
        /// <summary>
        /// Adds optional tagged groups, each ending in byte 28. CV is added when r.C() is true, P8
        /// unless the code is 24, CD when pm is non-empty, and RN unless the code is 23. HI then
        /// appends the rest.
        /// </summary>
        public override int aD(pcX packet)
        {
            JC();
            if (!r.C())
            {
            // When r.C() is false, a single 28 byte is written where the CV group would be.
            packet.b(28);
            }
            else
            {
            int cvvLength;
            cvvLength = ((bU)this).Y(r.r());
            // CV is sent when r.r() is non-empty or r.o() is 9 or 2. r.o() is written as one ASCII
            // digit by adding 48, so 2 becomes '2'; this relies on r.o() being between 0 and 9.
            bool sendCvv = ((cvvLength > 0 || r.o() == 9) || r.o() == 2);
            if (sendCvv)
            {
                packet.G("CV");
                packet.G("PI");
                packet.b((byte)(r.o() + 48));
                // The VF subfield, with its length and then r.r(), is added only when r.r() is
                // non-empty and r.o() is 1. With r.o() set to 9 or 2, the group holds only the
                // indicator digit.
                sendCvv = (cvvLength > 0 && r.o() == 1);
                if (sendCvv)
                {
                packet.G("VF");
                packet.v(cvvLength);
                packet.G(r.r());
                }
                packet.b(28);
            }
            }
            bool sendP8 = (btj != 24);
            if (sendP8)
            {
            packet.G("P8");
            // Each flag is written as character 49 or 48, that is '1' or '0'.
            packet.i((char)((N) ? 49 : 48));
            packet.i((char)((base.x) ? 49 : 48));
            packet.b(28);
            }
            bool sendCd = (((bU)this).pm.W() > 0);
            if (sendCd)
            {
            packet.G("CD");
            packet.G(((bU)this).pm.U());
            packet.b(28);
            }
            bool isIncrement = (btj == 23);
            if (!isIncrement)
            {
            bool sendRn = (((bU)this).Y(base.m()) > 0);
            if (sendRn)
            {
                packet.G("RN");
                // base.m() is padded with spaces to 12 characters.
                packet.U(base.m(), 12, ' ');
                packet.b(28);
            }
            }
            HI(packet);
            return 0;
        }
        /// <summary>
        /// An amount from AJ() is required unless Av() is 4, and q() must be non-zero. Both checks
        /// raise 593 before base.ay runs.
        /// </summary>
        public override int ay()
        {
            bool valid = ((((bU)this).Y(AJ()) != 0) || Av() == 4);
            if (!valid)
            {
            throw new bA(593, "You must set the TransactionAmount before attempting this transaction.");
            }
            valid = (q() == 0);
            if (valid)
            {
            throw new bA(593, "When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");
            }
            return base.ay();
        }
    }

    /// <summary>
    /// Hotel data used by psY through B. It holds three integers with range checks, four text
    /// fields set through pcc.k, one flag, and an XML round trip through S and C.
    /// </summary>
    internal sealed class psH : LG
    {
        private int saleCode;
        private int chargeDescriptor;
        private int duration;
        private bool preferredCustomer;
        private Lt arrivalDate = new Lt();
        private Lt departureDate = new Lt();
        private Lt extraChargeAmount = new Lt();
        private Lt extraChargesCode = new Lt();
        private pcc formatter = new pcc();
        /// <summary>
        /// Calling P here means every default is in place before any setter or C runs.
        /// </summary>
        public psH()
        {
            P();
        }
        /// <summary>
        /// Restores the defaults: both dates cleared, extra charge "0.00", charge code "000000",
        /// saleCode, chargeDescriptor and duration set to 1, and preferredCustomer false. Always
        /// returns 0.
        /// </summary>
        public int P()
        {
            arrivalDate.h();
            departureDate.h();
            extraChargeAmount.m("0.00");
            extraChargesCode.m("000000");
            saleCode = chargeDescriptor = duration = 1;
            preferredCustomer = false;
            return 0;
        }
        /// <summary>
        /// Accepts 0 to 7. A value out of range raises 511 and keeps the previous value.
        /// </summary>
        public int Y(int value)
        {
            if ((value < 0 || value > 7))
            {
            throw new bA(511, "Invalid value for Hotel SaleCode.");
            }
            this.saleCode = value;
            return 0;
        }
        public int e(int value)
        {
            if ((value < 0 || value > 7))
            {
            throw new bA(511, "Invalid value for Hotel SaleCode.");
            }
            chargeDescriptor = value;
            return 0;
        }
        /// <summary>
        /// Range is 1 to 99 inclusive; for example 0 or 100 raises 511 and leaves duration
        /// unchanged.
        /// </summary>
        public int m(int value)
        {
            if ((value < 1 || value > 99))
            {
            throw new bA(511, "The valid hotel duration range is between 1 and 99 days.");
            }
            duration = value;
            return 0;
        }
        /// <summary>
        /// pcc.k writes the text into the target Lt with limits 8 and 4 and returns its result. The
        /// code and date setters use the same helper with 6 and 2.
        /// </summary>
        public int W(string value)
        {
            return formatter.k(extraChargeAmount, value, 8, 4);
        }
        public int x(string value)
        {
            return formatter.k(extraChargesCode, value, 6, 2);
        }
        public int n(string value)
        {
            return formatter.k(arrivalDate, value, 6, 2);
        }
        public int t(string value)
        {
            return formatter.k(departureDate, value, 6, 2);
        }
        public int U(bool value)
        {
            preferredCustomer = value;
            return 0;
        }
        public int K()
        {
            return saleCode;
        }
        public int G()
        {
            return chargeDescriptor;
        }
        public string F()
        {
            return extraChargeAmount.U();
        }
        public string C()
        {
            return extraChargesCode.U();
        }
        public string i()
        {
            return arrivalDate.U();
        }
        public string x()
        {
            return departureDate.U();
        }
        public bool A()
        {
            return preferredCustomer;
        }
        public int Z()
        {
            return duration;
        }
        /// <summary>
        /// Writes a HotelInfo element with eight children in a fixed order. Integers go through
        /// pcb.f and text through pcb.p, and the flag is written as Y or N. Always returns 0.
        /// </summary>
        public int S(Lt output)
        {
            int result = 0;
            output.Q("<HotelInfo>");
            pcb.f(output, "SaleCode", K());
            pcb.f(output, "ChargeDescriptor", G());
            pcb.p(output, "ExtraChargeAmount", F());
            pcb.p(output, "ExtraChargesCode", C());
            pcb.p(output, "ArrivalDate", i());
            pcb.p(output, "DepartureDate", x());
            pcb.p(output, "PreferredCustomer", A() ? "Y" : "N");
            pcb.f(output, "Duration", Z());
            output.Q("</HotelInfo>");
            return result;
        }
        /// <summary>
        /// Reverses S. It resets with P and returns at once for an empty string; otherwise it
        /// parses the XML and reads each child by path. Each value goes through the normal setter,
        /// so the range checks still apply. If one value fails, the fields set before it keep their
        /// new values when the bA propagates.
        /// </summary>
        public int C(string xml)
        {
            int result = 0;
            P();
            if (xml.Length == 0)
            {
            return 0;
            }
            GH document = new GH(this, new object());
            document.b(true);
            document.dO(xml);
            pcL reader = new pcL();
            Y(reader.P(document, "/HotelInfo/SaleCode"));
            e(reader.P(document, "/HotelInfo/ChargeDescriptor"));
            W(reader.G(document, "/HotelInfo/ExtraChargeAmount"));
            x(reader.G(document, "/HotelInfo/ExtraChargesCode"));
            n(reader.G(document, "/HotelInfo/ArrivalDate"));
            t(reader.G(document, "/HotelInfo/DepartureDate"));
            m(reader.P(document, "/HotelInfo/Duration"));
            U(reader.r(document, "/HotelInfo/PreferredCustomer"));
            return result;
        }
    }

    /// <summary>
    /// Settlement engine for pHp. It holds psV detail records, totals them and sends header, detail
    /// and trailer records one at a time, checking each reply in A.
    /// </summary>
    internal sealed class psA : psp
    {
        private pHp owner;
        private int batchNumber;
        /// <summary>
        /// detailRecords holds psV items read back by DetailRecordAt. c and bwp are parallel lists
        /// of cookie names and values, filled by L and sent again on each b call.
        /// </summary>
        private bd detailRecords = new bd();
        internal Lt bwo = new Lt();
        internal Lq c = new Lq();
        internal Lq bwp = new Lq();
        public psA(object component, object state) : base(component, state)
        {
            try
            {
                Ly();
            }
            catch (bA)
            {
            }
            if (component is pHp)
            {
                owner = (pHp)component;
            }
            bud = true;
        }
        public override void O(int code, string message)
        {
            if (owner != null) { owner.FireError(code, message); }
        }
        public override void VQ(byte[] data)
        {
            if (owner != null) { owner.FireDataPacketIn(data); }
        }
        public override void Vz(byte[] data)
        {
            if (owner != null) { owner.FireDataPacketOut(data); }
        }
        /// <summary>
        /// Keeps only the name and value. The two lists stay aligned by index because each call
        /// adds one entry to each.
        /// </summary>
        public override void L(string name, string value, string domain, string path, string expires, bool secure)
        {
            c.o(name);
            bwp.o(value);
        }
        public bd S()
        {
            return detailRecords;
        }
        private int DetailRecordCount()
        {
            return detailRecords.n();
        }
        /// <summary>
        /// Any exception, such as an index out of range or an item that is not a psV, gives an
        /// empty string. AddDetailRecords then rejects that empty text.
        /// </summary>
        private string DetailRecordAt(int index)
        {
            try
            {
                psV record = (psV)detailRecords.P(index);
                return record.F();
            }
            catch (System.Exception)
            {
            return "";
            }
        }
        /// <summary>
        /// Accepts 1 to 999 inclusive; 0 or 1000 raises 511.
        /// </summary>
        public int n(int value)
        {
            if ((value < 1 || value > 999))
            {
            throw new bA(511, "BatchNumber must be between 1 and 999, inclusive.");
            }
            batchNumber = value;
            return 0;
        }
        public int Y()
        {
            return batchNumber;
        }
        /// <summary>
        /// Adds up the detail amounts in whole cents: the digits before '.' times 100, plus the
        /// digits after it. Records whose GK() is 6 are subtracted and the rest are added. For
        /// example, 12.50 plus 3.75 of type 6 gives 1250 - 375 = 875 cents, which is written as
        /// "8.75".
        /// </summary>
        public string n()
        {
            bwo.h();
            Lt amount = new Lt();
            Int64 total = 0;
            zt record = new zt();
            for (int i = 0; i < DetailRecordCount(); i++)
            {
                record.dV(DetailRecordAt(i));
                amount.m(record.Gl());
                int cents = amount.Y() * 100;
                amount.IB(amount.Ia('.') + 1);
                cents += amount.Y();
                if (record.GK() == 6)
                {
                    total -= cents;
                }
                else
                {
                    total += cents;
                }
            }
            // Integer division loses the sign when the total is between -99 and -1 cents, so "-0"
            // is written explicitly; -5 cents becomes "-0" and then ".05".
            if (total < 0 && total / 100 == 0)
            {
                bwo.m("-0");
            }
            else
            {
                bwo.Y(total / 100);
            }
            bwo.R('.');
            // In C#, % keeps the sign of the dividend, so a negative remainder is flipped. Values
            // under 10 get a leading '0', so 7 cents becomes "07".
            int fraction = (int)(total % 100);
            if (fraction < 0)
            {
                fraction *= -1;
            }
            if (fraction < 10)
            {
                bwo.R('0');
            }
            bwo.C(fraction);
            return bwo.U();
        }
        /// <summary>
        /// Sets the batch number back to 1 and clears both bwo and the detail list. The cookie
        /// lists c and bwp are not cleared.
        /// </summary>
        public override void Ly()
        {
            base.Ly();
            batchNumber = 1;
            if (bwo != null) bwo.h();
            if (detailRecords != null) detailRecords.Clear();
        }
        /// <summary>
        /// Requires merchant number, terminal number, user id and password, in that order; the
        /// first one missing raises 593. base.ay is not called.
        /// </summary>
        public override int ay()
        {
            bool valid = (!(((bU)this).Y(((zb)this).o()) == 0));
            if (!valid)
            {
            throw new bA(593, "You must set a MerchantNumber.");
            }
            valid = (!(((bU)this).Y(Ay()) == 0));
            if (!valid)
            {
            throw new bA(593, "You must set a TerminalNumber.");
            }
            valid = (!(((bU)this).Y(this.AL()) == 0));
            if (!valid)
            {
            throw new bA(593, "You must set a UserId.");
            }
            valid = (!(((bU)this).Y(this.t()) == 0));
            if (!valid)
            {
            throw new bA(593, "You must set a Password.");
            }
            return 0;
        }
        public int b()
        {
            return SendSettlement(6);
        }
        /// <summary>
        /// The order of steps matters. Dw sets the type before ay validates. The total is computed
        /// once and used in two headers, first with the given type and then with type 7, followed
        /// by the details and the trailer. Only the first record is sent with isFirst true, which
        /// changes how A handles duplicate replies. Returns Jh().
        /// </summary>
        private int SendSettlement(int transactionType)
        {
            Lq records = new Lq();
            aB();
            Dw(transactionType);
            ay();
            string totalAmount = n();
            AddHeaderRecord(records, totalAmount, transactionType);
            AddHeaderRecord(records, totalAmount, 7);
            AddDetailRecords(records);
            AddTrailerRecord(records);
            DJ("1.1");
            Hk(true);
            b(records.r(0), records.d(0), true);
            for (int i = 1; i < records.N(); i++)
            {
                b(records.r(i), records.d(i), false);
            }
            return Jh();
        }
        /// <summary>
        /// Sends one record. It calls F(false, isFirst), adds every stored cookie and builds a
        /// packet from data. The packet goes through HX when btt is set, or through R otherwise.
        /// The exchange then runs under a lock, and A checks the reply.
        /// </summary>
        public int b(string data, int length, bool isFirst)
        {
            F(false, isFirst);
            bool hasCookies = (c.N() > 0);
            if (hasCookies)
            {
                for (int i = 0; i < c.N(); i++)
                {
                    Y(c.r(i), bwp.r(i));
                }
            }
            n(data, length);
            pcX packet = new pcX();
            packet.K(data);
            bool useEncoding = (btt);
            if (useEncoding)
            {
            HX(packet);
            }
            else
            {
            R(packet.q(), packet.d());
            }
            // Holding aal keeps the exchange and the btp handling together, so two sends on one
            // instance cannot mix their replies.
            object sync = aal;
            System.Threading.Monitor.Enter(sync);
            try
            {
                try
                {
                    VH(Z());
                }
                catch (bA e)
                {
                    // When there is a reply body, the error keeps the code from e.I() and adds the
                    // body and the headers from qN to the message.
                    bool hasResponse = (Jn().Length > 0);
                    if (hasResponse)
                    {
                    throw new bA(e.I(), e.E() + " - " + Jn() + "\n\nResponse Headers:\n" + qN());
                    }
                    else
                    {
                    throw new bA(e);
                    }
                }
                finally
                {
                // This finally block loads Jn() into btp and hands it to J or K, chosen by the
                // same btt flag, even when the exchange threw. The exception then continues after
                // this.
                btp.K(Jn());
                bool decode = (btt);
                if (decode)
                {
                    J(btp.q(), btp.d());
                }
                else
                {
                    K(btp.q(), btp.d());
                }
                }
            }
            finally
            {
            System.Threading.Monitor.Exit(sync);
            }
            return A(isFirst);
        }
        /// <summary>
        /// Sets btj and DO(1) as side effects, so after the second header btj stays 7 for the
        /// records that follow. Layout: Hg prefix, the batch number zero-padded to 6 (5 becomes
        /// "000005"), "000", '0', the detail count padded to 6, the total text, byte 28, AU()
        /// space-padded to 23, byte 28, eight zeros, then HM.
        /// </summary>
        private int AddHeaderRecord(Lq records, string totalAmount, int transactionType)
        {
            btj = transactionType;
            DO(1);
            pcX packet = new pcX();
            Hg(packet);
            packet.p(Y(), 6, '0');
            packet.G("000");
            packet.i('0');
            packet.p(DetailRecordCount(), 6, '0');
            packet.G(totalAmount);
            packet.b(28);
            packet.h(AU(), 23, ' ');
            packet.b(28);
            packet.G("00000000");
            HM(packet);
            return records.k(packet.F(), packet.d());
        }
        /// <summary>
        /// Each detail record must be non-null and non-empty, or 593 is raised with its index. One
        /// packet and one zt are reused for all records, and zt.dg writes each one. Always returns
        /// 0.
        /// </summary>
        private int AddDetailRecords(Lq records)
        {
            int result = 0;
            pcX packet = new pcX();
            zt record = new zt();
            for (int i = 0; i < DetailRecordCount(); i++)
            {
                string detail = DetailRecordAt(i);
                bool invalid = (detail == null);
                if (invalid)
                {
                throw new bA(593, "The detail record aggregate at index " + i + " is null.");
                }
                invalid = (((bU)this).Y(detail) == 0);
                if (invalid)
                {
                throw new bA(593, "The detail record aggregate at index " + i + " is empty.");
                }
                packet.W();
                record.dV(detail);
                record.dg(packet);
                records.k(packet.F(), packet.d());
            }
            return result;
        }
        /// <summary>
        /// Fixed content between bytes 2 and 3, the same for every batch.
        /// </summary>
        private int AddTrailerRecord(Lq records)
        {
            pcX packet = new pcX();
            packet.b(2);
            packet.G("000");
            packet.G("000");
            packet.i('F');
            packet.G("00000000");
            packet.G("55");
            packet.b(3);
            return records.k(packet.F(), packet.d());
        }
        /// <summary>
        /// Checks a reply. A first byte of 6 returns 0 at once. Otherwise Hs(btp) runs and z, pW
        /// and pc are read. Status E raises 601. Status A with code 000 raises 602 on the first
        /// record and returns 0 on later ones. Status A with code 901 and a duplicate text on the
        /// first record raises 602. Other A replies return 0, and any other status raises 601.
        /// </summary>
        internal int A(bool isFirst)
        {
            bool acknowledged = (btp.Gv(0) == 6);
            if (acknowledged)
            {
            return 0;
            }
            Hs(btp);
            Lt message = new Lt();
            message.m("Error received from Paymentech server: [");
            message.Q(z.U());
            message.Q("] ");
            message.Q(pW.U());
            message.Q(".");
            bool matches = pc.P("E");
            if (matches)
            {
                bool raise = isFirst || tr();
                if (!raise)
                {
                    throw new bA(601, message.U());
                }
                else
                {
                throw new bA(601, message.U());
                }
            }
            matches = pc.P("A");
            if (matches)
            {
                bool codeMatches = z.l("000");
                if (codeMatches)
                {
                    if (isFirst)
                    {
                    throw new bA(602, "You already submitted this batch settlement. The information relevant to the previously settled batch has been returned in the Response.");
                    }
                    return 0;
                }
                else
                {
                    codeMatches = z.l("901");
                    if (codeMatches)
                    {
                        bool duplicate = isFirst && (pW.l("DUP BATCH NUM") || pW.l("DUPLICATE BATCH ERROR"));
                        if (duplicate)
                        {
                            if (isFirst)
                            {
                            throw new bA(602, "You already submitted this batch settlement. The information relevant to the previously settled batch has been returned in the Response.");
                            }
                            return 0;
                        }
                    }
                }
            }
            else
            {
            throw new bA(601, "Unrecognized authorization response code.");
            }
            return 0;
        }
    }

    /// <summary>
    /// Holds three strings, set by the three-argument constructor and read back through S, n and v.
    /// Clone is a shallow MemberwiseClone.
    /// </summary>
    internal sealed class psX : System.ICloneable
    {
        internal string L;
        internal string T;
        internal string N;
        public psX()
        {
        }
        public psX(string first, string second, string third)
        {
            L = first;
            T = second;
            N = third;
        }
        public object Clone()
        {
            return MemberwiseClone();
        }
        public string S()
        {
            return L;
        }
        public string n()
        {
            return T;
        }
        public string v()
        {
            return N;
        }
    }

    /// <summary>
    /// Holds one Lt with a detail record's text; the text constructor sets it through S. Clone is a
    /// shallow MemberwiseClone.
    /// </summary>
    internal sealed class psV : System.ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }
        private Lt value = new Lt();
        public psV()
        {
        }
        public psV(string text)
        {
            S(text);
        }
        public string F()
        {
            return value.U();
        }
        public void S(string text)
        {
            value.m(text);
        }
    }

    /// <summary>
    /// Engine for pHU that allows only industry types 0 and 3, exposes s as a psc, and checks
    /// settlement-mode rules before base.ay.
    /// </summary>
    internal sealed class psL : zb
    {
        private pHU owner;
        public psL(object component, object state) : base(component, state)
        {
            try
            {
                Ly();
            }
            catch (bA)
            {
            }
            if (component is pHU)
            {
                owner = (pHU)component;
            }
        }
        public override void O(int code, string message)
        {
            if (owner != null) { owner.FireError(code, message); }
        }
        public override void VQ(byte[] data)
        {
            if (owner != null) { owner.FireDataPacketIn(data); }
        }
        public override void Vz(byte[] data)
        {
            if (owner != null) { owner.FireDataPacketOut(data); }
        }
        /// <summary>
        /// Sets industry 0 through the overriding au, so its check applies during the reset as
        /// well.
        /// </summary>
        public override void Ly()
        {
            base.Ly();
            au(0);
        }
        /// <summary>
        /// Any value other than 0 or 3 raises 593 before the base setter runs; for example 4, which
        /// psY uses, is refused here.
        /// </summary>
        public override int au(int industryType)
        {
            if ((industryType != 0 && industryType != 3))
            {
            throw new bA(593, "IndustryType not supported by the PTechRetail component.");
            }
            return base.au(industryType);
        }
        public zW r()
        {
            zW result = new zW();
            result.G(((zb)this).yg());
            result.Z(((zb)this).JA());
            result.S(((zb)this).yt());
            result.Y(((zb)this).yi());
            result.W(((zb)this).Jv());
            result.l(((zb)this).yq());
            result.b(((zb)this).yh());
            result.x(((zb)this).ym());
            result.C(((zb)this).yb());
            result.v(((zb)this).yo());
            result.A(((zb)this).yR());
            result.m(((zb)this).yU());
            result.K(((zb)this).yn());
            result.i(((zb)this).yC());
            result.GA(((zb)this).yZ());
            result.Gf(((zb)this).JS());
            result.Gj(this.UJ.U());
            result.GG(this.UG.U());
            result.GR(this.Ut.U());
            result.GW(this.Uq.U());
            return result;
        }
        public psc W()
        {
            return s;
        }
        public void q(psc value)
        {
            s = value;
        }
        /// <summary>
        /// An amount is required unless Av() is 4. When AA() is 1, Av() values 2, 3 and 4 are
        /// rejected, q() must be non-zero and F() must be 0. Otherwise, when C() is 3 or 4, either
        /// ak() must be true or btu must be set with a non-empty Uc. Then base.ay runs.
        /// </summary>
        public override int ay()
        {
            bool valid = ((((bU)this).Y(AJ()) != 0) || Av() == 4);
            if (!valid)
            {
            throw new bA(593, "You must set the TransactionAmount before attempting this transaction.");
            }
            valid = (AA() == 1);
            if (valid)
            {
                valid = (Av() == 3 || Av() == 2 || Av() == 4);
                if (valid)
                {
                throw new bA(593, "Credit, Void, and Capture transactions are not supported in this SettlementMode.");
                }
                valid = (q() == 0);
                if (valid)
                {
                throw new bA(593, "When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");
                }
                valid = (F() != 0);
                if (valid)
                {
                throw new bA(593, "Duplicate Checking must be disabled (do not send indicator) when using the Terminal Capture SettlementMode.");
                }
            }
            else
            {
                valid = (!(C() == 3 || C() == 4) || ak());
                if (!valid)
                {
                    valid = (btu && ((bU)this).Y(this.Uc.U()) > 0);
                    if (!valid)
                    {
                    throw new bA(593, "The Hotel and Restaurant IndustryTypes require SettlementMode be set to Terminal Capture for credit card transactions.");
                    }
                }
            }
            return base.ay();
        }
    }

    /// <summary>
    /// Holds six values set once by the constructor and read back through S, n, v, A, r and Y. The
    /// parameterless constructor leaves the strings null and the integers 0.
    /// </summary>
    internal sealed class psW : System.ICloneable
    {
        private string name;
        private string value;
        private string description;
        private int type;
        private int position;
        private int size;
        public psW()
        {
        }
        public psW(string name, int type, string value, string description, int position, int size)
        {
            this.name = name;
            this.type = type;
            this.value = value;
            this.description = description;
            this.position = position;
            this.size = size;
        }
        public object Clone()
        {
            return MemberwiseClone();
        }
        public string S()
        {
            return name;
        }
        public int n()
        {
            return type;
        }
        public string v()
        {
            return value;
        }
        public string A()
        {
            return description;
        }
        public int r()
        {
            return position;
        }
        public int Y()
        {
            return size;
        }
    }
}
