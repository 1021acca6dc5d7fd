/*
 * Builds and runs a batch-close exchange. SQD collects detail records and batch settings, totals
 * their amounts in cents, builds the close, poll-reply and revision packets, and parses the host's
 * close response into an SQL result holder. BA starts a close: it resets the totals, then either
 * takes them from caller-supplied batch amounts (setting J) or validates and counts the stored
 * detail records, and runs XT under the shared ctk busy flag. XT sends each eligible detail record
 * and then the close packet from XL, and passes each reply to XB, which answers poll and revision
 * requests by recursing through the Send methods. When J is set, those requests are raised to the
 * owner as events instead of being answered from stored records.
 */
using System;

namespace landeRia
{
	/// <summary>
	/// Status, errors and traffic go to an owning SbG when one was passed in; with no owner those
	/// notifications are dropped. The integer fields below hold counts and cent totals that are
	/// rebuilt on every BA call.
	/// </summary>
	internal sealed class SQD: SQU {

		/// <summary>
		/// Close-batch transaction number, limited to 0 to 999 by BH; XL and ValidateDetailRecords
		/// both read it through BS.
		/// </summary>
		private int transactionNumber;
		/// <summary>
		/// Batch number, limited to 0 to 9 by BE; Bo writes it into the close and poll-reply
		/// packets.
		/// </summary>
		private int batchNumber;
		/// <summary>
		/// Caller-supplied debit count, used instead of counting detail records when batch amounts
		/// are set; cleared after each BA.
		/// </summary>
		private int debitBatchCount;
		// Number of credit detail records
		private int creditDetailCount;
		// Credit total in cents
		private int creditTotal;
		// Number of detail records sent
		private int sentDetailCount;
		// Debit total in cents
		private int debitTotal;
		// Number of Debit/EBT detail records
		private int debitDetailCount;
		/// <summary>
		/// Set by BA when either batch amount is given. While it is true, AddToTotals does nothing
		/// and XB raises poll and revision requests as events rather than answering them from
		/// detailRecords.
		/// </summary>
		internal bool J;
    private SbG owner = null;
    /// <summary>
    /// Result of the last close response, filled by BG and cleared by TB.
    /// </summary>
    protected internal SQL w = new SQL();
		private SPC detailRecords = new SPC();
		private vj creditBatchAmount = new vj();
		private vj debitBatchAmount = new vj();
		/// <summary>
		/// revisionCounts and recordIndexes are both indexed by transaction number;
		/// BuildRevisionIndex fills them on demand, and ResetTotals and XT empty them.
		/// </summary>
		private vt revisionCounts = new vt();
		private vt recordIndexes = new vt();
		
		/// <summary>
		/// Any vC thrown by the initial reset is swallowed, so construction itself does not fail on
		/// it.
		/// </summary>
		public SQD(object frmMain,object data): base(frmMain,data) {
            if (frmMain is SbG )
                owner = (SbG)frmMain;
            try {
				this.TB();
			}
			catch (vC ) {
			}
		}

		/// <summary>
		/// These overrides only relay to the owner's Fire methods.
		/// </summary>
		public override void B(int ErrorCode,string ErrorDescription) {
            if (owner != null)
                owner.FireError(ErrorCode, ErrorDescription);
        }

        public override void BI(byte[] buffer)
        {
            if (owner != null)
                owner.FireDataPacketIn(buffer);
        }

        public override void BB(byte[] buffer)
        {
            if (owner != null)
                owner.FireDataPacketOut(buffer);
        }
        public override void BL(string message)
        {
            if (owner != null)
                owner.FireStatus(message);
        }
        public override void v(int id, string description)
        {
            if (owner != null)
                owner.FireConnected(id, description);
        }

        public override void y(int status, string description)
        {
            if (owner != null)
                owner.FireDisconnected( status, description);
        }
		
		/// <summary>
		/// Raises the specific-poll event. XB passes a one-element array so a handler can place
		/// record data in element 0, which is then sent.
		/// </summary>
		public void TB(int BatchType,string[] BatchList) {
            if (owner != null)
                owner.FireSpecificPoll(BatchType, BatchList);
        }

		/// <summary>
		/// Raises the revision-inquiry event; XB reads element 0 back as the revision list that
		/// SendRevisionList splits.
		/// </summary>
		public void TX(int BatchType,string[] BatchList) {
            if (owner != null)
                owner.FireRevisionInquiry(BatchType, BatchList);
        }

		public int BS() {
			return transactionNumber;
		}

		public int Bo() {
			return batchNumber;
		}

		public string BU() {
            return creditBatchAmount.K();
		}

		public string Bc() {
            return debitBatchAmount.K();
		}

		public int Bk() {
			return debitBatchCount;
		}

		public SPC BW() {
			return detailRecords;
		}

		public SQL BQ() {
			return w;
		}

		/// <summary>
		/// Out-of-range values throw vC 593 and leave the stored number unchanged.
		/// </summary>
		public int BH(int TransactionNumber) {
			if(TransactionNumber < 0 || TransactionNumber > 999)
				throw new vC(593,"TransactionNumber must be a value from 0 to 999.");
			transactionNumber = TransactionNumber;
			return 0;
		}

