/*
 * Runs batch inquiry, setup, status, initialize and capture-all requests. Each one starts with
 * BI(0), adds name-value pairs through d, and calls SendRequest, which resets every stored result
 * before m posts to the given path. The reply is then read from U by ParseResponse into the shared
 * SSn result and, depending on the request, into the four SSk summaries or the SAA setup results.
 * CheckResult throws a vC unless D("0", code) returns 0, and it runs after parsing, so parsed
 * values are already stored when it throws. Errors and status text go to an SRU parent when one
 * was given.
 */
namespace landeRia
{
	internal sealed class SSE : SSG
	{
		/// <summary>
		/// Only an SRU parent is kept as owner; with any other parent, owner stays null and the
		/// event methods do nothing. TB runs last so every field starts from its default.
		/// </summary>
		public SSE (object parent, object data): base (parent, data)
		{
			if (parent is SRU)
				owner = (SRU)parent;
			TB();
		}

		public override void B(int code, string description)
		{
			if (owner != null)
				owner.FireError(code, description);
		}

		public void BU(string message)
		{
			if (owner != null)
				owner.FireStatus(message);
		}

		public SSk Bk()
		{
			return this.creditSummary;
		}

		public SSk BW()
		{
			return this.debitSummary;
		}

		public SSk BQ()
		{
			return this.ebtSummary;
		}

		public SSk BA()
		{
			return checkSummary;
		}

		public SPC BZ()
		{
			return this.details;
		}

		public SPC XJ()
		{
			return this.setupResults.a();
		}

		public SSn XT()
		{
			return this.result;
		}

		public string XG()
		{
			return this.customValue.K();
		}

		public int XL()
		{
			return this.inquiryType;
		}

		public bool XI()
		{
			return this.force;
		}

		public string XB()
		{
			return this.extraField1.K();
		}

		public string XX()
		{
			return this.extraField2.K();
		}

		public int Bc(string value)
		{
			return this.customValue.TI(value);
		}

		public int Bk(bool value)
		{
			this.force = value;
			return 0;
		}

		/// <summary>
		/// Only 0 and 1 are accepted, and Xv sends the stored value as BatchSequenceNumber. A value
		/// such as 2 is rejected here with a vC of code -1 before any request is built.
		/// </summary>
		public int BW(int value)
		{
			if (value == 0 || value == 1)
				this.inquiryType = value;
			else
				throw new vC( -1, "Invalid InquiryType.");
			return 0;
		}

		public int BQ(string value)
		{
			return this.extraField1.TI(value);
		}

		public int BA(string value)
		{
			return this.extraField2.TI(value);
		}

		/// <summary>
		/// Resets all results and options. advancedSetupResult becomes true, so Xp sends the
		/// Initialize request until SetupResultMode is set to Simple.
		/// </summary>
		public override void TB()
		{
			base.TB();
			this.creditSummary.b();
			this.debitSummary.b();
			this.ebtSummary.b();
			this.checkSummary.b();
			this.details.Clear();
			this.setupResults.j();
			this.result.P();
			this.customValue.A();
			this.inquiryType = 0;
			this.force = false;
			this.advancedSetupResult = true;
			this.BI(0);
		}

		/// <summary>
		/// Clears every summary, the detail list, the result and the setup results before posting,
		/// so values from an earlier call never survive into the next reply. U.II is also called
		/// before m posts to the path.
		/// </summary>
		private int SendRequest(string url)
		{
			creditSummary.b();
			debitSummary.b();
			ebtSummary.b();
			checkSummary.b();
			details.Clear();
			result.P();
			this.setupResults.j();
			this.U.II();
			return this.m(url);
		}

		/// <summary>
		/// TermType and the inquiry type go into an ExtData block. The reply's summaries are parsed
		/// before CheckResult, so the totals are stored even when the call then throws.
		/// </summary>
		public int Xv()
		{
			this.BI(0);
			vj extData = new vj();
			h(extData, "TermType", base.BZ());
			N(extData, "BatchSequenceNumber", this.inquiryType);

			d("GlobalUserName", base.BW());
			d("GlobalPassword", base.BQ());
			d("TransType", "BatchInquiry");
			d("ExtData", extData.K());

			this.SendRequest("GlobalPay/transact.asmx/GetInfo");
			ParseBatchSummary();

			this.CheckResult();
			return 0;
		}

