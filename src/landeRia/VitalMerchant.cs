/*
 * Keeps the per-transaction state that the request builders share: amounts, numbers, POS values,
 * identifiers, EMV data, token settings, the card and customer objects and the response object. A
 * few setters validate or format their value (transaction number, capture mode, goods indicator,
 * reference number, surcharge, developer info), and the rest store it as given. TB resets all of
 * this after the gateway reset. TT maps property names to the getters and setters, ParseResponse
 * copies /SGRSP/ fields into response and token after each send, and the Append helpers and
 * GetCardType turn the stored state into request fields.
 */
using landeRia;
using REI.ComInterop;
namespace landeRia
{
	internal class VitalMerchant : VitalGatewayBase
	{
		/// <summary>
		/// SetTransactionNumber keeps transactionNumber at 0 or above, and SetCaptureMode keeps
		/// captureMode between 0 and 3.
		/// </summary>
		protected internal int transactionNumber = 0, captureMode = 0;

		/// <summary>
		/// Cleared by TB; VitalAuthorizePayment sets it back to true after calling this TB.
		/// </summary>
		protected internal bool isAuthorization = false;

		protected internal SPy card = new SPy();

		protected internal SLt customer = new SLt();

		protected internal bool isRecurring = false;

		/// <summary>
		/// goodsIndicator only ever holds 0, 1 or 2 through SetGoodsIndicator; the two custom
		/// values are stored unchecked.
		/// </summary>
		private int customValue = 0, customValue2 = 0, goodsIndicator = 0;

		protected internal vj secondaryIdentifier = new vj();

		protected internal vj primaryIdentifier = new vj();

		protected internal vj transactionAmount = new vj();

		protected internal vj transactionDescription = new vj();

		protected internal SLA response = new SLA();

		protected internal vj referenceNumber = new vj();

		private vj extraReference = new vj();

		protected internal vj alternateMerchantName = new vj(), developerId = new vj(), developerVersion = new vj(), posCardholderPresent = new vj(),
			posCardPresent = new vj(), posCardInputMode = new vj(), posCardholderAuthMethod = new vj(), posAuthEntity = new vj(),
			posCardInputCapability = new vj(), posCardholderAuthCapability = new vj(), posCardCaptureCapability = new vj(),
			posOperatingEnvironment = new vj(), posCardOutputCapability = new vj(), posTerminalOutputCapability = new vj(),
			posPinCaptureCapability = new vj(), posChipConditionCode = new vj(), requestedAci = new vj(), surchargeAmount = new vj(),
			emvData = new vj(), authorizationIndicator = new vj(), domainServer = new vj(), mobileDeviceType = new vj(),
			responseEmvData = new vj(), extendedData = new vj(), extendedData2 = new vj();

		private vj tsysEtb = new vj();

		/// <summary>
		/// AppendCommonFields sends token as A79. A stored token also lets ValidateEntryDataSource
		/// accept an otherwise unsupported entry source, and ParseResponse overwrites it from every
		/// response.
		/// </summary>
		protected internal vj token = new vj(), extraValue = new vj();

		protected internal bool allowPartialAuths = false;

		protected internal bool requestToken = false;

		protected internal bool internalFlag = false;

		public VitalMerchant(object source, object state) : base(source, state)
		{

		}

		public string GetSecondaryIdentifier()
		{
			return secondaryIdentifier.K();
		}

		public string GetPrimaryIdentifier()
		{
			return primaryIdentifier.K();
		}

		public string GetTransactionAmount()
		{
			return transactionAmount.K();
		}

		public int GetTransactionNumber()
		{
			return transactionNumber;
		}

		public int GetCaptureMode()
		{
			return captureMode;
		}

		public bool GetIsAuthorization()
		{
			return isAuthorization;
		}

		public string GetTransactionDescription()
		{
			return transactionDescription.K();
		}

		public bool GetIsRecurring()
		{
			return isRecurring;
		}

		public string GetReferenceNumber()
		{
			return referenceNumber.K();
		}

		public int GetCustomValue()
		{
			return this.customValue;
		}

		public int GetCustomValue2()
		{
			return customValue2;
		}

		public int GetGoodsIndicator()
		{
			return goodsIndicator;
		}

