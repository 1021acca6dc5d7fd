/*
 * Builds request messages for two groups of operations and reads the replies. WnD sends code 201,
 * 202 or 203 under A10 with the GenKey and record count. Its cy override copies the reply into a
 * WnJ summary and appends WnZ and Wni items read from indexed A325 and A330 paths. WFG checks a
 * transaction through p(false), then L(BitPad, string) appends the shared fields and calls E and T
 * to add the entry-mode block and the card data. Both classes pass errors to their owner only when
 * it has the expected type, and both reset through z() on construction.
 */
using System;

namespace calvirix
{
	sealed class WnD : WFy
	{
		private WEa owner;
		/// <summary>
		/// Set only through u. C and k send it as A80 only when it is above zero, while n always
		/// sends it.
		/// </summary>
		private int recordCount;
		/// <summary>
		/// Filled only by cy from the A326 reply value, and reset to zero by z.
		/// </summary>
		private int resultCount;
		private BitPad requestFilter = new BitPad();
		/// <summary>
		/// Kept as text and sent as A307 by k. It can also be read and written through the
		/// "RequestedTransactionCount" property in j.
		/// </summary>
		private BitPad requestedTransactionCount = new BitPad();
		private WnJ batchSummary = new WnJ();
		private Wbm summaryItems = new Wbm();
		private Wbm transactionItems = new Wbm();

		public WnD(object owner, object context) : base(owner, context)
		{
			if (owner is WEa)
			{
				this.owner = (WEa)owner;
			}
			// A ru thrown by the reset in z is swallowed, so construction still completes.
			try
			{
				z();
			}
			catch (ru)
			{
			}
		}

		public override void f(int code, string description)
		{
			// Errors are dropped when the owner passed to the constructor was not a WEa.
			if (owner != null) owner.FireError(code, description);
		}

		public int M()
		{
			return recordCount;
		}

		public int i()
		{
			return resultCount;
		}

		public string d()
		{
			return requestFilter.o();
		}

		public string g()
		{
			return requestedTransactionCount.o();
		}

		public WnJ L()
		{
			return batchSummary;
		}

		public Wbm Y()
		{
			return summaryItems;
		}

		public Wbm p()
		{
			return transactionItems;
		}

		/// <summary>
		/// Any value is accepted, including zero or a negative number. C and k then leave A80 out,
		/// while n still sends it.
		/// </summary>
		public int u(int value)
		{
			recordCount = value;
			return 0;
		}

		public int F(string value)
		{
			return requestFilter.k(value);
		}

		public int h(string value)
		{
			return requestedTransactionCount.k(value);
		}

		public override void z()
		{
			base.z();
			recordCount = 0;
			resultCount = 0;
			requestFilter.N();
			requestedTransactionCount.N();
			batchSummary.Wa();
			summaryItems.Clear();
			transactionItems.Clear();
		}

		/// <summary>
		/// Handles the "RequestedTransactionCount" property name. When property.e() is true the
		/// current text is returned; otherwise the value from property.F() is stored and an empty
		/// string is returned. Every other name goes to the base class.
		/// </summary>
		protected internal override string j(FunctionArguments property)
		{
			if (property.E("RequestedTransactionCount"))
			{
				if (property.e()) return g(); else
				{
					this.h(property.F());
					return "";
				}
			}
			else return base.j(property);
		}

		/// <summary>
		/// Sends code 202. It throws ru 593 before building anything when q reports x() as zero.
		/// A80 is added only for a positive record count, so a count of 0 leaves it out.
		/// </summary>
		public int C()
		{
			int result = 0;
			BitPad request = new BitPad();
			if (q(x()) == 0) throw new ru(593, "A GenKey value must be specified.");
			WbK.q(request, "A1", base.g());
			WbK.q(request, "A3", x());
			WbK.q(request, "A10", "202");
			WbK.q(request, "A19", T());
			if (M() > 0)
			{
				WbK.h(request, "A80", M());
			}
			M(request);
			return result;
		}

