/*
 * Models an EBT transaction that keeps the benefit type, the industry and the EBT-specific fields,
 * builds the request message and reads the EBT/eWIC parts of the reply. A request is checked by
 * Br, built by BJ as fixed-order groups appended to one vj, and the reply is parsed by BG into the
 * balance object and the eWIC balance and error lists. BW later copies those balances into the
 * base response, and BS empties them again. TB restores all defaults and runs during construction.
 * Status and error events are forwarded to the owning SRD, if there is one.
 */
using System;

namespace landeRia
{
	/// <summary> EBT transaction class
	/// </summary>
	internal sealed class SQE : SQh
	{
		// Industry
		private int industry = 0;
		
		// EBT
		private int benefitType = 0;
		
		// EBT fields		
		private vj merchantFnsNumber = new vj();
		private vj voucherNumber = new vj();
		private vj voucherAuthCode = new vj();
		private vj cardSequenceNumber = new vj();
		
		// EBT response members
		private SQn balanceResponse = new SQn();
		/// <summary>
		/// Set only when the owner passed to the constructor is an SRD. Every event override at the
		/// end of the class forwards through it, so without an SRD owner the events are dropped.
		/// </summary>
		private SRD component = null;
		private SPC ewicDetails = new SPC(); // EWIC Details
		private SPC ewicBalances = new SPC(); // EWIC Balance Data
		private SPC ewicErrors = new SPC(); // EWIC Error Data
		
		public SQE(object owner, object state) : base(owner, state)
		{
			if (owner is SRD)
				component = (SRD)owner;
			
			// TB resets every field to its default. A vC thrown during that reset is swallowed, so
			// construction still completes.
			try
			{
				TB();
			}
			catch (vC)
			{
			}
		}
		#region Public methods ...
		public SPC BU()
		{
			return ewicDetails;
		}


		public SPC Bc()
		{
			return ewicBalances;
		}

		
		public SPC Bk()
		{
			return ewicErrors;
		}


		/// <summary>
		/// Fills the base response object with the seven balance and expiration values that BG
		/// stored in balanceResponse. They are empty if BG has not run since the last BS.
		/// </summary>
		public SQn BW()
		{
			SQn response = (SQn) base.Bc();

			response.BM(balanceResponse.P());
			response.BS(balanceResponse.s());
			response.Bk(balanceResponse.Y());
			response.Bo(balanceResponse.C());
			response.BU(balanceResponse.w());
			response.Bc(balanceResponse.m());
			response.BW(balanceResponse.b());
			
			return response;
		}


		protected internal int BQ()
		{
			return ewicDetails.Count;
		}


		public int w(int index)
		{
			return ((SQm) ewicDetails[index]).s();
		}


		public System.String P(int index)
		{
			return ((SQm) ewicDetails[index]).t();
		}


		public System.String h(int index)
		{
			return ((SQm) ewicDetails[index]).m();
		}


		public System.String e(int index)
		{
			return ((SQm) ewicDetails[index]).g();
		}


		/// <summary>
		/// Returns 0 only for a valid index that is also below 50, the same cap used by the loops
		/// in Bw and XL. Example: with 3 details, index 3 throws code 432.
		/// </summary>
		public int u(int index)
		{
			if ((index >= 0 && index < BQ()) && (index < 50))
			{					
				return 0;
			}

			throw new vC(432, "Invalid index.");	
		}
		

