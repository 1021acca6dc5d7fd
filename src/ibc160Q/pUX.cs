/*
 * Holds the fields for a reversal-style message and turns them into a delimited record. n parses a
 * response buffer with psf and copies its values into this object's fields. ap writes the request
 * into the shared bxg buffer: it is framed by bytes 0x02 and 0x03, with 0x1C field separators and
 * 0x1D-prefixed tagged groups. Its layout depends on the reversal type D, on Ox() and on Oe(). Df
 * runs ValidateMerchantData before base.aE, and aI builds an aggregate string through psf into pn.
 * Events are forwarded to the pHO owner only when the constructor's sender was one.
 */
namespace ibc160Q
{
	internal sealed class pUX: psK
	{
		private pHO owner;
		/// <summary>
		/// The ReversalType, limited to 0 through 5 by ny. In ap, types 1, 2 and 3 count as void
		/// and types 3 and 4 as sale, so type 3 is both.
		/// </summary>
		internal int D;
		/// <summary>
		/// The ReversalCode, limited to 0 through 3 by nn. When it is nonzero, ap may add the 033
		/// group with "34" for 3, "17" for 1 and "32" for 2.
		/// </summary>
		internal int ceq;
		private int batchNumber;
		private int reimbursementAttribute;
		/// <summary>
		/// Forced to false after Ly in the constructor. When true, a void skips the 033 group in
		/// ap.
		/// </summary>
		private bool treatDebitMasterCardAsVisa;
		private Lt lastTransAmount = new Lt();
		private Lt lastTransDate = new Lt();
		private Lt accountStatus = new Lt();
		private Lt balance = new Lt();
		private Lt accountNumber = new Lt();
		private Lt cardExpDate = new Lt();
		private Lt activationCode = new Lt();
		private Lt approvalCode = new Lt();
		private Lt cardLevelResult = new Lt();
		private Lt marketSpecificDataIndicator = new Lt();
		private Lt financialNetworkCode = new Lt();
		private Lt orderId = new Lt();
		private Lt accountSource = new Lt();
		private Lt aciExchange = new Lt();
		private Lt eciExchange = new Lt();
		private Lt tokenAttribute = new Lt();
		private Lt retrievalNumber = new Lt();

		public pUX(object sender, object config) : base(sender, config)
		{		

			 if (sender is pHO) 
			{
				owner = (pHO)sender;
			}
			 // A bA from Ly is swallowed, so the object is still constructed.
			 try 
			{
				Ly();
			}
			 catch (bA e)
			{
			}
			treatDebitMasterCardAsVisa = false;
		}

		public psG aR()
		{
			return this.J();
		}

		public override void ay(byte[] dataPacket)
		{
			 if (owner != null) owner.FireDataPacketIn(dataPacket);
		}

		public override void aB(byte[] dataPacket)
		{
			 if (owner != null) owner.FireDataPacketOut(dataPacket);
		}

		public override void O(int errorCode, string errorMessage)
		{
			 if (owner != null) owner.FireError(errorCode, errorMessage);
		}

		public override void V(int type, string guid)
		{
			base.V(type, guid);
			 if (owner != null) owner.FireConnected(type, guid);
		}
		public override void H(int type, string guid)
		{
			base.H(type, guid);
			 if (owner != null) owner.FireDisconnected(type, guid);
		}

		/// <summary>
		/// Clears only the values behind d, x, S, C, A, J, P and Ae; balance, accountStatus and the
		/// other fields keep their values.
		/// </summary>
		public override void Ly()
		{
			base.Ly();
			d("");
			x("");
			S("");
			C("");
			A("");
			J("");
			P("");
			Ae("");
		
		}