		/// <summary>
		/// Always throws a vC with code 593; no request is sent.
		/// </summary>
		public int Xr()
		{
			throw (new vC(593, "GetBatchSummary is no longer supported due to underlying Global Transport API changes."));
		}

		/// <summary>
		/// Sends a Setup request with an empty ExtData. ParseSetup stores the raw ExtData and
		/// throws through CheckResult when the result code is not accepted; otherwise the method
		/// returns 0.
		/// </summary>
		public int Xf()
		{
			int i = 0;
			this.BI(0);

			d("GlobalUserName", base.BW());
			d("GlobalPassword", base.BQ());
			d("TransType", "Setup");	
			d("ExtData", "");

			this.SendRequest("GlobalPay/transact.asmx/GetInfo");
			ParseSetup();

			return i;
		}

		/// <summary>
		/// ParseStatus runs CheckResult before copying ExtData into the result's auth code field. A
		/// failing status therefore leaves that field as ParseResponse set it.
		/// </summary>
		public int Xy()
		{
			int i = 0;
			this.BI(0);

			d("GlobalUserName", base.BW());
			d("GlobalPassword", base.BQ());
			d("TransType", "StatusCheck");	
			d("ExtData", "");

			this.SendRequest("GlobalPay/transact.asmx/GetInfo");
			this.ParseStatus();
			return i;
		}

		/// <summary>
		/// In Advanced mode (the default after TB) this sends Initialize and fills setupResults
		/// from each ExtData element. In Simple mode it sends Setup and keeps the raw ExtData text.
		/// </summary>
		public int Xp()
		{
			if (this.advancedSetupResult == true)
				return this.XH();
			else
				return Xf();
		}

		public int XH()
		{
			int i = 0;
			this.BI(0);

			d("GlobalUserName", base.BW());
			d("GlobalPassword", base.BQ());
			d("TransType", "Initialize");	
			d("ExtData", "");

			this.SendRequest("GlobalPay/transact.asmx/GetInfo");
			this.ParseInitialize();
			return i;
		}

		/// <summary>
		/// A capture-all request sent through the credit card path, with every card field empty.
		/// When force is set, d is called a second time for ExtData with a Force element.
		/// </summary>
		public int XE()
		{
			int i = 0;
			this.BI(0);

			d("GlobalUserName", base.BW());
			d("GlobalPassword", base.BQ());
			d("TransType", "CaptureAll");	
			d("CardNum", "");
			d("ExpDate", "");
			d("MagData", "");
			d("NameOnCard", "");
			d("Amount", "");
			d("InvNum", "");
			d("PNRef", "");
			d("Zip", "");
			d("Street", "");
			d("CVNum", "");
			d("ExtData", "");
			if (this.force) {
				d("ExtData", "<Force>T</Force>");
			}

			this.SendRequest("GlobalPay/transact.asmx/ProcessCreditCard");

			ParseBatchSummary();
			this.CheckResult();

			return i;
		}

