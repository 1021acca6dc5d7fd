/*
 * Settles a batch of stored detail records over a connection and decodes the reply. pI() validates
 * the batch with pM(), then builds a header, a parameter record, one or more records per detail
 * and a trailer, in that order. The running count and totals are reset by the header and read back
 * by the trailer. AddRecord can merge the parameter and detail records into blocks of up to 640
 * characters. SendRecords pushes each block through R(), which waits for a per-block reply byte.
 * aj() checks the reply's layout and ParseResponse() reads its fields, raising a descriptive bA
 * when the batch is rejected or duplicated.
 */
using System;

namespace ibc160Q
{
    sealed class pUV : psE
    {
        /// <summary>
        /// Set only when the constructor's parent is a pHf. It stays null otherwise, and the event
        /// overrides at the end of the class then do nothing.
        /// </summary>
        pHf owner;

        // Request variables
        int recordCount;                // number of records in the batch
        /// <summary>
        /// Sum of every detail's AC() amount, credits included. AddDetailRecord refuses a detail
        /// that would make this sum negative, so a signed overflow is caught before it is stored.
        /// </summary>
        long hashingTotal;              // BatchHashingTotal
        /// <summary>
        /// Signed running balance: credit transaction types subtract and the rest add. The trailer
        /// sends its absolute value.
        /// </summary>
        long netDeposit;                // BatchNetDeposit
        long cashBackTotal;             // BatchCashBackTotal

        internal bd cew = new bd();       // detail records object
        Lt agentBankNumber = new Lt();  // AgentBankNumber
        int batchNumber = 0;            // BatchNumber
        Lt agentChainNumber = new Lt(); // AgentChainNumber
        Lt transmissionDate = new Lt(); // Batch Transmission Date
        Lt localPhone = new Lt();       // MerchantLocalPhone
        Lt travelAgencyCode = new Lt(); // Travel Agency Code
        Lt travelAgencyName = new Lt(); // Travel Agency Name
        Lt amexAggregatorName = new Lt(); // American Express Aggregator Name
        Lt locationNumber = new Lt();   // location number
        Lt terminalId = new Lt();       // TerminalId
        mq hashingTotalText = new mq(); // formatted BatchHashingTotal
        mq netDepositText = new mq();   // formatted BatchNetDeposit
        mq cashBackTotalText = new mq(); // formatted BatchCashBackTotal
        Lt responseText = new Lt();     // response text
        Lt responseTotal = new Lt();    // total returned in the response
        Lt responseCode = new Lt();     // response code (GB, RB or QD)
        Lt responseBatchText = new Lt(); // batch data returned in the response
        Lt errorBatchType = new Lt();   // error batch type
        Lt rejectedRecord = new Lt();   // number of the rejected record
        Lt actionCode = new Lt();       // action code
        Lt errorFieldIndex = new Lt();  // index of the field in error
        Lt rejectText = new Lt();       // rejected batch reject text
        Lt lastAdditionalData = new Lt(); // last additional data sent
        int responseRecordCount = 0;    // #Records
        int responseBatchNumber = 0;    // batch number returned in the response
        /// <summary>
        /// -1 means no detail has been blamed. ThrowBatchRejection sets it when the rejected record
        /// falls among the detail records.
        /// </summary>
        int rejectedDetailIndex = -1;   // batch reject record index
        /// <summary>
        /// Only read and written through the "PreParseAggregate" setting in R(bY); Ly() sets it to
        /// true.
        /// </summary>
        bool preParseAggregate = false; // tell PC to preparse aggregate records
        /// <summary>
        /// When true, AddRecord packs the parameter and detail records into shared blocks instead
        /// of sending one block per record.
        /// </summary>
        bool combineRecords = false;    // tell PC to combine compatible aggregate records
        /// <summary>
        /// Holds the block being assembled by AddRecord. An empty buffer tells AddRecord that no
        /// parameter record has opened a block yet.
        /// </summary>
        mq aggregateBuffer = new mq();  // aggregate sales output buffer

