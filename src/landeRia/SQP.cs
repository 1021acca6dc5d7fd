/*
 * Adds a transaction type (0 to 3) and checks around the SQO record reached as base.J. Errors are
 * forwarded to an SRA owner when there is one. m() builds the aggregate in a fixed order: dY sets
 * the revision number through Xk, e validates the request and sets the transaction code through
 * XW, type 2 also calls Po, and then SQO.Al writes the text. Both dY and e derive the revision
 * count from the stored aggregate in base.J.U.
 */
namespace landeRia
{
	internal sealed class SQP : SQU
	{
		/// <summary>
		/// The owner is kept only when it is an SRA, so B does nothing for other owners. A vC from
		/// the initial TB is ignored.
		/// </summary>
		public SQP(object owner, object state) : base(owner, state)
		{
			if (owner is SRA)
			{
				this.component = (SRA)owner;
			}
			try
			{
				this.TB();
			}
			catch (vC)
			{
			}
		}

		public override void B(int code, string description)
		{
			if (this.component != null)
			{
				this.component.FireError(code, description);
			}
		}

		public string Y()
		{
			return base.J.iK();
		}

		public string d()
		{
			return base.J.ii();
		}

		public string K()
		{
			return base.J.im();
		}

		public int g()
		{
			return base.J.m();
		}

		public string C()
		{
			return base.J.Y();
		}

		public string P()
		{
			return base.J.iT();
		}

		public int N()
		{
			return this.transactionType;
		}

		public string s()
		{
			return base.J.iW();
		}

		public string j()
		{
			return base.J.@if();
		}

		public string h()
		{
			return base.J.iV();
		}

		public int O()
		{
			return base.J.iP();
		}

		public int K(string value)
		{
			return base.J.sT(value);
		}

		public int u(string value)
		{
			return base.J.sv(value);
		}

		public int g(int value)
		{
			return base.J.q(value);
		}

		public int w(string value)
		{
			return base.J.sk(value);
		}

		public int j(string value)
		{
			return base.J.sG(value);
		}

		/// <summary>
		/// Accepts 0 to 3 inclusive; 4 or -1 throws vC 593.
		/// </summary>
		public int x(int value)
		{
			if (value < 0 || !(value < 4))
			{
				throw new vC(593, "Invalid TransactionType specified.");
			}
			this.transactionType = value;
			return 0;
		}

		public int i(string value)
		{
			return base.J.sf(value);
		}

		public int h(string value)
		{
			return base.J.so(value);
		}

		public int e(string value)
		{
			return base.J.sn(value);
		}

		public int P(int value)
		{
			return base.J.sD(value);
		}

		/// <summary>
		/// After the base reset, the card's XU is set to 4, so every reset leaves that value in
		/// place.
		/// </summary>
		public override void TB()
		{
			base.TB();
			base.J.J.XU(4);
		}

		/// <summary>
		/// Loads an existing aggregate into the record through SQO.sz.
		/// </summary>
		public int m(string value)
		{
			return base.J.sz(value);
		}

		/// <summary>
		/// dY must run before e, because e's revision checks see the state dY leaves behind.
		/// </summary>
		public string m()
		{
			vj aggregate = new vj();
			this.dY();
			this.e();
			if (this.g() == 2)
			{
				this.Po();
			}
			base.J.Al(aggregate);
			return aggregate.K();
		}