		public int BE(int BatchNumber) {
			if(BatchNumber < 0 || BatchNumber > 9) throw new vC(593 , "BatchNumber must be a value from 0 to 9.");
			batchNumber = BatchNumber;
			return 0;
		}

		/// <summary>
		/// BD and Bn pass the text to q with 9 and 4; BA later requires the two-decimal form that
		/// ParseAmount checks.
		/// </summary>
		public int BD(string s) {
            return q(creditBatchAmount, s, 9, 4);
		}

		public int Bn(string s) {
            return q(debitBatchAmount, s, 9, 4);
		}

		public int BM(int DebitBatchCount) {
			if(DebitBatchCount < 0 || DebitBatchCount > 998)
				throw new vC(593 , "DebitBatchCount must be a value from 0 to 998.");
			debitBatchCount = DebitBatchCount;
			return 0;
		}

		/// <summary>
		/// Resets base state, the result holder, all settings, the detail list and the totals, so a
		/// reused instance starts from the same state as a new one.
		/// </summary>
		public override void TB() {
			base.TB();
			w.x();
			transactionNumber = 0;
			batchNumber = 0;
			detailRecords.Clear();
			creditBatchAmount.A();
			debitBatchCount = 0;
			debitBatchAmount.A();
			ResetTotals();
		}

    /// <summary>
    /// Named property access: when rg.d() holds, the current value is returned as text; otherwise
    /// the value from rg is written through the range-checked setters. Unknown names fall through
    /// to the base class.
    /// </summary>
    protected internal override string TT(vE rg)
    {
      if (rg.h("CreditBatchAmount"))
      {
        if (rg.d())
          return BU() ?? "";
        else
        {
          BD(rg.Q());
          return "";
        }
      }
      else if (rg.h("DebitBatchCount"))
      {
        if (rg.d())
          return Bk().ToString() ?? "";
        else
        {
          BM(rg.P());
          return "";
        }
      }
      else if (rg.h("DebitBatchAmount"))
      {
        if (rg.d())
          return Bc() ?? "";
        else
        {
          Bn(rg.Q());
          return "";
        }
      }
      else
        return base.TT(rg);
    }

    /// <summary>
    /// Totals come from one of two sources. Nonzero batch amounts make the close event-driven (J
    /// true) and supply the totals; otherwise the stored detail records are validated and counted.
    /// </summary>
    public int BA() {
			int rc = 0;
			this.ResetTotals();
			if(creditBatchAmount.g()>0 || debitBatchAmount.g()>0) {
				J = true;
				vj amount = new vj();
				ParseAmount(amount,creditBatchAmount.K());
				creditTotal = amount.h();
				ParseAmount(amount,debitBatchAmount.K());
				debitTotal = amount.h();
				debitDetailCount = debitBatchCount;
			}
			else {
				this.ValidateDetailRecords();
			}
			// The busy check runs after the totals are prepared; a second call while ctk is set
			// throws 143 without sending anything.
			if(ctk) throw new vC(143,"Busy performing current action.");
			ctk = true;
			try {
				this.XT();
			}
			finally {
				// Batch amounts and count are cleared even when XT throws, so they apply to one
				// close only.
				ctk = false;
				creditBatchAmount.A();
				debitBatchCount = 0;
				debitBatchAmount.A();
			}
			return rc;
		}

		/// <summary>
		/// Sends the packet built by XI under the same busy guard as BA.
		/// </summary>
		public int BZ() {
			int rc = 0;
			if(ctk) throw new vC(143,"Busy performing current action.");
			ctk = true;
			try {
				this.XI();
				base.j(cup);
			}
			finally {
				ctk = false;
			}
			return rc;
		}

		/// <summary>
		/// Clears J as well as the counters, so a close without batch amounts goes back to
		/// answering requests from detailRecords.
		/// </summary>
		private int ResetTotals() {
			J = false;
			creditDetailCount = 0;
			creditTotal = 0;
			sentDetailCount = 0;
			debitTotal = 0;
			debitDetailCount = 0;
			recordIndexes.Y();
			revisionCounts.Y();
			return 0;
		}

