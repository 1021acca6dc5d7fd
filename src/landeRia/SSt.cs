/*
 * Settles a batch of detail aggregates as a sequence of records. q chooses between the basic and
 * enhanced layouts, writes a header, one or more records per aggregate and a trailer, and then
 * sends them in order. Every send goes through Y, which clears the previous reply, checks through
 * Br that aggregates and an ApiVersion exist, advances the request number and calls W. BG splits
 * each reply on byte 28 and accepts OK replies. Otherwise it stores the failing record index and
 * throws a vC with code 550 and a readable message. Events are forwarded to an SRt parent when one
 * was given.
 */
using System;

namespace landeRia
{
	internal sealed class SSt : zW
	{
		/// <summary>
		/// A vC thrown by TB during construction is swallowed, so the object is still created with
		/// whatever TB managed to reset.
		/// </summary>
		public SSt(object parent, object data) : base(parent, data)
		{
			if (parent is SRt)
				owner = (SRt)parent;
			try {
				TB();
			}
			catch (vC) {
			}
		}

		public override void BL(string message)
		{
			if (owner != null)
				owner.FireStatus(message);
		}

		public override void B(int code, string description)
		{
			if (owner != null)
				owner.FireError(code, description);
		}

		public override void v(int code, string description)
		{
			if (owner != null)
				owner.FireConnected(code, description);
		}

		public override void y(int code, string description)
		{
			if (owner != null)
				owner.FireDisconnected(code, description);
		}

		public override void BI(byte[] data)
		{
			if (owner != null)
				owner.FireDataPacketIn(data);
		}

		public override void BB(byte[] data)
		{
			if (owner != null)
				owner.FireDataPacketOut(data);
		}

		/// <returns>SSU</returns>
		public SSU P()
		{
			// The SSU receives z(), base.d(), the response data and the response text in that
			// order; SSU's getters return them in a different order.
			return new SSU(z(), base.d(), this.t(), this.C());
		}

		public SPC s()
		{
			return detailAggregates;
		}

		public string C()
		{
			return Y();
		}

		/// <summary>
		/// Returns the number of detail records in the current batch.
		/// </summary>
		/// <returns>Numeric value</returns>
		public int w()
		{
			return recordCount;
		}

		/// <summary>
		/// Returns the detail aggregate count.
		/// </summary>
		public int m()
		{
			return this.detailAggregates.Count;
		}

		/// <summary>
		/// Returns an SDK detail aggregate.
		/// </summary>
		/// <param name="index">Zero base index of the DetailAggregate to return.
		/// </param>
		public string d(int index)
		{
			return ((SSP)this.detailAggregates[index]).N();
		}

		/// <summary>
		/// Any non-empty value here switches q to the enhanced layout. BuildDetailRecords also
		/// searches this text for Level2 and Level3 addenda.
		/// </summary>
		public string Y(int index)
		{
			return ((SSP)this.detailAggregates[index]).b();
		}

		public string Y()
		{
			return this.response.K();
		}

		/// <summary>
		/// Returns the index of the failed record
		/// </summary>
		/// <returns>Numeric value</returns>
		public int b()
		{
			return this.failedRecordIndex;
		}

		public string t()
		{
			return this.responseData.K();
		}

		public string N()
		{
			return this.merchantNumber.K();
		}

		public string d()
		{
			return requestNumber.K();
		}

		public string V()
		{
			return apiVersion.K();
		}

		public int P(string value)
		{
			return requestNumber.TI(value);
		}

		public int R(string value)
		{
			return J.s(apiVersion, value, 6, 1);
		}

		public int V(string value)
		{
			return J.s(this.merchantNumber, value, 10, 0);
		}

		/// <summary>
		/// Value 6 is passed to the base as 4, and every other value passes through unchanged.
		/// Always returns 0.
		/// </summary>
		public override int Bv(int value)
		{
			int result = 0;
			if (value == 6) {
				base.Bv(4);
			} else {
				base.Bv(value);
			}
			return result;
		}

		/// <summary>
		/// Resets counters and flags, restores the default ApiVersion, empties the aggregate list
		/// and sets the endpoint through vv. The merchant and request numbers are not reset here.
		/// </summary>
		public override void TB()
		{
			base.TB();
			this.F();
			this.transportData.Y();
			totalAmount = 0;
			recordCount = 0;
			failedRecordIndex = 0;
			enhancedFormat = false;
			purchaseCardTrailer = false;
			useEnhancedSettlement = false;
			apiVersion.TI("016XX0");
			detailAggregates.Clear();
			this.vv("https://staging1.datawire.net/sd/");
		}

