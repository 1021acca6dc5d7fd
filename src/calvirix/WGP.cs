/*
 * Models an EBT payment for cash, SNAP or eWIC benefits: it checks the fields, writes them into a
 * request and reads balances and eWIC data back from the response. String setters cap lengths and
 * throw ru 593 on overflow. z() resets all state, and the constructor runs it once. Sy() aligns
 * benefit fields with the object base.k() returns, Sf() rejects bad combinations, and Dr() then
 * appends request groups in a fixed order. Dm() fills balanceResponse and two item lists that SP()
 * clears, and transport events reach the owning WKi when there is one.
 */
using System.Runtime.CompilerServices;
using calvirix;

namespace calvirix
{
	internal sealed class WGP : WGt
	{
		public WGP(object ac, object ad) : base(ac, ad)
		{
			// Events below are forwarded only when the creator is a WKi; otherwise owner stays
			// null and they are dropped.
			if (ac is WKi) owner = (WKi)ac;
			// An ru thrown by the initial reset is swallowed, so construction does not fail on it.
			try
			{
				this.z();
			}
			catch (ru)
			{
			}
		}

		public Wbm M()
		{
			return this.purchaseItems;
		}

		public Wbm i()
		{
			return this.balanceItems;
		}

		public Wbm d()
		{
			return this.responseItems;
		}

		/// <summary>
		/// Copies all seven balance values into the object E() returns. WGr names its getters and
		/// setters differently per field (F() reads what T(string) writes), so each pair here moves
		/// one field unchanged.
		/// </summary>
		public WGr g()
		{
			WGr wGr = this.E();
			wGr.T(this.balanceResponse.F());
			wGr.A(this.balanceResponse.C());
			wGr.J(this.balanceResponse.T());
			wGr.C(this.balanceResponse.h());
			wGr.E(this.balanceResponse.L());
			wGr.V(this.balanceResponse.n());
			wGr.g(this.balanceResponse.J());
			return wGr;
		}

		protected internal int L()
		{
			return this.purchaseItems.Count;
		}

		public int E(int ac)
		{
			return ((WGq)this.purchaseItems[ac]).L();
		}

		public string R(int ac)
		{
			return ((WGq)this.purchaseItems[ac]).Y();
		}

		public string k(int ac)
		{
			return ((WGq)this.purchaseItems[ac]).k();
		}

		public string w(int ac)
		{
			return ((WGq)this.purchaseItems[ac]).u();
		}

		/// <summary>
		/// Guard used before reading each purchase item. It throws ru 432 for a negative index, an
		/// index at or past the item count, or any index of 50 and above even when more items
		/// exist. With 60 items, index 55 throws.
		/// </summary>
		public int n(int ac)
		{
			if (ac < 0 || ac >= this.L() || ac >= 50)
			{
				throw new ru(432, "Invalid index.");
			}
			return 0;
		}

		/// <summary>
		/// Only 0 (EBTCash), 1 (SNAP) and 2 (eWIC) are accepted; any other value throws without
		/// changing the stored type.
		/// </summary>
		public int p(int ac)
		{
			if (ac == 0 || ac == 2 || ac == 1)
			{
				this.benefitType = ac;
			}
			else
			{
				throw new ru(-1, "Invalid benefit type.");
			}
			return 0;
		}

		/// <summary>
		/// Null stores an empty string. A value longer than 7 as measured by q() throws ru 593 and
		/// keeps the old value. The next three setters follow this pattern with limits of 3, 10 and
		/// 8.
		/// </summary>
		public int C(string ac)
		{
			if (ac == null)
			{
				return this.merchantFnsNumber.k("");
			}
			if (this.q(ac) > 7)
			{
				throw new ru(593, "Merchant Food and Nutrition Service (FNS) Number can be a maximum of 7 characters in length.");
			}
			return this.merchantFnsNumber.k(ac);
		}

		public int B(string ac)
		{
			if (ac == null)
			{
				return this.cardSequenceNumber.k("");
			}
			if (this.q(ac) > 3)
			{
				throw new ru(593, "The EBTCardSequenceNumber may not be greater than 3 characters in length.");
			}
			return this.cardSequenceNumber.k(ac);
		}

		public int o(string ac)
		{
			if (ac == null)
			{
				return this.voucherNumber.k("");
			}
			if (this.q(ac) > 10)
			{
				throw new ru(593, "The VoucherNumber may not be greater than 10 characters in length.");
			}
			return this.voucherNumber.k(ac);
		}