		public string GetExtraReference()
		{
			return extraReference.K();
		}

		public string GetAlternateMerchantName()
		{
			return alternateMerchantName.K();
		}

		public string GetDeveloperId()
		{
			return this.developerId.K();
		}

		public string GetDeveloperVersion()
		{
			return developerVersion.K();
		}

		public string GetPosCardholderPresent()
		{
			return posCardholderPresent.K();
		}

		public string GetPosCardPresent()
		{
			return posCardPresent.K();
		}

		public string GetPosCardInputMode()
		{
			return this.posCardInputMode.K();
		}

		public string GetPosCardholderAuthMethod()
		{
			return posCardholderAuthMethod.K();
		}

		public string GetPosAuthEntity()
		{
			return posAuthEntity.K();
		}

		public string GetPosCardInputCapability()
		{
			return posCardInputCapability.K();
		}

		public string GetPosCardholderAuthCapability()
		{
			return posCardholderAuthCapability.K();
		}

		public string GetPosCardCaptureCapability()
		{
			return posCardCaptureCapability.K();
		}

		public string GetPosOperatingEnvironment()
		{
			return posOperatingEnvironment.K();
		}

		public string GetPosCardOutputCapability()
		{
			return this.posCardOutputCapability.K();
		}

		public string GetPosTerminalOutputCapability()
		{
			return posTerminalOutputCapability.K();
		}

		public string GetPosPinCaptureCapability()
		{
			return posPinCaptureCapability.K();
		}

		public string GetPosChipConditionCode()
		{
			return posChipConditionCode.K();
		}

		public string GetRequestedAci()
		{
			return requestedAci.K();
		}

		public string GetSurchargeAmount()
		{
			return surchargeAmount.K();
		}

		public string GetEmvData()
		{
			return this.emvData.K();
		}

		public bool GetAllowPartialAuths()
		{
			return allowPartialAuths;
		}

		public string GetAuthorizationIndicator()
		{
			return authorizationIndicator.K();
		}

		public string GetDomainServer()
		{
			return this.domainServer.K();
		}

		public string GetMobileDeviceType()
		{
			return this.mobileDeviceType.K();
		}

		public string GetResponseEmvData()
		{
			return responseEmvData.K();
		}

		public string GetExtendedData()
		{
			return this.extendedData.K();
		}

		public string GetExtendedData2()
		{
			return extendedData2.K();
		}

		public string GetTsysEtb()
		{
			return this.tsysEtb.K();
		}

		public bool GetRequestToken()
		{
			return requestToken;
		}

		public string GetToken()
		{
			return token.K();
		}

		public SPy GetCard()
		{
			return card;
		}

		public SLt GetCustomer()
		{
			return this.customer;
		}

		public SLA GetResponse()
		{
			return response;
		}

		public int SetSecondaryIdentifier(string value)
		{
			return secondaryIdentifier.TI(value);
		}

		public int SetPrimaryIdentifier(string value)
		{
			return primaryIdentifier.TI(value);
		}

		public int SetTransactionAmount(string value)
		{
			return transactionAmount.TI(value);
		}

		/// <summary>
		/// A negative value throws vC 502 and leaves the number unchanged; 0 is accepted here even
		/// though ValidateRequest rejects it when card checks are on.
		/// </summary>
		public int SetTransactionNumber(int value)
		{
			if (value < 0)
				throw new vC(502, "TransactionNumber cannot be less than zero.");
			transactionNumber = value;
			return 0;
		}

		/// <summary>
		/// Only 0 to 3 are accepted; for example 4 or -1 throws vC 503 and the old mode stays.
		/// </summary>
		public int SetCaptureMode(int value)
		{
			if ((value < 0) || (!(value < 4)))
				throw new vC(503, "Invalid CaptureMode.");
			captureMode = value;
			return 0;
		}

		public int SetIsAuthorization(bool value)
		{
			isAuthorization = value;
			return 0;
		}

		public int SetTransactionDescription(string value)
		{
			return transactionDescription.TI(value);
		}

		public int SetIsRecurring(bool value)
		{
			isRecurring = value;
			return 0;
		}

