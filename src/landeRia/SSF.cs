/*
 * Builds and sends credit-card requests of several kinds: Auth, Sale, Return, Force, RepeatSale,
 * Void, Reversal, AVSOnly or CardVerify, Inquire and Adjustment. Each public method checks its
 * inputs and throws vC with code 593 or -1 on a missing value. It passes the fourteen names from
 * GlobalUserName to ExtData to d, and builds an ExtData text through h calls. Then SendTransaction
 * runs the m() checks, calls m with the transact path and has SSx.XL parse the reply into
 * transactionResult. The card l, amount dag, dae and the EMV settings come from SSx, and TB resets
 * all of it.
 */
using System;


namespace landeRia
{
	internal sealed class SSF : SSx 
	{
		/// <summary>
		/// Allowed CardPresent values. XT accepts only these three, and AppendPresentation turns 1
		/// into "True", 2 into "False" and 0 into no Presentation block at all.
		/// </summary>
		private const int PresentUnspecified = 0;
		private const int PresentTrue = 1;
		private const int PresentFalse = 2;

		/// <summary>
		/// Values compared against l.e(). Return and Force rewrite IVR (8) to Manual (4), and
		/// reject 5 and 6 as contactless. PrepareCardTransaction reports 5 and 6 as "Contactless"
		/// when EMV is enabled.
		/// </summary>
		private const int EntryManual = 4;
		private const int EntryContactlessMsr = 5;
		private const int EntryContactlessMag = 6;
		private const int EntryIvr = 8;

		/// <summary>
		/// Holds only 0, 1 or 2, because XT and TB are its only writers.
		/// </summary>
		private int cardPresent;
		/// <summary>
		/// Set only when the SDK object passed to the constructor is an SRk. When it is null, B and
		/// BU drop errors and status messages without raising anything.
		/// </summary>
		internal SRk J = null;
		private vj customerStreet = new vj();
		private vj customerZip = new vj();
		private vj serverId = new vj();
		/// <summary>
		/// The same instance is returned by d(). SendTransaction clears it and XL refills it, so a
		/// caller holding it sees each new reply.
		/// </summary>
		private SSm transactionResult = new SSm();
		private vj tipAmount = new vj();
		private vj customerId = new vj();
		private vj taxAmount = new vj();
		private vj poNumber = new vj();

		/// <summary>
		/// TB runs here so that every field starts from its reset value, including the SSx and base
		/// state it chains to.
		/// </summary>
		public SSF(object pWebPiSDKObject, object pEventObject) : base( pWebPiSDKObject, pEventObject) 
		{
			if ( pWebPiSDKObject is SRk)
				J = (SRk ) pWebPiSDKObject;

			TB();
		}

		public override void B(int piErrorCode, String pstrErrorDescription)
		{
			if (J != null)
				J.FireError(piErrorCode, pstrErrorDescription);
		}

		public void BU(String pstrEventMessage)
		{
			if (J != null)
				J.FireStatus(pstrEventMessage);
		}

		public SSm d()
		{
			return this.transactionResult;
		}

		public string Y()
		{
			return this.customerStreet.K();
		}

		public string P()
		{
			return this.customerZip.K();
		}

		public string R()
		{
			return this.serverId.K();
		}

		public string V()
		{
			return tipAmount.K();
		}

		public string s()
		{
			return this.customerId.K();
		}

		public string q()
		{
			return this.taxAmount.K();
		}
		public String x() 
		{
			return this.poNumber.K();
		}
		public int F() 
		{
			return this.cardPresent;
		}

		/// <summary>
		/// These setters return whatever TI returns for the stored field and do no checking of
		/// their own.
		/// </summary>
		public int Bc(String pstrCustomerID) 
		{
			return this.customerId.TI(pstrCustomerID);
		}

		public int Bk(String pstrStreet) 
		{
			return this.customerStreet.TI(pstrStreet);
		}

		public int BW(String pstrCustomerZip) 
		{
			return this.customerZip.TI(pstrCustomerZip);
		}

		public int BQ(String pstrServerId) 
		{
			return this.serverId.TI(pstrServerId);
		}

