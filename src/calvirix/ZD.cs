namespace calvirix
{
	using System;
	using System.IO.Ports;

	//*** IxraRa class ***
	sealed class ZD : WGb // very important to keep internal
	{
	
		/*
		 * Private Members
		 */
		
		private int transactionNumber;
		private int batchNumber;
		private int debitBatchCount;
		
		private int creditRecordCount; // OmahaIxraRa revision list count
		private int totalRecordsAmount; // OmahaIxraRa totalRecordsAmount
		private int totalRecordsCount; // OmahaIxraRa totalRecordsCount
		private int totalDebitAmount; // OmahaIxraRa totalDebitAmount
		private int totalDebitCount; // OmahaIxraRa totalDebitCount
		internal bool q; // is this for transactions as opposed to inquiries?

		private	WKC component = null;
		 
		 
		/*
		 * Internal Members
		 */
		 
		protected internal ZJ czh = new ZJ();

		/*
		 * Private Members (cont'd)
		 */
		
		private Wbm detailRecords = new Wbm();
		private BitPad creditBatchAmount = new BitPad();
		private BitPad debitBatchAmount = new BitPad();
		private StringList revisionList = new StringList();
		private StringList readyList = new StringList();
		
		//constructor
		public ZD(object owner, object settings) : base(owner, settings)
		{
			//*** Set the owning component ***
			if (owner is WKC)
				component = (WKC)owner;
			//*** Hard-reset all parameters ***
			try
			{
				// Resetting here can raise ru; it is swallowed so that construction always
				// completes, even if some state is left at its defaults.
				z();
			}
			catch (ru)
			{
			}
		}

		/*
		 * Methods overridden from IxraRaEngine
		 */
		
		public override void f (int code, string description)
		{
			// Events are raised only when the owner is a WKC; with any other owner, errors and
			// notifications are dropped without a trace.
			if (component != null)
				component.FireError(code, description);
		}


		public override void Da(byte[] data)
		{
			if (component != null)
				component.FireDataPacketIn(data);
		}


		public override void Dz(byte[] data)
		{
			if (component != null)
				component.FireDataPacketOut(data);
		}


		public override void Dq(string message)
		{
			if (component != null)
				component.FireStatus(message);
		}
		public override void D(int code, string description)
		{
			if (component != null)
				component.FireConnected(code, description);
		}


		public override void t(int code, string description)
		{
			if (component != null)
				component.FireDisconnected(code, description);
		}
		
		
		public void d(int index, string[] result)
		{
			if (component != null)
				component.FireSpecificPoll(index, result);
		}


		public void w(int index, string[] result)
		{
			if (component != null)
				component.FireRevisionInquiry(index, result);
		}

		/*
		 * Public Method Members
		 */

		//*** TransactionNumber member getter ***
		public int h()
		{
			return transactionNumber;
		}

		
		
		//*** BatchNumber member getter ***
		public int R()
		{
			return batchNumber;
		}

		

		//*** CreditBatchAmount get accessor ***
		public string d()
		{
			return creditBatchAmount.o();
		}


		//*** DebitBatchAmount get accessor ***
		public string k()
		{
			return debitBatchAmount.o();
		}



		//*** DebitBatchCount get accessor ***
		public int J()
		{
			return debitBatchCount;
		}
		
		
		
		//*** DetailRecord Collection get accessor ***
		public Wbm w()
		{
			return detailRecords;
		}


		public ZJ s()
		{
			return czh; //*** Give back internal object
		}

		//*** Public Methods ***

		//*** TransactionNumber member setter ***
		public int E(int value)
		{
			// The close-batch TransactionNumber is sent as a three-digit field, so 0 to 999 is the
			// full range.
			if (value < 0 || value > 999)
				throw new ru(593, "TransactionNumber must be a value from 0 to 999.");
			transactionNumber = value;
			return 0;
		}


		public int R(int value)
		{
			// BatchNumber is sent as a single digit.
			if (value < 0 || value > 9)
				throw new ru(593, "BatchNumber must be a value from 0 to 9.");
			batchNumber = value;
			return 0;
		}

		//*** CreditBatchAmount set accessor ***
		public int k(string value)
		{
			return this.n(creditBatchAmount, value, 9, 4);
		}


		//*** DebitBatchAmount set accessor ***
		public int w(string value)
		{
			return this.n(debitBatchAmount, value, 9, 4);
		}



		//*** DebitBatchCount set accessor ***
		public int n(int value)
		{
			// This uses the same 998-record ceiling that ValidateDetailRecords applies to grouped
			// detail records.
			if (value < 0 || value > 998)
				throw new ru(593, "DebitBatchCount must be a value from 0 to 998.");
			
			debitBatchCount = value;
			return 0;
		}
		
		
		
		

		/// <summary>
		/// The base reset must run first. The fields cleared after it are this class's own and do
		/// not depend on the order among themselves.
		/// </summary>
		public override void z()
		{
			base.z(); //*** Call our base class's Reset() first to reset Engine Props
		
			czh.d();
			transactionNumber=0;
			batchNumber=0;
			detailRecords.Clear();
			creditBatchAmount.N();
			debitBatchCount=0;
			debitBatchAmount.N();
			
			this.ResetTotals();
		}
		
		
		/// <summary>
		/// Only the three batch-amount properties are handled here. Each one is either read,
		/// returning "" in place of null, or written. All other names go to the base.
		/// </summary>
		protected internal override string j(FunctionArguments property)
		{
			if (property.E("CreditBatchAmount"))
			   if (property.e())
			      return d() ?? "";
			   else
		    	  k(property.F());
			else if (property.E("DebitBatchCount"))
			   if (property.e())
		    	  return this.J().ToString();
			   else
			      this.n(property.q());
			else if (property.E("DebitBatchAmount"))
			   if (property.e())
			      return k() ?? "";
			   else
			      w(property.F());
			else
				return base.j(property);

			return "";
		}
		
		
		/// <summary>
		/// Runs the batch close. Supplied batch amounts take priority over totals built from the
		/// detail records. The supplied amounts and debit count are cleared in the finally block
		/// whether or not the send succeeds, so they apply to one call only.
		/// </summary>
		public int V()
		{
			int ret = 0;
			
			// The busy flag keeps two requests from running at once on the same engine. It is checked
			// before totals are prepared, so a rejected call leaves them as they were.
			if (((WGG) this).W)
				throw new ru(143, "Busy performing current action.");

			//*** Reset total properties to ensure they are prepared for this request cycle ***
			this.ResetTotals(); 
			
			//*** If batch amounts were specified, use them instead of grouping the detail records ***
			if (creditBatchAmount.J() > 0 || debitBatchAmount.J() > 0)
			{
				// Setting q switches on explicit-amount mode. In that mode TallyAmount skips
				// detail totalling, and the debit count comes from DebitBatchCount rather than
				// from the records.
				q = true;
			
				BitPad amountBuffer = new BitPad();
				// Converts amounts to cents. For example, "12.34" becomes 1234, and an empty
				// amount becomes 0.
				this.ToCents(amountBuffer, creditBatchAmount.o());
				totalRecordsAmount = amountBuffer.C();
				this.ToCents(amountBuffer, debitBatchAmount.o());
				totalDebitAmount = amountBuffer.C();
				totalDebitCount = debitBatchCount;
			}
			else
			{ //*** Group up and validate all of the detail records ***
				// Validation also fills totalDebitCount and creditRecordCount, which the packet
				// build and the list builders rely on.
				ValidateDetailRecords();
			}
			((WGG) this).W = true;
			try
			{
				M();
			}
			finally
			{
				((WGG) this).W = false;
				
				creditBatchAmount.N();
				debitBatchCount = 0;
				debitBatchAmount.N();
			}

			return ret;
		}

		/// <summary>
		/// Requests the batch record back from the host, under the same busy guard.
		/// </summary>
		public int i()
		{
			int ret = 0;

			if (((WGG) this).W) throw new ru(143, "Busy performing current action.");
			((WGG) this).W = true;
			try
			{
				this.Z();
				k(dbc);
			}
			finally
			{
				((WGG) this).W = false;
			}

			return ret;
		}



		//*** Private Methods ***
		
		//*** Initializes batch totals and Omaha specific variables ***
		private int ResetTotals()
		{
			 //*** Initialize private variables ***
			 q = false;
			 creditRecordCount = 0;
			 totalRecordsAmount = 0;
			 totalRecordsCount = 0;
			 totalDebitAmount = 0;
			 totalDebitCount = 0;
			 readyList.e();
			 revisionList.e();
			
			 return 0;
		}
		
		//*** Main transaction function ***
		public int M()
		{
			//*** Reset the response packet and the lists for the new request ***
			b.h();
			// The lists are cleared so that inquiries during this request rebuild them from the
			// current detail records.
			readyList.e();
			revisionList.e();
			
			if (X == 1)
			{ //*** TCP/IP connection mode ***
				BF(1000);
				// In TCP/IP mode, the detail records, batch-close packet, send and response
				// handling all run under one lock so they reach the link as one sequence.
				lock (bga)
				{
					base.Y(this.mm(), this.mr());
					base.vW(true);
					base.p(5);
					SendDetailRecords();
					Y();
					this.L(dbc, 3);
					lq();
				}
				//End of lock
			}
			else
			{ //*** lbA connection mode ***
				FieldList eotPacket = new FieldList();

				// The link is opened here only when the value returned by Sc() has no length.
				if (!(q(Sc()) > 0))
					base.h();
				
				((Za) this).B("", 0, 0);
				SendDetailRecords();
				Y();

				if (((WGG) this).G)
					B(dbc);
				else
					this.i(dbc.F(), dbc.i());

				// Each packet on the serial link is followed by an ACK read, and then the host's
				// reply is read.
				base.i(); //*** Get ACK - ignore DType ***
				((Za) this).B(dbc.u(), dbc.i(), 1); 
				if (((WGG) this).G)
					Q(b.F(), b.i());
				else
					this.C(b.F(), b.i());
				lq();

				//*** EOT packet ***
				eotPacket.h();
				eotPacket.E(6);

				if (((WGG) this).G)
					B(eotPacket);
				else
					this.i(eotPacket.F(), eotPacket.i());

				base.i(); //*** Get ACK - ignore DType ***
				((Za) this).B(eotPacket.u(), eotPacket.i(), 1);

				R(b.u(), (byte) 4);
				if (((WGG) this).G)
					Q(b.F(), b.i());
				else
					this.C(b.F(), b.i());

				base.i(); //***Get EOT L packet***

				((Za) this).B("", 0, 2); //***Mark 2: request complete! ***
			}

			return 0;
		}

		//*** DetailRecord member generator ***
		private int SendDetailRecords()
		{
			int ret = 0;

			// In grouped mode the debit count is recounted while records are sent. In
			// explicit-amount mode the value from DebitBatchCount is kept.
			if (!q)
			    {
				totalDebitCount = 0; //*** Debits only ***
			    }
			totalRecordsCount=0; //*** Global counter for all detail record processing ***
			
			for (int i = 0; i < detailRecords.Count; i++)
			{

				FieldList detailPacket = new FieldList();
				WGF detailRecord = (WGF) detailRecords[i];

				//*** Next get transaction specific settings ***
				G.cx(detailRecord.n());

				// previousAmount carries the amount of the most recent revision whose code is not
				// "4". TallyAmount receives it as the fee to deduct from a return or sale.
				BitPad previousAmount = new BitPad(); //*** Last amount that was not an adjustment ***
				// The loop bound is inclusive, so it visits every revision from 0 through G.Eh().
				for (int j = 0; j <= G.Eh(); j++)
				{
					G.M(detailRecord.n(), j);

					//*** We need to process based on code first ***
					this.ii(G.ED());

					TallyAmount(G.ER(), G.Eb(), G.Et(), previousAmount.o());
					if (this.F(G.ER(), "4") != 0)
					    previousAmount.k(G.Et());
					
					// Debit/EBT revisions are only counted and never sent as detail records. Only
					// credit revisions that pass the checks below are transmitted.
					if(this.F(G.Eb(), "F")==0 || this.F(G.Eb(), "B")==0 || this.F(G.Eb(), "D")==0)
					{ //*** Debit/EBT transaction
						if (!q)
						{ //*** Not /q
							//*** This calculation should give us a count of debit transactions that are not voids ***
							if (this.F(G.ER(), "5") != 0)
							    totalDebitCount++;
						}
					}
					else
					{ //*** No Debit transaction

						//*** Also, do not count sales with an EMV transaction because there is no such thing
						//*** as a credit card type EMV sales transaction.
						if (B(G.Eq(), "VI") != 0 || this.F(G.ER(), "2") != 0 || q(G.EM()) <= 0)
						{

							if (!G.Ek() && (this.F(G.ER(), "2") == 0 || this.F(G.ER(), "3") == 0 || Nk() || NP()))
							{
								//*** Process Credit transactions ***
												 
								if (NP()) //*** Only set to post note for legit POST_NOTE requests ***
								    I.k("4");
								else	
								    I.k("2"); //*** Set to the 'S'ale code ***
					
								//*** Put through detail record ***
								switch (G.J()) {
								case 1:
									this.iW(detailPacket);
									break;
								default:
									this.iF(detailPacket);
									break;
								}

								//*** Send detail record.. get ack ***
								if (X == 1)
								{ //*** TCP/IP mode ***
									this.L(detailPacket, 6);
								}
								else
								{ //*** lbA mode ***
									if (((WGG) this).G)
										B(detailPacket);
									else
										this.i(detailPacket.F(), detailPacket.i());
									base.i(); //*** Get ACK - ignore DType ***

									((Za) this).B(detailPacket.u(), detailPacket.i(), 1);

									R(b.u(), (byte) 6); //***Mark 6: wait for Detail or L ***
	
									if (((WGG) this).G)
									    Q(b.F(), b.i());
									else
									    this.C(b.F(), b.i());
								}
								// totalRecordsCount counts only the records actually transmitted.
								// The batch-close packet reports it as TotalCreditRecords.
								totalRecordsCount++;
							}
						}
					}
				} //*** End repeated element root /OmahaTransaction/RepeatedElements ***
			}

			return ret;
		}


		//*** Transaction number list request ***
		private int SendTransactionListRequest(int startIndex)
		{
			int ret = 0;
			
			//*** Send revision list request (5.7.5) ***
			
			if (readyList.j() == 0 || revisionList.j() == 0)
			//*** Lists must be collected before we can specify an index ***
			    BuildRevisionLists();
			
			StringList numbers = new StringList(); //*** Initalize collection of TransactionNums to inquire on
			int i;
			
			// At most 10 numbers are sent, starting at startIndex. The bound stops at the last slot;
			// the lists are sized creditRecordCount + 1 and indexed from 1.
			for (i = startIndex; numbers.j() < 10 && i < revisionList.j(); i++)
			{
				numbers.J(revisionList.o(i));
			}
			
			o(startIndex, numbers);
			
			
			//*** IxraRa does not monitor for SPECIFIC_POLL response here as this 
			//*** request type uses its own routine to communicate the inquiry response
			//*** and all other properties will not be modified.
			
			if (X == 1)
			{ //*** TCP/IP mode ***
				this.L(dbc, 3);
			}
			else
			{ //*** lbA mode ***
				if (((WGG) this).G)
					B(dbc);
				else
					this.i(dbc.F(), dbc.i());
				base.i(); //*** Get ACK - ignore DType ***
				((Za) this).B(dbc.u(), dbc.i(), 1);

				if (((WGG) this).G)
					Q(b.F(), b.i());
				else
					this.C(b.F(), b.i());
			}

			lq();
			
			return ret;
		}
	
	
		//*** Revision number list request ***
		private int SendRevisionListRequest(int startIndex, string revisions)
		{
			int ret = 0;
			
			//*** Send revision list request (5.7.5) ***
			//*** This tokenizer parses the revision numbers into a collection of 10 ***
			JL tokenizer = new JL();
			byte[] separators = {0x2c};
			tokenizer.g(revisions, separators);
			tokenizer.F(false);
			
			StringList numbers = new StringList(); //*** Initalize collection of TransactionNums to inquire on
			// The check runs after each add, so a list of 11 or more numbers throws when the
			// eleventh is added, and nothing is sent.
			while(tokenizer.u())
			{
				numbers.J(tokenizer.F());
				if (numbers.j() > 10)
				  throw new ru(593, "Only 10 revision numbers can be sent at a time.");
			}
			o(startIndex, numbers);
			
			//*** IxraRa does not monitor for SPECIFIC_POLL response here as this 
			//*** request type uses its own routine to communicate the inquiry response
			//*** and all other properties will not be modified.
			
			if (X == 1)
			{ //*** TCP/IP mode ***
				this.L(dbc, 3);
			}
			else
			{ //*** lbA mode ***
				if (((WGG) this).G)
					B(dbc);
				else
					this.i(dbc.F(), dbc.i());
				base.i(); //*** Get ACK - ignore DType ***
				((Za) this).B(dbc.u(), dbc.i(), 1);

				if (((WGG) this).G)
					Q(b.F(), b.i());
				else
					this.C(b.F(), b.i());
			}

			lq();
			
			return ret;
		}
	

		//*** Indexed detail record request ***
		private int SendIndexedRequest(int index, string revision)
		{
			int ret = 0;
			
			if (readyList.j() == 0 || revisionList.j() == 0)
			//*** Lists must be collected before we can specify an index ***
			    BuildRevisionLists();
			
			dbc.h();
			
			// Index 0, or any index past the ready list, has no local record. A bare indexed
			// request is sent instead.
			if (index > readyList.j() - 1 || index < 1)
				//*** Doesn't matter if this is credit or debit matching - we are inquiring on a specific index number ***
			{
				this.SendRevisionRequest(index, revision, "");
			}
			else
			{
				WGF detailRecord = (WGF) detailRecords[readyList.x(index)];
				this.SendRevisionRequest(index, revision, detailRecord.n());
			}
			return ret;
		}
		
		//*** DetailRecord member generator ***
		private int SendRevisionRequest(int index, string revision, string detailRecord) //*** Request type, revision index, and DetailRecord ***
		{
			int ret = 0;
			
			// With no record text, only the index and revision are sent. Otherwise the stored
			// record is re-sent with the revision number put into it.
			if (q(detailRecord) == 0)
				this.J(index, revision);
			else
			{ //*** Collection had a live detail record, use it ***
				//*** Send revision request (5.7.5) - minus the list as we had one already ***
			
				G.co(detailRecord); //*** Get transaction specific settings for the detail record ***
				
				I.k(revision); //*** Put the revision number in ***
			
				//*** Put through detail record ***
				switch (G.J()) {
				case 1:
					this.iW(dbc);
					break;
				default:
					this.iF(dbc);
					break;
				}
			}

			if (X == 1)
			{ //*** TCP/IP mode ***
				this.L(dbc, 3);
			}
			else
			{ //*** lbA mode ***
				if (((WGG) this).G)
					B(dbc);
				else
					this.i(dbc.F(), dbc.i());
				base.i(); //*** Get ACK - ignore DType ***
				((Za) this).B(dbc.u(), dbc.i(), 1);

				if (((WGG) this).G)
					Q(b.F(), b.i());
				else
					this.C(b.F(), b.i());
			}
			lq();
			
			return ret;
		}
	

		/// <summary>
		/// Builds the batch-close packet. Fields are separated by 0x1c and framed by STX and ETX.
		/// The counts are 3 digits, and the batch and transaction numbers are 1 and 3 digits.
		/// Amounts go out as dollars and cents, so 1234 cents is written as "12.34".
		/// </summary>
		public int Y()
		{
			int ret = 0;

			BitPad stringBuff = new BitPad();
			
			dbc.h();

			cwf.i(dbc, (byte) 0x02); //*** STX ***
			cwf.u(dbc, "*");
			cwf.u(dbc, 2, 1);
			cwf.u(dbc, ((WGG) this).u());
			cwf.u(dbc, ".");
			cwf.u(dbc, ((Za) this).w());
			cwf.i(dbc, (byte) 0x23);
			cwf.u(dbc, ((WGG) this).F());
			cwf.i(dbc, (byte) 0x1c);
			cwf.u(dbc, "@");
			cwf.u(dbc, "0");
			cwf.u(dbc, "0");
			cwf.i(dbc, (byte) 0x1c);

			//*** Convert the credit amount to a fixed string ***
			//*** And send it out ***
			FormatAmount(stringBuff, totalRecordsAmount);
			cwf.u(dbc, stringBuff.o());
			
			cwf.i(dbc, (byte) 0x1c);

			cwf.u(dbc, totalRecordsCount, 3); //*** TotalCreditRecords ***

			cwf.i(dbc, (byte) 0x1c);

			cwf.u(dbc, totalDebitCount, 3); //*** TotalDebitRecords ***

			cwf.i(dbc, (byte) 0x1c);



			//*** Convert the debit amount to a fixed string ***
			//*** And send it out ***
			FormatAmount(stringBuff, totalDebitAmount);
			cwf.u(dbc, stringBuff.o());

			cwf.i(dbc, (byte) 0x1c);

			// BatchNumber is followed directly by TransactionNumber in the same field, for example
			// batch 2 and transaction 15 give "2015".
			cwf.u(dbc, R(), 1); //*** BatchNumber ***

			cwf.u(dbc, this.h(), 3);

			cwf.u(dbc, "0"); //*** Server Batch Number field, no batch has been issued yet

			cwf.i(dbc, (byte) 0x1c);

			cwf.u(dbc, "0"); //*** Reserved ***

			cwf.i(dbc, (byte) 0x03); //*** ETX ***

			cwf.J(dbc);
			
			return ret;
		}
		
		//*** This one is for collecting list requests (revision/transaction numbers) ***
		public int o(int startIndex, StringList numbers)
		{
			int ret = 0;
			dbc.h();
			
			cwf.i(dbc, (byte) 0x02); //*** STX ***
			cwf.u(dbc, "*");
			cwf.u(dbc, "2");
			cwf.u(dbc, ((WGG) this).u());
			cwf.u(dbc, ".");
			cwf.u(dbc, ((Za) this).w());
			cwf.i(dbc, (byte) 0x23);
			cwf.u(dbc, ((WGG) this).F());
			cwf.i(dbc, (byte) 0x1c);
			cwf.u(dbc, "@");
			cwf.u(dbc, "0");

			//*** Requesting revision or transaction number lists ***
			cwf.u(dbc, "I");
			cwf.i(dbc, (byte) 0x1c);

			cwf.u(dbc, startIndex, 3); //*** Starting revision or transaction position ***
			for (int i = 0; i < numbers.j(); i++)
			{
			 cwf.i(dbc, (byte) 0x1c);
			 cwf.u(dbc, numbers.o(i));
			}

			cwf.i(dbc, (byte) 0x1c);

			cwf.i(dbc, (byte) 0x03); //*** ETX ***

			cwf.J(dbc);
			
			return ret;
		}


		//*** This one is for an individual requests to an index (to pull a specific one from the collection out) ***
		public int J(int index, string revision)
		{
			int ret = 0;
			dbc.h();
			
			cwf.i(dbc, (byte) 0x02); //*** STX ***
			cwf.u(dbc, "*");
			cwf.u(dbc, "2");
			cwf.u(dbc, ((WGG) this).u());
			cwf.u(dbc, ".");
			cwf.u(dbc, ((Za) this).w());
			cwf.i(dbc, (byte) 0x23);
			cwf.u(dbc, ((WGG) this).F());
			cwf.i(dbc, (byte) 0x1c);
			cwf.u(dbc, "@");
			cwf.u(dbc, revision);

			cwf.u(dbc, "N");
			cwf.i(dbc, (byte) 0x1c);
			cwf.i(dbc, (byte) 0x1c);
			cwf.i(dbc, (byte) 0x1c);
			cwf.i(dbc, (byte) 0x1c);
			cwf.i(dbc, (byte) 0x1c);
			cwf.i(dbc, (byte) 0x1c);

			cwf.u(dbc, R(), 1);
			cwf.u(dbc, index, 3); //*** Indexed Revision Number (index of our collection) ***
			cwf.u(dbc, "0"); //*** Password ID ***
			cwf.i(dbc, (byte) 0x1c);
			cwf.u(dbc, "0"); //*** Reserved ***

			cwf.i(dbc, (byte) 0x03); //*** ETX ***

			cwf.J(dbc);
			
			return ret;
		}
		
		//*** This is for requesting the batch record to be sent back ***
		public int Z()
		{
			int ret = 0;
			dbc.h();
			
			cwf.i(dbc, (byte) 0x02); //*** STX ***
			cwf.u(dbc, "*");
			cwf.u(dbc, "1");
			cwf.u(dbc, ((WGG) this).u());
			cwf.u(dbc, ".");
			cwf.u(dbc, ((Za) this).w());
			cwf.i(dbc, (byte) 0x23);
			cwf.u(dbc, ((WGG) this).F());
			cwf.i(dbc, (byte) 0x1c);
			cwf.u(dbc, "@");
			cwf.u(dbc, "0");

			//*** Requesting the batch record in this context ***
			cwf.u(dbc, "9");
			cwf.i(dbc, (byte) 0x1c);
			cwf.i(dbc, (byte) 0x1c);
			cwf.i(dbc, (byte) 0x1c);
			cwf.i(dbc, (byte) 0x1c);
			cwf.i(dbc, (byte) 0x1c);
			cwf.i(dbc, (byte) 0x1c);
			cwf.u(dbc, "0");

			cwf.i(dbc, (byte) 0x03); //*** ETX ***

			cwf.J(dbc);
			
			return ret;
		}

		//*** Handles the response to the last request ***
		public int lq()
		{
			int ret = 0;

			if (X == 1) { //*** TCP/IP mode ***
				b.Y(base.q);
			}

			BitPad responseType = new BitPad();
			JL tokenizer = new JL();
			byte[] separators = {0x1c}; //*** Field separator ***
			tokenizer.g(b.u(), separators);
			tokenizer.F(false);

			BitPad field = new BitPad();
			field.k(tokenizer.F()); //*** This result defines the response we got (and what we need to do next) ***
			responseType.k(this.u(field.qc(1), 1));
			if (responseType.x("1"))
			{ //*** Specific detail record polling fields ***
				BitPad index = new BitPad();
				BitPad revision = new BitPad();
				index.k(this.u(field.qc(4), 3));
				field.k(tokenizer.F());
				revision.k(this.u(field.o(), 1));
			
				//*** Raise inquiry response event ***
				if (q)
				{ //*** This is for the revision list ***
					string[] inquiryResult = {""};		
					d(index.C(), inquiryResult);
					
					//*** This signals the continuation of requests after the inquiry callback was setup ***
					this.SendRevisionRequest(index.C(), revision.o(), inquiryResult[0]);
				}
				else
				{ //*** Starting without the revision list - use the transaction numbers ***
					SendIndexedRequest(index.C(), revision.o());
				}
			}
			else if (responseType.x("2"))
			{ //*** Specific revision list polling ***
				BitPad listIndex = new BitPad();
				listIndex.k(this.u(field.qc(4), 3));

				if (q)
				{ //*** This is for the revision list ***
					string[] inquiryResult = {""};		
					w(listIndex.C(), inquiryResult);
					
					//*** This signals the continuation of requests after the inquiry callback was setup ***
					SendRevisionListRequest(listIndex.C(), inquiryResult[0]);
				}
				else
				{ //*** Not revision -- we are in transaction numbers mode ***
					SendTransactionListRequest(listIndex.C());
				}
			}
			else
			{
				if (X == 1) {
					((WGG) this).g();
				}
				((WGG) this).w();
			}
	
			return ret;
		}

		//*** This one handles the properties returned from the device ***
		public override int Dm(string response)
		{
			int ret = 0;
			
			JL tokenizer = new JL();
			byte[] separators = {0x1c}; //*** Field separator ***
			tokenizer.g(response, separators);
			tokenizer.F(false);

			BitPad stringBuff = new BitPad();
			stringBuff.k(tokenizer.F()); //*** Result code was already processed as an enum ***
			
			// A status character of "0" sets the debit flag, and only then is the signed amount
			// extracted below.
			czh.w(this.F(this.u(stringBuff.qc(2), 1), "0") == 0); //*** Status code ***
			czh.d(((rP) this).n(this.u(stringBuff.qc(3), 1))); //*** Display Device status ***
			czh.V(((rP) this).n(this.u(stringBuff.qc(4), 3))); //*** Support string revision number index ***
			
			stringBuff.k(tokenizer.F());
			if (stringBuff.J() > 0)
			{
				czh.s(this.u(stringBuff.o(), 16));
				
				stringBuff.k(czh.Q()); //*** Check for non-financial card debit indicator, strip it out, and set the value accordingly ***
				if (czh.C() && (stringBuff.A("CLOSE") || stringBuff.A("DEP")))
				{
					// This keeps the text after the first space and checks for a trailing minus. A
					// trailing minus is moved to the front, so "12.34-" becomes "-12.34".
					stringBuff.l(stringBuff.z(" "));
					stringBuff.F();
					if (stringBuff.F("-"))
					{
						BitPad signedValue = new BitPad();
						signedValue.k("-");
						stringBuff.qj(stringBuff.J() - 1);
						signedValue.p(stringBuff.o());
						czh.h(signedValue.o()); //*** This is sanitized with the \- indicator as a string value ***
					}
					else
					{
						czh.h(stringBuff.o());
					}
				}
			}
			
			stringBuff.k(tokenizer.F());
			if (stringBuff.J() > 0)
			{
				czh.R(this.u(stringBuff.o(), 18));
			}
			
			stringBuff.k(tokenizer.F());
			if (stringBuff.J() > 0)
			{
				czh.J(this.u(stringBuff.o(), 16));
				
				stringBuff.k(czh.Y()); //*** Check for non-financial card debit indicator, strip it out, and set the value accordingly ***
				if (czh.C() && stringBuff.A("DEBIT"))
				{
					stringBuff.l(stringBuff.z(" "));
					stringBuff.F();
					if (stringBuff.F("-"))
					{
						BitPad signedValue = new BitPad();
						signedValue.k("-");
						stringBuff.qj(stringBuff.J() - 1);
						signedValue.p(stringBuff.o());
						czh.k(signedValue.o()); //*** This is sanitized with the \- indicator as a string value ***
					}
					else
					{
						czh.k(stringBuff.o());
					}
				}
			}
			
			return ret;
		}

		//*** Detail record totaling prior to compiling a batch close ***
		private int TallyAmount(string code, string cardType, string amount, string feeAmount)
		{
			int ret = 0;

			//*** Only tally in grouped mode ***
			if (q)
				return 0; //*** /q set, ignore totaling results ***
				
			BitPad stringBuff = new BitPad();
			int i = 0; //*** Stores the conversion of the transaction amount for tally ***

			this.ToCents(stringBuff, amount);
			i = stringBuff.C(); 

			if (this.F(cardType, "C") == 0 || this.F(cardType, "P") == 0)
			{ //*** CREDIT Card specific tally ***

				//*** VOID(5) and FORCE_VOID(7) subtract from our batch amount ***
				//*** RETURN(1), FORCE_RETURN(3) and VOID_RETURN(6) add to our batch amount ***

				if (this.F(code, "1") == 0 || this.F(code, "3") == 0)
				{
					//*** RETURN(1)/FORCE_RETURN(3) transaction ***
					if (q(feeAmount) > 0)
					{
						this.ToCents(stringBuff, feeAmount);
						i -= stringBuff.C();
					}
					totalRecordsAmount += i;
				}
				else if (this.F(code, "2") == 0)
				{
					//*** SALE(2) transaction ***
					if (q(feeAmount) > 0)
					{
						this.ToCents(stringBuff, feeAmount);
						i -= stringBuff.C();
					}
					totalRecordsAmount -= i;
				}
				else if (this.F(code, "5") == 0 || this.F(code, "7") == 0)
				{ //*** VOID(5)/FORCE_VOID(7) transaction ***
					totalRecordsAmount -= i;
				}
				else if (this.F(code, "6") == 0)
				{
					//*** VOID_RETURN(6) transaction ***
					totalRecordsAmount += i;
				}
			}
			else if (this.F(cardType, "D") == 0 || this.F(cardType, "B") == 0 || this.F(cardType, "F") == 0)
			{ //*** Debit card specific sum ***

				if (this.F(code, "1") == 0)
					totalDebitAmount += i;		//*** RETURN(1) transaction ***
				else if (this.F(code, "5") == 0)
					totalDebitAmount -= i;		//*** VOID(5) transaction ***
				else if (this.F(code, "2") == 0)
					totalDebitAmount -= i;		//*** SALE(2) Transaction ***
				else if (this.F(code, "M") == 0)
					totalDebitAmount += i;		//*** Unmatched Refund transaction ***
			}

			return ret;
		}


		//*** Conversion of the decimal value to cents ***
		private int ToCents(BitPad result, string amount)
		{
			int ret = 0;
			
			if (q(amount) == 0)
			{
				result.k("0");
				return 0;
			}
		
			result.k(amount);
			if (!(result.z(".") == result.J() - 3))
				 throw new ru(593, "Amount must be specified with a decimal point and 2 decimal places (cent amount).");
		
			//*** Keep the dollar amount ***
			result.E(0, result.z("."));
			BitPad stringBuff2 = new BitPad();
			stringBuff2.k(amount);
			stringBuff2.l(stringBuff2.z(".") + 1);
		
			result.p(stringBuff2.o()); //*** Append the last two digits back on ***

			return ret;
		}
		
		
		//*** Converts a cent value to a decimal amount ***
		private int FormatAmount(BitPad result, int cents)
		{
			int ret = 0;
			result.N(); //*** Reset sending buffer ***
			BitPad stringBuff2 = new BitPad();
			stringBuff2.w(cents);//*** Must be in cents for this manipulation ***

			//*** A negative amount has to be treated differently ***
			//*** Prepend zeros so that there is at least one dollar digit ***
			if (stringBuff2.A("-"))
			{
			    result.p("-");
			    stringBuff2.qm(1);
			}
			for (int i = stringBuff2.J(); i < 3; i++)
			{
				result.p("0");
			}

			result.p(stringBuff2.o());

			stringBuff2.k(result.o());
			result.E(0, result.J() - 2);
			result.p(".");
			stringBuff2.l(stringBuff2.J() - 2);
			result.p(stringBuff2.o());

			return ret;
		}

		
		//*** Validates the detail records prior to a batch close ***
		private int ValidateDetailRecords()
		{
			int ret = 0;
			if (q)
				throw new ru(593, "Verification of DetailRecords is not available when handling Inquiry requests via events.");


			//*** setup the grouped amount for debit and non-debit transactions ***
			CountDetailRecords();
			
			// Credit records and non-void debit records together must fit within 998.
			if (creditRecordCount + totalDebitCount > 998)
			{
				throw new ru(593, 
				          "Invalid number of DetailRecords.  There is a limit of 998 DetailRecords within a BatchClose transaction.");
			}

			// Debit transaction numbers are placed above the close-batch number, so there must be
			// room for all of them below 999.
			if (this.h() > 999 - totalDebitCount)
				throw new ru(593, 
				          "Invalid number of Debit/EBT Card transactions contained within DetailRecords.  TransactionNumber must be less than 999 minus the total number of Debit/EBT transactions.");
			
			BitPad stringBuff = new BitPad();
			for (int i = 0; i < detailRecords.Count; i++)
			{
				// On the first pass the buffer is empty, so this returns the number at index 0.
				// After that, each call returns the number at index i and checks the remaining
				// records for duplicates.
				this.CheckTransactionNumber(stringBuff.o(), i, stringBuff);
		
				BitPad stringBuff2 = new BitPad();
				WGF detailRecord = (WGF) detailRecords[i];
				G.C(stringBuff2, detailRecord.n(), "/OmahaDetailAggregate/CardType");
				if (stringBuff2.x("F") || stringBuff2.x("B") || stringBuff2.x("D"))
				{

					//*** Debit transaction numbers must be greater than the close batch transaction number ***
					if (stringBuff.C() <= this.h())
					{
						BitPad stringBuff3 = new BitPad();
						stringBuff3.k("Detail record at index ");
						stringBuff3.w(i);
						stringBuff3.p(" contains a Debit/EBT Card TransactionNumber less than or equal to the Close Batch TransactionNumber.  Please see help for more information.");
						throw new ru(593, stringBuff3.o());
					}
				}
				else
				{

					//*** Credit transaction numbers must be less than the close batch transaction number ***
					if (stringBuff.C() >= this.h())
					{
						//*** Allowed when BatchNumber, TransactionNumber and No() are all 0 ***
						if (R() == 0 && this.h() == 0 && No() == 0)
						{
						}
						else
						{
							BitPad stringBuff4 = new BitPad();
							stringBuff4.k("Detail record at index ");
							stringBuff4.w(i);
							stringBuff4.p(" contains a Credit Card TransactionNumber greater than or equal to the Close Batch TransactionNumber.  Please see help for more information.");
							throw new ru(593, stringBuff4.o());
						}
					}
				}
			}

			return ret;
		}


		//*** Checks that the transaction number at an index is not used again ***
		private int CheckTransactionNumber(string previousNumber, int index, BitPad result)
		{
			int ret = 0;

			if (index >= detailRecords.Count)
				return ret;

			if (q(previousNumber) == 0)
			{
				BitPad stringBuff = new BitPad();
				this.GetTransactionNumber(stringBuff, 0);
				result.k(stringBuff.o());
				return 0;
			}

			BitPad stringBuff2 = new BitPad();

			// More efficient to tally all detail records hooked onto the packet for revision validation
			for (int i = index; i < detailRecords.Count; i++)
			{
				BitPad revisionNumberStringBuff = new BitPad();
				this.GetTransactionNumber(revisionNumberStringBuff, i);

				if (this.F(previousNumber, revisionNumberStringBuff.o()) == 0)
				{
					BitPad codeBuff = new BitPad();
					WGF baseDR = (WGF) detailRecords[i];

					G.C(codeBuff, baseDR.n(), "/OmahaDetailAggregate/Revisions/Revision/TransactionCode");
					if (codeBuff.J() == 0)
					   G.C(codeBuff, baseDR.n(), "/OmahaDetailAggregate/TransactionCode");

				
					// A repeated TransactionNumber is allowed only when the matching record's code
					// is "4" or "8". Any other code is rejected as a duplicate.
					if (!codeBuff.x("4") && !codeBuff.x("8"))
					{
						BitPad stringBuff3 = new BitPad();
						stringBuff3.k("DetailRecord at index ");
						stringBuff3.w(index - 1);
						stringBuff3.p(" contains the same TransactionNumber as the DetailRecord at index ");
						stringBuff3.w(i);
						stringBuff3.p(".");
						throw new ru(593, stringBuff3.o());
					}
				}

				if (i == index)
					stringBuff2.k(revisionNumberStringBuff.o());
			}
		
			result.k(stringBuff2.o());
			return ret;
		}


		//*** Reads the TransactionNumber of a detail record ***
		private int GetTransactionNumber(BitPad result, int index)
		{
			int ret = 0;
			WGF detailRecord = (WGF) detailRecords[index];
			BitPad recordText = new BitPad();
			recordText.k(detailRecord.n());
			
			int pos = 0;
			pos = recordText.qw("<TransactionNumber>");
			if (!(pos > 0))
			{
				BitPad stringBuff = new BitPad();
				stringBuff.k("DetailRecord at index ");
				stringBuff.w(index);
				stringBuff.p(" does not contain an TransactionNumber.");
				throw new ru(593, stringBuff.o());
			}
			// 19 is the length of "<TransactionNumber>", so the cut starts at the value just after
			// the tag.
			recordText.E(pos + 19, recordText.qw("</TransactionNumber>"));
			result.k(recordText.o());
		return ret;
		}


		//*** Builds the ready and revision lists from the detail records ***
		private int BuildRevisionLists()
		{
			int ret = 0;
			
			if (creditRecordCount == 0)
			        CountDetailRecords(); //*** Compile transaction/revision numbers and their detail record groups

			readyList.e(); //*** Clear ReadyList ***
			revisionList.e(); //*** Clear revision list ***
			
			// Both lists are sized one past the credit count because they are indexed by
			// transaction number from 1.
			readyList.F(creditRecordCount + 1);
			revisionList.F(creditRecordCount + 1);
			
			for (int i = 0; i < detailRecords.Count; i++)
			{
				BitPad stringBuff = new BitPad();
				this.GetTransactionNumber(stringBuff, i);
				if (stringBuff.C() > 0)
				{
				        // readyList maps a transaction number to its detail-record index.
				        // revisionList maps it to its revision count.
				        readyList.m(stringBuff.C(), i);
				        
				        WGF detailRecord = (WGF) detailRecords[i];
				        G.SE();
			        G.cx(detailRecord.n());
				        int j = 0;
				        j = G.Eh();
				        
				        BitPad codeBuff = new BitPad();
				        G.C(codeBuff, detailRecord.n(), "/OmahaDetailAggregate/TransactionCode");
				        // A record whose top-level code is "4" has one fewer revision counted,
				        // never going below 0.
				        if (codeBuff.x("4") && j > 0)
				           j--;

				        revisionList.m(stringBuff.C(), j);
				}
			}
			return ret;
		}



		//*** Counts the credit and debit detail records ***
		private int CountDetailRecords()
		{
			int ret = 0;
			totalDebitCount = 0; //*** Reset debit tally ***
			creditRecordCount = 0; //*** Reset our global revision list count ***
			for (int i = 0; i < detailRecords.Count; i++)
			{
				BitPad revisionElement = new BitPad();
				BitPad groupingElement = new BitPad();
				
				WGF detailRecord = (WGF) detailRecords[i];
				// The revision's code is preferred, and the record's top-level code is used when
				// the revision has none.
				G.C(revisionElement, detailRecord.n(), "/OmahaDetailAggregate/Revisions/Revision/TransactionCode");
				if (revisionElement.J() == 0)
				   G.C(revisionElement, detailRecord.n(), "/OmahaDetailAggregate/TransactionCode");
				G.C(groupingElement, detailRecord.n(), "/OmahaDetailAggregate/CardType");

				if (groupingElement.x("F") || groupingElement.x("B") || groupingElement.x("D"))
				{ //*** Debit card transaction ***
					// Debit records are counted unless they are voids. Credit records are counted
					// unless their code is "4" or "8", the same codes that may repeat a
					// TransactionNumber.
					if (!revisionElement.x("5"))
					    totalDebitCount++; //*** Tally all but voids ***
				}
				else
				{
					//*** All other detail records of non-debit type get tallied for CreditRecords ***
					if (!revisionElement.x("4") && !revisionElement.x("8"))
					{
						creditRecordCount++;
					}
				}
			}
			return ret;
		}
	}
}
