using IxraRa.SyneLio;
using System;
using System.Runtime.CompilerServices;


namespace landeRia
{
	/// <summary>
	/// Builds and sends card request buffers for one owner object. Each public builder validates
	/// first, appends tagged fields to a fresh buffer in a fixed order, then passes the buffer to
	/// base.XA. The per-request values set through the setters below (transaction type, ECI, CAVV,
	/// XID, POS indicator, UCAF fields) are read back by those builders.
	/// </summary>
	internal sealed class SLj : SLP
	{

		/// <summary>
		/// Set only when the constructor's first argument is an SOn; otherwise it stays null and B
		/// drops every error.
		/// </summary>
		private SOn owner;

		private int transactionType;

		private vj eci = new vj();

		private vj cavv = new vj();

		private vj xid = new vj();

		private vj posEnvironmentIndicator = new vj();

		private vj ucafSecurityLevel = new vj();

		private vj ucafData = new vj();

		public SLj(object @as, object ba) : base(@as, ba)
		{
			if (@as is SOn)
			{
				this.owner = (SOn)@as;
			}
			// TB can throw vC through XM or the base reset. The constructor swallows it, so
			// construction never fails on a reset error.
			try
			{
				this.TB();
			}
			catch (vC)
			{
			}
		}

		/// <summary>
		/// Forwards an error code and text to the owner's FireError. When there is no SOn owner,
		/// nothing happens.
		/// </summary>
		public override void B(int @as, string ba)
		{
			if (this.owner != null)
			{
				this.owner.FireError(@as, ba);
			}
		}

		public int XU()
		{
			return this.transactionType;
		}

		public string Xc()
		{
			return this.eci.K();
		}

		public string Xk()
		{
			return this.cavv.K();
		}

		public string XW()
		{
			return this.xid.K();
		}

		public string XQ()
		{
			return this.posEnvironmentIndicator.K();
		}

		public string XA()
		{
			return this.ucafSecurityLevel.K();
		}

		public string XZ()
		{
			return this.ucafData.K();
		}

		/// <summary>
		/// Returns whatever base XZ yields for the A90 tag. TT exposes this under ResponseCAVV and
		/// vT under ResponseUCAF; neither has a setter.
		/// </summary>
		public string vJ()
		{
			return this.XZ("A90");
		}

		public string vT()
		{
			return this.XZ("A39");
		}

		public SLE vG()
		{
			return base.Ni();
		}

		/// <summary>
		/// Stores the transaction type read back by XU(). Later, vr, vf, XQ(vj) and XA(vj) branch
		/// on values 0 to 3.
		/// </summary>
		public int XM(int @as)
		{
			int ba;
			int num = @as;
			ba = num;
			// The unsigned cast rejects negatives along with anything above 3. For example, -1
			// becomes 4294967295 and throws 503, so only 0, 1, 2 or 3 are stored.
			if ((uint)ba > 3u)
			{
				throw new vC(503, "Invalid TransactionType.");
			}
			this.transactionType = @as;
			return 0;
		}

		/// <summary>
		/// The setters do not pair with the same-named getters: Xc() reads eci but Xc(string)
		/// writes posEnvironmentIndicator, and XU() reads the transaction type while XU(string)
		/// writes xid. Check the field before renaming or calling.
		/// </summary>
		public int XS(string @as)
		{
			return this.eci.TI(@as);
		}

		public int Xo(string @as)
		{
			return this.cavv.TI(@as);
		}

		public int XU(string @as)
		{
			return this.xid.TI(@as);
		}

		public int Xc(string @as)
		{
			return this.posEnvironmentIndicator.TI(@as);
		}

		public int Xk(string @as)
		{
			return this.ucafSecurityLevel.TI(@as);
		}

		public int XW(string @as)
		{
			return this.ucafData.TI(@as);
		}

		/// <summary>
		/// Resets the base first, then sets transaction type 0 and every local value to empty. This
		/// matches what vr and vf treat as "no override".
		/// </summary>
		public override void TB()
		{
			base.TB();
			this.XM(0);
			this.XS("");
			this.Xo("");
			this.XU("");
			this.Xc("");
			this.Xk("");
			this.XW("");
			this.Xk(false);
		}

		/// <summary>
		/// Each named branch has two paths. When d() holds, it returns the current value. Otherwise
		/// it stores Q() through the matching setter and returns an empty string. Names not handled
		/// here fall through to base.TT, except RetrieveToken.
		/// </summary>
		protected internal override string TT(vE @as)
		{
			if (@as.h("ECI"))
			{
				if (@as.d())
				{
					return this.Xc();
				}
				this.XS(@as.Q());
				return "";
			}
			else if (@as.h("CAVV"))
			{
				if (@as.d())
				{
					return this.Xk();
				}
				this.Xo(@as.Q());
				return "";
			}
			else if (@as.h("XID"))
			{
				if (@as.d())
				{
					return this.XW();
				}
				this.XU(@as.Q());
				return "";
			}
			else if (@as.h("POSEnvironmentIndicator"))
			{
				if (@as.d())
				{
					return this.XQ();
				}
				this.Xc(@as.Q());
				return "";
			}
			else if (@as.h("UCAFSecurityLevel"))
			{
				if (@as.d())
				{
					return this.XA();
				}
				this.Xk(@as.Q());
				return "";
			}
			else if (@as.h("UCAFData"))
			{
				if (@as.d())
				{
					return this.XZ();
				}
				this.XW(@as.Q());
				return "";
			}
			else if (@as.h("ResponseCAVV"))
			{
				return this.vJ();
			}
			else if (@as.h("ResponseUCAF"))
			{
				return this.vT();
			}
			else if (!@as.h("RetrieveToken"))
			{
				return base.TT(@as);
			}
			else
			{
				// RetrieveToken runs the vv request immediately and returns empty, ignoring vv's
				// return value.
				this.vv();
				return "";
			}
		}