		public int BA(String pstrTipAmount) 
		{
			return this.tipAmount.TI(pstrTipAmount);
		}

		public int BZ(String pstrTaxAmount) 
		{
			return this.taxAmount.TI(pstrTaxAmount);
		}
		public int XJ(String pstrPONum) 
		{
			return this.poNumber.TI(pstrPONum);
		}

		/// <summary>
		/// An out-of-range value throws vC(-1) before assignment, so XT(3) leaves the previous
		/// CardPresent in place. Any accepted value returns 0.
		/// </summary>
		public int XT(int piCardPresent) 
		{
			switch(piCardPresent) 
			{
				case PresentUnspecified:
				case PresentTrue:
				case PresentFalse:
					this.cardPresent = piCardPresent;
					break;
				default:
					throw new vC(-1, "Invalid value for CardPresent.");
			}
			return 0;
		}
		/// <summary>
		/// Auth reuses the shared card preparation and differs from AA only in the TransType it
		/// passes.
		/// </summary>
		public int z()
		{
			int iRet = 0;

			this.BI(0);
			this.PrepareCardTransaction("Auth");
			SendTransaction();
			return iRet;
		}

		/// <summary>
		/// Sends TransType "Force" with the given PNRef and no card data. When TL(C()) is zero the
		/// Amount becomes "0", so an unset amount still produces a value.
		/// </summary>
		public int XG(String pstrPNRef)
		{
			int iRet = 0;
			vj strExtData = new vj();

			if (TL( pstrPNRef ) == 0)
				throw new vC(593, "The PNRef parameter is required for Capture transactions.");

			this.BI(0);

			
			h(strExtData, "TermType", BZ());
			h(strExtData, "CVPresence", SPv.PC(this.l.h()));
			h(strExtData, "TipAmt", V());
			h(strExtData, "PONum", x());
			h(strExtData, "TaxAmt", q());

			d("GlobalUserName", this.BW());
			d("GlobalPassword", this.BQ());
			d("TransType", "Force");
			d("CardNum", "");
			d("ExpDate", ""); 
			d("MagData", ""); 
			d("NameOnCard", ""); 
			d("Amount", TL(C()) > 0 ? C() : "0"); 
			d("InvNum", ""); 
			d("PNRef", pstrPNRef); 
			d("Zip", ""); 
			d("Street", ""); 
			d("CVNum", ""); 
			d("ExtData", strExtData.K());  

			SendTransaction();

			return iRet;
		}

		/// <summary>
		/// Return of a card-present sale. The steps run in order: IVR is rewritten to Manual,
		/// contactless is rejected, l.z() runs when l.O() is false, and then ValidateCardData must
		/// pass. ValidateCardData requires card data and a non-zero amount.
		/// </summary>
		public int AT()
		{
			int iRet = 0;
			vj strExtData = new vj();
			this.BI(0);

			// The rewrite comes before the contactless and validation checks, so IVR cards are
			// then judged by the Manual rules.
			if (this.l.e() == EntryIvr)
				this.l.XU(EntryManual);

			if ( (this.l.e() == EntryContactlessMsr) || (this.l.e() == EntryContactlessMag) )
				throw new vC(-1, "Contactless DES is valid only for Sale and AuthOnly Transaction types.");

			if (!l.O())
				this.l.z();

			this.ValidateCardData();

			h(strExtData, "TermType", BZ());
			h(strExtData, "CustomerID", s());
			h(strExtData, "EntryMode", SPv.Ps(this.l.e()));
			// T is true after TB (duplicate checking on), which sends Force "F". Turning
			// DuplicateChecking off sends "T".
			h(strExtData, "Force", this.T ? "F" : "T");
			h(strExtData, "PONum", x());
			h(strExtData, "TaxAmt", q());
			
			AppendPresentation(strExtData);

			// The DeviceCapability block is added only when A (EMVCapable) is set, carrying the
			// PINCapable and ContactOnly flags as true/false.
			if ( this.A ) //EMV Capable
			{
				strExtData.A("<DeviceCapability>\r\n");
				h(strExtData, "PinCapable", this.dad ? "true" : "false");
				h(strExtData, "ContactOnly", this.H ? "true" : "false");
				strExtData.A("\r\n</DeviceCapability>\r\n");
			}

			d("GlobalUserName", this.BW());
			d("GlobalPassword", this.BQ());
			d("TransType", "Return");
			d("CardNum", this.l.N());
			d("ExpDate", this.l.BP());
			d("MagData", this.l.F());
			d("NameOnCard", base.d());
			d("Amount", this.C());
			d("InvNum", "");
			d("PNRef", "");
			d("Zip", "");
			d("Street", "");
			d("CVNum", "");
			d("ExtData", strExtData.K());
			
			SendTransaction();
			return iRet;
		}