		/// <summary>
		/// Accepts only 0, 1 or 2. XI maps these to the EBTType text; any other value throws and
		/// leaves the current type unchanged.
		/// </summary>
		public int q(int type)
		{
			if (type == 0 || type == 2 || type == 1)
				benefitType = type;
			else
				throw new vC(- 1, "Invalid benefit type.");
	  		
			return 0;  
		}

		
		/// <summary>
		/// Null clears the field to an empty string instead of failing. Other values longer than 7
		/// (as measured by TL) throw before anything is stored. N, g and O follow the same pattern
		/// with limits of 3, 10 and 8.
		/// </summary>
		public int F(System.String value)
		{				
			if (value == null)
				return merchantFnsNumber.TI("");
			else
			{
				// Confirm length is within range
				if (TL(value) > 7)
					throw new vC(593, "Merchant Food and Nutrition Service (FNS) Number can be a maximum of 7 characters in length.");
			}
				
			// Ok
			return merchantFnsNumber.TI(value);
		}
		
		
		public int N(System.String value)
		{
			if (value == null)
				return cardSequenceNumber.TI("");
			else
			{
				// Confirm length is within range
				if (TL(value) > 3)
					throw new vC(593, "The EBTCardSequenceNumber may not be greater than 3 characters in length.");
			}
				
			// Ok
			return cardSequenceNumber.TI(value);
		}


		public int g(System.String value)
		{
			if (value == null)
				return voucherNumber.TI("");
			else
			{
				// Confirm length is within range
				if (TL(value) > 10)
					throw new vC(593, "The VoucherNumber may not be greater than 10 characters in length.");
			}
				
			// Ok
			return voucherNumber.TI(value);
		}



		public int O(System.String value)
		{
			if (value == null)
				return voucherAuthCode.TI("");
			else
			{
				// Confirm length is within range
				if (TL(value) > 8)
					throw new vC(593, "The VoucherAuthCode may not be greater than 8 characters in length.");
			}
				
			// Ok
			return voucherAuthCode.TI(value);
		}

		/// <summary>
		/// Converts the local industry 0/1 to the base value 1/2. An invalid type throws before
		/// industry is written, so local and base stay in agreement. The return value is always 0.
		/// </summary>
		public override int Bv(int type)
		{
			int result = 0;

			// Map the industry type to the base industry value:
			// type 0 -> 1, type 1 -> 2

			if (type == 0)
				base.Bv(1);				
			else if (type == 1)
				base.Bv(2);
			else
				throw new vC(593, "Invalid industry type.");
			
			industry = type;

			return result;
		}


		public override int Bp()
		{
			return industry;
		}


		public int BA()
		{
			return benefitType;
		}


		public System.String BZ()
		{
			return merchantFnsNumber.K();
		}
		
		
		public System.String XJ()
		{
			return voucherNumber.K();
		}
		
		
		public System.String XT()
		{
			return voucherAuthCode.K();
		}
 
		
		public System.String XG()
		{
			return cardSequenceNumber.K();
		}




		/// <summary>
		/// Clears only reply data: the eWIC balance and error lists and the balance amounts.
		/// ewicDetails holds request input and is left as is.
		/// </summary>
		public override int BS()
		{
		    ewicBalances.l( (System.Int32)0 );
		    ewicErrors.l( (System.Int32)0 );
		    balanceResponse.t();

			return base.BS();
		}


		/// <summary>
		/// Runs base.TB first, so the EBT defaults set after it take precedence over anything the
		/// base reset. It ends with BS, which also clears the reply data.
		/// </summary>
		public override void TB()
		{
			base.TB();
			// Default member values
			
			Bv(0);			
			Ps("EBT");

			// SNAP by default
			q(0); 
		    
			// Clear fields
			merchantFnsNumber.A();
			voucherNumber.A();
			voucherAuthCode.A();
			cardSequenceNumber.A();

			// Clear balance amount fields
			Pj("");
			V("");

			BS();
		}


		public override void BE(System.String value)
		{
			base.BE(value);

			// Reverses the mapping in Bv after the base has parsed the value: base 1 becomes 0 and
			// base 2 becomes 1. A base value of 0 leaves industry unchanged, and any other value
			// throws.
			if (base.Bp() != 0)
			{
				switch (base.Bp())
				{
				
					case 1:
						industry = 0;
						break;

					case 2:
						industry = 1;
						break;

					default:
						throw new vC(593, "Invalid industry type.");
				}
			}
		}


		protected internal override System.String TT(vE value)
		{
			return base.TT(value);
		}


