/*
 * Keeps the state of one card payment transaction, builds GMF XML requests from it and reads the
 * host's reply back into a response object and a saved response record. Callers set values through
 * the setters or the named-property switch TT. They then pick a transaction type with a method
 * that assigns cvi and runs ro, which lets Bo copy current values into responseData, calls BS,
 * runs x and finally clears the voice approval code and cardType. The group methods such as BT,
 * PA, Pe, PH and the brand groups each read cvi, the reversal fields, the brand from rS and the
 * tokenization mode from Q.Xc() to choose which elements to write, and A drops a group that holds
 * only its tags. BG fills response and responseData from a reply and throws when ErrorData is
 * present, rE turns responseData into text, and BE restores that text so a later completion or
 * reversal can echo the original values.
 */
using System;

namespace landeRia
{
	// Builds the GMF XML requests for card payment transactions and parses the host responses.
	internal class SQh : zW
	{

		// The settlement mode.
		private int settlementMode;
		// The reversal type.
		private int reversalType;
		// The type of the transaction being reversed.
		private int reversedTransactionType;
		// The transaction type being performed.
		protected internal int cvi;
		// Indicates if the transaction is to be processed on the health care system.
		private bool isHealthcare;
		// The card capture capability of the terminal.
		private int cardCaptureCapability;
		// The tax amount capability.
		private int taxAmountCapability;
		// The Visa Checkout indicator.
		private bool visaCheckoutIndicator;
		// The host totals report date type.
		private int hostTotalsDateType;
		// The card brand set by the caller.
		private int cardType;
		// Indicates if PINless debit is supported.
		private bool supportPinlessDebit;
		// Indicates if this transaction is an online refund.
		private bool isOnlineRefund;
		// Indicates the type of authorization indicator type to use in the request.
		private int authIndicator;
		// Indicates the transaction initiation type to use in the request.
		private int transactionInitiation;
		// Indicates if the transaction is a scheduled credential on file transaction.
		private bool isCofScheduled;
		// Indicates if the authorization is deferred.
		private bool isDeferredAuth;
		/// <summary>
		/// TB sets both this and cwl to 1 for each new transaction.
		/// </summary>
		protected internal int cwk;
		protected internal int cwl;

		// The card data of the transaction.
		protected internal SPy L = new SPy();
		// The payment type of this request.
		private vj paymentType = new vj();
		// The system trace audit number.
		private vj stan = new vj();
		// The order number.
		private vj orderNumber = new vj();
		// The reference number.
		private vj referenceNumber = new vj();
		// The UTC transmission date and time of the transaction.
		private vj transmissionDateTime = new vj();
		// The local date and time that the transaction occurred.
		private vj localDateTime = new vj();
		// The TransArmor token.
		private vj transArmorToken = new vj();
		// The token request ID.
		private vj tokenRequestId = new vj();
		// The cashback amount.
		private vj cashbackAmount = new vj();
		// The cardholder's billing address.
		private vj billingAddress = new vj();
		// The cardholder's billing postal code.
		private vj billingPostalCode = new vj();
		// The amount of the transaction.
		private vj transactionAmount = new vj();
		// The TPP IDs.
		private vt tppIds = new vt();
		// The Visa BID and AUAR values.
		private vt visaBidValues = new vt();
		// The saved response string.
		private vj responseString = new vj();
		// The debit KSN.
		private vj debitKsn = new vj();
		// A user defined value.
		private vj userDefinedValue = new vj();
		// The bill payment data.
		private SQk billPayment = new SQk();
		// The level 2 purchase card data.
		private SQz purchaseCardData = new SQz();
		// The data of the original or last response.
		private SSS responseData = new SSS();
		// The alternate merchant information.
		private SSQ altMerchant = new SSQ();
		// The response object.
		private SSD response = new SSD();
		// The auth source returned by the host.
		private vj authSource = new vj();
		// The currency code.
		private vj currencyCode = new vj();
		// The host totals password.
		private vj hostTotalsPassword = new vj();
		// The merchant category code.
		private vj merchantCategoryCode = new vj();
		// The TransArmor token type.
		private vj tokenType = new vj();
		// The device type indicator.
		private vj deviceTypeIndicator = new vj();
		// The authorization indicator.
		private vj authorizationIndicator = new vj();
		// The authorization characteristics indicator.
		private vj aci = new vj();
		// The alternate merchant ID.
		private vj alternateMerchantId = new vj();
		// The POS condition code.
		private vj posConditionCode = new vj();
		// The terminal location indicator.
		private vj terminalLocationIndicator = new vj();
		// The terminal category code.
		private vj terminalCategoryCode = new vj();
		// The POS ID.
		private vj posId = new vj();
		// The card input mode.
		private vj cardInputMode = new vj();
		// The terminal PIN capability.
		private vj terminalPinCapability = new vj();
		// The terminal entry capability.
		private vj terminalEntryCapability = new vj();
		// The voice approval code.
		private vj voiceApprovalCode = new vj();
		// The request payload buffer.
		private GF requestPayload = new GF();
		// The alternate merchant address.
		private vj altMerchantAddress = new vj();
		// The alternate merchant city.
		private vj altMerchantCity = new vj();
		// The alternate merchant country code.
		private vj altMerchantCountryCode = new vj();
		// The alternate merchant county.
		private vj altMerchantCounty = new vj();
		// The alternate merchant name.
		private vj altMerchantName = new vj();
		// The alternate merchant state.
		private vj altMerchantState = new vj();
		// The alternate merchant zip code.
		private vj altMerchantZip = new vj();
		// The alternate merchant e-mail.
		private vj altMerchantEmail = new vj();
		// The MIT transaction ID.
		private vj mitTransactionId = new vj();
		// The stored credential indicator.
		private vj storedCredentialIndicator = new vj();
		// The CIT/MIT frame indicator.
		private vj citMitFrameIndicator = new vj();
		// The total authorized amount.
		private vj totalAuthorizedAmount = new vj();
		// The TransArmor expiration date.
		private vj transArmorExpiryDate = new vj();
		// The transaction fee amount.
		protected internal vj IL = new vj();
		protected internal vj IK = new vj();
		protected internal vj Is = new vj();
		protected internal vj Ip = new vj();
		protected internal vj If = new vj();
		protected internal vj IH = new vj();
		// The EMV data.
		private vj emvData = new vj();
		// The card sequence number.
		private vj cardSequenceNumber = new vj();
		// The XCodeResp value.
		private vj xCodeResponse = new vj();
		// The service code.
		private vj serviceCode = new vj();
		// The application expiration date.
		private vj applicationExpiryDate = new vj();
		// The card authentication result code.
		private vj cardAuthResultCode = new vj();
		// The processing indicator.
		private vj processingIndicator = new vj();
		// The processing information.
		private vj processingInfo = new vj();
		// The PAN taken from the EMV data.
		private vj emvPan = new vj();
		// The track 2 equivalent data taken from the EMV data.
		private vj emvTrack2 = new vj();
		// The POS entry mode set by the caller.
		private vj posEntryModeOverride = new vj();
		// The buffer used to join list values.
		private vj joinBuffer = new vj();
		// The buffer used to calculate the POS entry mode.
		private vj posEntryModeBuffer = new vj();

		// Creates a transaction object.
		public SQh(object config, object name) : base(config, name)
		{
			// Initialize the settlement mode to be the default.
			settlementMode = 0;
		}

		// Returns the transaction response object populated with the appropriate data.
		protected internal SQn Bc()
		{
			// Fills a new SQn from the current response fields, the transmission date-time and the
			// z() and fp() values, whereas Bk hands back the shared response instance that later
			// BG calls write into.
			SQn result = new SQn();
			result.R(response.Y());
			result.BZ(response.XJ());
			((SSD)result).BU(response.Bk());
			result.XT(response.XG());
			result.d(response.AA());
			result.b(transmissionDateTime.K());
			result.s(response.AW());
			result.w(z());
			result.g(fp());
			return result;
		}

		// Returns the Response object.
		public SSD Bk()
		{
			// Stamps the current z() and fp() values into the shared response before returning it,
			// so each read reflects them as they are at call time.
			response.w(z());
			response.g(fp());
			return response;
		}

		// Returns the response data object.
		public SSS BW()
		{
			return responseData;
		}
		
		// Returns the settlement mode.
		public int BQ()
		{
			return settlementMode;
		}
		
		// Returns the reversal type.
		public int BA()
		{
			return reversalType;
		}
		
		// Returns the type of the transaction being reversed.
		public int BZ()
		{
			return reversedTransactionType;
		}
		
		// Returns the SPy object containing the card data.
		public SPy XJ()
		{
			return L;
		}
		
		// Returns the system trace audit number.
		public String XT()
		{
			return stan.K();
		}
		
		// Returns the cardholder's billing address.
		public String XG()
		{
			return billingAddress.K();
		}
		
		// Returns the cardholder's billing postal code.
		public String XL()
		{
			return billingPostalCode.K();
		}
		
		// Returns the transaction amount.
		public String XI()
		{
			return transactionAmount.K();
		}
		
		// Returns the total authorized amount.
		public string XB()
		{
			return totalAuthorizedAmount.K();
		}
		
		// Returns the currency code. The default is 840 for US dollars.
		public string XX()
		{
			// Falls back to the default whenever currencyCode's g() is not positive, so TxnCrncy
			// and AddAmtCrncy still get a value after the currency has been cleared.
			return currencyCode.g() > 0 ? currencyCode.K() : "840";
		}
		
		// Returns the host totals password.
		public String Xv()
		{
			return hostTotalsPassword.K();
		}

		// Returns the cashback amount.
		public String Xr()
		{
			return cashbackAmount.K();
		}
		
		// Returns the alternate merchant ID.
		public string Xf()
		{
			return alternateMerchantId.K();
		}
		
		// Returns the level 2 purchase card data.
		public SQz Xy()
		{
			return purchaseCardData;
		}

		// Returns the order number.
		public string Xp()
		{
			return orderNumber.K();
		}

		// Returns the terminal entry capability.
		public string XH()
		{
			return terminalEntryCapability.K();
		}

		// Returns the POS entry mode set by the caller.
		public string XE()
		{
			return posEntryModeOverride.K();
		}

		// Returns the card capture capability.
		public int XD()
		{
			return cardCaptureCapability;
		}

		// Returns the merchant ID.
		public string Xn()
		{
			return q();
		}

		// Returns the token request ID.
		public string XM()
		{
			return tokenRequestId.K();
		}
		
		// Returns the card input mode of the request.
		public string XS()
		{
			return cardInputMode.K();
		}
		
		// Returns the terminal PIN capability.
		public string Xo()
		{
			return terminalPinCapability.K();
		}
		
		// Returns the user defined value.
		public string XU()
		{
			return userDefinedValue.K();
		}

		// Returns the debit KSN.
		public string Xc()
		{
			return debitKsn.K();
		}
		
		// Returns the reference number.
		public string Xk()
		{
			return referenceNumber.K();
		}
		
		// Returns the stored credential indicator.
		public string XW()
		{
			return storedCredentialIndicator.K();
		}

		// Returns the CIT/MIT frame indicator.
		public string XQ()
		{
			return citMitFrameIndicator.K();
		}

		// Returns the EMV data.
		public string XA()
		{
			return emvData.K();
		}
		
		// Returns the transmission date and time of the request.
		public String XZ()
		{
			// The first read while the field is empty stamps the current UTC time through Tr.
			// CommonGrp, Bo, rD and the TransArmor request then all see that same value within one
			// transaction. TB calls F with an empty string before each new one.
			if (!(transmissionDateTime.g() > 0))
			{
				Tr(true, transmissionDateTime);
			}
			return transmissionDateTime.K();
		}
		
		// Returns the local date and time of the transaction.
		public String vJ()
		{
			// Same lazy stamping as XZ, but Tr is called with false so the local clock value is
			// used.
			if (!(localDateTime.g() > 0))
			{
				Tr(false, localDateTime);
			}
			return localDateTime.K();
		}
		
		// Returns the payment type of the request.
		protected internal String vT()
		{
			return paymentType.K();
		}
		
		// Returns the merchant category code.
		protected internal String vG()
		{
			return merchantCategoryCode.K();
		}
		
		// Returns the TPP IDs as a comma separated list.
		public String vL()
		{
			// Works in the shared joinBuffer, so the returned text must be used before vI or
			// another vL call reuses it. A comma is added only when the buffer already holds
			// something and the next entry's TL is positive. Slots left empty by Pb therefore add
			// no separator: entries "A", "" and "B" give "A,B".
			joinBuffer.A();
			for (int i = 0; i < tppIds.P(); i++)
			{
				if (joinBuffer.g() > 0 && TL(tppIds.s(i)) > 0)
				{
					joinBuffer.A(",");
				}
				joinBuffer.A(tppIds.s(i));
			}
			return joinBuffer.K();
		}
		
		// Returns the Visa BID and AUAR values as a comma separated list.
		public string vI()
		{
			// Same joining rule as vL, in the same shared joinBuffer, applied to the values stored
			// by Pk.
			joinBuffer.A();
			for (int i = 0; i < visaBidValues.P(); i++)
			{
				if (joinBuffer.g() > 0 && TL(visaBidValues.s(i)) > 0)
				{
					joinBuffer.A(",");
				}
				joinBuffer.A(visaBidValues.s(i));
			}
			return joinBuffer.K();
		}
		
		// Returns the bill payment data.
		public SQk vB()
		{
			return billPayment;
		}
		
		/// <summary>
		/// These bill payment accessors pass straight through to whatever billPayment object is
		/// current, so they follow any replacement made by Pt.
		/// </summary>
		public string vX()
		{
			return billPayment.w();
		}
		
		public string vv()
		{
			return billPayment.O();
		}
		
		public int vr()
		{
			return billPayment.u();
		}
		
		public string vf()
		{
			return billPayment.a();
		}
		
		public string vy()
		{
			return billPayment.ee();
		}
		
		public string vp()
		{
			return billPayment.ef();
		}
		
		public int vH()
		{
			return billPayment.eq();
		}
		
		public string vE()
		{
			return billPayment.ev();
		}
		
		public string vD()
		{
			return billPayment.s();
		}
		
		public string vn()
		{
			return billPayment.i();
		}
		
		public string vM()
		{
			return billPayment.K();
		}
		
		public int vS()
		{
			return billPayment.q();
		}
		
		// Returns the market specific data indicator.
		private string MarketSpecificDataIndicator()
		{
			// The tests are ordered. A nonzero bill payment type wins over the health care flag,
			// which wins over Bp() value 5. A health care transaction with Bp() 5 and no bill
			// payment therefore reports "Healthcare".
			if (billPayment.q() != 0) return "BillPayment"; 
			else if (isHealthcare) return "Healthcare"; 
			else if (base.Bp() == 5) return "Hotel"; 
			else return "";
		}

		// Returns the text of the authorization indicator.
		private string AuthIndicatorCode()
		{
			return SSS.pA(authIndicator);
		}

		// Returns the text of the transaction initiation type.
		private string TransactionInitiationCode()
		{
			return SSS.pZ(transactionInitiation);
		}

		// Returns the text of the stored credential indicator.
		private string StoredCredentialCode()
		{
			return SSS.HJ(storedCredentialIndicator);
		}

		// Returns the credential on file scheduled indicator.
		private string CofScheduledCode()
		{
			// Only authIndicator 4, which Br's messages call Credential on File, carries a
			// schedule flag. Any other indicator yields an empty string for CofSchedInd,
			// CofSchdInd and CofSchInd.
			return authIndicator == 4 ? SSS.HT(isCofScheduled) : "";
		}

		/// <summary>
		/// These helpers turn stored billPayment codes into text through static SQk functions, each
		/// reading the billPayment object current at call time.
		/// </summary>
		protected internal string vQ()
		{
			return SQk.BM(billPayment.q());
		}
		
		protected internal string vA()
		{
			return SQk.BS(billPayment.u());
		}
		
		protected internal string vZ()
		{
			return SQk.BU(billPayment.j());
		}
		
		protected internal string rJ()
		{
			return SQk.Bo(billPayment.h());
		}
		
		protected internal string rT()
		{
			return SQk.Bk(billPayment.eL());
		}
		
		protected internal string rG()
		{
			return SQk.Bc(billPayment.C());
		}