		/// <summary>
		/// Builds the A10 "10" request. It rejects a non-positive amount before any field is
		/// written, so a failed check leaves nothing partly sent.
		/// </summary>
		public int vL()
		{
			int @as = 0;
			vj ba = new vj();
			vj vj = new vj();
			if (!(base.s.h() > 0))
			{
				throw new vC(593, "You must send a TransactionAmount that is greater than 0.");
			}
			// Passing false also requires track data, a card number or a token, plus a nonzero
			// transaction number.
			this.XZ(false);
			SPj.W(ba, "A1", base.XW());
			SPj.W(ba, "A3", base.XU());
			SPj.W(ba, "A10", "10");
			SPj.W(ba, "A12", "C");
			SPj.W(ba, "A14", base.q() ? "RPT" : "");
			SPj.W(ba, "A15", this.x());
			SPj.W(ba, "A16", "");
			SPj.Q(ba, "A17", this.i());
			SPj.W(ba, "A18", base.Xk());
			SPj.W(ba, "A19", base.vJ());
			// XQ writes the A21 block and XA writes either the token block or the card fields.
			// Their positions fix where those blocks land in the output.
			this.XQ(ba);
			this.XA(ba);
			SPj.W(ba, "A32", this.vr());
			SPj.W(ba, "A33", this.XW());
			SPj.W(ba, "A34", this.Xk());
			// A39 and A40 carry the UCAF security level and data, but only when rp(J) is 2. For
			// any other value they are left out, even if set.
			if (base.rp(base.J) == 2)
			{
				SPj.W(ba, "A39", this.XA());
				SPj.W(ba, "A40", this.XZ());
			}
			SPj.W(ba, "A41", base.MM());
			SPj.W(ba, "A42", base.MN());
			// A46 "A" needs MJ() true and rp(J) not 5 or 6.
			if (base.MJ() && base.rp(base.J) != 5 && base.rp(base.J) != 6)
			{
				SPj.W(ba, "A46", "A");
			}
			SPj.W(ba, "A48", base.Mh());
			base.ry(ba);
			SPj.W(ba, "A64", base.rE(base.Y()));
			SPj.W(ba, "A66", base.u());
			SPj.W(ba, "A67", this.P());
			SPj.W(ba, "A69", base.Ma());
			// d() selects A73 "HOLD" at 2 and A98 "DLY" at 1. Any other value writes an empty A73
			// and no A98.
			SPj.W(ba, "A73", (base.d() == 2) ? "HOLD" : "");
			SPj.W(ba, "A94", base.MP());
			SPj.W(ba, "A79", base.NM() ? "TKR" : "");
			if (base.d() == 1)
			{
				SPj.W(ba, "A98", "DLY");
			}
			// A99 and A100 are written only when w() or a() is positive. Zero or negative omits
			// the tag entirely, rather than sending 0.
			if (this.w() > 0)
			{
				SPj.Q(ba, "A99", this.w());
			}
			if (this.a() > 0)
			{
				SPj.Q(ba, "A100", this.a());
			}
			if (base.TL(base.Mw()) > 0 && base.rp(base.J) == 2)
			{
				SPj.W(ba, "A130", base.Mw());
			}
			// The POS environment indicator goes out as A135 only when it is non-empty and rp(J)
			// is 1 or 7.
			if (base.TL(this.XQ()) > 0 && (base.rp(base.J) == 1 || base.rp(base.J) == 7))
			{
				SPj.W(ba, "A135", this.XQ());
			}
			base.XA(ba);
			return @as;
		}

		/// <summary>
		/// Builds the A10 "20" request. Unlike vL, it has no amount check and omits A32, A69, A73,
		/// A98, A99, A100 and A130.
		/// </summary>
		public int vI()
		{
			int @as = 0;
			vj ba = new vj();
			vj vj = new vj();
			this.XZ(false);
			SPj.W(ba, "A1", base.XW());
			SPj.W(ba, "A3", base.XU());
			SPj.W(ba, "A10", "20");
			SPj.W(ba, "A12", "C");
			SPj.W(ba, "A14", base.q() ? "RPT" : "");
			SPj.W(ba, "A15", this.x());
			SPj.W(ba, "A16", "");
			SPj.Q(ba, "A17", this.i());
			SPj.W(ba, "A18", base.Xk());
			SPj.W(ba, "A19", base.vJ());
			this.XQ(ba);
			this.XA(ba);
			SPj.W(ba, "A33", this.XW());
			SPj.W(ba, "A34", this.Xk());
			if (base.rp(base.J) == 2)
			{
				SPj.W(ba, "A39", this.XA());
				SPj.W(ba, "A40", this.XZ());
			}
			SPj.W(ba, "A41", base.MM());
			SPj.W(ba, "A42", base.MN());
			if (base.MJ() && base.rp(base.J) != 5 && base.rp(base.J) != 6)
			{
				SPj.W(ba, "A46", "A");
			}
			SPj.W(ba, "A48", base.Mh());
			base.ry(ba);
			SPj.W(ba, "A64", base.rE(base.Y()));
			SPj.W(ba, "A66", base.u());
			SPj.W(ba, "A67", this.P());
			SPj.W(ba, "A94", base.MP());
			// A non-empty NN() value wins for A79. Otherwise NM() selects "TKR", else empty. For
			// example, NN()="" and NM() true gives "TKR".
			SPj.W(ba, "A79", (base.TL(base.NN()) > 0) ? base.NN() : (base.NM() ? "TKR" : ""));
			if (base.TL(this.XQ()) > 0 && (base.rp(base.J) == 1 || base.rp(base.J) == 7))
			{
				SPj.W(ba, "A135", this.XQ());
			}
			base.XA(ba);
			return @as;
		}

