/*
 * Builds, sends and parses debit and EBT request messages. Setters validate and length-bound the
 * merchant, voucher, batch and local-time fields, and getters read them back along with host reply
 * data. ht() runs one transaction in a fixed order: Lu() clears old reply state, DM() validates,
 * LZ() assembles the message into cft, rE sends it and LW() parses the reply. For command classes
 * other than 0 and 1, SendInquiryRecord then sends a follow-up record and waits for an
 * acknowledgement. The command class always comes from mapping the debit transaction type (ha)
 * through bq. The host fields that LW fills are read back by l(), LP() and P().
 */
using System;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace quadeNex
{
	internal class sAw:sAl
	{
		/// <summary>
		/// Framing bytes: fields are split by FieldSeparator and groups by GroupSeparator,
		/// EndOfText closes both outgoing messages, and StartOfText is written here only by
		/// SendInquiryRecord.
		/// </summary>
		private const byte StartOfText = 2;
		private const byte EndOfText = 3;
		private const byte FieldSeparator = 28;
		private const byte GroupSeparator = 29;

		/// <summary>
		/// The setters below guard these: M is 0 or 1 (bn), chy is 0 to 999 (bp), chz is 0 to 31
		/// (bM), B is 0 to 5 (bw), and cia is set only through w(bool).
		/// </summary>
		public int M;
		public int chy;
		public int chz;
		public int B;
		public bool cia;
		public quadeNex.Nq i = new Nq();
		public quadeNex.Nq q = new Nq();
		public quadeNex.Nq D = new Nq();
		public quadeNex.Nq chu = new Nq();
		public quadeNex.Nq G = new Nq();
		public quadeNex.Nq b = new Nq();
		public quadeNex.Nq S = new Nq();
		public quadeNex.Nq h = new Nq();
		public quadeNex.Nq Y = new Nq();
		public quadeNex.Nq chv = new Nq();
		public quadeNex.Nq chw = new Nq();
		public quadeNex.Nq chx = new Nq();
		public quadeNex.Nq a = new Nq();
		/// <summary>
		/// These are generated from the clock on first read by hJ, hQ and hI. Neither Fj nor Lu
		/// resets them, so later transactions reuse the same values unless bj, bV or bh replaces
		/// them.
		/// </summary>
		private quadeNex.Nq localTransactionDate = new Nq();
		private quadeNex.Nq localTransactionTime = new Nq();
		private quadeNex.Nq localRetrievalNumber = new Nq();
		private quadeNex.Nq requestIdentifier = new Nq();
		/// <summary>
		/// Filled by LW from the host reply and emptied by Lu before each transaction.
		/// </summary>
		private quadeNex.Nq hostReference = new Nq();
		private quadeNex.Nq hostAccount = new Nq();
		private quadeNex.Nq hostDate = new Nq();
		private quadeNex.Nq hostIndicator = new Nq();
		private quadeNex.Nq hostCode = new Nq();
		private quadeNex.Nq responseAmount = new Nq();
		private quadeNex.Nq authorizedAmount = new Nq();
		/// <summary>
		/// Parallel lists that share an index of 0 to 3. LW fills them from a "022" reply segment.
		/// </summary>
		private quadeNex.NU balanceTypes = new quadeNex.NU();
		private quadeNex.NU balanceAccountTypes = new quadeNex.NU();
		private quadeNex.NU balanceAmounts = new quadeNex.NU();

		public sAw(System.Object aa, System.Object ab):base(aa, ab)
		{
		}
		/// <summary>
		/// Copies the host reply fields that LW parsed into the sss object from R(). Call it only
		/// after a reply has been processed, or the values are empty.
		/// </summary>
		public sss l()
		{
			sss aa = R();
			aa.R(hS());
			aa.A(hP());
			aa.k(hd());
			aa.g(hC());
			aa.i(hw());
			aa.E(hu());
			return aa;
		}
		/// <summary>
		/// Always returns 0. Nothing is reported from the W calls.
		/// </summary>
		public int n(string aa)
		{
			int ab = 0;
			W.Q(aa);
			W.E(1);
			return ab;
		}
		public string y()
		{
			return W.g();
		}
		/// <summary>
		/// Resets to defaults: mode "K", empty text fields, institution 0, batch 1, debit type 5,
		/// reimbursement 0 and flag false. It then calls Lu to clear reply data. The voucher
		/// setters x("") and s("") pass their length checks because an empty string is allowed.
		/// </summary>
		public override void Fj()
		{
			base.Fj();
			this.qJ("K");
			base.B(1);
			W.z();
			this.p("");
			V("");
			c("");
			k("");
			this.l("");
			x("");
			s("");
			E("");
			U("");
			d("");
			this.A("");
			z("");
			bn(0);
			this.bb("");
			this.bp(1);
			this.bM(5);
			this.bw(0);
			w(false);
			Lu();
		}
		public string V()
		{
			return this.i.H();
		}
		public string k()
		{
			return this.q.H();
		}
		public string J()
		{
			return this.D.H();
		}
		public string Q()
		{
			return this.chu.H();
		}
		public String o()
		{
			return this.G.H();
		}
		public String d()
		{
			return this.b.H();
		}
		public String w()
		{
			return this.S.H();
		}
		public String t()
		{
			return this.h.H();
		}
		public String x()
		{
			return this.Y.H();
		}
		public String E()
		{
			return this.chv.H();
		}
		public String z()
		{
			return this.chw.H();
		}
		public String hl()
		{
			return this.chx.H();
		}
		public int hh()
		{
			return this.M;
		}
		public String hy()
		{
			return this.a.H();
		}
		public int hV()
		{
			return this.chy;
		}
		public int ha()
		{
			return this.chz;
		}
		public int hb()
		{
			return this.B;
		}
		public bool hk()
		{
			return this.cia;
		}
		/// <summary>
		/// The first read fills the empty field from the current date, so repeated reads return the
		/// same value.
		/// </summary>
		public System.String hJ()
		{
			if (this.localTransactionDate.m() == 0)
				this.FillLocalDate(this.localTransactionDate);
			return this.localTransactionDate.H();
		}
		public System.String hQ()
		{
			if (this.localTransactionTime.m() == 0)
				this.FillLocalTime(this.localTransactionTime);
			return this.localTransactionTime.H();
		}
		public System.String hI()
		{
			if (this.localRetrievalNumber.m() == 0)
			{
				FillRetrievalNumber(this.localRetrievalNumber);
			}
			return this.localRetrievalNumber.H();
		}

		public int w(bool aa)
		{
			this.cia = aa;
			return 0;
		}
		/// <summary>
		/// Each text setter returns the result of C.E with a maximum length. For example, p and V
		/// bound their values at 6, and c and k at 16.
		/// </summary>
		public int p(System.String aa)
		{
			return base.C.E(this.i, aa, 6);
		}
		public int V(System.String aa)
		{
			return base.C.E(this.q, aa, 6);
		}
		public int c(System.String aa)
		{
			return base.C.E(this.D, aa, 16);
		}
		public int k(System.String aa)
		{
			return base.C.E(this.chu, aa, 16);
		}
		public int l(System.String aa)
		{
			return base.C.E(this.G, aa, 12);
		}
		/// <summary>
		/// Accepts an empty string or exactly 6 characters. Anything else throws Nl 501, and
		/// nothing else bounds the value.
		/// </summary>
		public int x(String aa)
		{
			if (((NK)this).s(aa) != 0 && ((NK)this).s(aa) != 6)
				throw new Nl(501, "EBT Voucher Approval Code must be exactly 6 characters in length.");
			return this.b.i(aa);
		}
		/// <summary>
		/// Same rule as x, but the length must be exactly 15.
		/// </summary>
		public int s(String aa)
		{
			if (((NK)this).s(aa) != 0 && ((NK)this).s(aa) != 15)
				throw new Nl(501, "EBT Voucher Serial Number must be exactly 15 characters in length.");
			return this.S.i(aa);
		}
		/// <summary>
		/// Unlike the other setters, this goes through C.b with the arguments 8 and 2. LZ writes
		/// the stored value in the "200" segment for command 2.
		/// </summary>
		public int E(String aa)
		{
			return base.C.b(this.h, aa, 8, 2);
		}
		public int U(String aa)
		{
			return base.C.E(this.Y, aa, 9);
		}
		public int d(String aa)
		{
			return base.C.E(this.chv, aa, 7);
		}
		public int A(String aa)
		{
			return base.C.E(this.chw, aa, 4);
		}
		public int z(String aa)
		{
			return base.C.E(this.chx, aa, 8);
		}
		/// <summary>
		/// Only 0 and 1 pass. In LZ, hh() chooses between two fixed prefixes for command 2.
		/// </summary>
		public int bn(int aa)
		{
			if (aa < 0 || aa >= 2)
				throw new Nl(503, "Invalid value for ReceivingInstitution.");
			this.M = aa;
			return 0;
		}
		public int bb(String aa)
		{
			return base.C.E(this.a, aa, 30);
		}
		public int bw(int aa)
		{
			if (aa < 0 || aa >= 6)
				throw new Nl(503, "Invalid value for ReimbursementAttribute.");
			this.B = aa;
			return 0;
		}
		/// <summary>
		/// Accepts 0 through 999. LZ writes the value with width 3.
		/// </summary>
		public int bp(int aa)
		{
			if (aa < 0 || aa > 999)
				throw new Nl(503, "BatchNumber must be between 1 and 999.");
			this.chy = aa;
			return 0;
		}
		/// <summary>
		/// Accepts 0 through 31, but bq gives a command class only for 5 to 28, and every other
		/// value maps to -1.
		/// </summary>
		public int bM(int aa)
		{
			if (aa < 0 || aa >= 32)
				throw new Nl(503, "Invalid value for DebitTransactionType.");
			this.chz = aa;
			return 0;
		}
		public int bj(String aa)
		{
			return base.C.E(this.localTransactionDate, aa, 6);
		}
		public int bV(String aa)
		{
			return base.C.E(this.localTransactionTime, aa, 6);
		}
		public int bh(String aa)
		{
			return base.C.E(this.localRetrievalNumber, aa, 12);
		}
		public System.String ho()
		{
			return this.hostReference.H();
		}
		public String hd()
		{
			return this.hostAccount.H();
		}
		public String hu()
		{
			return this.hostDate.H();
		}
		public String hC()
		{
			return this.hostIndicator.H();
		}
		public String hw()
		{
			return this.hostCode.H();
		}
		public String hP()
		{
			return this.responseAmount.H();
		}
		public String hS()
		{
			return this.authorizedAmount.H();
		}
		public System.String bI(int index)
		{
			return this.balanceAmounts.B(index);
		}
		public System.String bc(int index)
		{
			return this.balanceTypes.B(index);
		}
		public System.String bk(int index)
		{
			return this.balanceAccountTypes.B(index);
		}
		/// <summary>
		/// Empties every host field and balance list, then calls n(4) on each list to match the
		/// four balance slots that LW writes by index. It finishes with base.Lu.
		/// </summary>
		public override int Lu()
		{
			this.hostReference.u();
			this.hostAccount.u();
			this.hostDate.u();
			this.hostIndicator.u();
			this.hostCode.u();
			this.responseAmount.u();
			this.authorizedAmount.u();
			this.balanceTypes.B();
			this.balanceAccountTypes.B();
			this.balanceAmounts.B();
			this.balanceAccountTypes.n(4);
			this.balanceTypes.n(4);
			this.balanceAmounts.n(4);
			return base.Lu();
		}

		/// <summary>
		/// Builds the request in cft from sections split by separators. Which sections appear
		/// depends on the command class (hr), the transaction type from ga(W), and flags such as
		/// xC, uG and In.
		/// </summary>
		public override int LZ()
		{
			qW(1);
			tD(true);
			int command = hr();
			int transactionType = ga(W);
			Nq field;
			// Commands 2 and 3 clear a. Command 1 with an empty a fills it with "GV" when xC() is
			// 1 and "K" otherwise, and sets reimbursement attribute 4.
			if (command == 2 || command == 3)
			{
				this.bb("");
			}
			else if (command == 1 && ((NK)this).s(hy()) == 0)
			{
				if (xC() == 1)
					this.bb("GV");
				else
					this.bb("K");
				this.bw(4);
			}
			// Debit type 10 switches the mode to "Z". The final qJ("K") switches it back.
			if (ha() == 10)
			{
				this.qJ("Z");
			}
			// The boolean passed to c is false only for command 3.
			if (command == 3)
				c(GetMessageTypeCode(), false);
			else
				c(GetMessageTypeCode(), true);
			cft.f(FieldSeparator);
			requestIdentifier.i(IR());
			// For command 3 with type 24, no uC and transaction type 3, II (up to 19) and IG (up
			// to 9) go inline here. A space separates them only when both are present. The uC()
			// true case instead uses tag "029" further down.
			if (command == 3 && ha() == 24 && !uC() && transactionType == 3)
			{
				base.C.h(cft, this.II(), 19, '\0', 0);
				if (((NK)this).s(this.II()) != 0 && ((NK)this).s(this.IG()) != 0)
				{
					base.C.m(cft, ' ');
				}
				base.C.h(cft, this.IG(), 9, '\0', 0);
			}
			// Types 10, 27 and 28 never carry the pair of 16-wide fields. For other types the pair
			// is written only when at least one of them is non-empty.
			switch (ha())
			{
				case (10):
				case (27):
				case (28):
					break;
				default:
					if (((NK)this).s(Q()) > 0 || ((NK)this).s(this.J()) > 0)
					{
						base.C.u(cft, Q(), 16);
						base.C.u(cft, this.J(), 16);
					}
					break;
			}
			cft.f(FieldSeparator);
			if (command == 2)
			{
				if (hh() == 0)
				{
					cft.y("600649");
				}
				else
				{
					cft.y("444500");
				}
			}
			cft.f(FieldSeparator);
			base.C.H(cft, Iv());
			cft.f(FieldSeparator);
			base.C.H(cft, o());
			cft.f(FieldSeparator);
			// Written only when xC() is 1 and xx() is 5. A letter chosen by s() comes first: 1
			// gives 'D', 2 gives 'B', 3 gives 'S', and anything else gives a space. Then 'H' and
			// base.l() at width 2 follow.
			if (xC() == 1 && xx() == 5)
			{
				switch (s())
				{
					case 1:
						cft.o('D');
						break;
					case 2:
						cft.o('B');
						break;
					case 3:
						cft.o('S');
						break;
					default:
						cft.o(' ');
						break;
				}
				cft.o('H');
				base.C.n(cft, base.l(), 2);
			}
			cft.f(FieldSeparator);
			// Merchant name, city and state at widths 25, 13 and 2. DM has already rejected any of
			// them being empty.
			base.C.u(cft, ((sAr)this).k(), 25);
			base.C.u(cft, ((sAr)this).o(), 13);
			base.C.u(cft, f(), 2);
			cft.f(FieldSeparator);
			cft.f(FieldSeparator);
			// The local date, time and retrieval block appears only when xC() is 0, the command is
			// 0 or 1, and uG() is false. Otherwise a single separator holds its place.
			if (xC() == 0 && (command == 0 || command == 1) && !uG())
			{
				base.C.u(cft, "", 6);
				base.C.H(cft, hJ());
				base.C.H(cft, hQ());
				field = new Nq();
				field.i(hI());
				base.C.H(cft, field.H());
				cft.f(FieldSeparator);
				// The retrieval number is put through f(6) and has a space appended. LP applies
				// the same f(6) derivation when it fills ssX.k.
				field.f(6);
				field.W(" ");
				base.C.H(cft, field.H());
			}
			else
				cft.f(FieldSeparator);
			// Command 3 sends only the "034" tag, and only for type 23 with transaction type 1 or
			// 7. All other commands send the merchant and settlement block.
			if (command == 3)
			{
				if (ha() == 23 && (transactionType == 1 || transactionType == 7))
				{
					cft.y("034");
					cft.f(GroupSeparator);
				}
			}
			else
			{
				cft.f(FieldSeparator);
				base.C.H(cft, hy());
				cft.f(FieldSeparator);
				base.C.H(cft, x());
				base.C.H(cft, z());
				cft.f(FieldSeparator);
				base.C.J(cft, this.V(), 6);
				base.C.J(cft, k(), 6);
				base.C.n(cft, hV(), 3);
				cft.y(GetReimbursementCode());
				base.C.H(cft, hl());
				cft.f(FieldSeparator);
				// Transaction type 1 adds "034" unless the command is 1.
				if (transactionType == 1 && command != 1)
				{
					cft.y("034");
					cft.f(GroupSeparator);
				}
			}
			// Command 1 (types 8 to 14) clears the voucher serial and approval code except for
			// type 10. It also clears chv for types 12 to 14. Because these are cleared first,
			// "013" then carries empty fields for them.
			if (command == 1)
			{
				if (ha() != 10)
				{
					s("");
					x("");
				}
				if (ha() == 12 || ha() == 13 || ha() == 14)
				{
					d("");
				}
				cft.y("013");
				cft.y(E());
				cft.f(FieldSeparator);
				cft.y(w());
				cft.f(FieldSeparator);
				cft.y(d());
				cft.f(GroupSeparator);
			}
			// Requests the "022" balance segment that LW parses. This happens for type 7, for
			// commands 1 to 3, and for command 0 when In() is true.
			if (ha() == 7 || command == 1 || command == 2 || command == 3 || (command == 0 && In()))
			{
				cft.y("022");
				cft.f(GroupSeparator);
			}
			if (((NK)this).s(uj()) > 0)
			{
				cft.y("025");
				cft.y(uj());
				base.C.Q(cft, FieldSeparator);
				cft.f(GroupSeparator);
			}
			if ((hk() && (ha() == 15 || ha() == 23)) ||
                ((command == 0 || command == 1) && In()))
			{
				cft.y("026A");
				cft.f(FieldSeparator);
				cft.f(GroupSeparator);
			}
			if (((NK)this).s(xU()) > 0)
			{
				cft.y("049");
				base.C.H(cft, xU());
				base.C.Q(cft, FieldSeparator);
				base.C.Q(cft, GroupSeparator);
			}
			if (((NK)this).s(GB()) > 0 && xC() == 0)
			{
				base.C.H(cft, "011");
				base.C.u(cft, GB(), 1);
				base.C.Q(cft, GroupSeparator);
			}
			if (uv())
			{
				base.C.H(cft, "018");
				base.C.H(cft, "9");
				base.C.Q(cft, GroupSeparator);
			}
			// vn() runs before Gm() is read for the "027" segment.
			if (((NK)this).s(Gx()) > 0 || ((NK)this).s(this.Gs()) > 0)
			{
				vn();
				cft.y("027");
				base.C.u(cft, Gm(), 12);
				base.C.Q(cft, GroupSeparator);
			}
			// The uC() true counterpart of the inline II and IG branch above. It writes IG, then
			// II, then 16 field separators, then a separate "048" group.
			if (command == 3 && ha() == 24 && uC() && transactionType == 3)
			{
				cft.y("029");
				base.C.u(cft, this.IG(), 9);
				base.C.Q(cft, FieldSeparator);
				base.C.u(cft, this.II(), 19);
				for (int separatorIndex = 0; separatorIndex < 16; separatorIndex++)
				{
					base.C.Q(cft, FieldSeparator);
				}
				base.C.Q(cft, GroupSeparator);
				cft.y("048");
				base.C.Q(cft, GroupSeparator);
			}
			if (((NK)this).s(this.Gs()) > 0)
			{
				cft.y("055");
				base.C.H(cft, this.Gs());
				base.C.Q(cft, FieldSeparator);
				base.C.Q(cft, GroupSeparator);
			}
			if (xC() == 0 && command == 0 && (transactionType == 1 || transactionType == 7) && ((NK)this).s(Ij()) > 0)
			{
				cft.y("056");
				base.C.H(cft, Ij());
				base.C.Q(cft, GroupSeparator);
			}
			if (command == 0 && (((NK)this).s(uP()) > 0 || ((NK)this).s(uo()) > 0) && (transactionType == 2 || transactionType == 8))
			{
				cft.y("060");
				if (((NK)this).s(uo()) > 0)
				{
					base.C.J(cft, uo(), 1);
				}
				base.C.Q(cft, FieldSeparator);
				if (((NK)this).s(uP()) > 0)
				{
					base.C.H(cft, uP());
				}
				base.C.Q(cft, FieldSeparator);
				base.C.Q(cft, GroupSeparator);
			}
			// "067" is allowed for command 0, or for command 3 with type 24, and only for
			// transaction types 2 and 8.
			if ((command == 0 || (command == 3 && ha() == 24)) && (transactionType == 2 || transactionType == 8) && ((NK)this).s(RB()) > 0)
			{
				cft.y("067");
				base.C.H(cft, RB());
				base.C.Q(cft, GroupSeparator);
			}
			// Command 2 always sends "200". The value h is included only when it is non-empty.
			if (command == 2)
			{
				cft.y("200");
				if (h.m() > 0)
				{
					base.C.B(cft, h, 8);
				}
				cft.f(FieldSeparator);
				cft.f(FieldSeparator);
				cft.f(GroupSeparator);
			}
			// After gg, the message ends with EndOfText and C.E. Returning qJ("K") also undoes the
			// "Z" mode set for type 10.
			gg(cft);
			base.C.Q(cft, EndOfText);
			base.C.E(cft);
			return this.qJ("K");
		}
		private String GetReimbursementCode()
		{
			return ssX.RQ(hb());
		}
		public int hr()
		{
			return this.bq(this.ha());
		}
		/// <summary>
		/// Groups debit types into command classes. For example, 12 gives 1 and 23 gives 3, while
		/// 25 or 4 gives -1, which matches none of the command branches in LZ.
		/// </summary>
		public int bq(int aa)
		{
			switch (aa)
			{
				case 5:
				case 6:
				case 7:
				case 27:
				case 28:
					return 0;
				case 8:
				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
					return 1;
				case 15:
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
					return 2;
				case 21:
				case 22:
				case 23:
				case 24:
					return 3;
				default: return -1;
			}
		}
		/// <summary>
		/// Command 3 uses the base read. Every other class calls base.F.p(cfl) and returns xk().
		/// </summary>
		public override int LO()
		{
			if (hr() == 3)
				return base.LO();
			else
			{
				Nq dtStr = new Nq();
				base.F.p(cfl);
				dtStr.c(6);
				return xk();
			}
		}
		/// <summary>
		/// Lu runs before the lock. If a transaction is already running, the cfm check throws Nl
		/// 143. The finally block runs even when validation or parsing throws: it calls
		/// b(false,false) if iO() holds, calls FS(false), and clears cfm. The return value is
		/// always 0.
		/// </summary>
		public int ht()
		{
			int aa = 0;
			if (cfm)
				throw new Nl(143, "Busy performing current action.");
			cfm = true;
			Lu();
			lock (afd)
			{
				try
				{
					this.DM();
					LZ();
					rE(cft);
					LW(base.F);
					if (hr() != 0 && hr() != 1)
					{
						SendInquiryRecord();
					}
				}
				finally
				{
					if (iO())
					{
						b(false, false);
					}
					FS(false);
					cfm = false;
				}
			}
			return aa;
		}
		/// <summary>
		/// Checks run in order, and the first failure throws Nl 593. The card check is skipped when
		/// Gs is non-empty. A zero amount is allowed only for types 7, 11, 14, 20 and 24. xx values
		/// 4 and 6 are rejected, and 5 is rejected unless xC() is 1. The ACI must start with 'Y' or
		/// 'N'. HeartlandKeyBlock is required when xC() is 1 and xo() is positive.
		/// </summary>
		protected internal virtual int DM()
		{
			xB();
			bool aa = !(((NK)this).s(this.Gs()) == 0);
			if (!aa)
			{
				aa = !W.A();
				if (!aa)
				{
					aa = !(((NK)this).s(W.p()) == 0);
					if (!aa)
						throw new Nl(593, "The Card Number cannot be empty when the EntryDataSource is set to manual entry.");
				}
				else
				{
					aa = !(((NK)this).s(W.g()) == 0);
					if (!aa)
						throw new Nl(593, "The Card MagneticStripe cannot be empty when the EntryDataSource is set to edsTrack1 or edsTrack2.");
				}
			}
			aa = !(cgd.v() == 0);
			if (!aa)
			{
				aa = !(ha() != 7 && ha() != 11 && ha() != 14 && ha() != 20) || ha() == 24;
				if (!aa)
					throw new Nl(593, "You must send a non-zero TransactionAmount for this transaction type.");
			}
			aa = xx() != 4 && xx() != 6 && (xx() != 5 || xC() == 1);
			if (!aa)
				throw new Nl(593, "Debit cards are not supported for this IndustryType.");
			aa = !(xi() == 0);
			if (!aa)
				throw new Nl(593, "The TransactionNumber cannot be 0.");
			aa = base.w.Yg(0) == 'Y' || base.w.Yg(0) == 'N';
			if (!aa)
				throw new Nl(593, "Invalid ACI.");
			aa = !(((NK)this).s(((sAr)this).k()) == 0);
			if (!aa)
				throw new Nl(593, "Merchant Name is a required property.");
			aa = !(((NK)this).s(((sAr)this).o()) == 0);
			if (!aa)
				throw new Nl(593, "Merchant City is a required property.");
			aa = !(((NK)this).s(f()) == 0);
			if (!aa)
				throw new Nl(593, "Merchant State is a required property.");
			aa = !(((NK)this).s(this.z()) == 0);
			if (!aa)
				throw new Nl(593, "MerchantSettlementAgent is a required property.");
			aa = !(((NK)this).s(this.x()) == 0);
			if (!aa)
				throw new Nl(593, "MerchantABANumber is a required property.");
			aa = !(xi() == 0);
			if (!aa)
				throw new Nl(593, "The TransactionNumber cannot be 0.");
			aa = !(xC() == 1 && xo() > 0) || ((NK)this).s(xq()) != 0;
			if (!aa)
				throw new Nl(593, "You must specify the HeartlandKeyBlock value when using Heartland E3 Encryption.");
			return 0;
		}
		/// <summary>
		/// Splits the reply on both separator bytes and discards the first two tokens.
		/// </summary>
		public override int LW(quadeNex.rM aa)
		{
			base.LW(aa);
			quadeNex.rM tl = new quadeNex.rM();
			quadeNex.rJ mt = new quadeNex.rJ();
			byte[] ab;
			quadeNex.Nq gs;
			byte[] temp_byte_ar;
			temp_byte_ar = new byte[2];
			temp_byte_ar[0] = FieldSeparator;
			temp_byte_ar[1] = GroupSeparator;
			ab = temp_byte_ar;
			mt.d(aa.V(), ab);
			mt.c(false);
			mt.x();
			mt.x();
			
			// For every command class except 3, the next token must be exactly 25 characters. It
			// is sliced as 6 + 8 + 6 + 1 + 4: reference at 0, account at 6, date at 14, indicator
			// at 20 and code at 21. Any other length reports error 519 and skips all tag parsing.
			if (hr() != 3)
			{
				tl.l(mt.x());
				if (tl.s() != 25)
				{
					a(519, "Missing Debit response data.");
					return 0;
				}

				k(hostReference, tl.yG(0), 6);
				k(hostAccount, tl.yG(6), 8);
				k(hostDate, tl.yG(14), 6);
				k(hostIndicator, tl.yG(20), 1);
				k(hostCode, tl.yG(21), 4);
			}
			
			// Each remaining token is matched on its 3-character tag prefix. A "200" token gives
			// its remainder to responseAmount, and the following token becomes authorizedAmount.
			while (mt.i())
			{
				tl.l(mt.x());
				
				if (tl.V("200"))
				{
					responseAmount.i(tl.yG(3));
					authorizedAmount.i(mt.x());
				}
				else if (tl.V("013"))
				{
					if (tl.yr(3) != 3)
					{
						responseAmount.i(tl.yG(3));
					}
				}
				else if (tl.V("022"))
				{
					// In "022", the token remainder is the account type for slot 0. Each of the 4
					// slots then reads a type token, skips a token, reads a sign token, reads an
					// amount token, and for slots 0 to 2 reads the next slot's account type.
					gs = new quadeNex.Nq();
					balanceAccountTypes.G(0, tl.yG(3));
					for (int index = 0; index < 4; ++index)
					{
						gs.u();
						balanceTypes.G(index, mt.x());
						mt.x();
						
						// The sign token is consumed even when it is empty or missing, because the
						// exception is swallowed. A leading 'D' prefixes the amount with "-", so
						// sign "D" and amount "1250" give "-1250".
						try
						{
							if (mt.x()[0] == 'D')
								gs.i("-");
						}
						catch (System.Exception)
						{
						}
						
						gs.W(mt.x());
						
						balanceAmounts.G(index, gs.H());
						// A balance entry whose type check against "10" returns 0 also becomes
						// authorizedAmount.
						if (w(balanceTypes.B(index), "10") == 0)
						{
							authorizedAmount.i(gs.H());
						}
						if (index < 3)
							balanceAccountTypes.G(index + 1, mt.x());
					}
					
					// For type 7 or command 3, the first balance amount also becomes
					// responseAmount.
					if (ha() == 7 || hr() == 3)
					{
						responseAmount.i(balanceAmounts.B(0));
					}
				}
			}
			
			return 0;
		}
		/// <summary>
		/// Writes StartOfText, 'V', '0' and '.', then the reference (6), account (8) and date (6)
		/// that LW parsed, then EndOfText. It must run after LW, and ht calls it only for command
		/// classes 2 and 3.
		/// </summary>
		private int SendInquiryRecord()
		{
			quadeNex.rM tl = new quadeNex.rM();
			base.C.Q(tl, StartOfText);
			base.C.m(tl, 'V');
			base.C.m(tl, '0');
			base.C.m(tl, '.');
			base.C.J(tl, ho(), 6);
			base.C.u(tl, hd(), 8);
			base.C.u(tl, hu(), 6);
			tl.f(EndOfText);
			base.C.E(tl);
			return this.SendAndWaitForAcknowledgement(tl);
		}
		/// <summary>
		/// Rebuilds the base record into chs, adding requestIdentifier (set in LZ from IR()) and
		/// chx. Type 23, and type 5 with host indicator "V" or "5", return early with the "@"
		/// marker and none of the host fields.
		/// </summary>
		public override String LP()
		{
			chs.u();
			ssX temp_ssX;
			temp_ssX = new ssX();
			String c;
            c = base.LP();
            temp_ssX.YC(c);
			
			if (((NK)this).s(requestIdentifier.H()) > 0)
			{
				temp_ssX.QF(requestIdentifier.H());
			}
			
			temp_ssX.m(hl());
			
			if (ha() == 23 || (ha() == 5 && (hostIndicator.J("V") || hostIndicator.J("5"))))
			{
				temp_ssX.QF("@");
				temp_ssX.YI(chs);
				return chs.H();
			}
			
			temp_ssX.Nm(ha());
			temp_ssX.o(o());
			temp_ssX.l(FB());
			temp_ssX.E(hC());
			temp_ssX.NS(hb());
			temp_ssX.B(hw());
			temp_ssX.k(hu());
			
			// The authorized amount is copied into three ssX fields, and only when it is
			// non-empty.
			if (((NK)this).s(hS()) > 0)
			{
				temp_ssX.NB(hS());
				temp_ssX.NX(hS());
				temp_ssX.QE(hS());
			}
			
			// Type 12 with xC() other than 1 replaces the value that o() set just above with Iv().
			if (ha() == 12 && xC() != 1)
				temp_ssX.o(Iv());
			// Unless uG() is true, any of the date, time or retrieval values that the base record
			// left empty is taken from hJ, hQ or hI. Taking them from there generates the value
			// from the clock if it is still unset.
			if (!uG())
			{
				if (((NK)this).s(temp_ssX.yz()) == 0)
				{
					temp_ssX.Qg(hJ());
				}
				if (((NK)this).s(temp_ssX.Wy()) == 0)
				{
					temp_ssX.QY(hQ());
				}
				if (((NK)this).s(temp_ssX.Ws()) == 0)
				{
					temp_ssX.ND(hI());
				}
				if (((NK)this).s(temp_ssX.i()) == 0)
				{
					Nq LocalRet = new Nq();
					LocalRet.i(hI());
					LocalRet.f(6);
					temp_ssX.k(LocalRet.H());
				}
			}
			temp_ssX.gD(Gm());
			temp_ssX.o(this.Gs(), vF());
			chs.u();
			temp_ssX.YI(chs);
			return chs.H();
		}
		/// <summary>
		/// Polls while cfl.x(132) is -1. Each pass fails if the connection is gone, or if cfm was
		/// cleared, which aborts with "Interrupted". An Nl thrown by qv disconnects and resets
		/// state before it is rethrown as a timeout. After the loop, 149 being present, or 6 being
		/// absent, counts as failure.
		/// </summary>
		private int WaitForAcknowledgement()
		{
			while (cfl.x(132) == -1)
			{
				if (!iO())
					throw new Nl(595, "Server Disconnected while waiting for data.");
				try
				{
					qv();
				}
				catch (Nl)
				{
					base.b(false, false);
					base.FS(false);
					this.GD(false);
					throw new Nl(301, "Timeout.");
				}
				if (!cfm)
					throw new Nl(301, "Interrupted.");
			}
			if (cfl.x(149) != -1)
			{
				throw new Nl(595, "Negative Acknowledgement received.");
			}
			if (cfl.x(6) == -1)
				throw new Nl(595, "Acknowledgement not received.");
			return 0;
		}
		private int SendAndWaitForAcknowledgement(quadeNex.rM aa)
		{
			this.rC(aa);
			WaitForAcknowledgement();
			return 0;
		}
		private String GetMessageTypeCode()
		{
			return ssX.Ym(ha());
		}
		/// <summary>
		/// Appends the month and day as two separate digit calls each, so a month of 7 becomes P(0)
		/// then P(7). One P(year % 100) follows.
		/// </summary>
		private int FillLocalDate(Nq aa)
		{
			int ab = 0;
			Gb now = Gb.E();
			int month = now.n();
			int day = now.x();
			int year = now.d();
			aa.P(month / 10);
			aa.P(month % 10);
			aa.P(day / 10);
			aa.P(day % 10);
			aa.P(year % 100);
			return ab;
		}
		/// <summary>
		/// Appends two digit calls each for hours, minutes and seconds. For example, 9:05:30 gives
		/// P(0), P(9), P(0), P(5), P(3), P(0).
		/// </summary>
		private int FillLocalTime(Nq aa)
		{
			int ab = 0;
			Gb now = Gb.E();
			int hours = now.l();
			int minutes = now.o();
			int seconds = now.k();
			aa.P(hours / 10);
			aa.P(hours % 10);
			aa.P(minutes / 10);
			aa.P(minutes % 10);
			aa.P(seconds / 10);
			aa.P(seconds % 10);
			return ab;
		}
		/// <summary>
		/// The year/day prefix comes first, followed by IC.c(ticks) as text after f(m() - 8) is
		/// applied to it.
		/// </summary>
		private int FillRetrievalNumber(Nq aa)
		{
			int ab = 0;
			System.DateTime now = System.DateTime.Now;
			long stamp = quadeNex.IC.c(now.Ticks);
			Nq stampText = new Nq();
			Nq prefix = new Nq();
			stampText.g(stamp);
			stampText.f(stampText.m() - 8);
			FillYearDayPrefix(prefix);
			aa.i(prefix.H());
			aa.W(stampText.H());
			return ab;
		}
		/// <summary>
		/// Writes the last digit of the year, then the day of year as three digits. Day 45 gives
		/// P(0), P(4), P(5).
		/// </summary>
		private int FillYearDayPrefix(Nq aa)
		{
			int ab = 0;
			Gb now = Gb.E();
			int year = now.d();
			int dayOfYear = now.V();
			aa.P(year % 10);
			aa.P(dayOfYear / 100);
			aa.P(dayOfYear % 100 / 10);
			aa.P(dayOfYear % 10);
			return ab;
		}
		/// <summary>
		/// Handles property names by string. When aa.m() is true, each name returns its getter's
		/// value, and the local values are generated if unset. Otherwise the local date, time,
		/// retrieval number and Timeout are set from aa and return "". The four reply properties
		/// have no setter here, so they fall through to base.P, as do unknown names.
		/// </summary>
		protected internal override String P(Nb aa)
		{
			bool ab = !aa.s("ResponseAuthorizedAmount");
			if (!ab)
			{
				ab = !aa.m();
				if (!ab)
					return hS();
			}
			else
			{
				ab = !aa.s("ResponseBalanceAmount");
				if (!ab)
				{
					ab = !aa.m();
					if (!ab)
						return this.bI(aa.W());
				}
				else
				{
					ab = !aa.s("ResponseBalanceType");
					if (!ab)
					{
						ab = !aa.m();
						if (!ab)
							return bc(aa.W());
					}
					else
					{
						ab = !aa.s("ResponseBalanceAccountType");
						if (!ab)
						{
							ab = !aa.m();
							if (!ab)
								return bk(aa.W());
						}
						else
						{
							ab = !aa.s("LocalTransactionDate");
							if (!ab)
							{
								ab = !aa.m();
								if (!ab)
									return hJ();
								bj(aa.p());
								return "";
							}
							ab = !aa.s("LocalTransactionTime");
							if (!ab)
							{
								ab = !aa.m();
								if (!ab)
									return hQ();
								this.bV(aa.p());
								return "";
							}
							ab = !aa.s("LocalRetrievalNumber");
							if (!ab)
							{
								ab = !aa.m();
								if (!ab)
									return hI();
								bh(aa.p());
								return "";
							}
							ab = !aa.s("Timeout");
							if (!ab)
							{
								ab = !aa.m();
								if (!ab)
									return ("" + ((Te)this).R());
								Fa(aa.B());
								return "";
							}
						}
					}
				}
			}
			return base.P(aa);
		}
	}
}