		/// <summary>
		/// Both branches send the detail records before the close packet, because SendDetailRecords
		/// sets sentDetailCount and debitDetailCount, and XL writes both into that packet.
		/// </summary>
		public int XT() {
			A.BX();
			recordIndexes.Y();
			revisionCounts.Y();
      // When U is 1, the exchange runs inside a lock on L and packets are queued through Tv.
      // Otherwise each packet is sent with g or TX, followed by w and W.
      if (U == 1) {
        Ab(1000);
        lock (((vU)this).L)
        {
					base.H(base.Mx(),base.Mb());
					base.AQ(true);
					base.C((byte)(5));//enq
					this.SendDetailRecords();
					this.XL();
					Tv(cup,3);
					// XB reads the reply to the close packet and may recurse into poll or revision
					// replies before it returns.
					this.XB();
				}
			}
			else {
				// ackPacket carries only the value 6 and is sent after XB returns.
				GF ackPacket = new GF();
				if( !(this.TL(this.BH())>0) ) i();
				W("",0,0);
				this.SendDetailRecords();
				this.XL();
				if(l) this.g(cup);
				else TX(cup.BB(),cup.Bv());
				((SQR)this).w();
				this.W(cup.BI(),cup.Bv(),1);
				if(l) this.Ty(A.BB(),A.Bv());
				else TB(A.BB(),A.Bv());
				this.XB();
				ackPacket.BX();
				ackPacket.b(6);
				if(l) this.g(ackPacket);
				else TX(ackPacket.BB(),ackPacket.Bv());
				((SQR)this).w();
				this.W(ackPacket.BI(),ackPacket.Bv(),1);
				Tr(A.BI(),4);
				if(l) Ty(A.BB(),A.Bv());
				else TB(A.BB(),A.Bv());
				((SQR)this).w();
				this.W("",0,2);
			}
			return 0;
		}

		/// <summary>
		/// Walks every revision of every detail record and feeds each one to AddToTotals; a packet
		/// is sent only for revisions that pass the skip rules below.
		/// </summary>
		private int SendDetailRecords() {
			int rc = 0;
			// Outside event mode, the debit count is rebuilt here from the records that are
			// walked.
			if(!J) {
				debitDetailCount = 0;
			}
			sentDetailCount = 0;
			for(int i = 0; i < detailRecords.Count; i++) {
				GF detailPacket = new GF();
				SQv detail = (SQv)detailRecords[i];
				base.J.AX(detail.BS());
				// priorAmount holds the amount of the latest earlier revision whose iO() is not
				// "4". It is passed to AddToTotals as FAmount, so each later revision is netted
				// against it.
				vj priorAmount = new vj();
				// The bound is inclusive, so a record whose iC() is 2 yields revisions 0, 1 and 2.
				for(int j = 0; j <= base.J.iC(); j++) {
					base.J.q(detail.BS(),j);
					XX(base.J.ie());
					AddToTotals(base.J.iO(),base.J.iJ(),base.J.Y(),priorAmount.K());
					if(n(base.J.iO(),"4")!=0) priorAmount.TI(base.J.Y());
					// Revisions whose iJ() is F, B or D are never sent as detail packets. They
					// only add to debitDetailCount, and not when iO() is "5".
					if(n(base.J.iJ(),"F")==0 || n(base.J.iJ(),"B")==0 || n(base.J.iJ(),"D")==0) {
						if(!J && n(base.J.iO(),"5")!=0) debitDetailCount++;
						continue;
					}
					// Skips a revision when @is() is VI, iO() is 2 and iK() is non-empty.
					if( D(base.J.@is(),"VI")==0 && n(base.J.iO(),"2")==0 && TL(base.J.iK())>0 ) continue;
					// Also skips revisions flagged by ix(), and revisions whose iO() is neither 2
					// nor 3 unless sG() or sw() holds.
					if(base.J.ix() || (n(base.J.iO(),"2")!=0 && n(base.J.iO(),"3")!=0 && !sG() && !sw()) ) continue;
					if(sw()) D.TI("4");
					else D.TI("2");
					// A J.m() of 1 builds the packet with vJ; any other value uses XZ.
					switch(base.J.m()) {
						case 1 :
							vJ(detailPacket);
							break;
						case 0 :
						case 2 :
						default :
							XZ(detailPacket);
							break;
					}
					if(U==1) {
						Tv(detailPacket,6);
					}
					else {
						if(l) this.g(detailPacket);
						else TX(detailPacket.BB(),detailPacket.Bv());
						((SQR)this).w();
						this.W(detailPacket.BI(),detailPacket.Bv(),1);
						Tr(A.BI(),6);
						if(l) Ty(A.BB(),A.Bv());
						else TB(A.BB(),A.Bv());
					}
					// Counts only the packets actually sent, and XL reports this number as the
					// detail count.
					sentDetailCount++;
				}
			}
			return rc;
		}

		/// <summary>
		/// Count is both the starting position in revisionCounts and the file-store value that Tf
		/// writes.
		/// </summary>
		private int SendRevisionInquiry(int Count) {
			int rc = 0;
			if(recordIndexes.P()==0 || revisionCounts.P()==0) {
				BuildRevisionIndex();
			}
			vt revisions = new vt();
			// At most 10 revision counts go into one inquiry. The loop ends when 10 entries have
			// been added or the end of the list is reached.
			for(int i = Count; revisions.P()<10 && i<revisionCounts.P(); i++) {
				// For example, with 25 entries and a Count of 20, entries 20 to 24 are sent; with
				// a Count of 3, entries 3 to 12 are sent.
				revisions.t(revisionCounts.s(i));
			}
			Tf(Count,revisions);
			if(U==1) {
				Tv(cup,3);
			}
			else {
				if(l) this.g(cup);
				else TX(cup.BB(),cup.Bv());
				((SQR)this).w();
				this.W(cup.BI(),cup.Bv(),1);
				if(l) Ty(A.BB(),A.Bv());
				else TB(A.BB(),A.Bv());
			}
			XB();
			return rc;
		}