		// Sets the SPy object containing the card data. If the parameter is null the current card data is reset.
		public void P(SPy card)
		{
			// A null card keeps the existing SPy instance and calls Bw on it instead of replacing
			// it, so a reference obtained earlier through XJ still points at the card data in use.
			if (card != null)
			{
				L = card;
			}
			else
			{
				L.Bw();
			}
		}

		// Sets the level 2 purchase card data. If the parameter is null the current data is reset.
		public void s(SQz data)
		{
			// As with P, null keeps the current purchaseCardData instance and calls AY on it
			// instead of replacing it.
			if (data != null)
			{
				purchaseCardData = data;
			}
			else
			{
				purchaseCardData.AY();
			}
		}
		
		/// <summary>
		/// Adds nothing to base.Bv. BE calls this override with the saved responseData.Bc() value
		/// when that value is nonzero.
		/// </summary>
		public override int Bv(int value)
		{
			return base.Bv(value);
		}

		// Sets the date type used for Host totals request.
		public void C(int value)
		{
			// Accepts only 0 and 1, the two values rL maps to CloseBatch and PrevDayRPT. Anything
			// else throws vC 593 and leaves the previous date type in place.
			if (value < 0 || !(value < 2))
			{
				throw new vC(593, "Invalid Host Totals Report date.");
			}
			hostTotalsDateType = value;
		}
		
		// Sets the mode to use for settlement.
		public void w(int value)
		{
			// Only 0 and 1 pass. rc later turns mode 1 into settle indicator "2" and mode 0 into
			// "1".
			if (value < 0 || value > 1)
			{
				throw new vC(593, "Invalid SettlementMode.");
			}
			settlementMode = value;
		}
		
		// Sets the reversal type.
		public void m(int value)
		{
			reversalType = value;
		}
		
		// Sets the type of the transaction being reversed.
		public void Y(int value)
		{
			reversedTransactionType = value;
		}

		// Sets the card capture capability.
		public void b(int value)
		{
			cardCaptureCapability = value;
		}

		public void t(string value)
		{
			Bf(value);
		}
		
		// Sets the card input mode.
		public int N(string value)
		{
			return cardInputMode.TI(value);
		}
		
		// Sets the terminal PIN capability.
		public int d(string value)
		{
			return terminalPinCapability.TI(value);
		}
		
		// Sets a user defined value.
		public void V(string value)
		{
			userDefinedValue.TI(value);
		}

		// Sets the EMV data.
		public void q(string value)
		{
			emvData.TI(value);
		}

		// Sets the reference number.
		public void j(string value)
		{
			base.J.s(referenceNumber, value, 12, 2);
		}

		// Sets the UTC transmission date and time of the transaction.
		public void F(string value)
		{
			base.J.o(transmissionDateTime, value, 14, 14, 2);
		}

		// Sets the local date and time when the transaction takes place.
		public void R(string value)
		{
			base.J.o(localDateTime, value, 14, 14, 2);
		}

		// Sets the cardholder's billing address.
		public void e(string value)
		{
			base.J.z(billingAddress, value, 30);
		}
		
		// Sets the order number.
		public void PL(string value)
		{
			base.J.z(orderNumber, value, 15);
		}
	
		// Sets the terminal entry capability.
		public void PP(string value)
		{
			base.J.o(terminalEntryCapability, value, 2, 2, 2);
		}

		// Sets the payment type.
		protected internal void Ps(string value)
		{
			paymentType.TI(value);
		}

		// Indicates if merchant is submitting the transaction from a health care system.
		protected internal void PC(bool value)
		{
			isHealthcare = value;
		}
		
		// Sets the voice approval code.
		public void Pw(string value)
		{
			base.J.z(voiceApprovalCode, value, 8);
		}
		
		// Sets the STAN, padded to six digits.
		public void PG(string value)
		{
			this.W(value, 6, stan);
		}

		// Sets the cardholder's billing postal code without dashes.
		public void PI(string value)
		{
			// SPv.AA is given the "-" character and writes its result into a scratch buffer, and
			// only that result reaches J.z. For "12345-6789", J.z receives "123456789".
			vj postalCode = new vj();
			SPv.AA(postalCode, value, "-");
			base.J.z(billingPostalCode, postalCode.K(), 9);
		}
		
		// Sets the amount of the transaction.
		public void Pm(string value)
		{
			// A value whose TL is zero skips the P check, which lets TB and callers clear the
			// amount. Any other value must pass P, or vC 593 is thrown and the old amount stays.
			if (TL(value) == 0 || this.P(value))
			{
				base.J.z(transactionAmount, value, 12);
			}
			else
			{
				throw new vC(593, "TransactionAmount must be formatted as a positive integer with an implied decimal point.");
			}
		}

		// Sets the total authorized amount.
		public void PY(string value)
		{
			// Same rule as Pm: an empty value clears the total, anything else must pass P.
			if (TL(value) == 0 || this.P(value))
			{
				base.J.z(totalAuthorizedAmount, value, 12);
			}
			else
			{
				throw new vC(593, "TotalAuthorizedAmount must be formatted as a positive integer with an implied decimal point.");
			}
		}
		
		// Returns the host totals report date text.
		public string rL()
		{
			switch (hostTotalsDateType)
			{
				case 0:
					return "CloseBatch";
				case 1:
					return "PrevDayRPT";
				default:
					return "";
			}
		}

		// Sets the cash back amount of the transaction.
		public void PX(string value)
		{
			// Null or empty clears the cashback. Otherwise the TL limit of 5 is tested before P,
			// so an over-long value fails on length even if it is not numeric. Br and Pe add
			// Discover-specific limits later.
			if (value == null || TL(value) == 0)
			{
				cashbackAmount.TI("");
			}
			else
			{
				if (TL(value) > 5) throw new vC(593, "CashBack cannot exceed 5 digits in length.");
				if (!this.P(value)) throw new vC(593, "CashBack must be numeric. Amounts are specified with an implied decimal.");
				cashbackAmount.TI(value);
			}
		}
		
		// Sets up to three comma separated TPP IDs.
		public void Pb(string value)
		{
			// tppIds is reset and given three slots before the split. The first slot is always
			// filled, and the second and third only while tokens.w() reports another part. Parts
			// beyond the third are never read.
			Gx tokens = new Gx();
			tppIds.Y();
			tppIds.m(3);
			tokens.R(value, ",");
			tppIds.y(0, tokens.s());
			if (tokens.w())
			{
				tppIds.y(1, tokens.s());
			}
			if (tokens.w())
			{
				tppIds.y(2, tokens.s());
			}
		}

		// Sets up to three comma separated Visa BID and AUAR values.
		public void Pk(string value)
		{
			// Same three-slot split as Pb. BS later cuts each stored entry into its VisaBID and
			// VisaAUAR parts.
			Gx tokens = new Gx();
			visaBidValues.Y();
			visaBidValues.m(3);
			tokens.R(value, ",");
			visaBidValues.y(0, tokens.s());
			if (tokens.w())
			{
				visaBidValues.y(1, tokens.s());
			}
			if (tokens.w())
			{
				visaBidValues.y(2, tokens.s());
			}
		}
		
		// Sets the bill payment data.
		public void Pt(SQk value)
		{
			billPayment = value;
		}

		// Sets the auth indicator type
		public void PN(int value)
		{
			// Range 0 to 4. Value 4 is the credential-on-file case that Br, rk,
			// CalculatePosEntryMode and the brand groups test for, and 0 means no VisaAuthInd is
			// sent.
			if (value < 0 || !(value < 5))
			{
				throw new vC(593, "Invalid Authorization Indicator Type.");
			}
			authIndicator = value;
		}

		// Sets the transaction initiation type.
		public void Pd(int value)
		{
			// Range 0 to 3. Zero means not set: BT sends TranInit only for a nonzero value, and Br
			// rejects zero when authIndicator is 4 or aci is the incremental "I".
			if (value < 0 || !(value < 4))
			{
				throw new vC(593, "Invalid Transaction Initiation Type.");
			}
			transactionInitiation = value;
		}

		// Sets the stored credential indicator.
		public void PV(string value)
		{
			// An empty value clears the indicator. Only values that n() reports equal to "I" or
			// "S" are stored, after which x() is called on the stored value, and anything else
			// throws vC 593. BS, PZ and CalculatePosEntryMode compare the stored value with "S".
			if (TL(value) == 0)
				storedCredentialIndicator.A();
			else if (n(value, "I") == 0 || n(value, "S") == 0)
			{
				storedCredentialIndicator.TI(value);
				storedCredentialIndicator.x();
			}
			else
			{
				throw new vC(593, "StoredCredentialIndicator must be set to either 'I' (for Initial) or 'S' (for Subsequent).");
			}	
		}

		// Sets the CIT/MIT frame indicator
		public int Pq(string value)
		{
			// Accepts an empty value or a value that D reports equal to one of the twelve listed
			// codes C101 to M208. Everything else throws vC 593 and leaves the stored indicator
			// unchanged.
			if (!(TL(value) != 0 && D(value, "C101") != 0 && D(value, "C102") != 0 && D(value, "C103") != 0 &&
				D(value, "C104") != 0 && D(value, "M101") != 0 && D(value, "M102") != 0 && D(value, "M103") != 0 &&
				D(value, "M104") != 0 && D(value, "M205") != 0 && D(value, "M206") != 0 && D(value, "M207") != 0) || D(value, "M208") == 0)
			{
				return citMitFrameIndicator.TI(value);
			}
			else throw new vC(593, "Invalid CITMITFrameIndicator value.");
		}

		// Sets the debit KSN, left padded with F to 20 characters.
		public int Pj(string value)
		{
			// Null or empty clears the KSN. Otherwise TL must lie between 11 and 20, and for each
			// missing position up to 20 an "F" is added before the value: a value whose TL is 16
			// gets four F characters first.
			if (value == null || TL(value) == 0)
				return debitKsn.TI("");
			else
			{
				if (TL(value) > 20 || !(TL(value) > 10))
					throw new vC(593, "DebitKSN must be 20 characters in length.");
				debitKsn.A();
				if (TL(value) < 20)
				{
					for (int i = 0; i < 20 - TL(value); i++)
					{
						debitKsn.A("F");
					}
				}

				return debitKsn.A(value);
			}
		}

		// Sets the device type indicator
		public void PF(string value)
		{
			base.J.s(deviceTypeIndicator, value, 2, 2);
		}

		// Resets the transaction to it's default values.
		public override void TB()
		{
			// base.TB runs first and BS last. Everything in between restores this class's
			// defaults, several of them through the validating setters with empty values, which
			// those setters accept without throwing.
			base.TB();
			BX(3);
			// Reset the cardholder data.
			L.Bw();
			// Set the payment type to the default or Credit.
			Ps("Credit");
			base.Bv(1);
			this.vv("https://staging1.datawire.net/sd/");
			// Sets the default TPP ID.
			Pb("R4D014");
			// Reset the STAN.
			stan.A();
			billPayment.eB();
			purchaseCardData.AY();
			responseData.pf();
			posEntryModeOverride.A();
			altMerchant.d();
			referenceNumber.A();
			emvData.A();
			isHealthcare = false;
			s("");
			this.PL("");
			this.F("");
			this.R("");
			transArmorToken.A();
			tokenRequestId.A();
			PX("");
			e("");
			PI("");
			Pm("");
			tppIds.Y();
			visaBidValues.Y();
			// A cardType of 0 makes rS fall back to J.Y on the card data instead of a
			// caller-chosen brand.
			cardType = 0;
			// Default transaction type to AUTHORIZATION
			cvi = 1;
			reversalType = 0;
			reversedTransactionType = 0;
			isOnlineRefund = false;
			transArmorExpiryDate.A();
			// -1 marks the tax capability as unset. BS writes TaxAmtCapablt only when the value
			// differs from -1, and Bo copies it to responseData only when it is 0 or 1.
			taxAmountCapability = -1;
			visaCheckoutIndicator = false;
			authIndicator = 0;
			transactionInitiation = 0;
			supportPinlessDebit = false;
			isCofScheduled = false;
			isDeferredAuth = false;
			// The currency is set explicitly rather than cleared. Br accepts it because TL is not
			// zero and it matches the three-character rule.
			currencyCode.TI("840");
			hostTotalsPassword.A();
			hostTotalsDateType = 0;
			merchantCategoryCode.A();
			tokenType.A();
			deviceTypeIndicator.A();
			authorizationIndicator.A();
			aci.A();
			alternateMerchantId.A();
			posConditionCode.A();
			terminalLocationIndicator.A();
			terminalCategoryCode.A();
			// This value becomes the last part of the POS entry mode built by
			// CalculatePosEntryMode. If the capability were cleared, "0" would be used there
			// instead.
			terminalPinCapability.TI("1");
			altMerchantAddress.A();
			altMerchantCity.A();
			altMerchantCountryCode.A();
			altMerchantCounty.A();
			altMerchantName.A();
			altMerchantState.A();
			altMerchantZip.A();
			this.PP("00");       
			b(1);
			Pw("");
			Y(true);
			mitTransactionId.A();
			storedCredentialIndicator.A();
			citMitFrameIndicator.A();
			IL.A();
			IK.A();
			Is.A();
			Ip.A();
			If.A();
			IH.A();
			// cwk and cwl restart at 1 with each reset.
			cwk = 1;
			cwl = 1;

			PY("");

			BS();
		}

		// Sets the authorization transaction type.
		public int rI()
		{
			// Every type method follows this pattern: assign cvi, then ro. Bo copies current
			// fields into responseData during ro, and rU then resets cardType and
			// voiceApprovalCode. A CardType or VoiceApprovalCode therefore has to be set before
			// the type call to be used.
			cvi = 1;
			return ro();
		}

		// Sets the balance inquiry transaction type.
		public int rB()
		{
			cvi = 6;
			return ro();
		}
		
		// Sets the completion transaction type.
		public int rX()
		{
			cvi = 2;
			return ro();
		}

		// Sets the refund transaction type.
		public int rv()
		{
			cvi = 5;
			return ro();
		}
		
		// Sets the reversal transaction type.
		public int rr()
		{
			cvi = 7;
			return ro();
		}

		// Sets the sale transaction type.
		public int rf()
		{
			cvi = 3;
			return ro();
		}
		
		// Sets the voucher clear transaction type.
		public int ry()
		{
			cvi = 19;
			return ro();
		}

		// Sets the verification transaction type.
		public int rp()
		{
			cvi = 4;
			return ro();
		}

		// Sets the host totals transaction type.
		public int rH()
		{
			cvi = 18;
			return ro();
		}

		// Returns the response data as a string.
		public string rE()
		{
			// Before serializing, the saved amount is refreshed: the reply's AA() amount when its
			// TL is positive, otherwise the request amount from XI. pf then writes responseData
			// into responseString, the text BE later reads back.
			if (TL(response.AA()) > 0)
			{
				responseData.XG(response.AA());
			}
			else
			{
				responseData.XG(XI());
			}
			responseData.pf(responseString);
			return responseString.K();
		}
		