        /// <summary>
        /// The try around Ly() swallows bA, so a default that fails validation leaves that field at
        /// its initial value instead of failing construction.
        /// </summary>
        public pUV(object parent, object context)
            : base(parent, context)
        {
            owner = null; if ((parent is pHf)) { owner = (pHf)parent; }
            try
            {
                Ly();
            }
            catch (bA ex) { };
        }
        /// <summary>
        /// Bundles the rejection details (reject text, field index, action code, record number,
        /// batch type, detail index) for the caller after a failed settle.
        /// </summary>
        public psW U()
        {
            return new psW(pe(), pJ(), ps(), pA(), pq(), pL());
        }
        /// <summary>
        /// Bundles the formatted cash-back, hashing and net-deposit totals with the record count as
        /// they stand after the last build.
        /// </summary>
        public psr h()
        {
            return new psr(pp(), Z(), pU(), v());
        }
        /// <summary>
        /// Bundles the parsed response fields: code, total, batch number, batch text, response text
        /// and record count.
        /// </summary>
        public pUL W()
        {
            return new pUL(pc(), pf(), pr(), pY(), pO(), pd());
        }
        public bd r()
        {
            return cew;
        }
        int DetailCount()
        {
            return cew.n();
        }
        int SetDetailCount(int count)
        {
            cew.o(count);
            return 0;
        }
        /// <summary>
        /// Returns "" instead of throwing when the index is out of range or the stored item is not
        /// a pUc. AddDetailRecord then treats "" as an empty detail.
        /// </summary>
        string DetailData(int index)
        {
            try { return ((pUc)cew.P(index)).q(); }
            catch (Exception ex) { } return "";
        }
        /// <summary>
        /// Same fallback as DetailData. ThrowBatchRejection depends on it while walking the
        /// details, because a failed lookup yields "" instead of aborting the search.
        /// </summary>
        string DetailAddendum(int index)
        {
            try { return ((pUc)cew.P(index)).n(); }
            catch (Exception ex) { } return "";
        }
        public int A(string value)
        {
            return Y(agentBankNumber, value, 6);
        }
        public int J(string value)
        {
            return Y(agentChainNumber, value, 6);
        }
        public int F(string value)
        {
            return Y(localPhone, value, 11);
        }
        /// <summary>
        /// Accepts 0 through 999. Ly() relies on 0 being valid, even though the error text says 1.
        /// </summary>
        public int h(int value)
        {
            if (!((value >= 0) && (value <= 999))) throw new bA(503, "Out of range (must be between 1 and 999).");
            batchNumber = value;
            return 0;
        }
        public int W(string value)
        {
            return Y(locationNumber, value, 5);
        }
        public int n(string value)
        {
            return Y(terminalId, value, 8);
        }
        public int Z(string value)
        {
            return travelAgencyCode.m(value);
        }
        public int VK(string value)
        {
            return travelAgencyName.m(value);
        }
        public int Vt(string value)
        {
            // Unlike the two travel-agency setters, this one goes through e() with a limit of 12,
            // which matches the 12-character slot BuildHeaderRecord writes it into.
            return e(amexAggregatorName, value, 12, 1);
        }
        protected internal override int ag(int value)
        {
            base.ag(value);
            // Runs after the base handling of the new value.
            x(22342);
            return 0;
        }
        public string Y()
        {
            return agentBankNumber.U();
        }
        public string e()
        {
            return agentChainNumber.U();
        }
        public int J()
        {
            return batchNumber;
        }
        public string A()
        {
            return localPhone.U();
        }
        public string q()
        {
            return locationNumber.U();
        }
        public string K()
        {
            return terminalId.U();
        }
        public int v()
        {
            return recordCount;
        }
        /// <summary>
        /// Clears and reformats the buffer on each call, 16 characters wide and padded with '0'. A
        /// bA from the formatter is swallowed, so the caller may get an empty or partial string
        /// instead of an error.
        /// </summary>
        public string Z()
        {
            hashingTotalText.W();
            try
            {
                bwt.l(hashingTotalText, hashingTotal, 16, '0', 2);
            }
            catch (bA ex) { }
            return hashingTotalText.F();
        }
        /// <summary>
        /// Formatted like Z(). BuildTrailerRecord calls it only after forcing netDeposit
        /// non-negative.
        /// </summary>
        public string pU()
        {
            netDepositText.W();
            try
            {
                bwt.l(netDepositText, netDeposit, 16, '0', 2);
            }
            catch (bA ex) { }
            return netDepositText.F();
        }
        /// <summary>
        /// Uses the t() formatter with width 16, not the zero-padded l() call used by the other two
        /// totals.
        /// </summary>
        public string pp()
        {
            cashBackTotalText.W();
            try
            {
                bwt.t(cashBackTotalText, cashBackTotal, 16);
            }
            catch (bA ex) { }
            return cashBackTotalText.F();
        }
        public string pB()
        {
            return travelAgencyCode.U();
        }
        public string ph()
        {
            return travelAgencyName.U();
        }
        public string pW()
        {
            return amexAggregatorName.U();
        }
        public string pc()
        {
            return responseCode.U();
        }
        public string pf()
        {
            return responseTotal.U();
        }
        public int pr()
        {
            return responseBatchNumber;
        }
        public int pd()
        {
            return responseRecordCount;
        }
        public string pY()
        {
            return responseBatchText.U();
        }
        public string pe()
        {
            return rejectText.U();
        }
        public int pJ()
        {
            return errorFieldIndex.Y();
        }
        public int pL()
        {
            return rejectedDetailIndex;
        }
        public string pA()
        {
            return actionCode.U();
        }
        public int pq()
        {
            return rejectedRecord.Y();
        }
        public string ps()
        {
            return errorBatchType.U();
        }
        public string pO()
        {
            return responseText.U();
        }