		/// <summary>
		/// UseEnhancedSettlement can be read or written. DetailErrorIndex can only be read and
		/// gives failedRecordIndex as text; a write to it returns "" and has no effect. Any other
		/// property goes to the base TT.
		/// </summary>
		protected internal override string TT(vE property)
		{
			if (property.h("UseEnhancedSettlement")) {
				if (property.d() == false) {
					this.useEnhancedSettlement = property.C();
				} else {
					return this.useEnhancedSettlement == true ? "True" : "False";
				}
			}
			else if (property.h("DetailErrorIndex")) {
				if (property.d() == true)
					return this.b().ToString() ?? "";
				return "";
			}
			else {
				return base.TT(property);
			}
			return "";
		}

		/// <summary>
		/// The layout is decided before anything is written: enhanced when any aggregate has b text
		/// or UseEnhancedSettlement is true. A batch of 9900 or more aggregates is refused, and an
		/// enhanced batch with industry type 2 is refused with code 593.
		/// </summary>
		public int q()
		{
			GF header = new GF();
			vt details = new vt();
			GF trailer = new GF();

			this.enhancedFormat = false;
			this.purchaseCardTrailer = false;

			for (int i = 0; i < this.detailAggregates.Count; i++) {
				SSP aggregate = (SSP)detailAggregates[i];
				if (aggregate.b() != null && aggregate.b().Length > 0)
					this.enhancedFormat = true;
			}

			if (this.useEnhancedSettlement)
				this.enhancedFormat = true;

			if ((base.Bp() == 2) && this.enhancedFormat) {
				throw (new vC(593, "You cannot use purchasing cards with the Restaurant IndustryType."));
			}

			if( this.m() >= 9900 )
			{
				throw (new vC(503, "You cannot settle more than 9900 transactions at a time."));
			}

			// The count field of the basic trailer has 3 digits, so that layout holds at most 999.
			if (!this.enhancedFormat && this.m() >= 1000)
			{
				throw (new vC(503, "You cannot settle more than 999 transactions at a time without the enhanced format."));
			}

			// set initial values
			totalAmount = 0;
			recordCount =  0;

			// All records are built before the first send, so an invalid aggregate throws before
			// anything reaches the server. WriteTrailer must follow BuildDetailRecords, which
			// supplies the count and total it writes.
			this.WriteHeader(header);
			this.BuildDetailRecords(details);
			this.WriteTrailer(trailer);
			((Wj)this).z(true);
			this.Tr(true);
			vs("1.1");

			// The sequence is seeded from the current request number. An empty type-0 record is
			// sent first, then the header and each detail go as type 1 with indexes 0, 1, 2 and so
			// on, and the trailer goes last as type 2.
			this.sequenceNumber = requestNumber.h();
			AT(0);
			this.SendRecord(header, 0);
			for (int i = 0; i < details.P(); i++) {
				this.SendRecord(details.s(i), details.O(i), (i+1));
			}
			this.TX(trailer, 2);
			Tv(false);

			Tr(false);

			return BG(this.A.BI());			
		}

		/// <summary>
		/// Y calls this before every send, so each record is refused with code 593 when the
		/// aggregate list is empty or ApiVersion is empty.
		/// </summary>
		public override int Br()
		{
			if (this.m() == 0) {
				throw(new vC(593, "No detail records to settle."));
			}

			if (TL(this.V()) == 0) {
				throw(new vC(593, "You must set ApiVersion."));
			}

			return 0;
		}

		/// <summary>
		/// Sets the RequestNum value and advances it.
		/// </summary>
		private int NextRequestNumber()
		{
			// Keeps the sequence within seven digits: any value above 9999999 restarts at 0. The
			// current value is written at width 7, followed by "V" and the ApiVersion, into cqv,
			// and then the request number moves on by one; for example, 41 is written and the
			// request number becomes 42.
			if (this.sequenceNumber > 9999999) {
				this.sequenceNumber = 0;
			}
			GF b = new GF();
			J.A(b, this.sequenceNumber, 7);
			J.TB(b, "V");
			J.Tv(b, this.apiVersion);
			this.cqv.TI(b.BI());
			J.AT(requestNumber, ++this.sequenceNumber, 10000000);
			return 0;
		}