		/// <summary>
		/// Refund by reference: a PNRef is required, and an amount is required whenever dag.g() is
		/// zero or dag.Tf matches "0" or "0.00". The card fields go out empty.
		/// </summary>
		public int XL(String pstrPNRef)
		{
			int iRet = 0;
			vj strExtData = new vj();

			this.BI(0);

			if ((pstrPNRef == null) || (TL( pstrPNRef ) == 0))
				throw new vC(593, "The PNRef parameter is required for Refund transactions.");

			if ((dag.g() == 0) || dag.Tf("0") || dag.Tf("0.00"))
				throw new vC(593, "The TransactionAmount property is required for Refund transactions.");

			h(strExtData, "TermType", this.BZ());
			
			d("GlobalUserName", BW() );
			d("GlobalPassword", BQ() );
			d("TransType", @"Return");
			d("CardNum", @"");
			d("ExpDate", @"");
			d("MagData", @"");
			d("NameOnCard", @"");
			d("Amount", C() );
			d("InvNum", "");
			d("PNRef", pstrPNRef );
			d("Zip", @"");
			d("Street", @"");
			d("CVNum", @"");
			d("ExtData", strExtData.K() );

			SendTransaction();
			return iRet;
		}

		/// <summary>
		/// Force with a voice authorization code. The checks run in order: card not null, not
		/// contactless, IVR rewritten to Manual, entry must then be Manual, card number present,
		/// auth code present, amount present. The first failure throws.
		/// </summary>
		public int XI(String pstrVoiceAuthCode)
		{
			int iRet = 0;
			vj strExtData = new vj();

			this.BI(0);
			
			if (l == null)
				throw new vC(-1, "Card property cannot be null.");

			if ((l.e() == EntryContactlessMsr) || ( l.e() == EntryContactlessMag ))
				throw new vC(-1, "Contactless DES is valid only for Sale and AuthOnly Transaction types.");
			

			if ( l.e() == EntryIvr)
				l.XU(EntryManual);

			// Because of the rewrite just above, IVR cards pass this check, and any other entry
			// value is refused.
			if ( l.e() != EntryManual)
				throw new vC(-1, "Card must be manually entered for Force transactions.");						

			if (TL(l.N()) == 0)
				throw new vC(593, "Card number and expiration date are required for a Force transaction.");

			if (TL(pstrVoiceAuthCode) == 0)
				throw new vC(593, "The VoiceAuthCode parameter is required for Force transactions.");

			if (dag.g() == 0)
				throw new vC(593, "The TransactionAmount property is required for Force transactions.");

			h(strExtData, "TermType", this.BZ());
			h(strExtData, "CustomerID", this.s());
			h(strExtData, "EntryMode", SPv.Ps(l.e()));
			h(strExtData, "ServerID", R());
			h(strExtData, "RegisterNum", g());
			h(strExtData, "TipAmt", V());
			h(strExtData, "PONum", x());
			h(strExtData, "TaxAmt", q());
			h(strExtData, "AuthCode", pstrVoiceAuthCode);
			h(strExtData, "Force", this.T ? "F" : "T");

			AppendPresentation(strExtData);

			if ( this.A ) //EMV Capable
			{
				strExtData.A("<DeviceCapability>\r\n");
				h(strExtData, "PinCapable", this.dad ? "true" : "false");
				h(strExtData, "ContactOnly", this.H ? "true" : "false");
				strExtData.A("\r\n</DeviceCapability>\r\n");
			}

			d("GlobalUserName", this.BW());
			d("GlobalPassword", this.BQ());
			d("TransType", "Force");
			d("CardNum", l.N());
			d("ExpDate", l.BP());
			d("MagData", "");
			d("NameOnCard", base.d());
			d("Amount", this.C());
			d("InvNum", K());
			d("PNRef", "");
			d("Zip", "");
			d("Street", "");
			d("CVNum", "");
			d("ExtData", strExtData.K());
			    
			this.SendTransaction();

			return iRet;

		}

