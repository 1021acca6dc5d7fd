/*
 * Settles stored detail records as a series of requests: C checks the count, sends OpenBatch, then
 * one BatchSettleDetail request per record, then CloseBatch with the record count and signed
 * total. The requests built by i, d and F(int) go through W, which calls Q to advance the sequence
 * and pass the data to base.W, then checks the reply with BG. cvi picks the TxnType name that BU
 * returns, m_iDetailErrorIndex keeps the first failing record number, and m_bClosingBatch marks
 * the close step for W and BG. Status, error, connection and packet callbacks go to an SRy
 * listener when the constructor received one.
 */
using System;

namespace landeRia
{
	internal sealed class SSR : SQh
	{
		private int m_iBatchCount;
		private long m_lBatchAmount;
		private int m_iDetailErrorIndex;
		/// <summary>
		/// Loaded from m_sSequenceNumber in C and advanced by F for every request that passes
		/// through Q.
		/// </summary>
		private int m_iSequence;
		private bool m_bClosingBatch;
		/// <summary>
		/// Set for each record in d (through R) and z (through O and P), then written by A into
		/// that record's BatchGrp.
		/// </summary>
		private int m_iSettleTxnType;
		private int m_iInstSeqCount;
		private int m_iInstSeqNum;
		private vj m_sOpenBatchSTAN = new vj();
		private vj m_sCloseBatchSTAN = new vj();
		private vj m_sSequenceNumber = new vj();
		private vj m_sBatchTicketNumber = new vj();
		private vj m_sResultCode = new vj();
		private vj m_sResultData = new vj();
		private vj m_sBatchId = new vj();

		private SSO m_cSSHRejectRecords = new SSO();

		/// <summary>
		/// Set only when the constructor's first argument is an SRy; otherwise the event overrides
		/// at the end do nothing.
		/// </summary>
		private SRy eventsibc = null;

		private SPC m_cDetailRecords = new SPC();

		/// <summary>
		/// A vC thrown by TB during construction is caught and dropped, so construction does not
		/// fail on it.
		/// </summary>
		public SSR(object objie, object objil) : base(objie, objil)
		{
			if (objie is SRy)
				eventsibc = (SRy)objie;
			try
			{
				TB();
			}
			catch (vC)
			{
			}
		}

		public int l()
		{
			return this.m_iBatchCount;
		}

		public string P()
		{
			return this.m_lBatchAmount.ToString() ?? "";
		}

		public int a()
		{
			return this.m_iDetailErrorIndex;
		}

		public string s()
		{
			return this.m_sOpenBatchSTAN.K();
		}

		public string w()
		{
			return this.m_sCloseBatchSTAN.K();
		}

		public string N()
		{
			return this.m_sSequenceNumber.K();
		}

		public string i()
		{
			return this.m_sBatchTicketNumber.K();
		}

		/// <summary>
		/// Builds a new SSO from the current SSD returned by Bk and from the last reply values:
		/// result code, result data and batch id.
		/// </summary>
		public SSO j()
		{
			SSD sSD = this.Bk();
			SSO sSO = new SSO();
			sSO.w(sSD.q());
			sSO.g(sSD.x());
			sSO.BZ(this.m_sResultCode.K());
			((SSD)sSO).BU(this.m_sResultData.K());
			sSO.BU(this.m_sBatchId.K());
			return sSO;
		}

		public SPC g()
		{
			return this.m_cDetailRecords;
		}

		private int x()
		{
			return this.m_cDetailRecords.Count;
		}

		/// <summary>
		/// Returns "" when the index is out of range or the record is not an SSA; d passes the
		/// result to base.TL and throws 593 when that gives 0.
		/// </summary>
		private string b(int i)
		{
			try
			{
				return ((SSA)this.m_cDetailRecords[i]).K();
			}
			catch (Exception)
			{
				return "";
			}
		}

		public void R(int i)
		{
			this.m_iSettleTxnType = i;
		}