		/// <summary>
		/// Clears all members related to the response of the HTTP request.
		/// </summary>
		/// <returns>0</returns>
		public int F()
		{
			((zj)this).Q.A();
			this.response.A();
			T.BX();
			crb.A();
			this.responseData.A();
			T.BX();
			return 0;
		}

		/// <summary>
		/// Fills in the given GF object with the SettlementGeneralRecord content.
		/// </summary>
		/// <param name="record">The GF to fill in with the content.</param>
		/// <returns>Non-zero only if an error occurred.</returns>
		private int WriteEnhancedHeader(GF record)
		{
			// TransactionDate is the local time written as hour, minute, two-digit year, month and
			// day, ten digits in all. Writing a header also restarts recordCount at 0.
			string TransactionDate = "";
			TransactionDate = System.DateTime.Now.ToString("HHmmyyMMdd");
			this.recordCount = 0;
			int i = 0;
			record.P("E.");
			J.W(record, base.q(), 12);
			J.P(record, base.w(), 6);
			record.P(TransactionDate);	// TRANDATE
			record.P("98");	// TRANTYPE
			return i;
		}
		
		/// <summary>
		/// Fills in the given GF object with the SettlementGeneralRecordBalanced content.
		/// </summary>
		/// <param name="record">The GF to fill in with the content.</param>
		/// <returns>Non-zero only if an error occurred.</returns>
		private int WriteEnhancedTrailer(GF record)
		{		
			// purchaseCardTrailer, which BuildDetailRecords sets when an aggregate's dw is
			// non-empty, selects the 9899 trailer with a total field of 15 instead of the 9999
			// trailer with 8. Both carry recordCount at width 4.
			if (this.purchaseCardTrailer) {
				J.TB(record, "B.9899");
				J.A(record, w(), 4);
				J.Y(record, s(this.totalAmount), 15);
			}
			else {
				J.TB(record, "B.9999");
				J.A(record, w(), 4);
				J.Y(record, s(this.totalAmount), 8);
			}
			return 0;
		}

		/// <summary>
		/// Fills in the given GF object with the SettlementGeneralHeader content.
		/// </summary>
		/// <param name="record">The GF to fill in with the content.</param>
		/// <returns>Non-zero only if an error occurred.</returns>
		private int WriteHeader(GF record)
		{
			if (this.enhancedFormat)
			{
				return WriteEnhancedHeader(record);
			}
			else
			{

				this.recordCount = 0;
				// Industry type 4 starts the header with 'M' and every other type with 'E'. Fields
				// are separated by byte 28, the same value BG splits replies on.
				bool ib = (base.Bp() == 4);
				int i = 0;
				J.TX(record, ib ? 'M' : 'E');
				J.TB(record, ".");
				J.W(record, base.q(), 12);
				J.P(record, base.w(), 6);
				J.Tr(record, 28);
				J.TB(record, "@@@@");	// TDISP
				J.Tr(record, 28);
				J.TB(record, "98");	// trantype
				return i;
			}
		}

		/// <summary>
		/// Fills in the given GF object with the batch trailer content.
		/// </summary>
		/// <param name="record">The GF to fill in with the content.</param>
		/// <returns>Non-zero only if an error occurred.</returns>
		private int WriteTrailer(GF record)
		{
			if (this.enhancedFormat)
			{
				return WriteEnhancedTrailer(record);
			}
			else
			{
				int i = 0;
				J.TB(record, "B");
				J.TB(record, ".99");
				J.Tr(record, 28);
				J.TB(record, "@@A`");	// TDISP
				J.Tr(record, 28);
				J.TB(record, "99");	// trantype
				J.Tr(record, 28);
				J.A(record, w(), 3);
				J.Tr(record, 28);
				J.Y(record, s(this.totalAmount), 12);

				return i;
			}
		}