		/// <summary>
		/// The revision count is the number of Revision elements in the stored aggregate, less one
		/// when its root TransactionCode is "4" and the count is positive. For example, stored code
		/// 4 with 2 revisions gives 1, so type 2 then needs PA() to be 2. The first switch rejects
		/// invalid requests with vC 593, and the second sets the code to send. For type 3, the
		/// first switch already rejects any PR() other than "1" to "4", so one of the four branches
		/// in the second switch always applies. Type 2 keeps the existing code.
		/// </summary>
		public int e()
		{
			int result = 0;
			int cardType = this.vG(base.J.J);
			base.J.AX(base.J.U.K());
			int revisionCount = base.J.iC();
			vj transactionCode = new vj();
			base.J.W(transactionCode, base.J.U.K(), "/OmahaDetailAggregate/TransactionCode");
			if (this.n(transactionCode.K(), "4") == 0 && revisionCount > 0)
			{
				revisionCount--;
			}
			switch (this.N())
			{
			case 0:
				if (this.TL(this.PR()) > 0 && this.n(this.PR(), "4") != 0)
				{
					throw new vC(593, "Only AuthOnly transactions can be captured.");
				}
				if (this.PA() > 0)
				{
					throw new vC(593, "RevisionNumber must be 0 when performing a Capture transaction.");
				}
				// Card types 2 and 8 need a non-empty AuthorizationIndicator for type 0.
				if (this.TL(base.J.h()) == 0 && (cardType == 2 || cardType == 8))
				{
					throw new vC(593, "Missing mandatory AuthorizationIndicator field.");
				}
				break;
			case 1:
				if (this.PA() > 0)
				{
					throw new vC(593, "RevisionNumber must be 0 when performing a Refund transaction.");
				}
				// Card types 1 and 7 cannot use type 1 here; SQy.BW handles them instead.
				if (cardType == 1 || cardType == 7)
				{
					throw new vC(593, "Visa Refunds must be performed online using OnlineRefund method.");
				}
				break;
			case 2:
				if (this.PA() == 0)
				{
					throw new vC(593, "RevisionNumber must be greater than or equal to 1 when revising a transaction.");
				}
				if (this.n(base.J.iO(), "1") != 0 && this.n(base.J.iO(), "2") != 0 && this.n(base.J.iO(), "3") != 0)
				{
					throw new vC(593, "Only Sale, Refund, and Capture transactions can be revised.");
				}
				if (this.PA() != revisionCount + 1)
				{
					throw new vC(593, "Invalid RevisionNumber.  RevisionNumber must be 1 more than the previously specified RevisionNumber.");
				}
				break;
			case 3:
				if (this.n(this.PR(), "4") == 0)
				{
					this.Xk(0);
				}
				else if (this.n(this.PR(), "3") != 0 && this.n(this.PR(), "2") != 0 && this.n(this.PR(), "1") != 0)
				{
					throw new vC(593, "You can only void Sale, Auth Only, Capture, and Refund transactions.");
				}
				else
				{
					if (this.PA() == 0)
					{
						throw new vC(593, "RevisionNumber must be greater than or equal to 1 when voiding a Sale, Refund, or Capture transaction.");
					}
					if (this.PA() != revisionCount + 1)
					{
						throw new vC(593, "Invalid RevisionNumber.  RevisionNumber must be 1 more than the previously specified RevisionNumber.");
					}
				}
				break;
			}
			switch (this.N())
			{
			case 0:
				this.XW("3");
				break;
			case 1:
				this.XW("2");
				break;
			case 2:
				break;
			case 3:
				if (this.n(this.PR(), "1") == 0)
				{
					this.XW("5");
				}
				else if (this.n(this.PR(), "4") == 0)
				{
					this.XW("8");
				}
				else if (this.n(this.PR(), "3") == 0)
				{
					this.XW("7");
				}
				else if (this.n(this.PR(), "2") == 0)
				{
					this.XW("6");
				}
				break;
			default:
				return result;
			}
			return result;
		}

		/// <summary>
		/// Types 0 and 1 always give revision 0. Type 2, and type 3 against anything but code "4",
		/// give the count plus one. For example, a stored code "1" with no revisions and type 2
		/// gives Xk(1).
		/// </summary>
		protected internal int dY()
		{
			int result = 0;
			base.J.AX(base.J.U.K());
			int revisionCount = base.J.iC();
			vj transactionCode = new vj();
			base.J.W(transactionCode, base.J.U.K(), "/OmahaDetailAggregate/TransactionCode");
			if (this.n(transactionCode.K(), "4") == 0 && revisionCount > 0)
			{
				revisionCount--;
			}
			switch (this.N())
			{
			case 0:
			case 1:
				this.Xk(0);
				break;
			case 2:
				this.Xk(revisionCount + 1);
				break;
			case 3:
				if (this.n(this.PR(), "4") == 0)
				{
					this.Xk(0);
				}
				else
				{
					this.Xk(revisionCount + 1);
				}
				break;
			}
			return result;
		}

		/// <summary>
		/// Starts at 0 and is changed only through x, which limits it to 0 to 3.
		/// </summary>
		private int transactionType;

		private SRA component;
	}
}