		public void O(int i)
		{
			this.m_iInstSeqCount = i;
		}

		public void P(int i)
		{
			this.m_iInstSeqNum = i;
		}

		public void j(string s)
		{
			this.W(s, 6, this.m_sOpenBatchSTAN);
		}

		public void t(string s)
		{
			this.W(s, 6, this.m_sCloseBatchSTAN);
		}

		public int h(string s)
		{
			return this.m_sSequenceNumber.TI(s);
		}

		public int C(string s)
		{
			return this.m_sBatchTicketNumber.TI(s);
		}

		/// <summary>
		/// After the base reset it clears the totals, STANs, sequence and ticket text, the closing
		/// flag and the detail list; m_iSequence, m_iSettleTxnType and the installment values are
		/// left as they are.
		/// </summary>
		public override void TB()
		{
			base.TB();
			BS();
			this.m_lBatchAmount = 0L;
			this.m_iBatchCount = 0;
			this.m_iDetailErrorIndex = 0;
			this.m_sOpenBatchSTAN.A();
			this.m_sCloseBatchSTAN.A();
			this.m_sSequenceNumber.A();
			this.m_sBatchTicketNumber.A();
			this.m_bClosingBatch = false;
			this.m_cDetailRecords.Clear();
		}

		/// <summary>
		/// When pPD.d() is true the value is returned, otherwise the write branch runs.
		/// DetailErrorIndex is read-only, so a write is ignored and gives ""; BatchTicketNumber can
		/// be read or written; any other name goes to the base class.
		/// </summary>
		protected internal override string TT(vE pPD)
		{
			string str;
			if (pPD.h("DetailErrorIndex"))
			{
				if (pPD.d())
				{
					str = (this.a().ToString() ?? "");
				}
				else
				{
					str = "";
				}
			}
			else if (pPD.h("BatchTicketNumber"))
			{
				if (pPD.d())
				{
					str = this.m_sBatchTicketNumber.K();
				}
				else
				{
					this.m_sBatchTicketNumber.TI(pPD.g());
					str = "";
				}
			}
			else
			{
				str = base.TT(pPD);
			}
			return str;
		}

		/// <summary>
		/// Throws 503 from 9900 records up, so 9899 is the largest batch. Totals and the closing
		/// flag are reset, then m(0) runs, OpenBatch is sent by i(0), the details by d, CloseBatch
		/// by F once the closing flag is set, and m(2) finishes.
		/// </summary>
		public int C()
		{
			if (!(this.x() < 9900))
			{
				throw new vC(503, "You cannot settle more than 9900 transactions at a time.");
			}
			this.m_iBatchCount = 0;
			this.m_lBatchAmount = 0L;
			this.m_iDetailErrorIndex = 0;
			this.m_bClosingBatch = false;
			((Wj)this).z(true);
			this.Tr(true);
			this.vs("1.1");
			this.m_iSequence = this.m_sSequenceNumber.h();
			this.m(0);
			this.i(0);
			this.d();
			// Must be set before F(int) so that W labels a failure "Batch Failed" and BG keeps the
			// BatchID from the close reply.
			this.m_bClosingBatch = true;
			// The close request takes the number after the last detail: with 3 records the details
			// use 1, 2 and 3 and the close uses 4.
			this.F(this.x() + 1);
			this.m(2);
			this.Tv(false);
			this.Tr(false);
			return this.BG(((zj)this).A.BI());
		}

		/// <summary>
		/// Q calls this before every request, so C fails with 593 already at m(0) when the detail
		/// list is empty.
		/// </summary>
		public override int Br()
		{
			if (this.x() == 0)
			{
				throw new vC(593, "No detail records to settle.");
			}
			return 0;
		}