		public int A(string ac)
		{
			if (ac == null)
			{
				return this.voucherAuthCode.k("");
			}
			if (this.q(ac) > 8)
			{
				throw new ru(593, "The VoucherAuthCode may not be greater than 8 characters in length.");
			}
			return this.voucherAuthCode.k(ac);
		}

		/// <summary>
		/// Maps this class's industry code onto the base one: 0 becomes 1 and 1 becomes 2. Any
		/// other value throws before either side changes.
		/// </summary>
		public override int SU(int ac)
		{
			int num = 0;
			if (ac == 0)
			{
				base.SU(1);
			}
			else
			{
				if (ac != 1)
				{
					throw new ru(593, "Invalid industry type.");
				}
				base.SU(2);
			}
			this.industryType = ac;
			return num;
		}

		public override int SS()
		{
			return this.industryType;
		}

		public int Y()
		{
			return this.benefitType;
		}

		public string p()
		{
			return this.merchantFnsNumber.o();
		}

		public string C()
		{
			return this.voucherNumber.o();
		}

		public string k()
		{
			return this.voucherAuthCode.o();
		}

		public string n()
		{
			return this.cardSequenceNumber.o();
		}

		/// <summary>
		/// Clears only response data before the base reset; purchaseItems are kept.
		/// </summary>
		public override int SP()
		{
			this.balanceItems.x(0);
			this.responseItems.x(0);
			this.balanceResponse.g();
			return base.SP();
		}

		/// <summary>
		/// Resets to industry type 0 and benefit type 0 (EBTCash), empties the four length-limited
		/// strings, and ends with SP() to drop response data.
		/// </summary>
		public override void z()
		{
			base.z();
			this.SU(0);
			this.QQ("EBT");
			this.p(0);
			this.merchantFnsNumber.N();
			this.voucherNumber.N();
			this.voucherAuthCode.N();
			this.cardSequenceNumber.N();
			this.QY("");
			this.u("");
			this.SP();
		}

		/// <summary>
		/// Maps the base's parsed industry code back, inverting SU: 1 gives 0 and 2 gives 1. A base
		/// code of 0 leaves industryType as it was, and any other code throws.
		/// </summary>
		public override void St(string ac)
		{
			base.St(ac);
			if (base.SS() != 0)
			{
				switch (base.SS())
				{
				case 1:
					this.industryType = 0;
					break;
				case 2:
					this.industryType = 1;
					break;
				default:
					throw new ru(593, "Invalid industry type.");
				}
			}
		}

		protected internal override string j(FunctionArguments ge)
		{
			return base.j(ge);
		}

		/// <summary>
		/// Groups are appended in call order, so moving a call reorders the request. M() receives
		/// the finished pad with the caller's field list, and vq() runs last.
		/// </summary>
		public override int Dr(FieldList ac)
		{
			BitPad request = new BitPad();
			this.Dj(request);
			this.Y(request);
			this.QG(request);
			if (this.U == 1 || this.U == 3 || this.U == 5 || this.U == 6 || this.U == 2)
			{
				this.Sv(request);
			}
			this.J(request);
			this.QH(request);
			this.d(request);
			this.u(request);
			this.Sb(request);
			this.M(request, ac);
			this.vq();
			return 0;
		}

		/// <summary>
		/// Each failed check throws ru 593 before the base checks run. A benefit type outside 0–2
		/// gives an empty type name and fails first.
		/// </summary>
		public override int Sf()
		{
			if (this.q(this.GetEbtTypeName()) == 0)
			{
				throw new ru(593, "The EBTType is required for EBT transactions.");
			}
			if (this.U == 5 && this.Y() != 1)
			{
				throw new ru(593, "Refunds are allowed only for Food Stamp transactions.");
			}
			if (this.U == 19 && this.Y() == 0)
			{
				throw new ru(593, "VoucherClear are allowed only for EBTCash transactions.");
			}
			if ((this.U == 1 || this.U == 2) && this.Y() != 2)
			{
				throw new ru(593, "Authorizations and Completions are allowed only for eWIC transactions.");
			}
			if (this.U == 19 && this.q(this.voucherNumber.o()) <= 0)
			{
				throw new ru(593, "VoucherNumber is required for VoucherClear transactions.");
			}
			if (this.Y() == 2 && ((rP)this).n(this.Z()) != 0)
			{
				throw new ru(593, "eWIC does not support Cash Back to participants.");
			}
			return base.Sf();
		}

