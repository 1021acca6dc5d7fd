/*
 * Settles a batch as a sequence of host exchanges. cv sends an open-batch request, then one
 * BatchSettleDetail request per stored detail record, then a close-batch request carrying the
 * record count and net amount. Each send goes through J, which checks that records exist and
 * advances the reference number before B transmits. Each response is parsed by Dm, which throws on
 * any code other than "000". U selects the TxnType text that SG writes, and closingBatch changes
 * error wording and whether the batch ID is kept. detailErrorIndex records the first record that
 * failed.
 */
using System;

namespace calvirix
{
	internal sealed class WGZ : WGt
    {
        private Way eventInterface = null;

        /// <summary>
        /// Each element is expected to be a WGs. z clears the list.
        /// </summary>
        private Wbm detailRecords = new Wbm();

		private int batchCount = 0;
		
		private long batchAmount = 0;
		
		/// <summary>
		/// One-based number of the first record whose response failed. SendBatchDetails stops as
		/// soon as this is above 0.
		/// </summary>
		private int detailErrorIndex = 0;
		
		private BitPad openBatchStan = new BitPad();
		
		private BitPad closeBatchStan = new BitPad();
		
		private int referenceSequence;
		
		/// <summary>
		/// Set just before the close-batch send. It makes Dm keep the batch ID and makes SendToHost
		/// prefix errors with "Batch Failed: ".
		/// </summary>
		private bool closingBatch = false;
		
		private BitPad referenceNumber = new BitPad();
		
		private BitPad batchTicketNumber = new BitPad();
		
		private BitPad responseCode = new BitPad();

		private BitPad responseData = new BitPad();

		private BitPad batchId = new BitPad();
        
		private int settleTransactionType = 0;
		
		private int installmentCount = 0;
		
		private int installmentNumber = 0;

		private WWG batchResponse = new WWG();
		
        public WGZ(Object owner, Object context) : base(owner, context)
		{
			if (owner is Way) { eventInterface = (Way)owner; }
			try
			{
				z();
			}
			catch (ru)
			{
			}
		}
        
        public int g()
		{
			return batchCount;
		}
        
        public string h()
		{
			return batchAmount.ToString() ?? "";
		}
        
        public int x()
		{
			return detailErrorIndex;
		}
        
        public string E()
		{
			return openBatchStan.o();
		}
        
        public string n()
		{
			return closeBatchStan.o();
		}
        
        public string u()
		{
			return referenceNumber.o();
		}
        
        public string cK()
		{
			return batchTicketNumber.o();
		}
        
        /// <summary>
        /// Builds a new WWG on every call from the transaction R() returns and the fields the last
        /// Dm parse stored.
        /// </summary>
        public WWG cc()
		{
			WGi transaction = R();
			WWG result = new WWG();
			result.h(((WWn)transaction).J());
			result.s(transaction.M());
			result.C(responseCode.o());
			result.E(responseData.o());
			result.n(batchId.o());
			return result;
		}
        
        public Wbm cg()
		{
			return detailRecords;
		}
        
        private int DetailCount()
		{
			return detailRecords.Count;
		}
        
        /// <summary>
        /// Any exception, such as an index out of range or an element that is not a WGs, yields "".
        /// SendBatchDetails then reports that record as empty with ru 593.
        /// </summary>
        private string DetailRecordAt(int index)
		{
			try
			{
				return ((WGs)detailRecords[index]).L();
			}
			catch (Exception)
			{
			}
			return "";
		}
        
        public void F(int value)
		{
			settleTransactionType = value;
		}
        
        public void E(int value)
		{
			installmentCount = value;
		}
        
        public void u(int value)
		{
			installmentNumber = value;
		}
        
        public void L(string value)
		{
			C(value, 6, openBatchStan);
		}
        
        public void C(string value)
		{
			C(value, 6, closeBatchStan);
		}
        
        public int h(string value)
		{
			return referenceNumber.k(value);
		}
        
        public int s(string value)
		{
			return batchTicketNumber.k(value);
		}