		/// <summary>
		/// Unlike the plain setters, this one goes through formatter.z with the argument 25 instead
		/// of storing the value directly.
		/// </summary>
		public int SetReferenceNumber(string value)
		{
			return base.formatter.z(referenceNumber, value, 25);
		}

		public int SetCustomValue(int value)
		{
			this.customValue = value;
			return 0;
		}

		public int SetCustomValue2(int value)
		{
			customValue2 = value;
			return 0;
		}

		/// <summary>
		/// Only 0, 1 and 2 are stored; any other value reaches the default label and throws vC 503.
		/// </summary>
		public int SetGoodsIndicator(int value)
		{
			switch(value)
			{
				default:
					throw new vC(503, "Invalid GoodsIndicator.");
				case 0:
				case 1:
				case 2:
					goodsIndicator = value;
					return 0;

			}
		}

		public int SetExtraReference(string value)
		{
			return extraReference.TI(value);
		}

		public int SetAlternateMerchantName(string value)
		{
			return alternateMerchantName.TI(value);
		}

		public int SetDeveloperId(string value)
		{
			return this.developerId.TI(value);
		}

		public int SetDeveloperVersion(string value)
		{
			return developerVersion.TI(value);
		}

		public int SetPosCardholderPresent(string value)
		{
			return posCardholderPresent.TI(value);
		}

		public int SetPosCardPresent(string value)
		{
			return posCardPresent.TI(value);
		}

		public int SetPosCardInputMode(string value)
		{
			return this.posCardInputMode.TI(value);
		}

		public int SetPosCardholderAuthMethod(string value)
		{
			return posCardholderAuthMethod.TI(value);
		}

		public int SetPosAuthEntity(string value)
		{
			return posAuthEntity.TI(value);
		}

		public int SetPosCardInputCapability(string value)
		{
			return posCardInputCapability.TI(value);
		}

		public int SetPosCardholderAuthCapability(string value)
		{
			return posCardholderAuthCapability.TI(value);
		}

		public int SetPosCardCaptureCapability(string value)
		{
			return posCardCaptureCapability.TI(value);
		}

		public int SetPosOperatingEnvironment(string value)
		{
			return posOperatingEnvironment.TI(value);
		}

		public int SetPosCardOutputCapability(string value)
		{
			return this.posCardOutputCapability.TI(value);
		}
	
		public int SetPosTerminalOutputCapability(string value)
		{
			return posTerminalOutputCapability.TI(value);
		}

		public int SetPosPinCaptureCapability(string value)
		{
			return posPinCaptureCapability.TI(value);
		}

		public int SetPosChipConditionCode(string value)
		{
			return posChipConditionCode.TI(value);
		}

		public int SetRequestedAci(string value)
		{
			return requestedAci.TI(value);
		}

		public int SetSurchargeAmount(string value)
		{
			return FormatSurchargeAmount(surchargeAmount, value);
		}

		public int SetEmvData(string value)
		{
			return this.emvData.TI(value);
		}

		public int SetAllowPartialAuths(bool value)
		{
			allowPartialAuths = value;
			return 0;
		}

		public int SetAuthorizationIndicator(string value)
		{
			return authorizationIndicator.TI(value);
		}

		public int SetDomainServer(string value)
		{
			return this.domainServer.TI(value);
		}

		public int SetMobileDeviceType(string value)
		{
			return this.mobileDeviceType.TI(value);
		}

		public int SetResponseEmvData(string value)
		{
			return responseEmvData.TI(value);
		}

		public int SetExtendedData(string value)
		{
			return this.extendedData.TI(value);
		}

		public int SetExtendedData2(string value)
		{
			return extendedData2.TI(value);
		}

		public int SetTsysEtb(string value)
		{
			return this.tsysEtb.TI(value);
		}

		public int SetRequestToken(bool value)
		{
			requestToken = value;
			return 0;
		}

		public int SetToken(string value)
		{
			return token.TI(value);
		}

		public void SetCard(SPy value)
		{
			card = value;
		}

		public void SetCustomer(SLt value)
		{
			this.customer = value;
		}

