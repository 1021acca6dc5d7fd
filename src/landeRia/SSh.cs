/*
 * Runs benefit card sales, returns, forced voucher sales and balance inquiries. Each public call
 * checks the benefit type and cash back rules first. ProcessTransaction then builds the name-value
 * request and posts it through base.m, and ParseBalances copies the two balances from the reply
 * into the SSC held here. Errors and status text go to an SRE parent when one was given.
 */
namespace landeRia
{
	internal sealed class SSh : SSx
	{
		public SSh (object parent, object data): base (parent, data)
		{
			if (parent is SRE)
				owner = (SRE)parent;
			TB();
		}

		public override void B(int code, string description)
		{
			if (owner != null)
				owner.FireError(code, description);
		}

		public void j(string message)
		{
			if (owner != null)
				owner.FireStatus(message);
		}

		public SSC Bk()
		{
			return this.ebtAttributes;
		}

		public string BW()
		{
			return this.keySerialNumber.K();
		}

		public string BQ()
		{
			return this.pin.K();
		}

		public string BA()
		{
			return this.cashBackAmount.K();
		}

		public int BZ()
		{
			return this.benefitType;
		}

		/// <summary>
		/// Stores the key serial number. When g reports 20 and TH matches "FFFF", GJ(4) is applied
		/// to the stored value; values of any other shape are kept as given.
		/// </summary>
		public int P(string value)
		{
			int i = 0;
			this.keySerialNumber.TI(value);
			if ((this.keySerialNumber.g() == 20) && this.keySerialNumber.TH("FFFF")) {
				this.keySerialNumber.GJ(4);
			}
			return i;
		}

		public int R(string value)
		{
			return this.pin.TI(value);
		}

		public int m(string value)
		{
			return this.cashBackAmount.TI(value);
		}

		public int O(int value)
		{
			switch (value) {
				case 0:	// CashBenefit
				case 1: // FoodStamp
					benefitType = value;
					break;
				default:
					throw new vC(-1, "Invalid BenefitType.");
			}
			return 0;
		}

		/// <summary>
		/// Benefit type 0 sends CashBenefitSale with any cash back. Type 1 sends FoodStampSale and
		/// throws a vC when a cash back amount is set.
		/// </summary>
		public int XJ()
		{
			if (this.BZ() == 0) {
				return RunTransaction("CashBenefitSale");
			} else {
				if (this.cashBackAmount.g() != 0)
					throw new vC(-1, "CashBack is not allowed for food stamp transactions.");

				return RunTransaction("FoodStampSale");
			}
		}

		/// <summary>
		/// Returns are allowed only for benefit type 1, with no cash back and a non-empty pnRef.
		/// Each broken rule throws a vC with code -1 before anything is sent.
		/// </summary>
		public int C(string pnRef)
		{
			if (this.BZ() == 0)
				throw new vC(-1, "Return is not a valid transaction for Cash Benefit cards.");

			if (this.cashBackAmount.g() != 0)
				throw new vC(-1, "CashBack is not allowed for food stamp transactions.");

			if (pnRef == null || this.TL(pnRef) == 0)
				throw new vC(-1, "The PNRef parameter is required for food stamp returns.");

			return RunTransaction("FoodStampReturn", pnRef);
		}

		/// <summary>
		/// Sends a Force transaction with an empty PNRef. authCode and voucherNumber reach the
		/// server only inside ExtData.
		/// </summary>
		public int d(string authCode, string voucherNumber)
		{
			if (this.BZ() == 0)
				throw new vC(-1, "VoucherSale is only allowed for food stamps.");

			if (this.cashBackAmount.g() != 0)
				throw new vC(-1, "CashBack is not allowed for food stamp transactions.");

			return this.ProcessTransaction("Force", "", authCode, voucherNumber);
		}

		/// <summary>
		/// Clears the cash back amount through m("") before the Inquire request, so a value left
		/// from an earlier sale is not sent.
		/// </summary>
		public int XT()
		{
			this.m("");
			return this.RunTransaction("Inquire");
		}

		/// <summary>
		/// Resets the balances, PIN, cash back and benefit type. keySerialNumber is not touched.
		/// </summary>
		public override void TB()
		{
			base.TB();
			this.ebtAttributes.Bk();
			this.pin.A();
			this.cashBackAmount.A();
			this.benefitType = 0;
		}