        /// <summary>
        /// Restores every request field to its default and clears the response. The busy flag p is
        /// reset too, so calling this during a settle lets R() report "Interrupted." on its next
        /// loop.
        /// </summary>
        public override void Ly()
        {
            base.Ly();
            LT(30);
            A("000000");
            J("000000");
            h(0);
            W("00001");
            n("00000001");
            // Empties the detail collection, so any records added before a reset are dropped.
            SetDetailCount(0);


            base.W("Q");
            q(4);
            Z("        ");
            VK("                         ");
            amexAggregatorName.h();
            recordCount = 0;
            hashingTotal = 0;
            netDeposit = 0;
            cashBackTotal = 0;
            hashingTotalText.W();
            netDepositText.W();
            aggregateBuffer.W();
            // Combining and pre-parsing are on by default. Callers turn them off through the
            // "CombineRecords" and "PreParseAggregate" settings.
            combineRecords = true;
            p = false;
            preParseAggregate = true;
            rejectedDetailIndex = -1;
            // Clearing the remembered additional data means the next detail with additional data
            // will send a fresh E record.
            lastAdditionalData.h();
            ClearResponse();
        }
        int AddHeaderRecord(Lq records)
        {
            int result = 0;
            mq buffer = new mq();
            BuildHeaderRecord(buffer);
            // Passes the built text through AddRecord. The 'H' record type makes it bypass
            // aggregation, so it is always appended as its own block.
            return AddRecord(buffer.F(), records);
        }
        int AddParameterRecord(Lq records)
        {
            int result = 0;
            mq buffer = new mq();
            BuildParameterRecord(buffer);
            // The parameter record ends up as the opening of a new aggregate block when combining
            // is on.
            return AddRecord(buffer.F(), records);
        }
        int AddTrailerRecord(Lq records)
        {
            int result = 0;
            mq buffer = new mq();
            BuildTrailerRecord(buffer);
            // Goes through AddRecord like the other records. With combining on, the 'T' type
            // closes and flushes whatever block is pending.
            return AddRecord(buffer.F(), records);
        }
        /// <summary>
        /// Entry point for settling. It validates first, then sets p so a second call during a send
        /// fails with 143. Records are built in header, parameter, detail, trailer order because
        /// each builder depends on counters the previous ones set. Sending and parsing run under
        /// the aal lock, and p is cleared in finally even when a bA escapes.
        /// </summary>
        public int pI()
        {
            int result = 0;
            Lq records = new Lq();

            // Runs before the busy check, so a validation failure leaves p untouched.
            pM();

            if (p) throw new bA(143, "Busy performing current action.");
            p = true;

            ClearResponse();
            // Cleared per settle so the first detail carrying additional data always emits an E
            // record.
            lastAdditionalData.h();

            try
            {
                AddHeaderRecord(records); // Transaction Header
                AddParameterRecord(records); // Params
                for (int index = 0; index < DetailCount(); index++)
                {
                    AddDetailRecord(index, records);
                }
                AddTrailerRecord(records); // Trailer

                lock (aal)
                {
                    SendRecords(records);
                    ParseResponse();
                }
            }
            finally { p = false; }

            return result;
        }
        /// <summary>
        /// Runs HH(), then requires at least one detail. For industry types 4, 5 and 6 it also
        /// requires phone data: the local phone only when Ox() is 0, and the service phone G() in
        /// every case.
        /// </summary>
        public int pM()
        {
            HH();

            if (DetailCount() == 0) throw new bA(606, "No detail records to settle.");

            if ((Oe() == 5) || (Oe() == 6) || (Oe() == 4))
            {
                if ((Ox() == 0) && (localPhone.W() == 0))
                    throw new bA(593, "You must set MerchantLocalPhone for this IndustryType.");

                if (Y(G()) == 0) 
                    throw new bA(593, "You must set MerchantServicePhone for this IndustryType.");
            }

            return 0;
        }
        /// <summary>
        /// Sends every block except the last through R(), each waiting for its own reply byte. The
        /// final block goes through t() with 3 and is not acknowledged this way. aN() supplies the
        /// return value.
        /// </summary>
        int SendRecords(Lq records)
        {
            int index = 0;
            mq packet = new mq();

            // Clears the response buffer so aj()/ParseResponse() only see data from this exchange.
            bwx.W();

            dt(1000);

            ((nW)this).J(OJ(), Or());

            nn(5);

            // Expected reply bytes alternate by block position: index 0 waits for 6, index 1 for
            // 135, index 2 for 6 again. If there is only one block the loop is skipped and index
            // stays 0 for the final send.
            for (index = 0; index < records.N() - 1; index++)
            {
                // The reply buffer is cleared before each block so GG() in R() cannot match a byte
                // left over from the previous block.
                bwy.W();
                packet.f(records.r(index), records.d(index));

                if ((index % 2) == 0)
                {
                    R(packet, 6);
                }
                else
                {
                    R(packet, 135);
                }
            }

            // After the loop, index equals N()-1, so this is the last block.
            packet.f(records.r(index), records.d(index));
            t(packet, 3);

            return aN();
        }
        /// <summary>
        /// Sends the packet, then loops until the expected reply byte appears in bwy. Each pass
        /// fails fast on a bad link (595), waits with VJ(), and throws 301 on timeout or when p has
        /// been cleared. If the final-response byte 3 arrives early, the reply is parsed before 594
        /// is thrown, so a rejection reason is still reported.
        /// </summary>
        public int R(mq packet, byte reply)
        {
            // отправляем сообщение

            nd(packet);

            // ожидаем ответ
            while (bwy.GG(reply) == -1)
            {
                // если ошибка или принят неверный ответ - выходим
                if (!(tr())) throw new bA(595, "Bad MerchantBankId (BIN) or Host Disconnect.");

                // On timeout the three state flags are switched off before the 301 is thrown, so
                // the connection is not left half-open.
                try { VJ(); }
                // если сервер не ответил, то делаем вывод, что транзакция не прошла, и возбуждаем исключение
                catch (bA ex)
                {
                    dw(false);
                    dH(false);
                    VY(false);
                    dw(false);
                    dH(false);

                    throw new bA(301, "Timeout.");
                }

                if (!p) throw new bA(301, "Interrupted.");

                // A reply to the whole batch that arrives mid-transmission is still decoded.
                // ParseResponse() may itself throw a more specific rejection or duplicate error
                // before the 594 is reached.
                if (bwy.GG(3) != -1)
                {
                    O(594, "Response received before transmission completed.");
                    aN();
                    ParseResponse();
                    throw new bA(594, "Response received before transmission completed.");
                }
            }
            return 0;
        }
        /// <summary>
        /// Throws 432 unless 0 &lt;= index &lt; DetailCount(). It returns 0 only on success.
        /// </summary>
        public int Vh(int index)
        {
            if (!(index >= 0 && (index < DetailCount()))) throw new bA(432, "Invalid index.");
            return 0;
        }
        /// <summary>
        /// Resets every response-derived field, and the raw reply buffer, so values from a previous
        /// settle cannot leak into U() or W().
        /// </summary>
        int ClearResponse()
        {
            bwx.W();
            responseRecordCount = 0;
            responseTotal.h();
            responseCode.h();
            responseBatchNumber = 0;
            responseBatchText.h();
            errorBatchType.h();
            actionCode.h();
            rejectText.h();
            rejectedRecord.h();
            errorFieldIndex.h();
            responseText.h();
            rejectedDetailIndex = -1;
            return 0;
        }
        /// <summary>
        /// Opens the batch. It resets recordCount to 1 and zeroes all three totals, which is why it
        /// must run before any parameter or detail record is built. It stamps today's month and day
        /// as the transmission date, then writes the fixed prefix, the merchant identifiers, the
        /// optional blocks flagged by HeaderFlags(), the batch id and the security code.
        /// </summary>
        int BuildHeaderRecord(mq output)
        {
            mq record = new mq();
            recordCount = 1;
            hashingTotal = 0;
            netDeposit = 0;
            cashBackTotal = 0;
            byte[] date = new byte[5];
            DateTime now = DateTime.Now;
            int month = now.Month;
            int day = now.Day;
            // Each date byte is ASCII '0' (48) plus one decimal digit. For July 5 this gives 48+0,
            // 48+7, 48+0, 48+5, which is "0705".
            date[0] = (byte)((byte)48 + ((byte)month / (byte)10));
            date[1] = (byte)((byte)48 + ((byte)month % (byte)10));
            date[2] = (byte)((byte)48 + ((byte)day / (byte)10));
            date[3] = (byte)((byte)48 + ((byte)day % (byte)10));
            date[4] = (byte)(byte)0;
            // Stored in a field so BuildTrailerRecord repeats the same date even if the clock
            // passes midnight during the build.
            transmissionDate.f(date);
            /* Transaction Header */
            bwt.l(record, (byte)2);
            bwt.J(record, "K");
            bwt.J(record, "1");
            bwt.J(record, ".");
            bwt.J(record, "Z");
            bwt.J(record, "H@@@");
            // The character from HeaderFlags() tells the receiver which optional blocks follow.
            // The conditions below must stay in step with the ones tested there.
            record.i(HeaderFlags()); // additonal header info
            /* Merchant Identifier */
            bwt.A(record, n(), 6);         // Merchant Bank Id
            bwt.A(record, Y(), 6);         // Agent Bank Number
            bwt.A(record, e(), 6);         // Agent Chain Number
            bwt.A(record, x(), 12);        // Merchant Number
            bwt.A(record, F(), 4);         // Merchant Store Number
            bwt.A(record, base.Z(), 4);    // Merchant Terminal Number
            bwt.v(record, Od(), 1);        // Merchant Device Code
            bwt.v(record, OY(), 1);        // Merchant Language Code
            bwt.A(record, C(), 3);         // Merchant Currency Code
            bwt.A(record, base.e(), 2);    // Merchant Time Zone
            bwt.A(record, Oq(), 3);        // MerchantIndustryCode
            bwt.q(record, transmissionDate, 4); // Batch Transmission Date
            bwt.d(record, J(), 3);         // Batch Number
            // "2" when combining is on and "0" otherwise, so the receiver knows whether blocks
            // carry more than one record.
            bwt.J(record, combineRecords ? "2" : "0");// Blocking indicator

            // This block is written when Ox() is 1 and OG() is positive. HeaderFlags() has no bit
            // for it.
            if ((Ox() == 1) && (OG() > 0))
            {
                // optional header fields
                bwt.v(record, "v", 1);
                bwt.o(record, OG(), 2, (char)(byte)48, 2);
                bwt.J(record, Ob());
                bwt.l(record, (byte)28);
            }

            if ((Oe() == 7))
            {
                bwt.v(record, pB(), 8);
                bwt.v(record, ph(), 25);
            }

            // Same condition as the 66 bit in HeaderFlags(). The local phone A() and the service
            // phone G() are written 11 characters each.
            if ((Oe() == 5) || (Oe() == 6) || ((Oe() == 4) && (Ox() == 0)))
            {
                bwt.v(record, A(), 11);
                bwt.v(record, G(), 11);
            }

            if ((Y(pW()) > 0))
            {
                bwt.v(record, pW(), 12);
            }

            if ((Y(OF()) > 0))
            {
                bwt.J(record, OF());
            }

            bwt.v(record, OZ(), 6); 	// Batch / File Id
            bwt.v(record, Hw(), 4); 	// Security Code
            bwt.l(record, (byte)23); 	// ETB
            /* Transaction Header filler */
            bwt.x(record);

            return output.f(record.F(), record.d());
        }
        /// <summary>
        /// Adds one to recordCount and writes the merchant location data. For industry type 4 the
        /// 13-character slot holds the service phone instead of the city. Unlike the header and
        /// trailer builders, it appends to its output with d() rather than f().
        /// </summary>
        int BuildParameterRecord(mq output)
        {
            mq record = new mq();
            recordCount = recordCount + 1;
            /* Parameter Record */
            bwt.l(record, (byte)2);
            bwt.J(record, "K");
            bwt.J(record, "1");
            bwt.J(record, ".");
            bwt.J(record, "Z");
            bwt.J(record, "P@@@@");
            /* Parameter Record Body */
            bwt.A(record, base.r(), 3);     // country code 
            bwt.v(record, On(), 9);    // postal code
            bwt.A(record, base.d(), 4);     // merchant category code
            bwt.v(record, base.Y(), 25);    // merchant name
            if ((Oe() == 4))
            {
                bwt.v(record, G(), 13);    // phone
            }
            else
            {
                bwt.v(record, base.J(), 13);    // city
            }
            bwt.v(record, b(), 2);     // state
            bwt.A(record, q(), 5);     // location number
            bwt.A(record, K(), 8);     // terminal id
            bwt.l(record, (byte)23);   // ETB
            /* Parameter Record filler */
            bwt.x(record);

            return output.d(record.F(), record.d());
        }
        /// <summary>
        /// Feeds each record produced by a detail through AddRecord, so detail records take part in
        /// aggregation like the rest.
        /// </summary>
        int AddRecords(Lq source, Lq output)
        {
            int result = 0;
            for (int index = 0; index < source.N(); index++)
            {
                AddRecord(source.r(index), output);
            }
            return result;
        }
        /// <summary>
        /// Routes one record to the output list. Header records, and every record when combining is
        /// off, are appended unchanged. A parameter record, with its last two characters cut off,
        /// starts a new aggregate block. Later records are appended to that block, and the block is
        /// flushed when it would reach 640 characters or when the trailer arrives. With combining
        /// on, a record that arrives while the buffer is empty is not added.
        /// </summary>
        int AddRecord(string text, Lq output)
        {
            int result = 0;
            Lt record = new Lt();
            int length;
            record.m(text);
            if (record.IK(5) == 'H') return output.k(record.U(), record.W());
            if (combineRecords == false) return output.k(record.U(), record.W());
            // This is a merchant data parameter record.  Start a new set of aggregate
            // records with it
            if ((record.IK(5) == 'P'))
            {
                // Cutting with b(0, W()-2) drops the tail the record builder appended, so more
                // records can follow inside the same block.
                record.b(0, record.W() - 2);
                aggregateBuffer.W();
                return aggregateBuffer.d(record.U(), record.W());
            }

            if (aggregateBuffer.d() > 0)
            {
                // The size test uses the record's length minus 4, roughly what a detail adds once
                // its prefix is cut off at the b(4, W()-2) below. A record of 4 characters or
                // fewer is skipped entirely.
                length = record.W() - 4;
                if (length <= 0) return result;
                // Example: a block of 600 characters plus a 45-character record gives 645 >= 640,
                // so the block is closed with byte 23 and x(), pushed out, and the record starts a
                // new block.
                if ((aggregateBuffer.d() + length >= 640) || (record.IK(5) == 'T'))
                {
                    bwt.l(aggregateBuffer, (byte)23);
                    bwt.x(aggregateBuffer);
                    output.k(aggregateBuffer.F(), aggregateBuffer.d());
                    aggregateBuffer.W();
                    // A trailer keeps its full length, including its closing byte. Any other
                    // record loses its last two characters, because more may be appended to it.
                    record.b(0, record.IK(5) == 'T' ? record.W() : record.W() - 2);
                    aggregateBuffer.d(record.U(), record.W());
                }
                else
                {
                    record.b(4, record.W() - 2);
                    aggregateBuffer.d(record.U(), record.W());
                }

                // When the trailer started the new block, that block is flushed at once, so
                // nothing is left in aggregateBuffer after the last record.
                if ((record.IK(5) == 'T') && (aggregateBuffer.d() > 0))
                {
                    output.k(aggregateBuffer.F(), aggregateBuffer.d());
                    aggregateBuffer.W();
                }
            }
            return result;
        }
        /// <summary>
        /// Builds an E record whose body is a 5-digit length followed by the data. It adds one to
        /// recordCount and sends the record through AddRecord, so it can merge into the current
        /// block.
        /// </summary>
        int AddAdditionalDataRecord(Lq output, string data)
        {
            mq record = new mq();
            recordCount = recordCount + 1;
            bwt.l(record, (byte)2);
            bwt.J(record, "K");
            bwt.J(record, "1");
            bwt.J(record, ".");
            bwt.J(record, "Z");
            bwt.J(record, "E@@@@"); // Code type
            bwt.J(record, "V"); 	// Messaging type
            bwt.d(record, Y(data), 5);	// record length
            bwt.J(record, data);		 // email message
            bwt.l(record, (byte)23); // ETB
            bwt.x(record);			 // sent next

            return AddRecord(record.F(), output);
        }