		/// <summary>
		/// Reads the name-value text inside /Response/ExtData into the result and the summaries.
		/// When that node is missing, only the fields from ParseResponse are set, and the summaries
		/// keep the values SendRequest reset.
		/// </summary>
		private int ParseBatchSummary()
		{
			int i = 0;
			vj extData = new vj();
			SAA values = new SAA();

			ParseResponse();

			if (this.U.WN("/Response/ExtData")) {				
				extData.TI(base.J.P(this.U, "/Response/ExtData"));
				// When TD finds a '<' in the ExtData text, TZ is called with that index before the
				// text is handed to SAA.q.
				if (extData.TD('<') != -1)
				{
					extData.TZ(extData.TD('<'));
				}

				values.q(extData.K());
				this.result.F(values.e("Net_Amount"));
				// Net_Count is converted by j before it reaches the integer net count. Every
				// summary count instead goes through SSk's own parsing, which yields 0 for text
				// that is not a number.
				this.result.V(this.j(values.e("Net_Count")));
				this.result.q(values.e("BatchNum"));
				this.result.d(values.e("Settle_DT"));

				this.creditSummary.Bk(values.e("Credit_Sale_Amount"));
				this.creditSummary.BZ(values.e("Credit_Sale_Count"));
				this.creditSummary.Bc(values.e("Credit_Return_Amount"));
				this.creditSummary.BA(values.e("Credit_Return_Count"));
				this.creditSummary.BU(values.e("Credit_Net_Amount"));
				this.creditSummary.BQ(values.e("Credit_Net_Count"));

				this.debitSummary.Bk(values.e("Debit_Sale_Amount"));
				this.debitSummary.BZ(values.e("Debit_Sale_Count"));
				this.debitSummary.Bc(values.e("Debit_Return_Amount"));
				this.debitSummary.BA(values.e("Debit_Return_Count"));
				this.debitSummary.BU(values.e("Debit_Net_Amount"));
				this.debitSummary.BQ(values.e("Debit_Net_Count"));

				this.ebtSummary.Bk(values.e("EBT_Sale_Amount"));
				this.ebtSummary.BZ(values.e("EBT_Sale_Count"));
				this.ebtSummary.Bc(values.e("EBT_Return_Amount"));
				this.ebtSummary.BA(values.e("EBT_Return_Count"));
				this.ebtSummary.BU(values.e("EBT_Net_Amount"));
				this.ebtSummary.BQ(values.e("EBT_Net_Count"));

				this.checkSummary.Bk(values.e("Check_Sale_Amount"));
				this.checkSummary.BZ(values.e("Check_Sale_Count"));
				this.checkSummary.Bc("");	// sent but not applicable.
				this.checkSummary.BW(0);		// sent but not applicable
				this.checkSummary.BU(values.e("Check_Net_Amount"));
				this.checkSummary.BQ(values.e("Check_Net_Count"));
			}
			return i;
		}

		/// <summary>
		/// setupResults is reset before parsing and then receives the whole ExtData text through q.
		/// CheckResult runs last, so the text is still stored when a setup fails.
		/// </summary>
		private int ParseSetup()
		{
			int i = 0;	
			vj extData = new vj();

			this.setupResults.j();
			ParseResponse();

			extData.TI(base.J.P(this.U, "/Response/ExtData"));
			this.setupResults.q(extData.K());
			CheckResult();

			return i;
		}

		private int ParseStatus()
		{
			int i = 0;

			ParseResponse();

			CheckResult();
			this.result.e(base.J.P(this.U, "/Response/ExtData"));
			return i;
		}

		/// <summary>
		/// U is reset, set with Wd(true) and loaded from L.K() before the four response fields are
		/// read. Every parse method calls this first, so each one reads paths from the latest
		/// reply.
		/// </summary>
		private int ParseResponse()
		{
			int i = 0;
			this.U.II();
			this.U.Wd(true);
			this.U.We(base.L.K());
			this.result.R(base.J.P(this.U, "/Response/Result"));
			this.result.b(base.J.P(this.U, "/Response/RespMSG"));
			this.result.g(base.J.P(this.U, "/Response/Message"));
			this.result.e(base.J.P(this.U, "/Response/AuthCode"));
			return i;
		}

		/// <summary>
		/// On failure, the message is built from the code followed by ": " when the code is
		/// non-empty, then the response message, and a vC with code -1 is thrown. For example, code
		/// "12" and message "DECLINED" give "12: DECLINED".
		/// </summary>
		private int CheckResult()
		{
			// if true, then no error
			if (this.D("0", this.result.h()) == 0)
				return 0;
			
			vj message = new vj();
			if (this.TL(this.result.h()) > 0) {
				message.TI(this.result.h());
				message.A(": ");
			}
			message.A(this.result.i());
			throw ( new vC( -1, message.K()));
		}