		/// <summary>
		/// Sbj.A splits the value into id and version parts. If it returns false, vC 502 is thrown
		/// before either setter runs, so the previous id and version stay.
		/// </summary>
		public void SetDeveloperInfo(string value)
		{
			vj idValue = new vj();
			vj versionValue = new vj();
			if (!(Sbj.A(value, idValue, versionValue)))
				throw new vC(502, "Invalid DeveloperInfo.");

			SetDeveloperId(idValue.K());
			SetDeveloperVersion(versionValue.K());
		}

		/// <summary>
		/// base.TB runs first, so the gateway settings are reset before this level, and subclasses
		/// call this in turn before resetting their own fields. Most string settings go back to "",
		/// RequestedAci gets "Y", the developer id and version get fixed text, card.Bw() is called,
		/// and isAuthorization ends false.
		/// </summary>
		public override void TB()
		{
			base.TB();
			SetSecondaryIdentifier("");
			SetPrimaryIdentifier("");
			SetTransactionAmount("");
			SetTransactionNumber(0);
			SetCaptureMode(0);
			SetTransactionDescription("");
			SetIsRecurring(false);
			SetReferenceNumber("");
			this.SetAlternateMerchantName("");
			SetDeveloperId("YOUR_DEVELOPER_ID");
			SetDeveloperVersion("YOUR_VERSION");
			SetPosCardholderPresent("");
			this.SetPosCardPresent("");
			SetPosCardInputMode("");
			SetPosCardholderAuthMethod("");
			this.SetPosAuthEntity("");
			SetPosCardInputCapability("");
			SetPosCardholderAuthCapability("");
			this.SetPosCardCaptureCapability("");
			this.SetPosOperatingEnvironment("");
			this.SetPosCardOutputCapability("");
			SetPosTerminalOutputCapability("");
			this.SetPosPinCaptureCapability("");
			SetPosChipConditionCode("");
			this.SetRequestedAci("Y");
			SetSurchargeAmount("");
			card.Bw();
			this.SetEmvData("");
			this.SetAllowPartialAuths(false);
			this.SetAuthorizationIndicator("");
			this.SetDomainServer("");
			SetMobileDeviceType("");
			SetResponseEmvData("");
			this.extendedData.A();
			extendedData2.A();
			this.tsysEtb.A();
			requestToken = false;
			token.A();
			internalFlag = false;
			isAuthorization = false;
		}