		/// <summary>
		/// Builds the detail records of the batch.
		/// </summary>
		/// <param name="records">The vector object to which the records will be added.</param>
		/// <returns>Non-zero only if an error occurred.</returns>
		private int BuildDetailRecords(vt records)
		{
			// For each aggregate, the basic layout adds one record. The enhanced layout adds the
			// detail record followed by its Level2 records and then its Level3 records, all with
			// the 1-based aggregate index.
			GF aggrDet = new GF();
			zn detAggr = new zn();
			zG level2Addendum = new zG();
			SQQ level3Addendum = new SQQ();
			long k = 0;
			for (int i = 0; i < this.m(); i++) {
				this.recordCount++;
				aggrDet.BX();
				vj detailIdx = new vj();
				// A vC from sd is rethrown with code 592 and the index of the aggregate that could
				// not be read.
				try {
					detAggr.sd(this.d(i));

					if (this.TL(detAggr.dw()) > 0) {
						this.purchaseCardTrailer = true;
					}
				}
				catch (vC) {
					detailIdx.TI("Error parsing detail aggregate. Aggregate at index ");
					detailIdx.TJ(i);
					detailIdx.A(" is empty or missing elements.");
					throw (new vC(592, detailIdx.K()));
				}
				// A card number is required when Q.Xc() is 0, or when Xc() is 2 and the
				// aggregate's dk is 3.
				if (this.TL(detAggr.d()) == 0 && (Q.Xc() == 0 || (Q.Xc() == 2 && detAggr.dk() == 3))) {
					detailIdx.TI("Error parsing detail aggregate. Aggregate at index ");
					detailIdx.TJ(i);
					detailIdx.A(" is missing the CardNumber.");
					throw (new vC(592, detailIdx.K()));
				}

				// A mismatched industry type is tolerated only when HF is true, and industry type
				// 4 refuses any aggregate whose HF is true.
				if (detAggr.di() != base.Bp()) {
					if (detAggr.HF() == false)
						throw (new vC(602, "The industry type contained in the detail record must match the industry type of the FDMSSettle component."));
				}

				if (base.Bp() == 4) {
					if (detAggr.HF() == true)
						throw (new vC(602, "Debit transactions are not valid for the direct marketing industry type."));
				}

				// The amount's effect on the signed total depends on dk: 2 and 4 add nothing, 3, 6
				// and 9 subtract, and any other value adds. For example, 1000 with dk 1, 250 with
				// dk 3 and 400 with dk 2 give a total of 750.
				k = this.j(detAggr.V());

				switch (detAggr.dk())
				{
					case 2:
					case 4:
						k = 0;
						break;
					case 3:
					case 6:
					case 9:
						k = k * -1;
						break;
				}
				
				this.totalAmount += k;

				// Each aggregate receives the merchant number from N() before it is written.
				detAggr.PG(this.N());

				if (! this.enhancedFormat)
				{
					detAggr.AW(aggrDet, i+1);
					records.C(aggrDet.BI(), aggrDet.Bv());
				} else {
					int aggrIdx = 0;
					vj vjLv2Agg = new vj();
					vj vjLv3Agg = new vj();
					
					vjLv2Agg.TI(Y(i));
					vjLv2Agg.j();
					// vjLv3Agg takes its content from vjLv2Agg before the Level2 search changes
					// vjLv2Agg, so both searches see the whole aggregate text.
					vjLv3Agg.To(vjLv2Agg);

					// Check for Level 2 addendum
					string LV2TOK = "<FDMSModuleAggregate><Level2Addendum>";
					// Without the Level2 start tag, vjLv2Agg is emptied with A. Otherwise it goes
					// through GJ at the tag and TZ after the closing tag, and a missing closing
					// tag throws code 551. aggrIdx counts the addendum records for this detail.
					int k1 = vjLv2Agg.TE(LV2TOK);
					int k2 = -1;
					if (k1 == -1) {
						// Cannot find Level2 token
						vjLv2Agg.A();						
					} else {
						vjLv2Agg.GJ(k1);
						k2 = vjLv2Agg.TE("</Level2Addendum></FDMSModuleAggregate>");
						if (k2 == -1)
							throw (new vC(551, "Invalid Level2 Addendum."));

						vjLv2Agg.TZ(k2 + TL("</Level2Addendum></FDMSModuleAggregate>"));
						level2Addendum.XB(vjLv2Agg.K());
						aggrIdx++;						
					}

					// Check for Level 3 addendum
					string LV3TOK = "<FDMSModuleAggregate><Level3Addendum>";
					k1 = vjLv3Agg.TE(LV3TOK);
					if (k1 == -1) {
						// Cannot find Level3 token
						vjLv3Agg.A();
					} else {
						vjLv3Agg.GJ(k1);
						k2 = vjLv3Agg.TE("</Level3Addendum></FDMSModuleAggregate>");
						if (k2 == -1)
							throw (new vC(551, "Invalid Level3 Addendum."));

						vjLv3Agg.TZ(k2 + TL("</Level2Addendum></FDMSModuleAggregate>"));

						level3Addendum.PG(vjLv3Agg.K());

						// Level3 is accepted only when its card type matches Level2's. BH passes
						// the Level3 count to Level2, and the same count is added to aggrIdx.
						if (level3Addendum.Bo() != level2Addendum.BQ())
							throw (new vC(593, "Level2 and Level3 CardTypes do not match."));

						level2Addendum.BH(level3Addendum.BU());
						aggrIdx += level3Addendum.BU();

						if (this.TL(level3Addendum.Bc()) > 0)
							level3Addendum.PC(true);
						else
							level3Addendum.PC(false);
					}

					// The detail record is added before its addenda, together with aggrIdx, the
					// number of addendum records found above.
					detAggr.b(records, i+1, aggrIdx);
					if (vjLv2Agg.g() > 0) {
						if (this.TL(level2Addendum.XJ()) == 0 && this.TL(detAggr.g()) > 0) {
							level2Addendum.BD(detAggr.g());
						}
						level2Addendum.TB(records, i+1);
					}
					if (vjLv3Agg.g() > 0)
					{
						// Level3 text without Level2 text throws 593 here, after the detail record
						// is added and before any Level3 record.
						if (vjLv2Agg.g() == 0)
							throw (new vC(593, "Level3 data cannot be presented without also presenting Level2 Data."));
						level3Addendum.Tc(records, i+1);
					}
				}
			}

			return 0;
		}