		/// <summary>
		/// The order of these calls sets the order of the groups inside the message. rD runs only
		/// after TB(message, target) has received the finished message.
		/// </summary>
		public override int BJ(GF target)
		{
			// Local variables
			vj message = new vj();
		
			// Begin
			BT(message);
			
			s(message);
			
			PA(message);
			// The PIN group is added only for these cvi values.
			if (this.cvi == 1 || this.cvi == 3 || this.cvi == 5 || this.cvi == 6 || this.cvi == 2)
			{
				BD(message);
			}
			x(message);
			PH(message);
			z(message);
			Bw(message);
			Bn(message);
			TB(message, target);
			
			// Finished initializing
			rD();
			
			return 0;
		}
		

		/// <summary>
		/// Checks the benefit type against the transaction kind, then defers to the base checks. XI
		/// returns an empty string only when the benefit type is outside 0 to 2.
		/// </summary>
		public override int Br()
		{

			if (TL(XI()) == 0)
				throw new vC(593, "The EBTType is required for EBT transactions.");

			// EBT Transaction Checks
			if (cvi == 5) // Refund
			{		
				if (BA() != 1) // 1 = Food Stamp
					throw new vC(593, "Refunds are allowed only for Food Stamp transactions.");
			}				
			
			// EBT Transaction Checks
			if (cvi == 19)
			{				
				if (BA() == 0) // 0 = EBT Cash
					throw new vC(593, "VoucherClear are allowed only for EBTCash transactions.");
			}				
						
			if (cvi == 1 || cvi == 2)
			{
				if (BA() != 2) // 2 = eWIC
					throw new vC(593, "Authorizations and Completions are allowed only for eWIC transactions.");
			}


			// Check if VoucherClear
			if (cvi == 19)
			{
 				if (TL(voucherNumber.K()) <= 0)
					throw new vC(593, "VoucherNumber is required for VoucherClear transactions.");
			}
						
			// Check cashback on eWIC			
			if (BA() == 2)
			{				
				if (j(Xr()) != 0)
				{
					throw new vC(593, "eWIC does not support Cash Back to participants.");
				}	
			}		
						
			return base.Br();
		}
		
		
		/// <summary>
		/// After the base step, each value is reconciled with the settings object from base.BW().
		/// When the setting is empty, the local value is written into it. Otherwise the setting is
		/// applied through the local setter, such as F or N, so that its length checks run and can
		/// throw.
		/// </summary>
		protected internal override void Bo()
		{
			base.Bo();

			if (base.BW().yf() == - 1)
			{
				base.BW().yr(BA());
			}
			else 
			{
				q(base.BW().yf());
			}

			// Option?  If not specified, copy.			
			if (BA() == 1 || BA() == 2)
			{
				if (TL(base.BW().yy()) == 0)
				{
					base.BW().yf(BZ());
				}
				else 
				{
					F(base.BW().yy());
				}
			}
			// Option?  If not specified, copy.			
			if (BA() == 1)
			{
				if (TL(base.BW().yH()) == 0)
				{
					base.BW().yp(XG());
				}
				else 
				{
					N(base.BW().yH());
				}
			}		
			
			// Option?  If not specified, copy.			
			if (BA() == 2)
			{
				if (TL(base.BW().yp()) == 0)
				{
					base.BW().yy(XL());
				}
				else 
				{
					BP(base.BW().yp());
				}
			}
			
			// Option?  If not specified, copy.			
			if (TL(base.BW().yE()) == 0)
			{
				base.BW().yH(XU());
			}
			else 
			{
				V(base.BW().yE());
			}

			// Option?  If not specified, copy.
			if (TL(base.BW().yD()) == 0)
			{				
				base.BW().yE(Xc());
			}
			else 
			{
				Pj(base.BW().yD());
			}
		}
		

		/// <summary>
		/// The PR group is omitted when cvi is 6.
		/// </summary>
		protected internal void s(vj message)
		{
			if (this.cvi != 6)
				PR(message);
		}


