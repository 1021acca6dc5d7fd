/*
 * Holds the card, amount and EMV state shared by the transaction builders and parses a transaction
 * reply. Setters and config names write the vj fields, the SPy card l and the EMV flags, and TB
 * resets them after base.TB. XL reads the base reply text into an SSm result, and its ExtData part
 * is wrapped and parsed a second time. TT maps config names to fields in a chain, passing unknown
 * names to the base class.
 */
namespace landeRia
{
	internal class SSx : SSG
	{
		/// <summary>
		/// EMV entry sources. XG accepts only 0 to 5, and SSF maps them to EntryMode texts.
		/// </summary>
		protected const int EmvSourceEmv = 0;
		protected const int EmvSourceContactless = 1;
		protected const int EmvSourceKiosk = 2;
		protected const int EmvSourceKioskContactless = 3;
		protected const int EmvSourceSwipedFallback = 4;
		protected const int EmvSourceManual = 5;

		/// <summary>
		/// Set through config: T by DuplicateChecking (true after TB), A by EMVCapable, dac by
		/// EMVEntryDataSource, W by CardVerify, dad by PINCapable and H by ContactOnly.
		/// </summary>
		protected internal bool T;
		protected internal bool A;
		protected internal int dac;
		protected internal bool W;
		protected internal bool dad;
		protected internal bool H;
		/// <summary>
		/// Used by BZ and XJ with limits 999 and 16. It hides the base J, and XL uses base.J for
		/// reply reads.
		/// </summary>
		protected internal SPv J = new SPv();
		/// <summary>
		/// Written through the EMVData config and read by N(). It hides SSG's L, which XL reads as
		/// the reply text through base.L.
		/// </summary>
		protected internal vj L = new vj();
		protected internal vj daa = new vj();
		protected internal vj dab = new vj();
		/// <summary>
		/// Written by BA and the PNRef config. SSF sends it as PNRef when non-empty, and AW
		/// overwrites it from a reply.
		/// </summary>
		protected internal vj dae = new vj();
		/// <summary>
		/// Filled from /Response/EMVResponse by each XL call and exposed read-only as
		/// ResponseEMVData.
		/// </summary>
		protected internal vj w = new vj();
		/// <summary>
		/// The card SSF reads entry mode and data from. BU replaces it and TB creates a fresh one.
		/// </summary>
		protected internal SPy l = new SPy();
		private vj cardHolder = new vj();
		protected internal vj I = new vj();
		protected internal vj daf = new vj();
		protected internal vj dag = new vj();

		public SSx(object pWebPiSDKObject, object pEventObject) : base(pWebPiSDKObject, pEventObject) 
		{
		}

		public SPy Y()
		{
			return this.l;
		}

		public void BU(SPy pgpmCard)
		{
			this.l = pgpmCard;
		}

		public string d()
		{
			return this.cardHolder.K();
		}

		public string K()
		{
			return this.I.K();
		}

		public string g()
		{
			return this.daf.K();
		}

		public string C()
		{
			return this.dag.K();
		}

		public string P()
		{
			return this.dae.K();
		}

        public string N()
        {
            return L.K();
        }

        public string s()
        {
            return daa.K();
        }

        public string j()
        {
            return this.dab.K();
        }

        public int h()
        {
            return this.dac;
        }

		public string O()
		{
			return this.w.K();
		}

		public int Bc(string pstrCardHolder)
		{
			return this.cardHolder.TI(pstrCardHolder);
		}

		public int Bk(string pstrBillingAddress)
		{
			return this.I.TI(pstrBillingAddress);
		}

		public int BW(string pstrBillingZip)
		{
			return this.daf.TI(pstrBillingZip);
		}

		public int BQ(string pstrTransactionAmount)
		{
			return this.dag.TI(pstrTransactionAmount);
		}

		public int BA(string pstrTransactionInvoiceNumber)
		{
			return this.dae.TI(pstrTransactionInvoiceNumber);
		}

		/// <summary>
		/// Writes L through J.z with limit 999. The EMVData config comes here, and N() reads the
		/// value back.
		/// </summary>
		public int BZ(string pstrTermType)
		{
			return this.J.z(this.L, pstrTermType, 999);
		}

