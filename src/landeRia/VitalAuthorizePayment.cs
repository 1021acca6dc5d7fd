/*
 * Builds single-card authorization requests on top of VitalMerchant. Authorize, AuthorizeSimple
 * and VerifyCard each run ValidateRequest, collect tagged fields into one vj request through SPj
 * calls and the AppendPosData and AppendCardData helpers, and hand it to the inherited
 * SendRequest, which ends by running ParseResponse to fill the shared response. Card data and the
 * two user fields belong to this class, while amounts, POS values, token and identifiers come from
 * base class state. The int results shown are always 0; validation failures surface as vC
 * exceptions.
 */
using landeRia;
using REI.ComInterop;
namespace landeRia
{
	internal sealed class VitalAuthorizePayment : VitalMerchant
	{
		private SOE owner;

		private vj userField2 = new vj(), userField1 = new vj();

		/// <summary>
		/// The source is kept as owner only if it is an SOE, and TB then resets every field; a vC
		/// thrown during that reset is caught and discarded, so construction still completes.
		/// </summary>
		public VitalAuthorizePayment(object source, object state) : base(source, state)
		{
			if (source is SOE)
			{
				owner = (SOE)source;
			}

			try
			{
				TB();
			}
			catch(vC )
			{

			}
		}

		public override void B(int code, string message)
		{
			if (owner != null)
				owner.FireError(code, message);
		}

		public string GetCardData()
		{
			return card.F();
		}

		public string GetUserField2()
		{
			return userField2.K();
		}

		public string GetUserField1()
		{
			return userField1.K();
		}

		public VitalAuthorizePaymentResponse GetPaymentResponse()
		{
			return GetResponse();
		}

		public int SetCardData(string value)
		{
			card.XU(1);
			return card.XW(value);
		}

		public int SetUserField2(string value)
		{
			return userField2.TI(value);
		}

		public int SetUserField1(string value)
		{
			return userField1.TI(value);
		}

		public override void TB()
		{
			// VitalMerchant.TB ends by setting isAuthorization to false, so
			// SetIsAuthorization(true) must come after base.TB or the flag would stay false.
			base.TB();
			SetCardData("");
			this.SetUserField2("");
			this.SetUserField1("");
			response.vy();
			SetIsAuthorization(true);
		}

		public int Authorize()
		{
			int result = 0;
			vj request = new vj();
			// The amount check runs before ValidateRequest, so an amount whose h() is not above 0
			// is reported ahead of any GenKey or card error.
			if (!(base.transactionAmount.h() > 0))
				throw new vC(593, "You must send a TransactionAmount that is greater than 0.");
			ValidateRequest(false);
			SPj.W(request, "A1", GetMerchantId());
			SPj.W(request, "A3", GetGenKey());
			SPj.W(request, "A10", "10");
			SPj.W(request, "A12", "D");
			SPj.W(request, "A15", this.GetTransactionAmount());
			SPj.W(request, "A16", base.GetTransactionDescription());
			SPj.Q(request, "A17", this.GetTransactionNumber());
			SPj.W(request, "A18", GetTerminalId());
			SPj.W(request, "A19", GetLanguage());
			AppendPosData(request);
			AppendCardData(request);
			SPj.W(request, "A28", GetUserField1());
			SPj.W(request, "A29", GetUserField2());
			SPj.W(request, "A41", GetDeveloperId());
			SPj.W(request, "A42", GetDeveloperVersion());
			// A46 "A" is sent only when partial authorizations are allowed and GetCardType reports
			// neither 5 nor 6; a card whose type lookup throws gets 0 and still qualifies.
			if(GetAllowPartialAuths() && (!((GetCardType(card) == 5) || (GetCardType(card) == 6))))
			{
				SPj.W(request, "A46", "A");
			}
			SPj.W(request, "A60", GetMerchantData());
			SPj.W(request, "A67", this.GetReferenceNumber());
			SPj.W(request, "A69", GetSurchargeAmount());
			if(IsEmvEntry())
			{
				SPj.W(request, "A111", GetEmvData());
			}

			// The A115 group with B1 domain server and B2 device type is written only for card
			// type 2, and only when at least one of the two has TL above 0; both B fields are
			// written even if only one qualifies.
			if((TL(GetMobileDeviceType()) > 0 || TL(GetDomainServer()) > 0) && GetCardType(card) == 2)
			{
				request.TX('<');
				request.A("A115");
				request.TX('>');
				SPj.W(request, "B1", GetDomainServer());
				SPj.W(request, "B2", GetMobileDeviceType());
				request.A("</");
				request.A("A115");
				request.TX('>');
			}
			if(TL(GetAuthorizationIndicator()) > 0 && GetCardType(card) == 2)
			{
				SPj.W(request, "A130", GetAuthorizationIndicator());
			}

			SendRequest(request);
			return result;
		}

		/// <summary>
		/// Sends A10 "14", which MapTransactionCode maps to 0. Unlike Authorize, it has no amount
		/// check and sends no A15, A69, A46, A115 or A130.
		/// </summary>
		public int VerifyCard()
		{
			int result = 0;
			vj request = new vj();
			ValidateRequest(false);
			SPj.W(request, "A1", GetMerchantId());
			SPj.W(request, "A3", GetGenKey());
			SPj.W(request, "A10", "14");
			SPj.W(request, "A12", "D");
			SPj.W(request, "A16", base.GetTransactionDescription());
			SPj.Q(request, "A17", this.GetTransactionNumber());
			SPj.W(request, "A18", GetTerminalId());
			SPj.W(request, "A19", GetLanguage());
			AppendPosData(request);
			AppendCardData(request);
			SPj.W(request, "A28", GetUserField1());
			SPj.W(request, "A29", GetUserField2());
			SPj.W(request, "A41", GetDeveloperId());
			SPj.W(request, "A42", GetDeveloperVersion());
			SPj.W(request, "A60", GetMerchantData());
			SPj.W(request, "A67", this.GetReferenceNumber());
			if(IsEmvEntry())
			{
				SPj.W(request, "A111", GetEmvData());
			}

			SendRequest(request);
			return result;
		}