		protected internal override void BD(vj message)
		{
			// <PINGrp>
			message.A("<PINGrp>");
			
			base.J.q( message, "PINData", XU() );
			base.J.q( message, "KeySerialNumData", Xc() ); 

			// </PINGrp>
			message.A("</PINGrp>");
		}
		

		/// <summary>
		/// The Pe group is omitted when cvi is 2 or 6.
		/// </summary>
		protected internal void x(vj message)
		{
			if (this.cvi != 2 && this.cvi != 6)
				Pe(message);
		}


		protected internal void z(vj message)
		{
			// <EBTGrp>
			message.A("<EbtGrp>");

			base.J.q( message, "EBTType", XI() );

			// Check MerchFNSNum support
			if (BA()==1 || BA()==2)
			{
				if (this.cvi != 1 && this.cvi != 2 && this.cvi != 6)
				{
					base.J.q( message, "MerchFNSNum", BZ() );
				}
			}

			// The card sequence number is sent only for benefit type 1, and only when
			// base.XJ().F() is empty and W(rA(), "01", 2) returns 0.
			if (BA() == 1)
			{
   			    // Only for SNAP
   			    if ( TL(base.XJ().F()) <= 0 && W(rA(), "01", 2) == 0 )
   			    {
   			        base.J.q( message, "EBTCardSeqNum", XG() );					
   			    }
   			}
		
			// Check Voucher Support
			if ((BA()==1 || BA()==2) && this.cvi == 19)
				base.J.q( message, "VoucherNum", XJ() );

			// </EBTGrp>
			message.A( "</EbtGrp>" );
		}

		/// <summary>
		/// Item details are sent only for benefit type 2 with one of the listed cvi values. The cvi
		/// 7 case also depends on the base BA and BZ values.
		/// </summary>
		protected internal void Bw(vj message)
		{
			// eWIC details
			if (BA() == 2 && (this.cvi == 2 || this.cvi == 3 || this.cvi == 19 || (this.cvi == 7 && base.BA() == 1 && (base.BZ() == 1 || base.BZ() == 3))))
			{					
				// Entries past the 50th are silently left out of the message.
				vj details = new vj();

				// Iterate through the eWIC detail array
				for (int i = 0; i < BQ() && i < 50; i++)
				{
					u(i);
					
					// <EWICDetGrp>
					details.A("<EWICDetGrp>");
					base.J.x( details, "UPCPLUInd", w(i));					
					base.J.q( details, "UPCPLUData", P( i ) );
					base.J.q( details, "UPCPrice", h( i ) );
					base.J.q( details, "UPCQty", e( i ) );

					// </EWICDetGrp>
					details.A("</EWICDetGrp>");
				}

				A(message, details, "<EWICDetGrp>");
			}
		}


		/// <summary>
		/// For cvi 19 this class builds its own OrigAuthGrp from the voucher auth code instead of
		/// using the base group.
		/// </summary>
		protected internal override void Bn(vj message)
		{
			// Voucher Clear

			// Check if VoucherClear
			if (this.cvi == 19)
			{
				// Add orig authid				
				vj group = new vj();

				// <OrigAuthGrp>
				group.A("<OrigAuthGrp>");
				
				base.J.q( group, "OrigAuthID", voucherAuthCode.K() );
	
				// </OrigAuthGrp>
				group.A("</OrigAuthGrp>");
			
				// Add orig authid to finished response
				A(message, group, "<OrigAuthGrp>");
				
			}
			else
				base.Bn(message);
		}


		/// <summary>
		/// Serializes up to 50 entries of ewicDetails as a sequence of EWICDetail elements. With no
		/// entries it returns an empty string.
		/// </summary>
		public System.String XL()
		{
			// Local variables
			vj details = new vj();
		
			// Iterate through the eWIC detail array
			for (int i = 0; i < BQ() && i < 50; i++)
			{
				u(i);
				
				// <EWICDetail>
				details.A("<EWICDetail>");
				base.J.x( details, "UPCPLUInd", w(i));					
				base.J.q( details, "UPCPLUData", P( i ) );
				base.J.q( details, "UPCPrice", h( i ) );
				base.J.q( details, "UPCQty", e( i ) );
				
				// </EWICDetail>
				details.A("</EWICDetail>");
			}

			return details.K();
		}