		/// <summary>
		/// Writes daa through J.z with limit 16. The EMVOnlinePIN config comes here, and s() reads
		/// it back.
		/// </summary>
		public int XJ(string pstrEMVData)
		{
			return this.J.z(this.daa, pstrEMVData, 16);
		}

		/// <summary>
		/// Stores the value, and only when dab.g() is 20 and TH("FFFF") holds does it apply GJ(4).
		/// </summary>
		public int XT(string pstrEMVOnlineKSN)
		{
			int iRet = 0;
			
			this.dab.TI(pstrEMVOnlineKSN);

			if ((this.dab.g() == 20) && this.dab.TH("FFFF"))
			{
				this.dab.GJ(4);
			}

			return iRet;
		}

		/// <summary>
		/// Any value outside 0–5 throws vC(-1) and leaves dac unchanged.
		/// </summary>
		public int XG(int piEMVEntryDataSource)
		{
			int iRet = 0;
			switch(piEMVEntryDataSource) 
			{
				case EmvSourceEmv:	  	
				case EmvSourceContactless: 
				case EmvSourceKiosk: 
				case EmvSourceKioskContactless: 
				case EmvSourceSwipedFallback: 
				case EmvSourceManual: 
					this.dac = piEMVEntryDataSource;
					break;
				default:
					throw new vC(-1, "Invalid value for EMVEntryDataSource.");
			}

			return iRet;
		}

		/// <summary>
		/// base.TB runs first so these resets come last. T becomes true, so duplicate checking
		/// starts on.
		/// </summary>
		public override void TB()
		{
			base.TB();
			this.l = new SPy();
			this.T = true;
			this.L.A();
			this.dab.A();
			this.daa.A();
			this.dac = 0;
			this.A = false;
			this.W = false;
			this.dad = false;
			this.H = false;
			this.dae.A();
			this.w.A();
			this.l.Bw();
			this.cardHolder.A();
			this.I.A();
			this.daf.A();
			this.dag.A();
		}


		/// <summary>
		/// SSF calls this before sending, so a missing UserId, Password or Server throws 593 with
		/// nothing sent.
		/// </summary>
		protected internal virtual int m()
		{
			if ( base.P.g() == 0) 
				throw new vC(593, "UserId is required for this transaction.");				
			
			if ( base.s.g() == 0) 
				throw new vC(593, "Password is required for this transaction.");				

			if ( base.C.g() == 0) 
				throw new vC(593, "Server is required for this transaction.");				
			
			return 0;

		}

		/// <summary>
		/// Reads the top-level reply paths into the result, then re-parses ExtData separately.
		/// CardType and InvNum come through SAA, and the rest through /ExtData paths.
		/// </summary>
		protected internal int XL(SSm pgleTransactionalResult)
		{
			int iRet = 0;

			U.II();

			vj strDataNode = new vj();
			
			ki jDom = new ki(null, new object());
			
			jDom.Wd(true);

			SAA extDataParser = new SAA();
			
			U.Wd(true);
			U.We(base.L.K());

			pgleTransactionalResult.XE(base.L.K());              

			pgleTransactionalResult.XT(base.J.P(U, "/Response/Result"));
			pgleTransactionalResult.XB(base.J.P(U, "/Response/RespMSG"));
			pgleTransactionalResult.XX(base.J.P(U, "/Response/Message"));
			pgleTransactionalResult.Bc(base.J.P(U, "/Response/AuthCode"));
			pgleTransactionalResult.Xv(base.J.P(U, "/Response/PNRef"));
			pgleTransactionalResult.XI(base.J.P(U, "/Response/HostCode"));
			pgleTransactionalResult.XG(base.J.P(U, "/Response/GetCVResult"));
			pgleTransactionalResult.XL(base.J.P(U, "/Response/GetCVResultTXT"));
			pgleTransactionalResult.XD(base.J.P(U, "/Response/GetCommercialCard"));
			pgleTransactionalResult.BW(base.J.P(U, "/Response/GetAVSResult"));
			pgleTransactionalResult.BQ(base.J.P(U, "/Response/GetAVSResultTXT"));
			this.w.TI(base.J.P(U, "/Response/EMVResponse"));

			// The ExtData text is wrapped in an ExtData element so that jDom has one root and the
			// /ExtData/... paths below resolve.
			strDataNode.TI("<ExtData>");
			strDataNode.A(base.J.P(U, "/Response/ExtData"));
			strDataNode.A("</ExtData>");

			jDom.j(strDataNode.K());
			jDom.Wk("/");

			extDataParser.q(jDom.ID());

			pgleTransactionalResult.XJ(extDataParser.e("CardType"));
			pgleTransactionalResult.BU(extDataParser.e("InvNum"));

			
			pgleTransactionalResult.BZ(base.J.P(jDom, "/ExtData/BatchNum"));
			pgleTransactionalResult.Bk(base.J.P(jDom, "/ExtData/ApprovedAmount"));
			pgleTransactionalResult.BA(base.J.P(jDom, "/ExtData/BalanceDue"));
			pgleTransactionalResult.Xy(base.J.P(jDom, "/ExtData/BalanceAmount"));
			pgleTransactionalResult.Xp(base.J.P(jDom, "/ExtData/ReceiptData/MID"));
			pgleTransactionalResult.Xf(base.J.P(jDom, "/ExtData/ReceiptData/Trans_Id"));
			pgleTransactionalResult.XH(base.J.P(jDom, "/ExtData/ReceiptData/Val_Code"));
			pgleTransactionalResult.Xr(base.J.P(jDom, "/ExtData/ExtReceiptData/TicketNumber"));

			return iRet;
		}