		/// <summary>
		/// Wraps before use: after 9999999 is used, m_iSequence becomes 10000000 and the next call
		/// resets it to 0. The value goes to base.J.A with 7, followed by "V" and vL(), and the
		/// built text is stored in cqv; the incremented value is then handed to base.J.AT along
		/// with m_sSequenceNumber.
		/// </summary>
		private int F()
		{
			if (this.m_iSequence > 9999999)
			{
				this.m_iSequence = 0;
			}
			GF gF = new GF();
			base.J.A(gF, this.m_iSequence, 7);
			base.J.TB(gF, "V");
			base.J.TB(gF, this.vL());
			this.cqv.TI(gF.BI());
			base.J.AT(this.m_sSequenceNumber, ++this.m_iSequence, 10000000);
			return 0;
		}

		public override int BS()
		{
			((zj)this).Q.A();
			this.crb.A();
			return 0;
		}

		/// <summary>
		/// OpenBatch request (cvi 20): a CommonGrp with the open-batch STAN from s(), MerchID from
		/// q() and SettleInd 2, sent through h with record number i.
		/// </summary>
		private int i(int i)
		{
			this.cvi = 20;
			GF gF = new GF();
			vj sVar = new vj();
			vj sVar2 = new vj();
			vj sVar3 = new vj();
			this.Tr(false, sVar2);
			this.Tr(true, sVar3);
			sVar.A("<CommonGrp>");
			base.J.q(sVar, "TxnType", this.BU());
			base.J.s(sVar, "LocalDateTime", sVar2);
			base.J.s(sVar, "TrnmsnDateTime", sVar3);
			base.J.q(sVar, "STAN", this.s());
			base.J.q(sVar, "TPPID", this.vL());
			base.J.q(sVar, "TermID", base.w());
			base.J.q(sVar, "MerchID", this.q());
			base.J.q(sVar, "GroupID", base.l());
			base.J.q(sVar, "SettleInd", "2");
			sVar.A("</CommonGrp>");
			base.TB(sVar, gF);
			this.h(gF, i);
			return 0;
		}

		/// <summary>
		/// CloseBatch request (cvi 22): the same CommonGrp but with the close-batch STAN from w(),
		/// plus a BatchGrp with BatchCt from l() and BatchAmt from P(); both values are filled in
		/// by d, so d must run first.
		/// </summary>
		private int F(int i)
		{
			this.cvi = 22;
			GF gF = new GF();
			vj sVar = new vj();
			vj sVar2 = new vj();
			vj sVar3 = new vj();
			this.Tr(false, sVar2);
			this.Tr(true, sVar3);
			sVar.A("<CommonGrp>");
			base.J.q(sVar, "TxnType", this.BU());
			base.J.s(sVar, "LocalDateTime", sVar2);
			base.J.s(sVar, "TrnmsnDateTime", sVar3);
			base.J.q(sVar, "STAN", this.w());
			base.J.q(sVar, "TPPID", this.vL());
			base.J.q(sVar, "TermID", base.w());
			base.J.q(sVar, "MerchID", this.q());
			base.J.q(sVar, "GroupID", base.l());
			base.J.q(sVar, "SettleInd", "2");
			sVar.A("</CommonGrp>");
			sVar.A("<BatchGrp>");
			base.J.x(sVar, "BatchCt", this.l());
			base.J.q(sVar, "BatchAmt", this.P());
			sVar.A("</BatchGrp>");
			base.TB(sVar, gF);
			this.h(gF, i);
			return 0;
		}