		/// <summary>
		/// Sale goes through the same PrepareCardTransaction as Auth, with TransType "Sale".
		/// </summary>
		public int AA()
		{
			int iRet = 0;
            
			this.BI(0);
			
			this.PrepareCardTransaction("Sale");

			this.SendTransaction();

			return iRet;

		}

		/// <summary>
		/// No BI(0) call here, because PrepareReferenceTransaction makes that call itself before
		/// checking the PNRef.
		/// </summary>
		public int XB(String pstrPNRef)
		{
			int iRet = 0;
			
			this.PrepareReferenceTransaction(@"Void", pstrPNRef );

			this.SendTransaction();
			return iRet;
		}

		/// <summary>
		/// Reversal uses the same reference-only request as Void, with TransType "Reversal".
		/// </summary>
		public int XX(String pstrPNRef)
		{
			int iRet = 0;

			this.PrepareReferenceTransaction(@"Reversal", pstrPNRef);

			this.SendTransaction();
			return iRet;
		}

		/// <summary>
		/// RepeatSale resends against an earlier PNRef with the current amount and invoice value
		/// K(). No card fields are sent.
		/// </summary>
		public int Xv(String pstrPNRef)
		{
			int iRet = 0;
			vj strExtDataNode = new vj();
			
			this.BI(0);

			if ((pstrPNRef == null) || (TL( pstrPNRef ) == 0))
				throw new vC(593, "The PNRef parameter is required for RepeatSale transactions.");
			
			h(strExtDataNode, "TermType", this.BZ());
			h(strExtDataNode, "Force", this.T ? "F" : "T");

			d("GlobalUserName", this.BW());
			d("GlobalPassword", this.BQ());
			d("TransType", "RepeatSale");
			d("CardNum", "");
			d("ExpDate", ""); 
			d("MagData", ""); 
			d("NameOnCard", ""); 
			d("Amount", this.C()); 
			d("InvNum", K()); 
			d("PNRef", pstrPNRef); 
			d("Zip", ""); 
			d("Street", ""); 
			d("CVNum", ""); 
			d("ExtData", strExtDataNode.K());
			
			SendTransaction();
			return iRet;
		}

		/// <summary>
		/// Address check: a card number and CustomerZip are required. TransType is "CardVerify"
		/// when W (CardVerify config) is set, and "AVSOnly" otherwise. The amount goes out empty.
		/// </summary>
		public int AW()
		{
			int iRet = 0;
			
			this.BI(0);
			
			vj strExtData = new vj();

			if (l == null)
				throw new vC(593, "Card property cannot be null.");

			if (!l.O())
				this.l.z();
			
			if (TL(l.N()) == 0)
				throw new vC(593, "Card number and expiration date are required for AVSOnly transactions.");

			if (this.customerZip.g() == 0)
				throw new vC(593, "The CustomerZip property is required for AVSOnly transactions.");

			h(strExtData, "TermType", BZ());

			d("GlobalUserName", this.BW());
			d("GlobalPassword", this.BQ());
			d("TransType", base.W ? "CardVerify" : "AVSOnly");
			d("CardNum", l.N());
			d("ExpDate", l.BP());
			d("MagData", "");
			d("NameOnCard", base.d());
			d("Amount", ""); 
			d("InvNum", K());
			d("PNRef", (TL( this.dae.K() ) > 0) ? this.dae.K() : "");
			d("Zip", P()); 
			d("Street", Y()); 
			d("CVNum", this.l.P());
			d("ExtData", strExtData.K());

			SendTransaction();
			// The reply's AJ() value is written into dae. The next card transaction therefore
			// sends it as PNRef, and PrepareCardTransaction skips ValidateCardData while dae.g()
			// is not zero.
			dae.TI( this.transactionResult.AJ() );
			
			return iRet;
		}