		/// <summary>
		/// Copies the child elements of /Response/ExtData/ into setupResults as name-value pairs.
		/// When the node is missing or its text is empty, only CheckResult runs.
		/// </summary>
		private int ParseInitialize()
		{
			vj extData = new vj();
			ParseResponse();
			if (this.U.WN("/Response/ExtData/") == false)
				return CheckResult();

			this.U.Wk("/Response/ExtData/");
			if (this.TL(this.U.ID()) == 0)
				return CheckResult();

			// create the xml doc for ExtData.
			extData.TI("<ExtData>");
			extData.A(this.U.ID());
			extData.A("</ExtData>");

			// The ExtData text is wrapped in an ExtData root, and U is reset and reloaded with it.
			// The loops below then address its children under /ExtData instead of inside the
			// original reply.
			this.U.II();
			this.U.j(extData.K());

			this.U.Wk("/ExtData");
			int int1 = this.U.IE();
			int i = 0;

			// Starts at 1 and runs through the last child.
			// Only leaf children become settings.
			for (i = 1; i <= int1; i++) {
				// Paths use 1-based child indexes. A nested group such as PaymentTypes has
				// children of its own, so it is skipped here and handled by the block below.
				this.U.Wk("/ExtData/[" + i.ToString() + "]");
				if (this.U.IE() == 0) {
					this.setupResults.Y(this.U.IH(), this.U.ID());
				}
			}
			if (this.U.WN("/ExtData/PaymentTypes"))
			{
				this.U.Wk("/ExtData/PaymentTypes");
				// collect each CardType into the PaymentTypes value.
				int1 = this.U.IE();
				vj paymentTypes = new vj();
				for (i = 1; i <= int1; i++) {
					this.U.Wk("/ExtData/PaymentTypes/[" + i.ToString() + "]");

					// Only CardType children are joined, with ", " between them. For a
					// PaymentTypes group holding just VISA and MC as CardType children, the stored
					// value is "VISA, MC".
					if (this.D(this.U.IH(), "CardType") == 0) {
						paymentTypes.A(this.U.ID());
						if (i != int1) {
							paymentTypes.A(", ");
						}
					}
				}
				this.setupResults.Y("PaymentTypes", paymentTypes.K());
			}

			// call the typical error checking method.
			return this.CheckResult();
		}

		/// <summary>
		/// Handles only SetupResultMode. A read (d() true) reports Advanced or Simple; a write
		/// accepts those two words through vk.w and throws a vC for any other. Every other property
		/// goes to the base TT.
		/// </summary>
		protected internal override string TT(vE property)
		{
			if (property.h("SetupResultMode"))
			{
				if (property.d() == true) {
					return this.advancedSetupResult ? "Advanced" : "Simple";
				} else {
					if (landeRia.vk.w("Advanced", property.Q()))
						this.advancedSetupResult = true;
					else if (landeRia.vk.w(property.Q(), "Simple"))
						this.advancedSetupResult = false;
					else
						throw new vC(-1, "SetupResultMode may be set to 'Advanced' or 'Simple'. Other values are not supported.");
					return "";
				}
			} else {
					return base.TT(property);
			}	
		}

		/// <summary>
		/// Holds 0 or 1, enforced by BW(int); Xv sends it as BatchSequenceNumber.
		/// </summary>
		private int inquiryType;
		/// <summary>
		/// When true, XE adds a Force element to ExtData.
		/// </summary>
		private bool force;
		/// <summary>
		/// True makes Xp send Initialize, false makes it send Setup; TB sets it to true.
		/// </summary>
		private bool advancedSetupResult;
		/// <summary>
		/// Receives error and status events; null when the parent is not an SRU.
		/// </summary>
		internal SRU owner = null;
		private vj customValue = new vj();
		private SSk creditSummary = new SSk();
		private SSk debitSummary = new SSk();
		private SSk ebtSummary = new SSk();
		private SSk checkSummary = new SSk();
		private SPC details = new SPC();
		/// <summary>
		/// Holds either the raw Setup ExtData or per-element pairs from Initialize, depending on
		/// which request Xp sent.
		/// </summary>
		private SAA setupResults = new SAA();
		/// <summary>
		/// Shared by every request. ParseResponse fills the code and messages, and batch replies
		/// add the batch number, settle date and net totals.
		/// </summary>
		private SSn result = new SSn();
		private vj extraField1 = new vj();
		private vj extraField2 = new vj();
	}
}