		/// <summary>
		/// Same shape as vL with A10 "10", plus A11 "Y" and A22 "B". It also uses the NN-first rule
		/// for A79 and has no A130.
		/// </summary>
		public int vB()
		{
			int @as = 0;
			vj ba = new vj();
			vj vj = new vj();
			if (!(base.s.h() > 0))
			{
				throw new vC(593, "You must send a TransactionAmount that is greater than 0.");
			}
			this.XZ(false);
			SPj.W(ba, "A1", base.XW());
			SPj.W(ba, "A3", base.XU());
			SPj.W(ba, "A10", "10");
			SPj.W(ba, "A11", "Y");
			SPj.W(ba, "A12", "C");
			SPj.W(ba, "A14", base.q() ? "RPT" : "");
			SPj.W(ba, "A15", this.x());
			SPj.W(ba, "A16", "");
			SPj.Q(ba, "A17", this.i());
			SPj.W(ba, "A18", base.Xk());
			SPj.W(ba, "A19", base.vJ());
			this.XQ(ba);
			// A22 sits between the A21 block from XQ and the card or token fields from XA.
			SPj.W(ba, "A22", "B");
			this.XA(ba);
			SPj.W(ba, "A32", this.vr());
			SPj.W(ba, "A33", this.XW());
			SPj.W(ba, "A34", this.Xk());
			if (base.rp(base.J) == 2)
			{
				SPj.W(ba, "A39", this.XA());
				SPj.W(ba, "A40", this.XZ());
			}
			SPj.W(ba, "A41", base.MM());
			SPj.W(ba, "A42", base.MN());
			if (base.MJ() && base.rp(base.J) != 5 && base.rp(base.J) != 6)
			{
				SPj.W(ba, "A46", "A");
			}
			SPj.W(ba, "A48", base.Mh());
			base.ry(ba);
			SPj.W(ba, "A64", base.rE(base.Y()));
			SPj.W(ba, "A66", base.u());
			SPj.W(ba, "A67", this.P());
			SPj.W(ba, "A69", base.Ma());
			SPj.W(ba, "A73", (base.d() == 2) ? "HOLD" : "");
			SPj.W(ba, "A94", base.MP());
			SPj.W(ba, "A79", (base.TL(base.NN()) > 0) ? base.NN() : (base.NM() ? "TKR" : ""));
			if (base.d() == 1)
			{
				SPj.W(ba, "A98", "DLY");
			}
			if (this.w() > 0)
			{
				SPj.Q(ba, "A99", this.w());
			}
			if (this.a() > 0)
			{
				SPj.Q(ba, "A100", this.a());
			}
			if (base.TL(this.XQ()) > 0 && (base.rp(base.J) == 1 || base.rp(base.J) == 7))
			{
				SPj.W(ba, "A135", this.XQ());
			}
			// When base.XA fails, dkf is cleared before the vC is rethrown. Callers see the same
			// exception with the flag already reset.
			try
			{
				base.XA(ba);
			}
			catch (vC ex)
			{
				this.dkf = false;
				throw ex;
			}

			return @as;
		}

		/// <summary>
		/// Builds the A10 "13" request with a reduced field set: no A32 unless a token is present,
		/// and no UCAF or hold fields.
		/// </summary>
		public int vX()
		{
			int @as = 0;
			vj ba = new vj();
			vj vj = new vj();
			if (!(base.s.h() > 0))
			{
				throw new vC(593, "You must send a TransactionAmount that is greater than 0.");
			}
			this.XZ(false);
			SPj.W(ba, "A1", base.XW());
			SPj.W(ba, "A3", base.XU());
			SPj.W(ba, "A10", "13");
			SPj.W(ba, "A12", "C");
			SPj.W(ba, "A14", base.q() ? "RPT" : "");
			SPj.W(ba, "A15", this.x());
			SPj.W(ba, "A16", "");
			SPj.Q(ba, "A17", this.i());
			SPj.W(ba, "A18", base.Xk());
			SPj.W(ba, "A19", base.vJ());
			this.XQ(ba);
			this.XA(ba);
			SPj.W(ba, "A41", base.MM());
			SPj.W(ba, "A42", base.MN());
			SPj.W(ba, "A69", base.Ma());
			if (base.TL(base.NN()) > 0)
			{
				SPj.W(ba, "A32", this.vr());
			}
			SPj.W(ba, "A79", (base.TL(base.NN()) > 0) ? base.NN() : (base.NM() ? "TKR" : ""));
			if (base.TL(this.XQ()) > 0 && (base.rp(base.J) == 1 || base.rp(base.J) == 7))
			{
				SPj.W(ba, "A135", this.XQ());
			}
			base.XA(ba);
			return @as;
		}