		/// <summary>
		/// For each matched name, property.d() being true returns the current value; otherwise
		/// property.Q() is stored and "" is returned. AllowPartialAuths and RequestToken store
		/// property.C() and read back as "True" or "False", and TsysETB stores property.g() instead
		/// of Q(). DeveloperInfo can only be stored: when d() is true it falls out of the chain to
		/// base.TT, as do all unlisted names.
		/// </summary>
		protected internal override string TT(vE property)
		{
			if(property.h("AlternateMerchantName"))
			{
				if (property.d())
					return GetAlternateMerchantName();
				else
				{
					this.SetAlternateMerchantName(property.Q());
					return "";
				}
			}
			else if(property.h("DeveloperInfo"))
			{
				if(!(property.d()))
				{
					SetDeveloperInfo(property.Q());
					return "";
				}
			}
			else if (property.h("POSCardholderPresent"))
			{
				if (property.d())
					return GetPosCardholderPresent();
				else
				{
					SetPosCardholderPresent(property.Q());
					return "";
				}
			}
			else if (property.h("POSCardPresent"))
			{
				if (property.d())
					return GetPosCardPresent();
				else
				{
					this.SetPosCardPresent(property.Q());
					return "";
				}
			}
			else if (property.h("POSCardInputMode"))
			{
				if (property.d())
					return GetPosCardInputMode();
				else
				{
					SetPosCardInputMode(property.Q());
					return "";
				}
			}
			else if (property.h("POSCardholderAuthMethod"))
			{
				if (property.d())
					return GetPosCardholderAuthMethod();
				else
				{
					SetPosCardholderAuthMethod(property.Q());
					return "";
				}
			}
			else if (property.h("POSAuthEntity"))
			{
				if (property.d())
					return GetPosAuthEntity();
				else
				{
					this.SetPosAuthEntity(property.Q());
					return "";
				}
			}
			else if (property.h("POSCardInputCapability"))
			{
				if (property.d())
					return GetPosCardInputCapability();
				else
				{
					SetPosCardInputCapability(property.Q());
					return "";
				}
			}
			else if (property.h("POSCardholderAuthCapability"))
			{
				if (property.d())
					return GetPosCardholderAuthCapability();
				else
				{
					SetPosCardholderAuthCapability(property.Q());
					return "";
				}
			}
			else if (property.h("POSCardCaptureCapability"))
			{
				if (property.d())
					return GetPosCardCaptureCapability();
				else
				{
					this.SetPosCardCaptureCapability(property.Q());
					return "";
				}
			}
			else if(property.h("POSOperatingEnvironment"))
			{
				if (property.d())
					return GetPosOperatingEnvironment();
				else
				{
					this.SetPosOperatingEnvironment(property.Q());
					return "";
				}
			}
			else if (property.h("POSCardOutputCapability"))
			{
				if (property.d())
					return GetPosCardOutputCapability();
				else
				{
					this.SetPosCardOutputCapability(property.Q());
					return "";
				}
			}
			else if (property.h("POSTerminalOutputCapability"))
			{
				if (property.d())
					return GetPosTerminalOutputCapability();
				else
				{
					SetPosTerminalOutputCapability(property.Q());
					return "";
				}
			}
			else if (property.h("POSPINCaptureCapability"))
			{
				if (property.d())
					return GetPosPinCaptureCapability();
				else
				{
					this.SetPosPinCaptureCapability(property.Q());
					return "";
				}
			}
			else if (property.h("POSChipConditionCode"))
			{
				if (property.d())
					return GetPosChipConditionCode();
				else
				{
					SetPosChipConditionCode(property.Q());
					return "";
				}
			}
			else if (property.h("RequestedACI"))
			{
				if (property.d())
					return GetRequestedAci();
				else
				{
					this.SetRequestedAci(property.Q());
					return "";
				}
			}
			else if (property.h("SurchargeAmount"))
			{
				if (property.d())
					return GetSurchargeAmount();
				else
				{
					SetSurchargeAmount(property.Q());
					return "";
				}
			}
			else if (property.h("EMVData"))
			{
				if (property.d())
					return GetEmvData();
				else
				{
					this.SetEmvData(property.Q());
					return "";
				}
			}
			else if(property.h("AllowPartialAuths"))
			{
				if (property.d())
					return (allowPartialAuths ? "True" : "False");
				else
				{
					this.SetAllowPartialAuths(property.C());
					return "";
				}
			}
			else if(property.h("AuthorizationIndicator"))
			{
				if (property.d())
					return GetAuthorizationIndicator();
				else
				{
					this.SetAuthorizationIndicator(property.Q());
					return "";
				}
			}
			else if(property.h("DomainServer"))
			{
				if (property.d())
					return GetDomainServer();
				else
				{
					this.SetDomainServer(property.Q());
					return "";
				}
			}
			else if (property.h("MobileDeviceType"))
			{
				if (property.d())
					return GetMobileDeviceType();
				else
				{
					SetMobileDeviceType(property.Q());
					return "";
				}
			}
			else if (property.h("ResponseEMVData"))
			{
				if (property.d())
					return GetResponseEmvData();
				else
				{
					SetResponseEmvData(property.Q());
					return "";
				}
			}
			else if(property.h("TsysETB"))
			{
				if (property.d())
					return GetTsysEtb() ?? "";
				else
				{
					SetTsysEtb(property.g());
					return "";
				}
			}
			else if(property.h("RequestToken"))
			{
				if (property.d())
					return (GetRequestToken() ? "True" : "False");
				else
				{
					SetRequestToken(property.C());
					return "";
				}
			}
			else if(property.h("Token"))
			{
				if (property.d())
					return GetToken();
				else
				{
					SetToken(property.Q());
					return "";
				}
			}

			return base.TT(property);
		}