		/// <summary>
		/// Works like C but sends code 203. It adds the A86 filter only when q(d()) is above zero,
		/// and it always writes A307, even when that value is empty.
		/// </summary>
		public int k()
		{
			int result = 0;
			BitPad request = new BitPad();
			if (q(x()) == 0) throw new ru(593, "A GenKey value must be specified.");
			WbK.q(request, "A1", base.g());
			WbK.q(request, "A3", x());
			WbK.q(request, "A10", "203");
			WbK.q(request, "A19", T());
			if (M() > 0)
			{
				WbK.h(request, "A80", M());
			}
			if (q(d()) > 0)
			{
				WbK.q(request, "A86", d());
			}
			WbK.q(request, "A307", g());
			M(request);
			return result;
		}

		/// <summary>
		/// Sends code 201 and always writes A80, so a record count of 0 goes out as 0. Unlike C and
		/// k, it adds no A19.
		/// </summary>
		public int n()
		{
			int result = 0;
			BitPad request = new BitPad();
			if (q(x()) == 0) throw new ru(593, "A GenKey value must be specified.");
			WbK.q(request, "A1", base.g());
			WbK.q(request, "A3", x());
			WbK.q(request, "A10", "201");
			WbK.h(request, "A80", M());
			M(request);
			return result;
		}

		/// <summary>
		/// Copies reply values read with V into batchSummary, then into the two item lists, then
		/// into the result count. Items are appended, so the lists keep growing across replies
		/// until z clears them.
		/// </summary>
		protected internal override int cy()
		{
			int result = 0;
			batchSummary.R(((rP)this).n(V("A80")));
			batchSummary.E(V("A301"));
			batchSummary.k(V("A302"));
			((WFb)batchSummary).E(V("A303"));
			batchSummary.n(V("A304"));
			batchSummary.o(V("A305"));
			this.ParseSummaryItems();
			this.ParseTransactionItems();
			resultCount = ((rP)this).n(V("A326"));
			return result;
		}

		/// <summary>
		/// Reads A330[1], A330[2] and so on, and builds a Wni from fields B1 to B7 under each
		/// index. B1 is turned into an int through rP's n, and B5 goes through oo first. The loop
		/// stops at the first index for which oe is false, so no entry after that index is read.
		/// </summary>
		private int ParseTransactionItems()
		{
			int result = 0;
			int index = 1;
			BitPad path = new BitPad();
			path.k("A330");
			path.p("[");
			path.w(index);
			path.p("]");
			while (oe(path.o()))
			{
				Wni item = new Wni();
				BitPad fieldPath = new BitPad();
				fieldPath.k(path.o());
				fieldPath.p("/");
				fieldPath.p("B1");
				item.C(((rP)this).n(V(fieldPath.o())));
				fieldPath.k(path.o());
				fieldPath.p("/");
				fieldPath.p("B2");
				item.E(V(fieldPath.o()));
				fieldPath.k(path.o());
				fieldPath.p("/");
				fieldPath.p("B3");
				item.F(V(fieldPath.o()));
				fieldPath.k(path.o());
				fieldPath.p("/");
				fieldPath.p("B4");
				item.n(V(fieldPath.o()));
				fieldPath.k(path.o());
				fieldPath.p("/");
				fieldPath.p("B5");
				item.h(oo(V(fieldPath.o())));
				fieldPath.k(path.o());
				fieldPath.p("/");
				fieldPath.p("B6");
				item.L(V(fieldPath.o()));
				fieldPath.k(path.o());
				fieldPath.p("/");
				fieldPath.p("B7");
				item.u(V(fieldPath.o()));
				transactionItems.Add(item);
				index++;
				path.k("A330");
				path.p("[");
				path.w(index);
				path.p("]");
			}
			return result;
		}