		/// <summary>
		/// For each field, an unset value in base.k() (-1 for the benefit type, an empty string
		/// otherwise) is filled from this instance. A set value is loaded here through the
		/// validating setters, so a bad stored value throws.
		/// </summary>
		protected internal override void Sy()
		{
			base.Sy();
			if (base.k().pG() == -1)
			{
				base.k().Rk(this.Y());
			}
			else
			{
				// The benefit type is settled first because every later branch depends on Y().
				this.p(base.k().pG());
			}
			if (this.Y() == 1 || this.Y() == 2)
			{
				if (this.q(base.k().pq()) == 0)
				{
					base.k().RJ(this.p());
				}
				else
				{
					this.C(base.k().pq());
				}
			}
			if (this.Y() == 1)
			{
				if (this.q(base.k().pX()) == 0)
				{
					base.k().RX(this.n());
				}
				else
				{
					this.B(base.k().pX());
				}
			}
			if (this.Y() == 2)
			{
				if (this.q(base.k().pA()) == 0)
				{
					// Pushes the list serialized by u(); the else branch rebuilds the list from
					// such a string with Z().
					base.k().Rb(this.u());
				}
				else
				{
					this.Z(base.k().pA());
				}
			}
			if (this.q(base.k().pD()) == 0)
			{
				base.k().Rw(this.RC());
			}
			else
			{
				this.u(base.k().pD());
			}
			if (this.q(base.k().pm()) == 0)
			{
				base.k().Rs(this.RI());
				return;
			}
			this.QY(base.k().pm());
		}

		protected internal void Y(BitPad ac)
		{
			if (this.U != 6)
			{
				this.QT(ac);
			}
		}

		protected internal override void Sv(BitPad ac)
		{
			ac.p("<PINGrp>");
			cwf.J(ac, "PINData", this.RC());
			cwf.J(ac, "KeySerialNumData", this.RI());
			ac.p("</PINGrp>");
		}

		protected internal void J(BitPad ac)
		{
			if (this.U != 2 && this.U != 6)
			{
				this.QK(ac);
			}
		}

		/// <summary>
		/// The merchant FNS number is written for SNAP and eWIC except when U is 1, 2 or 6. The
		/// voucher number is written only for those types when U is 19.
		/// </summary>
		protected internal void d(BitPad ac)
		{
			ac.p("<EbtGrp>");
			cwf.J(ac, "EBTType", this.GetEbtTypeName());
			if (this.Y() == 1 || this.Y() == 2)
			{
				if (this.U != 1 && this.U != 2 && this.U != 6)
				{
					cwf.J(ac, "MerchFNSNum", this.p());
				}
			}
			// The card sequence number is sent only for SNAP and only when base.C().p() is empty.
			// e() must also return 0 for Rw(), or for vu() when Rw() is empty, against "01" with
			// 2.
			if (this.Y() == 1 && this.q(base.C().p()) <= 0 && this.e((this.q(this.Rw()) <= 0) ? this.vu() : this.Rw(), "01", 2) == 0)
			{
				cwf.J(ac, "EBTCardSeqNum", this.n());
			}
			if ((this.Y() == 1 || this.Y() == 2) && this.U == 19)
			{
				cwf.J(ac, "VoucherNum", this.C());
			}
			ac.p("</EbtGrp>");
		}

		protected internal void u(BitPad ac)
		{
			if (this.benefitType == 2 && (this.U == 2 || this.U == 3 || this.U == 19 || (this.U == 7 && base.n() == 1 && (base.p() == 1 || base.p() == 3))))
			{
				BitPad details = new BitPad();
				// At most the first 50 items are written; this bound keeps n(i) from throwing.
				for (int i = 0; i < this.L() && i < 50; i++)
				{
					this.n(i);
					details.p("<EWICDetGrp>");
					cwf.Q(details, "UPCPLUInd", this.E(i));
					cwf.J(details, "UPCPLUData", this.R(i));
					cwf.J(details, "UPCPrice", this.k(i));
					cwf.J(details, "UPCQty", this.w(i));
					details.p("</EWICDetGrp>");
				}
				this.F(ac, details, "<EWICDetGrp>");
			}
		}