        /// <summary>
        /// Resets the counters, stans, reference and ticket numbers and the detail list.
        /// settleTransactionType, the installment values and the parsed response fields keep their
        /// values.
        /// </summary>
        public override void z()
		{
			base.z();
			SP();
			batchAmount = 0;
			batchCount = 0;
			detailErrorIndex = 0;
			openBatchStan.N();
			closeBatchStan.N();
			referenceNumber.N();
			batchTicketNumber.N();
			closingBatch = false;

			detailRecords.Clear();
		}

        /// <summary>
        /// DetailErrorIndex can only be read: a set is ignored and returns "". A BatchTicketNumber
        /// set falls through to the final return "".
        /// </summary>
        protected internal override string j(FunctionArguments m_objOptions)
        {
            if (m_objOptions.E("DetailErrorIndex"))
            {
                if (m_objOptions.e())
                    return x().ToString() ?? "";
                else
                    return "";
            }
            else if (m_objOptions.E("BatchTicketNumber"))
            {
                if (m_objOptions.e())
                    return batchTicketNumber.o();
                else
                    batchTicketNumber.k(m_objOptions.x());
            }
            else
                return base.j(m_objOptions);

            return "";
        }

		/// <summary>
		/// Throws ru 503 when 9900 or more records are stored. Records are numbered in send order:
		/// open batch 0, details 1 to n, close n + 1, so with 3 details the close is record 4. The
		/// result is Dm run on b.u() after the close.
		/// </summary>
		public int cv()
		{
			if (!(DetailCount() < 9900)) throw new ru(503, "You cannot settle more than 9900 transactions at a time.");
			
			batchCount = 0;
			batchAmount = 0;
			detailErrorIndex = 0;
			closingBatch = false;
			s(true);
			Uf(true);
			
			qJ("1.1");
			
			// The sequence starts from referenceNumber's value as C() reads it, so numbering
			// continues across settlements.
			referenceSequence = referenceNumber.C();
			WG(0);
			
			// Send the open batch record
			SendOpenBatch(0);
			
			SendBatchDetails();

			closingBatch = true;
			SendCloseBatch(DetailCount() + 1);

			WG(2);

			UU(false);
			Uf(false);

			// Validate the close response
			return Dm(b.u());
		}

		public override int Sf()
		{
			if (DetailCount() == 0) throw new ru(593, "No detail records to settle.");
			
			return 0;
		}

		/// <summary>
		/// Wraps the sequence to 0 once it passes 9999999. The reference is built from the sequence
		/// (width argument 7), "V" and RY() and stored in K. The incremented sequence is then
		/// written into referenceNumber, so sequence 42 yields a reference built from 42 and leaves
		/// 43 stored.
		/// </summary>
		private int PrepareReferenceNumber()
		{
			if (referenceSequence > 9999999) referenceSequence = 0;
			
			FieldList reference = new FieldList();
			cwf.u(reference, referenceSequence, 7);
			cwf.u(reference, "V");
			cwf.u(reference, RY());
			base.K.k(reference.u());

			cwf.V(referenceNumber, ++referenceSequence, 10000000);
			
			return 0;
		}

		public override int SP()
		{
			S.N();
			cwc.N();
			return 0;
		}

		/// <summary>
		/// U is set to 20 before building so SG writes OpenBatch. The STAN comes from
		/// openBatchStan.
		/// </summary>
		private int SendOpenBatch(int recordNumber)
		{
			base.U = 20;
			FieldList message = new FieldList();
			BitPad xml = new BitPad();
			BitPad localTime = new BitPad();
			BitPad transmissionTime = new BitPad();
			g(false, localTime);
			g(true, transmissionTime);

			xml.p("<CommonGrp>");
			cwf.J(xml, "TxnType", SG());
			cwf.a(xml, "LocalDateTime", localTime);
			cwf.a(xml, "TrnmsnDateTime", transmissionTime);
			cwf.J(xml, "STAN", E());
			cwf.J(xml, "TPPID", RY());
			cwf.J(xml, "TermID", s());
			cwf.J(xml, "MerchID", ((Za)this).w());
			cwf.J(xml, "GroupID", i());
			cwf.J(xml, "SettleInd", "2");
			xml.p("</CommonGrp>");
			
			M(xml, message);
			SendToHost(message, recordNumber);

			return 0;
		}

