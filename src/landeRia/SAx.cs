/*
 * Builds request packets and reads response fields for an SOQ component on top of SDR. Operations
 * such as j, F, R, e, PL, BW() and TB(string, string) choose a transaction type through Y(int) and
 * then call PP. PP clears the response buffers, appends sections to a new SPU in a fixed order and
 * passes it to UO. The chosen type decides which sections and fields are written and which code
 * XJ() returns. XJ(string) fills the four responseB buffers, and Ps copies them into an SAm
 * snapshot.
 */
using System;
namespace landeRia
{
	internal sealed class SAx : SDR
	{
		private SOQ owner;
		
		private int transactionType;
		
		private bool firstOption;
		
		private int cardSequenceNumber;
		
		private int totalCardsActivated;
		
		private bool secondOption;
		
		private vj primaryReference = new vj();
		
		private vj secondaryReference = new vj();
		
		private vj posRetrievalNumber = new vj();
		
		private vj voiceAuthCode = new vj();
		
		private vj responseB4 = new vj();
		
		/// <summary>
		/// Holds the last snapshot built by Ps and stays null until Ps or PC runs.
		/// </summary>
		internal SAm a;
		
		private vj responseB1 = new vj();
		
		private vj responseB5 = new vj();
		
		private vj responseB3 = new vj();
		