		/// <summary>
		/// For U 19 the group carrying the voucher auth code replaces the base group entirely.
		/// </summary>
		protected internal override void Sb(BitPad ac)
		{
			if (this.U == 19)
			{
				BitPad authGroup = new BitPad();
				authGroup.p("<OrigAuthGrp>");
				cwf.J(authGroup, "OrigAuthID", this.voucherAuthCode.o());
				authGroup.p("</OrigAuthGrp>");
				this.F(ac, authGroup, "<OrigAuthGrp>");
				return;
			}
			base.Sb(ac);
		}

		/// <summary>
		/// Serializes up to 50 items as consecutive EWICDetail elements with no enclosing element;
		/// Sy() stores the string in base.k().
		/// </summary>
		public string u()
		{
			BitPad details = new BitPad();
			for (int i = 0; i < this.L() && i < 50; i++)
			{
				this.n(i);
				details.p("<EWICDetail>");
				cwf.Q(details, "UPCPLUInd", this.E(i));
				cwf.J(details, "UPCPLUData", this.R(i));
				cwf.J(details, "UPCPrice", this.k(i));
				cwf.J(details, "UPCQty", this.w(i));
				details.p("</EWICDetail>");
			}
			return details.o();
		}

		/// <summary>
		/// Replaces purchaseItems only when vY finds an EWICDetail path; otherwise the list stays
		/// as it was. Only EWICDetail children become items. i is the child's position, so the [%i]
		/// paths stay aligned even when other children sit between them.
		/// </summary>
		public void Z(string ac)
		{
			Cu parser = new Cu(null, new object());
			parser.vD(true);
			parser.vG(ac);
			BitPad path = new BitPad();
			path.k("/EWICDetails/EWICDetail/");
			if (parser.vY(path.o()))
			{
				parser.vH("/EWICDetails");
				int count = parser.cl();
				Wbm elements = parser.cV();
				this.purchaseItems.Clear();
				for (int i = 0; i < count; i++)
				{
					Cm element = (Cm)elements[i];
					if (this.B(element.o(), "EWICDetail") == 0)
					{
						WGq item = new WGq();
						item.n(((rP)this).n(cwg.F(parser, "/EWICDetails/[%i]/UPCPLUInd", i)));
						item.F(cwg.F(parser, "/EWICDetails/[%i]/UPCPLUData", i));
						item.E(cwg.F(parser, "/EWICDetails/[%i]/UPCPrice", i));
						item.u(cwg.F(parser, "/EWICDetails/[%i]/UPCQty", i));
						this.purchaseItems.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Empty for an out-of-range benefit type, which Sf() treats as missing.
		/// </summary>
		private string GetEbtTypeName()
		{
			switch (this.Y())
			{
			case 0:
				return "EBTCash";
			case 2:
				return "eWIC";
			case 1:
				return "SNAP";
			default:
				return "";
			}
		}

		/// <summary>
		/// Response groups under /GMF/EBTResponse are read by position before the base handler
		/// runs. Items are appended rather than replaced, and SP() is what empties them.
		/// </summary>
		public override int Dm(string ac)
		{
			Cu parser = new Cu(null, new object());
			parser.vD(true);
			parser.vG(ac);
			BitPad path = new BitPad();
			path.k("/GMF/EBTResponse/EWICGrp");
			if (parser.vY(path.o()))
			{
				this.balanceResponse.g(cwg.n(parser, path.o(), "/EBenExDt"));
			}
			if (parser.vY("/GMF/EBTResponse/EWICBalInfoGrp") || parser.vY("/GMF/EBTResponse/EWICDetGrp") || parser.vY("/GMF/EBTResponse/AddtlAmtGrp"))
			{
				parser.vH("/GMF/EBTResponse");
				int num = parser.cl();
				Wbm elements = parser.cV();
				int i = 0;
				while (i < num)
				{
					Cm element = (Cm)elements[i];
					if (this.B(element.o(), "EWICBalInfoGrp") == 0)
					{
						WGL balanceItem = new WGL();
						balanceItem.L(cwg.F(parser, "/GMF/EBTResponse/[%i]/PBCatCd", i));
						balanceItem.Y(cwg.F(parser, "/GMF/EBTResponse/[%i]/PBSubCatCd", i));
						balanceItem.k(cwg.F(parser, "/GMF/EBTResponse/[%i]/PBQty", i));
						this.balanceItems.Add(balanceItem);
					}
					else if (this.B(element.o(), "EWICDetGrp") == 0)
					{
						WGD detailItem = new WGD();
						detailItem.n(cwg.F(parser, "/GMF/EBTResponse/[%i]/UPCPLUInd", i));
						detailItem.F(cwg.F(parser, "/GMF/EBTResponse/[%i]/UPCPLUData", i));
						detailItem.E(cwg.F(parser, "/GMF/EBTResponse/[%i]/UPCPrice", i));
						detailItem.u(cwg.F(parser, "/GMF/EBTResponse/[%i]/UPCQty", i));
						detailItem.L(cwg.F(parser, "/GMF/EBTResponse/[%i]/ActionCd", i));
						detailItem.C(cwg.F(parser, "/GMF/EBTResponse/[%i]/OrigPrice", i));
						detailItem.h(cwg.F(parser, "/GMF/EBTResponse/[%i]/OrigQty", i));
						this.responseItems.Add(detailItem);
					}
					else if (this.B(element.o(), "AddtlAmtGrp") == 0)
					{
						if (this.B(cwg.F(parser, "/GMF/EBTResponse/[%i]/AddAmtAcctType", i), "SNAP") == 0)
						{
							if (this.B(cwg.F(parser, "/GMF/EBTResponse/[%i]/AddAmtType", i), "AvailBal") == 0)
							{
								this.balanceResponse.T(cwg.F(parser, "/GMF/EBTResponse/[%i]/AddAmt", i));
							}
							else if (this.B(cwg.F(parser, "/GMF/EBTResponse/[%i]/AddAmtType", i), "BegBal") == 0)
							{
								this.balanceResponse.A(cwg.F(parser, "/GMF/EBTResponse/[%i]/AddAmt", i));
							}
							else if (this.B(cwg.F(parser, "/GMF/EBTResponse/[%i]/AddAmtType", i), "EndingBal") == 0)
							{
								this.balanceResponse.J(cwg.F(parser, "/GMF/EBTResponse/[%i]/AddAmt", i));
							}
						}
						else if (this.B(cwg.F(parser, "/GMF/EBTResponse/[%i]/AddAmtAcctType", i), "CashBenefit") == 0)
						{
							if (this.B(cwg.F(parser, "/GMF/EBTResponse/[%i]/AddAmtType", i), "AvailBal") == 0)
							{
								this.balanceResponse.C(cwg.F(parser, "/GMF/EBTResponse/[%i]/AddAmt", i));
							}
							else if (this.B(cwg.F(parser, "/GMF/EBTResponse/[%i]/AddAmtType", i), "BegBal") == 0)
							{
								this.balanceResponse.E(cwg.F(parser, "/GMF/EBTResponse/[%i]/AddAmt", i));
							}
							else if (this.B(cwg.F(parser, "/GMF/EBTResponse/[%i]/AddAmtType", i), "EndingBal") == 0)
							{
								this.balanceResponse.V(cwg.F(parser, "/GMF/EBTResponse/[%i]/AddAmt", i));
							}
						}
					}
					i++;
				}
			}
			return base.Dm(ac);
		}

		public override void Dq(string ff)
		{
			if (this.owner != null) this.owner.FireStatus(ff);
		}

		public override void f(int xc, string nc)
		{
			if (this.owner != null) this.owner.FireError(xc, nc);
		}

		public override void D(int sp, string pc)
		{
			if (this.owner != null) this.owner.FireConnected(sp, pc);
		}

		public override void t(int be, string bd)
		{
			if (this.owner != null) this.owner.FireDisconnected(be, bd);
		}

		public override void Da(byte[] dd)
		{
			if (this.owner != null) this.owner.FireDataPacketIn(dd);
		}

		public override void Dz(byte[] da)
		{
			if (this.owner != null) this.owner.FireDataPacketOut(da);
		}

		/// <summary>
		/// Local industry code, 0 or 1; the base holds the matching 1 or 2.
		/// </summary>
		private int industryType;

		private int benefitType;

		private BitPad merchantFnsNumber = new BitPad();

		private BitPad voucherNumber = new BitPad();

		private BitPad voucherAuthCode = new BitPad();

		private BitPad cardSequenceNumber = new BitPad();

		private BitPad extraData1 = new BitPad();

		private BitPad extraData2 = new BitPad();

		private BitPad extraData3 = new BitPad();

		private BitPad extraData4 = new BitPad();

		private WGr balanceResponse = new WGr();

		private WKi owner = null;

		/// <summary>
		/// WGq items sent as eWIC details. M() returns this list itself, so callers can change it
		/// directly.
		/// </summary>
		private Wbm purchaseItems = new Wbm();

		private Wbm balanceItems = new Wbm();

		private Wbm responseItems = new Wbm();
	}
}