		/// <summary>
		/// Builds the A10 "19" request. The first argument goes to A84, the second to A81 and the
		/// third to A82, matching neither the parameter order nor the tag order.
		/// </summary>
		public int P(string @as, string ba, string dkk2)
		{
			int num = 0;
			vj vj = new vj();
			if (!(base.s.h() > 0))
			{
				throw new vC(593, "You must send a TransactionAmount that is greater than 0.");
			}
			this.XZ(false);
			SPj.W(vj, "A1", base.XW());
			SPj.W(vj, "A3", base.XU());
			SPj.W(vj, "A10", "19");
			SPj.W(vj, "A12", "C");
			SPj.W(vj, "A14", base.q() ? "RPT" : "");
			SPj.W(vj, "A15", this.x());
			SPj.W(vj, "A16", "");
			SPj.Q(vj, "A17", this.i());
			SPj.W(vj, "A18", base.Xk());
			SPj.W(vj, "A19", base.vJ());
			this.XQ(vj);
			this.XA(vj);
			SPj.W(vj, "A32", this.vr());
			SPj.W(vj, "A41", base.MM());
			SPj.W(vj, "A42", base.MN());
			SPj.W(vj, "A60", base.Xc());
			base.ry(vj);
			SPj.W(vj, "A67", this.P());
			SPj.W(vj, "A69", base.Ma());
			SPj.W(vj, "A81", ba);
			SPj.W(vj, "A82", dkk2);
			SPj.W(vj, "A84", @as);
			if (base.TL(this.XQ()) > 0 && (base.rp(base.J) == 1 || base.rp(base.J) == 7))
			{
				SPj.W(vj, "A135", this.XQ());
			}
			base.XA(vj);
			return num;
		}

		/// <summary>
		/// The second argument is parsed into a local buffer and checked in place of the stored
		/// amount. The first argument is checked in place of the retrieval number.
		/// </summary>
		public int s(string @as, string ba)
		{
			int @as2 = 0;
			vj vj = new vj();
			vj vj2 = new vj();
			vj2.TI(ba);
			// Throws when the parsed amount has g() of 0 or h() not above zero. An empty string
			// therefore fails here.
			if (vj2.g() == 0 || !(vj2.h() > 0))
			{
				throw new vC(593, "You must send a TransactionAmount that is greater than 0.");
			}
			// At least one reference must be present: a non-empty first argument or a nonzero i().
			if (base.TL(@as) == 0 && this.i() == 0)
			{
				throw new vC(593, "You must specify either a RetrievalNumber or TransactionNumber.");
			}
			// True skips XZ's card and transaction-number checks. Only the GenKey check still
			// applies.
			this.XZ(true);
			this.Q(vj, @as, ba);
			base.XA(vj);
			return 0;
		}

		/// <summary>
		/// Builds the A10 "5T" request with fixed A79 "TKR". It calls XA before XQ, the reverse of
		/// the other builders, and skips the amount check.
		/// </summary>
		public int vv()
		{
			int @as = 0;
			vj ba = new vj();
			this.XZ(false);
			SPj.W(ba, "A1", base.XW());
			SPj.W(ba, "A3", base.XU());
			SPj.W(ba, "A10", "5T");
			SPj.W(ba, "A12", "C");
			this.XA(ba);
			this.XQ(ba);
			SPj.W(ba, "A32", this.vr());
			SPj.W(ba, "A41", base.MM());
			SPj.W(ba, "A42", base.MN());
			SPj.W(ba, "A48", base.Mh());
			SPj.W(ba, "A79", "TKR");
			base.XA(ba);
			return @as;
		}

		/// <summary>
		/// Appends an A21 block of B1 to B13. Each entry falls back to a default when the base
		/// value is empty. Only B3's default depends on transaction type and token.
		/// </summary>
		protected internal int XQ(vj @as)
		{
			int num = 0;
			SPW vj = new SPW();
			string text = "0";
			int num2 = base.J.e();
			// When J.e() is 4, transaction type 1 gives "1" and every other type gives "S". For
			// example, type 0 gives "S". When J.e() is not 4, the default is "0".
			if (num2 == 4)
			{
				text = ((this.XU() == 1) ? "1" : "S");
			}
			else
			{
				text = "0";
			}
			// A token overrides the above, so B3 defaults to "1" whenever NN() is non-empty.
			if (base.TL(base.NN()) > 0)
			{
				text = "1";
			}
			// The opening and closing A21 tags are assembled by hand around the SPj entries. Both
			// must stay in step with the tag text.
			@as.TX('<');
			@as.A("A21");
			@as.TX('>');
			SPj.W(@as, "B1", this.vf());
			// Each entry uses the same rule: send the base value if TL reports it non-empty, else
			// the literal. B7, B8 and B10 to B13 default to empty.
			SPj.W(@as, "B2", (base.TL(base.Mx()) > 0) ? base.Mx() : "0");
			SPj.W(@as, "B3", (base.TL(base.Mi()) > 0) ? base.Mi() : text);
			SPj.W(@as, "B4", (base.TL(base.Md()) > 0) ? base.Md() : "0");
			SPj.W(@as, "B5", (base.TL(base.Mt()) > 0) ? base.Mt() : "0");
			SPj.W(@as, "B6", (base.TL(this.MS()) > 0) ? this.MS() : "1");
			SPj.W(@as, "B7", (base.TL(base.Mv()) > 0) ? base.Mv() : "");
			SPj.W(@as, "B8", (base.TL(base.ME()) > 0) ? base.ME() : "");
			SPj.W(@as, "B9", (base.TL(base.Mb()) > 0) ? base.Mb() : "0");
			SPj.W(@as, "B10", (base.TL(base.ML()) > 0) ? base.ML() : "");
			SPj.W(@as, "B11", (base.TL(base.Mq()) > 0) ? base.Mq() : "");
			SPj.W(@as, "B12", (base.TL(base.MG()) > 0) ? base.MG() : "");
			SPj.W(@as, "B13", (base.TL(base.Mk()) > 0) ? base.Mk() : "");
			@as.A("</");
			@as.A("A21");
			@as.TX('>');
			return num;
		}

		/// <summary>
		/// Lets base code request the A21 block through the override.
		/// </summary>
		public override int Xn(vj @as)
		{
			return this.XQ(@as);
		}