		/// <summary>
		/// Always returns 0. q is called twice, first with AC() and then with AP(), so balance ends
		/// up holding AP().
		/// </summary>
		public int n(string buffer)
		{
			int ret = 0;
			psf resp = new psf();
			resp.tP(buffer);
			d(resp.Ai());
			x(resp.yi());
			S(resp.Ag());
			this.W(resp.Am());
			// The account number prefers yJ() and falls back to AC() when yJ() is empty.
			if (Y(resp.yJ()) >0 )
			{
				C(resp.yJ());
			}
			else
			{
				C(resp.AC());
			}	
			q(resp.AC());
			A(resp.AU());
			J(resp.At());
			P(resp.Ao());
			q(resp.AP());
			// When J returns nonzero for both "M" and "K", the response's value is replaced with
			// "@" before it reaches AY.
			if(J(resp.Aq(), "M") != 0 && J(resp.Aq(), "K") != 0)
			{
				resp.Av("@");
			}
			this.AY(resp.Aq());
			B.P(resp.AE());
			B.v(resp.yg());

			// A bA from either call is ignored so parsing continues; if B.K throws, B.q is
			// skipped.
			try
			{
				B.K(resp.yo());
				B.q(resp.yt());
			}
			catch(bA ex) {}
			nx(resp.A());
			Qu(resp.yk());
			nT(resp.J());
			this.nO(resp.P());
			this.nq(resp.d());
			this.nA(resp.i());
			
			Y(resp.AS());
			Lt batch = new Lt();
			batch.m(resp.JA());
			// The batch is copied only when batch.W() is 12 or less. It is walked from the last
			// index down to 0, and each entry is removed from the temporary Lt after it is copied.
			if(batch.W() <= 12)
			{
				for(int i = batch.W()  -1 ; i>=0 ; i--)
				{
					A(i, batch.IS(i));
					batch.IY(i);					
				} 				
			}
			Au(resp.Ad());
			Qj(resp.JF());	
			Qk(resp.yZ());	
			// A negative AA() and an empty AX() leave the current values unchanged.
			if(resp.AA() >= 0)
			{
				x(resp.AA());
			}
			if(Y(resp.AX())>0)
			{
				ss(resp.AX());
			}
			if(Y(resp.AZ())>=0)
			{
				Ae(resp.AZ());
			}
			
			return ret;
		}

		public string aQ()
		{
			return lastTransAmount.U();
		}

		public string az()
		{
			return lastTransDate.U();
		}
		public string Du()
		{
			return h();
		}
		public string DL()
		{
			return accountStatus.U();
		}
		public string DT()
		{
			return balance.U();
		}
		public string DO()
		{
			return accountNumber.U();
		}
		public string DV()
		{
			return cardExpDate.U();
		}
		public string Da()
		{
			return activationCode.U();
		}
		public string DD()
		{
			return approvalCode.U();
		}
		public int DH()
		{
			return D;
		}
		public int Dg()
		{
			return ceq;
		}
		public string Dw()
		{
			return cardLevelResult.U();
		}
		public string Dy()
		{
			return marketSpecificDataIndicator.U();
		}
		public string DB()
		{
			return financialNetworkCode.U();
		}
		public string DM()
		{
			return orderId.U();
		}
		public string Ds()
		{
			return accountSource.U();
		}
		public string Dk()
		{
			return aciExchange.U();
		}
		public string DN()
		{
			return eciExchange.U();
		}
		public string Dj()
		{
			return tokenAttribute.U();
		}
		public int DI()
		{
			return batchNumber;
		}
		public int DE()
		{
			return reimbursementAttribute;
		}
		public bool DX()
		{
			return treatDebitMasterCardAsVisa;
		}

		/// <summary>
		/// Each Y(field, value, n) setter passes a fixed width per field: for example 6 for the
		/// amount, 12 for the date and balance, and 15 for the approval code.
		/// </summary>
		public int d(string newVal)
		{
			return Y(lastTransAmount, newVal, 6);
		}
		
		public int x(string newVal)
		{
			return Y(lastTransDate, newVal, 12);
		}
		
		public int S(string newVal)
		{
			return AM(newVal);
		}
		
		public int W(string newVal)
		{
			return Y(accountStatus, newVal, 1);
		}
		
		public int q(string newVal)
		{
			return Y(balance, newVal, 12);
		}
		
		public int C(string newVal)
		{
			return Y(accountNumber, newVal, 12);
		}
		
		public int A(string newVal)
		{
			return Y(cardExpDate, newVal, 6);
		}
		
		public int J(string newVal)
		{
			return Y(activationCode, newVal, 6);
		}
		