        /// <summary>
        /// Validates the stored detail at index, parses it into a psf and optionally emits an E
        /// record for its additional data. It checks the totals for overflow, accumulates them,
        /// builds the detail's own records and adds them through AddRecords. It then adds the
        /// detail's record count to recordCount.
        /// </summary>
        int AddDetailRecord(int index, Lq output)
        {
            int code = 0;
            psf detail = new psf();
            Lt message;
            Lt cashBack;

            // fail if no record exists at this index

            Vh(index);
            // A null or empty detail aborts the whole build with 606 and the detail's index.
            if ((DetailData(index) == null) || (Y(DetailData(index)) == 0))
            {
                message = new Lt();
                message.m("Detail Record at index ");
                message.C(index);
                message.Q(" is null/empty.");
                throw new bA(606, message.U());
            }
            detail.tP(DetailData(index));
            // send the additional data record whenever it changes
            if (!(Y(detail.kS()) <= 0 || J(lastAdditionalData.U(), detail.kS()) == 0))
            {
                AddAdditionalDataRecord(output, detail.kS());
            }
            // Updated even when the value is empty, so a detail without data followed by one with
            // "A" still emits the E record.
            lastAdditionalData.m(detail.kS());

            // verify the budget of the detail record
            if (!(hashingTotal + (x(detail.AC())) >= 0))
            {
                message = new Lt();
                message.m("Field would wrap (BatchHashingTotal).");
                throw new bA( 525, message.U());
            }
            cashBack = new Lt();
            // The yL() amount is used when it is positive, otherwise A(). The overflow check and
            // the sum below both use the chosen value.
            if (x(detail.yL()) > 0)
                cashBack.m(detail.yL());
            else cashBack.m(detail.A());
            if (!(cashBackTotal + (x(cashBack.U())) >= 0))
            {
                message = new Lt();
                message.m("Field would wrap (BatchCashBackTotal).");
                throw new bA( 525, message.U());
            }


            // accumulate things in the detail record
            hashingTotal = hashingTotal + x(detail.AC());
            cashBackTotal = cashBackTotal + x(cashBack.U());
            // Transactions with Av() true change neither netDeposit nor the direction of the sum.
            // They still count toward hashingTotal and cashBackTotal.
            if (!(detail.Av()))
                if((detail.yv() == 2) || (detail.yv() == 29) || (detail.yv() == 6) || (detail.yv() == 9)) // credits
                {
                    // Types 2, 29, 6 and 9 subtract. Example: a sale of 1000 then a type-2 credit
                    // of 300 leaves netDeposit at 700.
                    netDeposit = netDeposit - (x(detail.AC()));
                }
                else
                {
                    netDeposit = netDeposit + (x(detail.AC()));
                }


            // populate the additional data record, if necessary

            detail.AG(DetailAddendum(index));


            // build the detail record
            Lq records = new Lq();
            detail.tJ(base.r());
            // Any bA from building the detail is rethrown with the same code and the detail's
            // index in the message.
            try { detail.tX(records); }
            catch (bA ex) { Lt error = new Lt(); error.m("Error Building Detail Record "); error.C(index); error.Q(": "); code = ex.I(); error.Q(ex.E()); throw new bA(code, error.U()); };
            AddRecords(records, output);
            // The detail's records count as 1, plus yF() optional records, plus one more when kd()
            // is true.
            recordCount = recordCount + detail.yF(); // add count of each optional field
            if (detail.kd()) recordCount++;

            recordCount++;

            return 0;
        }
        /// <summary>
        /// Closes the batch with the stored date, batch number, record count and the three
        /// formatted totals. Example: a net deposit of -200 from credits outweighing sales is sent
        /// as 200.
        /// </summary>
        int BuildTrailerRecord(mq output)
        {
            mq record = new mq();
            // Counted before v() is written below, so the trailer includes itself in the
            // transaction count.
            recordCount = recordCount + 1;
            if (netDeposit < 0) netDeposit = netDeposit * -1; // can't be negative
            bwt.l(record, (byte)2);
            bwt.J(record, "K");
            bwt.J(record, "1");
            bwt.J(record, ".");
            bwt.J(record, "Z");
            bwt.J(record, "T@@@@");
            bwt.q(record, transmissionDate, 4);             // transmission date
            bwt.d(record, J(), 3);           // batch number
            bwt.d(record, v(), 9);           // number of transactions
            bwt.A(record, Z(), 16);          // batch hashing total
            bwt.A(record, pp(), 16); // cashback total
            bwt.A(record, pU(), 16); // batch net deposit
            // Ends with byte 3 instead of the 23 the other records use.
            bwt.l(record, (byte)3);
            bwt.x(record);
            return output.d(record.F(), record.d());
        }