		/// <summary>
		/// U 22 makes SG write CloseBatch. BatchGrp carries the count and net amount
		/// SendBatchDetails produced, so this must run after the details.
		/// </summary>
		private int SendCloseBatch(int recordNumber)
		{
			base.U = 22;
			FieldList message = new FieldList();
			BitPad xml = new BitPad();
			BitPad localTime = new BitPad();
			BitPad transmissionTime = new BitPad();
			g(false, localTime);
			g(true, transmissionTime);
			
			xml.p("<CommonGrp>");
			cwf.J(xml, "TxnType", SG());
			cwf.a(xml, "LocalDateTime", localTime);
			cwf.a(xml, "TrnmsnDateTime", transmissionTime);
			cwf.J(xml, "STAN", n());
			cwf.J(xml, "TPPID", RY());
			cwf.J(xml, "TermID", s());
			cwf.J(xml, "MerchID", ((Za)this).w());
			cwf.J(xml, "GroupID", i());
			cwf.J(xml, "SettleInd", "2");
			xml.p("</CommonGrp>");
			
			// Build the close batch message
			xml.p("<BatchGrp>");
			cwf.Q(xml, "BatchCt", g());
			cwf.J(xml, "BatchAmt", h());
			xml.p("</BatchGrp>");
			M(xml, message);
			SendToHost(message, recordNumber);

			return 0;
		}

        /// <summary>
        /// For each record, the method parses it into detail and copies its values onto this object
        /// (WW). It then derives the settle type (Wy), adds the signed amount, appends the BatchGrp
        /// and sends it as record index + 1. A parse failure, an empty record or a missing card
        /// number throws at once, with the index in the message.
        /// </summary>
        private int SendBatchDetails()
        {
            int errorCode = 0;
            base.U = 21;

            FieldList message = new FieldList();
            BitPad detailXml = new BitPad();
            WGO detail = new WGO();

            BitPad commonTags = new BitPad();
            this.AddCommonTags(commonTags);

            long amount = 0;
            for (int index = 0; index < DetailCount(); index++)
            {
                batchCount++;
                // Gather detail information and populate the variables and counters to
                // be used when outputting the XML
                message.h();
                detailXml.N();

                BitPad error = new BitPad();
                BitPad record = new BitPad();
                record.k(DetailRecordAt(index));
                if (q(record.o()) != 0)
                {
                    try
                    {
                        detail.tJ(record.o());
                        WW(detail);
                        detail.F(detailXml, commonTags.o());
                    }
                    catch (ru e)
                    {
                        error.k("Error Building Detail Record ");
                        error.w(index);
                        error.p(": ");
                        errorCode = e.u();
                        error.p(e.F());
                        throw new ru(errorCode, error.o());
                    }
                }
                else
                {
                    error.k("The detail record aggregate at index ");
                    error.w(index);
                    error.p(" is empty.");
                    throw new ru(593, error.o());
                }

                // The card number is required when n.w() is 0, or when n.w() is 2 and LA() is 5.
                // In other cases an empty one passes.
                if ((q(detail.LL()) == 0 && (((ZK)this).n.w() == 0 || (((ZK)this).n.w() == 2 && detail.LA() == 5))))
                {
                    error.k("Error parsing detail aggregate. Aggregate at index ");
                    error.w(index);
                    error.p(" is missing the CardNumber.");
                    throw new ru(529, error.o());
                }

                // Track amount for final recon
                amount = ((rP)this).n(detail.u());

                F(Wy(detail));

                // Settle types 5, 13 and 14 are subtracted. Example: a 2500 record of type 1 and
                // then a 1000 record of type 13 leave batchAmount at 1500.
                int settleType = settleTransactionType;
                switch (settleType)
                {
                    case 5:
                    case 13:
                    case 14:
                        amount *= -1;
                        break;
                }

                batchAmount += amount;


                F(detailXml, batchTicketNumber.o(), index + 1);
                M(detailXml, message);
                SendToHost(message, index + 1);
                // This becomes non-zero only when SendToHost caught a failed response, so the loop
                // stops at the first rejected detail.
                if (x() > 0)
                {
                    throw new ru(531, "FiServ returned error for BatchSettleDetail request.");
                }
            }

            batchAmount = C(batchAmount);

            return 0;
        }