		/// <summary>
		/// Revisions is split on 0x2C bytes. An eleventh token throws 593 before Tf builds a packet
		/// or anything is sent.
		/// </summary>
		private int SendRevisionList(int FileStore,string Revisions) {
			int rc = 0;
			Gx tokens = new Gx();
			tokens.b(Revisions,new byte[]{0x2C});
			tokens.b(false);
			vt revisionList = new vt();
			while(tokens.w()) {
				revisionList.t(tokens.s());
				if(revisionList.P()>10) throw new vC(593,"Only 10 revision numbers can be sent at a time.");
			}
			Tf(FileStore,revisionList);
			if(U==1) {
				Tv(cup,3);
			}
			else {
				if(l) this.g(cup);
				else TX(cup.BB(),cup.Bv());
				((SQR)this).w();
				this.W(cup.BI(),cup.Bv(),1);
				if(l) Ty(A.BB(),A.Bv());
				else TB(A.BB(),A.Bv());
			}
			XB();
			return rc;
		}

		/// <summary>
		/// A TransactionCount outside the range 1 to the index size minus one gets an empty data
		/// packet, which SendDetailRecord answers with the Ty reply instead of a record.
		/// </summary>
		private int SendSpecificPoll(int TransactionCount,string BatchType) {
			int rc = 0;
			if(recordIndexes.P()==0 || revisionCounts.P()==0) {
				BuildRevisionIndex();
			}
			cup.BX();
			if(TransactionCount>recordIndexes.P()-1 || TransactionCount<1 ) {
				this.SendDetailRecord(TransactionCount,BatchType,"");
			}
			else {
				// recordIndexes maps the requested transaction number to the record's position in
				// detailRecords.
				SQv detail = (SQv)detailRecords[recordIndexes.g(TransactionCount)];
				this.SendDetailRecord(TransactionCount,BatchType,detail.BS());
			}
			return rc;
		}

		/// <summary>
		/// Every reply path ends in XB, so each poll answer waits for and handles the next host
		/// request; the exchange nests one level deeper with each request.
		/// </summary>
		private int SendDetailRecord(int TransactionCount,string BatchType,string DataPacket) {
			int rc = 0;
			// Empty data means there is no record to send, so the Ty packet is sent, with N after
			// the batch type.
			if(TL(DataPacket)==0) {
				Ty(TransactionCount,BatchType);
			}
			else {
				base.J.sz(DataPacket);
				D.TI(BatchType);
				switch(base.J.m()) {
					case 1 :
						vJ(cup);
						break;
					case 0 :
					case 2 :
					default :
						XZ(cup);
						break;
				}
			}
			if(U==1) {
				Tv(cup,3);
			}
			else {
				if(l) this.g(cup);
				else TX(cup.BB(),cup.Bv());
				((SQR)this).w();
				this.W(cup.BI(),cup.Bv(),1);
				if(l) Ty(A.BB(),A.Bv());
				else TB(A.BB(),A.Bv());
			}
			XB();
			return rc;
		}

		/// <summary>
		/// Builds the close packet into cup, joining fields with 0x1C, the same byte that XB and BG
		/// split on. Totals go through FormatAmount, so a creditTotal of 12345 is written as
		/// 123.45.
		/// </summary>
		public int XL() {
			int rc = 0;
			vj amountText = new vj();
			cup.BX();
			((zj)this).J.Tr(cup,2);
			((zj)this).J.TB(cup,"*");
			((zj)this).J.A(cup,2,1);
			((zj)this).J.TB(cup,((SQR)this).N());
			((zj)this).J.TB(cup,".");
			((zj)this).J.TB(cup,((zj)this).q());
			((zj)this).J.Tr(cup,0x23);
			((zj)this).J.TB(cup,((SQR)this).b());
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.TB(cup,"@");
			((zj)this).J.TB(cup,"0");
			((zj)this).J.TB(cup,"0");
			((zj)this).J.Tr(cup,0x1C);
			this.FormatAmount(amountText,creditTotal);
			((zj)this).J.TB(cup,amountText.K());
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.A(cup,sentDetailCount,3);
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.A(cup,debitDetailCount,3);
			((zj)this).J.Tr(cup,0x1C);
			this.FormatAmount(amountText,debitTotal);
			((zj)this).J.TB(cup,amountText.K());
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.A(cup,Bo(),1);
			((zj)this).J.A(cup,this.BS(),3);
			((zj)this).J.TB(cup,"0");
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.TB(cup,"0");
			((zj)this).J.Tr(cup,3);
			((zj)this).J.m(cup);
			return rc;
		}