		/// <summary>
		/// With a token, this writes only the A110 block (token plus J.BP()) and returns. No card
		/// number is required in that case.
		/// </summary>
		protected internal int XA(vj @as)
		{
			int ba = 0;
			vj vj = new vj();
			if (base.TL(base.NN()) > 0)
			{
				@as.TX('<');
				@as.A("A110");
				@as.TX('>');
				SPj.W(@as, "B1", base.NN());
				SPj.W(@as, "B2", base.J.BP());
				@as.A("</");
				@as.A("A110");
				@as.TX('>');
				return ba;
			}
			else
			{
				// Without a token, a card number and J.BP() are mandatory. Each missing one throws
				// 593 before anything is appended.
				if (base.TL(base.J.N()) == 0)
				{
					throw new vC(593, "A Card Number must be specified.");
				}
				if (base.TL(base.J.BP()) == 0)
				{
					throw new vC(593, "A Card ExpMonth and ExpYear must be specified.");
				}
				SPj.W(@as, "A25", base.J.N());
				SPj.W(@as, "A26", base.J.BP());
				this.rf(@as);
				this.TB(vj, base.J.P());
				// A31 is filled from J.P() through TB into a local buffer. It is sent only for
				// transaction types 0 and 1; for types 2 and 3 the value is built but dropped.
				if (this.XU() != 2 && this.XU() != 3)
				{
					SPj.W(@as, "A31", vj.K());
				}
				return ba;
			}
		}

		/// <summary>
		/// Shared pre-check for the builders. The GenKey value is always required; the false path
		/// adds the card-source and transaction-number checks.
		/// </summary>
		private int XZ(bool @as)
		{
			if (base.TL(base.XU()) == 0)
			{
				throw new vC(593, "A GenKey value must be specified.");
			}
			if (!@as)
			{
				// Any one of track data, card number or token is enough. The request fails only
				// when all three are empty.
				if (base.TL(base.J.F()) == 0 && base.TL(base.J.N()) == 0 && base.TL(base.NN()) == 0)
				{
					throw new vC(593, "You must specify track data, a card number, or a token to authorize a transaction.");
				}
				if (this.i() == 0)
				{
					throw new vC(593, "The TransactionNumber cannot be 0.");
				}
			}
			// The result of Nd() is returned, but every caller in this class ignores it.
			return this.Nd();
		}

		/// <summary>
		/// Produces the A32 value. A set ECI always wins; otherwise the transaction type maps
		/// 0→"7", 1→"1", 2→"2", 3→"3". Values 0 to 3 are all XM allows, so the empty default is not
		/// reached through XM.
		/// </summary>
		public string vr()
		{
			if (base.TL(this.Xc()) > 0)
			{
				return this.Xc();
			}
			switch (this.XU())
			{
				case 0:
					return "7";
				case 1:
					return "1";
				case 2:
					return "2";
				case 3:
					return "3";
				default:
					return "";
			}
		}

		/// <summary>
		/// Produces A21 B1. A non-empty Mr() wins; otherwise type 0→"5", 1→"3", 2→"4", and type 3
		/// falls to "1".
		/// </summary>
		public string vf()
		{
			if (base.TL(base.Mr()) > 0)
			{
				return base.Mr();
			}
			switch (this.XU())
			{
				case 0:
					return "5";
				case 1:
					return "3";
				case 2:
					return "4";
				default:
					return "1";
			}
		}
	}


	/// <summary>
	/// Holds eight values and a flag. Each value has a getter and a setter whose names do not
	/// match, e.g. XU() reads text1 and N(string) writes it.
	/// </summary>
	internal sealed class SLt : ICloneable
	{
		/// <summary>
		/// MemberwiseClone copies field references, so the clone's vj fields refer to the same
		/// instances as the original's.
		/// </summary>
		public object Clone()
		{
			return base.MemberwiseClone();
		}

		private vj text1 = new vj();

		private vj text2 = new vj();

		private vj text3 = new vj();

		private vj text4 = new vj();

		private vj text5 = new vj();

		private vj text6 = new vj();

		private vj text7 = new vj();

		private vj text8 = new vj();

		private bool flag = false;

		/// <summary>
		/// Starts from the same empty state that vG restores.
		/// </summary>
		public SLt()
		{
			this.vG();
		}

		public string XU()
		{
			return this.text1.K();
		}

		public string Xc()
		{
			return this.text2.K();
		}

		public string Xk()
		{
			return this.text3.K();
		}

		public string XW()
		{
			return this.text4.K();
		}

		public string XQ()
		{
			return this.text5.K();
		}

		public string XA()
		{
			return this.text6.K();
		}

		public string XZ()
		{
			return this.text7.K();
		}

		public string vJ()
		{
			return this.text8.K();
		}

		public bool vT()
		{
			return this.flag;
		}

		public int N(string a)
		{
			return this.text1.TI(a);
		}

		public int b(string a)
		{
			return this.text2.TI(a);
		}

		public int i(string a)
		{
			return this.text3.TI(a);
		}

		public int w(string a)
		{
			return this.text4.TI(a);
		}

		public int Y(string a)
		{
			return this.text5.TI(a);
		}

		public int C(string a)
		{
			return this.text6.TI(a);
		}

		public int K(string a)
		{
			return this.text7.TI(a);
		}

		public int e(string a)
		{
			return this.text8.TI(a);
		}

		public int g(bool a)
		{
			this.flag = a;
			return 0;
		}

		/// <summary>
		/// Clears all eight values and the flag, then returns 0.
		/// </summary>
		public int vG()
		{
			this.text1.A();
			this.text2.A();
			this.text3.A();
			this.text4.A();
			this.text5.A();
			this.text6.A();
			this.text7.A();
			this.text8.A();
			this.flag = false;
			return 0;
		}
	}