		private int AddCommonTags(BitPad xml)
		{
			cwf.J(xml, "TPPID", RY());
			cwf.J(xml, "TermID", s());
			cwf.J(xml, "MerchID", RX());
			
			return 0;
		}

		private int SendToHost(FieldList message, int recordNumber)
		{
			return SendToHost(message.u(), message.i(), recordNumber);
		}

		/// <summary>
		/// Sends with mode 1, then parses b.u(). A failure is not rethrown here. The first failing
		/// record number is kept (a failure on record 0 leaves it 0), and a new ru with the same
		/// code is passed to m.
		/// </summary>
		private int SendToHost(string data, int length, int recordNumber)
		{
			J(data, length, 1);
			try
			{
				Dm(b.u());
			}
			catch (ru e)
			{
				if (detailErrorIndex == 0) detailErrorIndex = recordNumber;
				BitPad error = new BitPad();
				error.k("FDMS indicated error in record " + recordNumber.ToString() + ": " + e.F());
				m(new ru(e.u(), closingBatch ? "Batch Failed: " + e.F() : error.o()));
			}
			return 0;
		}

		public int WG(int mode)
		{
			string data = "";
			int length = 0;
			return J(data, length, mode);
		}

		/// <summary>
		/// Every send runs SP, then Sf (which throws when no details are stored), then cwf.h(true),
		/// then a new reference number, and only then B.
		/// </summary>
		public int J(string data, int length, int mode)
		{
			SP();
			Sf();
			cwf.h(true);
			PrepareReferenceNumber();
			return B(data, length, mode);
		}

		/// <summary>
		/// Success is a BatchResponse with RespCode "000", and the batch ID is read only while
		/// closing. Any other code throws ru using the numeric code and AddtlRespData, replaced by
		/// ErrorData when that is present. A RejectResponse always throws, and a response with
		/// neither root returns 0.
		/// </summary>
		public override int Dm(string response)
		{
			Cu parser = new Cu(null, new Object());
			parser.vD(true);
			parser.vG(response);
			BitPad path = new BitPad();
			if (parser.vY("/GMF/BatchResponse"))
            {
                path.k("/GMF/BatchResponse");
                responseCode.k(cwg.n(parser, path.o(), "/RespGrp/RespCode"));
                responseData.k(cwg.n(parser, path.o(), "/RespGrp/AddtlRespData"));
                if (B(responseCode.o(), "000") == 0)
				{
					if (closingBatch)
					{
						batchId.k(cwg.n(parser, path.o(), "/BatchGrp/BatchID"));
					}
					return 0;
				}
				else if (parser.vY("/GMF/BatchResponse/RespGrp/ErrorData"))
				{
					responseData.k(cwg.n(parser, path.o(), "/RespGrp/ErrorData"));
				}
				throw new ru(responseCode.C(), responseData.o());
			}
			else
			{
				if (parser.vY("/GMF/RejectResponse"))
				{
					path.k("/GMF/RejectResponse");
					responseCode.k(cwg.n(parser, path.o(), "/RespGrp/RespCode"));
					responseData.k(cwg.n(parser, path.o(), "/RespGrp/ErrorData"));
					throw new ru(responseCode.C(), responseData.o());
				}
			}
			return 0;
		}

		/// <summary>
		/// Installment tags are written only for values above 0, so 0 omits them.
		/// </summary>
		public int F(BitPad xml, string ticketNumber, int sequenceNumber)
		{
			xml.p("<BatchGrp>");
			cwf.Q(xml, "SettleTxnType", settleTransactionType);
			cwf.Q(xml, "BatchSeqNum", sequenceNumber);
			cwf.J(xml, "BatchTktNum", ticketNumber);
			if (installmentCount > 0) {
				cwf.Q(xml, "InstSeqCt", installmentCount);
			}
			if (installmentNumber > 0) {
				cwf.Q(xml, "InstSeqNum", installmentNumber);
			}
			xml.p("</BatchGrp>");
			return 0;
		}