		/// <summary>
		/// Builds the revision packet: a header with 2 and I, then the file store, then each
		/// revision in its own field.
		/// </summary>
		public int Tf(int FileStore,vt Revisions) {
			int rc = 0;
			cup.BX();
			((zj)this).J.Tr(cup,2);
			((zj)this).J.TB(cup,"*");
			((zj)this).J.TB(cup,"2");
			((zj)this).J.TB(cup,((SQR)this).N());
			((zj)this).J.TB(cup,".");
			((zj)this).J.TB(cup,((zj)this).q());
			((zj)this).J.Tr(cup,0x23);
			((zj)this).J.TB(cup,((SQR)this).b());
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.TB(cup,"@");
			((zj)this).J.TB(cup,"0");
			((zj)this).J.TB(cup,"I");
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.A(cup,FileStore,3);
			// Both callers in this class pass at most 10 entries, so the packet holds at most 10
			// revision fields.
			for(int i = 0; i < Revisions.P(); i++) {
				((zj)this).J.Tr(cup,0x1C);
				((zj)this).J.TB(cup,Revisions.s(i));
			}
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.Tr(cup,3);
			((zj)this).J.m(cup);
			return rc;
		}

		/// <summary>
		/// Reply for a poll that has no record: six empty fields come before the batch number and
		/// TransactionCount.
		/// </summary>
		public int Ty(int TransactionCount,string BatchType) {
			int rc = 0;
			cup.BX();
			((zj)this).J.Tr(cup,2);
			((zj)this).J.TB(cup,"*");
			((zj)this).J.TB(cup,"2");
			((zj)this).J.TB(cup,((SQR)this).N());
			((zj)this).J.TB(cup,".");
			((zj)this).J.TB(cup,((zj)this).q());
			((zj)this).J.Tr(cup,0x23);
			((zj)this).J.TB(cup,((SQR)this).b());
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.TB(cup,"@");
			((zj)this).J.TB(cup,BatchType);
			((zj)this).J.TB(cup,"N");
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.A(cup,Bo(),1);
			((zj)this).J.A(cup,TransactionCount,3);
			((zj)this).J.TB(cup,"0");
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.TB(cup,"0");
			((zj)this).J.Tr(cup,3);
			((zj)this).J.m(cup);
			return rc;
		}

		/// <summary>
		/// Builds the packet that BZ sends, with 1 and 9 in the header and six empty fields.
		/// </summary>
		public int XI() {
			int rc = 0;
			cup.BX();
			((zj)this).J.Tr(cup,2);
			((zj)this).J.TB(cup,"*");
			((zj)this).J.TB(cup,"1");
			((zj)this).J.TB(cup,((SQR)this).N());
			((zj)this).J.TB(cup,".");
			((zj)this).J.TB(cup,((zj)this).q());
			((zj)this).J.Tr(cup,0x23);
			((zj)this).J.TB(cup,((SQR)this).b());
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.TB(cup,"@");
			((zj)this).J.TB(cup,"0");
			((zj)this).J.TB(cup,"9");
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.Tr(cup,0x1C);
			((zj)this).J.TB(cup,"0");
			((zj)this).J.Tr(cup,3);
			((zj)this).J.m(cup);
			return rc;
		}

		/// <summary>
		/// Reads the reply in A and dispatches on its type: 1 is a poll for one transaction, 2 is a
		/// revision inquiry, and any other type ends the exchange through C().
		/// </summary>
		public int XB() {
			int rc = 0;
			if(U==1) {
				// When U is 1, the reply is first pulled into A from J.
				A.j(((SQR)this).J);
			}
			vj responseType = new vj();
			Gx fields = new Gx();
			byte[] separator = new byte[]{0x1C};
			fields.b(A.BI(),separator);
			fields.b(false);
			vj field = new vj();
			field.TI(fields.s());
			responseType.TI(TE(field.TW(1),1));
			if(responseType.Tf("1")) {
				vj transactionCount = new vj();
				vj batchType = new vj();
				transactionCount.TI(TE(field.TW(4),3));
				field.TI(fields.s());
				batchType.TI(this.TE(field.K(),1));
				if(J) {
					// A one-element array lets the event handler return the record data; if the
					// handler leaves it empty, SendDetailRecord sends the Ty reply.
					string[] detailData = new string[]{""};
					this.TB(transactionCount.h(),detailData);
					this.SendDetailRecord(transactionCount.h(),batchType.K(),detailData[0]);
				}
				else {
					this.SendSpecificPoll(transactionCount.h(),batchType.K());
				}
			}
			else if(responseType.Tf("2")) {
				vj fileStore = new vj();
				fileStore.TI(this.TE(field.TW(4),3));
				if(J) {
					// The handler returns the revision list in element 0; more than 10 entries
					// make SendRevisionList throw.
					string[] revisions = new string[]{""};
					this.TX(fileStore.h(),revisions);
					this.SendRevisionList(fileStore.h(),revisions[0]);
				}
				else {
					this.SendRevisionInquiry(fileStore.h());
				}
			}
			else {
				if(U==1) {
					((SQR)this).Y();
				}
				((SQR)this).C();
			}
			return rc;
		}