		public int P(string newVal)
		{
			return Y(approvalCode, newVal, 15);
		}

		/// <summary>
		/// Values outside 0 through 5 throw bA 593 and leave D unchanged.
		/// </summary>
		public int ny(int newVal)
		{
			switch(newVal)
			{
				case 0:					
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:					
					D = newVal;
					break;
				default:
					throw new bA(593, "Invalid ReversalType.");
			}
			return 0;
		}
		
		public int nn(int newVal)
		{
			switch(newVal)
			{
				case 0:					
				case 1:
				case 2:
				case 3:
					ceq = newVal;
					break;
				default:
					throw new bA(593, "Invalid ReversalCode.");
			}
			return 0;
		}

		public void nd(bool newVal)
		{
			treatDebitMasterCardAsVisa = newVal;
		}
		public int nx(string newVal)
		{
			return Y(cardLevelResult, newVal, 12);
		}
		public int nT(string newVal)
		{
			return Y(marketSpecificDataIndicator, newVal, 6);
		}
		public int nO(string newVal)
		{
			return Y(financialNetworkCode, newVal, 1);
		}
		public int nS(string newVal)
		{
			return Y(orderId, newVal, 30);
		}
		public int nW(string newVal)
		{
			return Y(accountSource, newVal, 9);
		}
		public int nV(string newVal)
		{
			return Y(aciExchange, newVal, 4);
		}
		public int nL(string newVal)
		{
			return Y(eciExchange, newVal, 6);
		}
		public int ng(string newVal)
		{
			return Y(tokenAttribute, newVal, 6);
		}
		/// <summary>
		/// Only 0 through 5 are accepted; anything else throws code 503.
		/// </summary>
		public int nq(int newVal)
		{
			if (!(newVal >= 0 && newVal < 6)) throw new bA(503, "Invalid value for ReimbursementAttribute.");
			reimbursementAttribute = newVal;
			return 0;
		}
		public int nC(int newVal)
		{
			// Any value from 0 to 999 inclusive is accepted.
			if (!( newVal >= 0 && newVal <= 999)) throw new bA(503, "BatchNumber must be between 1 and 999.");
			batchNumber = newVal;
			return 0;
		}
		public int nA(string newVal)
		{
			return Y(retrievalNumber, newVal, 8);
		}

		private string GetReimbursementDescriptor()
		{
			return psf.tI(DE());
		}

		/// <summary>
		/// Uses the same all-or-none merchant rule as the authorization checks, followed by the
		/// TransactionNumber, time-out and bill-payment rules.
		/// </summary>
		private int ValidateMerchantData()
		{
			if(Y(Y()) > 0 && Y(((psE)this).J()) > 0 && Y(((psE)this).b()) > 0)
			{
				if (Y()[0] == ' ') throw new bA(593, "Merchant.Name cannot start with a space.");
				if (((psE)this).J()[0] == ' ') throw new bA(593, "Merchant.City cannot start with a space.");
				if (((psE)this).b()[0] == ' ') throw new bA(593, "Merchant.State cannot start with a space.");
			}
			else if (Y(Y()) > 0 || Y(((psE)this).J()) > 0 || Y(((psE)this).b()) > 0)
				throw new bA(593, "Merchant Name, City, and State must ALL be specified, or ALL be empty.");
			if (OC() == 0)
				throw new bA(593, "The TransactionNumber cannot be 0.");
			// Types 3 and 4 are accepted only when Ox() is 1.
			if(Ox() != 1 && (DH() == 3 || DH() == 4))
				throw new bA(593, "Time Out Reversals are only supported by the Heartland Processor.");
			if (Lv() && Y(this.JA()) <= 0)
				throw new bA(593, "ECI is required for Bill Payment Reversals.");
			return 0;
		}