        /// <summary>
        /// Copies a parsed detail's values onto this object. When the detail's LT() is empty it is
        /// filled from RH(). Otherwise that value is passed to QQ. The detail then receives Rt(),
        /// i() and kE().
        /// </summary>
        protected internal void WW(WGO detail)
        {
            SU(detail.L());
            dbn.J(detail.LL());
            this.E(detail.LD());
            this.u(detail.Lm());
            if (!(q(detail.LT()) > 0))
            {
                detail.lU(RH());
            }
            else
            {
                QQ(detail.LT());
            }

            detail.i(Rt());
            detail.Ra(this.i());
            detail.lN(kE());
		}

        /// <summary>
        /// Derives a type only when LX() is 0; a non-zero LX() is returned unchanged. LH() gives 3
        /// before RH() is checked. For "Credit" or "Debit" with LA() 1: 10 when L() is 5 and YH()
        /// is true, 2 when JX() holds a positive amount, 12 when L() is 6, otherwise 1. With LA()
        /// 5: 13 for Debit, 5 for Credit. Cases that match nothing return 0.
        /// </summary>
        public int Wy(WGO detail)
        {
            if (detail.LX() == 0)
            {
                BitPad originalAmount = new BitPad();
                BitPad totalAmount = new BitPad();
    
                originalAmount.k(detail.JX());
                totalAmount.k(detail.T());
                              
                if (detail.LH()) return 3;
                              
                if ((this.F(RH(), "Credit") == 0) || (this.F(RH(), "Debit") == 0))
                {
                    switch (detail.LA())
                    {
                        case 1:
                            if (detail.L() == 5 && detail.YH())
                            {
                                if (this.F(RH(), "Credit") == 0) return 10;
                                if (this.F(RH(), "Debit") == 0) return 10;
                            }
                            else if (q(detail.JX()) > 0 && originalAmount.C() > 0)
                                return 2;
                            else if (detail.L() == 6) return 12;
                            else return 1;
                            break;
                        case 5:
                            if (this.F(RH(), "Debit") == 0) return 13;
                            else return 5;
                    }
                }
                else if (this.F(RH(), "EBT") == 0)
                {
                    // For EBT with LA() 1 and pG() 0, a positive JX() gives 6 when T() exceeds it
                    // and 7 otherwise, and no JX() gives 4. pG() 1 gives 8. LA() 5 with pG() 1
                    // gives 14, and LA() 19 gives 9. Example: JX 500 with T 700 gives 6.
                    switch (detail.LA())
                    {
                        case 1:
                            if (detail.pG() == 0)
                            {
                                if (q(detail.JX()) > 0 && originalAmount.C() > 0)
                                {
                                    if (totalAmount.C() > originalAmount.C())
                                        return 6;
                                    else
                                        return 7;
                                }
                                else
                                    return 4;
                            }
                            else if (detail.pG() == 1)
                                return 8;
                            break;
                        case 5:
                            if (detail.pG() == 1) return 14;
                            break;
                        case 19:
                            return 9;
                    }
                }
            }
            return detail.LX();
        }

		/// <summary>
		/// Any U other than 20, 21 or 22 gives "".
		/// </summary>
		protected internal override string SG()
		{
			switch (base.U)
			{
				case 21:
					return "BatchSettleDetail";
				case 22:
					return "CloseBatch";
				case 20:
					return "OpenBatch";
				default:
					return "";
			}
		}

        #region EventInterface Functions

        /// <summary>
        /// Each event override forwards only when the owner was a Way; otherwise it does nothing.
        /// </summary>
        public override void Dq(string status)
        {
            if (eventInterface != null)
            {
                eventInterface.FireStatus(status);
            }
        }

        public override void f(int code, string description)
        {
            if (eventInterface != null)
            {
                eventInterface.FireError(code, description);
            }
        }

        public override void D(int code, string description)
        {
            if (eventInterface != null)
            {
                eventInterface.FireConnected(code, description);
            }
        }

        public override void t(int code, string description)
        {
            if (eventInterface != null)
            {
                eventInterface.FireDisconnected(code, description);
            }
        }

        public override void Da(byte[] data)
        {
            if (eventInterface != null)
            {
                eventInterface.FireDataPacketIn(data);
            }
        }

        public override void Dz(byte[] data)
        {
            if (eventInterface != null)
            {
                eventInterface.FireDataPacketOut(data);
            }
        }
        
        #endregion

    }
}