		/// <summary>
		/// Parses the close response into w. The first field gives approval, response code and
		/// count; the next three optional fields give response text, response data and debit
		/// response text. Empty fields leave the earlier values in w unchanged.
		/// </summary>
		public override int BG(string SR) {
			int rc = 0;
			Gx fields = new Gx();
			byte[] separator = new byte[]{0x1C};
			fields.b(SR,separator);
			fields.b(false);
			vj response = new vj();
			response.TI(fields.s());
			// The response counts as approved only when the value read equals 0.
			w.h(this.n(TE(response.TW(2),1),"0")==0);
			w.K( j(TE(response.TW(3),1)) );
			w.t( j(TE(response.TW(4),3)) );
			response.TI(fields.s());
			if(response.g()>0) {
				w.i( TE(response.K(),16) );
				response.TI(w.g());
				// An amount is taken from the text after its first space, but only for approved
				// responses whose text matches CLOSE or DEP. An amount flagged by the "-" check is
				// stored with the minus sign moved to the front.
				if(w.w() && (response.TH("CLOSE") || response.TH("DEP"))) {
					response.Tr(response.TE(" "));
					response.w();
					if(response.Tp("-")) {
						vj signedAmount = new vj();
						signedAmount.TI("-");
						response.TZ(response.g()-1);
						signedAmount.A(response.K());
						w.j(signedAmount.K());
					}
					else {
						w.j(response.K());
					}
				}
			}
			response.TI(fields.s());
			if(response.g()>0) {
				w.b( TE(response.K(),18) );
			}
			response.TI(fields.s());
			if(response.g()>0) {
				w.s( TE(response.K(),16) );
				response.TI(w.C());
				// The same extraction is applied to debit text marked DEBIT, and the result is
				// stored as the debit amount.
				if(w.w() && response.TH("DEBIT")) {
					response.Tr(response.TE(" "));
					response.w();
					if(response.Tp("-")) {
						vj signedAmount = new vj();
						signedAmount.TI("-");
						response.TZ(response.g()-1);
						signedAmount.A(response.K());
						w.x(signedAmount.K());
					}
					else {
						w.x(response.K());
					}
				}
			}
			return rc;
		}

		/// <summary>
		/// Does nothing in event mode, where the totals come from the batch amounts. FAmount, the
		/// previous revision's amount, is subtracted before the sign is applied. For example,
		/// CardType 1 with TAmount 10.00 and FAmount 4.00 under TCode C adds 600 cents to
		/// creditTotal.
		/// </summary>
		private int AddToTotals(string CardType,string TCode,string TAmount,string FAmount) {
			int rc = 0;
			if(J) {
				return rc;
			}
			vj amount = new vj();
			int cents = 0;
			this.ParseAmount(amount,TAmount);
			cents = amount.h();
			// Only C or P change creditTotal, and only D, B or F change debitTotal; other TCode
			// values and unlisted CardType values change nothing.
			if(n(TCode,"C")==0 || n(TCode,"P")==0) {
				if(n(CardType,"1")==0 || n(CardType,"3")==0) {
					if(TL(FAmount)>0) {
						ParseAmount(amount,FAmount);
						cents-=amount.h();
					}
					creditTotal+=cents;
				}
				else if(n(CardType,"2")==0) {
					if(TL(FAmount)>0) {
						ParseAmount(amount,FAmount);
						cents-=amount.h();
					}
					creditTotal-=cents;
				}
				else if(n(CardType,"5")==0 || n(CardType,"7")==0) {
					creditTotal-=cents;
				}
				else if(n(CardType,"6")==0) {
					creditTotal+=cents;
				}
			}
			else if(n(TCode,"D")==0 || n(TCode,"B")==0 || n(TCode,"F")==0) {
				if(n(CardType,"1")==0) {
					debitTotal+=cents;
				}
				else if(n(CardType,"5")==0) {
					debitTotal-=cents;
				}
				else if(n(CardType,"2")==0) {
					debitTotal-=cents;
				}
				else if(n(CardType,"M")==0) {
					debitTotal+=cents;
				}
			}
			return rc;
		}

		/// <summary>
		/// Turns text such as 12.34 into the digits 1234 in y by dropping the point; empty input
		/// gives 0.
		/// </summary>
		private int ParseAmount(vj y,string Input) {
			int rc = 0;
			if(TL(Input)==0) {
				y.TI("0");
			}
			else {
				y.TI(Input);
				// The point must sit three characters from the end, so 12.3 or 1234 throws 593.
				if( y.TE(".") != y.g()-3) throw new vC(593,"Amount must be specified with a decimal point and 2 decimal places (cent amount).");
				y.K(0,y.TE("."));
				vj cents = new vj();
				cents.TI(Input);
				cents.Tr(cents.TE(".")+1);
				y.A(cents.K());
			}
			return rc;
		}