		/// <summary>
		/// Walks A325[n] the same way; for index 1 it reads A325[1]/B1 through A325[1]/B4. B1 goes
		/// to WnZ.F(string), which stores the type, and B4 goes to u, which stores the description.
		/// B2 and B3 become count and amount through rP's n.
		/// </summary>
		private int ParseSummaryItems()
		{
			int result = 0;
			int index = 1;
			BitPad path = new BitPad();
			path.k("A325");
			path.p("[");
			path.w(index);
			path.p("]");
			while (oe(path.o()))
			{
				WnZ item = new WnZ();
				BitPad fieldPath = new BitPad();
				fieldPath.k(path.o());
				fieldPath.p("/");
				fieldPath.p("B1");
				item.F(V(fieldPath.o()));
				fieldPath.k(path.o());
				fieldPath.p("/");
				fieldPath.p("B2");
				item.h(((rP)this).n(V(fieldPath.o())));
				fieldPath.k(path.o());
				fieldPath.p("/");
				fieldPath.p("B3");
				item.i(((rP)this).n(V(fieldPath.o())));
				fieldPath.k(path.o());
				fieldPath.p("/");
				fieldPath.p("B4");
				item.u(V(fieldPath.o()));
				summaryItems.Add(item);
				index++;
				path.k("A325");
				path.p("[");
				path.w(index);
				path.p("]");
			}
			return result;
		}
	}

	/// <summary>
	/// Keeps three text values beside its WFb state. The constructor calls h, which clears all
	/// three and then calls Wa.
	/// </summary>
	sealed class WnJ : WFb
	{
		private BitPad summaryText = new BitPad();
		private BitPad detailText = new BitPad();
		private BitPad statusText = new BitPad();

		public WnJ()
		{
			this.h();
		}

		public string o()
		{
			return summaryText.o();
		}

		public string d()
		{
			return detailText.o();
		}

		public string J()
		{
			return statusText.o();
		}

		public int n(string value)
		{
			return summaryText.k(value);
		}

		public int o(string value)
		{
			return detailText.k(value);
		}

		public int E(string value)
		{
			return statusText.k(value);
		}

		public int h()
		{
			summaryText.N();
			detailText.N();
			statusText.N();
			return this.Wa();
		}
	}

	/// <summary>
	/// A clone gets description and type buffers of its own, holding the same text as the source
	/// item.
	/// </summary>
	sealed class WnZ : ICloneable
	{
		public object Clone()
		{
			return BitPad.OwnFields(this, MemberwiseClone());
		}

		private BitPad description = new BitPad();
		private BitPad type = new BitPad();
		private int count = 0;
		private int amount = 0;

		public WnZ()
		{
			this.n();
		}

		public string F()
		{
			return description.o();
		}

		public string C()
		{
			return type.o();
		}

		public int h()
		{
			return count;
		}

		public int L()
		{
			return amount;
		}

		public int u(string value)
		{
			return description.k(value);
		}

		public int F(string value)
		{
			return type.k(value);
		}

		public int h(int value)
		{
			count = value;
			return 0;
		}

		public int i(int value)
		{
			amount = value;
			return 0;
		}

		public int n()
		{
			description.N();
			type.N();
			count = 0;
			amount = 0;
			return 0;
		}
	}

	sealed class WFG : WFW
	{
		private WEE owner;
		/// <summary>
		/// Limited to 0 or 1 by L(int). Type 0 adds voucher fields A35 and A36 and selects "F" and
		/// "98"; type 1 allows R and selects "E" and "96".
		/// </summary>
		private int transactionType;
		private BitPad secondaryReferenceId = new BitPad();
		private BitPad referenceId = new BitPad();
		private BitPad voucherApprovalCode = new BitPad();
		private BitPad voucherNumber = new BitPad();

		public WFG(object owner, object context) : base(owner, context)
		{
			if (owner is WEE)
			{
				this.owner = (WEE)owner;
			}
			try
			{
				z();
			}
			catch (ru)
			{
			}
		}

		public override void f(int code, string description)
		{
			if (owner != null) owner.FireError(code, description);
		}

		public int B()
		{
			return transactionType;
		}

		public string F()
		{
			return this.secondaryReferenceId.o();
		}

		public string M()
		{
			return referenceId.o();
		}

		public string o()
		{
			return this.voucherApprovalCode.o();
		}

		public string x()
		{
			return voucherNumber.o();
		}

		public WFF p()
		{
			return this.iL();
		}

		/// <summary>
		/// Any other value throws ru 503 and leaves the current type unchanged.
		/// </summary>
		public int L(int value)
		{
			switch (value)
			{
			case 0:
			case 1:
				transactionType = value;
				break;
			default:
				throw new ru(503, "Invalid TransactionType.");
			}
			return 0;
		}

		public int Y(string value)
		{
			return this.secondaryReferenceId.k(value);
		}