		/// <summary>
		/// For each record it counts the record, fetches its text with b, loads it into sSS, copies
		/// it into this object with z, builds the detail with the header from x, checks the card
		/// number, adds the signed amount, appends a BatchGrp and sends.
		/// </summary>
		private int d()
		{
			int num = 0;
			this.cvi = 21;
			GF gF = new GF();
			vj sVar = new vj();
			SSS sSS = new SSS();
			vj sVar2 = new vj();
			this.x(sVar2);
			long num2 = 0L;
			for (int i = 0; i < this.x(); i++)
			{
				this.m_iBatchCount = this.m_iBatchCount + 1;
				gF.BX();
				sVar.A();
				vj sVar3 = new vj();
				vj sVar4 = new vj();
				sVar4.TI(this.b(i));
				// One record that gives TL 0 stops the whole settlement with 593, and the message
				// names its zero-based index.
				if (base.TL(sVar4.K()) == 0)
				{
					vj sVar5 = new vj();
					sVar5.TI("The detail record aggregate at index ");
					sVar5.TJ(i);
					sVar5.A(" is empty.");
					throw new vC(593, sVar5.K());
				}
				try
				{
					sSS.py(sVar4.K());
					this.z(sSS);
					sSS.d(sVar, sVar2.K());
				}
				catch (vC vC_Exception)
				{
					// Rebuilds the message with the record index but keeps the original vC code.
					sVar3.TI("Error Building Detail Record ");
					sVar3.TJ(i);
					sVar3.A(": ");
					num = vC_Exception.W();
					sVar3.A(vC_Exception.j());
					throw new vC(num, sVar3.K());
				}
				// A missing card number is an error only when Q.Xc() is 0, or when Q.Xc() is 2 and
				// the record's Xc() is 5; otherwise processing continues.
				if (base.TL(sSS.Xy()) == 0)
				{
					if ((base.Q.Xc() == 0) || ((base.Q.Xc() == 2) && (sSS.Xc() == 5)))
					{
						sVar3.TI("Error parsing detail aggregate. Aggregate at index ");
						sVar3.TJ(i);
						sVar3.A(" is missing the CardNumber.");
						throw new vC(529, sVar3.K());
					}
				}
				num2 = ((vU)this).j(sSS.XL());
				this.R(this.SQ(sSS));
				int num3 = this.m_iSettleTxnType;
				// Settle types 5, 13 and 14 subtract: a record of 1000 with type 1 and one of 300
				// with type 13 leave m_lBatchAmount at 700 before s is applied after the loop.
				if ((num3 == 5) || (num3 == 13) || (num3 == 14))
				{
					num2 *= -1L;
				}
				this.m_lBatchAmount += num2;
				this.A(sVar, this.m_sBatchTicketNumber.K(), i + 1);
				this.TB(sVar, gF);
				this.h(gF, i + 1);
				// W stores the first failing record number instead of throwing, so this check
				// turns a detail failure into 531 and ends the loop.
				if (this.a() > 0)
				{
					throw new vC(531, "FiServ returned error for BatchSettleDetail request.");
				}
			}
			this.m_lBatchAmount = this.s(this.m_lBatchAmount);
			return 0;
		}

		/// <summary>
		/// This is the header passed to each SSS.d call; MerchID comes from base.Xn() here, while i
		/// and F(int) use q().
		/// </summary>
		private int x(vj sBuffer)
		{
			base.J.q(sBuffer, "TPPID", this.vL());
			base.J.q(sBuffer, "TermID", base.w());
			base.J.q(sBuffer, "MerchID", base.Xn());
			return 0;
		}

		private int h(GF mM, int i)
		{
			return this.W(mM.BI(), mM.Bv(), i);
		}

		/// <summary>
		/// Does not pass on a vC from BG. i0 is 0 for OpenBatch, i + 1 for details and count + 1
		/// for close, and it becomes m_iDetailErrorIndex only if that is still 0. A new vC goes to
		/// TG, prefixed "Batch Failed:" during close and with the record number otherwise; then
		/// m(2) runs. Returns 0.
		/// </summary>
		private int W(string s, int i, int i0)
		{
			this.Q(s, i, 1);
			try
			{
				this.BG(((zj)this).A.BI());
			}
			catch (vC vC_Exception)
			{
				if (this.m_iDetailErrorIndex == 0)
				{
					this.m_iDetailErrorIndex = i0;
				}
				vj sVar = new vj();
				sVar.TI("FDMS indicated error in record " + i0.ToString() + ": " + vC_Exception.j());
				this.TG(new vC(vC_Exception.W(), this.m_bClosingBatch ? ("Batch Failed: " + vC_Exception.j()) : sVar.K()));
				this.m(2);
			}
			return 0;
		}