		/// <summary>
		/// Writes cents as text with two decimals. The digits are padded with leading zeros to
		/// three characters, then a point is placed before the last two, so 5 becomes 0.05 and
		/// 12345 becomes 123.45.
		/// </summary>
		private int FormatAmount(vj y,int i) {
			int rc = 0;
			y.A();
			vj digits = new vj();
			digits.TJ(i);
			for(int j = digits.g(); j<3; j++) {
				// A leading minus sign is written ahead of the padding zeros rather than after
				// them.
				if(digits.TH("-") && (j==digits.g()) ) {
					y.A("-");
					digits.GJ(1);
				}
				y.A("0");
			}
			y.A(digits.K());
			digits.TI(y.K());
			y.K(0,y.g()-2);
			y.A(".");
			digits.Tr(digits.g()-2);
			y.A(digits.K());
			return rc;
		}

		/// <summary>
		/// Counts the records, then enforces the limits on record count and transaction numbers;
		/// the first failure throws 593 and names the record index.
		/// </summary>
		private int ValidateDetailRecords() {
			int rc = 0;
			if(J) throw new vC(593,"Verification of DetailRecords is not available when handling Inquiry requests via events.");
			CountDetailRecords();
			if(creditDetailCount+debitDetailCount>998) {
				throw new vC(593,"Invalid number of DetailRecords.  There is a limit of 998 DetailRecords within a BatchClose transaction.");
			}
			// Debit records need numbers above the close number, so with 5 debit records the close
			// number can be at most 994.
			if(BS() > 999-debitDetailCount) throw new vC(593,"Invalid number of Debit/EBT Card transactions contained within DetailRecords.  TransactionNumber must be less than 999 minus the total number of Debit/EBT transactions.");
			vj number = new vj();
			for(int i = 0; i < detailRecords.Count; i++) {
				// On the first pass, number is empty and receives record 0's number. Later passes
				// compare the previous record's number with every record from i onward, then leave
				// record i's number in number.
				CheckDuplicateTransactionNumber(number.K(),i,number);
				vj cardType = new vj();
				SQv detail = (SQv)detailRecords[i];
				base.J.W(cardType,detail.BS(),"/OmahaDetailAggregate/CardType");
				if(cardType.Tf("F") || cardType.Tf("B") || cardType.Tf("D")) {
					if(number.h()<=this.BS()) {
						vj message = new vj();
						message.TI("Detail record at index ");
						message.TJ(i);
						message.A(" contains a Debit/EBT Card TransactionNumber less than or equal to the Close Batch TransactionNumber.  Please see help for more information.");
						throw new vC(593,message.K());
					}
				}
				else {
					if(number.h()>=this.BS()) {
						// A credit number at or above the close number is allowed only when the
						// batch number, the transaction number and PA() are all 0.
						if(Bo()==0 && BS()==0 && PA()==0) {
						}
						else {
							vj message = new vj();
							message.TI("Detail record at index ");
							message.TJ(i);
							message.A(" contains a Credit Card TransactionNumber greater than or equal to the Close Batch TransactionNumber.  Please see help for more information.");
							throw new vC(593,message.K());
						}
					}
				}
			}
			return rc;
		}

		/// <summary>
		/// A duplicate is tolerated when the matching later record's code is 4 or 8, taken from its
		/// revision if present, else from its top level. The error names Count-1, the record whose
		/// number was passed in.
		/// </summary>
		private int CheckDuplicateTransactionNumber(string previousNumber,int Count,vj result) {
			int rc = 0;
			if(Count>=detailRecords.Count) {
				return rc;
			}
			if(TL(previousNumber)==0) {
				vj first = new vj();
				this.GetTransactionNumber(first,0);
				result.TI(first.K());
				return 0;
			}
			vj current = new vj();
			for(int i = Count; i < detailRecords.Count; i++) {
				vj number = new vj();
				GetTransactionNumber(number,i);
				if(n(previousNumber,number.K())==0) {
					vj transactionCode = new vj();
					SQv detail = (SQv)detailRecords[i];
					base.J.W(transactionCode,detail.BS(),"/OmahaDetailAggregate/Revisions/Revision/TransactionCode");
					if(transactionCode.g()==0) {
						base.J.W(transactionCode,detail.BS(),"/OmahaDetailAggregate/TransactionCode");
					}
					if(!transactionCode.Tf("4") && !transactionCode.Tf("8")) {
						vj message = new vj();
						message.TI("DetailRecord at index ");
						message.TJ(Count-1);
						message.A(" contains the same TransactionNumber as the DetailRecord at index ");
						message.TJ(i);
						message.A(".");
						throw new vC(593,message.K());
					}
				}
				// Only the number at index Count is kept as the result for the next call.
				if(i==Count) current.TI(number.K());
			}
			result.TI(current.K());
			return rc;
		}