	/// <summary>
	/// Builds adjustment requests for an existing transaction. vn sends one A105 request per line
	/// item and then one A104 summary, checking each result through the shared response object.
	/// Most getters and setters delegate straight to enhancedData.
	/// </summary>
	internal sealed class SLU : SLy
	{

		private SOk owner;

		private int counter;

		private int cardType;

		/// <summary>
		/// Holds the order-level and per-line-item values that ng and vM read by index or directly.
		/// </summary>
		private SbS enhancedData = new SbS();

		private SLA response = new SLA();

		private vj retrievalNumber = new vj();

		public SLU(object @as, object ba) : base(@as, ba)
		{
			if (@as is SOk)
			{
				this.owner = (SOk)@as;
			}
			try
			{
				this.TB();
			}
			catch (vC)
			{
			}
		}

		public override void B(int @as, string ba)
		{
			if (this.owner != null)
			{
				this.owner.FireError(@as, ba);
			}
		}

		public string XU()
		{
			return this.enhancedData.fI();
		}

		public string Xc()
		{
			return this.enhancedData.fE();
		}

		public int Xk()
		{
			return this.cardType;
		}

		public string XW()
		{
			return this.enhancedData.fx();
		}

		public string XQ()
		{
			return this.enhancedData.fr();
		}

		public string XA()
		{
			return this.enhancedData.d();
		}

		public string XZ()
		{
			return this.enhancedData.s();
		}

		public string vJ()
		{
			return this.enhancedData.fn();
		}

		public string vT()
		{
			return this.enhancedData.q();
		}

		public string vG()
		{
			return this.enhancedData.fc();
		}

		public string vL()
		{
			return this.enhancedData.fJ();
		}

		public string vI()
		{
			return this.enhancedData.fU();
		}

		public string vB()
		{
			return this.enhancedData.m();
		}

		public string vX()
		{
			return this.enhancedData.fm();
		}

		public string vv()
		{
			return this.retrievalNumber.K();
		}

		public string vr()
		{
			return this.enhancedData.l();
		}

		public string vf()
		{
			return this.enhancedData.fv();
		}

		public string vy()
		{
			return this.enhancedData.O();
		}

		public string vp()
		{
			return this.enhancedData.w();
		}

		public int vH()
		{
			return this.enhancedData.fK();
		}

		public string s(int @as)
		{
			return this.enhancedData.As(@as);
		}

		public string t(int @as)
		{
			return this.enhancedData.Af(@as);
		}

		public string m(int @as)
		{
			return this.enhancedData.AU(@as);
		}

		public int g(int @as)
		{
			return this.enhancedData.AH(@as);
		}

		public string O(int @as)
		{
			return this.enhancedData.AJ(@as);
		}

		public string h(int @as)
		{
			return this.enhancedData.AO(@as);
		}

		public string V(int @as)
		{
			return this.enhancedData.Aq(@as);
		}

		public string u(int @as)
		{
			return this.enhancedData.An(@as);
		}

		public string i(int @as)
		{
			return this.enhancedData.Av(@as);
		}

		public string C(int @as)
		{
			return this.enhancedData.AI(@as);
		}

		public string j(int @as)
		{
			return this.enhancedData.Ml(@as);
		}

		public string w(int @as)
		{
			return this.enhancedData.MA(@as);
		}

		public bool Bs(int @as)
		{
			return this.enhancedData.MM(@as);
		}

		public string Bt(int @as)
		{
			return this.enhancedData.MY(@as);
		}

		public SLA vE()
		{
			return this.response;
		}

		public SPC vD()
		{
			return this.enhancedData.fT();
		}

		public int Bm(string @as)
		{
			return this.enhancedData.AW(@as);
		}

		public int Bg(string @as)
		{
			return this.enhancedData.AZ(@as);
		}

		/// <summary>
		/// Accepts 0, 1 or 2. ng accepts only 0 or 1, so a stored 2 passes here but throws 605 once
		/// vn sends its first line item.
		/// </summary>
		public int BO(int @as)
		{
			if (@as < 0 || @as >= 3)
			{
				throw new vC(503, "Invalid CardType.");
			}
			this.cardType = @as;
			return 0;
		}

		public int Bh(string @as)
		{
			return this.enhancedData.Ab(@as);
		}

		public int BV(string @as)
		{
			return this.enhancedData.AR(@as);
		}

		public int Bu(string @as)
		{
			return this.enhancedData.O(@as);
		}

		public int Bi(string @as)
		{
			return this.enhancedData.d(@as);
		}

		public int BC(string @as)
		{
			return this.enhancedData.AP(@as);
		}

		public int Bj(string @as)
		{
			return this.enhancedData.P(@as);
		}

		public int Bw(string @as)
		{
			return this.enhancedData.AT(@as);
		}

		public int nQ(string @as)
		{
			return this.enhancedData.Ad(@as);
		}

		public int nB(string @as)
		{
			return this.enhancedData.Ac(@as);
		}

		public int nn(string @as)
		{
			return this.enhancedData.Ax(@as);
		}

		public int nL(string @as)
		{
			return this.enhancedData.R(@as);
		}

		public int ns(string @as)
		{
			return this.enhancedData.Ag(@as);
		}

		public int nt(string @as)
		{
			return this.retrievalNumber.TI(@as);
		}

		public int nm(string @as)
		{
			return this.enhancedData.s(@as);
		}

		public int nD(string @as)
		{
			return this.enhancedData.l(@as);
		}

		public int nE(string @as)
		{
			return this.enhancedData.g(@as);
		}