        /// <summary>
        /// Checks the reply buffer before it is parsed. Return codes: 520 for an empty reply, 512
        /// when it is shorter than 69 (Ox() 0) or 53 (Ox() 1) bytes, and 0 when the layout passes.
        /// A malformed prefix, response code, filler, batch number or text field throws 513 or 519.
        /// </summary>
        public override int aj()
        {
            int length = 0;
            int index = 0;
            mq code = new mq();
            bool unknownType = false;

            // проверка на длину ПЦ-ответа

            length = bwx.d();

            if (length == 0) return 520;
            if ((Ox() == 0) && (length < 69)) return 512;
            if ((Ox() == 1) && (length < 53)) return 512;

            // разбор ПЦ-ответа

            d(bwx.q(), length);

            // проверка наличия поля STX

            if (bwx.Gv(0) != 2)
            { // 0x02
                throw new bA(519, "Corrupt Response: Missing STX.");
            }

            if (bwx.Gv(1) != (byte)'K')
                throw new bA(513, "Invalid Response: Bad Record Format.");

            // The seven bytes starting at offset 3 must match the reply record's type marker
            // exactly.
            code.f(bwx.Gl(3), 7);
            if (!code.t(".ZR@@@@"))
                throw new bA(519, "Corrupt Response: Not a response packet.");


            // validate all numeric fields

            for (index = 10; index < 35; index++)
            {
                if (!((bwx.Gv(index) >= 0x30) && (bwx.Gv(index) <= 0x39)))
                {
                    throw new bA(519, "Corrupt Response: Invalid characters found in numeric field.");
                }
            }

            // validate response code
            code.f(bwx.Gl(35), 2);
            // Only GB, RB and QD are accepted. ParseResponse treats RB as rejection, QD as
            // duplicate and GB as success.
            if (!(code.t("GB") || code.t("RB") || code.t("QD")))
            {
                throw new bA(519, "Corrupt Response: Invalid Response Code.");
            }

            // check filler
            if (!(bwx.Gv(37) == 0x30))
                throw new bA(519, "Corrupt Response: Invalid filler.");

            // check filler
            if (!(bwx.Gv(38) == 0x30))
                throw new bA(519, "Corrupt Response: Invalid filler.");


            // validate batch number
            for (index = 39; index < 42; index++)
            {
                if (!((bwx.Gv(index) >= 0x30) && (bwx.Gv(index) <= 0x39)))
                {
                    throw new bA(519, "Corrupt Response: Batch number not numeric.");
                }
            }

            // validate error batch type
            if (bwx.Gv(42) == (byte)'U') unknownType = true;

            // validate response value fields
            for (index = 42; index < 50; index++)
            {
                if (!(nV(bwx.Gv(index)) || (bwx.Gv(index) == (byte)' ') || (bwx.Gv(index) == (byte)'_')))
                {
                    if ((unknownType) && (index > 46)) continue;
                    throw new bA(519, "Corrupt Response: Invalid character found in alphanumeric field.");
                }
            }

            return 0;
        }
        /// <summary>
        /// Reads the total, response code, record count and batch number from fixed offsets. An RB
        /// reply fills the reject fields and always ends in ThrowBatchRejection's exception. A QD
        /// reply throws 527 with the previous settle date. Otherwise it keeps 9 bytes of batch text
        /// from offset 42 and returns 0.
        /// </summary>
        int ParseResponse()
        {
            Lt count = new Lt();
            Lt batch = new Lt();
            responseTotal.I(bwx.Gl(19), 16);
            responseCode.I(bwx.Gl(35), 2);
            count.I(bwx.Gl(10), 9);
            batch.I(bwx.Gl(39), 3);
            responseRecordCount = count.Y();
            responseBatchNumber = batch.Y();

            if (responseCode.P("RB"))
            {
                // error record
                responseBatchText.h();
                int textLength;
                errorBatchType.I(bwx.Gl(42), 1);						// error batch type
                rejectedRecord.I(bwx.Gl(43), 4);					// rejected record number
                if (J(errorBatchType.U(), "U") == 0)
                {
                    // Example: a 70-byte reply gives 70 - 2 - 50 + 1 + 2 = 21 bytes of text read
                    // from offset 47. The cap keeps it at 32 or less.
                    textLength = (bwx.d() - 2 - 50 + 1 + 2);	// 1 : offset by 1 to account for type field after reject code
                    // 2 : offset by 2 to account for STX and EB
                    if (!(textLength <= 32)) textLength = 32;				// no more than 32
                    rejectText.I(bwx.Gl(47), textLength);				// response text
                }
                else
                {
                    // Example: a 70-byte reply gives 70 - 2 - 50 = 18 bytes of text, read from
                    // offset 50 after the 1-byte action code and the 2-digit field index.
                    textLength = (bwx.d() - 2 - 50);				// 2 : offset by 2 to account for STX and EB
                    if (!(textLength <= 32)) textLength = 32;				// no more than 32
                    actionCode.I(bwx.Gl(47), 1);						// action code
                    errorFieldIndex.I(bwx.Gl(48), 2);					// index of the field in error
                    rejectText.I(bwx.Gl(50), textLength);				// response text
                }

                return ThrowBatchRejection();
            }

            if (responseCode.P("QD"))
            {
                // duplicate record
                responseBatchText.I(bwx.Gl(42), 4);

                Lt message = new Lt();
                message.m("Duplicate BatchNumber. Previous batch was settled on ");
                // The message shows the first two characters of the 4-character batch text, a '/',
                // then the remaining two.
                message.N(responseBatchText.U(), 2);
                message.R('/');
                message.N(responseBatchText.IS(2), 2);

                throw new bA(527, message.U());
            }

            responseBatchText.I(bwx.Gl(42), 9);
            return 0;
        }
        /// <summary>
        /// Turns the reject fields into a bA with code 527. Rejected record 0 means no detail was
        /// given, record 1 is the header, record 2 the parameter record, and a record equal to v()
        /// the trailer. Any other number is mapped back to a detail index. The field index pJ()
        /// selects a field name from a table sized for each record kind.
        /// </summary>
        int ThrowBatchRejection()
        {
            Lt message = new Lt();
            string[] headerFields, parameterFields, trailerFields, detailFields;
            int detailIndex, recordNumber;
            pUU detail;

            // are there any errors at all?
            if (pq() == 0) throw new bA(527, "Rejected Batch. Check error properties or contact Vital for more information.");

            // check for header record errors

            if (pq() == 1)
            {
                // Falls back to a generic message when the type is 'U' with field index 0, or when
                // the index is above 18. For any lower index, 18 is the upper bound of the
                // 19-entry table below.
                if (!((errorBatchType.IK(0) != 'U' || pJ() != 0) && (pJ() <= 18)))
                {
                    throw new bA(527, "Unknown error in Header Record. Possible missing or invalid merchant information.");
                }

                headerFields = new string[19];
                headerFields[0] = "An unknown field";                 // 0
                headerFields[1] = "Record Format";                    // 1
                headerFields[2] = "Application Type";                 // 2
                headerFields[3] = "Message Delimiter";                // 3
                headerFields[4] = "X.25 Routing Id";                  // 4
                headerFields[5] = "Record Type";                      // 5
                headerFields[6] = "MerchantBankId";                   // 6
                headerFields[7] = "AgentBankNumber";                  // 7
                headerFields[8] = "AgentChainNumber";                 // 8
                headerFields[9] = "MerchantNumber";                   // 9
                headerFields[10] = "MerchantStoreNumber";             // 10
                headerFields[11] = "MerchantTerminalNumber";          // 11
                headerFields[12] = "DeviceCode or MerchantIndustryCode";      // 12
                headerFields[13] = "MerchantCurrencyCode";        // 13
                headerFields[14] = "MerchantLanguage";                // 14
                headerFields[15] = "MerchantTimeZone";                // 15
                headerFields[16] = "Batch Transmission Date";     // 16
                headerFields[17] = "BatchNumber";                     // 17
                headerFields[18] = "Blocking Indicator";              // 18

                message.m("Error in header record. ");
                message.Q(headerFields[pJ()]);
                message.Q(" is missing or invalid.");
                throw new bA(527, message.U());
            }




            // check for parameter record errors

            if (pq() == 2)
            {
                if (!((errorBatchType.IK(0) != 'U' || pJ() != 0) && (pJ() <= 11)))
                {
                    throw new bA(527, "Unknown error in Parameter Record. Possible missing or invalid merchant information.");
                }

                parameterFields = new string[12];
                parameterFields[0] = "An unknown field";             // 0
                parameterFields[1] = "Record Format";                // 1
                parameterFields[2] = "Application Type";             // 2
                parameterFields[3] = "Message Delimiter";            // 3
                parameterFields[4] = "X.25 Routing Id";              // 4
                parameterFields[5] = "Record Type";                  // 5
                parameterFields[6] = "MerchantCountryCode";          // 6
                parameterFields[7] = "MerchantZip";                  // 7
                parameterFields[8] = "MerchantCategoryCode";         // 8
                parameterFields[9] = "Merchant Name, ServicePhone/City, or State";        // 9
                parameterFields[10] = "MerchantLocationNumber";      // 10
                parameterFields[11] = "TerminalId";                  // 11

                message.m("Error in parameter record. ");
                message.Q(parameterFields[pJ()]);
                message.Q(" is missing or invalid.");
                throw new bA(527, message.U());
            }

            // check for trailer record errors

            if (pq() == v())
            {
                if (!((errorBatchType.IK(0) != 'U' || pJ() != 0) && (pJ() <= 11)))
                {
                    throw new bA(527, "Unknown error in Trailer Record.");
                }

                trailerFields = new string[12];
                trailerFields[0] = "An unknown field";                         // 0
                trailerFields[1] = "Record Format";                            // 1
                trailerFields[2] = "Application Type";                         // 2
                trailerFields[3] = "Message Delimiter";                        // 3
                trailerFields[4] = "X.25 Routing Id";                          // 4
                trailerFields[5] = "Record Type";                              // 5
                trailerFields[6] = "BatchTransmissionDate";                    // 6
                trailerFields[7] = "BatchNumber";                              // 7
                trailerFields[8] = "BatchRecordCount";                         // 8
                trailerFields[9] = "BatchHashingTotal";                            // 9
                trailerFields[10] = "CashBackTotal";                               // 10
                trailerFields[11] = "BatchNetDeposit";                         // 11

                message.m("Server specified there was an error calculating Trailer Record fields. ");
                message.Q(trailerFields[pJ()]);
                message.Q(" is in error.");
                throw new bA(527, message.U());
            }

            // check for detail record errors
            detailIndex = 0;
            // Detail records are numbered from 3, after the header and parameter records. Each
            // detail takes one number plus GL() more for its addendum. Example: rejected record 6,
            // detail 0 with GL() 1 covers 3 and 4, detail 1 covers 5, detail 2 reaches 6, so index
            // 2 is blamed.
            recordNumber = 3;
            while (recordNumber < pq())
            {

                try
                {
                    detail = new pUU();
                    detail.km(DetailAddendum(detailIndex));
                    // If km() or GL() throws, the exception is swallowed and the detail counts as
                    // a single record.
                    recordNumber = recordNumber + detail.GL();
                }
                catch (bA ex) { }

                // index of a non-error record
                detailIndex++;
                recordNumber++;
            }
            rejectedDetailIndex = detailIndex;

            // A 'C' batch type reports an unsupported card type and quotes the reject text,
            // whatever the field index is.
            if (errorBatchType.IK(0) == 'C')
            {
                // there is a card type error in the bad record
                message.m("Card Type Error in the Detail Record at index ");
                message.C(rejectedDetailIndex);
                message.Q(". Type '");
                message.Q(pe());
                message.Q("' is not supported by this merchant account.");
                throw new bA(527, message.U());
            }

            // Index 25 is the last entry in the 26-entry detail table below.
            if (!((errorBatchType.IK(0) != 'U' || pJ() != 0) && (pJ() <= 25)))
            {
                message.m("Unknown error in the Detail Record at index ");
                message.C(rejectedDetailIndex);
                message.Q(". Possible missing or invalid detail information.");
                throw new bA(527, message.U());
            }

            // validation error in one of the detail fields

            detailFields = new string[26];
            detailFields[0] = "An unknown field";                         // 0
            detailFields[1] = "Record Format";                            // 1
            detailFields[2] = "Application Type";                         // 2
            detailFields[3] = "Message Delimiter";                        // 3
            detailFields[4] = "X.25 Routing Id";                          // 4
            detailFields[5] = "Record Type";                              // 5
            detailFields[6] = "Transaction Code";                         // 6
            detailFields[7] = "CardholderId";                             // 7
            detailFields[8] = "AccountDataSource";                            // 8
            detailFields[9] = "CardNumber";                               // 9
            detailFields[10] = "RequestedACI";                                // 10
            detailFields[11] = "ResponsedACI";                                // 11
            detailFields[12] = "AuthSourceCode";                          // 12
            detailFields[13] = "TransactionNumber";                           // 13
            detailFields[14] = "ResponseCode";                                // 14
            detailFields[15] = "ResponseApprovalCode";                        // 15
            detailFields[16] = "TransactionDate";                         // 16
            detailFields[17] = "TransactionTime";                         // 17
            detailFields[18] = "ResponseAVS";                                     // 18
            detailFields[19] = "TransactionId";                               // 19
            detailFields[20] = "ValidationCode";                          // 20
            detailFields[21] = "Void Indicator";                          // 21
            detailFields[22] = "Transaction Status Code";                 // 22
            detailFields[23] = "Reimbursement Attribute";                 // 23
            detailFields[24] = "SettlementAmount";                            // 24
            detailFields[25] = "AuthorizedAmount";                            // 25

            message.m("Error in the Detail Record at index ");
            message.C(rejectedDetailIndex);
            message.Q(". ");
            message.Q(detailFields[pJ()]);
            message.Q(" is missing or invalid.");
            throw new bA(527, message.U());
        }
        /// <summary>
        /// Starts from 80 and ORs in one value per optional header block present. Example: extra
        /// data OF() present (72) with no other blocks gives 80 | 72 = 88. The byte is converted to
        /// a character through Lt. Each condition here must match the block BuildHeaderRecord
        /// writes.
        /// </summary>
        char HeaderFlags()
        {
            // add extra fields to the header when present
            byte flags = 80;							// a P is reqiured in all Init Params

            if (Y(OF()) > 0)
            {
                flags = (byte)(flags | 72);
            }

            if ((Y(pW()) > 0))
            {
                flags = (byte)(flags | 68);
            }

            // The 66 and 65 cases are exclusive, so at most one of them is added.
            if (Oe() == 5 || Oe() == 6 || (Oe() == 4) && (Ox() == 0))
            {
                flags = (byte)(flags | 66);
            }
            else if (Oe() == 7)
            {
                flags = (byte)(flags | 65);
            }

            Lt text = new Lt();
            text.h(flags);
            return text.IK(0);
        }