		/// <summary>
		/// Balance inquiry needs only a card number. It sends dae as PNRef when TL finds it
		/// non-empty.
		/// </summary>
		public int AJ()
		{
			int iRet = 0;
			
			this.BI(0);

			vj strExtData = new vj();
			
			if (l == null)
				throw new vC(593, "Card property cannot be null.");

			if (TL(l.N()) == 0)
				throw new vC(593, "Card number and expiration date are required for balance inquiry transactions.");

			h(strExtData, "TermType", BZ());

			d("GlobalUserName", this.BW());
			d("GlobalPassword", this.BQ());
			d("TransType", "Inquire");
			d("CardNum", l.N());
			d("ExpDate", l.BP());
			d("MagData", "");
			d("NameOnCard", "");
			d("Amount", ""); 
			d("InvNum", "");
			d("PNRef", (TL( this.dae.K() ) > 0) ? this.dae.K() : "");
			d("Zip", ""); 
			d("Street", ""); 
			d("CVNum", "");
			d("ExtData", strExtData.K());

			SendTransaction();

			return iRet;
		}

		/// <summary>
		/// Tip adjustment: both PNRef and the gratuity are required, and the gratuity goes in
		/// ExtData as TipAmt, not in Amount.
		/// </summary>
		public int j(String pstrPNRef, String pstrGratuityAmount)
		{
			int iRet = 0;
			vj strExtData = new vj();
			
			this.BI(0);

			if ((pstrPNRef == null) || (TL( pstrPNRef ) == 0))
				throw new vC(593, "The PNRef parameter is required for TipAdjustment transactions.");

			if (TL( pstrGratuityAmount ) == 0)
				throw new vC(593, "The GratuityAmount parameter is required for TipAdjustment transactions.");

			h(strExtData, "TermType", this.BZ());
			h(strExtData, "TipAmt", pstrGratuityAmount);
			h(strExtData, "Force", this.T ? "F" : "T");

			d("GlobalUserName", this.BW() );
			d("GlobalPassword", this.BQ() );
			d("TransType", @"Adjustment");
			d("CardNum", @"");
			d("ExpDate", @"");
			d("MagData", @"");
			d("NameOnCard", @"");
			d("Amount", @"");
			d("InvNum", @"");
			d("PNRef", pstrPNRef);
			d("Zip", @"");
			d("Street", @"");
			d("CVNum", @"");
			d("ExtData", strExtData.K() );
			
			SendTransaction();

			return iRet;
		}

		/// <summary>
		/// Clears this class's fields first, then base.TB. That call resets the SSx state,
		/// including replacing the card l, and then the base state.
		/// </summary>
		public override void TB()
		{
			this.customerStreet.A();
			this.customerZip.A();
			this.serverId.A();
			this.customerId.A();
			this.tipAmount.A();
			this.taxAmount.A();
			this.poNumber.A();
			// The customer street, zip and id, the server id, tip, tax and PO number are cleared
			// here.
			this.transactionResult.Bk();
			this.cardPresent = 0;
			base.TB();
		}

		/// <summary>
		/// The order matters here. The base reply L is cleared and the result emptied so that
		/// nothing from an earlier reply survives. m() then throws on a missing UserId, Password or
		/// Server before anything is sent, and XL parses the new reply.
		/// </summary>
		private int SendTransaction()
		{
			int iRet = 0;

			((SSG)this).L.A();
			this.transactionResult.Bk();

			this.U.II();
			this.m();
			this.m("GlobalPay/transact.asmx/ProcessCreditCard");

			this.XL(this.transactionResult);

			return iRet;
		}