		/// <summary>
		/// Copies fields from the parsed /SGRSP/ reply into response; a path WN does not find comes
		/// back as "" instead of failing. A80 and A91 pass through j and A87 through
		/// MapResponseIndicator. A111 goes to responseEmvData, A79 replaces the stored token on
		/// every parse, and the additional amount is filled last from the A43 entries.
		/// </summary>
		protected internal override int ParseResponse()
		{
			int result = 0;
			response.w(GetResponseValue("A83"));
			response.d(GetResponseValue("A85"));
			response.s(j(GetResponseValue("A80")));
			response.V(GetResponseValue("A81"));
			response.q(GetResponseValue("A82"));
			response.m(GetResponseValue("A84"));
			response.t(GetResponseValue("A86"));
			response.j(MapResponseIndicator(GetResponseValue("A87")));
			response.b(GetResponseValue("A88"));
			response.F(j(GetResponseValue("A91")));
			response.C(GetResponseValue("A93"));
			response.N(GetResponseValue("A95"));
			response.Y(GetResponseValue("A97"));
			response.R(GetResponseValue("A17"));
			response.P(GetResponseValue("A15"));
			SetToken(GetResponseValue("A79"));
			response.PL(GetResponseValue("A96"));
			responseEmvData.TI(GetResponseValue("A111"));
			vj additionalAmount = new vj();
			GetAdditionalAmount(additionalAmount);
			response.e(additionalAmount.K());
			return result;
		}

		/// <summary>
		/// Subclasses may override this; this level asks FindAdditionalAmount for amount type "40"
		/// and account type "01".
		/// </summary>
		protected internal virtual int GetAdditionalAmount(vj output)
		{
			int result = 0;
			FindAdditionalAmount(output, "40", "01");

			return result;
		}

		/// <summary>
		/// Writes the shared header with A10 "103" and A14 "RPT" for recurring transactions. A
		/// reference with TL above 0 is sent as A86 instead of the A17 transaction number.
		/// AppendExtraFields is called between A19 and A67, so subclass fields land there.
		/// </summary>
		protected internal int AppendCommonFields(vj request, string reference, string amount)
		{
			int result = 0;

			SPj.W(request, "A1", GetMerchantId());
			SPj.W(request, "A3", GetGenKey());
			SPj.W(request, "A10", "103");
			SPj.W(request, "A14", (GetIsRecurring() ? "RPT" : ""));
			SPj.W(request, "A15", amount);

			if(TL(reference) == 0)
			{
				SPj.Q(request, "A17", this.GetTransactionNumber());
			}
			else
			{
				SPj.W(request, "A86", reference);
			}

			// A stored token adds A32 "1" and is itself sent as A79; without one, A79 is "TKR"
			// when RequestToken is set and "" otherwise.
			if (TL(GetToken()) > 0)
				SPj.W(request, "A32", "1");

			SPj.W(request, "A18", GetTerminalId());
			SPj.W(request, "A19", GetLanguage());
			AppendExtraFields(request);

			SPj.W(request, "A67", this.GetReferenceNumber());
			if (TL(GetToken()) > 0)
			{
				SPj.W(request, "A79", GetToken());
			}
			else
			{
				SPj.W(request, "A79", (GetRequestToken() ? "TKR" : ""));
			}
			return result;
		}

		/// <summary>
		/// When both identifiers report g() of 0 nothing is written; otherwise the A30 group
		/// carries the primary value as B1 and the secondary as B2, even if one of them is unset.
		/// </summary>
		protected internal int AppendIdentifiers(vj request)
		{
			int result = 0;
			if (((secondaryIdentifier.g() == 0) && (primaryIdentifier.g() == 0)))
				return 0;
			request.TX('<');
			request.A("A30");
			request.TX('>');
			SPj.W(request, "B1", GetPrimaryIdentifier());
			SPj.W(request, "B2", GetSecondaryIdentifier());
			request.A("</");
			request.A("A30");
			request.TX('>');

			return result;
		}

