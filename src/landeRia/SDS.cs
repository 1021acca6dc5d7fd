/*
 * Extends SDR for an SOD component and adds access to an SDA record. It also adds two follow-up
 * operations, Xv and Xr, which need an approval code from an earlier transaction. Both run the
 * shared setup in XX, check the card type, set deb to 23 or 24 and call XT. The Bk, XJ() and BW
 * overrides then read deb to write a short section, return "08" or "09", and leave out the P8 or
 * RN block. XB snapshots the current result fields, and BQ adds amount and XU() checks.
 */
namespace landeRia
{
	internal sealed class SDS : SDR
	{
		private SOD owner;
		
		public SDS(object component, object context) : base(component, context)
		{
			try
			{
				TB();
			}
			catch (vC)
			{
			}
			if (component is SOD)
			{
				owner = (SOD) component;
			}
			return ;
		}
		
		public override void B(int code, string message)
		{
			if (owner != null)
				owner.FireError(code, message);
			return ;
		}
		
		public override void BU(byte[] data)
		{
			if (owner != null)
				owner.FireDataPacketIn(data);
			return ;
		}
		
		public override void Bc(byte[] data)
		{
			if (owner != null)
				owner.FireDataPacketOut(data);
			return ;
		}
		
		public SDA XI()
		{
			return dec;
		}
		
		public void XB(SDA hotelInfo)
		{
			dec = hotelInfo;
			return ;
		}
		
		public override void TB()
		{
			base.TB();
			// XG(4), h(0) and dC(1) are the defaults here, and XX sets them again before each
			// follow-up.
			XG(4);
			h(0);
			dC(1);
			return ;
		}
		
		private int XX(string approvalCode)
		{
			// These three values are set before the approval-code check, so they stay changed even
			// when that check throws vC 593.
			XG(4);
			h(0);
			dC(1);
			if (TL(approvalCode) == 0)
				throw new vC(593, "You must pass the approval code from the original transaction to be incremented or reversed.");
			UA(approvalCode);
			// When w.O() is false and w.F() is non-empty, w.F() is passed to dfi, and the three
			// results from e, O and w are written back to w before w.XU(4). Otherwise w is left as
			// it is.
			if (!w.O() && TL(w.F()) > 0)
			{
				dfi.a(w.F());
				dfi.ee();
				w.XQ(dfi.e());
				w.Xk(dfi.O());
				w.Xc(dfi.w());
				w.XU(4);
			}
			return 0;
		}
		
		public int Xv(string approvalCode)
		{
			XX(approvalCode);
			int cardType = SPW.i(w.N());
			// Only card types 1, 2 and 7 from SPW.i are accepted. The check runs after XX, so that
			// setup stays applied when it throws.
			if (cardType != 1 && cardType != 7 && cardType != 2)
				throw new vC(593, "You may only increment ChaseNet, Mastercard, and Visa transactions.");
			// Bk, XJ() and BW read deb, so it must be set before XT is called.
			deb = 23;
			return XT();
		}
		
		public int Xr(string approvalCode)
		{
			XX(approvalCode);
			int cardType = SPW.i(w.N());
			// Only types 3, 8 and 10 are rejected here, so any other value, including an unlisted
			// one, is allowed.
			if (cardType == 3 || cardType == 10 || cardType == 8)
				throw new vC(593, "You may only reverse ChaseNet, Discover/JCB/Diners, Mastercard, and Visa transactions.");
			deb = 24;
			return XT();
		}
		
		public override int Bk(SPU packet)
		{
			// For both follow-ups, the section holds only rn() passed with 6, between packet.b(28)
			// calls; other deb values use the base layout.
			if (deb == 23 || deb == 24)
			{
				packet.b(28);
				packet.d(rn(), 6);
				packet.b(28);
				packet.b(28);
				return 0;
			}
			
			return base.Bk(packet);
		}
		
		public override string XJ()
		{
			if (deb == 23)
				return "08";
			if (deb == 24)
				return "09";
			
			return base.XJ();
		}
		
		/// <summary>
		/// Each call returns a new SAn filled from the current getters, including rQ() through l.
		/// </summary>
		public SAn XB()
		{
			SAn info = new SAn();
			info.d(rU());
			info.XT(fr());
			info.g(fG());
			info.a(rc());
			info.j(fD());
			info.F(fB());
			info.Y(rW());
			info.l(rQ());
			info.V(fI());
			info.N(fL());
			info.w(fT());
			info.i(rk());
			info.C(fJ());
			info.m(rA());
			info.b(rZ());
			info.dd(fX());
			info.dX(fv());
			info.O(LL.K());
			info.s(LI.K());
			info.t(LB.K());
			info.P(LX.K());
			return info;
		}
		