		/// <summary>
		/// Loads ewicDetails from XML. The document must contain /EWICDetails/EWICDetail/,
		/// otherwise the current list is kept unchanged.
		/// </summary>
		public void BP(System.String xml)
		{
			ki parser = new ki(null, new System.Object());
		
			parser.Wd(true);
			parser.j(xml);

			vj path = new vj();
			path.TI("/EWICDetails/EWICDetail/");
		
			if (parser.WN(path.K()))
			{
				parser.Wk("/EWICDetails");
				
				int count = parser.IE();
		
				SPC nodes = parser.Iv();
				// The list is replaced, not merged, but only once the path check above has passed.
				ewicDetails.Clear();

				for (int index = 0; index < count; index++)
				{
					kh node = (kh) nodes[index];	
					
					// Child elements with other names are skipped. The [%i] lookups use the child
					// position, so index stays aligned with nodes[index] even when children are
					// skipped.
					if (D(node.P(), "EWICDetail") == 0)
					{
						SQm detail = new SQm();
										
						detail.P(j(crd.P(parser, "/EWICDetails/[%i]/UPCPLUInd", index)));
						detail.s(crd.P(parser, "/EWICDetails/[%i]/UPCPLUData", index));
						detail.C(crd.P(parser, "/EWICDetails/[%i]/UPCPrice", index));
						detail.w(crd.P(parser, "/EWICDetails/[%i]/UPCQty", index));
						
						ewicDetails.Add(detail);
					}
				}
			}
		}


		/// <summary>
		/// The empty string is reached only for a benefit type other than 0, 1 or 2.
		/// </summary>
		private System.String XI()
		{
			switch (BA())
			{
			
				case 0:
					return "EBTCash";

				case 2:
					return "eWIC";
				
				case 1:
					return "SNAP";
			}
			
			return "";
		}
	