		/// <summary>
		/// Fills the request for Auth or Sale but does not send it. The callers call
		/// SendTransaction afterwards.
		/// </summary>
		private int PrepareCardTransaction(String pstrTransactionType)
		{
			int iRet = 0;
			vj strExtData = new vj();

			this.BI(0);

			if (!l.O())
				l.z();

			// With a reference value in dae, the card-data and amount checks are skipped.
			if (dae.g() == 0) 
				ValidateCardData();

			h(strExtData, "TermType", this.BZ());
			h(strExtData, "Force", this.T ? "F" : "T");
			h(strExtData, "CustomerID", this.s());
			h(strExtData, "CVPresence", SPv.PC(this.l.h()));
			h(strExtData, "EMVEnabled", this.A ? "True" : "False");
			
			// With EMV enabled, EntryMode comes from the card entry (contactless) or from dac. In
			// the branch taken when D returns 0, kiosk sources 2 and 3 fall to the default and
			// throw. The other branch maps them to EMVKiosk and EMVKioskContactless.
			if (this.A ) //EMV Capable
			{
				if (this.D(pstrTransactionType, "Auth") == 0)
				{            
					if ((this.l.e() == EntryContactlessMsr) || (this.l.e() == EntryContactlessMag)  )
					{
						h(strExtData, "EntryMode", "Contactless");
					}
					else
					{
						switch(this.h())
						{
							case EmvSourceEmv:
								h(strExtData, "EntryMode", "EMV");
								break;
							case EmvSourceContactless:
								h(strExtData, "EntryMode", "EMVContactless");
								break;
							case EmvSourceSwipedFallback:
								h(strExtData, "EntryMode", "EMVSwipe");
								break;
							case EmvSourceManual:
								h(strExtData, "EntryMode", "EMVManual");
								break;
                            default:
								throw new vC(-1, "Invalid EMVEntryDataSource for this transaction type.");                                
                        }
					}

              }
              else
              {
          
				if ((this.l.e() == EntryContactlessMsr) || (this.l.e() == EntryContactlessMag))
				{
                        h(strExtData, "EntryMode", "Contactless");
				}
				else
				{
					switch (this.h())
					{
						case EmvSourceEmv:
							h(strExtData, "EntryMode", "EMV");
							break;
						case EmvSourceContactless:
							h(strExtData, "EntryMode", "EMVContactless");
							break;
						case EmvSourceKiosk:
							h(strExtData, "EntryMode", "EMVKiosk");
							break;
						case EmvSourceKioskContactless:
							h(strExtData, "EntryMode", "EMVKioskContactless");
							break;
						case EmvSourceSwipedFallback:
							h(strExtData, "EntryMode", "EMVSwipe");
							break;
						case EmvSourceManual:
							h(strExtData, "EntryMode", "EMVManual");
							break;
						default:
							throw new vC(-1, "EMVEntryDataSource must be specified.");
					}
				}
					
              }

				strExtData.A("<DeviceCapability>\r\n");
				h(strExtData, "PinCapable", this.dad ? "true" : "false");
				h(strExtData, "ContactOnly", this.H ? "true" : "false");
				strExtData.A("\r\n</DeviceCapability>\r\n");
			}
			else
			{
				// Without EMV, EntryMode is just the card's entry value as SPv.Ps renders it.
				h(strExtData, "EntryMode", SPv.Ps(this.l.e()));
			}
              
			// EMVData, Pin and KeySerialNumber are added only when SSx's L (set through the
			// EMVData config) has a non-zero g().
			if (this.L.g() > 0) 
			{
				h(strExtData, "EMVData", N());
				h(strExtData, "Pin", base.s());
				h(strExtData, "KeySerialNumber", j());
			}

			h(strExtData, "ServerID", R());
			h(strExtData, "RegisterNum", g());
			h(strExtData, "TipAmt", V());
			h(strExtData, "PONum", x());
			h(strExtData, "TaxAmt", q());

			AppendPresentation(strExtData);
			
			d("GlobalUserName", this.BW());
			d("GlobalPassword", this.BQ());
			d("TransType", pstrTransactionType);
			d("CardNum", l.N());
			d("ExpDate", l.BP());
			d("MagData", l.F());
			d("NameOnCard", base.d());
			d("Amount", this.C());
			d("InvNum", K());
			// PNRef is sent only when dae is non-empty by TL, so a plain card sale sends an empty
			// PNRef.
			d("PNRef", (TL( this.dae.K() ) > 0) ? this.dae.K() : "");
			d("Zip", P());
			d("Street", Y());
			d("CVNum", l.P());
			d("ExtData", strExtData.K());

			return iRet;

		}

