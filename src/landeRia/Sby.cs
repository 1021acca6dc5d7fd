/*
 * Builds, sends and checks one settlement batch. vQ validates with vA and clears the last
 * response, then builds records in a fixed order: header, parameter, records for each detail in
 * dmw, and trailer. BuildHeader resets the record count and the hashing, cash back and net deposit
 * totals, the detail step adds to them and the trailer writes them, so this order cannot change.
 * AddRecord can pack records into combined blocks below 640. Under a lock the list goes out
 * through SendHttp or SendDirect, and ParseResponse reads the reply at fixed offsets, turning
 * rejection codes into vC exceptions.
 */
using System;

namespace landeRia
{
    internal sealed class Sby : SDC
    {
        /// <summary>
        /// Null unless the constructor's owner is an SPS; each callback override checks it.
        /// </summary>
        private SPS component;
        /// <summary>
        /// Set to 1 by the header and raised once per parameter, extension and trailer record and
        /// several times per detail. The trailer writes it, and ThrowRejected compares error record
        /// numbers with it.
        /// </summary>
        private int recordCount;
        /// <summary>
        /// Reset in BuildHeader and summed in AddDetailRecord. The wrap checks there keep
        /// hashingTotal and cashBackTotal from going negative. netDeposit may go negative and is
        /// made positive in BuildTrailer.
        /// </summary>
        private long hashingTotal;
        private long netDeposit;
        private long cashBackTotal;
        /// <summary>
        /// Detail entries. GetDetail and GetDetailAddenda cast each one to Sbb, the count drives
        /// the detail loop in vQ, and vA rejects an empty list.
        /// </summary>
        internal SPC dmw = new SPC();
        private vj agentBankNumber = new vj();
        private vj agentChainNumber = new vj();
        private int batchNumber;
        private vj transmissionDate = new vj();
        private vj merchantLocalPhone = new vj();
        private vj travelAgencyCode = new vj();
        private vj travelAgencyName = new vj();
        private vj amexAggregatorName = new vj();
        private vj locationNumber = new vj();
        private vj terminalId = new vj();
        /// <summary>
        /// Reused by vB, vX and vv; each call clears its buffer first, so the text reflects only
        /// the current total.
        /// </summary>
        private GF hashingTotalText = new GF();
        private GF netDepositText = new GF();
        private GF cashBackTotalText = new GF();
        /// <summary>
        /// This field and the response fields below are filled only by ParseResponse and cleared by
        /// ResetResponse at the start of every vQ.
        /// </summary>
        private int responseRecordCount;
        private int responseBatchNumber;
        private vj responseReserved = new vj();
        private vj responseNetDeposit = new vj();
        private vj responseCode = new vj();
        /// <summary>
        /// Stays -1 until ThrowRejected works out which detail a rejected record belongs to.
        /// </summary>
        private int errorDetailIndex = 0;
        private vj responseText = new vj();
        private vj errorType = new vj();
        private vj errorRecordNumber = new vj();
        private vj errorRecordType = new vj();
        private vj errorFieldNumber = new vj();
        private vj errorData = new vj();
        /// <summary>
        /// QT text of the previous detail, checked against the next detail's QT to decide whether a
        /// new extension record is needed; cleared at the start of each vQ.
        /// </summary>
        private vj lastExtension = new vj();
        private bool preParseAggregate;
        /// <summary>
        /// True after TB. vQ forces it off when useHttp is set, and BuildHeader writes "2" or "0"
        /// from it.
        /// </summary>
        private bool combineRecords;
        private bool useHttp;
        /// <summary>
        /// Block that AddRecord fills while combining. The parameter record starts it, details grow
        /// it, and it is pushed when full or when the trailer arrives.
        /// </summary>
        private GF combinedRecord = new GF();

        public Sby(object owner, object host) : base(owner, host)
        {
            if (owner is SPS)
            {
                this.component = (SPS)owner;
            }
            // A vC from TB is caught and dropped, so construction always completes.
            try
            {
                this.TB();
            }
            catch (vC ex)
            {
            }
        }

        public SDt XU()
        {
            return new SDt(this.vM(), this.vS(), this.vk(), this.vU(), this.vc(), this.vo());
        }

        public SDU Xc()
        {
            return new SDU(this.vv(), this.vB(), this.vX(), this.vI());
        }

        /// <summary>
        /// Arguments follow the Sbv constructor order: code, net deposit, batch number, text,
        /// reserved, record count.
        /// </summary>
        public Sbv Xk()
        {
            return new Sbv(this.vp(), this.vH(), this.vE(), this.vn(), this.vW(), this.vD());
        }

        public SPC XW()
        {
            return this.dmw;
        }

        private int DetailCount()
        {
            return this.dmw.Count;
        }

        private int SetDetailCount(int count)
        {
            this.dmw.l(count);
            return 0;
        }