		/// <summary>
		/// Chooses between two customer layouts by card type. For card.e() of 0 or 1 the type comes
		/// from an SPW built on card.F(), for 2 to 4 it comes from SPW.i(card.N()), and any other
		/// value never uses the address block. A type of 3 sends the A101 group of six customer
		/// values when XQ or XA is set; every other case sends A61, A62 and A63 when vJ or XZ is
		/// set.
		/// </summary>
		protected internal int AppendCustomerData(vj request)
		{
			int result = 0;
			SPW cardInfo = new SPW();
			bool useAddressBlock;
			switch(card.e())
			{
				case 0:
				case 1:
					cardInfo.a(card.F());
					cardInfo.ee();
					if (cardInfo.h() == 3)
						useAddressBlock = true;
					else
						useAddressBlock = false;
					break;
				case 2:
				case 3:
				case 4:
					if (SPW.i(card.N()) == 3)
						useAddressBlock = true;
					else
						useAddressBlock = false;
					break;
				default:
					useAddressBlock = false;
					break;
			}
			if(useAddressBlock)
			{
				if((TL(this.customer.XQ()) > 0) || (TL(this.customer.XA()) > 0))
				{
					request.TX('<');
					request.A("A101");
					request.TX('>');
					SPj.W(request, "B1", this.customer.XQ());
					SPj.W(request, "B2", this.customer.XA());
					SPj.W(request, "B3", this.customer.XU());
					SPj.W(request, "B4", this.customer.Xc());
					SPj.W(request, "B5", this.customer.Xk());
					SPj.W(request, "B6", this.customer.XW());
					request.A("</");
					request.A("A101");
					request.TX('>');
				}
			}
			else
			{
				if((TL(this.customer.vJ()) > 0) || (TL(this.customer.XZ()) > 0))
				{
					vj indicator = new vj();
					// The A62 indicator is "2" when customer.vT() is true, otherwise "0" when vJ
					// has TL 0 and "1" when it is set; for example, only XZ set with vT false
					// gives "0".
					if(this.customer.vT())
					{
						indicator.TI("2");
					}
					else if(TL(this.customer.vJ()) == 0)
					{
						indicator.TI("0");
					}
					else
					{
						indicator.TI("1");
					}

					SPj.W(request, "A61", this.customer.vJ());
					SPj.W(request, "A62", indicator.K());
					SPj.W(request, "A63", this.customer.XZ());
				}
			}
			return result;
		}

