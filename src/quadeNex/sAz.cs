/*
 * Checks a debit transaction's fields, parses its response into header strings, amounts and up to
 * four balance groups, and copies the results into a new ssM. The constructor runs Fj, which ends
 * in Lu clearing the parsed fields. DM runs its checks before base.DM, and LW fills the fields
 * that n later reads. Events reach the owner only when the constructor received a sVG.
 */
using System;
namespace quadeNex
{
	internal sealed class sAz : sAw
	{
		private sVG owner;

		private Nq headerField1 = new Nq();

		private Nq headerField2 = new Nq();

		private Nq headerField3 = new Nq();

		private Nq headerField4 = new Nq();

		private Nq headerField5 = new Nq();

		private Nq primaryAmount = new Nq();

		private Nq secondaryAmount = new Nq();

		private NU amountTypes = new NU();

		private NU accountTypes = new NU();

		private NU amounts = new NU();

		private Nq foodStampLedgerBalance = new Nq();

		private Nq foodStampAvailableBalance = new Nq();

		private Nq cashLedgerBalance = new Nq();

		private Nq cashAvailableBalance = new Nq();

		/// <summary>
		/// An Nl thrown by Fj is caught and dropped, so construction still succeeds.
		/// </summary>
		public sAz(object ownerObject, object context) : base(ownerObject, context)
		{
			if (ownerObject is sVG)
			{
				owner = (sVG)ownerObject;
			}
			try
			{
				Fj();
			}
			catch (Nl)
			{
			}
		}

		/// <summary>
		/// Copies the base result from R first, then sets the parsed response strings on the new
		/// ssM.
		/// </summary>
		public ssM n()
		{
			sss source;
			ssM result;
			source = base.R();
			result = new ssM();
			result.w(source.n());
			result.R(source.w());
			((ssA)result).o(source.p());
			((ssA)result).E(source.V());
			result.m(source.bb());
			result.d(source.c());
			result.s(source.k());
			result.U(source.l());
			result.H(source.x());
			((ssA)result).y(source.s());
			((ssA)result).c(source.E());
			result.p(source.U());
			((ssA)result).k(source.d());
			result.V(source.A());
			result.t(source.z());
			result.J(source.bn());
			result.R(U());
			result.A(this.J());
			result.k(this.H());
			result.g(s());
			result.i(g());
			result.E(this.V());
			result.y(Q());
			result.o(i());
			result.f(o());
			result.c(m());
			return result;
		}

		public override void Fj()
		{
			base.Fj();
			tD(true);
			this.bw(0);
			this.qr("N");
			Lu();
		}

		/// <summary>
		/// After clearing, each list gets n(4), matching the four groups LW writes at indexes 0 to
		/// 3.
		/// </summary>
		public override int Lu()
		{
			headerField1.u();
			headerField2.u();
			headerField3.u();
			headerField4.u();
			headerField5.u();
			primaryAmount.u();
			secondaryAmount.u();
			amountTypes.B();
			accountTypes.B();
			amounts.B();
			accountTypes.n(4);
			amountTypes.n(4);
			amounts.n(4);
			foodStampLedgerBalance.u();
			foodStampAvailableBalance.u();
			cashLedgerBalance.u();
			cashAvailableBalance.u();
			return base.Lu();
		}

		public int R(string value)
		{
			return x(value);
		}

		public int c(string value)
		{
			return s(value);
		}

		public int n(int transactionType)
		{
			if (this.bq(transactionType) == 1)
				return this.bM(transactionType);
			else
				throw new Nl(503, "Invalid value for TransactionType.");
		}

		public string x()
		{
			return d();
		}

		public string R()
		{
			return w();
		}

		public int E()
		{
			return ha();
		}

		public string H()
		{
			return headerField2.H();
		}

		public string V()
		{
			return headerField3.H();
		}

		public string s()
		{
			return headerField4.H();
		}

		public string g()
		{
			return headerField5.H();
		}

		public string J()
		{
			return primaryAmount.H();
		}

		public string U()
		{
			return secondaryAmount.H();
		}

		public string Q()
		{
			return foodStampLedgerBalance.H();
		}

		public string i()
		{
			return foodStampAvailableBalance.H();
		}

		public string o()
		{
			return cashLedgerBalance.H();
		}

		public string m()
		{
			return cashAvailableBalance.H();
		}