		/// <summary>
		/// Names are tried in order and the first match wins. A set is stored and returns empty,
		/// and a get returns the current text. DuplicateChecking is on only when vk.w matches "on".
		/// Any other value turns it off.
		/// </summary>
		protected internal override string TT(vE pvevConfigVariable)
		{
			if (pvevConfigVariable.h("DuplicateChecking"))
			{
				if (pvevConfigVariable.d())
					return (this.T) ? "On" : "Off";					
				else
				{
					this.T = landeRia.vk.w(pvevConfigVariable.Q(), "on");
					return "";
				}
			}
			else if (pvevConfigVariable.h("CardVerify"))
			{
				if (pvevConfigVariable.d())
					return (this.W) ? "True" : "False";					
				else
				{
					this.W = pvevConfigVariable.C();					
					return "";
				}
			}
			else if (pvevConfigVariable.h("PNRef"))
			{
				if (pvevConfigVariable.d())
					return this.P();					
				else
				{
					this.BA(pvevConfigVariable.Q());
					return "";
				}
			}
			else if (pvevConfigVariable.h("PINCapable"))
			{
				if (pvevConfigVariable.d())
					return (this.dad) ? "True" : "False";					
				else
				{
					this.dad = pvevConfigVariable.C();					
					return "";
				}
			}
			else if (pvevConfigVariable.h("ContactOnly"))
			{
				if (pvevConfigVariable.d())
					return (this.H) ? "True" : "False";					
				else
				{
					this.H = pvevConfigVariable.C();					
					return "";
				}
			}
			else if (pvevConfigVariable.h("EMVCapable"))
			{
				if (pvevConfigVariable.d())
					return (this.A) ? "True" : "False";					
				else
				{
					this.A = pvevConfigVariable.C();					
					return "";
				}
			}
			else if (pvevConfigVariable.h("EMVData"))
			{
				if (pvevConfigVariable.d())
					return this.N();					
				else
				{
					this.BZ(pvevConfigVariable.Q());					
					return "";
				}
			}
			else if (pvevConfigVariable.h("EMVOnlinePIN"))
			{
				if (pvevConfigVariable.d())
					return this.s();					
				else
				{
					this.XJ(pvevConfigVariable.Q());					
					return "";
				}
			}
			else if (pvevConfigVariable.h("EMVOnlineKSN"))
			{
				if (pvevConfigVariable.d())
					return this.j();					
				else
				{
					this.XT(pvevConfigVariable.Q());					
					return "";
				}
			}
			else if (pvevConfigVariable.h("EMVEntryDataSource"))
			{
				if (pvevConfigVariable.d())
					return this.h().ToString() ?? "";					
				else
				{
					this.XG(pvevConfigVariable.P());					
					return "";
				}
			}
			else if (pvevConfigVariable.h("ResponseEMVData"))
			{
				if (pvevConfigVariable.d())
					return this.O();					
				else return "";
			}
			else return base.TT(pvevConfigVariable);
        }
	}
}