		/// <summary>
		/// Uses the same SPW lookups as AppendCustomerData but chooses between them by
		/// paymentCard.O() instead of card.e(). Any vC thrown by the lookup is swallowed and gives
		/// 0, so callers comparing against 2, 5 or 6 treat such a card as none of those.
		/// </summary>
		protected internal int GetCardType(SPy paymentCard)
		{
			int result = 0;
			try
			{
				if(!(paymentCard.O()))
				{
					SPW cardInfo = new SPW();
					cardInfo.a(paymentCard.F());
					cardInfo.ee();
					result = cardInfo.h();
				}
				else
				{
					result = SPW.i(paymentCard.N());
				}
			}
			catch(vC )
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Hook for subclasses; this level adds nothing and returns 0.
		/// </summary>
		public virtual int AppendExtraFields(vj request)
		{
			return 0;
		}

		/// <summary>
		/// Returns 1 to 4 for the first of "B", "D", "R" and "S" for which n(code, ...) gives 0,
		/// and 0 for anything else, including the "" of an absent A87.
		/// </summary>
		protected internal int MapResponseIndicator(string code)
		{
			int result = 0;
			if(this.n(code, "B") == 0)
			{
				result = 1;
			}
			else if(this.n(code, "D") == 0)
			{
				result = 2;
			}
			else if(this.n(code, "R") == 0)
			{
				result = 3;
			}
			else if(this.n(code, "S") == 0)
			{
				result = 4;
			}
			return result;
		}

		/// <summary>
		/// Stores SPv.PG(card.h()) in output, then adds "1" when n reports it equal to "1" and "0"
		/// otherwise. terminalValue is kept only when card.h() is 1 and is blanked in every other
		/// case before formatter.d builds the padded value with 4, ' ' and 2. Always returns 0.
		/// </summary>
		protected internal int AppendEntryMode(vj output, string terminalValue)
		{
			output.TI(SPv.PG(card.h()));
			if (this.n(output.K(), "1") == 0)
				output.A("1");
			else
				output.A("0");
			if (!(card.h() == 1))
				terminalValue = "";
			GF padded = new GF();
			base.formatter.d(padded, terminalValue, 4, ' ', 2);
			output.A(padded.BI());
			return 0;
		}

		/// <summary>
		/// target.A() runs before any check. A value with TL 9 goes to target.TI only when W(value,
		/// "D", 1) or W(value, "C", 1) gives 0; failing both throws nothing. A shorter value, once
		/// formatter.b accepts it, gets "D" and 8 - TL zeros before it: TL 3 gives "D", five "0"
		/// and the three characters, nine in total. Anything longer throws vC 502.
		/// </summary>
		private int FormatSurchargeAmount(vj target, string value)
		{
			int result = 0;
			target.A();
			if(TL(value) > 0)
			{
				if (TL(value) == 9)
				{
					if ((this.W(value, "D", 1) == 0) || (this.W(value, "C", 1) == 0))
					{

						if (!(TL(value) == 9))
							throw new vC(502, "SurchargeAmount must be 9 characters in length. See help for format information.");
						target.TI(value);
					}
				}
				else if(TL(value) < 9)
				{
					target.A("D");
					for (int i = 0; i < (8-TL(value)); i++)
					{
						target.A("0");
					}
					if (!(base.formatter.b(value)))
						throw new vC(502, "Invalid SurchargeAmount format. See help for format information.");
					target.A(value);
				}
				else
					throw new vC(502, "Invalid SurchargeAmount format. See help for format information.");
			}

			return result;
		}

		/// <summary>
		/// Maps 1 to "D", 2 to "P" and every other value, 0 included, to "".
		/// </summary>
		protected internal string GetIndicatorCode(int value)
		{
			switch(value)
			{
				case 1:
					return "D";
				case 2:
					return "P";
				default:
					return "";
			}
		}

		/// <summary>
		/// Walks A43[1], A43[2] and so on until HasResponseElement returns false, so a gap in the
		/// numbering ends the search. The first entry whose B1 and B2 give n of 0 against
		/// amountType and accountType supplies B5, prefixed with "-" when its B4 gives n of 0
		/// against "D"; for example B4 "D" and B5 "1250" yield "-1250". With no such entry, output
		/// is not touched.
		/// </summary>
		protected internal int FindAdditionalAmount(vj output, string amountType, string accountType)
		{
			int result = 0;
			int index = 1;
			vj itemPath = new vj();
			itemPath.TI("A43");
			itemPath.A("[");
			itemPath.TJ(index);
			itemPath.A("]");
			while(HasResponseElement(itemPath.K()))
			{
				vj fieldPath = new vj();
				fieldPath.TI(itemPath.K());
				fieldPath.A("/");
				fieldPath.A("B1");
				if(this.n(GetResponseValue(fieldPath.K()), amountType) == 0)
				{
					fieldPath.TI(itemPath.K());
					fieldPath.A("/");
					fieldPath.A("B2");
					if(this.n(GetResponseValue(fieldPath.K()), accountType) == 0)
					{
						vj amount = new vj();
						fieldPath.TI(itemPath.K());
						fieldPath.A("/");
						fieldPath.A("B4");
						if(this.n(GetResponseValue(fieldPath.K()), "D") == 0)
						{
							amount.TI("-");
						}
						fieldPath.TI(itemPath.K());
						fieldPath.A("/");
						fieldPath.A("B5");
						amount.A(GetResponseValue(fieldPath.K()));
						output.A(amount.K());
						return result;
					}
				}
				index++;
				itemPath.TI("A43");
				itemPath.A("[");
				itemPath.TJ(index);
				itemPath.A("]");
			}

			return result;
		}

		/// <summary>
		/// card.e() values 0 through 7 pass; any other value is accepted only when a token is
		/// stored, and otherwise throws vC 593.
		/// </summary>
		protected internal int ValidateEntryDataSource()
		{
			int result = 0;
			switch(card.e())
			{
				case 0:
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
					break;
				default:
					if (TL(GetToken()) == 0)
						throw new vC(593, "Invalid EntryDataSource value specified.  Please see help file for valid values for TSYS.");
					break;
			}
			return result;
		}

		/// <summary>
		/// True when any of the Ty checks for "C", "F" or "M" on posCardInputMode holds; the double
		/// negation reduces to C or F, then or M.
		/// </summary>
		protected internal bool IsEmvEntry()
		{
			return !((!(this.posCardInputMode.Ty("C"))) && (!(this.posCardInputMode.Ty("F")))) || this.posCardInputMode.Ty("M");
		}
	}
}