		// Sets a saved response into the transaction class to perform follow up transactions.
		public virtual void BE(string savedResponse)
		{
			// An empty saved response returns at once and changes nothing, so values already on
			// the object stay.
			if (!(TL(savedResponse) > 0))
			{
				return;
			}
			// The raw text is kept in responseString. Bo tests it to decide whether completions,
			// reversals and incremental authorizations take their reference and order numbers from
			// the saved response.
			responseString.TI(savedResponse);
			responseData.py(savedResponse);
			// Each value below is applied only when the saved one is present (TL positive,
			// nonzero, or not -1). A value set on this object before BE is kept only where the
			// saved response has nothing, and is overwritten otherwise.
			if (responseData.Bc() != 0)
			{
				Bv(responseData.Bc());
			}
			if (TL(responseData.XA()) > 0)
			{
				paymentType.TI(responseData.XA());
			}
			if (TL(responseData.rL()) > 0)
			{
				altMerchant.O(responseData.rL());
			}
			if (TL(responseData.ry()) > 0)
			{
				altMerchant.u(responseData.ry());
			}
			if (TL(responseData.rI()) > 0)
			{
				altMerchant.s(responseData.rI());
			}
			if (TL(responseData.rB()) > 0)
			{
				altMerchant.t(responseData.rB());
			}
			if (TL(responseData.rX()) > 0)
			{
				altMerchant.h(responseData.rX());
			}
			if (TL(responseData.rv()) > 0)
			{
				altMerchant.g(responseData.rv());
			}
			if (TL(responseData.rr()) > 0)
			{
				altMerchant.V(responseData.rr());
			}
			if (TL(responseData.rf()) > 0)
			{
				altMerchant.m(responseData.rf());
			}
			if (TL(responseData.rA()) > 0)
			{
				// Turns the saved security level text back into the Q.e mode: EncrptTknizatn gives
				// 1, Tknizatn gives 2, and any other text leaves the mode as it was.
				ApplySecurityLevel(responseData.rA());
			}
			if (TL(responseData.rZ()) > 0)
			{
				tokenType.TI(responseData.rZ());
			}
			if (TL(responseData.fT()) > 0)
			{
				transArmorToken.TI(responseData.fT());
			}
			if (TL(responseData.fJ()) > 0)
			{
				tokenRequestId.TI(responseData.fJ());
			}
			if (TL(responseData.fW()) > 0)
			{
				authorizationIndicator.TI(responseData.fW());
			}
			if (TL(responseData.yJ()) > 0)
			{
				PF(responseData.yJ());
			}
			if (TL(responseData.fI()) > 0)
			{
				emvData.TI(responseData.fI());
			}
			if (TL(responseData.fB()) > 0)
			{
				xCodeResponse.TI(responseData.fB());
			}
			if (TL(responseData.fX()) > 0)
			{
				serviceCode.TI(responseData.fX());
			}
			if (TL(responseData.fE()) > 0)
			{
				aci.TI(responseData.fE());
			}
			if (!(responseData.fM() == -1))
			{
				taxAmountCapability = responseData.fM();
			}
			// The Checkout flag and, below, isCofScheduled are copied without a presence test, so
			// BE always replaces them, even with false.
			visaCheckoutIndicator = responseData.fS();
			if (responseData.fo() != 0)
			{
				// Routed through PN, Pd, PV and Pq so that an out-of-range saved value throws vC
				// 593 here rather than when the request is built.
				PN(responseData.fo());
			}
			if (responseData.rT() != 0)
			{
				Pd(responseData.rT());
			}
			isCofScheduled = responseData.fc();
			if (TL(responseData.fU()) > 0)
			{
				PV(responseData.fU());
			}
			if (TL(responseData.yT()) > 0)
			{
				Pq(responseData.yT());
			}
			if (TL(responseData.rG()) > 0)
			{
				// Any saved rG value with a positive TL marks an online refund. Nothing here
				// clears the flag, so an object already flagged stays flagged.
				isOnlineRefund = true;
			}
			if (TL(responseData.rp()) > 0)
			{
				cashbackAmount.TI(responseData.rp());
			}
			// The saved rk value is turned into a bool for Y: 1 becomes true, anything else false.
			Y((responseData.rk() == 1 ? 1 : 0) != 0);
			if (TL(responseData.rW()) > 0)
			{
				e(responseData.rW());
			}
			if (TL(responseData.rQ()) > 0)
			{
				PI(responseData.rQ());
			}
			// The saved amount fills transactionAmount only while the amount is still empty, so an
			// amount set before BE is kept.
			if (!(transactionAmount.g() > 0))
			{
				transactionAmount.TI(responseData.XT());
			}
			if (TL(responseData.vJ()) > 0)
			{
				currencyCode.TI(responseData.vJ());
			}
			if (TL(responseData.XG()) > 0)
			{
				merchantCategoryCode.TI(responseData.XG());
			}
			if (TL(responseData.vU()) > 0)
			{
				posEntryModeOverride.TI(responseData.vU());
			}
			if (TL(responseData.vc()) > 0)
			{
				posConditionCode.TI(responseData.vc());
			}
			if (TL(responseData.vW()) > 0)
			{
				terminalEntryCapability.TI(responseData.vW());
			}
			if (TL(responseData.vQ()) > 0)
			{
				terminalLocationIndicator.TI(responseData.vQ());
			}
			if (TL(responseData.vk()) > 0)
			{
				terminalCategoryCode.TI(responseData.vk());
			}
			// -1 means no capture capability was recorded. Any other value goes through b.
			if (!(responseData.vA() == -1))
			{
				this.b(responseData.vA());
			}
			if (TL(responseData.vZ()) > 0)
			{
				posId.TI(responseData.vZ());
			}
			// A saved response can only turn PINless debit on; a value other than 1 leaves the
			// current flag as it is.
			if (responseData.rJ() == 1) supportPinlessDebit = true;
			if (TL(responseData.Xy()) > 0)
			{
				L.XQ(responseData.Xy());
			}
			if (!(responseData.Xp() == -1))
			{
				L.Xc(responseData.Xp());
			}
			if (!(responseData.XH() == -1))
			{
				L.Xk(responseData.XH());
			}
			if (!(responseData.XE() == -1))
			{
				L.XU(responseData.XE());
			}
			// Bill payment values are written one by one into the existing billPayment object,
			// each only when the saved value is nonzero or has a positive TL.
			if (responseData.vL() != 0)
			{
				billPayment.BW(responseData.vL());
			}
			if (TL(responseData.vI()) > 0)
			{
				billPayment.BQ(responseData.vI());
			}
			if (TL(responseData.vB()) > 0)
			{
				billPayment.BA(responseData.vB());
			}
			if (responseData.vX() != 0)
			{
				billPayment.BZ(responseData.vX());
			}
			if (TL(responseData.vv()) > 0)
			{
				billPayment.XJ(responseData.vv());
			}
			if (responseData.vr() != 0)
			{
				billPayment.XT(responseData.vr());
			}
			if (TL(responseData.vf()) > 0)
			{
				billPayment.XG(responseData.vf());
			}
			if (TL(responseData.vy()) > 0)
			{
				billPayment.XL(responseData.vy());
			}
			if (responseData.vp() != 0)
			{
				billPayment.XI(responseData.vp());
			}
			if (responseData.vH() != 0)
			{
				billPayment.XB(responseData.vH());
			}
			if (responseData.vD() != 0)
			{
				billPayment.Xv(responseData.vD());
			}
			if (TL(responseData.vM()) > 0)
			{
				billPayment.Xf(responseData.vM());
			}
			if (responseData.vS() != 0)
			{
				billPayment.Xy(responseData.vS());
			}
			if (TL(responseData.vo()) > 0)
			{
				billPayment.Xp(responseData.vo());
			}
			if (TL(responseData.yU()) > 0)
			{
				purchaseCardData.fB(responseData.yU());
			}
		}

		// Gets or sets a named property of this transaction.
		protected internal override string TT(vE property)
		{
			// Each branch matches the name with property.h, and then d() chooses between returning
			// the current value and storing the supplied one, with setters returning an empty
			// string. Some branches store raw text with TI, while others go through validating
			// setters that can throw vC 593. A name matched by none of the branches goes to
			// base.TT.
			if (property.h("CurrencyCode"))
			{
				if (property.d()) return currencyCode.K(); else
                {
					currencyCode.TI(property.Q());
					return "";
				}
			}
			else if (property.h("HostTotalsType"))
			{
				if (property.d()) return hostTotalsDateType.ToString() ?? ""; else
				{
					this.C(property.P());
					return "";
				}
			}
			else if (property.h("HostTotalsPassword"))
			{
				if (property.d()) return hostTotalsPassword.K(); else
				{
					hostTotalsPassword.TI(property.Q());
					return "";
				}
			}
			else if (property.h("AuthorizationIndicator"))
			{
				if (property.d()) return authorizationIndicator.K() ?? ""; else
				{
					authorizationIndicator.TI(property.g());
					return "";
				}
			}
			else if (property.h("MerchantCategoryCode"))
			{
				if (property.d()) return merchantCategoryCode.K(); else
				{
					merchantCategoryCode.TI(property.g());
					return "";
				}
			}
			else if (property.h("AltMerchantAddress"))
			{
				if (property.d()) return altMerchantAddress.K(); else
				{
					altMerchantAddress.TI(property.g());
					return "";
				}
			}
			else if (property.h("AltMerchantCity"))
			{
				if (property.d()) return altMerchantCity.K(); else
				{
					altMerchantCity.TI(property.g());
					return "";
				}
			}
			else if (property.h("AltMerchantCountryCode"))
			{
				if (property.d()) return altMerchantCountryCode.K(); else
				{
					altMerchantCountryCode.TI(property.g());
					return "";
				}
			}
			else if (property.h("AltMerchantCounty"))
			{
				if (property.d()) return altMerchantCounty.K(); else
				{
					altMerchantCounty.TI(property.g());
					return "";
				}
			}
			else if (property.h("AltMerchantName"))
			{
				if (property.d()) return altMerchantName.K(); else
				{
					altMerchantName.TI(property.g());
					return "";
				}
			}
			else if (property.h("AltMerchantState"))
			{
				if (property.d()) return altMerchantState.K(); else
				{
					altMerchantState.TI(property.g());
					return "";
				}
			}
			else if (property.h("AltMerchantZip"))
			{
				if (property.d()) return altMerchantZip.K(); else
				{
					altMerchantZip.TI(property.g());
					return "";
				}
			}
			else if (property.h("AltMerchantEmail"))
			{
				if (property.d()) return altMerchantEmail.K(); else
				{
					altMerchantEmail.TI(property.g());
					return "";
				}
			}
			else if (property.h("CardType"))
			{
				if (property.d()) return cardType.ToString() ?? ""; else
				{
					cardType = property.P();
					return "";
				}
			}
			else if (property.h("GetTransArmorToken"))
			{
				// Ignores d() entirely: it always calls C with the card's e() and N() values and
				// false, and returns an empty string.
				C(L.e(), L.N(), false);
				return "";
			}
			else if (property.h("TransArmorTokenType"))
			{
				if (property.d()) return tokenType.K(); else
				{
					tokenType.TI(property.g());
					return "";
				}
			}
			else if (property.h("ACI"))
			{
				if (property.d()) return aci.K(); else
				{
					aci.TI(property.g());
					return "";
				}
			}
			else if (property.h("POSConditionCode"))
			{
				if (property.d()) return posConditionCode.K(); else
				{
					posConditionCode.TI(property.g());
					return "";
				}
			}
			else if (property.h("POSID"))
			{
				if (property.d()) return posId.K(); else
				{
					posId.TI(property.g());
					return "";
				}
			}
			else if (property.h("TerminalEntryCapability"))
			{
				if (property.d()) return XH(); else
				{
					PP(property.g());
					return "";
				}
			}
			else if (property.h("TerminalLocationIndicator"))
			{
				if (property.d()) return terminalLocationIndicator.K(); else
				{
					terminalLocationIndicator.TI(property.g());
					return "";
				}
			}
			else if (property.h("TerminalCardCapability"))
			{
				if (property.d()) return XD().ToString() ?? ""; else
				{
					this.b(property.P());
					return "";
				}
			}
			else if (property.h("DeviceTypeIndicator"))
			{
				if (property.d()) return deviceTypeIndicator.K(); else
				{
					PF(property.g());
					return "";
				}
			}
			else if (property.h("AuthSource"))
			{
				// Read-only here: a set request for AuthSource matches this branch but does not
				// return, so it continues to base.TT.
				if (property.d()) return authSource.K();
			}
			else if (property.h("TerminalTaxCapability"))
			{
				if (property.d()) return taxAmountCapability.ToString() ?? ""; else
                {
					taxAmountCapability = property.P();
					return "";
				}
			}
			else if (property.h("VisaCheckoutIndicator"))
			{
				if (property.d()) return visaCheckoutIndicator.ToString() ?? ""; else
				{
					visaCheckoutIndicator = property.C();
					return "";
				}
			}
			else if (property.h("TransArmorToken"))
			{
				// The getter reads Q.XA() rather than the local field, while the setter stores the
				// token in the field and passes it on to Q through Q.w.
				if (property.d()) return base.Q.XA(); else
				{
					transArmorToken.TI(property.g());
					base.Q.w(transArmorToken.K());
					return "";
				}
			}
			else if (property.h("VoiceApprovalCode"))
			{
				if (property.d()) return voiceApprovalCode.K();
				Pw(property.g());
				return "";
			}
			else if (property.h("RequestPayload"))
			{
				// A read fills requestPayload from crc's BB and Bv values through Tv. It then
				// passes it through this class's Bp override, which turns the five XML entity
				// references back into characters, and returns its BI text. A set request
				// continues to base.TT.
				if (property.d())
				{
					requestPayload.Tv(crc.BB(), crc.Bv());
					Bp(requestPayload);
					return requestPayload.BI();
				}
			}
			else
			{
				// From here each test returns when its name matches, so only unmatched names reach
				// base.TT.
				if (property.h("CardInputMode"))
				{
					if (property.d()) return this.XS();
					N(property.Q());
					return "";
				}
				if (property.h("TerminalPinCapability"))
				{
					if (property.d()) return Xo();
					d(property.Q());
					return "";
				}
				if (property.h("LocalTransactionDate"))
				{
					if (property.d()) return this.vJ();
					R(property.Q());
					return "";
				}
				if (property.h("UTCTransactionDate"))
				{
					if (property.d()) return XZ();
					F(property.Q());
					return "";
				}
				if (property.h("SupportPINLessDebit"))
				{
					if (property.d()) return supportPinlessDebit.ToString() ?? ""; else
					{
						supportPinlessDebit = property.C();
						return "";
					}
				}
				if (property.h("IsOnlineRefund"))
				{
					if (property.d()) return isOnlineRefund.ToString() ?? ""; else
					{
						isOnlineRefund = property.C();
						return "";
					}
				}
				if (property.h("AuthIndicator"))
				{
					if (property.d()) return authIndicator.ToString() ?? ""; else
					{
						this.PN(property.P());
						return "";
					}
				}
				if (property.h("TransactionInitiation"))
				{
					if (property.d()) return transactionInitiation.ToString() ?? ""; else
					{
						this.Pd(property.P());
						return "";
					}
				}
				if (property.h("IsCOFScheduled"))
				{
					if (property.d()) return isCofScheduled.ToString() ?? ""; else
					{
						isCofScheduled = property.C();
						return "";
					}
				}
				if (property.h("IsDeferredAuth"))
				{
					if (property.d()) return isDeferredAuth.ToString() ?? ""; else
					{
						isDeferredAuth = property.C();
						return "";
					}
				}
				if (property.h("MITTransactionId"))
				{
					if (property.d()) return mitTransactionId.K();
					mitTransactionId.TI(property.g());
					return "";
				}
				if (property.h("StoredCredentialIndicator"))
				{
					if (property.d()) return this.XW();
					PV(property.Q());
					return "";
				}
				if (property.h("CITMITFrameIndicator"))
				{
					if (property.d()) return XQ();
					Pq(property.Q());
					return "";
				}
				if (property.h("TotalAuthorizedAmount"))
				{
					if (property.d()) return XB();
					PY(property.Q());
					return "";
				}
			}

			return base.TT(property);
		}
		
		// Send a request to the host.
		public override int BJ(GF request)
		{
			return 0;
		}
		