		/// <summary>
		/// Checks run in order, and the first failure throws Nl 593. Type 10 needs the voucher
		/// number and code. Types 8 to 11 need chv. Every type other than 10 needs both D and chu.
		/// A positive G is refused for types 8 to 12 and 14. Type 10 also refuses W.c() values 0, 1
		/// and 6. Example: type 9 with an empty chv fails before the cash back check is reached.
		/// </summary>
		protected internal override int DM()
		{
			bool valid;
			valid = !(ha() == 10);
			if (!valid)
			{
				valid = !(S.m() == 0);
				if (!valid)
					throw new Nl(593, "You must set the VoucherNumber for this transaction type.");
				valid = !(b.m() == 0);
				if (!valid)
					throw new Nl(593, "You must set the VoucherCode for this transaction type.");
			}
			valid = ha() < 8 || ha() > 11;
			if (!valid)
			{
				valid = !(chv.m() == 0);
				if (!valid)
					throw new Nl(593, "You must set the MerchantFCSId for Food Stamp transactions.");
			}
			valid = this.D.m() != 0 && chu.m() != 0;
			if (!valid)
			{
				valid = ha() == 10;
				if (!valid)
					throw new Nl(593, "The CardKSN and CardPIN are required for this transaction type.");
			}
			// A zero or negative G passes, and a positive G for a type not listed in the switch
			// also passes.
			valid = G.m() <= 0;
			if (!valid)
			{
				switch (ha())
				{
				case 8:
				case 9:
				case 10:
				case 11:
					throw new Nl(593, "Food Stamp transactions may not receive cash back.");
				case 12:
					throw new Nl(593, "Cash Benefit Withdrawals may not specify a Cash Back amount. The amount to withdrawal must be specified in TransactionType.");
				case 14:
					throw new Nl(593, "Balance inquiries cannot receive cash back.");
				}
			}
			valid = !(ha() == 10);
			if (!valid)
			{
				switch (W.c())
				{
				case 0:
				case 1:
				case 6:
					throw new Nl(593, "Food Stamp Voucher transactions must be manually keyed.");
				}
			}
			return base.DM();
		}

		public int z()
		{
			return ht();
		}

		public override void Lb(byte[] data)
		{
			if (owner != null)
				owner.FireDataPacketIn(data);
		}

		public override void LN(byte[] data)
		{
			if (owner != null)
				owner.FireDataPacketOut(data);
		}

		/// <summary>
		/// Unlike L and e, this override does not call the base method; it only forwards to the
		/// owner.
		/// </summary>
		public override void a(int code, string description)
		{
			if (owner != null)
				owner.FireError(code, description);
		}

		public override void L(int code, string description)
		{
			base.L(code, description);
			if (owner != null)
				owner.FireConnected(code, description);
		}

		public override void e(int code, string description)
		{
			base.e(code, description);
			if (owner != null)
				owner.FireDisconnected(code, description);
		}

		/// <summary>
		/// After base.LW, the response is split on bytes 28 and 29 and the first two fields are
		/// read and discarded. Unless hr() is 3, the next field must be exactly 25 characters, cut
		/// into widths 6, 8, 6, 1 and 4 at offsets 0, 6, 14, 20 and 21. Any other length reports
		/// 519 through a and returns 0. Later fields are matched by V against 200, 013 and 022.
		/// </summary>
		public override int LW(rM response)
		{
			base.LW(response);
			rM record;
			rJ reader;
			byte[] separators;
			Nq amountText;
			int index;
			record = new rM();
			reader = new rJ();
			separators = new byte[2] {28, 29};
			reader.d(response.V(), separators);
			reader.c(false);
			reader.x();
			reader.x();
			if (hr() != 3)
			{
				record.l(reader.x());
				if (record.s() != 25)
				{
					a(519, "Missing Debit response data.");
					return 0;
				}
				k(headerField1, record.yG(0), 6);
				k(headerField2, record.yG(6), 8);
				k(headerField3, record.yG(14), 6);
				k(headerField4, record.yG(20), 1);
				k(headerField5, record.yG(21), 4);
			}
			while (reader.i())
			{
				record.l(reader.x());
				if (record.V("200"))
				{
					primaryAmount.i(record.yG(3));
					secondaryAmount.i(reader.x());
				}
				else if (record.V("013"))
				{
					if (record.yr(3) != 3)
						primaryAmount.i(record.yG(3));
				}
				else if (record.V("022"))
				{
					// Each of the four groups reads an amount type, skips one field, then reads a
					// sign field and an amount. It then reads the next account type, except after
					// the fourth group. Account type 96 or 98 with amount type 01 or 02 fills the
					// matching ledger or available balance, and amount type 10 replaces
					// secondaryAmount.
					amountText = new Nq();
					accountTypes.G(0, record.yG(3));
					for (index = 0; index < 4; index++)
					{
						amountText.u();
						amountTypes.G(index, reader.x());
						reader.x();
						// A leading D sets amountText to a minus before W is called with the
						// amount. An empty or null field throws here and is ignored, leaving no
						// sign.
						try
						{
							if (reader.x()[0] == 'D')
								amountText.i("-");
						}
						catch (System.Exception)
						{
						}
						amountText.W(reader.x());
						amounts.G(index, amountText.H());
						if (w(accountTypes.B(index), "96") == 0)
						{
							if (w(amountTypes.B(index), "01") == 0)
								foodStampLedgerBalance.i(amountText.H());
							else if (w(amountTypes.B(index), "02") == 0)
								foodStampAvailableBalance.i(amountText.H());
						}
						else if (w(accountTypes.B(index), "98") == 0)
						{
							if (w(amountTypes.B(index), "01") == 0)
								cashLedgerBalance.i(amountText.H());
							else if (w(amountTypes.B(index), "02") == 0)
								cashAvailableBalance.i(amountText.H());
						}
						if (w(amountTypes.B(index), "10") == 0)
							secondaryAmount.i(amountText.H());
						if (index < 3)
							accountTypes.G(index + 1, reader.x());
					}
					// For type 7, or when hr() is 3, the first group's amount becomes
					// primaryAmount.
					if (ha() == 7 || hr() == 3)
						primaryAmount.i(amounts.B(0));
				}
			}
			return 0;
		}
	}
}