		/// <summary>
		/// Adds the reply's EBT data to the current state and then lets the base parse the same
		/// response. The lists are appended to, not replaced, so BS must clear them between
		/// transactions.
		/// </summary>
		public override int BG(System.String response)
		{
			ki parser = new ki(null, new System.Object());
		
			parser.Wd(true);
			parser.j(response);

			vj path = new vj();
			path.TI("/GMF/EBTResponse/EWICGrp");
		
			if (parser.WN(path.K()))
			{
				// The expiration date is taken from the EWICGrp element only.
				balanceResponse.BW(crd.W(parser, path.K(), "/EBenExDt"));
			}

			if (parser.WN("/GMF/EBTResponse/EWICBalInfoGrp") || parser.WN("/GMF/EBTResponse/EWICDetGrp") || parser.WN("/GMF/EBTResponse/AddtlAmtGrp"))
			{
				parser.Wk("/GMF/EBTResponse");
				int count = parser.IE();

				SPC nodes = parser.Iv();

				// Each child of EBTResponse is matched by name, and children with any other name
				// are ignored.
				for (int index = 0; index < count; index++)
				{
					kh node = (kh) nodes[index];
					
					if (D(node.P(), "EWICBalInfoGrp") == 0)
					{
						SQx balance = new SQx();
						
						balance.b(crd.P(parser, "/GMF/EBTResponse/[%i]/PBCatCd", index));
						balance.R(crd.P(parser, "/GMF/EBTResponse/[%i]/PBSubCatCd", index));
						balance.O(crd.P(parser, "/GMF/EBTResponse/[%i]/PBQty", index));
						
						ewicBalances.Add(balance);
					}
					else if (D(node.P(), "EWICDetGrp") == 0)
					{
						SSL error = new SSL();

						error.BU(crd.P(parser, "/GMF/EBTResponse/[%i]/UPCPLUInd", index));
						error.Bc(crd.P(parser, "/GMF/EBTResponse/[%i]/UPCPLUData", index));
						error.Bk(crd.P(parser, "/GMF/EBTResponse/[%i]/UPCPrice", index));
						error.BW(crd.P(parser, "/GMF/EBTResponse/[%i]/UPCQty", index));
						error.BQ(crd.P(parser, "/GMF/EBTResponse/[%i]/ActionCd", index));
						error.BA(crd.P(parser, "/GMF/EBTResponse/[%i]/OrigPrice", index));
						error.BZ(crd.P(parser, "/GMF/EBTResponse/[%i]/OrigQty", index));

						ewicErrors.Add(error);
					}
					else if (D(node.P(), "AddtlAmtGrp") == 0)
					{
						// An amount is stored only when both the account type and the amount type
						// match. Example: AddAmtAcctType "SNAP" with AddAmtType "EndingBal" stores
						// AddAmt as the SNAP ending balance, which BW reads through Y(). Unmatched
						// combinations are dropped.
						if(D(crd.P(parser, "/GMF/EBTResponse/[%i]/AddAmtAcctType", index), "SNAP") == 0)
						{
							if(D(crd.P(parser, "/GMF/EBTResponse/[%i]/AddAmtType", index), "AvailBal") == 0)
							{
								balanceResponse.BM(crd.P(parser, "/GMF/EBTResponse/[%i]/AddAmt", index));
							}
							else if(D(crd.P(parser, "/GMF/EBTResponse/[%i]/AddAmtType", index), "BegBal") == 0)
							{
								balanceResponse.BS(crd.P(parser, "/GMF/EBTResponse/[%i]/AddAmt", index));
							}
							else if(D(crd.P(parser, "/GMF/EBTResponse/[%i]/AddAmtType", index), "EndingBal") == 0)
							{
								balanceResponse.Bk(crd.P(parser, "/GMF/EBTResponse/[%i]/AddAmt", index));
							}
						}
						else if(D(crd.P(parser, "/GMF/EBTResponse/[%i]/AddAmtAcctType", index), "CashBenefit") == 0)
						{
							if(D(crd.P(parser, "/GMF/EBTResponse/[%i]/AddAmtType", index), "AvailBal") == 0)
							{
								balanceResponse.Bo(crd.P(parser, "/GMF/EBTResponse/[%i]/AddAmt", index));
							}
							else if(D(crd.P(parser, "/GMF/EBTResponse/[%i]/AddAmtType", index), "BegBal") == 0)
							{
								balanceResponse.BU(crd.P(parser, "/GMF/EBTResponse/[%i]/AddAmt", index));
							}
							else if(D(crd.P(parser, "/GMF/EBTResponse/[%i]/AddAmtType", index), "EndingBal") == 0)
							{
								balanceResponse.Bc(crd.P(parser, "/GMF/EBTResponse/[%i]/AddAmt", index));
							}
						}
					}
				}
			}

			return base.BG(response);
		}
		#endregion
		
		
		#region Event protocols ...
		/// <summary>
		/// These event overrides all do nothing when no SRD owner was supplied.
		/// </summary>
		public override void BL(System.String status)
		{
			if (component != null)
				component.FireStatus(status); 
		}


		public override void B(int code, System.String description)
		{
			if (component != null)
				component.FireError(code, description);  
		}


		public override void v(int code, System.String description)
		{
			if (component != null)
				component.FireConnected(code, description); 
		}


		public override void y(int code, System.String description)
		{
			if (component != null)
				component.FireDisconnected(code, description);  
		}


		public override void BI(byte[] data)
		{
			if (component != null)
				component.FireDataPacketIn(data);        
		}


		public override void BB(byte[] data)
		{
			if (component != null)
				component.FireDataPacketOut(data); 
		}
		#endregion
	}
}