		// Validates the transaction data before the request is built.
		public override int Br()
		{
			// The condition reduces to Bp() being 1, 2, 4, 5 or 6. For those, a Void (reversalType
			// 0) may only target reversed types 0, 3 or 2, which BU names Authorization, Sale and
			// Refund, so a Void of a Completion throws.
			if (!(base.Bp() != 1 && base.Bp() != 2 && base.Bp() != 5 && base.Bp() != 6) || base.Bp() == 4)
			{
				if (cvi == 7 && reversalType == 0 && (reversedTransactionType != 0 && reversedTransactionType != 3 && !(reversedTransactionType == 2)))
				{
					throw new vC(593, "Unsupported ReversalTransactionType.");
				}
			}
			// Types 17 and 18, FileDownload and HostTotals in BU, are the only ones allowed
			// without a reference number.
			if (cvi != 17 && cvi != 18 && !(referenceNumber.g() > 0))
			{
				throw new vC(593, "ReferenceNumber must be specified.");
			}
			// Prepaid is exempt. For other payment types the card number is required only when
			// L.O() holds, the same test that PA and Ty use to choose the account number path.
			if (!paymentType.Ty("Prepaid") && L.O() && !(TL(L.N()) > 0))
			{
				throw new vC(593, "Card number must be specified.");
			}
			// stan.h() must lie in 1 to 999999. PG pads the text through W, so PG("42") stores
			// "000042".
			if (stan.h() < 1 || stan.h() > 999999)
			{
				throw new vC(593, "STAN must between 000001 to 999999.");
			}
			if (cvi == 18 && TL(hostTotalsPassword.K()) == 0)
			{
				throw new vC(593, "Password must be specified in Host Totals requests.");
			}
			// For brand 3 (Amex in fT) verifications, at least one of XG and XL must have a
			// positive TL.
			if (cvi == 4 && rS() == 3 && TL(XG()) <= 0 && !(TL(XL()) > 0))
			{
				throw new vC(593, "For American Express Verification transactions either customer zip or customer address is required.");
			}
			// A completion needs the original transaction's details in responseData, normally
			// restored by BE. The additional amount tested next is responseData.XT, the same value
			// Pe writes as FirstAuthAmt and TotalAuthAmt.
			if (cvi == 2)
			{
				if (!(
                    TL(responseData.BW()) > 0 &&
                    TL(responseData.XJ()) > 0 &&
                    TL(responseData.BZ()) > 0 &&
                    TL(responseData.Bk()) > 0
                ) || !(TL(responseData.BQ()) > 0))
				{
					throw new vC(593, "The OrigRespCode, OrigAuthID, OrigSTAN, OrigTranDateTime and OrigLocalDateTime must be specified.");
				}
				if (!(TL(responseData.XT()) > 0))
				{
					throw new vC(593, "The additional amount must be specified.");
				}
			}
			else if (cvi == 7)
			{
				if (!(
                    TL(responseData.BW()) > 0 &&
                    TL(responseData.XJ()) > 0
                ) || !(TL(responseData.BZ()) > 0))
				{
					throw new vC(593, "The OrigSTAN, OrigTranDateTime and OrigLocalDateTime must be specified.");
				}
				// A timeout reversal (reversalType 1) may leave the original response code empty.
				// Bn likewise leaves out OrigAuthID for it.
				if (reversalType != 1 && !(TL(responseData.BQ()) > 0))
				{
					throw new vC(593, "The OrigRespCode must be specified.");
				}
			}
			// L.h() value 1 is "Prvded" in CcvIndicator, so a card marked that way must carry CVV
			// data in L.P().
			if (L.O() && L.h() == 1 && TL(L.P()) == 0) throw new vC(593, "CVVData must be specified.");
			// Balance inquiry (6), verification (4), FileDownload (17) and HostTotals (18) may
			// have a zero amount; every other type needs h() above zero.
			if (cvi != 6 && cvi != 4 && cvi != 17 && cvi != 18 && transactionAmount.h() == 0)
			{
				throw new vC(593, "TransactionAmount must be specified.");
			}
			// An empty currency passes, since XX supplies the default. Any other value needs g()
			// of 3 and approval from J.b.
			if (currencyCode.g() != 0 && currencyCode.g() != 3 && !base.J.b(currencyCode.K()))
			{
				throw new vC(593, "CurrencyCode must be three digits in length.");
			}
			// Verifications must carry an h() of zero. BT sends "000" as TxnAmt for them whatever
			// the field holds.
			if (cvi == 4 && transactionAmount.h() > 0) throw new vC(593, "VerifyCard transactions require a TransactionAmount of 0.");
			// h() is compared with 10000, the message's $100.00 written with two implied decimal
			// digits.
			if (rS() == 4)
			{
				if (cashbackAmount.h() > 10000)
				{
					throw new vC(593, "The Cashback amount for Discover cannot be greater than $100.00.");
				}
			}
			// When fI() holds, PA leaves AcctNum out, so the TransArmor token is the only account
			// reference in the request.
			if (this.fI())
			{
				if (!(transArmorToken.g() > 0))
				{
					throw new vC(593, "The TransArmorToken must be specified.");
				}
			}
			if (transactionInitiation == 0 && (authIndicator == 4 || aci.Tf("I")))
			{
				throw new vC(593, "TransactionInitiation must be specified when AuthIndicator is 'Credential on File' or ACI is 'I' (Incremental Authorization).");
			}
			if (TL(XW()) <= 0 && authIndicator == 4)
			{
				throw new vC(593, "StoredCredentialIndicator must be specified when AuthIndicator is 'Credential on File'.");
			}
            // Brands 4, 5 and 6 (Discover, Diners and JCB in fT) with bill payment type vS() 3
            // need a nonzero vr() value.
            if ((rS() == 4 || rS() == 5 || rS() == 6) && vS() == 3)
            {
                if (vr() == 0)
                {
                    throw new vC(593, "InstallmentType must be specified for Discover Installment transactions.");
                }
            }
            // This class's checks run before base.Br, so their messages are the ones raised first.
            return base.Br();
		}
		
		// Adds the CommonGrp to the request.
		protected internal virtual void BT(vj request)
		{
			// The transaction type decides which elements appear. HostTotals (18) leaves out
			// PymtType, RefNum, OrderNum, the MerchCatCode-to-TxnAmt block, TermLocInd and
			// CardCaptCap. Type 16 leaves out the reference numbers, that block, TxnCrncy and its
			// dependents, and TranInit.
			request.A("<CommonGrp>");
			if (!(cvi == 18))
			{
				base.J.q(request, "PymtType", vT());
			}
			if (cvi == 7)
			{
				base.J.q(request, "ReversalInd", this.fJ());
			}
			base.J.q(request, "TxnType", this.BU());
			base.J.q(request, "LocalDateTime", vJ());
			base.J.q(request, "TrnmsnDateTime", XZ());
			base.J.q(request, "STAN", XT());
			if (cvi != 16 && !(cvi == 18))
			{
				base.J.q(request, "RefNum", this.Xk());
				base.J.q(request, "OrderNum", orderNumber.K());
			}
			base.J.q(request, "TPPID", this.vL());
			base.J.q(request, "TermID", this.w());
			base.J.q(request, "MerchID", this.q());
			if (paymentType.Ty("Prepaid"))
			{
				base.J.q(request, "AltMerchID", this.Xf());
			}
			if (cvi != 16 && !(cvi == 18))
			{
				base.J.q(request, "MerchCatCode", merchantCategoryCode.K());
				base.J.q(request, "POSEntryMode", rA());
				base.J.q(request, "POSCondCode", rk());
				base.J.q(request, "TermCatCode", rQ());
				base.J.q(request, "TermEntryCapablt", XH());
				// Balance inquiry (6) and verification (4) send "000" whatever transactionAmount
				// holds. Every other type sends XI().
				base.J.q(request, "TxnAmt", !(cvi != 6 && cvi != 4) ? "000" : XI());
			}
			if (!(cvi == 16))
			{
				base.J.q(request, "TxnCrncy", XX());
				if (!(cvi == 18))
				{
					base.J.q(request, "TermLocInd", rW());
					base.J.x(request, "CardCaptCap", XD());
				}
			}
			base.J.q(request, "GroupID", l());
			// POSID is written for types 1, 2, 3, 5, 7 and 19, unless rk gives "04", "08" or "59".
			if (!(cvi != 1 && cvi != 2 && cvi != 3 && cvi != 5 && cvi != 7) || cvi == 19)
			{
				String conditionCode = rk();
				if (D(conditionCode, "04") != 0 && D(conditionCode, "08") != 0 && D(conditionCode, "59") != 0)
				{
					base.J.q(request, "POSID", posId.K());
				}
			}
			// SettleInd appears in settlement mode 1, or for a PINless-debit credit authorization.
			// rc gives "2" in mode 1 and "1" otherwise.
			if (settlementMode == 1 || supportPinlessDebit && paymentType.Ty("Credit") && cvi == 1)
			{
				base.J.q(request, "SettleInd", rc());
			}
			// PLPOSDebitFlg "1" goes on PINless credit authorizations, sales and refunds. It also
			// goes on reversals, unless the reversed type is 1 (Completion) or the reversal is
			// Partial (3).
			if (supportPinlessDebit && paymentType.Ty("Credit") && (!(cvi != 1 && cvi != 3 && cvi != 5) || cvi == 7 && reversedTransactionType != 1 && !(reversalType == 3)))
			{
				base.J.q(request, "PLPOSDebitFlg", "1");
			}
			if (transactionInitiation != 0 && !(cvi == 16))
			{
				base.J.q(request, "TranInit", TransactionInitiationCode());
			}
			// An online refund is a credit refund, a timeout reversal of a refund, or a Void
			// reversal of a refund, and only while isOnlineRefund is set.
			bool onlineRefund = isOnlineRefund && paymentType.Ty("Credit") &&
				(cvi == 5 || fX() && reversedTransactionType == 2 || cvi == 7 && reversalType == 0 && reversedTransactionType == 2);
			if (onlineRefund)
			{
				base.J.q(request, "RefundType", "Online");
			}
			// DfrdAuthInd is limited to authorizations and sales on brands 1 or 7, both Visa in
			// fT.
			bool deferredAuth = isDeferredAuth && (cvi == 1 || cvi == 3) && (rS() == 1 || rS() == 7);
			if (deferredAuth)
			{
				base.J.q(request, "DfrdAuthInd", "Yes");
			}
			request.A("</CommonGrp>");
		}
		
		// Provides a hook for adding additional data to the request.
		protected internal virtual void BM(vj request)
		{
		}
		
		// Adds the alternate merchant name and address group to the request.
		protected internal virtual void PR(vj request)
		{
			vj merchantGroup = new vj();
			// The condition reduces to cvi being 1 to 7 or 19. Balance inquiry and verification
			// leave out MerchCnty, and A appends the group only if some element was written.
			if (!(cvi != 1 && cvi != 2 && cvi != 19 && cvi != 3 && cvi != 5 && cvi != 7 && cvi != 6) || cvi == 4)
			{
				merchantGroup.TI("<AltMerchNameAndAddrGrp>");
				base.J.q(merchantGroup, "MerchName", altMerchant.b());
				base.J.q(merchantGroup, "MerchAddr", altMerchant.C());
				base.J.q(merchantGroup, "MerchCity", altMerchant.i());
				base.J.q(merchantGroup, "MerchState", altMerchant.w());
				if (cvi != 6 && !(cvi == 4))
				{
					base.J.q(merchantGroup, "MerchCnty", altMerchant.l());
				}
				base.J.q(merchantGroup, "MerchPostalCode", altMerchant.Y());
				base.J.q(merchantGroup, "MerchCtry", altMerchant.O());
				base.J.q(merchantGroup, "MerchEmail", altMerchant.j());
				merchantGroup.A("</AltMerchNameAndAddrGrp>");
				A(request, merchantGroup, "<AltMerchNameAndAddrGrp>");
			}
		}
		
		// Adds the CardGrp to the request.
		protected internal virtual void PA(vj request)
		{
			vj cardGroup = new vj();
			cardGroup.A("<CardGrp>");
			vj trackData = new vj();
			// This branch is taken unless tokenization mode is 1, or mode 2 with a token present;
			// a true responseData.Xn() forces it anyway. Inside it, the EBT and VoucherClear track
			// checks throw first. Then L.O(), completions and reversals send the account number
			// and expiry, while other cards send track data.
			if (!(base.Q.Xc() == 1 || base.Q.Xc() == 2 && transArmorToken.g() > 0) || responseData.Xn())
			{
				if (L.s() && paymentType.Ty("EBT"))
				{
					throw new vC(593, "Cannot use Track1.");
				}
				if (L.x() && cvi == 19)
				{
					throw new vC(593, "Cannot use Track2 data on EBT VoucherClear transactions.");
				}
				if ((cvi == 2 || cvi == 7) && !L.O() && TL(L.F()) > 0)
				{
					// For completions and reversals of cards that fail L.O() but whose F() has a
					// positive TL, L.z() is called before the account branch, which these types
					// always take.
					L.z();
				}
				if (!(!L.O() && cvi != 2) || cvi == 7)
				{
					if (!fI())
					{
						// fI() suppresses AcctNum. When it is sent, the PAN taken from EMV tag 5A
						// by UnmaskEmvData is preferred over L.N().
						base.J.q(cardGroup, "AcctNum", emvPan.g() > 0 ? emvPan.K() : L.N());
					}
					base.J.q(cardGroup, "CardExpiryDate", L.Be());
				}
				else if (L.s())
				{
					trackData.A();
					// Tf removes ';', '%', '*' and '?' through Tc before the track text is
					// written.
					Tf(L.F(), trackData);
					base.J.q(cardGroup, "Track1Data", trackData.K());
				}
				else if (L.x())
				{
					// Track 2 taken from EMV tag 57 is copied as is through To; otherwise L.F()
					// goes through Tf.
					if (emvTrack2.g() > 0)
					{
						trackData.To(emvTrack2);
					}
					else
					{
						trackData.A();
						Tf(L.F(), trackData);
					}
					base.J.q(cardGroup, "Track2Data", trackData.K());
				}
			}
			else if (!(base.Q.Xc() == 2))
			{
				// Reached in tokenization mode 1 without responseData.Xn(): only the expiry date
				// is sent, and only when the card number has a positive TL. Mode 2 with a token
				// sends nothing from this block.
				if (TL(L.N()) > 0)
				 {
				   base.J.q(cardGroup, "CardExpiryDate", L.Be());
				 }
			}
			if (paymentType.Ty("Credit"))
			{
				vj cardTypeText = new vj();
				// The CardType text prefers the brand saved in responseData.XM over the one
				// derived now from rS through fT.
				if (TL(responseData.XM()) > 0)
				{
					cardTypeText.TI(responseData.XM());
				}
				else
				{
					cardTypeText.TI(fT());
				}
				base.J.q(cardGroup, "CardType", cardTypeText.K());
				// The original AVS and CCV result codes are echoed only on completions and on
				// timeout reversals of completions.
				if (TL(responseData.Xr()) > 0 && (cvi == 2 || cvi == 7 && reversedTransactionType == 1 && reversalType == 1))
				{
					base.J.q(cardGroup, "AVSResultCode", responseData.Xr());
				}
				// CCV goes on authorizations, sales, verifications and balance inquiries, and only
				// for a nonzero L.h(), so "Ntprvd" (0) is never written as CCVInd.
				if (!(cvi != 1 && cvi != 3 && cvi != 4) || cvi == 6)
				{
					if (L.h() != 0)
					{
						base.J.q(cardGroup, "CCVInd", CcvIndicator());
						base.J.q(cardGroup, "CCVData", L.P());
					}
				}
				if (TL(responseData.Xf()) > 0 && (cvi == 2 || cvi == 7 && reversedTransactionType == 1 && reversalType == 1))
				{
					base.J.q(cardGroup, "CCVResultCode", responseData.Xf());
				}
			}
			cardGroup.A("</CardGrp>");
			A(request, cardGroup, "<CardGrp>");
		}