		public override int BW(SPU packet)
		{
			fA();
			// cardType from dfj.Y(w) chooses which address, CF and MT blocks are written.
			int cardType = dfj.Y(w);
			if (w.O())
			{
				int cvvLength = TL(w.P());
				// The CV block is written when w.P() is non-empty, or when w.h() is 9 or 2. w.h()
				// plus 48 is sent as one byte, so 1 becomes the character '1'. The VF part is
				// added only for a non-empty value with w.h() equal to 1.
				if (!(cvvLength <= 0 && w.h() != 9) || w.h() == 2)
				{
					packet.P("CV");
					packet.P("PI");
					packet.b((byte) (w.h() + 48));
					if (cvvLength > 0 && w.h() == 1)
					{
						packet.P("VF");
						packet.C(cvvLength);
						packet.P(w.P());
					}
					packet.b(28);
				}
				if (TZ.g() > 0)
				{
					packet.P("EI");
					packet.P(vE());
					packet.b(28);
				}
				// Address data is sent only when vL() is 0 or 1 and either o or rG() is non-empty.
				// Type 2 gets the SC layout with widths 32 and 28. Types 1, 3, 4, 5, 6 and 9 get
				// VA, AD or DV, and other types send no address block.
				if (vL() == 0 || vL() == 1)
				{
					if (o.g() > 0 || TL(rG()) > 0)
					{
						if (cardType == 2)
						{
							packet.P("SC");
							packet.P(rL());
							packet.q(o.K(), 32, ' ');
							packet.q(rG(), 28, ' ');
							packet.P(rI());
							packet.P(rB());
							packet.b(28);
						}
						else
						{
							vj addressCopy = new vj();
							addressCopy.To(o);
							addressCopy.e();
							addressCopy.P();
							if (cardType == 1)
							{
								packet.P("VA");
								packet.P(addressCopy.K());
								packet.b(28);
							}
							else if (cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9)
							{
								packet.P("DV");
								packet.P(addressCopy.K());
								packet.b(28);
							}
							else if (cardType == 3)
							{
								packet.P("AD");
								packet.P(addressCopy.K());
								packet.P(vT());
								packet.b(28);
							}
						}
					}
					// The ZIP block is sent only for card type 1, under the same vL() condition.
					if (c.g() > 0 && cardType == 1)
					{
						vj zipCopy = new vj();
						zipCopy.To(c);
						zipCopy.e();
						zipCopy.P();
						packet.P("VF");
						packet.P(zipCopy.K());
						packet.b(28);
					}
				}
			}
			else
			{
				// When w.O() is false, one packet.b(28) stands in for the CV, EI, address and ZIP
				// blocks.
				packet.b(28);
			}
			// P8 is left out for deb 24, and RN is left out for deb 23.
			if (!(deb == 24))
			{
				packet.P("P8");
				packet.Y((dez)?'1':'0');
				packet.Y((dfa)?'1':'0');
				packet.b(28);
			}
			if (TQ.g() > 0)
			{
				packet.P("CD");
				packet.P(TQ.K());
				packet.b(28);
			}
			if (!(deb == 23))
			{
				if (TL(XL()) > 0)
				{
					packet.P("RN");
					packet.q(XL(), 12, ' ');
					packet.b(28);
				}
			}
			if (TL(vD()) > 0)
			{
				// CF is always sent for card types 2 and 8; for other types it is sent only when
				// vn() is empty.
				bool sendCustomerReference = cardType == 2 || cardType == 8 || TL(vn()) <= 0;
				if (sendCustomerReference)
				{
					packet.P("CF");
					packet.P(vD());
					packet.b(28);
				}
			}
			// MT is needed when vn(), vM() or vS() is non-empty or dex is set. Types 1 and 7 get
			// the full layout with zero or space fill for missing values. Types 4, 5, 6 and 9 get
			// it only with a non-empty vn(), and dex is not written for them.
			if (!(TL(vn()) <= 0 && TL(vM()) <= 0 && TL(vS()) <= 0) || dex)
			{
				if (cardType == 1 || cardType == 7)
				{
					packet.P("MT");
					packet.P((TL(vn()) > 0)?vn():"000000000000000");
					packet.P((TL(vM()) > 0)?vM():"0000");
					packet.P((TL(vD()) > 0)?vD():" ");
					packet.P("000000000000");
					packet.P(" ");
					packet.P((TL(vS()) > 0)?vS():" ");
					packet.P(" ");
					packet.P((dex)?"Y":" ");
					packet.b(28);
				}
				else
				{
					bool sendMerchantData = (cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9) && TL(vn()) > 0;
					if (sendMerchantData)
					{
						packet.P("MT");
						packet.P(vn());
						packet.P("0000");
						packet.P(" ");
						packet.P("000000000000");
						packet.P(" ");
						packet.P((TL(vS()) > 0)?vS():" ");
						packet.P(" ");
						packet.P(" ");
						packet.b(28);
					}
				}
			}
			// IN(packet) always runs last, after every optional block.
			IN(packet);
			return 0;
		}
		
		public override int BQ()
		{
			// An empty amount is allowed only when vL() is 4, and XU() must be non-zero on every
			// call before base.BQ runs.
			if (TL(XA()) == 0 && !(vL() == 4))
				throw new vC(593, "You must set the TransactionAmount before attempting this transaction.");
			if (XU() == 0)
				throw new vC(593, "When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");
			return base.BQ();
		}
	}
}