		/// <summary>
		/// Sends an empty request through Q with the given third argument; C uses 0 before opening
		/// and 2 after closing, and W uses 2 after a failure.
		/// </summary>
		public int m(int i)
		{
			string str = "";
			int num = 0;
			return this.Q(str, num, i);
		}

		/// <summary>
		/// Runs BS and Br, then F to take a sequence value, before base.W. A 3-record batch with no
		/// failures comes through here 7 times (m(0), open, three details, close, m(2)) and uses 7
		/// sequence values.
		/// </summary>
		public int Q(string s, int i0, int i1)
		{
			this.BS();
			this.Br();
			base.J.P(true);
			this.F();
			return base.W(s, i0, i1);
		}

		/// <summary>
		/// Handles two reply roots. For BatchResponse it stores the crd.W results for RespCode and
		/// AddtlRespData; when D(code, "000") is 0 it returns 0 and keeps the BatchID only during
		/// close, and any other code throws vC with that code and the ErrorData text if present.
		/// RejectResponse always throws. Any other reply returns 0.
		/// </summary>
		public override int BG(string s)
		{
			ki kIVar = new ki(null, new object());
			kIVar.Wd(true);
			kIVar.j(s);
			vj sVar = new vj();
			if (kIVar.WN("/GMF/BatchResponse"))
			{
				sVar.TI("/GMF/BatchResponse");
				this.m_sResultCode.TI(this.crd.W(kIVar, sVar.K(), "/RespGrp/RespCode"));
				this.m_sResultData.TI(this.crd.W(kIVar, sVar.K(), "/RespGrp/AddtlRespData"));
				if (this.D(this.m_sResultCode.K(), "000") == 0)
				{
					if (this.m_bClosingBatch)
					{
						this.m_sBatchId.TI(this.crd.W(kIVar, sVar.K(), "/BatchGrp/BatchID"));
					}
					return 0;
				}
				if (kIVar.WN("/GMF/BatchResponse/RespGrp/ErrorData"))
				{
					this.m_sResultData.TI(this.crd.W(kIVar, sVar.K(), "/RespGrp/ErrorData"));
				}
				throw new vC(this.m_sResultCode.h(), this.m_sResultData.K());
			}
			if (kIVar.WN("/GMF/RejectResponse"))
			{
				sVar.TI("/GMF/RejectResponse");
				this.m_sResultCode.TI(this.crd.W(kIVar, sVar.K(), "/RespGrp/RespCode"));
				this.m_sResultData.TI(this.crd.W(kIVar, sVar.K(), "/RespGrp/ErrorData"));
				throw new vC(this.m_sResultCode.h(), this.m_sResultData.K());
			}
			return 0;
		}

		/// <summary>
		/// InstSeqCt and InstSeqNum are written only when above 0, so a record with 0 for either
		/// leaves that tag out.
		/// </summary>
		public int A(vj sBuffer, string s, int i0)
		{
			sBuffer.A("<BatchGrp>");
			base.J.x(sBuffer, "SettleTxnType", this.m_iSettleTxnType);
			base.J.x(sBuffer, "BatchSeqNum", i0);
			base.J.q(sBuffer, "BatchTktNum", s);
			if (this.m_iInstSeqCount > 0)
			{
				base.J.x(sBuffer, "InstSeqCt", this.m_iInstSeqCount);
			}
			if (this.m_iInstSeqNum > 0)
			{
				base.J.x(sBuffer, "InstSeqNum", this.m_iInstSeqNum);
			}
			sBuffer.A("</BatchGrp>");
			return 0;
		}

		/// <summary>
		/// Copies record values into this object before the detail is built: XW and XQ become the
		/// installment values written by A, a non-empty XA is applied with Ps, and otherwise the
		/// record takes vT(). The record then takes l() and fT().
		/// </summary>
		protected internal void z(SSS sRecord)
		{
			this.Bv(sRecord.Bc());
			base.L.XQ(sRecord.Xy());
			this.O(sRecord.XW());
			this.P(sRecord.XQ());
			if (base.TL(sRecord.XA()) <= 0)
				sRecord.XQ(this.vT());
			else
				this.Ps(sRecord.XA());
			sRecord.yU(base.l());
			sRecord.Xn(this.fT());
		}