		// Adds the additional amount groups to the request.
		protected internal void Pe(vj request)
		{
			vj amountGroups = new vj();
			// priorAuthorization covers completions, timeout reversals of completions, and Partial
			// or Void reversals. For these, both FirstAuthAmt and TotalAuthAmt are written when
			// their values exist.
			bool priorAuthorization = cvi == 2 || fX() && reversedTransactionType == 1 || cvi == 7 && (reversalType == 3 || reversalType == 0);
			// Incremental authorizations (aci "I") also add FirstAuthAmt for brands 4, 5, 6 and 9.
			// The TotalAuthAmt test below adds brands 1 and 7 to that set.
			bool addFirstAuthAmount = priorAuthorization ||
				aci.Tf("I") && (!(rS() != 4 && rS() != 5 && rS() != 6) || rS() == 9);
			if (addFirstAuthAmount)
			{
				if (TL(responseData.XT()) > 0)
				{
					amountGroups.A("<AddtlAmtGrp>");
					base.J.q(amountGroups, "AddAmt", responseData.XT());
					base.J.q(amountGroups, "AddAmtCrncy", this.XX());
					base.J.q(amountGroups, "AddAmtType", "FirstAuthAmt");
					amountGroups.A("</AddtlAmtGrp>");
				}
			}
			bool addTotalAuthAmount = priorAuthorization ||
				aci.Tf("I") && (!(rS() != 1 && rS() != 7 && rS() != 4 && rS() != 5 && rS() != 6) || rS() == 9);
			if (addTotalAuthAmount)
			{
				// For incremental authorizations, TotalAuthAmt takes XB when it is set. Otherwise
				// the original amount from responseData.XT is used, the same number FirstAuthAmt
				// carries.
				if (aci.Tf("I") && TL(this.XB()) > 0)
				{
					amountGroups.A("<AddtlAmtGrp>");
					base.J.q(amountGroups, "AddAmt", XB());
					base.J.q(amountGroups, "AddAmtCrncy", this.XX());
					base.J.q(amountGroups, "AddAmtType", "TotalAuthAmt");
					amountGroups.A("</AddtlAmtGrp>");
				}
				else if (TL(responseData.XT()) > 0)
				{
					amountGroups.A("<AddtlAmtGrp>");
					base.J.q(amountGroups, "AddAmt", responseData.XT());
					base.J.q(amountGroups, "AddAmtCrncy", this.XX());
					base.J.q(amountGroups, "AddAmtType", "TotalAuthAmt");
					amountGroups.A("</AddtlAmtGrp>");
				}
			}
			// Cashback goes on completions, authorizations, sales, and timeout reversals other
			// than those of a refund. Both g() and h() of the cashback must be positive.
			if (!(cvi != 2 && cvi != 1 && cvi != 3) || cvi == 7 && reversalType == 1 && !(reversedTransactionType == 2))
			{
				if (cashbackAmount.g() > 0 && cashbackAmount.h() > 0)
				{
					// Discover credit cashback above the transaction amount is rejected here, at
					// build time, on top of Br's 10000 limit.
					if (rS() == 4 && paymentType.Tf("Credit") && cashbackAmount.h() > transactionAmount.h())
					{
						throw new vC(593, "The Cashback amount for Discover must be less than the purchase amount.");
					}
					amountGroups.A("<AddtlAmtGrp>");
					base.J.q(amountGroups, "AddAmt", cashbackAmount.K());
					base.J.q(amountGroups, "AddAmtCrncy", XX());
					base.J.q(amountGroups, "AddAmtType", "Cashback");
					amountGroups.A("</AddtlAmtGrp>");
				}
			}
			// A fee group built from IL is written for types 1, 2, 3 and 5, for timeout reversals,
			// and for Partial or Void reversals.
			if (!(cvi != 1 && cvi != 2 && cvi != 3 && cvi != 5 && !fX()) || cvi == 7 && (reversalType == 3 || reversalType == 0))
			{
				if (IL.g() > 0)
				{
					amountGroups.A("<AddtlAmtGrp>");
					base.J.s(amountGroups, "AddAmt", IL);
					base.J.q(amountGroups, "AddAmtCrncy", XX());
					base.J.q(amountGroups, "AddAmtType", "TranFee");
					amountGroups.A("</AddtlAmtGrp>");
				}
			}
			// Partial authorization capability is declared for types 1, 3, 13, 14 and 19, and for
			// timeout reversals of types other than Refund and Completion. Health care and
			// "UnionPay" are excluded, and N() chooses between "1" and "0".
			if (!(cvi != 1 && cvi != 3 && cvi != 13 && cvi != 14 && cvi != 19) || fX() && (reversedTransactionType != 2 && reversedTransactionType != 1))
			{
				if (!isHealthcare && fT() != "UnionPay")
				{
					amountGroups.A("<AddtlAmtGrp>");
					base.J.q(amountGroups, "PartAuthrztnApprvlCapablt", N() ? "1" : "0");
					amountGroups.A("</AddtlAmtGrp>");
				}
			}
			// All amount groups are collected in amountGroups and written to request in a single w
			// call.
			request.w(amountGroups.K(), amountGroups.g());
		}
		
		// Adds the TransArmor data to the request.
		protected internal virtual void PH(vj request)
		{
			// Only tokenization modes 1 and 2 produce this block. Mode 1 adds the RSA encryption
			// fields, except on completions and on reversals other than timeouts of non-completion
			// types.
			if (base.Q.Xc() == 1 || base.Q.Xc() == 2)
			{
				request.A("");
				base.J.q(request, "SctyLvl", SecurityLevel());
				if (base.Q.Xc() == 1 && !(cvi == 2))
				{
					if (cvi != 7 || reversalType == 1 && !(reversedTransactionType == 1))
					{
						// A key ID from Q.XW is required before encryption; without one vC 593 is
						// thrown.
						if (!(TL(base.Q.XW()) > 0))
							throw new vC(593, "Missing TransArmorKeyId required for TransArmor encryption.");
						GF encryptBlock = new GF();
						GF encryptTarget = new GF();
                        // A timeout reversal of anything but a completion reuses the block and
                        // target saved in responseData instead of encrypting again. Every other
                        // path encrypts through Ty and stores both results in responseData for
                        // that later reuse.
                        if (this.fX() && reversedTransactionType != 1)
                        {
                            encryptBlock.w(responseData.fG());
                            encryptTarget.w(responseData.fL());
                        }
                        else
                        {
                            Ty(encryptBlock, encryptTarget);
                            responseData.fT(encryptBlock.BI());
                            responseData.fG(encryptTarget.BI());
                        }
                        base.J.q(request, "EncrptType", "RSA");
						base.J.q(request, "EncrptTrgt", encryptTarget.BI());
						base.J.q(request, "KeyID", base.Q.XW());
						base.J.q(request, "EncrptBlock", encryptBlock.BI());
					}
				}
				base.J.q(request, "TknType", tokenType.K());
				base.J.q(request, "Tkn", transArmorToken.K());
				request.A("");
			}
		}
		
		// Adds the token request ID to the request.
		protected internal virtual void Po(vj request)
		{
			// TknReqID is sent only in tokenization modes 1 or 2, on completions and non-timeout
			// reversals, and only when XM has a positive TL.
			if ((base.Q.Xc() == 1 || base.Q.Xc() == 2) && (cvi == 2 || cvi == 7 && !(reversalType == 1)))
			{
				if (TL(XM()) > 0)
				{
					request.A("");
					base.J.q(request, "TknReqID", XM());
					request.A("");
				}
			}
		}
		
		// Adds the VisaGrp to the request.
		protected internal virtual void BS(vj request)
		{
			vj visaGroup = new vj();
			// Limited to brands 1 and 7, both Visa in fT.
			if (1 == rS() || 7 == rS())
			{
				visaGroup.TI("<VisaGrp>");
				// Authorizations and sales, and cases with reversalType 1 and reversed type 0 or
				// 3, send "Y" when aci is empty. Completions and other reversals send aci as it
				// stands.
				if (!(cvi != 1 && cvi != 3) || reversalType == 1 && (reversedTransactionType == 0 || reversedTransactionType == 3))
				{
					base.J.q(visaGroup, "ACI", aci.g() > 0 ? aci.K() : "Y");
				}
				else if (cvi == 2 || cvi == 7)
				{
					base.J.q(visaGroup, "ACI", aci.K());
				}
				if (!(cvi != 1 && cvi != 3 && cvi != 2 && cvi != 5) || cvi == 7)
				{
					base.J.q(visaGroup, "MrktSpecificDataInd", MarketSpecificDataIndicator());
				}
				if (cvi == 2 || cvi == 7 && reversalType == 1 && reversedTransactionType == 1)
				{
					base.J.q(visaGroup, "CardLevelResult", responseData.fn());
				}
				// TransID echoes the original ID from responseData.XI on completions, reversals
				// and incremental authorizations. Otherwise it is sent from mitTransactionId only
				// for an "S" stored credential that is not scheduled, with authIndicator 4,
				// transactionInitiation 1 and a mitTransactionId present.
				if (!(cvi != 2 && cvi != 7) || aci.Tf("I"))
				{
					base.J.q(visaGroup, "TransID", responseData.XI());
				}
				else if (n(storedCredentialIndicator.K(), "S") == 0 && !isCofScheduled && authIndicator == 4 && transactionInitiation == 1 && TL(mitTransactionId.K()) > 0)
				{
					base.J.q(visaGroup, "TransID", mitTransactionId.K());
				}
				
				if (!(cvi != 1 && cvi != 2 && cvi != 3 && cvi != 4 && cvi != 5 && cvi != 6) || fX())
				{
					vj bidValue = new vj();
					// Each loop stops at the first entry whose TL is zero. K(0, g() - 12) and
					// TW(g() - 12) divide each entry at the position 12 before its g() end, into a
					// VisaBID part and a VisaAUAR part.
					for (int i = 0; i < visaBidValues.P() && TL(visaBidValues.s(i)) > 0; i++)
					{
						bidValue.TI(visaBidValues.s(i));
						bidValue.K(0, bidValue.g() - 12);
						base.J.q(visaGroup, "VisaBID", bidValue.K());
					}
					for (int i = 0; i < visaBidValues.P() && TL(visaBidValues.s(i)) > 0; i++)
					{
						bidValue.TI(visaBidValues.s(i));
						base.J.q(visaGroup, "VisaAUAR", bidValue.TW(bidValue.g() - 12));
					}
				}
				if (!(cvi != 1 && cvi != 3) || fX() && (reversedTransactionType == 0 || reversedTransactionType == 3))
				{
					// TaxAmtCapablt is only sent for Bp() 1, 2 or 5, and only when the capability
					// is not -1. Any value other than 0 or 1 throws vC 593 at build time.
					if (taxAmountCapability != -1 && (!(base.Bp() != 1 && base.Bp() != 2) || base.Bp() == 5))
					{
						if (taxAmountCapability != 0 && !(taxAmountCapability == 1))
						{
							throw new vC(593, "Invalid Tax Amount Capability.");
						}
						base.J.x(visaGroup, "TaxAmtCapablt", taxAmountCapability);
					}
				}
				if (!(cvi != 1 && cvi != 3) || fX() && (reversedTransactionType == 0 || reversedTransactionType == 3))
				{
					if (base.Bp() == 4 || base.Bp() == 5)
					{
						base.J.q(visaGroup, "CheckoutInd", visaCheckoutIndicator ? "Y" : "");
					}
				}
				if (authIndicator != 0)
				 {
				   base.J.q(visaGroup, "VisaAuthInd", AuthIndicatorCode());
				 }
				if (TL(XW()) > 0)
				{
					base.J.q(visaGroup, "StoredCredInd", StoredCredentialCode());
				}
				if (authIndicator == 4)
				{
					// This writes to isCofScheduled: bill payment types 2 and 3 under credential
					// on file mark the transaction as scheduled. CofScheduledCode on the next line
					// and any later rk call see the change.
					if (billPayment.q() == 2 || billPayment.q() == 3)
					{
						isCofScheduled = true;
					}
				}
				base.J.q(visaGroup, "CofSchedInd", CofScheduledCode());
				visaGroup.A("</VisaGrp>");
				A(request, visaGroup, "<VisaGrp>");
			}
		}
		
		// Adds the MCGrp to the request.
		protected internal void PU(vj request)
		{
			vj mastercardGroup = new vj();
			// Limited to brands 2 (MasterCard in fT) and 8.
			if (2 == rS() || 8 == rS())
			{
				mastercardGroup.TI("<MCGrp>");
				if (!(cvi != 1 && cvi != 3 && cvi != 2) || cvi == 7 && !(reversedTransactionType == 2))
				{
					base.J.q(mastercardGroup, "BanknetData", responseData.XI());
				}
				if (!(cvi != 1 && cvi != 3 && cvi != 2 && cvi != 5) || cvi == 7)
				{
					base.J.q(mastercardGroup, "MCMSDI", MarketSpecificDataIndicator());
				}
				if (cvi == 2 || cvi == 7 && reversedTransactionType == 1)
				{
					base.J.q(mastercardGroup, "CCVErrorCode", responseData.fk());
					base.J.q(mastercardGroup, "POSEntryModeChg", responseData.fQ());
				}
				if (base.Bp() != 4 && base.Bp() != 6 && (!(cvi != 1 && cvi != 2 && cvi != 3 && cvi != 4 && cvi != 5 && cvi != 6) || cvi == 7))
				{
					base.J.q(mastercardGroup, "DevTypeInd", deviceTypeIndicator.K());
				}
				if (base.Bp() != 2 && base.Bp() != 3 && (!(cvi != 1 && cvi != 3 && cvi != 2) || cvi == 7 && !(reversedTransactionType == 2)))
				{
					base.J.q(mastercardGroup, "MCACI", aci.K());
				}
				if (!(cvi != 1 && cvi != 3 && cvi != 2) || cvi == 7 && !(reversedTransactionType == 2))
				{
					// Incremental authorizations send a fixed MCAddData of thirteen zeros, except
					// on Void reversals. Otherwise Bp() 5 sends the saved responseData.fA value.
					if (aci.Tf("I") && (cvi != 7 || reversalType != 0))
					{
						base.J.q(mastercardGroup, "MCAddData", "0000000000000");
					}
					else if (base.Bp() == 5)
					{
						base.J.q(mastercardGroup, "MCAddData", responseData.fA());
					}
				}
				if (paymentType.Ty("Credit") && (!(cvi != 1 && cvi != 3) || cvi == 7))
				{
					// A missing AuthorizationIndicator throws for credit authorizations and sales,
					// and for reversals of authorizations or sales. Partial reversals reject the
					// value "1". Timeout reversals of refunds or completions reset it through A()
					// before FinAuthInd is written.
					if (TL(authorizationIndicator.K()) == 0)
					{
						if (!(cvi != 1 && cvi != 3) || cvi == 7 && (reversedTransactionType == 0 || reversedTransactionType == 3))
							throw new vC(593, "Missing mandatory AuthorizationIndicator field.");
					}
					if (cvi == 7 && reversalType == 3)
					{
						if (this.D(authorizationIndicator.K(), "1") == 0) throw new vC(593, "You cannot perform Partial Reversals when AuthorizationIndicator is 1.");
					}
                    if (cvi == 7 && reversalType == 1 && (reversedTransactionType == 2 || reversedTransactionType == 1))
						authorizationIndicator.A();
					base.J.q(mastercardGroup, "FinAuthInd", authorizationIndicator.K());
				}
				if (!(cvi != 1 && cvi != 3 && cvi != 2) || cvi == 7 && !(reversedTransactionType == 2))
				{
					base.J.q(mastercardGroup, "TranIntgClass", responseData.fZ());
				}
				if (!(cvi != 1 && cvi != 2 && cvi != 3 && cvi != 4 && cvi != 5) || cvi == 7)
				{
					base.J.q(mastercardGroup, "MCAuthInd", AuthIndicatorCode());
					base.J.q(mastercardGroup, "StoredCredenInd", StoredCredentialCode());
					base.J.q(mastercardGroup, "CofSchdInd", CofScheduledCode());
				}
				if (!(cvi != 1 && cvi != 2 && cvi != 3 && cvi != 4 && cvi != 5 && cvi != 6) || cvi == 7)
				{
					base.J.q(mastercardGroup, "CITMITFrameInd", this.XQ());
				}
				mastercardGroup.A("</MCGrp>");
				A(request, mastercardGroup, "<MCGrp>");
			}
		}
		
		// Adds the Discover DSGrp to the request.
		protected internal void PZ(vj request)
		{
			int brand = rS();
			// Limited to brands 4, 9, 6 and 5 (Discover, JCB and Diners in fT).
			if (!(4 != brand && 9 != brand && 6 != brand) || 5 == brand)
			{
				vj discoverGroup = new vj();
				discoverGroup.TI("<DSGrp>");
				// Completions and reversals echo the original Discover values saved in
				// responseData.
				if (cvi == 2 || cvi == 7)
				{
					base.J.q(discoverGroup, "DiscProcCode", responseData.XB());
					base.J.q(discoverGroup, "DiscPOSEntry", responseData.XD());
					base.J.q(discoverGroup, "DiscRespCode", responseData.XX());
					base.J.q(discoverGroup, "DiscPOSData", responseData.yG());
					base.J.q(discoverGroup, "DiscTransQualifier", responseData.Xv());
				}
				if (!(cvi != 2 && cvi != 7) || aci.Tf("I"))
				{
					base.J.q(discoverGroup, "DiscNRID", responseData.XI());
				}
				else if (n(storedCredentialIndicator.K(), "S") == 0 && !isCofScheduled && authIndicator == 4 && transactionInitiation == 1 && TL(mitTransactionId.K()) > 0)
				{
					base.J.q(discoverGroup, "DiscNRID", mitTransactionId.K());
				}
				if (authIndicator == 4)
				{
					base.J.q(discoverGroup, "DiscAuthInd", AuthIndicatorCode());
				}
				// DiscACI is sent only for authorizations, completions and reversals, and only
				// when aci's g() is positive.
				if (aci.g() > 0)
				{
					if (!(cvi != 1 && cvi != 2) || cvi == 7)
					{
						base.J.q(discoverGroup, "DiscACI", aci.K());
					}
				}
				if (TL(XW()) > 0)
				{
					base.J.q(discoverGroup, "StoredCrdnInd", StoredCredentialCode());
				}
				base.J.q(discoverGroup, "CofSchInd", CofScheduledCode());
				discoverGroup.A("</DSGrp>");
				A(request, discoverGroup, "<DSGrp>");
			}
		}
		