		/// <summary>
		/// Sends the given record.
		/// </summary>
		/// <param name="record">Contains the record.</param>
		/// <param name="index">Contains index of record being sent.</param>
		/// <returns>Zero if successful.</returns>
		private int SendRecord(GF record, int index)
		{
			return this.SendRecord(record.BI(), record.Bv(), index);
		}

		/// <summary>
		/// Each record goes out as type 1. A vC from BG is not rethrown: it is wrapped with the
		/// record index in its message and handed to TG, and then an empty type-2 record is sent.
		/// The method returns 0 either way.
		/// </summary>
		private int SendRecord(string str, int int2, int index)
		{
			this.Y(str, int2, 1);
			try {
				this.BG(this.A.BI());
			} catch (vC vre) {
				this.failedRecordIndex = index;
				this.TG(new vC(vre.W(), "FDMS indicated error in record " + index.ToString() + ": " + vre.j()));
				this.AT(2);
			}
			return 0;
		}

		/// <summary>
		/// Sends an empty record of the given type.
		/// </summary>
		/// <param name="int">Numeric record type.</param>
		/// <returns>Zero if successful.</returns>
		public int AT(int @int)
		{
			// q sends type 0 through this to begin a batch, and SendRecord sends type 2 after a
			// rejected record.
			string str = "";
			int int2 = 0;
			return this.Y(str, int2, @int);
		}

		public int TX(GF g, int @int)
		{
			return this.Y(g.BI(), g.Bv(), @int);
		}

		/// <summary>
		/// Prepares and sends a record.
		/// </summary>
		/// <param name="str">TERMINAL DATA AREA.</param>
		/// <param name="int3">Numeric record type.</param>
		/// <returns>Zero if successful.</returns>
		public int Y(string str, int int2, int int3)
		{
			// Order matters here. F clears the last reply so BG never reads stale text, Br
			// validates next, and NextRequestNumber runs before W so that each send advances the
			// request number.
			this.F();
			this.Br();
			J.P(true);
			this.NextRequestNumber();
			
			return this.W(str, int2, int3);
		}

		/// <summary>
		/// An empty reply counts as success. Otherwise the first byte-28 field is skipped and the
		/// second becomes the response. A Tf match on "OK" returns 0. A TH match moves the text
		/// after the first two characters into responseData and keeps only two characters. Anything
		/// else sets failedRecordIndex and then throws a vC with code 550.
		/// </summary>
		public override int BG(string str)
		{
			if (this.TL(str) > 0) {
				byte[] separator = new byte[] { 28 };
				GF gf = new GF();
				Gx parser = new Gx();
				parser.b(str, separator);
				parser.s();
				this.response.TI(parser.s());

				if (this.response.Tf("OK")) {
					return 0;
				}
				else if (this.response.TH("OK")) {
					this.responseData.TI(this.response.TW(2));
					this.response.TZ(2);
					return 0;
				} else {
					// When parser.w is true, the failing index comes from the next field.
					// Otherwise the last three characters of the response are checked with base.P
					// and, if accepted, read through By.
					if (parser.w()) {
						this.failedRecordIndex = this.j(parser.s());
					} else {
						gf.BX();
						gf.w(this.response.TW(this.response.g() - 3));
						if (base.P(gf.BI()) == true) {
							this.failedRecordIndex = gf.By();
						}
					}
					throw new vC(550, this.GetResponseMessage());
				}
			}
			return 0;
		}