		/// <summary>
		/// A validation failure throws before base.aE is reached.
		/// </summary>
		public int Df()
		{
			ValidateMerchantData();
			return base.aE();
		}
		/// <summary>
		/// For example, type 3 gives "T4." and a fixed "N" status, while type 4 gives "D0." and
		/// DL(). Types 0 and 5 are neither void nor sale, so they give "D0." and h().
		/// </summary>
		public override int ap()
		{
			int bIsSale; 
			int bIsVoid; 

			if(DH() == 1 || DH() == 2 || DH() == 3)
				bIsVoid = 1; 
			else
				bIsVoid = 0; 

			bool bIsVoidType = bIsVoid != 0;
			if(DH() == 4 || DH() == 3)
				bIsSale = 1; 
			else
				bIsSale = 0; 
			bool bIsSaleType = bIsSale != 0;

			// Void types under Ox() 1 set AY to "Z" before the record is built.
			if(Ox() == 1 && bIsVoidType)
				this.AY("Z");

			// The buffer is reset and then opened with byte 0x02.
			bxg.W();
			bwt.l(bxg, (byte)2);

			bwt.t(bxg, bIsVoidType ? 'T' : 'D');
			bwt.t(bxg, bIsVoidType ? '4' : '0');
			
			bwt.t(bxg, '.');
			
			bwt.A(bxg, ((psE)this).n(), 6);

			bwt.A(bxg, x(), 12);

            bwt.A(bxg, ((psE)this).F(), 4);
            bwt.A(bxg, Z(), 4);

			bwt.v(bxg, this.Od(), 1);
			bwt.v(bxg, this.OY(), 1);

			bwt.A(bxg, ((psE)this).C(), 3);
			bwt.A(bxg, r(), 3);

			bwt.v(bxg, this.On(), 9);

            bwt.A(bxg, ((psE)this).e(), 2);
            bwt.A(bxg, this.Oq(), 3);

			bwt.A(bxg, d(), 4);
			
			if(bIsVoidType)
			{
			   bwt.v(bxg, "N", 1);
			}
			else
			{
			  bwt.v(bxg, bIsSaleType ? DL() : h(), 1);
			}
			
			bwt.d(bxg, OC(), 4);

			bwt.v(bxg, GetReversalIndicator(), 2);
			bwt.v(bxg, i(), 1);

			// With Ox() 1 and OG() positive, the card block is replaced by "zv", two digits of
			// OG(), a separator and the 12-character az().
			if(Ox() == 1 && this.OG() > 0)
			{
				bwt.v(bxg, "z", 1);
				bwt.v(bxg, "v", 1);
				bwt.o(bxg, this.OG(), 2, '0', 2);
				bwt.l(bxg, (byte)0x1C);
				bwt.v(bxg, az(), 12);
			}
			else
			{

				// For voids or Ox() 1, B.b() is remapped: 0 becomes 2, 1 becomes 3, and any value
				// other than 2 or 3 becomes 4.
				if (bIsVoidType || Ox() == 1)
				{
					if(B.b() == 0)
						B.v(2);
					else if(B.b() == 1)
						B.v(3);
					else if(B.b() != 2 && B.b() != 3)
						B.v(4);
				}
				if(Ox() == 0)
				{
					// A non-empty JC() wins; otherwise "X", "T" or "@" is picked from B.h(), B.A()
					// and the remapped B.b().
					if(Y(JC()) > 0)
					{
						bwt.v(bxg, JC(), 1);
					}
					else
					{
						if(B.h() || B.b() == 2)
						{
							bwt.v(bxg, "X", 1);
						}
						else if(B.A() || B.b() == 3)
						{
							bwt.v(bxg, "T", 1);
						}
						else
						{
							bwt.v(bxg, "@", 1);
						}
					}
				}
				else
				{
					bwt.v(bxg, pcc.NQ(B.b()), 1);
				}
				
				// When B.C() is false and B.G() is non-empty, B.kN() runs before B.F() is written
				// padded to 22 characters.
				if(!B.C() && Y(B.G()) !=0 )
				{
					B.kN();
				}
				bwt.I(bxg, B.F(), 22, (char) 0x00, 0);
				bwt.l(bxg, (byte)0x1C);

				bwt.d(bxg, B.l(), 2);
				bwt.d(bxg, B.d(), 2);

			}
			bwt.l(bxg, (byte)0x1C);
			bxg.b(28);
			bxg.b(28);
			bxg.b(28);
			// Under Ox() 1, accountNumber is trimmed in place by StripLeadingZeros, so the stored
			// value stays trimmed after this call.
			if(Ox() == 1)
			{
				this.StripLeadingZeros(accountNumber);
			}
			bxg.G(DO());
			bxg.b(28);
			// Non-sale types write DT(), or "0" when it is empty; sale types leave this field
			// blank.
			if(!bIsSaleType)
			{
				Lt OrdNumber = new Lt();
				OrdNumber.m(DT());
				if(Y(DT()) == 0)
				{
					OrdNumber.m("0");
				}
				bxg.G(OrdNumber.U());
			}
			bxg.b(28);

		  // Under Ox() 1 with Oe() 5, one letter is written from A() (1 gives D, 2 gives B, 3
		  // gives S, anything else a space), followed by 'H' and W() as two digits.
		  if(Ox() == 1 && Oe() == 5)
		  {
			switch(A())
			{
			  case 1:
				bxg.i('D');
				break;
			  case 2:
				bxg.i('B');
				break;
			  case 3:
				bxg.i('S');
				break;
			  default:
				bxg.i(' ');
				break;
			}
			bxg.i('H');
			bwt.d(bxg, this.W(), 2);
		  }
		  if(Ox() == 0 && Lv())
			bxg.G(" B00"); 
		  bxg.b(28);

            // When Oe() is 4, G() replaces J() in the 13-character slot; nothing is written when
            // all three values are empty.
            if (Oe() == 4)
            {
                if (Y(Y()) > 0 || Y(((psE)this).G()) > 0 || Y(((psE)this).b()) > 0)
                {
                    bwt.v(bxg, Y(), 25);
                    bwt.v(bxg, ((psE)this).G(), 13);
                    bwt.v(bxg, ((psE)this).b(), 2);
                }
            }
            else
            {
                if (Y(Y()) > 0 || Y(((psE)this).J()) > 0 || Y(((psE)this).b()) > 0)
                {
                    bwt.v(bxg, Y(), 25);
                    bwt.v(bxg, ((psE)this).J(), 13);
                    bwt.v(bxg, ((psE)this).b(), 2);
                }
            }
          // Types 3 and 4 write two empty fields. Other types write the approval code, amount,
          // expiry, activation code and date at widths 15, 6, 6, 6 and 12.
          if(DH() == 4 || DH() == 3)
          {
            bxg.b(28);
            bxg.b(28);
          }
          else
          {
            bxg.b(28);
            bwt.v(bxg, DD(), 15);
            bxg.b(28);
            bwt.v(bxg, aQ(), 6);
            bwt.v(bxg, DV(), 6);
            bwt.v(bxg, Da(), 6);
            bwt.v(bxg, az(), 12);
          }
          bxg.b(28);
          if(bIsVoidType)
          {
            // An empty order id defaults to "GV" under Ox() 1 and to "K" otherwise; the default
            // stays stored for later calls.
            if(Y(DM()) == 0)
            {
              if(Ox() == 1)
                nS("GV");
              else
                nS("K");
            }
			if(!bIsSaleType)
			{
				bwt.v(bxg, Dy(), 6);
				bwt.v(bxg, DB(), 1);
			}
            bxg.b(28);
            bwt.J(bxg, DM());
            bxg.b(28);
            bwt.J(bxg, Ds());
            bwt.J(bxg, Dk());
            bxg.b(28);
            bwt.A(bxg, DN(), 6);
            bwt.A(bxg, Dj(), 6);
            bwt.d(bxg, DI(), 3);
            bxg.G(this.GetReimbursementDescriptor());
            bxg.b(28);
          }

          // After st, each optional group starts with 0x1D and a three-digit tag (014, 018, 025,
          // 022/026, 027, 033, 034, 049, 056, 062), and the record ends with 0x03.
          st(bxg);
        
		  if(Lv())
		  {
			bwt.l(bxg, (byte)0x1D);
			bxg.G("014");
			bxg.G(this.JA());
		  }
          if(LC())
          {
            bwt.l(bxg, (byte)0x1D);
            bxg.G("018");
            bxg.G("9");
          }

          if(Y(this.Ab()) > 0)
          {
            bwt.l(bxg, (byte)0x1D);
            bxg.G("025");
            bxg.G(this.Ab());
            bwt.l(bxg, (byte)0x1C);
          }

            if (JF())
            {
                bwt.l(bxg, (byte)0x1D);
                bwt.J(bxg, "022");
                bwt.l(bxg, (byte)0x1D);
                bwt.J(bxg, "026");
                // "C" needs both a non-empty JG() and Ox() 1; every other case writes "A".
                if (Y(this.JG()) > 0 && Ox() == 1)
                    bwt.J(bxg, "C");
                else
                    bwt.J(bxg, "A");
                bwt.l(bxg, (byte)0x1C);
            }

            if (Y(this.JX()) > 0 || Y(JT()) > 0)
            {
                bwt.l(bxg, (byte)0x1D);
                if (Y(this.JX()) > 0)
                {
                    MM();
                }
                bxg.G("027");
                bwt.v(bxg, JT(), 12);
            }
            if (Ox() != 1 && Dg() > 0 && pcA.F(B.F()) == 2)
            {
				if(!(bIsVoidType && DX()))
				{
                bxg.b(29);
                bxg.G("033");
                if (Dg() == 3)
                    bxg.G("34");
                else if (Dg() == 1)
                    bxg.G("17");
                else
                    bxg.G("32");
				}
			}

		  if(pcA.F(B.F()) == 1 || pcA.F(B.F()) == 7) 
		  { 
              bwt.l(bxg, (byte)0x1D);
              bxg.G("034");
		  }

		   if(Y(OF()) > 0)
		  { 
              bxg.b(29);
              bxg.G("049");
              bwt.J(bxg, OF());
              bwt.l(bxg, (byte)0x1C);
		  }
			
		  if(Y(JQ()) > 0)
		  {
              bxg.b(29);
              bxg.G("056");
             bwt.I(bxg, JQ(),4,'0',2);
		  }

		  if(Y(this.Az()) > 0)
		  { 
              bxg.b(29);
              bxg.G("062");
              bwt.J(bxg, this.Az());
              bwt.l(bxg, (byte)0x1C);
		  }
			
		bwt.l(bxg, (byte)0x03);

		return bwt.x(bxg);
			
	}