		/// <summary>
		/// Same amount and request checks as Authorize, but with A10 "13"; it leaves out A16, A60
		/// and the A46, A115 and A130 extras.
		/// </summary>
		public int AuthorizeSimple()
		{
			int result = 0;
			vj request = new vj();
			if (!(base.transactionAmount.h() > 0))
				throw new vC(593, "You must send a TransactionAmount that is greater than 0.");
			ValidateRequest(false);
			SPj.W(request, "A1", GetMerchantId());
			SPj.W(request, "A3", GetGenKey());
			SPj.W(request, "A10", "13");
			SPj.W(request, "A12", "D");
			SPj.W(request, "A15", this.GetTransactionAmount());
			SPj.Q(request, "A17", this.GetTransactionNumber());
			SPj.W(request, "A18", GetTerminalId());
			SPj.W(request, "A19", GetLanguage());
			AppendPosData(request);
			AppendCardData(request);
			SPj.W(request, "A28", GetUserField1());
			SPj.W(request, "A29", GetUserField2());
			SPj.W(request, "A41", GetDeveloperId());
			SPj.W(request, "A42", GetDeveloperVersion());
			SPj.W(request, "A67", this.GetReferenceNumber());
			SPj.W(request, "A69", GetSurchargeAmount());
			if(IsEmvEntry())
			{
				SPj.W(request, "A111", GetEmvData());
			}

			SendRequest(request);
			return result;
		}

		/// <summary>
		/// Writes the A21 group with thirteen fields, B1 through B13. Each uses the stored POS
		/// value when TL of it is above 0 and the fixed default beside it otherwise; several of
		/// those defaults are "".
		/// </summary>
		protected internal int AppendPosData(vj request)
		{
			int result = 0;
			request.TX('<');
			request.A("A21");
			request.TX('>');

			SPj.W(request, "B1", TL(GetPosCardholderPresent()) > 0 ? GetPosCardholderPresent() : "0");
			SPj.W(request, "B2", TL(GetPosCardPresent()) > 0 ? GetPosCardPresent() : "1");
			SPj.W(request, "B3", TL(GetPosCardInputMode()) > 0 ? GetPosCardInputMode() : "B");
			SPj.W(request, "B4", TL(GetPosCardholderAuthMethod()) > 0 ? GetPosCardholderAuthMethod() : "1");
			SPj.W(request, "B5", TL(GetPosAuthEntity()) > 0 ? GetPosAuthEntity() : "9");
			SPj.W(request, "B6", TL(GetPosCardInputCapability()) > 0 ? GetPosCardInputCapability() : "B");
			SPj.W(request, "B7", TL(GetPosCardholderAuthCapability()) > 0 ? GetPosCardholderAuthCapability() : "");
			SPj.W(request, "B8", TL(GetPosCardCaptureCapability()) > 0 ? GetPosCardCaptureCapability() : "");
			SPj.W(request, "B9", TL(GetPosOperatingEnvironment()) > 0 ? GetPosOperatingEnvironment() : "1");
			SPj.W(request, "B10", TL(GetPosCardOutputCapability()) > 0 ? GetPosCardOutputCapability() : "");
			SPj.W(request, "B11", TL(GetPosTerminalOutputCapability()) > 0 ? GetPosTerminalOutputCapability() : "");
			SPj.W(request, "B12", TL(GetPosPinCaptureCapability()) > 0 ? GetPosPinCaptureCapability() : "");
			SPj.W(request, "B13", TL(GetPosChipConditionCode()) > 0 ? GetPosChipConditionCode() : "");

			request.A("</");
			request.A("A21");
			request.TX('>');

			return result;
		}

		/// <summary>
		/// When TsysEtb is set, the card data moves from A24 to A108 and is preceded by an A106
		/// group carrying B1 "V" and B2 the ETB value; otherwise only A24 is written.
		/// </summary>
		protected internal int AppendCardData(vj request)
		{
			int result = 0;
			if(TL(GetTsysEtb()) > 0)
			{
				request.TX('<');
				request.A("A106");
				request.TX('>');
				SPj.W(request, "B1", "V");
				SPj.W(request, "B2", GetTsysEtb());
				request.A("</");
				request.A("A106");
				request.TX('>');
				SPj.W(request, "A108", GetCardData());
			}
			else
			{
				SPj.W(request, "A24", GetCardData());
			}

			return result;
		}

		/// <summary>
		/// GenKey is always required. Unless skipCardCheck is true, card.F() or card.N() must be
		/// set and the transaction number must be nonzero; every caller here passes false. The
		/// return value comes from ValidateEntryDataSource, which can still throw.
		/// </summary>
		protected internal int ValidateRequest(bool skipCardCheck)
		{
			if (TL(GetGenKey()) == 0)
				throw new vC(593, "A GenKey value must be specified.");

			if(!(skipCardCheck))
			{
				if ((TL(card.F()) == 0) && (TL(card.N()) == 0))
					throw new vC(593, "You must specify track data or a card number to authorize a transaction.");
				if (this.GetTransactionNumber() == 0)
					throw new vC(593, "The TransactionNumber cannot be 0.");

			}

			return ValidateEntryDataSource();
		}
	}
}