		/// <summary>
		/// Response prefixes are checked in order through TH, and the text for the first match is
		/// returned; anything unmatched gets the catch-all message.
		/// </summary>
		private string GetResponseMessage()
		{
			if (this.response.TH("OK"))
				return "Batch completed successfully.";
			else if (this.response.TH("DUP GEN RECORD"))
				return "Duplicate general record.";
			else if (this.response.TH("DUP RECORD"))
				return "Duplicate detail record.";
			else if (this.response.TH("INVLD ACCT 1"))
				return "Merchant attempted to capture a transaction for which he is not entitled.";
			else if (this.response.TH("INVLD ACCT 2"))
				return "Merchant entered an invalid account number (length or prefix error).";
			else if (this.response.TH("INVLD AMT 3"))
				return "Merchant entered an invalid amount in the capture transaction.";
			else if (this.response.TH("INVLD FIELD DATA"))
				return "Invalid field data.";
			else if (this.response.TH("INVLD GENERAL TYPE"))
				return "Invalid or duplicate header record.";
			else if (this.response.TH("INVLD LENGTH"))
				return "Invalid length when extracting ISO field from data buffer.";
			else if (this.response.TH("INVLD RECORD TYPE"))
				return "Unknown record type.";
			else if (this.response.TH("INVLD SETTLE 4"))
				return "The item count or dollar total does not agree. Correct and retransmit the entire batch.";
			else if (this.response.TH("INVLD SETTLE 5"))
				return "System rejected batch for reasons unrelated to a specific record.";

			else if (this.response.TH("INVLD SUPPL DATA"))
				return "Invalid supplemental data.";
			else if (this.response.TH("INVLD TRANS CODE"))
				return "Invalid trans code.";
			else if (this.response.TH("NO HEADER RECORD"))
				return "No header record.";
			else if (this.response.TH("PLEASE RETRY"))
				return "Server has timed out. Please retry batch.";
			else if (this.response.TH("SUPPL OUT OF SEQ"))
				return "Supplemental batch sequence number does not match original.";
			else if (this.response.TH("TCH OUT OF SEQ"))
				return "Batch sequence number does not match count.";
			else if (this.response.TH("UNSUPPORTED TRAN"))
				return "Batch Review (Tran Code 97) not supported.";

			else if (this.response.TH("INV SETTL TR1"))
				return "Batch rejected for invalid track 1 data";
			else if (this.response.TH("INV SETTL TR2"))
				return "Batch rejected for invalid track 2 data";
			else if (this.response.TH("INVLD DATA!"))
				return "Data format does not correspond to fields identified in the bit map.";

			// Catchall	
			return "Consider request not approved.";
		}

		/// <summary>
		/// Signed sum of the detail amounts written into the trailer; reset in q and TB.
		/// </summary>
		private long totalAmount;
		private int recordCount;
		/// <summary>
		/// Index of the record the server rejected, taken from BG's parse or from SendRecord's
		/// index and reported through DetailErrorIndex.
		/// </summary>
		private int failedRecordIndex;
		private bool enhancedFormat;
		/// <summary>
		/// Selects the 9899 enhanced trailer. Any aggregate with a non-empty dw sets it, and q
		/// clears it at the start.
		/// </summary>
		private bool purchaseCardTrailer;
		private bool useEnhancedSettlement;
		/// <summary>
		/// Working counter behind requestNumber, seeded in q and wrapped to 0 above 9999999.
		/// </summary>
		private int sequenceNumber;
		private SRt owner = null;
		private SPC detailAggregates = new SPC();
		private vt transportData = new vt();
		private vj response = new vj();
		private vj responseData = new vj();
		private vj merchantNumber = new vj();
		private vj requestNumber = new vj();
		private vj apiVersion = new vj();
	}
}