        /// <summary>
        /// Named-setting hook. When setting.A() is false it returns the current value as text;
        /// otherwise it stores the new value and returns "". Names it does not handle are passed to
        /// the base class. Only AmexAggregatorName goes through a validating setter; the other
        /// string settings are stored directly, so LocationNumber bypasses the 5-character limit
        /// that W(string) applies.
        /// </summary>
        protected internal override string R(bY setting)
        {
            if (setting.o("PreParseAggregate"))
            {
                if (!(setting.A()))
                {
                    return preParseAggregate ? "True" : "False";
                }

                preParseAggregate = setting.I();
                return "";
            }

            if (setting.o("LocationNumber"))
            {
                if (!(setting.A()))
                {
                    return locationNumber.U();
                }

                locationNumber.m(setting.x());
                return "";
            }

            if (setting.o("CombineRecords"))
            {
                if (!(setting.A()))
                {
                    return combineRecords ? "True" : "False";
                }

                combineRecords = setting.I();
                return "";
            }

            if (setting.o("DeviceCode"))
            {
                if (!(setting.A()))
                {
                    return N.U();
                }

                N.m(setting.x());
                return "";
            }

            if (setting.o("TravelAgencyCode"))
            {
                if (!(setting.A()))
                {
                    return travelAgencyCode.U();
                }

                travelAgencyCode.m(setting.x());
                return "";
            }

            if (setting.o("TravelAgencyName"))
            {
                if (!(setting.A()))
                {
                    return travelAgencyName.U();
                }

                travelAgencyName.m(setting.x());
                return "";
            }

            if (setting.o("AmexAggregatorName"))
            {
                if (!(setting.A()))
                {
                    return amexAggregatorName.U();
                }

                Vt(setting.x());
                return "";
            }

            return base.R(setting);
        }
        /// <summary>
        /// These event overrides forward packets, errors and connection changes to the owning pHf.
        /// Connect and disconnect run the base handling first.
        /// </summary>
        public override void ay(byte[] data)
        {
            if (owner != null) owner.FireDataPacketIn(data);
        }
        public override void aB(byte[] data)
        {
            if (owner != null) owner.FireDataPacketOut(data);
        }
        public override void O(int code, string description)
        {
            if (owner != null) owner.FireError(code, description);
        }
        public override void V(int code, string description)
        {
            base.V(code, description);
            if (owner != null) owner.FireConnected(code, description);
        }
        public override void H(int code, string description)
        {
            base.H(code, description);
            if (owner != null) owner.FireDisconnected(code, description);

        }
    }
}