		/// <summary>
		/// Reads the text between the record's TransactionNumber tags; 19 is the length of the
		/// opening tag. A record without the tag throws 593.
		/// </summary>
		private int GetTransactionNumber(vj result,int index) {
			int rc = 0;
			SQv detail = (SQv)detailRecords[index];
			vj xml = new vj();
			xml.TI(detail.BS());
			int start = 0;
			start = xml.TM("<TransactionNumber>");
			if(!(start>0)) {
				vj message = new vj();
				message.TI("DetailRecord at index ");
				message.TJ(index);
				message.A(" does not contain an TransactionNumber.");
				throw new vC(593,message.K());
			}
			xml.K(start+19,xml.TM("</TransactionNumber>"));
			result.TI(xml.K());
			return rc;
		}

		/// <summary>
		/// Both lists are sized to creditDetailCount plus one, and each record is written at its
		/// own transaction number, so the numbers serve as direct slots. Records with a number of 0
		/// or less are left out.
		/// </summary>
		private int BuildRevisionIndex() {
			int rc = 0;
			if(creditDetailCount==0) {
				CountDetailRecords();
			}
			recordIndexes.Y();
			revisionCounts.Y();
			recordIndexes.m(creditDetailCount+1);
			revisionCounts.m(creditDetailCount+1);
			for(int i = 0; i < detailRecords.Count; i++) {
				vj number = new vj();
				GetTransactionNumber(number,i);
				if(number.h()>0) {
					recordIndexes.s(number.h(),i);
					SQv detail = (SQv)detailRecords[i];
					base.J.iY();
					base.J.AX(detail.BS());
					int revisionCount = 0;
					revisionCount = base.J.iC();
					vj transactionCode = new vj();
					base.J.W(transactionCode,detail.BS(),"/OmahaDetailAggregate/TransactionCode");
					// For code 4, the revision count is one lower than iC() but never below 0.
					if(transactionCode.Tf("4") && revisionCount>0) revisionCount--;
					revisionCounts.s(number.h(),revisionCount);
				}
			}
			return rc;
		}

		/// <summary>
		/// Debit types F, B and D are counted unless their code is 5; every other type counts as
		/// credit unless its code is 4 or 8. A code under Revisions, when present, is used instead
		/// of the top-level one.
		/// </summary>
		private int CountDetailRecords() {
			int rc = 0;
			debitDetailCount = 0;
			creditDetailCount = 0;
			for(int i = 0; i < detailRecords.Count; i++) {
				vj transactionCode = new vj();
				vj cardType = new vj();
				SQv detail = (SQv)detailRecords[i];
				base.J.W(transactionCode,detail.BS(),"/OmahaDetailAggregate/Revisions/Revision/TransactionCode");
				if(transactionCode.g()==0) {
					base.J.W(transactionCode,detail.BS(),"/OmahaDetailAggregate/TransactionCode");
				}
				base.J.W(cardType,detail.BS(),"/OmahaDetailAggregate/CardType");
				if(cardType.Tf("F") || cardType.Tf("B") || cardType.Tf("D")) {
					if(!transactionCode.Tf("5")) debitDetailCount++;
				}
				else {
					if(!transactionCode.Tf("4") && !transactionCode.Tf("8")) {
						creditDetailCount++;
					}
				}
			}
			return rc;
		}
	}

	/// <summary>
	/// Holds the parsed close response: BG writes it through the protected internal setters, and
	/// callers read it through the public getters. x() clears every field and is called from both
	/// the constructor and SQD.TB.
	/// </summary>
	internal sealed class SQL
	{

    /// <summary>
    /// Returns a shallow copy, so the vj fields are shared with the original.
    /// </summary>
    public object a()
    {
      return MemberwiseClone();
    }

    private vj responseData = new vj();
		private vj creditAmount = new vj();
		private int responseCode;
		private vj debitAmount = new vj();
		private vj debitResponseText = new vj();
		private bool approved;
		private vj responseText = new vj();
		private int responseCount;
		public SQL() {
			this.x();
		}

		public string R() {
			return creditAmount.K();
		}

		public string j() {
			return responseData.K();
		}

		public int O() {
			return responseCode;
		}

		public string m() {
			return debitAmount.K();
		}

		public string C() {
			return debitResponseText.K();
		}

		public bool w() {
			return approved;
		}

		public string g() {
			return responseText.K();
		}

		public int b() {
			return responseCount;
		}

		protected internal int j(string c) {
			return creditAmount.TI(c);
		}

		protected internal int b(string c) {
			return responseData.TI(c);
		}

		protected internal int K(int c) {
			responseCode = c;
			return 0;
		}

		protected internal int x(string c) {
			return debitAmount.TI(c);
		}

		protected internal int s(string c) {
			return debitResponseText.TI(c);
		}

		protected internal int h(bool c) {
			approved = c;
			return 0;
		}

		protected internal int i(string c) {
			return responseText.TI(c);
		}

		protected internal int t(int c) {
			responseCount = c;
			return 0;
		}

		/// <summary>
		/// Empties every text field, zeroes both counts and clears approval.
		/// </summary>
		public int x() {
			creditAmount.A();
			responseData.A();
			responseCode = 0;
			debitAmount.A();
			debitResponseText.A();
			approved = false;
			responseText.A();
			responseCount = 0;
			return 0;
		}
	}
}