		/// <summary>
		/// A type is derived only when the record's Xk() is 0; a preset Xk() is returned as it is.
		/// Xn() true gives 3. For Credit or Debit, Xc 1 gives 10 when Bc() is 5 and pv() is true,
		/// otherwise 2 when rp is non-empty and its h() is above 0, otherwise 12 when Bc() is 6,
		/// otherwise 1; Xc 5 gives 13 for Debit and 5 otherwise. For EBT, Xc 1 gives 6 (XT above
		/// rp) or 7, 4, or 8 by yf(); Xc 5 with yf 1 gives 14; Xc 19 gives 9.
		/// </summary>
		public int SQ(SSS sSS)
		{
			if (sSS.Xk() == 0)
			{
				vj sVar = new vj();
				vj sVar2 = new vj();
				sVar.TI(sSS.rp());
				sVar2.TI(sSS.XT());
				if (sSS.Xn())
				{
					return 3;
				}
				if ((this.n(this.vT(), "Credit") == 0) || (this.n(this.vT(), "Debit") == 0))
				{
					switch (sSS.Xc())
					{
						case 1:
							if ((sSS.Bc() == 5) && sSS.pv())
							{
								if (this.n(this.vT(), "Credit") == 0)
								{
									return 10;
								}
								if (this.n(this.vT(), "Debit") == 0)
								{
									return 10;
								}
							}
							else
							{
								if ((base.TL(sSS.rp()) > 0) && (sVar.h() > 0))
								{
									return 2;
								}
								if (sSS.Bc() == 6)
								{
									return 12;
								}
								return 1;
							}
							break;
						case 5:
							if (this.n(this.vT(), "Debit") == 0)
							{
								return 13;
							}
							return 5;
					}
				}
				else if (this.n(this.vT(), "EBT") == 0)
				{
					switch (sSS.Xc())
					{
						case 1:
							if (sSS.yf() == 0)
							{
								if ((base.TL(sSS.rp()) > 0) && (sVar.h() > 0))
								{
									if (sVar2.h() > sVar.h())
									{
										return 6;
									}
									return 7;
								}
								return 4;
							}
							else
							{
								if (sSS.yf() == 1)
								{
									return 8;
								}
							}
							break;
						case 5:
							if (sSS.yf() == 1)
							{
								return 14;
							}
							break;
						case 19:
							return 9;
					}
				}
			}
			// Paths that match no case end here and return Xk(), which is 0 when a type was being
			// derived.
			return sSS.Xk();
		}

		/// <summary>
		/// Maps cvi to the TxnType that i and F(int) put in CommonGrp: 20 OpenBatch, 21
		/// BatchSettleDetail, 22 CloseBatch, and "" for anything else.
		/// </summary>
		protected internal override string BU()
		{
			switch (this.cvi)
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

		/// <summary>
		/// These six overrides forward to eventsibc only when it is set.
		/// </summary>
		public override void BL(string status)
		{
			if (eventsibc != null)
				eventsibc.FireStatus(status);
		}

		public override void B(int code, string status)
		{
			if (eventsibc != null)
				eventsibc.FireError(code, status);
		}

		public override void v(int port, string host)
		{
			if (eventsibc != null)
				eventsibc.FireConnected(port, host);
		}

		public override void y(int port, string host)
		{
			if (eventsibc != null)
				eventsibc.FireDisconnected(port, host);
		}

		public override void BI(byte[] buffer)
		{
			if (eventsibc != null)
				eventsibc.FireDataPacketIn(buffer);
		}

		public override void BB(byte[] buffer)
		{
			if (eventsibc != null)
				eventsibc.FireDataPacketOut(buffer);
		}
	}
}