		public int k(string value)
		{
			return referenceId.k(value);
		}

		public int u(string value)
		{
			return this.voucherApprovalCode.k(value);
		}

		public int o(string value)
		{
			return voucherNumber.k(value);
		}

		/// <summary>
		/// The reset goes through the setters, so the type returns to 0 and every reference field
		/// is emptied.
		/// </summary>
		public override void z()
		{
			base.z();
			this.L(0);
			this.Y("");
			k("");
			this.u("");
			o("");
			Y(true);
		}

		/// <summary>
		/// Sends code 10. The amount check on dxo.C() runs before p(false), so a zero amount is
		/// reported before a missing GenKey.
		/// </summary>
		public int g()
		{
			int result = 0;
			BitPad request = new BitPad();
			if (!(dxo.C() > 0)) throw new ru(593, "You must send a TransactionAmount that is greater than 0.");
			p(false);
			this.L(request, "10");
			M(request);
			return result;
		}

		/// <summary>
		/// Code 14 has no amount check, and L(BitPad, string) sends A15 empty for this code.
		/// </summary>
		public int L()
		{
			int result = 0;
			BitPad request = new BitPad();
			p(false);
			this.L(request, "14");
			M(request);
			return result;
		}

		/// <summary>
		/// Code 11 checks for type 1 before it checks the amount, so a type 0 request with a zero
		/// amount reports the type error.
		/// </summary>
		public int R()
		{
			int result = 0;
			BitPad request = new BitPad();
			if (B() != 1) throw new ru(593, "Withdrawals are only available for the CashBenefit PaymentType.");
			if (!(dxo.C() > 0)) throw new ru(593, "You must send a TransactionAmount that is greater than 0.");
			p(false);
			this.L(request, "11");
			M(request);
			return result;
		}

		/// <summary>
		/// Sends code 13, for which L(BitPad, string) sends A16 empty.
		/// </summary>
		public int d()
		{
			int result = 0;
			BitPad request = new BitPad();
			if (!(dxo.C() > 0)) throw new ru(593, "You must send a TransactionAmount that is greater than 0.");
			p(false);
			this.L(request, "13");
			M(request);
			return result;
		}

		/// <summary>
		/// Appends the header values, the A21 block from E, card data from T, the references, then
		/// the closing values, in the order shown. A46 is set to "A" only for code 10, and only
		/// when jn() is true and dg(t) is neither 5 nor 6.
		/// </summary>
		protected internal int L(BitPad request, string transactionCode)
		{
			int result = 0;
			WbK.q(request, "A1", ((WFy)this).g());
			WbK.q(request, "A3", base.x());
			WbK.q(request, "A10", transactionCode);
			WbK.q(request, "A12", T());
			WbK.q(request, "A15", transactionCode == "14" ? "" : base.L());
			WbK.q(request, "A16", transactionCode == "13" ? "" : this.h());
			WbK.h(request, "A17", base.R());
			WbK.q(request, "A18", this.J());
			WbK.q(request, "A19", base.T());
			this.E(request);
			T(request);
			WbK.q(request, "A28", M());
			WbK.q(request, "A29", this.F());
			if (B() == 0)
			{
				WbK.q(request, "A35", x());
				WbK.q(request, "A36", o());
			}
			WbK.q(request, "A41", jj());
			WbK.q(request, "A42", ji());
			if (jn() && dg(t) != 5 && dg(t) != 6 && transactionCode == "10")
			{
				WbK.q(request, "A46", "A");
			}
			WbK.q(request, "A67", this.u());
			WbK.q(request, "A69", jY());
			return result;
		}