		/// <summary>
		/// Needs a retrieval number and an original amount, or it throws 593 before sending
		/// anything.
		/// </summary>
		public int vn()
		{
			int @as = 0;
			if (base.TL(this.vv()) == 0)
			{
				throw new vC(593, "You must specify the RetrievalNumber of the transaction you want to adjust.");
			}
			if (base.TL(this.vy()) == 0)
			{
				throw new vC(593, "You must specify the OriginalAmount of the transaction you want to adjust.");
			}
			vj ba = new vj();
			vj vj = new vj();
			// vH() sets the line-item count. With zero items, the loop is skipped and only the
			// summary is sent.
			for (int i = 0; i < this.vH(); i++)
			{
				// The response is cleared before each send, so the code checked below comes only
				// from this item's reply.
				this.response.vy();
				this.ng(i);
				ba.A("====================================================\r\n");
				ba.A("Line Item ");
				ba.TJ(i);
				ba.A("\r\n");
				ba.A("====================================================\r\n");
				ba.A(base.XA());
				ba.A("\r\n\r\n");
				vj.A("====================================================\r\n");
				vj.A("Line Item ");
				vj.TJ(i);
				vj.A("\r\n");
				vj.A("====================================================\r\n");
				vj.A(base.XZ());
				vj.A("\r\n\r\n");
				// Any nonzero result from n on the reply's response code and "200" aborts with 610
				// and the item index. For example, a failure on item 1 of 3 stops after two sends:
				// vM never runs and the logs are never stored.
				if (this.n(this.response.XW(), "200") != 0)
				{
					vj vj2 = new vj();
					vj2.TI("LineItem Index: ");
					vj2.TJ(i);
					vj2.A(". Check ResponseCode and ResponseText for further details.");
					throw new vC(610, vj2.K());
				}
			}
			// The summary goes out only after every line item passed the check.
			this.response.vy();
			this.vM();
			ba.A("====================================================\r\n");
			ba.A("Enhanced Data\r\n");
			ba.A("====================================================\r\n");
			ba.A(base.XA());
			vj.A("====================================================\r\n");
			vj.A("Enhanced Data\r\n");
			vj.A("====================================================\r\n");
			vj.A(base.XZ());
			// The two collected logs are stored through the base setters only on full success.
			this.Xk(ba.K());
			this.XW(vj.K());
			return @as;
		}

		/// <summary>
		/// Resets the base, enhanced data, counter, retrieval number and response together, so
		/// nothing from a previous adjustment survives.
		/// </summary>
		public override void TB()
		{
			base.TB();
			this.enhancedData.fG();
			this.counter = 0;
			this.retrievalNumber.A();
			this.response.vy();
		}

		/// <summary>
		/// Copies reply fields into the response. A86 lands in its retrieval number, A17 in its
		/// transaction number and A83 in the response code that vn tests. A80 goes through j to
		/// give the integer that response.s stores.
		/// </summary>
		protected internal override int Xo()
		{
			int @as = 0;
			this.response.s(this.j(this.XZ("A80")));
			this.response.V(this.XZ("A81"));
			this.response.q(this.XZ("A82"));
			this.response.t(this.XZ("A86"));
			this.response.R(this.XZ("A17"));
			this.response.w(this.XZ("A83"));
			this.response.d(this.XZ("A85"));
			return @as;
		}

		private int ng(int @as)
		{
			int num = 0;
			vj vj = new vj();
			// Checked here for each item rather than once in vn. The first item already throws 605
			// for any type other than 0 or 1.
			if (this.Xk() != 0 && this.Xk() != 1)
			{
				throw new vC(605, "Invalid CardType.");
			}
			SPj.W(vj, "A1", base.XW());
			SPj.W(vj, "A3", base.XU());
			SPj.W(vj, "A10", "105");
			SPj.W(vj, "A15", this.vy());
			SPj.W(vj, "A19", base.vJ());
			SPj.W(vj, "A86", this.vv());
			vj vj2 = new vj();
			// B16 is "N" when the item's i() value is empty or when D against "0" returns 0; any
			// other value gives "Y".
			if (base.TL(this.i(@as)) == 0 || this.D(this.i(@as), "0") == 0)
			{
				vj2.TI("N");
			}
			else
			{
				vj2.TI("Y");
			}
			vj.TX('<');
			vj.A("A105");
			vj.TX('>');
			SPj.W(vj, "B1", this.s(@as));
			SPj.W(vj, "B2", this.t(@as));
			SPj.W(vj, "B3", this.m(@as));
			SPj.Q(vj, "B4", this.g(@as));
			SPj.W(vj, "B5", this.O(@as));
			SPj.W(vj, "B6", this.h(@as));
			SPj.W(vj, "B7", this.i(@as));
			// B8 and B14 both take C(index), so they always carry the same value. B9 repeats the
			// order-level Xc() on every item.
			SPj.W(vj, "B8", this.C(@as));
			SPj.W(vj, "B9", this.Xc());
			SPj.W(vj, "B10", this.u(@as));
			SPj.W(vj, "B11", this.j(@as));
			SPj.W(vj, "B12", this.V(@as));
			SPj.W(vj, "B13", this.Bs(@as) ? "Y" : "N");
			SPj.W(vj, "B14", this.C(@as));
			SPj.W(vj, "B15", this.w(@as));
			SPj.W(vj, "B16", vj2.K());
			SPj.W(vj, "B17", this.Bt(@as));
			vj.A("</");
			vj.A("A105");
			vj.TX('>');
			this.XA(vj);
			return num;
		}