		public SAx(object component, object context) : base(component, context)
		{
			// owner is still null while TB runs, so forwarding during the reset does nothing, and
			// a vC thrown by the reset is swallowed.
			try
			{
				TB();
			}
			catch (vC)
			{
			}
			if (component is SOQ)
			{
				owner = (SOQ) component;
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
		
		public int P()
		{
			return transactionType;
		}
		
		public bool s()
		{
			return firstOption;
		}
		
		public string C()
		{
			return primaryReference.K();
		}
		
		public string w()
		{
			return secondaryReference.K();
		}
		
		public int m()
		{
			return cardSequenceNumber;
		}
		
		public int Y()
		{
			return totalCardsActivated;
		}
		
		public bool b()
		{
			return secondOption;
		}
		
		public override string XL()
		{
			return posRetrievalNumber.K();
		}
		
		public string t()
		{
			return voiceAuthCode.K();
		}
		
		public int P(bool value)
		{
			firstOption = value;
			return 0;
		}
		
		public int s(bool value)
		{
			secondOption = value;
			return 0;
		}
		
		public int C(string value)
		{
			return dfj.z(voiceAuthCode, value, 6);
		}
		
		public int w(string value)
		{
			return dfj.z(secondaryReference, value, 10);
		}
		
		public int m(string value)
		{
			return primaryReference.TI(value);
		}
		
		public int Y(int value)
		{
			// Accepts 0 through 12 inclusive; any other value throws before the field changes.
			if (value < 0 || !(value < 13))
				throw new vC(511, "Invalid Transaction Type.");
			transactionType = value;
			return 0;
		}
		
		public int b(int value)
		{
			// The range is checked before storing, so a rejected value leaves the previous count
			// in place.
			if (value < 0 || value > 99)
				throw new vC(511, "Invalid value for CardSequenceNumber. Must be between 1 and 99.");
			cardSequenceNumber = value;
			return 0;
		}
		
		public int t(int value)
		{
			if (value < 0 || value > 99)
				throw new vC(511, "Invalid value for TotalCardsActivated. Must be between 1 and 99.");
			totalCardsActivated = value;
			return 0;
		}
		
		public override int XL(string value)
		{
			return dfj.z(posRetrievalNumber, value, 12);
		}
		
		public override void BQ(SPy card)
		{
			if (card != null)
			{
				int dataSource = card.e();
				// Subtracting 1 and casting to uint accepts data sources 1 through 4 in one
				// comparison, because 0 wraps to a very large value; 7 is the only other value
				// allowed. A null card skips the check and is stored as given.
				if ((uint) (dataSource - 1) > (uint) 3 && dataSource != 7)
				{
					throw new vC(511, "Invalid Entry Data Source.");
				}
			}
			base.w = card;
			return ;
		}
		
		public string N()
		{
			return responseB4.K();
		}
		
		public string d()
		{
			return responseB1.K();
		}
		
		public string V()
		{
			return responseB5.K();
		}
		
		public string q()
		{
			return responseB3.K();
		}
		
		/// <summary>
		/// Resets to type 0 with both counts at 1, empty references and both flags off.
		/// voiceAuthCode.A() is called directly instead of going through C(string).
		/// </summary>
		public override void TB()
		{
			base.TB();
			XG(0);
			Y(0);
			t(1);
			b(1);
			m("");
			w("");
			P(false);
			s(false);
			voiceAuthCode.A();
		}
		
		/// <summary>
		/// An empty voice code selects type 0 and a non-empty one selects type 4. That changes XJ()
		/// from 70 to 74 and makes Bk write the voice code.
		/// </summary>
		public int j()
		{
			if (voiceAuthCode.g() == 0)
			{
				Y(0);
			}
			else
			{
				Y(4);
			}
			return PP();
		}
		
		/// <summary>
		/// Types 3 and 6 follow the same voice-code rule; only type 3 lets firstOption and dez
		/// affect XI and the P8 block.
		/// </summary>
		public int F()
		{
			if (voiceAuthCode.g() == 0)
			{
				Y(3);
			}
			else
			{
				Y(6);
			}
			return PP();
		}
		
		/// <summary>
		/// The amount is forced to "0.00" and type 12 is chosen, so PP skips Bk and BW(packet) and
		/// XI writes four leading byte-28 calls instead of two.
		/// </summary>
		public override int BW()
		{
			dv("0.00");
			Y(12);
			return PP();
		}
		
		public int TB(string reference, string value)
		{
			UL(reference);
			// An empty value falls back to the current rA(), so only the reference is required
			// from the caller.
			Uj((TL(value) > 0)?value:rA());
			Y(7);
			return PP();
		}
		
		/// <summary>
		/// Types 1 and 5 follow the same voice-code rule; type 5 also makes Bk write the voice
		/// code.
		/// </summary>
		public int R()
		{
			if (voiceAuthCode.g() == 0)
			{
				Y(1);
			}
			else
			{
				Y(5);
			}
			return PP();
		}
		
		public int e()
		{
			dv("0.00");
			Y(10);
			return PP();
		}
		
		public int PL()
		{
			Y(11);
			return PP();
		}
		
		public int PP()
		{
			SPU packet = new SPU();
			// BZ runs first so response buffers from an earlier request never mix with this one.
			BZ();
			dX(0);
			// Type 7 requires Lf to be non-empty, sets dX(4) and writes only the Um, Bk and XI
			// sections. Every other type writes Um, BA, BZ and XI, then Bk and BW unless the type
			// is 12. Id runs last, before the packet goes to UO.
			if (P() == 7)
			{
				if (Lf.g() == 0)
					throw new vC(546, "You must set the ReferenceNumber before attempting this transaction.");
				dX(4);
				Um(packet);
				Bk(packet);
				XI(packet);
			}
			else
			{
				Um(packet);
				BA(packet);
				BZ(packet);
				XI(packet);
				if (!(P() == 12))
				{
					Bk(packet);
					BW(packet);
				}
			}
			Id(packet);
			return UO(packet);
		}
		
		public override void BZ()
		{
			base.BZ();
			responseB4.A();
			responseB1.A();
			responseB5.A();
			responseB3.A();
			return ;
		}
		
		/// <summary>
		/// Types 0 to 5 map to 70 to 75, 6 to 77, 7 to 78, 8 to 11 to 80 to 83, and 12 to 79; for
		/// example, type 9 gives "81".
		/// </summary>
		public override string XJ()
		{
			switch (P())
			{
				
				case 0: 
					return "70";
				
				case 1: 
					return "71";
				
				case 2: 
					return "72";
				
				case 3: 
					return "73";
				
				case 4: 
					return "74";
				
				case 5: 
					return "75";
				
				case 6: 
					return "77";
				
				case 7: 
					return "78";
				
				case 8: 
					return "80";
				
				case 9: 
					return "81";
				
				case 10: 
					return "82";
				
				case 11: 
					return "83";
				
				case 12: 
					return "79";
				
				case 13: 
					return "";
				
				default: 
					return "";
				
			}
		}
		
		public override int XI(SPU packet)
		{
			// Every type except 7 makes two packet.b(28) calls before this section, and type 12
			// makes four.
			if (!(P() == 7))
			{
				packet.b(28);
				packet.b(28);
				if (P() == 12)
				{
					packet.b(28);
					packet.b(28);
				}
			}
			packet.P("014");
			packet.q(C(), 15, ' ');
			packet.q(w(), 10, ' ');
			// The flag is 'Y' only for type 3 with firstOption set; every other case writes 'N'.
			if (P() == 3 && s())
			{
				packet.Y('Y');
			}
			else
			{
				packet.Y('N');
			}
			// Types 0, 1, 4 and 5 pass cardSequenceNumber and then totalCardsActivated to packet.e
			// with width 2 and '0'. Type 2 writes "00" before the total, and all others write
			// "0000".
			switch (P())
			{
				
				case 0: 
				case 1: 
				case 4: 
				case 5: 
					packet.e(m(), 2, '0');
					packet.e(Y(), 2, '0');
					break;
				
				case 2: 
					packet.P("00");
					packet.e(Y(), 2, '0');
					break;
				
				default: 
					packet.P("0000");
					break;
				
			}
			packet.b(28);
			return 0;
		}
		
		public override int Bk(SPU packet)
		{
			// fA() runs before either layout. Type 7 writes rS() with 8 and the card's N(), then
			// returns early.
			fA();
			if (P() == 7)
			{
				packet.d(rS(), 8);
				packet.b(28);
				packet.P(base.w.N());
				packet.b(28);
				return 0;
			}
			packet.b(28);
			// The voice code is written only for types 4, 5, 6 and 9. The final packet.b(28) is
			// made only when base.w.O() is false.
			if (!(P() != 4 && P() != 5 && P() != 6) || P() == 9)
			{
				packet.P(t());
			}
			packet.b(28);
			packet.b(28);
			packet.b(28);
			packet.b(28);
			if (base.w.O())
				return 0;
			packet.b(28);
			return 0;
		}
		
		/// <summary>
		/// Sections go out in a fixed order: TA, then an optional CVPI1VF block, P1, a P2 block of
		/// constants, P8, and optional DU, CD and RN blocks.
		/// </summary>
		public override int BW(SPU packet)
		{
			packet.P("TA");
			packet.Y('Y');
			packet.b(28);
			fA();
			// The CVPI1VF block needs both base.w.O() true and a non-empty base.w.P(); it carries
			// the length and then the value.
			if (base.w.O())
			{
				int cvvLength = TL(base.w.P());
				if (cvvLength > 0)
				{
					packet.P("CVPI1VF");
					packet.C(cvvLength);
					packet.P(base.w.P());
					packet.b(28);
				}
			}
			packet.P("P1");
			packet.P(Gv.K());
			packet.P(Gr.K());
			packet.q(Gf.K(), 20, ' ');
			packet.b(28);
			packet.P("P2");
			packet.P("");
			packet.P("4C");
			packet.P("40");
			packet.P("10");
			packet.P("76");
			packet.P("08");
			packet.b(28);
			packet.P("P8");
			// The first P8 digit reflects dez only for type 3; for other types it is always '0',
			// while the second digit always follows dfa.
			if (P() == 3)
				packet.Y((dez)?'1':'0');
			else
				packet.Y('0');
			packet.Y((dfa)?'1':'0');
			packet.b(28);
			// DU is written only when Xy() is non-zero and carries Xy() minus 1, so a setting of 3
			// is passed on as 2.
			if (Xy() != 0)
			{
				packet.P("DU");
				packet.Y('0');
				packet.C(Xy() - 1);
				packet.b(28);
			}
			if (TQ.g() > 0)
			{
				packet.P("CD");
				packet.P(TQ.K());
				packet.b(28);
			}
			if (posRetrievalNumber.g() > 0)
			{
				packet.P("RN");
				packet.q(posRetrievalNumber.K(), 12, ' ');
				packet.b(28);
			}
			return 0;
		}
		
		public override int XJ(string field)
		{
			// Null or empty input returns 0 and leaves every buffer unchanged.
			if (field == null || field.Length == 0)
				return 0;
			vj response = new vj();
			response.TI(field);
			// The TH tests run in order and the first match wins, so CVVR is tested before the
			// two-letter tags. Each match passes response.TW(4) or TW(2) to its target.
			if (response.TH("CVVR"))
				return deh.Y(response.TW(4), 1);
			else if (response.TH("B1"))
				return responseB1.TI(response.TW(2));
			else if (response.TH("B3"))
				return responseB3.TI(response.TW(2));
			else if (response.TH("B4"))
				return responseB4.TI(response.TW(2));
			else if (response.TH("B5"))
				return responseB5.TI(response.TW(2));
			else
			{
				// An FB match throws vC 601, with the text from TW(2) appended to the message.
				// Anything unmatched goes to base.XJ.
				if (response.TH("FB"))
				{
					vj message = new vj();
					message.TI("Block Activation Failed for Card number ");
					message.A(response.TW(2));
					throw new vC(601, message.K());
				}
				return base.XJ(field);
			}
		}
		
		/// <summary>
		/// Each call replaces a with a new SAm built from the current getters and the four response
		/// buffers. The casts to SAn are needed because SAm declares its own d and Y, which would
		/// otherwise be chosen and would store b5Value and b1Value instead.
		/// </summary>
		public void Ps()
		{
			a = new SAm();
			((SAn) a).d(rU());
			a.XT(N());
			a.g(fG());
			a.a(rc());
			a.j(fD());
			a.F(fB());
			((SAn) a).Y(rW());
			a.V(fI());
			a.N(fL());
			a.w(fT());
			a.i(rk());
			a.C(fJ());
			a.m(rA());
			a.b(rZ());
			a.Y(d());
			a.d(V());
			a.K(q());
			return ;
		}
		
		public SAm PC()
		{
			// Ps always runs first, so the returned object reflects the latest response rather
			// than an earlier snapshot.
			Ps();
			return a;
		}
		
		/// <summary>
		/// Three property names are handled here. When property.d() is true, the current value is
		/// returned; otherwise the new value goes through the validating setter and "" is returned.
		/// Other names go to the base.
		/// </summary>
		protected internal override string TT(vE property)
		{
			if (property.h("POSRetrievalNumber"))
			{
				if (property.d())
					return XL();
				XL(property.Q());
			}
			else if (property.h("SVTransactionType"))
			{
				if (property.d())
					return P().ToString() ?? "";
				Y(property.P());
			}
			else if (property.h("VoiceAuthCode"))
			{
				if (property.d())
					return t();
				C(property.Q());
			}
			else
				return base.TT(property);
			return "";
		}
	}
}