		// Adds the AmexGrp to the request.
		protected internal void sL(vj request)
		{
			if (3 == rS())
			{
				vj amexGroup = new vj();
				amexGroup.TI("<AmexGrp>");
                // The original Amex POS data and transaction ID go on completions and Void
                // reversals.
                if (cvi == 2 || cvi == 7 && reversalType == 0)
				{
					base.J.q(amexGroup, "AmExPOSData", responseData.yG());
					base.J.q(amexGroup, "AmExTranID", responseData.XI());
				}
				if (authIndicator == 4)
				{
					base.J.q(amexGroup, "AmexAuthInd", AuthIndicatorCode());
				}
				if (TL(XW()) > 0)
				{
					base.J.q(amexGroup, "StoredCrdInd", StoredCredentialCode());
				}
				amexGroup.A("</AmexGrp>");
				A(request, amexGroup, "<AmexGrp>");
			}
		}
		
		// Adds the level 2 purchase card group to the request.
		protected internal void sP(vj request)
		{
			int brand = rS();
			// Level 2 data is added on brands 1, 2 or 3 for completions and sales, and whenever
			// reversalType is 1 with reversed type 1 or 3.
			if ((cvi == 2 || cvi == 3 || reversalType == 1 && (reversedTransactionType == 1 || reversedTransactionType == 3)) && (!(1 != brand && 2 != brand) || 3 == brand))
			{
				vj purchaseGroup = new vj();
				purchaseGroup.A("<PurchCardlvl2Grp>");
				// TaxAmt is always written for Amex, and for brands 1 and 2 only when
				// purchaseCardData.K() is 2. TaxInd needs Al() of zero or more and brand 1 or 2.
				if (purchaseCardData.K() == 2 || 3 == brand)
				{
					base.J.q(purchaseGroup, "TaxAmt", purchaseCardData.q());
				}
				if (purchaseCardData.Al() >= 0 && (1 == brand || 2 == brand))
				{
					base.J.x(purchaseGroup, "TaxInd", purchaseCardData.Al());
				}
				base.J.q(purchaseGroup, "PurchIdfr", purchaseCardData.s());
				// PCOrderNum follows the same rule as TaxAmt: brand 3, or brand 1 or 2 with K()
				// equal to 2.
				if (!(1 != brand && 2 != brand || purchaseCardData.K() != 2) || 3 == brand)
				{
					base.J.q(purchaseGroup, "PCOrderNum", purchaseCardData.l());
				}
				base.J.q(purchaseGroup, "DestPostalCode", purchaseCardData.x());
				base.J.q(purchaseGroup, "MerchTaxID", purchaseCardData.g());
				base.J.q(purchaseGroup, "ProdDesc", purchaseCardData.d());
				purchaseGroup.A("</PurchCardlvl2Grp>");
				A(request, purchaseGroup, "<PurchCardlvl2Grp>");
			}
		}
		
		// Adds the CustInfoGrp to the request.
		protected internal void ss(vj request)
		{
			// Types 1, 2, 3, 4 and 6, and timeout reversals of non-refunds, send AVS data when
			// either field has a positive TL, except on incremental authorizations.
			if (!(cvi != 1 && cvi != 2 && cvi != 3 && cvi != 4 && cvi != 6) || cvi == 7 && reversedTransactionType != 2 && reversalType == 1)
			{
				if ((TL(XG()) > 0 || TL(this.XL()) > 0) && !aci.Tf("I"))
				{
					request.A("<CustInfoGrp>");
					base.J.q(request, "AVSBillingAddr", this.XG());
					base.J.q(request, "AVSBillingPostalCode", this.XL());
					request.A("</CustInfoGrp>");
				}
			}
		}
		
		// Adds the OrigAuthGrp to the request.
		protected internal virtual void Bn(vj request)
		{
			vj originalGroup = new vj();
			originalGroup.A("<OrigAuthGrp>");
			// The original authorization ID and date-times go on completions, type 16 and
			// reversals, with OrigAuthID left out of timeout reversals. OrigSTAN also goes on
			// incremental authorizations.
			if (!(cvi != 2 && cvi != 16) || cvi == 7)
			{
				if (!(reversalType == 1))
				{
					base.J.q(originalGroup, "OrigAuthID", responseData.Bk());
				}
				base.J.q(originalGroup, "OrigLocalDateTime", responseData.BW());
				base.J.q(originalGroup, "OrigTranDateTime", responseData.XJ());
			}
			if (!(cvi != 2 && cvi != 16 && cvi != 7) || cvi == 1 && aci.Tf("I"))
			{
				base.J.q(originalGroup, "OrigSTAN", responseData.BZ());
			}
			if (cvi == 2 || cvi == 7)
			{
				// Only completions and reversals carry the original response code and network ID.
				base.J.q(originalGroup, "OrigRespCode", responseData.BQ());
				base.J.q(originalGroup, "OrigAthNtwkID", responseData.yr());
			}
			originalGroup.A("</OrigAuthGrp>");
			A(request, originalGroup, "<OrigAuthGrp>");
		}
		
		// Adds the HostTotGrp to the request.
		protected internal virtual void sC(vj request)
		{
			vj totalsGroup = new vj();
			// TotReqDate comes from rL, so date type 0 sends CloseBatch and 1 sends PrevDayRPT.
			// The password comes from Xv.
			if (cvi == 18)
			{
				totalsGroup.TI("<HostTotGrp>");
				base.J.q(totalsGroup, "TotReqDate", this.rL());
				base.J.q(totalsGroup, "Password", this.Xv());
				base.J.q(totalsGroup, "NetSettleAmt", "000");
				totalsGroup.A("</HostTotGrp>");
				A(request, totalsGroup, "<HostTotGrp>");
			}
		}
		