		private int RunTransaction(string transType)
		{
			return this.RunTransaction(transType, "");
		}

		private int RunTransaction(string transType, string pnRef)
		{
			return this.ProcessTransaction(transType, pnRef, "", "");
		}

		/// <summary>
		/// Performs an EBT transaction using the card information provided.
		/// </summary>
		/// <param name="transType">The transaction type.</param>
		/// <param name="pnRef">PNRef.</param>
		/// <param name="authCode">Used in Force Post EBT transactions.</param>
		/// <param name="voucherNumber">Used in Force Post EBT transactions.</param>
		/// <returns></returns>
		private int ProcessTransaction(string transType, string pnRef, string authCode, string voucherNumber)
		{
			// BI(0), L.A, ebtAttributes.Bk and U.II all run before the request is built, so
			// balances from an earlier reply are cleared even if this call fails.
			this.BI(0);
			((SSG)this).L.A();
			this.ebtAttributes.Bk();
			this.U.II();

			// create the TerminalData block.
			vj extData = new vj();
			if (!this.l.O())
				this.l.z();

			this.h(extData, "TermType", base.BZ());
			this.h(extData, "Force", T ? "F" : "T");
			this.h(extData, "AuthCode", authCode);
			this.h(extData, "VoucherNumber", voucherNumber);
			this.h(extData, "KeySerialNumber", this.BW());

			base.d("GlobalUserName", base.BW());
			base.d("GlobalPassword", base.BQ());
			base.d("TransType", transType);
			base.d("CardNum", this.l.N());
			base.d("ExpDate", this.l.BP());
			base.d("MagData", this.l.F());
			base.d("NameOnCard", this.d());
			base.d("Amount", this.C());
			base.d("InvNum", this.K());
			base.d("PNRef", pnRef);
			base.d("Pin", this.BQ());
			base.d("RegisterNum", this.g());
			base.d("SureChargeAmt", "");
			base.d("CashBackAmt", this.BA());
			base.d("ExtData", extData.K());

			// ParseBalances runs only when base.m returns without throwing.
			base.m("GlobalPay/transact.asmx/ProcessEBTCard");
			this.ParseBalances();

			return 0;
		}

		/// <summary>
		/// Both labels are searched for in the text from ebtAttributes.AW. Each value starts right
		/// after its label (23 characters for the food stamp label, 25 for the cash benefit label)
		/// and ends where the other label begins if that label comes later, or at the end of the
		/// text otherwise. A missing label leaves that balance cleared by A.
		/// </summary>
		private int ParseBalances()
		{
			// parse this and assign data to EBTAttributes
			int i = 0;
			XL(ebtAttributes);
			vj foodStamp = new vj();
			vj cashBenefit = new vj();
			foodStamp.TI(ebtAttributes.AW());
			cashBenefit.TI(ebtAttributes.AW());
			// For "FoodStampBalanceAmount:12.00 CashBenefitBalanceAmount:5.00", j1 is 0 and j2 is
			// 29, so the food stamp span runs from 23 to 29 and the cash span starts at 54.
			int j1 = foodStamp.TE("FoodStampBalanceAmount:");
			int j2 = cashBenefit.TE("CashBenefitBalanceAmount:");
			if (j1 == -1) {
				foodStamp.A();
			} else {
				if (j1 < j2)
				{
					foodStamp.K(j1 + 23, j2);
				}
				else
				{
					foodStamp.Tr(j1 + 23);
				}
				foodStamp.w();
			}
			if (j2 == -1) {
				cashBenefit.A();
			} else {
				if (j2 < j1)
				{
					cashBenefit.K(j2 + 25, j1);
				}
				else
				{
					cashBenefit.Tr(j2 + 25);
				}
				cashBenefit.w();
			}
			ebtAttributes.N(foodStamp.K());
			ebtAttributes.h(cashBenefit.K());
			return i;
		}

		/// <summary>
		/// 0 is cash benefit and 1 is food stamp; only O changes it.
		/// </summary>
		private int benefitType;
		internal SRE owner = null;
		/// <summary>
		/// Balances filled by ParseBalances and reset at the start of each transaction.
		/// </summary>
		private SSC ebtAttributes = new SSC();
		private vj keySerialNumber = new vj();
		private vj pin = new vj();
		private vj cashBackAmount = new vj();
	}
}