		/// <summary>
		/// With Lv() set, the result is "6V" when base.V is set, and reading it clears the flag. A
		/// second ap call therefore writes "5V". Otherwise DH() 0 through 5 map to fixed codes, and
		/// any other value gives two spaces.
		/// </summary>
		private string GetReversalIndicator()
		{
            if (Lv())
            {
                if (base.V)
                {
                    base.V = false;
                    return "6V";
                }
                return "5V";
            }
            switch (DH())
			{
				case 0:
					return "59";
				case 1:
					return "A3";
				case 2:
					return "A4";
				case 3:
					return "AZ";
				case 4:
					return "5Z";
                case 5:
                    return "CV";
			}
            return "  ";
		}

		/// <summary>
		/// Calls IB(1) for as long as l("0") holds and returns the local x, which is never changed.
		/// </summary>
		private int StripLeadingZeros(Lt str)
		{
			int x = 0;
			while(str.l("0"))
				str.IB(1);
			return x;
		}

		/// <summary>
		/// Parses base.aI()'s output, sets DO() on both AJ and dG, sets DT(), sets AN to true, then
		/// writes into pn and returns pn's text.
		/// </summary>
		public override string aI()
		{
			psf req = new psf();
			string str = base.aI();
			req.tP(str);
			req.AJ(DO());
			req.dG(DO());
			req.dI(DT());
			req.AN(true);
			req.tr(this.pn);
			return this.pn.U();
		}

		/// <summary>
		/// GetDetailAggregate is read-only: a write falls through to base.R.
		/// </summary>
		protected internal override string R(bY req)
		{
			if (req.o("GetDetailAggregate"))
			{
				if(req.A())
					return aI();
			}
			else if(req.o("TreatDebitMasterCardAsVisa"))
			{
				if (req.A())
					return this.DX() ? "True" : "False";
				this.nd(req.I());
				return "";
			}
			return base.R(req);
		}
	}
}