		// Wraps the request body in the GMF document.
		protected internal int TB(vj body, GF output)
		{
			output.P("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
			output.P("<GMF xmlns=\"com/fiserv/Merchant/gmfV12.04\">");
			vj requestName = new vj();
			// The root element is chosen by cvi first (reversal; TransArmor for 8; admin for 17
			// and 18; batch for 20 to 22) and only then by payment type. All other types therefore
			// need a Credit, EBT, Prepaid or Debit payment type, or vC 593 is thrown before
			// anything else is written.
			if (cvi == 7)
			{
				requestName.TI("ReversalRequest");
			}
			else if (cvi == 8)
			{
				requestName.TI("TransArmorRequest");
			}
			else if (cvi == 17 || cvi == 18)
			{
				requestName.TI("AdminRequest");
			}
			else if (cvi == 20 || cvi == 21 || cvi == 22)
			{
				requestName.TI("BatchRequest");
			}
			else
			{
				if (paymentType.Ty("Credit"))
				{
					requestName.TI("CreditRequest");
				}
				else if (paymentType.Ty("EBT"))
				{
					requestName.TI("EBTRequest");
				}
				else if (paymentType.Ty("Prepaid"))
				{
					requestName.TI("PrepaidRequest");
				}
				else if (paymentType.Ty("Debit"))
				{
					requestName.TI("DebitRequest");
				}
				else
				{
					throw new vC(593, "Invalid payment type.");
				}
			}
			// The body is written between the open and close tags through output.TB, using body's
			// u() and g().
			output.P("<");
			output.P(requestName.K());
			output.P(">\n");
			output.TB(body.u(), body.g());
			output.P("</");
			output.P(requestName.K());
			output.P("></GMF>");
			return 0;
		}
		
		// Copies the current transaction data into the response data for a completion.
		protected internal void rD()
		{
			// Only for completions: overwrites the saved times, STAN and amount in responseData
			// with this request's values. XZ and vJ stamp the clock if their fields are still
			// empty.
			if (cvi == 2)
			{
				responseData.BZ(this.XZ());
				responseData.Bk(this.vJ());
				responseData.BA(this.XT());
				responseData.XJ(this.XI());
			}
		}
		
		// Creates the XML for a TransArmor token or key request.
		private int BuildTransArmorRequest(GF output, bool tokenRequest)
		{
			vj body = new vj();
			body.A("<CommonGrp>");
			// A token request (true) carries PymtType, a card group when the card number is set,
			// and PH's TransArmor block. A key request carries only the common group plus the
			// security level and RSA encryption type.
			if (tokenRequest)
			{
				base.J.q(body, "PymtType", vT());
			}
			base.J.q(body, "TxnType", tokenRequest ? "TATokenRequest" : "TAKeyRequest");
			base.J.q(body, "LocalDateTime", vJ());
			base.J.q(body, "TrnmsnDateTime", XZ());
			base.J.q(body, "STAN", XT());
			base.J.q(body, "RefNum", this.Xk());
			base.J.q(body, "TPPID", this.vL());
			base.J.q(body, "TermID", w());
			base.J.q(body, "MerchID", q());
			base.J.q(body, "GroupID", l());
			body.A("</CommonGrp>");
			// AcctNum is added only in tokenization mode 2, and CardType only for non-credit
			// payment types. A drops the group when neither was written.
			if (tokenRequest && TL(L.N()) > 0)
			{
				vj cardGroup = new vj();
				cardGroup.A("<CardGrp>");
				if (base.Q.Xc() == 2)
				{
					base.J.q(cardGroup, "AcctNum", L.N());
				}
				if (!paymentType.Ty("Credit"))
				{
					base.J.q(cardGroup, "CardType", this.fT());
				}
				cardGroup.A("</CardGrp>");
				A(body, cardGroup, "<CardGrp>");
			}
			if (tokenRequest)
			{
				// Both callers set cvi to 8, so in mode 1 PH takes the encryption path and needs a
				// key ID.
				PH(body);
			}
			else
			{
				body.A("");
				base.J.q(body, "SctyLvl", SecurityLevel());
				base.J.q(body, "EncrptType", "RSA");
				body.A("");
			}
			// cvi 8 makes TB choose TransArmorRequest as the root element.
			TB(body, output);
			return 0;
		}
		
		// Builds a TransArmor key request.
		protected internal override int Br(GF output)
		{
			// cvi stays at 8 afterwards, so a transaction-type method must run again before a
			// payment request is built.
			cvi = 8;
			BuildTransArmorRequest(output, false);
			return 0;
		}
		
		// Builds a TransArmor token request.
		protected internal override int G(GF output, int mode, String data, int offset, int length, bool option)
		{
			// Every parameter except output is ignored; the token request is built from the
			// current card data in L.
			cvi = 8;
			BuildTransArmorRequest(output, true);
			return 0;
		}
		
		// Adds the EMVGrp to the request.
		protected internal virtual void sw(vj request)
		{
			vj emvGroup = new vj();
			// EMV data goes only for Credit or Debit payment types, on types 1 to 6 and on
			// non-Partial reversals. XCodeResp is limited to completions and non-Partial
			// reversals, and ServCode to credit completions and timeout reversals.
			if ((n(vT(), "Credit") == 0 || n(vT(), "Debit") == 0) && (!(cvi != 1 && cvi != 2 && cvi != 3 && cvi != 4 && cvi != 5 && cvi != 6) || cvi == 7 && !(BA() == 3)))
			{
				emvGroup.A("<EMVGrp>");
				base.J.q(emvGroup, "EMVData", emvData.K());
				base.J.q(emvGroup, "CardSeqNum", cardSequenceNumber.K());
				if (cvi == 2 || cvi == 7 && !(BA() == 3))
				{
					base.J.q(emvGroup, "XCodeResp", xCodeResponse.K());
				}
				if (n(vT(), "Credit") == 0 && (cvi == 2 || cvi == 7 && BA() == 1))
				{
					base.J.q(emvGroup, "ServCode", serviceCode.K());
				}
				emvGroup.A("</EMVGrp>");
			}
			A(request, emvGroup, "<EMVGrp>");
		}
		
		// Provides a hook for adding additional data to the request.
		protected internal virtual void BD(vj request)
		{
		}
		
		// Provides a hook for adding additional data at the end of the request.
		protected internal virtual void Bo(vj request)
		{
		}

		// Takes the PAN, track 2 data and card sequence number out of the EMV data of a chip read.
		private void UnmaskEmvData()
		{
			// The PAN and track 2 from an earlier chip read are cleared first, so they cannot
			// reach this transaction's AcctNum, Track2Data or encryption block.
			emvPan.A();
			emvTrack2.A();
			if (!(emvData.g() > 0))
			{
				return;
			}
			// Only chip entry modes are processed; for any other entry mode emvData is left as it
			// is.
			if (rM())
			{
				vt removedTags = new vt();
				Sbt tags = new Sbt();
				tags.XS(emvData.K());
				String pan = tags.Xo("5A");
				String track2 = tags.Xo("57");
				// Tags 5A and 57 are recorded for removal only when their text has a positive TL,
				// and the EMV data is rewritten through XM only when at least one was found.
				if (pan != null && TL(pan) > 0)
				{
					emvPan.TI(pan);
					removedTags.t("5A");
				}
				if (track2 != null && TL(track2) > 0)
				{
					emvTrack2.TI(track2);
					removedTags.t("57");
				}
				String sequenceNumber = tags.Xo("5F34");
				if (sequenceNumber != null && TL(sequenceNumber) > 0)
				{
					// Tag 5F34 is padded to three characters with W, so "1" becomes "001". Without
					// the tag, the card sequence number is cleared.
					W(sequenceNumber, 3, cardSequenceNumber);
				}
				else
				{
					cardSequenceNumber.A();
				}
				if (removedTags.P() > 0)
				{
					emvData.TI(tags.XM(removedTags));
				}
			}
		}

		// Determines if this transaction was performed using one of the EMV chip entry modes.
		protected internal bool rM()
		{
			vj entryMode = new vj();
			entryMode.TI(rA());
			// True when TH matches "05", "07", "86", "91" or "95" on the entry mode from rA. With
			// no card input mode or override, any EMV data makes CalculatePosEntryMode start with
			// "05", so rM holds.
			return !(!entryMode.TH("05") && !entryMode.TH("07") && !entryMode.TH("86") && !entryMode.TH("91")) || entryMode.TH("95");
		}
		
		// Parses the response.
		public override int BG(string responseXml)
		{
			// The reply path follows the payment type, so the payment type must be the same as
			// when the request was built. If the document has no element at that path, the else
			// branch tries reversal, TransArmor and reject replies.
			ki document = new ki(null, new object());
			document.Wd(true);
			document.j(responseXml);
			vj errorData = new vj();
			vj responsePath = new vj();
			responsePath.TI("/GMF/");
			if (paymentType.Ty("Credit"))
			{
				responsePath.A("CreditResponse");
			}
			else if (paymentType.Ty("Prepaid"))
			{
				responsePath.A("PrepaidResponse");
			}
			else if (paymentType.Ty("EBT"))
			{
				responsePath.A("EBTResponse");
			}
			else if (paymentType.Ty("Debit"))
			{
				responsePath.A("DebitResponse");
			}
			if (document.WN(responsePath.K()))
			{
				// stan is replaced by the STAN echoed in the reply.
				stan.TI(crd.W(document, responsePath.K(), "/CommonGrp/STAN"));
				response.d(crd.W(document, responsePath.K(), "/CommonGrp/TxnAmt"));
				responseData.Xo(crd.W(document, responsePath.K(), "/CommonGrp/RefNum"));
				responseData.XA(crd.W(document, responsePath.K(), "/CommonGrp/OrderNum"));
				responseData.XJ(crd.W(document, responsePath.K(), "/CommonGrp/TxnAmt"));
				responseData.XZ(crd.W(document, responsePath.K(), "/CommonGrp/TxnCrncy"));
				response.BZ(crd.W(document, responsePath.K(), "/RespGrp/RespCode"));
				response.R(crd.W(document, responsePath.K(), "/RespGrp/AuthID"));
				response.BU(crd.W(document, responsePath.K(), "/RespGrp/AddtlRespData"));
				response.XJ(crd.W(document, responsePath.K(), "/RespGrp/SttlmDate"));
				response.XT(crd.W(document, responsePath.K(), "/RespGrp/AthNtwkID"));
				response.XG(crd.W(document, responsePath.K(), "/RespGrp/AthNtwkNm"));
				response.XL(crd.W(document, responsePath.K(), "/RespGrp/RtInd"));
				response.K(crd.W(document, responsePath.K(), "/AddtlAmtGrp/AddAmt"));
				response.s(crd.W(document, responsePath.K(), "/AddtlAmtGrp/AddAmtCrncy"));
				errorData.TI(crd.W(document, responsePath.K(), "/RespGrp/ErrorData"));
				response.j(crd.W(document, responsePath.K(), "/CardGrp/AVSResultCode"));
				response.C(crd.W(document, responsePath.K(), "/CardGrp/CCVResultCode"));

				// EMV values are read with crd.P and full paths, and the brand groups with crd.W.
				// Only the first brand group found is read, in the order Visa, MasterCard, Amex,
				// Discover.
				if (document.WN(Concat(responsePath.K(), "/EMVGrp")))
				{
					response.BW(crd.P(document, Concat(responsePath.K(), "/EMVGrp/EMVData")));
					xCodeResponse.TI(crd.P(document, Concat(responsePath.K(), "/EMVGrp/XCodeResp")));
					serviceCode.TI(crd.P(document, Concat(responsePath.K(), "/EMVGrp/ServCode")));
					applicationExpiryDate.TI(crd.P(document, Concat(responsePath.K(), "/EMVGrp/AppExpDate")));
					cardAuthResultCode.TI(crd.P(document, Concat(responsePath.K(), "/EMVGrp/CARC")));
					processingIndicator.TI(crd.P(document, Concat(responsePath.K(), "/EMVGrp/ProcInd")));
					processingInfo.TI(crd.P(document, Concat(responsePath.K(), "/EMVGrp/ProcInfo")));
				}
				if (document.WN(Concat(responsePath.K(), "/VisaGrp")))
				{
					response.a(crd.W(document, responsePath.K(), "/VisaGrp/ACI"));
					response.z(crd.W(document, responsePath.K(), "/VisaGrp/CardLevelResult"));
					authSource.TI(crd.W(document, responsePath.K(), "/VisaGrp/SourceReasonCode"));
					response.x(crd.W(document, responsePath.K(), "/VisaGrp/TransID"));
				}
				else if (document.WN(Concat(responsePath.K(), "/MCGrp")))
				{
					response.x(crd.W(document, responsePath.K(), "/MCGrp/BanknetData"));
					response.BQ(crd.W(document, responsePath.K(), "/MCGrp/TranEditErrCode"));
					response.BA(crd.W(document, responsePath.K(), "/MCGrp/MCPOSData"));
					response.XI(crd.W(document, responsePath.K(), "/MCGrp/CCVErrorCode"));
					response.XB(crd.W(document, responsePath.K(), "/MCGrp/POSEntryModeChg"));
					response.a(crd.W(document, responsePath.K(), "/MCGrp/MCACI"));
					response.XX(crd.W(document, responsePath.K(), "/MCGrp/MCAddData"));
					response.Xv(crd.W(document, responsePath.K(), "/MCGrp/TranIntgClass"));
				}
				else if (document.WN(Concat(responsePath.K(), "/AmexGrp")))
				{
					response.BA(crd.W(document, responsePath.K(), "/AmexGrp/AmExPOSData"));
					response.x(crd.W(document, responsePath.K(), "/AmexGrp/AmExTranID"));
				}
				else if (document.WN(Concat(responsePath.K(), "/DSGrp")))
				{
					response.u(crd.W(document, responsePath.K(), "/DSGrp/DiscProcCode"));
					responseData.XE(crd.W(document, responsePath.K(), "/DSGrp/DiscPOSEntry"));
					response.Bc(crd.W(document, responsePath.K(), "/DSGrp/DiscRespCode"));
					response.BA(crd.W(document, responsePath.K(), "/DSGrp/DiscPOSData"));
					response.Bk(crd.W(document, responsePath.K(), "/DSGrp/DiscTransQualifier"));
					response.x(crd.W(document, responsePath.K(), "/DSGrp/DiscNRID"));
					response.a(crd.W(document, responsePath.K(), "/DSGrp/DiscACI"));
				}
				
				// TransArmor values are pushed into Q without a presence test, so Q follows the
				// latest reply. SctyKeyUpdInd "U" sets the Q.N flag.
				transArmorToken.TI(crd.W(document, responsePath.K(), "/TAGrp/Tkn"));
				base.Q.w(transArmorToken.K());
				base.Q.a(crd.W(document, responsePath.K(), "/TAGrp/TASctyKey"));
				base.Q.t(crd.W(document, responsePath.K(), "/TAGrp/KeyID"));
				base.Q.N(crd.W(document, responsePath.K(), "/TAGrp/SctyKeyUpdInd") == "U");
				transArmorExpiryDate.TI(crd.W(document, responsePath.K(), "/TAGrp/TAExpDate"));
				tokenRequestId.TI(crd.W(document, responsePath.K(), "/TknGrp/TknReqID"));
				responseData.XM(crd.W(document, responsePath.K(), "/SecrTxnGrp/CAVVResultCode"));
				responseData.XS(crd.W(document, responsePath.K(), "/SecrTxnGrp/Safekey"));
				vj commercialCardIndicator = new vj();
				commercialCardIndicator.TI(crd.W(document, responsePath.K(), "/VisaGrp/TaxAmtCapablt"));
				// The value read from the VisaGrp TaxAmtCapablt element is mapped: VB to 3, VC to
				// 2, VP to 1, TX to 4 and NA to 0. An unknown value with a positive g() reports vC
				// 519 through TG, and any unmatched value, empty included, sets 4.
				if (commercialCardIndicator.Ty("VB"))
				{
					response.m(3);
				}
				else if (commercialCardIndicator.Ty("VC"))
				{
					response.m(2);
				}
				else if (commercialCardIndicator.Ty("VP"))
				{
					response.m(1);
				}
				else if (commercialCardIndicator.Ty("TX"))
				{
					response.m(4);
				}
				else if (commercialCardIndicator.Ty("NA"))
				{
					response.m(0);
				}
				else
				{
					if (commercialCardIndicator.g() > 0)
					{
						TG(new vC(519, "Invalid Commercial Card Indicator returned in response."));
					}
					response.m(4);
				}

				// From here responseData is written from this request and reply, so that rE can
				// save it and BE restore it for a later completion or reversal. The saved
				// encryption block and target are emptied.
				responseData.XU(cvi);
				responseData.rZ(tokenRequestId.K());
				responseData.XQ(paymentType.K());
				responseData.pr(L);
				responseData.Xn(fT());
				responseData.yv(response.XG());
				responseData.Bk(localDateTime.K());
				responseData.BZ(transmissionDateTime.K());
				responseData.BA(stan.K());
				responseData.BW(response.XJ());
				responseData.Bc(response.Y());
				responseData.Xr(response.s());
				responseData.Xv(response.P());
				responseData.fI(xCodeResponse.K());
				responseData.fB(serviceCode.K());
				responseData.fH(response.d());
				responseData.fD(response.AH());
				responseData.XL(response.z());
				responseData.fc(response.XB());
				responseData.fW(response.XX());
				responseData.fQ(response.Xv());
				responseData.fA(response.Xr());
				responseData.fk(authorizationIndicator.K());
				responseData.XI(response.AT());
				responseData.XB(response.BW());
				responseData.yT(response.BZ());
				responseData.XX(response.BQ());
				responseData.rQ(SecurityLevel());
				responseData.rA(tokenType.K());
				responseData.fJ(transArmorToken.K());
				responseData.fT("");
				responseData.fG("");
				responseData.ry(cashbackAmount.K());
				responseData.rp(XX());
				responseData.rH("");
				responseData.rE("");
				responseData.rD("");
				responseData.rM("");
				responseData.rS("");
				if (base.j(responseData.XT()) < base.j(responseData.rM()))
				{
					responseData.rn(responseData.XT());
				}
			}
			else
			{
				// Reversal, TransArmor and reject replies are tried in that order, and only the
				// TransArmor one updates Q. If none matches, responsePath keeps the payment-type
				// path for the RespGrp reads.
				if (document.WN("/GMF/ReversalResponse"))
				{
					responsePath.TI("/GMF/ReversalResponse");
				}
				else if (document.WN("/GMF/TransArmorResponse"))
				{
					responsePath.TI("/GMF/TransArmorResponse");
					base.Q.w(crd.P(document, "/GMF/TransArmorResponse/TAGrp/Tkn"));
					base.Q.a(crd.P(document, "/GMF/TransArmorResponse/TAGrp/TASctyKey"));
					base.Q.t(crd.P(document, "/GMF/TransArmorResponse/TAGrp/KeyID"));
					base.Q.N(crd.P(document, "/GMF/TransArmorResponse/TAGrp/SctyKeyUpdInd") == "U");
				}
				else if (document.WN("/GMF/RejectResponse"))
				{
					responsePath.TI("/GMF/RejectResponse");
				}
				response.BZ(crd.W(document, responsePath.K(), "/RespGrp/RespCode"));
				response.R(crd.W(document, responsePath.K(), "/RespGrp/AuthID"));
				response.BU(crd.W(document, responsePath.K(), "/RespGrp/AddtlRespData"));
				response.XJ(crd.W(document, responsePath.K(), "/RespGrp/SttlmDate"));
				response.XT(crd.W(document, responsePath.K(), "/RespGrp/AthNtwkID"));
				response.XG(crd.W(document, responsePath.K(), "/RespGrp/AthNtwkNm"));
				response.XL(crd.W(document, responsePath.K(), "/RespGrp/RtInd"));
				errorData.TI(crd.W(document, responsePath.K(), "/RespGrp/ErrorData"));
			}
			// ErrorData in either branch throws vC 519 only after all fields have been stored, so
			// response and responseData already hold the reply when the exception is raised.
			if (errorData.g() > 0)
			{
				throw new vC(519, errorData.K());
			}
			return 0;
		}
		
		// Decodes the XML entities of the response for parsing.
		protected internal override int Bp(GF buffer)
		{
			vj decoded = new vj();
			decoded.Y(buffer.BI(), buffer.Bv());
			// "&amp;" is replaced first, so double-encoded text is decoded twice: "&amp;lt;"
			// becomes "&lt;" and then "<".
			decoded.v("&amp;", "&");
			decoded.v("&lt;", "<");
			decoded.v("&gt;", ">");
			decoded.v("&quot;", "\"");
			decoded.v("&apos;", "'");
			return buffer.TX(decoded.K(), decoded.g());
		}
		
		// Prepares the request payload for transmission.
		protected internal override int By(GF buffer)
		{
			// When base.cqy is set, the base preparation is used. Otherwise the whole buffer text
			// is entity-encoded through XmlEncode and written back with TX.
			if (base.cqy)
			{
				base.By(buffer);
			}
			else
			{
				vj encoded = new vj();
				XmlEncode(buffer.BI(), encoded);
				buffer.TX(encoded.K(), encoded.g());
			}
			return 0;
		}
		
		// Encodes ampersands, angle brackets and quotes for XML.
		private void XmlEncode(string value, vj output)
		{
			output.TI(value);
			// "&" must be replaced first; otherwise the "&" in each entity added by the later
			// steps would be encoded again. For "a<b" the result is "a&lt;b".
			output.v("&", "&amp;");
			output.v("<", "&lt;");
			output.v(">", "&gt;");
			output.v("\"", "&quot;");
			output.v("'", "&apos;");
		}
		
		// Writes the header of the request.
		public override int TI(vj header, string reference)
		{
			// Writes the outer envelope: content type, XML declaration, the Request element with
			// its ClientTimeout from zj.h(), and then the ReqClientID elements.
			ve("text/xml");
			header.TI("<?xml version='1.0' encoding='UTF-8'?>\n");
			header.A("<Request xmlns=\"http://securetransport.dw/rcservice/xml\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" Version='3' ClientTimeout='");
			header.TJ(((zj)this).h());
			header.A("'>\n");
			header.A("<ReqClientID>\n");
			vj auth = new vj();
			// Auth joins l() and q() directly, then '|' and w(), the same GroupID, MerchID and
			// TermID values written in CommonGrp. Values G, M and T give "GM|T".
			auth.TI(l());
			auth.A(q());
			auth.TX('|');
			auth.A(w());
			base.J.q(header, "DID", ((zj)this).x());
			base.J.q(header, "App", O());
			base.J.s(header, "Auth", auth);
			base.J.q(header, "ClientRef", BH());
			header.A("</ReqClientID>\n");
			return 0;
		}
		
		// Returns the card brand set by the caller or detects it from the card data.
		public virtual int rS()
		{
			// A caller-set cardType of 1 to 9 is returned unchanged, and any other nonzero value
			// gives 0. Only a cardType of 0 falls back to J.Y on the card data, and rU resets it
			// to 0 at the end of ro.
			if (cardType != 0)
			{
				switch (cardType)
				{
					case 1:
						return 1;
					case 2:
						return 2;
					case 3:
						return 3;
					case 4:
						return 4;
					case 5:
						return 5;
					case 6:
						return 6;
					case 7:
						return 7;
					case 8:
						return 8;
					case 9:
						return 9;
					default:
						return 0;
				}
			}
			return base.J.Y(L);
		}
		
		// Sets the current UTC or local date and time into the buffer.
		protected internal void Tr(bool utc, vj target)
		{
			jF clock = new jF();
			string dateTime = "";
			// utc chooses clock.w, otherwise clock.C; both receive an empty string, and the result
			// replaces the target's text.
			if (utc)
			{
				dateTime = clock.w("");
			}
			else
			{
				dateTime = clock.C("");
			}
			target.TI(dateTime);
		}

		// Common processing for all transaction types.
		protected internal int ro()
		{
			// The order matters. Bo copies current values into responseData while a restored
			// response is still in place, BS then resets the response and TransArmor state, x
			// runs, and rU clears voiceApprovalCode and cardType only after Bo has used them.
			Bo();
			BS();
			x();
			rU();
			return 0;
		}

		// Fills in the response data with the values of this transaction.
		protected internal virtual void Bo()
		{
			// Most responseData values are filled only where still empty (TL zero, or zero for
			// numeric values). Values restored by BE survive, and the current request supplies the
			// rest.
			if (responseData.Bc() == 0)
			{
				responseData.BU(base.Bp());
			}
			if (!(TL(responseData.XJ()) > 0))
			{
				responseData.BZ(this.XZ());
			}
			if (!(TL(responseData.BW()) > 0))
			{
				responseData.Bk(this.vJ());
			}
			if (!(TL(responseData.BZ()) > 0))
			{
				responseData.BA(this.XT());
			}
			if (!(TL(responseData.Xy()) > 0))
			{
				responseData.pr(L);
			}
			if (!(TL(responseData.XT()) > 0))
			{
				responseData.XJ(this.XI());
			}
			if (!(TL(responseData.vJ()) > 0))
			{
				responseData.XZ(this.XX());
			}
			if (!(TL(responseData.XG()) > 0))
			{
				responseData.XT(this.vG());
			}
			if (!(TL(responseData.vU()) > 0))
			{
				responseData.vo(this.rA());
			}
			if (!(TL(responseData.vc()) > 0))
			{
				responseData.vU(this.rk());
			}
			if (!(TL(responseData.vW()) > 0))
			{
				responseData.vk(this.XH());
			}
			if (!(TL(responseData.vQ()) > 0))
			{
				responseData.vW(this.rW());
			}
			if (!(TL(responseData.vk()) > 0))
			{
				responseData.vc(this.rQ());
			}
			if (!(TL(responseData.vZ()) > 0))
			{
				responseData.vA(posId.K());
			}
            if (supportPinlessDebit)
            {
                responseData.vZ(1);
            }
			// These five are written every time, not only when empty, so the current brand text,
			// capture capability, auth indicator, initiation type and schedule flag always replace
			// saved ones.
			responseData.Xn(fT());
			responseData.vQ(XD());
			responseData.fS(authIndicator);
            responseData.rJ(transactionInitiation);
            responseData.fU(isCofScheduled);
			if (!(TL(responseData.fU()) > 0))
            {
                responseData.fo(XW());
            }
            if (!(TL(responseData.yT()) > 0))
            {
                responseData.yJ(XQ());
            }
            if (isOnlineRefund && !(TL(responseData.rG()) > 0))
			{
				responseData.rT("Online");
			}
			if (!(TL(responseData.XZ()) > 0))
			{
				responseData.XA(Xp());
			}
			if (!(TL(responseData.XU()) > 0))
			{
				responseData.Xo(Xk());
			}
			if (TL(cashbackAmount.K()) > 0 && !(TL(responseData.rp()) > 0))
			{
				responseData.ry(cashbackAmount.K());
			}
			// A true N() records rc(1); nothing here sets it back to 0.
			if (N())
			 {
			   responseData.rc(1);
			 }
			if (!(TL(responseData.rW()) > 0))
			{
				responseData.rk(XG());
			}
			if (!(TL(responseData.rQ()) > 0))
			{
				responseData.rW(this.XL());
			}
			// The security level and token type are recorded only when tokenization is on (Q.Xc()
			// nonzero).
			if (base.Q.Xc() != 0 && !(TL(responseData.rA()) > 0))
			{
				responseData.rQ(SecurityLevel());
			}
			if (base.Q.Xc() != 0 && TL(tokenType.K()) > 0 && !(TL(responseData.rZ()) > 0))
			{
				responseData.rA(tokenType.K());
			}
			// Only a tax capability of 0 or 1 is stored, and only while the saved fM() is still
			// -1.
			if ((taxAmountCapability == 0 || taxAmountCapability == 1) && responseData.fM() == -1)
			{
				responseData.fn(taxAmountCapability);
			}
			responseData.fM(visaCheckoutIndicator);
            if (!(TL(responseData.fW()) > 0))
			{
				responseData.fk(authorizationIndicator.K());
			}
			if (!(TL(responseData.yJ()) > 0))
			{
				responseData.fZ(deviceTypeIndicator.K());
			}
			if (!(TL(responseData.fD()) > 0))
			{
				responseData.fE(MarketSpecificDataIndicator());
			}
			if (responseData.vL() == 0)
			{
				responseData.vG(billPayment.q());
			}
			if (!(TL(responseData.vI()) > 0))
			{
				responseData.vL(billPayment.O());
			}
			if (!(TL(responseData.vB()) > 0))
			{
				responseData.vI(billPayment.w());
			}
			if (responseData.vX() == 0)
			{
				responseData.vB(billPayment.u());
			}
			if (!(TL(responseData.vv()) > 0))
			{
				responseData.vX(billPayment.s());
			}
			if (responseData.vr() == 0)
			{
				responseData.vv(billPayment.h());
			}
			if (!(TL(responseData.vf()) > 0))
			{
				responseData.vr(billPayment.a());
			}
			if (!(TL(responseData.vy()) > 0))
			{
				responseData.vf(billPayment.i());
			}
			if (responseData.vp() == 0)
			{
				responseData.vy(billPayment.j());
			}
			if (responseData.vH() == 0)
			{
				responseData.vp(billPayment.C());
			}
			if (responseData.vD() == 0)
			{
				responseData.vE(billPayment.eq());
			}
			if (!(TL(responseData.vM()) > 0))
			{
				responseData.vn(billPayment.ev());
			}
			if (responseData.vS() == 0)
			{
				responseData.vM(billPayment.eL());
			}
			if (!(TL(responseData.vo()) > 0))
			{
				responseData.vS(billPayment.ef());
			}
			if (!(TL(responseData.yU()) > 0))
			{
				// Level 2 data is saved only when AE() holds, after fO stamps it with the current
				// brand from rS.
				if (purchaseCardData != null && purchaseCardData.AE())
				{
					purchaseCardData.fO(rS());
					responseData.yo(purchaseCardData.AM());
				}
            }
			// Completions, type 16, reversals and incremental authorizations take their original
			// data either from a voice approval or from a saved response.
			if (!(cvi != 2 && cvi != 16 && cvi != 7) || aci.Tf("I"))
			{
				// A voice approval replaces responseData with a new SSS. It holds the approval
				// code, XD(true), the current times and STAN, and "000" for BW and XJ. This drops
				// everything BE restored.
				if (voiceApprovalCode.g() > 0)
				{
					responseData = new SSS();
					responseData.Bc(voiceApprovalCode.K());
					responseData.XD(true);
					responseData.Bk(vJ());
					responseData.BZ(XZ());
					responseData.BA(XT());
					responseData.BW("000");
					responseData.XJ("000");
				}
				else if (responseString.g() > 0)
				{
					// With a saved response, completions, reversals, type 14 and incremental
					// authorizations take the reference and order numbers from it, replacing what
					// the caller set.
					if (!(cvi != 7 && cvi != 2 && cvi != 14) || aci.Tf("I"))
					{
						if (TL(responseData.XU()) > 0)
						{
							referenceNumber.TI(responseData.XU());
						}
						if (TL(responseData.XZ()) > 0)
						{
							orderNumber.TI(responseData.XZ());
						}
					}
				}
			}
			// Configure the alternate merchant information.
			if (altMerchantAddress.g() > 0)
			{
				// Each alternate merchant value with a positive g() is stored in altMerchant, and
				// altMerchant's getter result is copied to responseData. BE reads these back into
				// altMerchant on a follow-up.
				altMerchant.s(altMerchantAddress.K());
				responseData.rL(altMerchant.C());
			}
			if (altMerchantCity.g() > 0)
			{
				altMerchant.t(altMerchantCity.K());
				responseData.rI(altMerchant.i());
			}
			if (altMerchantCountryCode.g() > 0)
			{
				altMerchant.m(altMerchantCountryCode.K());
				responseData.rr(altMerchant.O());
			}
			if (altMerchantCounty.g() > 0)
			{
				altMerchant.g(altMerchantCounty.K());
				responseData.rX(altMerchant.l());
			}
			if (altMerchantName.g() > 0)
			{
				altMerchant.O(altMerchantName.K());
				responseData.rG(altMerchant.b());
			}
			if (altMerchantState.g() > 0)
			{
				altMerchant.h(altMerchantState.K());
				responseData.rB(altMerchant.w());
			}
			if (altMerchantZip.g() > 0)
			{
				altMerchant.V(altMerchantZip.K());
				responseData.rv(altMerchant.Y());
			}
			if (altMerchantEmail.g() > 0)
			{
				altMerchant.u(altMerchantEmail.K());
				responseData.rf(altMerchant.j());
			}
			// EMV unmasking happens here, during ro, so emvPan, emvTrack2 and cardSequenceNumber
			// are ready before PA, PH, sw and Ty read them. The EMV values are copied to
			// responseData only where it is empty.
			if (emvData.g() > 0 && rM())
			{
				UnmaskEmvData();
				if (!(TL(responseData.fI()) > 0))
				{
					responseData.fL(emvData.K());
				}
				if (!(TL(responseData.yH()) > 0))
				{
					responseData.yp(cardSequenceNumber.K());
				}
				if (!(TL(responseData.fB()) > 0))
				{
					responseData.fI(xCodeResponse.K());
				}
				if (!(TL(responseData.fX()) > 0))
				{
					responseData.fB(serviceCode.K());
				}
			}
		}
		
		// Clears the per transaction values.
		protected internal void rU()
		{
			// Runs last in ro, after Bo has used the voice approval code and the brand from
			// cardType.
			voiceApprovalCode.A();
			// Set to default.
			cardType = 0;
		}
		

		// Returns the settlement indicator.
		protected internal String rc()
		{
			return settlementMode == 1 ? "2" : "1";
		}
		
		// Returns the POS condition code.
		protected internal String rk()
		{
			// An explicit POS condition code wins. Next, "04" is used for bill payment types 2 or
			// 3, or for an unscheduled credential-on-file transaction with transactionInitiation
			// 1. After that, Bp() 4 gives "59" and 6 gives "08", else "00". BT uses the result to
			// decide on POSID.
			if (posConditionCode.g() > 0)
			{
				return posConditionCode.K();
			}
			else if (billPayment.q() == 2 || billPayment.q() == 3 || authIndicator == 4 && transactionInitiation == 1 && !isCofScheduled)
            {
                return "04";
            }
			else
			{
				switch (Bp())
				{
					case 4:
						return "59";
					case 6:
						return "08";
				}

				return "00";
			}
		}
		
		// Returns the terminal location indicator.
		protected internal String rW()
		{
			// Bp() 4 or 6 forces "1" even when terminalLocationIndicator is set. Otherwise the set
			// value is used, or "0".
			switch (Bp())
			{
				case 4:
				case 6:
					return "1";
			}

			return terminalLocationIndicator.g() > 0 ? terminalLocationIndicator.K() : "0";
		}
		
		// Returns the terminal category code.
		protected internal String rQ()
		{
			// When W compares rA() with "10" over 2 and returns 0, the result is "00". Otherwise
			// Bp() 1 or 2 gives "01", and every other value, 4 and 6 included, gives "00".
			if (W(rA(), "10", 2) == 0)
			{
				return "00";
			}
			else
			{
				switch (Bp())
				{
					case 1:
					case 2:
						return "01";
					case 4:
					case 6:
						return "00";
				}
				return "00";
			}
		}
		
		// Returns the POS entry mode.
		protected internal virtual string rA()
		{
			// The override from XE is used only when its g() is positive and the transaction is
			// not an incremental authorization; BE may fill it from the saved vU value.
			if (posEntryModeOverride.g() <= 0 || aci.Tf("I"))
			{
				return CalculatePosEntryMode();
			}
			else
			{
				return XE();
			}
		}

		// Calculates the POS Entry Mode.
		private string CalculatePosEntryMode()
		{
			// The first part comes from cardInputMode; otherwise "05" when EMV data exists, "10"
			// for a subsequent credential-on-file transaction, or else SPv.PL of L.e(). The PIN
			// capability follows ("0" when unset). With only EMV data and the default capability
			// "1", the result is "051".
			if (cardInputMode.g() > 0)
			{
				posEntryModeBuffer.TI(cardInputMode.K());              
            }
			else if (emvData.g() > 0)
			{
				posEntryModeBuffer.TI("05");
            }
			else if (authIndicator == 4 && n(storedCredentialIndicator.K(), "S") == 0)
			{
				posEntryModeBuffer.TI("10");
            }
			else
			{
				posEntryModeBuffer.TI(SPv.PL(L.e()));
            }
			posEntryModeBuffer.A(terminalPinCapability.g() == 0 ? "0" : terminalPinCapability.K());
			return posEntryModeBuffer.K();
		}

		// Returns the transaction type text.
		protected internal virtual String BU()
		{
			// Reversals report the reversed transaction's type instead. A Void of a sale sends
			// TxnType "Sale", and the reversal itself is signalled by ReversalInd from fJ.
			if (!(cvi == 7))
			{
				switch (cvi)
				{
					case 1:
						return "Authorization";
					case 3:
						return "Sale";
					case 6:
						return "BalanceInquiry";
					case 5:
						return "Refund";
					case 2:
						return "Completion";
					case 4:
						return "Verification";
					case 17:
						return "FileDownload";
					case 18:
						return "HostTotals";
					case 19:
						return "VoucherClear";
					default:
						return "";
				}
			}
			else
			{
				switch (reversedTransactionType)
				{
					case 0:
						return "Authorization";
					case 3:
						return "Sale";
					case 2:
						return "Refund";
					case 1:
						return "Completion";
					default:
						return "";
				}
			}
		}
		
		// Returns the reversal type text.
		protected internal String fJ()
		{
			switch (reversalType)
			{
				case 1:
					return "Timeout";
				case 0:
					return "Void";
				case 2:
					return "VoidFr";
				case 3:
					return "Partial";
				default:
					return "";
			}
		}
		
		// Removes delimiters from card data.
		protected internal void Tf(string value, vj output)
		{
			output.TI(value);
			output.Tc(';');
			output.Tc('%');
			output.Tc('*');
			output.Tc('?');
		}
		
		// Figures out what data to encrypt and sets the encrypt target as well.
		protected internal void Ty(GF encryptBlock, GF encryptTarget)
		{
			vj data = new vj();
			// The target is chosen by L.O(), L.s() and L.x() in that order. If none holds, vC 532
			// is thrown before anything else is done.
			if (L.O())
			{
				data.TI(L.N());
				encryptTarget.w("PAN");
			}
			else if (L.s())
			{
				data.TI(L.F());
				encryptTarget.w("Track1");
			}
			else if (L.x())
			{
				data.TI(L.F());
				encryptTarget.w("Track2");
			}
			else
			{
				throw new vC(532, "Invalid encrypt target.");
			}
			// An EMV PAN or track 2 from UnmaskEmvData is passed into the block through F instead
			// of the card text, while the target label still follows the L checks. Otherwise Q.d
			// fills the block from the data and w().
			if (emvPan.g() > 0)
			{
				encryptBlock.F(emvPan);
			}
			else if (emvTrack2.g() > 0)
			{
				encryptBlock.F(emvTrack2);
			}
			else
			{
				base.Q.d(encryptBlock, data.K(), this.w());
			}
		}

		// Returns the card brand text.
		protected internal virtual String fT()
		{
			// Codes 4 and 9 both give Discover, and 1 and 7 both give Visa. Code 8 and any
			// unlisted code give an empty string.
			switch (this.rS())
			{
				case 3:
					return "Amex";
				case 5:
					return "Diners";
				case 6:
					return "JCB";
				case 4:
				case 9:
					return "Discover";
				case 2:
					return "MasterCard";
				case 1:
				case 7:
					return "Visa";
				default:
					return "";
			}
		}
		
		// Returns the CCV indicator text.
		private string CcvIndicator()
		{
			switch (L.h())
			{
				case 1:
					return "Prvded";
				case 3:
					return "NtOnCrd";
				case 0:
					return "Ntprvd";
				case 2:
					return "Illegible";
				default:
					return "";
			}
		}
		
		// Resets the response and TransArmor values for the next transaction.
		public virtual int BS()
		{
			// TB and ro both call this, so the response state is reset at each reset and each
			// transaction-type selection.
			response.Bc();
			((zj)this).Q.A();
			base.Q.w("");
			base.Q.i("");
			base.Q.N(false);
			return 0;
		}

		// Concatenates 2 strings together.
		private String Concat(String first, String second)
		{
			return first + second;
		}
		
		// Returns the security level for the request.
		private string SecurityLevel()
		{
			// Mode 0 gives an empty level, mode 1 EncrptTknizatn and any other nonzero mode
			// Tknizatn. ApplySecurityLevel maps the two texts back.
			if (base.Q.Xc() == 0)
				return "";
			else
				return base.Q.Xc() == 1 ? "EncrptTknizatn" : "Tknizatn";
		}

		// Sets the tokenization type from the security level text.
		private void ApplySecurityLevel(string value)
		{
			// Text matching neither level leaves the Q mode unchanged.
			if (D(value, "EncrptTknizatn") == 0)
			{
				base.Q.e(1);
			}
			else if (D(value, "Tknizatn") == 0)
			{
				base.Q.e(2);
			}
		}

		// Adds the specified group XML to the request if there are child elements.
		protected internal void A(vj parent, vj group, string openTag)
		{
			// The threshold is the size of the open and close tags alone, since the close tag is
			// one character longer. For "<VisaGrp>" (nine characters) the group must exceed 19 to
			// be appended.
			if (group.g() > TL(openTag) * 2 + 1)
			{
				parent.A(group.K());
			}
		}
		
		// Indicates if the account number is left out of the card group because a token is used.
		protected internal bool fI()
		{
			// True only when tokenization is on and responseData.Xn() holds. PA then leaves out
			// AcctNum, and Br requires a TransArmor token.
			return responseData.Xn() && base.Q.Xc() != 0;
		}

		// Determines if the transaction has EMV data.
		protected internal bool fB()
		{
			return emvData.g() > 0;
		}
		
		// Determines if the transaction is a timeout reversal.
		protected internal bool fX()
		{
			// reversalType 1 is "Timeout" in fJ. Many group methods use this test to decide
			// whether to echo original data or reuse saved encryption values.
			return cvi == 7 && reversalType == 1;
		}

		// Left pads the value with zeros to the specified length.
		protected internal void W(string value, int length, vj target)
		{
			// A value whose TL already reaches length gets no padding and is kept whole. For
			// length 6 and "123", three zeros go first, giving "000123".
			int padding = length - TL(value);
			target.A();
			if (padding > 0)
			{
				for (int i = 0; i < padding; i++)
				{
					target.TJ(0);
				}
			}
			target.A(value);
		}
	}
}