		/// <summary>
		/// Builds a request that carries only TermType, the credentials, the type and the PNRef.
		/// With type "Void" and no PNRef it throws 593 with the text "The PNRef parameter is
		/// required for Void transactions."
		/// </summary>
		private int PrepareReferenceTransaction(String pstrTransactionType, String pstrPNRef)
		{
			int iRet = 0;

			BI(0);

			vj strExtData = new vj();

			if ((pstrPNRef == null) || (TL( pstrPNRef ) == 0))
			{
				vj strBuffer = new vj();
				strBuffer.TI("The PNRef parameter is required for ");
				strBuffer.A(pstrTransactionType);
				strBuffer.A(" transactions.");
				throw new vC(593, strBuffer.K());
			}

			h(strExtData, "TermType", BZ());

			d("GlobalUserName", this.BW());
			d("GlobalPassword", this.BQ());
			d("TransType", pstrTransactionType);
			d("CardNum", "");
			d("ExpDate", "");
			d("MagData", "");
			d("NameOnCard", "");
			d("Amount", "");
			d("InvNum", "");
			d("PNRef", pstrPNRef);
			d("Zip", "");
			d("Street", "");
			d("CVNum", "");
			d("ExtData", strExtData.K());
			
			return iRet;
		}

		/// <summary>
		/// Unspecified returns before anything is appended. For cardPresent 2, h adds CardPresent
		/// "False" between Presentation tags.
		/// </summary>
		private int AppendPresentation(vj strExtData)
		{
			int iRet = 0;
			string strCardPresent = @"";
			
			switch (this.cardPresent) 
			{
				case PresentTrue: 
					strCardPresent = @"True";
					break;
				case PresentFalse: 
					strCardPresent = @"False";
					break;
				case PresentUnspecified: 
					return iRet;
			}

			strExtData.A("<Presentation>");
			h(strExtData, "CardPresent", strCardPresent);
			strExtData.A("</Presentation>");
			return iRet;
		}
		
		/// <summary>
		/// Manual and IVR entry need a card number. Every other entry value, contactless included,
		/// needs l.F() instead. The amount must also be present and not "0" or "0.00".
		/// </summary>
		private int ValidateCardData()
		{
			if (this.l == null)
				throw new vC(-1, "Card property cannot be null.");

			if ( (this.l.e() == EntryManual) || (l.e() == EntryIvr))
			{
				if ( TL(this.l.N()) == 0 )
					throw new vC(-1, "When the Card EntryDataSource is set to Manual or IVR, the Card Number and expiration date must be specified.");
			}
			else
			{
				if (TL(this.l.F()) == 0)
					throw new vC(-1, "When the Card EntryDataSource is set to MagneticStripe or Kiosk, the MagneticStripe must be specified.");
			}
				
			if ((dag.g() == 0) || dag.Tf("0") || dag.Tf("0.00"))
				throw new vC(593, "The TransactionAmount property is required for Sale and AuthOnly transactions.");

			// Swipe and keyed fallback sources (4 and 5) are refused unless A (EMVCapable) is set.
			if ( (this.dac == EmvSourceSwipedFallback) || (this.dac == EmvSourceManual))
			{
				if (!this.A)
					throw new vC(-1, "When processing swipe or keyed fallback transactions, the EMVCapable configuration setting must be set to True.");
			}

			return 0;
		}

		/// <summary>
		/// CardPresent is read as its number and written through XT, so an invalid value throws.
		/// Every other name goes to SSx.TT.
		/// </summary>
		protected internal override string TT(vE pvevConfigVariable)
		{
			if (pvevConfigVariable.h("CardPresent"))
			{
				if (pvevConfigVariable.d())
					return this.F().ToString() ?? "";
				else
				{
					this.XT(pvevConfigVariable.P());					
					return "";
				}
			}
			else return base.TT(pvevConfigVariable);
		}


	}
}