		/// <summary>
		/// Sends the A10 "104" summary with the order-level values from enhancedData.
		/// </summary>
		private int vM()
		{
			int @as = 0;
			vj ba = new vj();
			SPj.W(ba, "A1", base.XW());
			SPj.W(ba, "A3", base.XU());
			SPj.W(ba, "A10", "104");
			SPj.W(ba, "A15", this.vy());
			SPj.W(ba, "A19", base.vJ());
			SPj.W(ba, "A86", this.vv());
			ba.TX('<');
			ba.A("A104");
			ba.TX('>');
			SPj.W(ba, "B1", this.vB());
			SPj.W(ba, "B2", this.vT());
			SPj.W(ba, "B3", this.vp());
			SPj.W(ba, "B4", this.vr());
			SPj.W(ba, "B5", this.XZ());
			SPj.W(ba, "B6", this.XA());
			// B7 carries the line-item count, the same vH() that bounded vn's loop.
			SPj.Q(ba, "B7", this.vH());
			SPj.W(ba, "B8", this.vI());
			SPj.W(ba, "B9", this.XQ());
			SPj.W(ba, "B10", this.XW());
			SPj.W(ba, "B11", this.vJ());
			SPj.W(ba, "B12", this.vf());
			SPj.W(ba, "B13", this.vX());
			SPj.W(ba, "B14", this.vG());
			SPj.W(ba, "B15", this.vL());
			SPj.W(ba, "B16", this.XU());
			ba.A("</");
			ba.A("A104");
			ba.TX('>');
			this.XA(ba);
			return @as;
		}
	}


	/// <summary>
	/// Holds one reply's values. Setters store strings into the vj fields or ints directly, and vy
	/// clears everything. The clone shares the same vj instances.
	/// </summary>
	internal class SLE : ICloneable
	{
		public object Clone()
		{
			return base.MemberwiseClone();
		}

		private int number1;

		private int number2;

		private int number3;

		private vj text1;

		private vj text2;

		private vj responseCode;

		private vj text3;

		private vj text4;

		private vj text5;

		private vj retrievalNumber;

		private vj text6;

		private vj text7;

		private vj text8;

		private vj text9;

		private vj transactionNumber;

		private vj text10;

		private vj text11;

		/// <summary>
		/// Every vj field is created before vy runs, because vy calls A() on each of them.
		/// </summary>
		public SLE()
		{
			this.text1 = new vj();
			this.text2 = new vj();
			this.responseCode = new vj();
			this.text3 = new vj();
			this.text4 = new vj();
			this.text5 = new vj();
			this.retrievalNumber = new vj();
			this.text6 = new vj();
			this.text7 = new vj();
			this.text8 = new vj();
			this.text9 = new vj();
			this.transactionNumber = new vj();
			this.text10 = new vj();
			this.text11 = new vj();
			this.vy();
		}

		public string XU()
		{
			return this.text1.K();
		}

		public int Xc()
		{
			return this.number1;
		}

		public string Xk()
		{
			return this.text2.K();
		}

		public string XW()
		{
			return this.responseCode.K();
		}

		public string XQ()
		{
			return this.text3.K();
		}

		public string XA()
		{
			return this.text4.K();
		}

		public string XZ()
		{
			return this.text5.K();
		}

		public string vJ()
		{
			return this.retrievalNumber.K();
		}

		public string vT()
		{
			return this.text6.K();
		}

		public string vG()
		{
			return this.text7.K();
		}

		public string vL()
		{
			return this.text8.K();
		}

		public string vI()
		{
			return this.text9.K();
		}

		public int vB()
		{
			return this.number2;
		}

		public int vX()
		{
			return this.number3;
		}

		public string vv()
		{
			return this.transactionNumber.K();
		}

		public string vr()
		{
			return this.text10.K();
		}

		public string vf()
		{
			return this.text11.K();
		}

		public int P(string c)
		{
			return this.text1.TI(c);
		}

		public int s(int c)
		{
			this.number1 = c;
			return 0;
		}

		public int C(string c)
		{
			return this.text2.TI(c);
		}

		public int w(string c)
		{
			return this.responseCode.TI(c);
		}

		public int m(string c)
		{
			return this.text3.TI(c);
		}

		public int Y(string c)
		{
			return this.text4.TI(c);
		}

		public int b(string c)
		{
			return this.text5.TI(c);
		}

		public int t(string c)
		{
			return this.retrievalNumber.TI(c);
		}

		public int N(string c)
		{
			return this.text6.TI(c);
		}

		public int d(string c)
		{
			return this.text7.TI(c);
		}

		public int V(string c)
		{
			return this.text8.TI(c);
		}

		public int q(string c)
		{
			return this.text9.TI(c);
		}

		public int j(int c)
		{
			this.number2 = c;
			return 0;
		}

		/// <summary>
		/// Stores the value as given, except 21 is stored as 4. For example, F(21) makes vX()
		/// return 4, while F(7) makes it return 7.
		/// </summary>
		public int F(int c)
		{
			if (c == 21)
			{
				this.number3 = 4;
			}
			else
			{
				this.number3 = c;
			}
			return 0;
		}

		public int R(string c)
		{
			return this.transactionNumber.TI(c);
		}

		protected internal int e(string c)
		{
			return this.text10.TI(c);
		}

		public int PL(string c)
		{
			return this.text11.TI(c);
		}

		/// <summary>
		/// Empties every string field and zeroes the three numbers. vn relies on this before each
		/// send.
		/// </summary>
		public int vy()
		{
			this.text1.A();
			this.number1 = 0;
			this.number2 = 0;
			this.number3 = 0;
			this.text2.A();
			this.responseCode.A();
			this.text3.A();
			this.text4.A();
			this.text5.A();
			this.retrievalNumber.A();
			this.text6.A();
			this.text7.A();
			this.text8.A();
			this.text9.A();
			this.transactionNumber.A();
			this.text10.A();
			this.text11.A();
			return 0;
		}
	}
}