        /// <summary>
        /// Any exception, such as an index outside the list or an entry that is not an Sbb, yields
        /// an empty string. AddDetailRecord then reports that as a null or empty detail.
        /// </summary>
        private string GetDetail(int index)
        {
            try
            {
                return ((Sbb)this.dmw[index]).d();
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        private string GetDetailAddenda(int index)
        {
            try
            {
                return ((Sbb)this.dmw[index]).j();
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        public int x(string value)
        {
            return this.W(this.agentBankNumber, value, 6);
        }

        public int s(string value)
        {
            return this.W(this.agentChainNumber, value, 6);
        }

        public int h(string value)
        {
            return this.W(this.merchantLocalPhone, value, 11);
        }

        /// <summary>
        /// Accepts 0 to 999 and throws vC 503 otherwise. TB stores 0, and header and trailer pass
        /// the value with width 3.
        /// </summary>
        public int i(int value)
        {
            if (value < 0 || value > 999)
            {
                throw new vC(503, "Out of range (must be between 1 and 999).");
            }
            this.batchNumber = value;
            return 0;
        }

        public int t(string value)
        {
            return this.W(this.locationNumber, value, 5);
        }

        public int R(string value)
        {
            return this.W(this.terminalId, value, 8);
        }

        /// <summary>
        /// Unlike the setters above, travel agency code and name are stored through TI with no
        /// width argument. TB fills them with 8 and 25 spaces, the widths BuildHeader passes.
        /// </summary>
        public int C(string value)
        {
            return this.travelAgencyCode.TI(value);
        }

        public int P(string value)
        {
            return this.travelAgencyName.TI(value);
        }

        public int z(string value)
        {
            return this.Q(this.amexAggregatorName, value, 12, 1);
        }

        protected internal override int Xp(int value)
        {
            base.Xp(value);
            this.XM(22342);
            return 0;
        }

        public string XA()
        {
            return this.agentBankNumber.K();
        }

        public string XZ()
        {
            return this.agentChainNumber.K();
        }

        public int vJ()
        {
            return this.batchNumber;
        }

        public string vT()
        {
            return this.merchantLocalPhone.K();
        }

        public string vG()
        {
            return this.locationNumber.K();
        }

        public string vL()
        {
            return this.terminalId.K();
        }

        public int vI()
        {
            return this.recordCount;
        }

        /// <summary>
        /// A vC thrown while formatting is caught, so the method returns whatever the buffer holds
        /// at that point. BuildTrailer reads vB, vX and vv.
        /// </summary>
        public string vB()
        {
            this.hashingTotalText.BX();
            try
            {
                dhn.W(this.hashingTotalText, this.hashingTotal, 16, '0', 2);
            }
            catch (vC ex)
            {
            }
            return this.hashingTotalText.BI();
        }

        public string vX()
        {
            this.netDepositText.BX();
            try
            {
                dhn.W(this.netDepositText, this.netDeposit, 16, '0', 2);
            }
            catch (vC ex)
            {
            }
            return this.netDepositText.BI();
        }

        /// <summary>
        /// Calls dhn.Y with width 16 and no padding arguments, unlike vB and vX.
        /// </summary>
        public string vv()
        {
            this.cashBackTotalText.BX();
            try
            {
                dhn.Y(this.cashBackTotalText, this.cashBackTotal, 16);
            }
            catch (vC ex)
            {
            }
            return this.cashBackTotalText.BI();
        }

        public string vr()
        {
            return this.travelAgencyCode.K();
        }

        public string vf()
        {
            return this.travelAgencyName.K();
        }

        public string vy()
        {
            return this.amexAggregatorName.K();
        }

        public string vp()
        {
            return this.responseCode.K();
        }

        public string vH()
        {
            return this.responseNetDeposit.K();
        }

        public int vE()
        {
            return this.responseBatchNumber;
        }

        public int vD()
        {
            return this.responseRecordCount;
        }

        public string vn()
        {
            return this.responseText.K();
        }

        public string vM()
        {
            return this.errorData.K();
        }

        /// <summary>
        /// errorFieldNumber and errorRecordNumber are kept as text and converted with h on each
        /// read. ThrowRejected uses these numbers to pick a table and an entry.
        /// </summary>
        public int vS()
        {
            return this.errorFieldNumber.h();
        }

        public int vo()
        {
            return this.errorDetailIndex;
        }

        public string vU()
        {
            return this.errorRecordType.K();
        }

        public int vc()
        {
            return this.errorRecordNumber.h();
        }

        public string vk()
        {
            return this.errorType.K();
        }

        public string vW()
        {
            return this.responseReserved.K();
        }

        /// <summary>
        /// Runs from the constructor, so every value vQ reads has a default. Agent numbers are
        /// zero-filled, batch is 0, location 00001 and terminal 00000001. Travel agency fields are
        /// space-filled, with no details, combining on, HTTP off and no response data.
        /// </summary>
        public override void TB()
        {
            base.TB();
            this.TB(30);
            this.x("000000");
            this.s("000000");
            this.i(0);
            this.t("00001");
            this.R("00000001");
            this.SetDetailCount(0);
            this.Xo("Q");
            this.XU(4);
            this.C("        ");
            this.P("                         ");
            this.amexAggregatorName.A();
            this.recordCount = 0;
            this.hashingTotal = 0L;
            this.netDeposit = 0L;
            this.cashBackTotal = 0L;
            this.hashingTotalText.BX();
            this.netDepositText.BX();
            this.combinedRecord.BX();
            this.combineRecords = true;
            this.useHttp = false;
            // T is the busy flag that vQ checks and P polls while waiting.
            this.T = false;
            this.preParseAggregate = true;
            this.errorDetailIndex = -1;
            this.lastExtension.A();
            this.ResetResponse();
        }

        private int AddHeader(vt records)
        {
            GF buffer = new GF();
            this.BuildHeader(buffer);
            return this.AddRecord(buffer.BI(), records);
        }

        private int AddParameter(vt records)
        {
            GF buffer = new GF();
            this.BuildParameter(buffer);
            return this.AddRecord(buffer.BI(), records);
        }

        private int AddTrailer(vt records)
        {
            GF buffer = new GF();
            this.BuildTrailer(buffer);
            return this.AddRecord(buffer.BI(), records);
        }

        /// <summary>
        /// vA runs before the busy check, so a validation failure never sets T. Once T is set, the
        /// finally block clears it on every path, including exceptions from building, sending or
        /// parsing.
        /// </summary>
        public int vQ()
        {
            int result = 0;
            vt records = new vt();
            this.vA();
            if (this.useHttp)
            {
                this.combineRecords = false;
            }
            if (this.T)
            {
                // A second call while T is true throws vC 143 instead of waiting.
                throw new vC(143, "Busy performing current action.");
            }
            this.T = true;
            this.ResetResponse();
            this.lastExtension.A();
            try
            {
                // The header must come first: BuildHeader resets recordCount to 1 and the totals
                // that detail records add to and the trailer writes.
                this.AddHeader(records);
                this.AddParameter(records);
                for (int index = 0; index < this.DetailCount(); index++)
                {
                    this.AddDetailRecord(index, records);
                }
                this.AddTrailer(records);
                // Only sending and parsing run under the lock; the record list is built outside
                // it.
                lock (((vU)this).L)
                {
                    if (this.useHttp)
                    {
                        this.SendHttp(records);
                    }
                    else
                    {
                        this.SendDirect(records);
                    }
                    this.ParseResponse();
                }
            }
            finally
            {
                this.T = false;
            }
            return result;
        }

        /// <summary>
        /// Runs fE first, then requires at least one detail (vC 606).
        /// </summary>
        public int vA()
        {
            this.fE();
            if (this.DetailCount() == 0)
            {
                throw new vC(606, "No detail records to settle.");
            }
            // True when fx() is 4, 5 or 6: the first part holds for 5 or 6 and the second for 4.
            // In those cases a service phone from d() is required, and a local phone as well when
            // fv() is 0.
            if (!(this.fx() != 5 && this.fx() != 6) || this.fx() == 4)
            {
                if (this.fv() == 0 && this.merchantLocalPhone.g() == 0)
                {
                    throw new vC(593, "You must set MerchantLocalPhone for this IndustryType.");
                }
                if (this.TL(this.d()) == 0)
                {
                    throw new vC(593, "You must set MerchantServicePhone for this IndustryType.");
                }
            }
            return 0;
        }

        /// <summary>
        /// Sends the whole batch as one HTTP body. All records are joined into batch, which is
        /// refused with vC 501 above 2000000. The request gets the content type and version
        /// strings, and the reply bytes go into dho before fI gives the result.
        /// </summary>
        private int SendHttp(vt records)
        {
            GF batch = new GF();
            dho.BX();
            iv request = new iv(null, new object());
            int index = 0;
            index = 0;
            for (; index < records.P(); index++)
            {
                batch.TI(records.s(index), records.O(index));
            }
            if (batch.Bv() > 2000000)
            {
                throw new vC(501, "Your batch is > 2MB - please split the batch and try again.");
            }
            // dhr picks which of the paired calls run before and after the request.
            if (dhr)
            {
                this.vy(batch);
            }
            this.vI(batch);
            if (!dhr)
            {
                this.N(batch.BB(), batch.Bv());
            }
            request.ve("x-Visa-II/x-settle");
            request.vs("2.0");
            request.vh(batch.BB());
            request.If(this.fA());
            dho.m(request.iD());
            if (dhr)
            {
                this.b(dho.BB(), dho.Bv());
            }
            else
            {
                this.t(dho.BB(), dho.Bv());
            }
            this.Tv(false);
            return this.fI();
        }

        /// <summary>
        /// Connects to fA and fU, then sends records one at a time. Every record but the last goes
        /// through P, waiting for byte 6 after even indexes and byte 135 after odd ones; the last
        /// goes through C with 3. With four records, indexes 0, 1 and 2 wait for 6, 135 and 6, and
        /// index 3 is sent with 3.
        /// </summary>
        private int SendDirect(vt records)
        {
            GF packet = new GF();
            dho.BX();
            this.Ab(1000);
            base.H(this.fA(), this.fU());
            this.XZ(5);
            int index = 0;
            index = 0;
            // After the loop index equals P() - 1, so the call below sends the last record. With a
            // single record the loop is skipped and index 0 is sent there.
            for (; index < records.P() - 1; index++)
            {
                base.M.BX();
                packet.TX(records.s(index), records.O(index));
                if (index % 2 == 0)
                {
                    this.P(packet, (byte)6);
                }
                else
                {
                    this.P(packet, (byte)135);
                }
            }
            packet.TX(records.s(index), records.O(index));
            this.C(packet, 3);
            return this.XS();
        }

        /// <summary>
        /// Sends one packet with vJ, then polls M until it holds the terminator byte.
        /// </summary>
        public int P(GF packet, byte terminator)
        {
            this.vJ(packet);
            while (this.M.q(terminator) == -1)
            {
                // Tv() being false ends the wait with vC 595.
                if (!this.Tv())
                {
                    throw new vC(595, "Bad MerchantBankId (BIN) or Host Disconnect.");
                }
                try
                {
                    this.TI();
                }
                catch (vC)
                {
                    this.Tv(false);
                    this.Tr(false);
                    this.AO(false);
                    throw new vC(301, "Timeout.");
                }
                // T cleared during the wait stops the send with vC 301.
                if (!this.T)
                {
                    throw new vC(301, "Interrupted.");
                }
                // Byte 3 in M before the terminator means the host answered early. The reply is
                // read with XS and parsed, which throws by itself for rejection codes; otherwise
                // vC 594 follows the error event.
                if (this.M.q(3) != -1)
                {
                    this.B(594, "Response received before transmission completed.");
                    this.XS();
                    this.ParseResponse();
                    throw new vC(594, "Response received before transmission completed.");
                }
            }
            return 0;
        }

        /// <summary>
        /// Throws vC 432 unless 0 &lt;= index &lt; DetailCount(); otherwise returns 0.
        /// </summary>
        public int by(int index)
        {
            if (index < 0 || index >= this.DetailCount())
            {
                throw new vC(432, "Invalid index.");
            }
            return 0;
        }

        private int ResetResponse()
        {
            dho.BX();
            this.responseRecordCount = 0;
            this.responseNetDeposit.A();
            this.responseCode.A();
            this.responseBatchNumber = 0;
            this.responseText.A();
            this.errorType.A();
            this.errorRecordType.A();
            this.errorData.A();
            this.errorRecordNumber.A();
            this.errorFieldNumber.A();
            this.responseReserved.A();
            this.errorDetailIndex = -1;
            return 0;
        }

        /// <summary>
        /// Besides building the header, resets recordCount to 1 and all three totals. It also
        /// stamps transmissionDate, which BuildTrailer reuses, so both records carry the same date.
        /// </summary>
        private int BuildHeader(GF output)
        {
            GF record = new GF();
            this.recordCount = 1;
            this.hashingTotal = 0L;
            this.netDeposit = 0L;
            this.cashBackTotal = 0L;
            byte[] date = new byte[5];
            DateTime now = DateTime.Now;
            int month = now.Month;
            int day = now.Day;
            // Month and day from local time become four ASCII digits: month 3, day 7 gives 48+0,
            // 48+3, 48+0, 48+7, that is "0307". The fifth byte is 0, and only 4 characters are
            // passed on.
            date[0] = (byte)(48 + month / 10);
            date[1] = (byte)(48 + month % 10);
            date[2] = (byte)(48 + day / 10);
            date[3] = (byte)(48 + day % 10);
            date[4] = 0;
            this.transmissionDate.TB(date);
            dhn.Tr(record, 2);
            dhn.TB(record, "K");
            dhn.TB(record, "1");
            dhn.TB(record, ".");
            dhn.TB(record, "Z");
            dhn.TB(record, "H@@@");
            record.Y(this.HeaderFlags());
            dhn.W(record, this.h(), 6);
            dhn.W(record, this.XA(), 6);
            dhn.W(record, this.XZ(), 6);
            dhn.W(record, this.l(), 12);
            dhn.W(record, this.fp(), 4);
            dhn.W(record, this.ff(), 4);
            dhn.P(record, this.fh(), 1);
            dhn.P(record, this.fn(), 1);
            dhn.W(record, this.q(), 3);
            dhn.W(record, this.w(), 2);
            dhn.W(record, this.fO(), 3);
            dhn.R(record, this.transmissionDate, 4);
            dhn.A(record, this.vJ(), 3);
            dhn.TB(record, this.combineRecords ? "2" : "0");
            // Optional segments follow. HeaderFlags tests the same conditions, so adding or
            // removing a segment here needs the matching flag change there.
            if (this.fv() == 1 && this.fm() > 0)
            {
                dhn.P(record, "v", 1);
                dhn.A(record, this.fm(), 2, '0', 2);
                dhn.TB(record, this.fc());
                dhn.Tr(record, 28);
            }
            if (this.fx() == 7)
            {
                dhn.P(record, this.vr(), 8);
                dhn.P(record, this.vf(), 25);
            }
            // && binds tighter than ||, so phones are written when fx() is 5 or 6, or when fx() is
            // 4 and fv() is 0.
            if (!(this.fx() != 5 && this.fx() != 6) || this.fx() == 4 && this.fv() == 0)
            {
                dhn.P(record, this.vT(), 11);
                dhn.P(record, this.d(), 11);
            }
            if (this.TL(this.vy()) > 0)
            {
                dhn.P(record, this.vy(), 12);
            }
            if (this.TL(this.fJ()) > 0)
            {
                dhn.TB(record, this.fJ());
            }
            dhn.P(record, this.fK(), 6);
            dhn.P(record, this.fT(), 4);
            dhn.Tr(record, 23);
            dhn.m(record);
            return output.TX(record.BI(), record.Bv());
        }

        /// <summary>
        /// Adds one to recordCount. When fx() is 4 the 13-character slot carries d(), the value the
        /// header writes as its second phone; otherwise it carries m().
        /// </summary>
        private int BuildParameter(GF output)
        {
            GF record = new GF();
            this.recordCount += 1;
            dhn.Tr(record, 2);
            dhn.TB(record, "K");
            dhn.TB(record, "1");
            dhn.TB(record, ".");
            dhn.TB(record, "Z");
            dhn.TB(record, "P@@@@");
            dhn.W(record, this.K(), 3);
            dhn.P(record, this.fB(), 9);
            dhn.W(record, this.x(), 4);
            dhn.P(record, this.s(), 25);
            if (this.fx() == 4)
            {
                dhn.P(record, this.d(), 13);
            }
            else
            {
                dhn.P(record, this.m(), 13);
            }
            dhn.P(record, this.z(), 2);
            dhn.W(record, this.vG(), 5);
            dhn.W(record, this.vL(), 8);
            dhn.Tr(record, 23);
            dhn.m(record);
            return output.TI(record.BI(), record.Bv());
        }

        private int AppendRecords(vt source, vt records)
        {
            int result = 0;
            for (int index = 0; index < source.P(); index++)
            {
                this.AddRecord(source.s(index), records);
            }
            return result;
        }

        /// <summary>
        /// Character 5 is the type letter that follows K, 1, . and Z in each builder. Header
        /// records are always added unchanged, and so is every record when combineRecords is off.
        /// </summary>
        private int AddRecord(string text, vt records)
        {
            int result = 0;
            vj record = new vj();
            record.TI(text);
            if (record.TA(5) == 'H')
            {
                return records.C(record.K(), record.g());
            }
            if (!this.combineRecords)
            {
                return records.C(record.K(), record.g());
            }
            // A parameter record starts a new block, replacing anything left in combinedRecord.
            if (record.TA(5) == 'P')
            {
                record.K(0, record.g() - 2);
                this.combinedRecord.BX();
                return this.combinedRecord.TI(record.K(), record.g());
            }
            // Details and trailer that arrive while combinedRecord is empty are not added, so
            // combining relies on the parameter record coming first, as vQ ensures.
            if (this.combinedRecord.Bv() > 0)
            {
                int length = record.g() - 4;
                // Records whose g() is 4 or less are dropped and 0 is returned.
                if (!(length > 0))
                {
                    return result;
                }
                // Joining stops at 640. With Bv() at 600 and g() at 50, 600 + 46 is not below 640,
                // so the block is closed with 23 and m and pushed, and this record starts the next
                // block.
                if (this.combinedRecord.Bv() + length < 640 && record.TA(5) != 'T')
                {
                    record.K(4, record.g() - 2);
                    this.combinedRecord.TI(record.K(), record.g());
                }
                else
                {
                    dhn.Tr(this.combinedRecord, 23);
                    dhn.m(this.combinedRecord);
                    records.C(this.combinedRecord.BI(), this.combinedRecord.Bv());
                    this.combinedRecord.BX();
                    record.K(0, record.TA(5) == 'T' ? record.g() : record.g() - 2);
                    this.combinedRecord.TI(record.K(), record.g());
                }
                // The trailer always flushes the last block, so nothing stays in combinedRecord
                // after a full build.
                if (record.TA(5) == 'T' && this.combinedRecord.Bv() > 0)
                {
                    records.C(this.combinedRecord.BI(), this.combinedRecord.Bv());
                    this.combinedRecord.BX();
                }
            }
            return result;
        }

        /// <summary>
        /// Counts itself in recordCount and passes the TL length of data with width 5 ahead of the
        /// data.
        /// </summary>
        private int AddExtensionRecord(vt records, string data)
        {
            GF record = new GF();
            this.recordCount += 1;
            dhn.Tr(record, 2);
            dhn.TB(record, "K");
            dhn.TB(record, "1");
            dhn.TB(record, ".");
            dhn.TB(record, "Z");
            dhn.TB(record, "E@@@@");
            dhn.TB(record, "V");
            dhn.A(record, this.TL(data), 5);
            dhn.TB(record, data);
            dhn.Tr(record, 23);
            dhn.m(record);
            return this.AddRecord(record.BI(), records);
        }

        /// <summary>
        /// Checks the index, stops on a null or empty detail with vC 606, and decodes the detail
        /// into an SDm.
        /// </summary>
        private int AddDetailRecord(int index, vt records)
        {
            int code = 0;
            SDm detail = new SDm();
            this.by(index);
            vj cashBack;
            vt built;
            if (object.ReferenceEquals(this.GetDetail(index), null) || this.TL(this.GetDetail(index)) == 0)
            {
                vj message = new vj();
                message.TI("Detail Record at index ");
                message.TJ(index);
                message.A(" is null/empty.");
                throw new vC(606, message.K());
            }
            detail.ci(this.GetDetail(index));
            // An extension record is added only when QT is non-empty and D of the previous value
            // against it is non-zero. lastExtension is then updated even when QT is empty.
            if (this.TL(detail.QT()) > 0 && this.D(this.lastExtension.K(), detail.QT()) != 0)
            {
                this.AddExtensionRecord(records, detail.QT());
            }
            this.lastExtension.TI(detail.QT());
            // Both wrap checks come before either total changes, so a vC 525 leaves the totals as
            // they were. A sum below zero is taken as a long overflow.
            if (this.hashingTotal + (long)this.j(detail.bU()) < 0L)
            {
                throw new vC(525, "Field would wrap (BatchHashingTotal).");
            }
            cashBack = new vj();
            // The bS amount counts as cash back when it is positive; otherwise b() is used.
            if (this.j(detail.bS()) > 0)
            {
                cashBack.TI(detail.bS());
            }
            else
            {
                cashBack.TI(detail.b());
            }
            if (this.cashBackTotal + (long)this.j(cashBack.K()) < 0L)
            {
                throw new vC(525, "Field would wrap (BatchCashBackTotal).");
            }
            this.hashingTotal += (long)this.j(detail.bU());
            this.cashBackTotal += (long)this.j(cashBack.K());
            // When Xe() is false the amount changes netDeposit: codes 2, 29, 31, 6 and 9 subtract
            // it, all others add it. A detail of 1000 with code 5 and one of 300 with code 6 leave
            // netDeposit at 700.
            if (!detail.Xe())
            {
                if (!(detail.bo() != 2 && detail.bo() != 29 && detail.bo() != 31 && detail.bo() != 6) || detail.bo() == 9)
                {
                    this.netDeposit -= (long)this.j(detail.bU());
                }
                else
                {
                    this.netDeposit += (long)this.j(detail.bU());
                }
            }
            detail.Ki(this.GetDetailAddenda(index));
            built = new vt();
            detail.cv(this.K());
            try
            {
                detail.cm(built);
            }
            catch (vC ex)
            {
                vj message = new vj();
                message.TI("Error Building Detail Record ");
                message.TJ(index);
                message.A(": ");
                code = ex.W();
                message.A(ex.j());
                throw new vC(code, message.K());
            }
            this.AppendRecords(built, records);
            // Adds bf() records, one more when ww() is true, and one for the detail itself.
            // Extension records were already counted in AddExtensionRecord.
            this.recordCount += detail.bf();
            if (detail.ww())
            {
                this.recordCount += 1;
            }
            this.recordCount += 1;
            return 0;
        }

        private int BuildTrailer(GF output)
        {
            GF record = new GF();
            // Counts itself before writing recordCount. Two details that each add 1 (bf() of 0,
            // ww() false) with no extensions give 1 + 1 + 2 + 1 = 5.
            this.recordCount += 1;
            // netDeposit is written as a magnitude: a total of -700 goes out as 700.
            if (this.netDeposit < 0L)
            {
                this.netDeposit *= -1L;
            }
            dhn.Tr(record, 2);
            dhn.TB(record, "K");
            dhn.TB(record, "1");
            dhn.TB(record, ".");
            dhn.TB(record, "Z");
            dhn.TB(record, "T@@@@");
            dhn.R(record, this.transmissionDate, 4);
            dhn.A(record, this.vJ(), 3);
            dhn.A(record, this.vI(), 9);
            dhn.W(record, this.vB(), 16);
            dhn.W(record, this.vv(), 16);
            dhn.W(record, this.vX(), 16);
            // Ends with 3 where the other builders use 23; SendDirect also sends the last record
            // with C(packet, 3).
            dhn.Tr(record, 3);
            dhn.m(record);
            return output.TI(record.BI(), record.Bv());
        }

        /// <summary>
        /// Checks the reply in dho before ParseResponse reads it by offset. An empty reply returns
        /// 520, and a short one returns 512 (under 69 when fv() is 0, under 53 when fv() is 1).
        /// Layout errors throw vC 519 or 513.
        /// </summary>
        public override int Xn()
        {
            int length = 0;
            int position = 0;
            GF field = new GF();
            length = dho.Bv();
            if (length == 0)
            {
                return 520;
            }
            if (this.fv() == 0 && length < 69)
            {
                return 512;
            }
            if (this.fv() == 1 && length < 53)
            {
                return 512;
            }
            this.P(dho.BB(), length);
            if (dho.PP(0) != 2)
            {
                throw new vC(519, "Corrupt Response: Missing STX.");
            }
            if (dho.PP(1) != 'K')
            {
                throw new vC(513, "Invalid Response: Bad Record Format.");
            }
            field.TX(dho.PL(3), 7);
            if (!field.N(".ZR@@@@"))
            {
                throw new vC(519, "Corrupt Response: Not a response packet.");
            }
            field.TX(dho.PL(10), 9);
            if (!this.vr(field.BI()))
            {
                throw new vC(519, "Corrupt Response: Record Count not numeric.");
            }
            field.TX(dho.PL(19), 16);
            if (!this.vr(field.BI()))
            {
                throw new vC(519, "Corrupt Response: Net Deposit not numeric.");
            }
            field.TX(dho.PL(35), 2);
            if (!field.N("GB") && !field.N("NB") && !field.N("QD") && !field.N("RB"))
            {
                throw new vC(519, "Corrupt Response: Invalid Response Code.");
            }
            if (dho.PP(37) != '0')
            {
                throw new vC(519, "Corrupt Response: Invalid filler.");
            }
            if (dho.PP(38) != '0')
            {
                throw new vC(519, "Corrupt Response: Invalid filler.");
            }
            field.TX(dho.PL(39), 3);
            if (!this.vr(field.BI()))
            {
                throw new vC(519, "Corrupt Response: Batch Number not numeric.");
            }
            int count = 0;
            field.TX(dho.PL(35), 2);
            // For RB, character 42 holds the error type; the characters from 42 must all pass vX.
            if (field.N("RB"))
            {
                // True exactly when character 42 is I, S or U, which gives 5 checked characters;
                // any other type gives 8.
                if (!(dho.PP(42) != 'I' && dho.PP(42) != 'S') || dho.PP(42) == 'U')
                {
                    count = 5;
                }
                else
                {
                    count = 8;
                }
                position = 42;
                for (; position < 42 + count; position++)
                {
                    if (!this.vX(dho.PP(position)))
                    {
                        throw new vC(519, "Corrupt Response: Invalid character found in alphanumeric field.");
                    }
                }
            }
            else
            {
                // GB and NB check 9 text characters and QD checks 4. Spaces and underscores are
                // allowed along with characters vX accepts.
                count = field.N("GB") ? 9 : field.N("NB") ? 9 : 4;
                position = 42;
                for (; position < 42 + count; position++)
                {
                    if (!this.vX(dho.PP(position)) && dho.PP(position) != ' ' && dho.PP(position) != '_')
                    {
                        throw new vC(519, "Corrupt Response: Invalid character found in the Response Text.");
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Reads the checked reply by fixed offsets: record count at 10 (9), net deposit at 19
        /// (16), code at 35 (2), batch number at 39 (3), and text or error data from 42. Only an
        /// accepted reply returns; RB, QD and NB all end in vC.
        /// </summary>
        private int ParseResponse()
        {
            vj count = new vj();
            vj number = new vj();
            this.responseNetDeposit.Y(dho.PL(19), 16);
            this.responseCode.Y(dho.PL(35), 2);
            count.Y(dho.PL(10), 9);
            number.Y(dho.PL(39), 3);
            this.responseRecordCount = count.h();
            this.responseBatchNumber = number.h();
            if (this.responseCode.Tf("RB"))
            {
                this.responseText.A();
                this.errorType.Y(dho.PL(42), 1);
                this.errorRecordNumber.Y(dho.PL(43), 4);
                // For error types I, S and U the data starts at 47. Other types carry a record
                // type at 47 and a two-character field number at 48 before data at 50.
                if (!(this.D(this.errorType.K(), "I") != 0 && this.D(this.errorType.K(), "S") != 0) || this.D(this.errorType.K(), "U") == 0)
                {
                    this.errorData.Y(dho.PL(47), 17);
                }
                else
                {
                    this.errorRecordType.Y(dho.PL(47), 1);
                    this.errorFieldNumber.Y(dho.PL(48), 2);
                    this.errorData.Y(dho.PL(50), 17);
                }
                // ThrowRejected always throws, so this return never completes.
                return this.ThrowRejected();
            }
            if (this.responseCode.Tf("QD"))
            {
                // The four characters are shown as two and two around a slash, so abcd becomes
                // ab/cd, and vC 527 is thrown.
                this.responseText.Y(dho.PL(42), 4);
                vj message = new vj();
                message.TI("Duplicate BatchNumber. Previous batch was settled on ");
                message.w(this.responseText.K(), 2);
                message.TX('/');
                message.w(this.responseText.TW(2), 2);
                throw new vC(527, message.K());
            }
            if (this.responseCode.Tf("NB"))
            {
                this.responseText.Y(dho.PL(42), 9);
                throw new vC(527, this.responseText.K());
            }
            // The remaining code allowed by Xn, GB, keeps 9 text characters and returns 0.
            this.responseText.Y(dho.PL(42), 9);
            return 0;
        }

        /// <summary>
        /// Builds a message from the error fields and always throws vC 527. The record number vc()
        /// and record type vU() pick a field table, and vS() gives the position in it.
        /// </summary>
        private int ThrowRejected()
        {
            vj message = new vj();
            // Header table for record 1, type H or type K. Parameter table for record 2 or type P.
            // Trailer table for the last record (vc() equal to recordCount) or type T.
            if (!(this.vc() != 1 && this.D(this.vU(), "H") != 0) || this.D(this.vU(), "K") == 0)
            {
                string[] headerFields = new string[]{
                                              "An unknown field",
                                              "Record Format",
                                              "Application Type",
                                              "Message Delimiter",
                                              "X.25 Routing Id",
                                              "Record Type",
                                              "MerchantBankId",
                                              "AgentBankNumber",
                                              "AgentChainNumber",
                                              "MerchantNumber",
                                              "MerchantStoreNumber",
                                              "MerchantTerminalNumber",
                                              "DeviceCode or MerchantIndustryCode",
                                              "MerchantCurrencyCode",
                                              "MerchantLanguage",
                                              "MerchantTimeZone",
                                              "Batch Transmission Date",
                                              "BatchNumber",
                                              "Blocking Indicator"
                                          };
                message.TI("Error in header record. ");
                message.A(headerFields[this.vS()]);
                message.A(" is missing or invalid.");
            }
            else if (this.vc() == 2 || this.D(this.vU(), "P") == 0)
            {
                string[] parameterFields = new string[]{
                                              "An unknown field",
                                              "Record Format",
                                              "Application Type",
                                              "Message Delimiter",
                                              "X.25 Routing Id",
                                              "Record Type",
                                              "MerchantCountryCode",
                                              "MerchantZip",
                                              "MerchantCategoryCode",
                                              "Merchant Name, ServicePhone/City, or State",
                                              "MerchantLocationNumber",
                                              "TerminalId"
                                          };
                message.TI("Error in parameter record. ");
                message.A(parameterFields[this.vS()]);
                message.A(" is missing or invalid.");
            }
            else if (this.vc() == this.vI() || this.D(this.vU(), "T") == 0)
            {
                string[] trailerFields = new string[]{
                                              "An unknown field",
                                              "Record Format",
                                              "Application Type",
                                              "Message Delimiter",
                                              "X.25 Routing Id",
                                              "Record Type",
                                              "BatchTransmissionDate",
                                              "BatchNumber",
                                              "BatchRecordCount",
                                              "BatchHashingTotal",
                                              "CashBackTotal",
                                              "BatchNetDeposit"
                                          };
                message.TI("Server specified there was an error calculating Trailer Record fields. ");
                message.A(trailerFields[this.vS()]);
                message.A(" is in error.");
            }
            else if (this.D(this.vU(), "D") == 0)
            {
                // Walks the details to find which one holds record vc(). Numbering starts at 3
                // after header and parameter. Each detail adds one record, plus one for ww() or a
                // non-empty QT, or else its addenda count fK(). With no extras and vc() of 5 the
                // loop stops at index 2, the third detail.
                int index = 0;
                int record = 3;
                string[] detailFields;
                while (record < this.vc())
                {
                    try
                    {
                        SDm detail = new SDm();
                        detail.ci(this.GetDetail(index));
                        if (detail.ww())
                        {
                            record += 1;
                        }
                        else if (this.TL(detail.QT()) > 0)
                        {
                            record += 1;
                        }
                        else
                        {
                            SbS addenda = new SbS();
                            addenda.MR(this.GetDetailAddenda(index));
                            record += addenda.fK();
                        }
                    }
                    catch (vC)
                    {
                    }
                    index++;
                    record++;
                }
                this.errorDetailIndex = index;
                detailFields = new string[]{
                                     "An unknown field",
                                     "Record Format",
                                     "Application Type",
                                     "Message Delimiter",
                                     "X.25 Routing Id",
                                     "Record Type",
                                     "Transaction Code",
                                     "CardholderId",
                                     "AccountDataSource",
                                     "CardNumber",
                                     "RequestedACI",
                                     "ResponseACI",
                                     "AuthSourceCode",
                                     "TransactionNumber",
                                     "ResponseCode",
                                     "ResponseApprovalCode",
                                     "TransactionDate",
                                     "TransactionTime",
                                     "ResponseAVS",
                                     "TransactionId",
                                     "ValidationCode",
                                     "Void Indicator",
                                     "Transaction Status Code",
                                     "Reimbursement Attribute",
                                     "SettlementAmount",
                                     "AuthorizedAmount",
                                     "Cashback Amount",
                                     "Gratuity Amount",
                                     "Total Authorized Amount"
                                 };
                message.TI("Error in the Detail Record at index ");
                message.TJ(this.errorDetailIndex);
                message.A(". ");
                // The field sentence is added only for vS() from 0 to 28; otherwise the message
                // ends after the index.
                if (this.vS() >= 0 && this.vS() < 29)
                {
                    message.A(detailFields[this.vS()]);
                    message.A(" is missing or invalid.");
                }
            }
            else if (this.D(this.vU(), "0") == 0)
            {
                if (this.D(this.vk(), "B") == 0)
                {
                    message.TI("Blocked Terminal Error.");
                }
                else if (this.D(this.vk(), "C") == 0)
                {
                    message.TI("Card Type Error.");
                }
                else if (this.D(this.vk(), "P") == 0)
                {
                    message.TI(this.vS() == 20 ? "Hierarchy Validation Error." : this.vS() == 21 ? "Card Type Validation Error." : "");
                }
            }
            // For error types I, S and U, ParseResponse leaves the record type empty, and these
            // checks supply the message text.
            if (this.D(this.vk(), "I") == 0)
            {
                message.TI("Input/Output System Error has occurred.");
            }
            else if (this.D(this.vk(), "S") == 0)
            {
                message.TI("Record Sequence Error.");
            }
            else if (this.D(this.vk(), "U") == 0)
            {
                message.TI("Unknown Message or System Error has occurred.");
            }
            // With no message text, the general rejection message below is thrown instead.
            if (this.TL(message.K()) > 0)
            {
                vj text = new vj();
                text.TI("Rejected Batch. ");
                text.A(message.K());
                text.A(" Faulty Data: ");
                text.A(this.vM());
                throw new vC(527, text.K());
            }
            throw new vC(527, "Rejected Batch. Check error properties or contact TSYS for more information.");
        }

        /// <summary>
        /// Starts at 80 and ORs in one bit per optional header segment: 72 adds 8 for fJ text, 68
        /// adds 4 for an aggregator name, 66 adds 2 for the phones, 65 adds 1 for travel agency
        /// fields. With fJ, aggregator and phones present, 80 | 8 | 4 | 2 gives 94.
        /// </summary>
        private char HeaderFlags()
        {
            byte flags = 80;
            if (this.TL(this.fJ()) > 0)
            {
                flags |= 72;
            }
            if (this.TL(this.vy()) > 0)
            {
                flags |= 68;
            }
            // Same phone test as BuildHeader. else if keeps the phone and travel agency bits
            // apart, since fx() cannot be both 7 and 4 to 6.
            if (!(this.fx() != 5 && this.fx() != 6) || this.fx() == 4 && this.fv() == 0)
            {
                flags |= 66;
            }
            else if (this.fx() == 7)
            {
                flags |= 65;
            }
            vj text = new vj();
            text.Tv(flags);
            return text.TA(0);
        }

        /// <summary>
        /// Named property access. When property.d() is true the current value is returned as text;
        /// otherwise the value is stored and "" returned. Names not matched here go to the base
        /// class.
        /// </summary>
        protected internal override string TT(vE property)
        {
            if (property.h("PreParseAggregate"))
            {
                if (property.d())
                {
                    return this.preParseAggregate ? "True" : "False";
                }
                this.preParseAggregate = property.C();
                return "";
            }
            if (property.h("LocationNumber"))
            {
                if (property.d())
                {
                    return this.locationNumber.K();
                }
                // Stores the text through TI directly, without the width that t passes to W.
                this.locationNumber.TI(property.Q());
                return "";
            }
            if (property.h("CombineRecords"))
            {
                if (property.d())
                {
                    return this.combineRecords ? "True" : "False";
                }
                this.combineRecords = property.C();
                return "";
            }
            if (property.h("DeviceCode"))
            {
                if (property.d())
                {
                    return this.e.K();
                }
                this.e.TI(property.Q());
                return "";
            }
            if (property.h("TravelAgencyCode"))
            {
                if (property.d())
                {
                    return this.travelAgencyCode.K();
                }
                this.travelAgencyCode.TI(property.Q());
                return "";
            }
            if (property.h("TravelAgencyName"))
            {
                if (property.d())
                {
                    return this.travelAgencyName.K();
                }
                this.travelAgencyName.TI(property.Q());
                return "";
            }
            if (property.h(""))
            {
                if (property.d())
                {
                    return this.useHttp ? "True" : "False";
                }
                // This entry sets useHttp, which vQ reads to choose SendHttp and turn combining
                // off.
                this.useHttp = property.C();
                return "";
            }
            if (property.h("AmexAggregatorName"))
            {
                if (property.d())
                {
                    return this.amexAggregatorName.K();
                }
                // Setting goes through z, the same path as the public setter.
                this.z(property.Q());
                return "";
            }
            return base.TT(property);
        }

        /// <summary>
        /// This and the four overrides below forward to the SPS only when one is attached; v and y
        /// call the base first.
        /// </summary>
        public override void Xr(byte[] data)
        {
            if (this.component != null)
            {
                this.component.FireDataPacketIn(data);
            }
        }

        public override void Xf(byte[] data)
        {
            if (this.component != null)
            {
                this.component.FireDataPacketOut(data);
            }
        }

        public override void B(int code, string description)
        {
            if (this.component != null)
            {
                this.component.FireError(code, description);
            }
        }

        public override void v(int code, string description)
        {
            base.v(code, description);
            if (this.component != null)
            {
                this.component.FireConnected(code, description);
            }
        }

        public override void y(int code, string description)
        {
            base.y(code, description);
            if (this.component != null)
            {
                this.component.FireDisconnected(code, description);
            }
        }
    }
}