		/// <summary>
		/// Derives a default entry mode from the entry source. For example, with source 2,
		/// CreditCard.E returning 3 and q(t.i()) above zero, the mode is "V"; if q(t.i()) is zero
		/// it is "6". Source 1 gives "W" or "B" by the same test on the parsed track data.
		/// </summary>
		protected internal int E(BitPad request)
		{
			int result = 0;
			CreditCard cardInfo = new CreditCard();
			string entryMode = "0";
			switch (t.g())
			{
			case 1:
				cardInfo.s(t.p());
				cardInfo.Z();
				if (cardInfo.s() == 3 && q(t.i()) > 0) entryMode = "W"; else entryMode = "B";
				break;
			case 2:
			case 3:
				if (CreditCard.E(t.C()) == 3 && q(t.i()) > 0) entryMode = "V"; else entryMode = "6";
				break;
			default:
				entryMode = "0";
				break;
			}
			request.m('<');
			request.p("A21");
			request.m('>');
			// Each B field uses its override value when q reports it above zero and a fixed
			// default otherwise. B3 falls back to the entry mode derived above.
			WbK.q(request, "B1", q(jm()) > 0 ? jm() : "0");
			WbK.q(request, "B2", q(jX()) > 0 ? jX() : "1");
			WbK.q(request, "B3", q(jL()) > 0 ? jL() : entryMode);
			WbK.q(request, "B4", q(je()) > 0 ? je() : "1");
			WbK.q(request, "B5", q(jR()) > 0 ? jR() : "9");
			WbK.q(request, "B6", q(jw()) > 0 ? jw() : "B");
			WbK.q(request, "B7", q(jQ()) > 0 ? jQ() : "");
			WbK.q(request, "B8", q(jh()) > 0 ? jh() : "");
			WbK.q(request, "B9", q(jK()) > 0 ? jK() : "1");
			WbK.q(request, "B10", q(jt()) > 0 ? jt() : "");
			WbK.q(request, "B11", q(jo()) > 0 ? jo() : "");
			WbK.q(request, "B12", q(ju()) > 0 ? ju() : "");
			WbK.q(request, "B13", q(jp()) > 0 ? jp() : "");
			request.p("</");
			request.p("A21");
			request.m('>');
			return result;
		}

		/// <summary>
		/// When iC() is set, writes an A106 block and moves card data into A108 or an A109 block.
		/// Otherwise it uses A24 for source 1, or A25 and A26 for sources 2 and 3.
		/// </summary>
		protected internal int T(BitPad request)
		{
			int result = 0;
			if (q(this.iC()) > 0)
			{
				request.m('<');
				request.p("A106");
				request.m('>');
				WbK.q(request, "B1", "V");
				WbK.q(request, "B2", this.iC());
				request.p("</");
				request.p("A106");
				request.m('>');
			}
			switch (t.g())
			{
			case 1:
				WbK.q(request, q(this.iC()) > 0 ? "A108" : "A24", t.p());
				break;
			case 2:
			case 3:
				if (q(this.iC()) > 0)
				{
					request.m('<');
					request.p("A109");
					request.m('>');
					WbK.q(request, "B1", t.C());
					WbK.q(request, "B2", t.F());
					request.p("</");
					request.p("A109");
					request.m('>');
				}
				else
				{
					WbK.q(request, "A25", t.C());
					WbK.q(request, "A26", t.F());
				}
				break;
			// Entry sources other than 1, 2 or 3 throw here, whereas E(BitPad) falls back to entry
			// mode "0" for them, so E must not be relied on to reject them.
			default:
				throw new ru(593, "Unsupported EntryDataSource.");
			}
			return result;
		}

		/// <summary>
		/// Any type other than 1, including 0, gives "F".
		/// </summary>
		public string T()
		{
			switch (this.B())
			{
			case 1:
				return "E";
			case 0:
				break;
			}
			return "F";
		}

		protected internal override int ct(BitPad request)
		{
			int result = 0;
			T(request, B() == 0 ? "98" : "96", "01");
			return result;
		}

		/// <summary>
		/// Checks the GenKey first. Unless skipCardCheck is true, it then requires either track
		/// data t.p() or card number t.C() and a nonzero transaction number. On success it returns
		/// whatever ie() returns, and every caller in this class passes false.
		/// </summary>
		protected internal int p(bool skipCardCheck)
		{
			if (q(base.x()) == 0) throw new ru(593, "A GenKey value must be specified.");
			if (!skipCardCheck)
			{
				if (q(t.p()) == 0 && q(t.C()) == 0) throw new ru(593, "You must specify track data or a card number to authorize a transaction.");
				if (base.R() == 0) throw new ru(593, "The TransactionNumber cannot be 0.");
			}
			return ie();
		}
	}
}
